using ALRITRA.OpenCVTiny;
using MouseKeyTiny;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TinyEngine
{
    public delegate void EventHandler(object sender, EventArgs e);

    /// <summary>
    /// 按顺序执行步骤，每步执行 Loop 次，并把每一步及其结果写入 Log。
    /// </summary>
    public class TinyEngine
    {
        /// <summary>
        /// 每次设置 Log 时触发，sender 为日志文字
        /// </summary>
        public static event EventHandler LogChanged;
        /// <summary>
        /// Esc 热键置位后，在步骤之间和等待之中停止；由运行线程在 ActionParse 返回后清除。
        /// </summary>
        public static volatile bool end;
        private static string log;
        public static string Log
        {
            get { return log; }
            set
            {
                log = value;
                LogChanged?.Invoke(value, EventArgs.Empty);
            }
        }

        private static readonly Dictionary<string, int[]> mouseEvents = new Dictionary<string, int[]>
        {
            { "单击", new[] { Desktop.MOUSEEVENTF_LEFTDOWN, Desktop.MOUSEEVENTF_LEFTUP } },
            { "右击", new[] { Desktop.MOUSEEVENTF_RIGHTDOWN, Desktop.MOUSEEVENTF_RIGHTUP } },
            { "双击", new[] { Desktop.MOUSEEVENTF_LEFTDOWN, Desktop.MOUSEEVENTF_LEFTUP, Desktop.MOUSEEVENTF_LEFTDOWN, Desktop.MOUSEEVENTF_LEFTUP } },
            { "移动", new int[0] },
            { "左键按下", new[] { Desktop.MOUSEEVENTF_LEFTDOWN } },
            { "左键抬手", new[] { Desktop.MOUSEEVENTF_LEFTUP } },
            { "右键按下", new[] { Desktop.MOUSEEVENTF_RIGHTDOWN } },
            { "右键抬手", new[] { Desktop.MOUSEEVENTF_RIGHTUP } }
        };

        public static void ActionParse(List<TinyAction> list)
        {
            foreach (TinyAction action in list)
            {
                for (int i = 0; i < action.Loop; i++)
                {
                    if (end) return;
                    Log = string.Format("步骤{0}：{1}-{2} {3}", action.Order, action.Operation, action.Type, action.Content);
                    try
                    {
                        if (!Execute(action)) return;
                    }
                    catch (Exception ex)
                    {
                        Log = string.Format("步骤{0}执行失败：{1}", action.Order, ex.Message);
                        return;
                    }
                }
            }
            Log = "运行完成";
        }

        private static bool Execute(TinyAction action)
        {
            switch (action.Operation)
            {
                case "鼠标":
                    if (action.Type == "滚轮")
                    {
                        Desktop.MouseWheel(int.Parse(action.Content));
                        return true;
                    }
                    Point? point = Target(action, OpenCVTiny.FindPCPic);
                    if (point == null) return false;
                    Desktop.MouseEvent(point.Value.X, point.Value.Y, mouseEvents[action.Type]);
                    return true;
                case "键盘":
                    if (action.Type == "字符") Desktop.SendText(action.Content);
                    else PressKeys(action.Content);
                    return true;
                case "系统":
                    if (action.Type == "延迟")
                    {
                        Wait(TimeSpan.FromSeconds(double.Parse(action.Content)));
                        return true;
                    }
                    // 定时：等到下一个 HH:mm:ss，今天已过则等到明天
                    TimeSpan wait = DateTime.Parse(action.Content) - DateTime.Now;
                    Wait(wait < TimeSpan.Zero ? wait + TimeSpan.FromDays(1) : wait);
                    return true;
                case "命令":
                    LogOutput(AtCommand.Run("cmd.exe", "/c " + action.Content));
                    return true;
                case "手机":
                    return Mobile(action);
            }
            Log = string.Format("步骤{0}：未知操作{1}", action.Order, action.Operation);
            return false;
        }

        private static bool Mobile(TinyAction action)
        {
            switch (action.Type)
            {
                case "字符":
                    // 需手机安装 ADBKeyboard 并设为当前输入法
                    LogOutput(AtCommand.ADB(string.Format("shell am broadcast -a ADB_INPUT_TEXT --es msg \"{0}\"", action.Content)));
                    return true;
                case "滑动":
                    LogOutput(AtCommand.ADB("shell input swipe " + action.Content.Replace('/', ' ')));
                    return true;
                case "点击":
                case "图片识别":
                    Point? point = Target(action, OpenCVTiny.FindMobilePic);
                    if (point == null) return false;
                    LogOutput(AtCommand.ADB(string.Format("shell input tap {0} {1}", point.Value.X, point.Value.Y)));
                    return true;
            }
            LogOutput(AtCommand.ADB(action.Content));
            return true;
        }

        /// <summary>
        /// Content 为 "X/Y" 时取该点；为 "NULL" 时在屏幕上查找 Pic，最多 ErrorLoop 次，找不到返回 null。
        /// </summary>
        private static Point? Target(TinyAction action, Func<Bitmap, Point> find)
        {
            if (action.Content != "NULL")
            {
                string[] xy = action.Content.Split('/');
                return new Point(int.Parse(xy[0]), int.Parse(xy[1]));
            }
            for (int i = 0; i < action.ErrorLoop && !end; i++)
            {
                Point point = find(action.Pic);
                if (point != Point.Empty) return point;
                if (i + 1 < action.ErrorLoop) Wait(TimeSpan.FromSeconds(1));
            }
            if (!end) Log = string.Format("步骤{0}：未找到图片，执行中止", action.Order);
            return null;
        }

        /// <summary>
        /// 按下 HotKeyForm 记录的组合键，如 "Ctrl+Shift+A"，再逆序抬起
        /// </summary>
        private static void PressKeys(string content)
        {
            List<byte> keys = new List<byte>();
            foreach (string name in content.Split('+'))
            {
                Keys key = name == "Ctrl" ? Keys.ControlKey : name == "Shift" ? Keys.ShiftKey : name == "Alt" ? Keys.Menu : (Keys)Enum.Parse(typeof(Keys), name);
                keys.Add((byte)key);
            }
            keys.ForEach(vk => Desktop.KeyEvent(vk, false));
            for (int i = keys.Count - 1; i >= 0; i--) Desktop.KeyEvent(keys[i], true);
        }

        private static void Wait(TimeSpan time)
        {
            DateTime until = DateTime.Now + time;
            while (!end && DateTime.Now < until) Thread.Sleep(100);
        }

        private static void LogOutput(string output)
        {
            if (!string.IsNullOrWhiteSpace(output)) Log = output.Trim();
        }
    }
}
