using System;
using System.Windows.Forms;

namespace AutoTiny.Main.WinAutoForm
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new AutoTiny());
        }
    }
}
