using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AutoTiny.Main.WinAutoForm
{
    /// <summary>
    /// 全局热键：按下后窗口收到 WM_HOTKEY，WParam 为注册时的 id
    /// </summary>
    public class HotKey
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        [Flags]
        public enum KeyModifiers
        {
            None = 0,
            Ctrl = 2
        }
    }
}
