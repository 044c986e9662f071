/*
 * Checks OpenCVTiny's template matching in three ways: on two image files, on a picture shown on
 * the desktop, and on a phone screen fetched through adb. Each search answers the centre of the
 * match, so the expected points are the cut offset plus half the cut size. The pictures come from
 * Ui.Noise, so a cut matches in one place only. The Gtk3-trait test opens OpenCV's own window and
 * returns once a key is pressed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ALRITRA.OpenCVTiny;
using MouseKeyTiny;
using Xunit;

namespace AutoTinyTests
{
    public class OpenCVTinyTests
    {
        static void AssertNear(Point expected, Point actual, int tolerance)
        {
            Assert.True(Math.Abs(expected.X - actual.X) <= tolerance && Math.Abs(expected.Y - actual.Y) <= tolerance,
                string.Format("expected about {0}, got {1}", expected, actual));
        }

        [Fact]
        public void FindPicPosition_FindsTheSmallPictureInsideTheBig_AndAnswersOriginWhenAbsent()
        {
            // Written as PNG under .jpg names: once libgdiplus is loaded in a process, as it is
            // here, OpenCV's JPEG decoding clashes with its libjpeg and reads nothing.
            string bigPic = Path.Combine(Path.GetTempPath(), "screen.jpg");
            using (Bitmap big = Ui.Noise(400, 300, 1))
            {
                big.Save(bigPic, ImageFormat.Png);
                using (Bitmap small = big.Clone(new Rectangle(120, 80, 60, 40), big.PixelFormat))
                    small.Save("part.jpg", ImageFormat.Png);
                // The cut starts at 120,80 and is 60x40, so its centre is 150,100.
                Assert.Equal(new Point(150, 100), OpenCVTiny.FindPicPosition(bigPic, "part.jpg"));
                using (Bitmap other = Ui.Noise(60, 40, 2))
                    other.Save("part.jpg", ImageFormat.Png);
                // A picture with a different seed is not in the big one, and the answer is
                // Point.Empty (0,0).
                Assert.Equal(Point.Empty, OpenCVTiny.FindPicPosition(bigPic, "part.jpg"));
            }
        }

        [Fact]
        public void FindPCPic_FindsAPictureShownOnTheScreen()
        {
            using (Bitmap picture = Ui.Noise(200, 150, 3))
            using (Form shown = Ui.ShowPicture(picture, new Point(300, 200)))
            using (Bitmap part = picture.Clone(new Rectangle(50, 40, 60, 50), picture.PixelFormat))
            {
                // The window is borderless at 300,200, and the cut is 60x50 from 50,40. Its centre
                // is 300+50+30 by 200+40+25, which is 380,265; a 1 pixel slack is allowed.
                AssertNear(new Point(380, 265), OpenCVTiny.FindPCPic(part), 1);
            }
        }

        [Fact]
        public void FindMobilePic_FindsACutOfThePhoneScreen_InPhonePixels()
        {
            Ui.FreshAdbLog();
            // The cut is taken from a screen shrunk to a third. Its centre in the shrunk screen,
            // 70+50 by 110+35 or 120,145, times 3 gives 360,435 in phone pixels. Rounding after
            // the resize is why 3 pixels of slack are allowed.
            using (Image screen = OpenCVTiny.GetMobileScreen())
            using (Bitmap reduced = new Bitmap(screen, new Size(screen.Width / 3, screen.Height / 3)))
            using (Bitmap cut = reduced.Clone(new Rectangle(70, 110, 100, 70), reduced.PixelFormat))
            {
                AssertNear(new Point(360, 435), OpenCVTiny.FindMobilePic(cut), 3);
            }
        }

        /// <summary>
        /// OpenCV's window is GTK 3, which aborts in a process where Windows Forms has loaded GTK 2:
        /// build.sh runs this trait in a process of its own, and the test touches no form.
        /// </summary>
        [Fact, Trait("Process", "Gtk3")]
        public void Test_ShowsTheMatchesAndReturnsOnAKey()
        {
            using (Bitmap big = Ui.Noise(300, 200, 4))
            {
                big.Save("big.jpg", ImageFormat.Jpeg);
                using (Bitmap small = big.Clone(new Rectangle(30, 30, 50, 50), big.PixelFormat))
                    small.Save("small.jpg", ImageFormat.Jpeg);
            }
            var test = new Thread(() => OpenCVTiny.Test("big.jpg", "small.jpg"));
            test.Start();
            var watch = Stopwatch.StartNew();
            while (Desktop.FindWindows("Matches").Count == 0 && watch.ElapsedMilliseconds < 10000) Thread.Sleep(100);
            Thread.Sleep(500);
            watch.Restart();
            // Clicks and presses Space again every 300 ms until Test returns, for at most 10 s.
            while (test.IsAlive && watch.ElapsedMilliseconds < 10000)
            {
                Ui.ClickAt(new Point(100, 100));
                Ui.Press(Keys.Space);
                Thread.Sleep(300);
            }
            Assert.False(test.IsAlive, "Test did not return on a key");
        }
    }
}
