using ALRITRA.OpenCVTiny;
using MouseKeyTiny;
using System;
using System.Drawing;
using System.Windows.Forms;
using TinyEngine;

namespace AutoTiny.Main.WinAutoForm
{
    /// <summary>
    /// 手机模拟：ADB 连接手机后以三分之一大小显示手机屏幕（横屏时旋转显示）。
    /// 左键单击为点击，左键拖动为滑动，右键拖动截取图片做图片识别；每一步经 MobileActionChanged 交给步骤表。
    /// </summary>
    public class DLink : Form
    {
        public delegate void EventHandler(object sender, EventArgs e);
        public static event EventHandler MobileActionChanged;
        /// <summary>
        /// 显示缩小的倍数，与 OpenCVTiny.FindMobilePic 一致
        /// </summary>
        private const int Ratio = 3;
        private readonly bool horizontal;
        private readonly PictureBox picScreen;
        private Bitmap screen;
        private Point start;

        public DLink(string direction)
        {
            horizontal = direction == "横屏";
            Text = "手机模拟-" + direction;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            picScreen = new PictureBox { Dock = DockStyle.Fill, Cursor = Cursors.Cross };
            picScreen.MouseDown += picScreen_MouseDown;
            picScreen.MouseUp += picScreen_MouseUp;
            Controls.Add(picScreen);
            RefreshScreen();
        }

        private void RefreshScreen()
        {
            Image image = OpenCVTiny.GetMobileScreen();
            if (image == null)
            {
                Text = "手机模拟-未检测到手机";
                return;
            }
            screen = new Bitmap(image, new Size(image.Width / Ratio, image.Height / Ratio));
            Bitmap shown = new Bitmap(screen);
            if (horizontal) shown.RotateFlip(RotateFlipType.Rotate90FlipNone);
            picScreen.Image = shown;
            ClientSize = shown.Size;
        }

        /// <summary>
        /// 窗口中的点换算为未旋转的缩小屏幕上的点
        /// </summary>
        private Point ToScreen(Point p)
        {
            p = horizontal ? new Point(p.Y, screen.Height - 1 - p.X) : p;
            return new Point(Math.Max(0, Math.Min(p.X, screen.Width - 1)), Math.Max(0, Math.Min(p.Y, screen.Height - 1)));
        }

        private void picScreen_MouseDown(object sender, MouseEventArgs e)
        {
            start = e.Location;
        }

        private void picScreen_MouseUp(object sender, MouseEventArgs e)
        {
            if (screen == null) return;
            Point a = ToScreen(start), b = ToScreen(e.Location);
            Rectangle rect = Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
            TinyAction action = new TinyAction { Operation = "手机", Src = Environment.CurrentDirectory + "/images/phone1.ico" };
            if (rect.Width < 3 && rect.Height < 3)
            {
                action.Type = "点击";
                action.Content = string.Format("{0}/{1}", a.X * Ratio, a.Y * Ratio);
                AtCommand.ADB(string.Format("shell input tap {0} {1}", a.X * Ratio, a.Y * Ratio));
            }
            else if (e.Button == MouseButtons.Right)
            {
                action.Type = "图片识别";
                action.Content = "NULL";
                action.Pic = screen.Clone(rect, screen.PixelFormat);
                AtCommand.ADB(string.Format("shell input tap {0} {1}", (rect.X + rect.Width / 2) * Ratio, (rect.Y + rect.Height / 2) * Ratio));
            }
            else
            {
                action.Type = "滑动";
                action.Content = string.Format("{0}/{1}/{2}/{3}", a.X * Ratio, a.Y * Ratio, b.X * Ratio, b.Y * Ratio);
                AtCommand.ADB("shell input swipe " + action.Content.Replace('/', ' '));
            }
            MobileActionChanged?.Invoke(action, EventArgs.Empty);
            RefreshScreen();
        }
    }
}
