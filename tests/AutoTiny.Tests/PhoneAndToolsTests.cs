/*
 * Covers the DLink phone mirror and the helper windows. DLink shows the phone screen at a third of
 * its size. Its clicks and drags become adb taps, swipes or picture cuts, and each one also
 * reaches the main window as a new row through the static MobileActionChanged event, which
 * Ui.CloseAll clears. Also checked: NoteTiny's themes and font zoom, and CodeTiny's line
 * comparison and JSON/XML formatting with its status text. Each test reads adb output from the
 * fresh log that Ui.FreshAdbLog points ADB_STUB_DIR at.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoTiny.Main.WinAutoForm;
using CodeForm;
using MouseKeyTiny;
using Tools;
using Xunit;

namespace AutoTinyTests
{
    public class PhoneAndToolsTests : IDisposable
    {
        public void Dispose()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// Presses the mouse button at from, moves once to the midpoint, and releases it at to. The
        /// down and up flags choose which button is used.
        /// </summary>
        static void Drag(Point from, Point to, int down, int up)
        {
            Desktop.MouseEvent(from.X, from.Y, down);
            Desktop.MouseEvent((from.X + to.X) / 2, (from.Y + to.Y) / 2);
            Desktop.MouseEvent(to.X, to.Y, up);
        }

        [Fact]
        public void DLink_RecordsTapSwipeAndPicture_AndTheRowsReplayThem()
        {
            string adbLog = Ui.FreshAdbLog();
            var form = Ui.StartMain();
            var link = Ui.Show(new DLink("竖屏"), new Point(0, 0));
            PictureBox screen = link.Controls.OfType<PictureBox>().Single();
            // In portrait mode the mirrored screen is 240x426. Every position in it is scaled by 3
            // to reach phone pixels.
            Assert.Equal(new Size(240, 426), screen.Image.Size);
            Func<int, int, Point> at = (x, y) => screen.PointToScreen(new Point(x, y));

            // A left click at 100,150 becomes tap 300 450. A left drag from 60,60 to 120,200
            // becomes swipe 180 180 360 600.
            Ui.ClickAt(at(100, 150));
            Ui.Pump(() => form.dgvActionFactory.RowCount == 1);
            Drag(at(60, 60), at(120, 200), Desktop.MOUSEEVENTF_LEFTDOWN, Desktop.MOUSEEVENTF_LEFTUP);
            Ui.Pump(() => form.dgvActionFactory.RowCount == 2);
            // A right drag cuts a picture of 100x70 from 70,110 instead of swiping. The row reads
            // 图片识别|NULL, and the recorded tap goes to its centre, 120,145 times 3, which is
            // 360,435.
            Drag(at(70, 110), at(170, 180), Desktop.MOUSEEVENTF_RIGHTDOWN, Desktop.MOUSEEVENTF_RIGHTUP);
            Ui.Pump(() => form.dgvActionFactory.RowCount == 3);
            Assert.Equal(new[] { "点击|300/450", "滑动|180/180/360/600", "图片识别|NULL" },
                form.dgvActionFactory.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colType"].Value + "|" + r.Cells["colContent"].Value));
            string[] recorded = { "shell input tap 300 450", "shell input swipe 180 180 360 600", "shell input tap 360 435" };
            Assert.Equal(recorded, File.ReadAllLines(adbLog));

            File.Delete(adbLog);
            // Running the rows replays the first two commands exactly. The picture row is matched
            // again, so its tap only has to land within 3 pixels of 360,435.
            Ui.Click(form, "tsmlRunOnce");
            Ui.Pump(() => Ui.Log(form).Contains("运行完成"));
            Assert.Equal(recorded.Take(2), File.ReadAllLines(adbLog).Take(2));
            int[] tap = File.ReadAllLines(adbLog)[2].Split(' ').Skip(3).Select(int.Parse).ToArray();
            Assert.True(Math.Abs(tap[0] - 360) <= 3 && Math.Abs(tap[1] - 435) <= 3, string.Join(" ", tap));
        }

        [Fact]
        public void DLink_Horizontal_TurnsTheScreen_AndMapsClicksBackToThePhone()
        {
            string adbLog = Ui.FreshAdbLog();
            var link = Ui.Show(new DLink("横屏"), new Point(0, 0));
            PictureBox screen = link.Controls.OfType<PictureBox>().Single();
            // In landscape mode the mirrored picture is turned to 426x240, so taps must be mapped
            // back.
            Assert.Equal(new Size(426, 240), screen.Image.Size);
            Ui.ClickAt(screen.PointToScreen(new Point(100, 50)));
            Ui.Pump(() => Ui.ReadAll(adbLog).Contains("tap"));
            // The click at 100,50 becomes tap 150 975. Picture y 50 times 3 gives phone x 150, and
            // phone y grows as picture x shrinks.
            Assert.Equal("shell input tap 150 975", Ui.ReadAll(adbLog).Trim());
        }

        [Fact]
        public void ToolMenus_OpenTheirWindows_AndHelpShowsTheHelpText()
        {
            var form = Ui.StartMain();
            Ui.Click(form, "tsmlHelp");
            // Help opens a NoteTiny holding the help text, so the later NoteTiny item gives two
            // open notes.
            Assert.Contains("切换主题：Tab键切换主题", Application.OpenForms.OfType<NoteTiny>().Single().Controls[0].Text);
            Ui.Click(form, "tsmlNoteTiny");
            Assert.Equal(2, Application.OpenForms.OfType<NoteTiny>().Count());
            Ui.Click(form, "tsmlCodeTiny");
            Ui.Click(form, "tsmlAboutMe");
            Assert.Single(Application.OpenForms.OfType<CodeTiny>());
            Assert.Single(Application.OpenForms.OfType<AboutMe>());
        }

        [Fact]
        public void NoteTiny_TabTurnsThroughFiveThemes_AndCtrlWheelChangesTheFont()
        {
            var note = new NoteTiny("note one") { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100) };
            var box = note.Controls.OfType<TextBox>().Single();
            var themes = new List<Color>();
            float size = 0;
            Size boxSize = Size.Empty;
            // Each step runs on a 400 ms tick inside RunModal's real message loop, because Tab
            // reaches the note only there. The first step clicks into the box, and the next five
            // each record the colour and then press Tab.
            var steps = new List<Action> { () => Ui.ClickAt(box.PointToScreen(new Point(80, 80))) };
            for (int i = 0; i < 5; i++) steps.Add(() => { themes.Add(box.BackColor); Ui.Press(Keys.Tab); });
            steps.Add(() =>
            {
                themes.Add(box.BackColor);
                size = box.Font.Size;
                // Ctrl is held down through three wheel notches of 120 and released in the next
                // step. The font grows by 3, one point per notch.
                Desktop.KeyEvent((byte)Keys.ControlKey, false);
                for (int i = 0; i < 3; i++) Desktop.MouseWheel(120);
            });
            steps.Add(() => { Desktop.KeyEvent((byte)Keys.ControlKey, true); boxSize = box.Size; });
            Ui.RunModal(note, steps);
            // The first five colours differ and the sixth equals the first, so Tab cycles through
            // exactly five themes while the text stays.
            Assert.Equal(5, themes.Take(5).Distinct().Count());
            Assert.Equal(themes[0], themes[5]);
            Assert.Equal("note one", box.Text);
            Assert.Equal(size + 3, box.Font.Size);
            Assert.Equal(note.ClientSize, boxSize);
        }

        [Fact]
        public void CodeTiny_MarksDifferingLines_FormatsJsonAndXml_AndTellsBadInput()
        {
            var code = Ui.Show(new CodeTiny(), new Point(0, 0));
            var split = code.Controls.OfType<SplitContainer>().Single();
            // The two panels start within 8 pixels of equal width.
            Assert.InRange(split.Panel1.Width - split.Panel2.Width, -8, 8);
            var left = (RichTextBox)split.Panel1.Controls[0];
            var right = (RichTextBox)split.Panel2.Controls[0];
            ToolStripItemCollection items = code.Controls.OfType<ToolStrip>().First().Items;
            // The status label is the last item across all tool strips. The shown check also
            // requires that it is really laid out on the strip and not in overflow.
            ToolStripItem status = code.Controls.OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).Last();
            Action<string> shown = text =>
            {
                Ui.Settle();
                Assert.StartsWith(text, status.Text);
                Assert.True(status.Placement == ToolStripItemPlacement.Main && status.Visible && status.Width > 0, status.Placement + " " + status.Bounds);
            };

            left.Text = "a\nb\nc";
            right.Text = "a\nx\nc";
            items[0].PerformClick();
            shown("共1行不同");
            // Position 2 is b, the line that differs from x on the right, so it is red. Position
            // 0, line a, is not.
            left.Select(2, 1);
            Assert.Equal(Color.Red.ToArgb(), left.SelectionColor.ToArgb());
            left.Select(0, 1);
            Assert.NotEqual(Color.Red.ToArgb(), left.SelectionColor.ToArgb());

            right.Text = "";
            left.Text = "{\"a\":[1,2]}";
            items[1].PerformClick();
            // JSON is indented by two spaces. Carriage returns are removed so that line endings do
            // not matter.
            Assert.Equal("{\n  \"a\": [\n    1,\n    2\n  ]\n}", left.Text.Replace("\r", ""));
            left.Text = "<a><b/></a>";
            items[2].PerformClick();
            Assert.Equal("<a>\n  <b />\n</a>", left.Text.Replace("\r", ""));
            shown("XML格式化完成");
            // Input that cannot be parsed sets the status to JSON格式错误 and leaves the text as it
            // was.
            left.Text = "{\"a\":";
            items[1].PerformClick();
            shown("JSON格式错误");
            Assert.Equal("{\"a\":", left.Text);
        }
    }
}
