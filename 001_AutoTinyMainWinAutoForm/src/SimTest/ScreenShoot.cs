using MouseKeyTiny;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimTest
{
    /// <summary>
    /// 取点窗口：以桌面截图铺满屏幕，单击取点，拖动截取图片，结果写入 MouseLayout 后关闭。
    /// </summary>
    public class ScreenShoot : Form
    {
        private readonly Bitmap screen;
        private Point start;
        private Rectangle selection;

        public ScreenShoot()
        {
            screen = (Bitmap)Desktop.getScreenShot();
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.Bounds;
            TopMost = true;
            ShowInTaskbar = false;
            DoubleBuffered = true;
            Cursor = Cursors.Cross;
            BackgroundImage = screen;
        }

        private Rectangle Drag(Point end)
        {
            return Rectangle.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            start = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            selection = Drag(e.Location);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(Pens.Red, selection);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Rectangle rect = Rectangle.Intersect(Drag(e.Location), new Rectangle(Point.Empty, screen.Size));
            if (rect.Width < 3 || rect.Height < 3)
            {
                MouseLayout.image = null;
                MouseLayout.CenterPoint = PointToScreen(e.Location);
            }
            else
            {
                MouseLayout.image = screen.Clone(rect, screen.PixelFormat);
                MouseLayout.CenterPoint = PointToScreen(new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2));
            }
            Close();
        }
    }
}
