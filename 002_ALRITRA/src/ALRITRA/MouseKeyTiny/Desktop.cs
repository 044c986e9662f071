using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace MouseKeyTiny
{
    /// <summary>
    /// 桌面操作：截屏、查找与关闭窗口、鼠标与键盘模拟，全部经由 user32。
    /// </summary>
    public class Desktop
    {
        public const int MOUSEEVENTF_LEFTDOWN = 0x0002;
        public const int MOUSEEVENTF_LEFTUP = 0x0004;
        public const int MOUSEEVENTF_RIGHTDOWN = 0x0008;
        public const int MOUSEEVENTF_RIGHTUP = 0x0010;
        private const int MOUSEEVENTF_WHEEL = 0x0800;
        private const int KEYEVENTF_KEYUP = 0x0002;
        private const int KEYEVENTF_UNICODE = 0x0004;
        private const int INPUT_KEYBOARD = 1;
        private const int WM_CLOSE = 0x0010;

        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [StructLayout(LayoutKind.Sequential)]
        private struct KEYBDINPUT
        {
            public ushort wVk;
            public ushort wScan;
            public uint dwFlags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        // INPUT 的联合体按最大成员 MOUSEINPUT 的大小占位
        [StructLayout(LayoutKind.Sequential)]
        private struct INPUT
        {
            public int type;
            public KEYBDINPUT ki;
            public long padding;
        }

        [DllImport("user32.dll")]
        private static extern bool SetCursorPos(int X, int Y);
        [DllImport("user32.dll")]
        private static extern void mouse_event(int dwFlags, int dx, int dy, int dwData, int dwExtraInfo);
        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
        [DllImport("user32.dll")]
        private static extern uint SendInput(uint nInputs, INPUT[] pInputs, int cbSize);
        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);
        [DllImport("user32.dll")]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);
        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// 全屏截图
        /// </summary>
        public static Image getScreenShot()
        {
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }
            return bitmap;
        }

        /// <summary>
        /// 按标题查找所有顶层窗口，返回句柄列表
        /// </summary>
        public static List<int> FindWindows(string title)
        {
            List<int> handles = new List<int>();
            EnumWindows((hWnd, lParam) =>
            {
                StringBuilder text = new StringBuilder(256);
                GetWindowText(hWnd, text, text.Capacity);
                if (text.ToString() == title) handles.Add(hWnd.ToInt32());
                return true;
            }, IntPtr.Zero);
            return handles;
        }

        public static void CloseWindow(int hWnd)
        {
            PostMessage(new IntPtr(hWnd), WM_CLOSE, 0, 0);
        }

        /// <summary>
        /// 移动鼠标到 (x, y)，再依次发出各个按键事件，例如 MOUSEEVENTF_LEFTDOWN、MOUSEEVENTF_LEFTUP
        /// </summary>
        public static void MouseEvent(int x, int y, params int[] flags)
        {
            SetCursorPos(x, y);
            foreach (int flag in flags)
            {
                mouse_event(flag, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// 滚轮：正数向上，负数向下
        /// </summary>
        public static void MouseWheel(int delta)
        {
            mouse_event(MOUSEEVENTF_WHEEL, 0, 0, delta, 0);
        }

        public static void KeyEvent(byte vk, bool up)
        {
            keybd_event(vk, 0, up ? KEYEVENTF_KEYUP : 0, 0);
        }

        /// <summary>
        /// 以 Unicode 字符输入文本到当前焦点窗口
        /// </summary>
        public static void SendText(string text)
        {
            foreach (char c in text)
            {
                INPUT[] inputs = new INPUT[2];
                inputs[0].type = inputs[1].type = INPUT_KEYBOARD;
                inputs[0].ki.wScan = inputs[1].ki.wScan = c;
                inputs[0].ki.dwFlags = KEYEVENTF_UNICODE;
                inputs[1].ki.dwFlags = KEYEVENTF_UNICODE | KEYEVENTF_KEYUP;
                SendInput(2, inputs, Marshal.SizeOf(typeof(INPUT)));
            }
        }
    }
}
