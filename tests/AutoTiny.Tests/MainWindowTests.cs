/*
 * Drives the main AutoTiny window the way a user would. It clicks its menu items and tool buttons
 * through reflection (Ui.Click, Ui.Get, Ui.Call), presses global keys, and answers the dialogs it
 * opens through Ui.WithDialog. The tests check rows in dgvActionFactory, the action list that
 * LoadData builds from them, case folders under Root, and what running the rows with F5, F6, F7 or
 * Esc does. Every test opens its own window with Ui.StartMain, and Dispose closes everything with
 * Ui.CloseAll so static handlers do not pile up across tests.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoTiny.Main.NoteWindow;
using MouseKeyTiny;
using SimTest;
using Tools;
using Xunit;
using MainForm = AutoTiny.Main.WinAutoForm.AutoTiny;

namespace AutoTinyTests
{
    public class MainWindowTests : IDisposable
    {
        public void Dispose()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// Joins a row's operation, type and content cells with | so that whole rows can be
        /// compared as strings such as 鼠标|单击|640/900.
        /// </summary>
        static string Row(MainForm form, int index)
        {
            var cells = form.dgvActionFactory.Rows[index].Cells;
            return string.Join("|", new[] { "colOperation", "colType", "colContent" }.Select(c => Convert.ToString(cells[c].Value)));
        }

        static string Contents(MainForm form)
        {
            // Gives the colContent value of every row, comma-joined, which makes reordering easy
            // to assert. An example is 2,1,3.
            return string.Join(",", form.dgvActionFactory.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colContent"].Value));
        }

        static void Select(DataGridView grid, params int[] rows)
        {
            // The current cell is moved first because setting it changes the selection;
            // ClearSelection then leaves only the rows asked for.
            grid.CurrentCell = grid.Rows[rows[0]].Cells[1];
            grid.ClearSelection();
            foreach (int row in rows) grid.Rows[row].Selected = true;
        }

        static string[] Texts(ToolStripMenuItem menu)
        {
            return menu.DropDownItems.Cast<ToolStripItem>().Select(i => i is ToolStripSeparator ? "-" : i.Text).ToArray();
        }

        [Fact]
        public void Start_FillsTheMenusFromConfig_ListsTheCases_AndHotkeysReachTheWindow()
        {
            // A folder made under Root before the window opens must show up in dgvFileList, which
            // is filled at start.
            Directory.CreateDirectory("Root/ListedCase");
            var form = Ui.StartMain();
            Assert.Equal(new[] { "新建文件", "新建目录", "-", "列出文件" }, Texts(Ui.Get<ToolStripMenuItem>(form, "tsmlCmd")));
            Assert.Equal(new[] { "字符", "返回", "主页", "-", "截屏" }, Texts(Ui.Get<ToolStripMenuItem>(form, "tsmlMobile")));
            Assert.Contains("ListedCase", Ui.Get<DataGridView>(form, "dgvFileList").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            // Ctrl+Home is a global hotkey. Seeing a NoteTiny open shows the hotkey reached the
            // window.
            Ui.Press(Keys.ControlKey, Keys.Home);
            Ui.Pump(() => Application.OpenForms.OfType<NoteTiny>().Any());
        }

        [Fact]
        public void MouseSteps_TakeThePickedPointOrPicture_AndDoubleClickPicksAgain()
        {
            var form = Ui.StartMain();
            // Ctrl+1 opens the ScreenShoot picker. A single click at 640,900 picks a point and
            // adds the row 鼠标|单击|640/900.
            Ui.WithDialog(() => { Ui.Press(Keys.ControlKey, Keys.D1); Ui.Pump(() => form.dgvActionFactory.RowCount == 1); },
                f => f is ScreenShoot, f => Ui.ClickAt(new Point(640, 900)));
            Assert.Equal("鼠标|单击|640/900", Row(form, 0));
            // A drag from 100,100 to 160,140 cuts a 60x40 picture; its centre, 130,120, is stored
            // in MouseLayout.CenterPoint. When a picture is picked, the content stays NULL.
            Ui.WithDialog(() => Ui.Click(form, "tsmlRightUp"), f => f is ScreenShoot, f =>
            {
                Desktop.MouseEvent(100, 100, Desktop.MOUSEEVENTF_LEFTDOWN);
                Desktop.MouseEvent(130, 120);
                Desktop.MouseEvent(160, 140, Desktop.MOUSEEVENTF_LEFTUP);
            });
            Assert.Equal("鼠标|右键抬手|NULL", Row(form, 1));
            Assert.Equal(new Size(60, 40), ((Image)form.dgvActionFactory.Rows[1].Cells[0].Value).Size);
            Assert.Equal(new Point(130, 120), MouseLayout.CenterPoint);
            // Calling the double-click handler on row 1 reopens the picker. A plain click at 50,60
            // then replaces the row's content.
            Ui.WithDialog(() => Ui.Call(form, "dgvActionFactory_CellDoubleClick", form.dgvActionFactory, new DataGridViewCellEventArgs(0, 1)),
                f => f is ScreenShoot, f => Ui.ClickAt(new Point(50, 60)));
            Assert.Equal("鼠标|右键抬手|50/60", Row(form, 1));
        }

        [Fact]
        public void MenuItems_AddTheirSteps_AndEveryRowPassesBothLoadDataPaths()
        {
            var form = Ui.StartMain();
            foreach (string item in new[] { "tsmlWheel", "tsmlDelay", "tsmlSetTime", "tsmlSendKey", "tsmlMSendKeys" }) Ui.Click(form, item);
            Ui.WithDialog(() => Ui.Click(form, "tsmlHotKey"), f => f is HotKeyForm, f =>
            {
                Desktop.MouseEvent(f.Left + 20, f.Top + 20);
                Ui.Press(Keys.ControlKey, Keys.ShiftKey, Keys.A);
            });
            foreach (string menu in new[] { "tsmlCmd", "tsmlMobile" })
                foreach (ToolStripItem item in Ui.Get<ToolStripMenuItem>(form, menu).DropDownItems.OfType<ToolStripMenuItem>().Skip(menu == "tsmlMobile" ? 1 : 0))
                    item.PerformClick();
            Assert.Equal(new[]
            {
                "鼠标|滚轮|-2000", "系统|延迟|1", "系统|定时|10:10:10", "键盘|字符|可编辑", "手机|字符|可编辑", "键盘|模拟|Ctrl+Shift+A",
                "命令|新建文件|echo AutoTiny> AutoTiny.txt", "命令|新建目录|mkdir AutoTinyDir", "命令|列出文件|dir",
                "手机|返回|shell input keyevent 4", "手机|主页|shell input keyevent 3", "手机|截屏|shell screencap -p /sdcard/screenshot.png"
            }, Enumerable.Range(0, form.dgvActionFactory.RowCount).Select(i => Row(form, i)));
            form.dgvActionFactory.SelectAll();
            // LoadData copies the selected rows into the static MainForm.List. Both the full-fill
            // and the plain path must give 12 actions with Loop 1, ErrorLoop 1 and an empty Desc.
            foreach (bool fullFill in new[] { true, false })
            {
                Ui.Call(form, "LoadData", fullFill);
                Assert.Equal(12, MainForm.List.Count);
                Assert.All(MainForm.List, a => Assert.Equal("1|1|", a.Loop + "|" + a.ErrorLoop + "|" + a.Desc));
            }
            // A null description becomes the text NULL on the plain path. Row 0 is found by Order
            // 1, so Order counts from 1.
            form.dgvActionFactory.Rows[0].Cells["colDesc"].Value = null;
            Ui.Call(form, "LoadData", false);
            Assert.Equal("NULL", MainForm.List.Single(a => a.Order == 1).Desc);
        }

        [Fact]
        public void GridButtons_MoveCopyPasteDelete_AndInsertMode()
        {
            var form = Ui.StartMain();
            DataGridView grid = form.dgvActionFactory;
            for (int i = 1; i <= 3; i++)
            {
                Ui.Click(form, "tsmlDelay");
                grid.Rows[i - 1].Cells["colContent"].Value = i.ToString();
            }
            // Starting from 1,2,3, moving row 1 up gives 2,1,3. Moving the new row 0, which holds
            // 2, down gives 1,2,3 again.
            Select(grid, 1);
            Ui.Click(form, "tlsStepUp");
            Assert.Equal("2,1,3", Contents(form));
            Select(grid, 0);
            Ui.Click(form, "tlsStepDown");
            Assert.Equal("1,2,3", Contents(form));
            // The first press copies the selected rows and turns the button into 粘贴 (paste).
            // Pasting with row 1 selected inserts the copied 2 after it, which gives 1,2,2,3.
            Ui.Click(form, "tlsStepCopy");
            Assert.Equal("粘贴", Ui.Get<ToolStripButton>(form, "tlsStepCopy").Text);
            Select(grid, 1);
            Ui.Click(form, "tlsStepCopy");
            Assert.Equal("1,2,2,3", Contents(form));
            Select(grid, 0, 3);
            Ui.Click(form, "tlsDeleteStep");
            Assert.Equal("2,2", Contents(form));
            // In 插入 (insert) mode, a new step goes right after the selected row instead of at the
            // end. Adding the wheel step after row 0 gives 2,-2000,2.
            Ui.Click(form, "tlsAddStatus");
            Assert.Equal("插入", Ui.Get<ToolStripButton>(form, "tlsAddStatus").Text);
            Select(grid, 0);
            Ui.Click(form, "tsmlWheel");
            Assert.Equal("2,-2000,2", Contents(form));
        }

        [Fact]
        public void NewCase_IsWrittenAndReloads_SaveRewritesIt_AndDelRemovesIt()
        {
            var form = Ui.StartMain();
            // A random name keeps runs from reusing a case folder under Root.
            string name = "case" + Guid.NewGuid().ToString("N").Substring(0, 8), dir = "Root/" + name;
            TinyEngine.TinyAction picture = Ui.Step("鼠标", "单击", "NULL");
            picture.Pic = Ui.Noise(30, 20, 5);
            form.dgvActionFactoryAdd(picture);
            Ui.Click(form, "tsmlDelay");
            Ui.WithDialog(() => Ui.Click(form, "tlsmCreate"), f => f is FileSave, f =>
            {
                f.Controls.OfType<TextBox>().Single().Text = name;
                f.Controls.OfType<Button>().Single().PerformClick();
            });
            // Saving writes one IMAGE_n.jpg for each row index, so two rows give IMAGE_0 and
            // IMAGE_1.
            Assert.True(File.Exists(dir + "/IMAGE_0.jpg") && File.Exists(dir + "/IMAGE_1.jpg"));
            var files = Ui.Get<DataGridView>(form, "dgvFileList");
            int index = files.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == name).Index;

            form.dgvActionFactory.Rows.Clear();
            // Clicking the case in the file list reloads its rows. The picture comes back at its
            // saved size of 30x20.
            Ui.Call(form, "dgvFileList_CellClick", files, new DataGridViewCellEventArgs(0, index));
            Assert.Equal("鼠标|单击|NULL", Row(form, 0));
            Assert.Equal(new Size(30, 20), ((Image)form.dgvActionFactory.Rows[0].Cells[0].Value).Size);
            Assert.Equal("系统|延迟|1", Row(form, 1));

            form.dgvActionFactory.Rows[1].Cells["colContent"].Value = "3";
            files.CurrentCell = files.Rows[index].Cells[0];
            // Save asks for confirmation in a message box. It rewrites the case chosen by the file
            // list's current cell, so the changed delay of 3 survives a reload.
            Ui.WithDialog(() => Ui.Click(form, "tsmlSave"), Ui.IsMessageBox, Ui.Confirm);
            form.dgvActionFactory.Rows.Clear();
            Ui.Call(form, "dgvFileList_CellClick", files, new DataGridViewCellEventArgs(0, index));
            Assert.Equal("系统|延迟|3", Row(form, 1));
            // An invalid Loop value of x is saved next. This test asserts only that the case files
            // are still there afterwards.
            form.dgvActionFactory.Rows[1].Cells["colLoop"].Value = "x";
            Ui.WithDialog(() => Ui.Click(form, "tsmlSave"), Ui.IsMessageBox, Ui.Confirm);
            Assert.True(File.Exists(dir + "/TinyCode.xml") && File.Exists(dir + "/IMAGE_1.jpg"));

            Ui.ClickAt(files.PointToScreen(files.GetCellDisplayRectangle(0, index, false).Location + new Size(20, 5)));
            Ui.Pump(() => files.SelectedRows.Count == 1 && files.SelectedRows[0].Index == index);
            files.Focus(); // without a window manager Mono gives no focus on a click
            // Delete in the file list asks for confirmation, then removes the folder and its row.
            Ui.WithDialog(() => { Ui.Press(Keys.Delete); Ui.Pump(() => !Directory.Exists(dir)); }, Ui.IsMessageBox, Ui.Confirm);
            Assert.False(Directory.Exists(dir));
            Assert.DoesNotContain(name, files.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
        }

        [Fact]
        public void NewCase_WithAnEmptyName_IsRefusedAndTheDialogStays()
        {
            var form = Ui.StartMain();
            int cases = Directory.GetDirectories("Root").Length;
            bool stayed = false;
            // Pressing the dialog's only button while the name is empty raises a message box.
            // Afterwards the dialog must still be visible, and no folder may have been added to
            // Root.
            Ui.WithDialog(() => Ui.Click(form, "tlsmCreate"), f => f is FileSave, f =>
            {
                Ui.WithDialog(() => f.Controls.OfType<Button>().Single().PerformClick(), Ui.IsMessageBox, Ui.Confirm);
                stayed = f.Visible;
                f.Close();
            });
            Assert.True(stayed);
            Assert.Equal(cases, Directory.GetDirectories("Root").Length);
        }

        [Fact]
        public void F5_RunsEveryStepKind()
        {
            File.Delete("AutoTiny.txt");
            var note = Ui.Show(new NoteTiny(), new Point(800, 20));
            var form = Ui.StartMain();
            Bitmap target = Ui.Noise(80, 60, 6);
            // The picture is shown at 1150,900, and the move step uses its 40x30 cut taken from
            // 20,10. The centre of that cut is 1150+20+20 by 900+10+15, which is 1190,925, so the
            // cursor must end there.
            Ui.ShowPicture(target, new Point(1150, 900));
            Point inNote = note.PointToScreen(new Point(60, 60));
            form.dgvActionFactoryAdd(Ui.Step("鼠标", "单击", inNote.X + "/" + inNote.Y));
            form.dgvActionFactoryAdd(Ui.Step("键盘", "字符", "hello"));
            form.dgvActionFactoryAdd(Ui.Step("鼠标", "滚轮", "-120"));
            form.dgvActionFactoryAdd(Ui.Step("系统", "延迟", "1"));
            // The first command item is 新建文件, which writes AutoTiny into AutoTiny.txt.
            Ui.Get<ToolStripMenuItem>(form, "tsmlCmd").DropDownItems[0].PerformClick();
            TinyEngine.TinyAction move = Ui.Step("鼠标", "移动", "NULL");
            move.Pic = target.Clone(new Rectangle(20, 10, 40, 30), target.PixelFormat);
            form.dgvActionFactoryAdd(move);

            var watch = Stopwatch.StartNew();
            Ui.Press(Keys.F5);
            Ui.Pump(() => Ui.Log(form).Contains("运行完成"));
            Assert.True(watch.ElapsedMilliseconds >= 1000);
            Assert.Equal("hello", note.Controls.OfType<TextBox>().Single().Text);
            Assert.Equal("AutoTiny", File.ReadAllText("AutoTiny.txt").Trim());
            Assert.Equal(new Point(1190, 925), Cursor.Position);
            // The delay is the fourth row, and the log names it 步骤4. This matches the Order values
            // that count from 1.
            Assert.Contains("步骤4：系统-延迟 1", Ui.Log(form));
        }

        [Fact]
        public void F6_RunsOnlyTheSelectedRows()
        {
            var form = Ui.StartMain();
            foreach (string file in new[] { "f6_a", "f6_b", "f6_c" })
            {
                File.Delete(file);
                form.dgvActionFactoryAdd(Ui.Step("命令", "新建文件", "echo x> " + file));
            }
            // With rows 0 and 2 selected, F6 runs only those rows, so f6_b must not appear.
            Select(form.dgvActionFactory, 0, 2);
            Ui.Press(Keys.F6);
            Ui.Pump(() => Ui.Log(form).Contains("运行完成"));
            Assert.Equal(new[] { true, false, true }, new[] { "f6_a", "f6_b", "f6_c" }.Select(File.Exists));
        }

        [Fact]
        public void F7_LoopsUntilEsc()
        {
            var form = Ui.StartMain();
            form.dgvActionFactoryAdd(Ui.Step("系统", "延迟", "1"));
            Ui.Press(Keys.F7);
            // F7 repeats the list and logs each completed pass. Esc then stops the loop and leaves
            // the static end flag back at false.
            Ui.Pump(() => Ui.Log(form).Contains("第2次运行完成"));
            Ui.Press(Keys.Escape);
            Ui.Pump(() => Ui.Log(form).Contains("检测到按下ESC,程序中止"));
            Assert.False(TinyEngine.TinyEngine.end);
        }
    }
}
