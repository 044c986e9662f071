using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using MouseKeyTiny;
using Tools;
using Xunit;
using MainForm = AutoTiny.Main.WinAutoForm.AutoTiny;

namespace AutoTinyTests
{
    public class DesktopTests
    {
        [Fact]
        public void Program_ClosesTheWindowTitledNoteTiny()
        {
            var note = new NoteTiny();
            note.Show();
            Ui.Pump(() => Desktop.FindWindows("NoteTiny").Count > 0);
            var info = new ProcessStartInfo("mono", "Program.exe") { UseShellExecute = false, RedirectStandardInput = true };
            using (Process program = Process.Start(info))
            {
                program.StandardInput.Close();
                Ui.Pump(() => note.IsDisposed);
                Assert.True(program.WaitForExit(20000));
            }
        }

        [Fact]
        public void DesktopClick_MovesTheRealPointer()
        {
            Ui.ClickAt(new Point(321, 234));
            Ui.Settle();
            Assert.Equal(new Point(321, 234), Cursor.Position);
        }

        [Fact]
        public void CheckServeStatus_IsFalseWithoutOutsideNetwork_AndMyPingReachesLocalhost()
        {
            Assert.False(MainForm.CheckServeStatus());
            int errors;
            Assert.True(MainForm.MyPing(new[] { "localhost" }, out errors));
            Assert.Equal(0, errors);
            Assert.False(MainForm.MyPing(new[] { "localhost", "no-such-host.invalid" }, out errors));
            Assert.Equal(2, errors);
        }
    }
}
