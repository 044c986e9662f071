/*
 * A desktop step recorder and player. The left grid lists one case per subfolder of Root. The
 * middle grid holds the steps of the chosen case, and the log box shows engine output. Menu and
 * hotkey handlers build TinyAction objects from screen captures (ScreenShoot/MouseLayout), small
 * dialogs or XML-configured entries, and all of them pass through dgvActionFactoryAdd, which
 * appends or inserts a row according to the static isDgvAdd flag. Saving and running both start
 * with LoadData, which rebuilds the static List from grid rows. Save writes TinyCode.xml plus one
 * image per step, and runs hand List to TinyEngine.ActionParse on a worker thread. The Escape
 * hotkey sets TinyEngine.end to stop a run.
 */
using AutoTiny.Main.NoteWindow;
using HtmlAgilityPack;
using Newtonsoft.Json;
using SimTest;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using TinyEngine;
using EventHandler = System.EventHandler;

namespace AutoTiny.Main.WinAutoForm
{
    public partial class AutoTiny : Form
    {
        /// <summary>
        /// Step insertion mode shared by every instance. True appends new rows at the bottom; false
        /// inserts after the current row. Only tlsAddStatus_Click flips it.
        /// </summary>
        public static bool isDgvAdd = true;
        /// <summary>
        /// Folder of the case being viewed or saved, built as rootPath plus the folder name with no
        /// trailing separator. For that reason every file name appended to it starts with a slash.
        /// </summary>
        public string filePath;
        /// <summary>
        /// Static step list rebuilt from scratch by each LoadData call. Save and the run handlers
        /// read it right after filling it.
        /// </summary>
        public static List<TinyAction> List;
        /// <summary>
        /// Region picker currently or most recently shown. WndProc checks its Visible flag, so a
        /// new instance is stored here before each ShowDialog.
        /// </summary>
        public static ScreenShoot ScreenShot { get; set; }
        /// <summary>
        /// Rows cloned by the copy button and held until the paste click. It stays null until the
        /// first copy.
        /// </summary>
        public DataGridViewRow[] selectAction;
        /// <summary>
        /// Each immediate subfolder of this directory is one case, and the command and mobile menu
        /// XML files are read from here too.
        /// </summary>
        public string rootPath = Environment.CurrentDirectory + "/Root/";
        /// <summary>
        /// Folder of the icons used for step images and for the toolbar buttons whose picture
        /// changes with their state.
        /// </summary>
        public string imagePath = Environment.CurrentDirectory + "/images/";
        /// <summary>
        /// Height given to every step row added from code or from a loaded case.
        /// </summary>
        public int dgvActionRowHeight = 27;
        /// <summary>
        /// Flag bits tested against the flags returned by InternetGetConnectedState in
        /// LocalConnectionStatus.
        /// </summary>
        private const int INTERNET_CONNECTION_MODEM = 0x1;
        private const int INTERNET_CONNECTION_LAN = 0x2;
        /// <summary>
        /// WinINet call that reports whether any connection exists and writes bits describing its
        /// kind into dwFlag.
        /// </summary>
        [DllImport("winInet.dll")]
        private static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);
        public AutoTiny()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Startup runs in a fixed order. The remote switch check comes first, and on failure the
        /// form closes before any event, hotkey or menu is set up. Then come the engine and mobile
        /// event subscriptions, the case list, ten hotkeys and the two XML-driven submenus.
        /// </summary>
        private void AutoTiny_Load(object sender, EventArgs e)
        {
            if (!PermissionDetection())
            {
                MessageBox.Show("AutoTiny发布新版本，请自行下载更新");
                Close();
                return;
            }

            // Both events are static, so these handlers stay attached to the engine and mobile
            // classes for the life of the process. Engine log text and mobile-generated steps
            // arrive through them.
            TinyEngine.TinyEngine.LogChanged += new TinyEngine.EventHandler(ChangeLog);
            DLink.MobileActionChanged += new DLink.EventHandler(ActionChangeLog);

            LoadFileList();

            // Ids 101 to 110 come back as WParam of WM_HOTKEY and are switched on in WndProc.
            // FormClosing unregisters the same ten ids, so a new hotkey needs an entry in all
            // three places.
            HotKey.RegisterHotKey(Handle, 101, HotKey.KeyModifiers.Ctrl, Keys.D1);
            HotKey.RegisterHotKey(Handle, 102, HotKey.KeyModifiers.Ctrl, Keys.D2);
            HotKey.RegisterHotKey(Handle, 103, HotKey.KeyModifiers.Ctrl, Keys.D3);
            HotKey.RegisterHotKey(Handle, 104, HotKey.KeyModifiers.Ctrl, Keys.D4);
            // Escape and F5 to F7 are registered without a modifier, unlike the Ctrl combinations
            // above.
            HotKey.RegisterHotKey(Handle, 105, HotKey.KeyModifiers.None, Keys.Escape);
            HotKey.RegisterHotKey(Handle, 106, HotKey.KeyModifiers.None, Keys.F5);
            HotKey.RegisterHotKey(Handle, 107, HotKey.KeyModifiers.None, Keys.F6);
            HotKey.RegisterHotKey(Handle, 108, HotKey.KeyModifiers.None, Keys.F7);
            HotKey.RegisterHotKey(Handle, 109, HotKey.KeyModifiers.Ctrl, Keys.Home);
            HotKey.RegisterHotKey(Handle, 110, HotKey.KeyModifiers.Ctrl, Keys.Oemtilde);

            // Each Item element gives a menu caption in Key and a payload in Value, which is kept
            // in the item's Tag. Both files must exist with both attributes on every Item, because
            // no exception from loading or reading them is caught here.
            XDocument doc = XDocument.Load(rootPath + "\\CmdConfig.xml");
            var items = doc.Root.XPathSelectElements("Item");
            foreach (var it in items)
            {
                var text = it.Attribute("Key").Value;
                var value = it.Attribute("Value").Value;
                // A Key of "-" becomes a separator, and DynamicClick later turns a clicked entry
                // into a step.
                AddContextMenu(text, value, tsmlCmd.DropDownItems, new EventHandler(DynamicClick));
            }
            // The second file fills the mobile submenu with the same rules. Its name is spelled as
            // the code spells it.
            XDocument doc2 = XDocument.Load(rootPath + "\\MoibleConfig.xml");
            var items2 = doc2.Root.XPathSelectElements("Item");
            foreach (var it in items2)
            {
                var text = it.Attribute("Key").Value;
                var value = it.Attribute("Value").Value;
                AddContextMenu(text, value, tsmlMobile.DropDownItems, new EventHandler(DynamicClick));
            }
        }

        /// <summary>
        /// Loads a remote page and finds the first p element whose text contains "User Login". It
        /// returns true only when the text after the full-width colon is exactly "ON". For example,
        /// "User Login：ON" splits into two parts and the second is "ON", so the result is true,
        /// while "User Login：OFF" gives false. Any exception returns true, so the app still opens
        /// offline.
        /// </summary>
        private static bool PermissionDetection()
        {
            try
            {
                string Url = "https://status.example/p/switch.html";
                HtmlWeb web = new HtmlWeb();
                HtmlAgilityPack.HtmlDocument doc = web.Load(Url);
                HtmlAgilityPack.HtmlNode node = doc.DocumentNode.SelectSingleNode("//p[contains(text(),'User Login')]");
                // A missing node makes InnerText throw, and text without the full-width colon
                // makes index 1 throw. Both cases land in the catch, which returns true.
                var multi = node.InnerText.Split('：')[1];
                if (multi == "ON")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return true;
            }
        }
        protected override void WndProc(ref Message m)
        {
            const int WM_HOTKEY = 0x0312;
            // While the region picker is visible, messages get only the default processing here.
            // Hotkeys therefore cannot start another capture or a run while a picker is open.
            if (ScreenShot != null && ScreenShot.Visible) { base.WndProc(ref m); return; }
            switch (m.Msg)
            {
                case WM_HOTKEY:
                    // Most ids call PerformClick on the matching menu item, so a hotkey runs
                    // exactly the handler the menu would. Id 105 (Escape) is handled directly.
                    switch (m.WParam.ToInt32())
                    {
                        case 101:
                            tsmlClick.PerformClick();
                            break;
                        case 102:
                            tsmlRightClick.PerformClick();
                            break;
                        case 103:
                            tsmlDoubleClick.PerformClick();
                            break;
                        case 104:
                            tsmlMouseMove.PerformClick();
                            break;
                        case 105:
                            // Raises the engine's stop flag. The run handlers check it after
                            // ActionParse returns and reset it to false so the next run can start.
                            TinyEngine.TinyEngine.end = true;
                            break;
                        case 106:
                            tsmlRunOnce.PerformClick();
                            break;
                        case 107:
                            tsmlRunSelected.PerformClick();
                            break;
                        case 108:
                            tsmlRunLoop.PerformClick();
                            break;
                        case 109:
                            tsmlNoteTiny.PerformClick();
                            break;
                        case 110:
                            tsmlDelay.PerformClick();
                            break;
                    }
                    break;
            }
            // Base processing runs for every message, hotkeys included, once the switch has
            // dispatched them.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Adds one entry to the given collection. "-" adds a separator and returns null, and null
        /// or empty text adds nothing and also returns null. Otherwise it returns the new item with
        /// Value in its Tag and callback wired to Click when it is not null.
        /// </summary>
        private ToolStripMenuItem AddContextMenu(string text, string value, ToolStripItemCollection cms, EventHandler callback)
        {
            if (text == "-")
            {
                var itemSeparator = new ToolStripSeparator();
                cms.Add(itemSeparator);
                return null;
            }
            else if (!string.IsNullOrEmpty(text))
            {
                var item = new ToolStripMenuItem(text);
                item.Tag = value;
                if (callback != null) item.Click += callback;
                cms.Add(item);
                return item;
            }
            return null;
        }
        /// <summary>
        /// Handles every XML-defined entry. The parent menu's caption becomes Operation, so an
        /// entry under the command menu gets "命令" and the command icon. An entry under any other
        /// parent gets the phone icon. The clicked caption becomes Type and the Tag string becomes
        /// Content.
        /// </summary>
        private void DynamicClick(object sender, EventArgs e)
        {
            var item = (ToolStripMenuItem)sender;
            string type = item.OwnerItem.Text;
            TinyAction action = new TinyAction();
            action.Src = type == "命令" ? (this.imagePath + "09.ico") : (this.imagePath + "phone1.ico");
            action.Operation = type;
            action.Type = item.Text;
            action.Content = item.Tag.ToString();
            dgvActionFactoryAdd(action);
        }

        /// <summary>
        /// Rebuilds the case list from the subfolders of rootPath, one row per folder name in the
        /// order GetDirectories returns them. The root is created first when it is missing, so a
        /// first start shows an empty list instead of failing.
        /// </summary>
        private void LoadFileList()
        {
            DirectoryInfo di = new DirectoryInfo(rootPath);
            if (!di.Exists)
            {
                di.Create();
            }
            DirectoryInfo[] dbi = di.GetDirectories();//默认全部目录
            // Clearing first lets create and delete call this again without duplicating names.
            dgvFileList.Rows.Clear();
            for (int i = 0; i < dbi.Length; i++)
            {
                dgvFileList.Rows.Add(new object[] { dbi[i].Name });
            }
        }
        //日志更新
        private void ChangeLog(object sender, EventArgs e)
        {
            try
            {
                this.Invoke(new Action((() => {
                    rtbLog.AppendText(sender.ToString() + "\n");
                })));
            }
            catch { }
        }
        /// <summary>
        /// Mobile actions arrive as the sender object. dgvActionFactoryAdd does its own Invoke, so
        /// this handler does not need to.
        /// </summary>
        private void ActionChangeLog(object sender, EventArgs e)
        {
            dgvActionFactoryAdd((TinyAction)sender);
        }
        //返回缩略图
        public Bitmap GetImage(string path)
        {
            Image image = System.Drawing.Image.FromFile(path);
            Bitmap bitmap = new Bitmap(image, new Size(20, 20));
            return bitmap;
        }

        /// <summary>
        /// For the image column a value that is still a path string is replaced by its thumbnail. A
        /// Bitmap's ToString is its type name "System.Drawing.Bitmap", which is how an
        /// already-converted cell is recognised and left alone.
        /// </summary>
        private void dgvActionFactory_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvActionFactory.Columns[e.ColumnIndex].Name.Equals("Image"))
            {
                var path = e.Value.ToString();
                if (path == "System.Drawing.Bitmap") return;
                e.Value = GetImage(path);
            }
        }

        /// <summary>
        /// Turns grid rows into TinyAction objects in List. Full mode takes every row in grid
        /// order, and selected mode takes SelectedRows in that collection's order. In both modes
        /// Order is the row's grid index plus one, matching the number RowPostPaint draws, and an
        /// empty content or note cell becomes the text "NULL".
        /// </summary>
        private void LoadData(bool fullFill = true)
        {
            List = new List<TinyAction>();
            if (fullFill)
            {
                for (int i = 0; i < dgvActionFactory.RowCount; i++)
                {
                    string Operation = dgvActionFactory.Rows[i].Cells["colOperation"].Value.ToString();
                    string Type = dgvActionFactory.Rows[i].Cells["colType"].Value.ToString();
                    string Content = dgvActionFactory.Rows[i].Cells["colContent"].Value == null ? "NULL" : dgvActionFactory.Rows[i].Cells["colContent"].Value.ToString();
                    string Desc = dgvActionFactory.Rows[i].Cells["colDesc"].Value == null ? "NULL" : dgvActionFactory.Rows[i].Cells["colDesc"].Value.ToString();
                    Bitmap bitmap = (Bitmap)dgvActionFactory.Rows[i].Cells["Image"].Value;
                    // In full mode an empty count cell means 1. "3" parses to 3, and text such as
                    // "abc" makes int.Parse throw a FormatException out of LoadData.
                    int loop = dgvActionFactory.Rows[i].Cells["colLoop"].Value == null ? 1 : int.Parse(dgvActionFactory.Rows[i].Cells["colLoop"].Value.ToString());
                    int errorLoop = dgvActionFactory.Rows[i].Cells["colErrorLoop"].Value == null ? 1 : int.Parse(dgvActionFactory.Rows[i].Cells["colErrorLoop"].Value.ToString());

                    TinyAction tiny = new TinyAction
                    {
                        Order = dgvActionFactory.Rows[i].Index + 1,
                        Loop = loop,
                        ErrorLoop = errorLoop,
                        Operation = Operation,
                        Type = Type,
                        Content = Content,
                        Desc = Desc,
                        Pic = bitmap
                    };
                    List.Add(tiny);
                }
            }
            else
            {
                for (int i = 0; i < dgvActionFactory.SelectedRows.Count; i++)
                {
                    string Operation = dgvActionFactory.SelectedRows[i].Cells["colOperation"].Value.ToString();
                    string Type = dgvActionFactory.SelectedRows[i].Cells["colType"].Value.ToString();
                    string Content = dgvActionFactory.SelectedRows[i].Cells["colContent"].Value == null ? "NULL" : dgvActionFactory.SelectedRows[i].Cells["colContent"].Value.ToString();
                    // Here Loop and ErrorLoop have no fallback. A null cell or a non-numeric count
                    // throws.
                    string Desc = dgvActionFactory.SelectedRows[i].Cells["colDesc"].Value == null ? "NULL" : dgvActionFactory.SelectedRows[i].Cells["colDesc"].Value.ToString();
                    Bitmap bitmap = (Bitmap)dgvActionFactory.SelectedRows[i].Cells["Image"].Value;
                    int loop = int.Parse(dgvActionFactory.SelectedRows[i].Cells["colLoop"].Value.ToString());
                    int errorLoop = int.Parse(dgvActionFactory.SelectedRows[i].Cells["colErrorLoop"].Value.ToString());

                    TinyAction tiny = new TinyAction
                    {
                        Order = dgvActionFactory.SelectedRows[i].Index + 1,
                        Loop = loop,
                        ErrorLoop = errorLoop,
                        Operation = Operation,
                        Type = Type,
                        Content = Content,
                        Desc = Desc,
                        Pic = bitmap
                    };
                    List.Add(tiny);
                }
            }
        }

        /// <summary>
        /// Opens a case. It loads TinyCode.xml from the clicked folder, clears the step grid and
        /// adds one row per Action element with all seven attributes required. Any failure, from
        /// the XML, an attribute or an image file, is reported with a message naming the folder.
        /// </summary>
        private void dgvFileList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            filePath = rootPath + dgvFileList.Rows[e.RowIndex].Cells[0].Value.ToString();
            try
            {
                XDocument testCode = XDocument.Load(filePath + "/TinyCode.xml");
                var actionList = testCode.Root.XPathSelectElements("//Action");
                dgvActionFactory.Rows.Clear();
                foreach (XElement ele in actionList)
                {
                    var row = new DataGridViewRow();
                    row.Height = dgvActionRowHeight;

                    var imageCell = new DataGridViewImageCell();
                    // Src is stored with a leading slash, e.g. "/IMAGE_0.jpg", so it is
                    // appended straight to the case folder path.
                    Image image = System.Drawing.Image.FromFile(filePath + ele.Attribute("Src").Value);
                    // The picture is copied into a fresh Bitmap and the loaded Image is disposed.
                    // Image.FromFile keeps its file locked until disposal, and saving deletes
                    // every file in the case folder.
                    Bitmap bitmap = new Bitmap(image);
                    imageCell.Value = bitmap;
                    image.Dispose();

                    var operateCell = new DataGridViewTextBoxCell();
                    operateCell.Value = ele.Attribute("Operation").Value;

                    var typeCell = new DataGridViewTextBoxCell();
                    typeCell.Value = ele.Attribute("Type").Value;

                    var valueCell = new DataGridViewTextBoxCell();
                    valueCell.Value = ele.Attribute("Content").Value;

                    var loopCell = new DataGridViewTextBoxCell();
                    loopCell.Value = ele.Attribute("Loop").Value;

                    var errorLoopCell = new DataGridViewTextBoxCell();
                    errorLoopCell.Value = ele.Attribute("ErrorLoop").Value;

                    var descCell = new DataGridViewTextBoxCell();
                    descCell.Value = ele.Attribute("Desc").Value;

                    // Cells go in the designer's column order: image, operation, type, content,
                    // loop, error loop, note. LoadData reads them by column name, but
                    // CellDoubleClick reads them by index.
                    row.Cells.Add(imageCell);
                    row.Cells.Add(operateCell);
                    row.Cells.Add(typeCell);
                    row.Cells.Add(valueCell);
                    row.Cells.Add(loopCell);
                    row.Cells.Add(errorLoopCell);
                    row.Cells.Add(descCell);
                    dgvActionFactory.Rows.Add(row);
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show(string.Format("源文件{0}:解析失败，请手动在根目录删除文件夹", dgvFileList.Rows[e.RowIndex].Cells[0].Value.ToString()));
            }
        }

        /// <summary>
        /// Fills List from the whole grid before the FileSave dialog opens, so the static list
        /// holds the current steps while that dialog runs. Afterwards the case list is reloaded so
        /// a newly created folder appears.
        /// </summary>
        private void tsmlCreate_Click(object sender, EventArgs e)
        {
            try
            {
                LoadData(true);
                FileSave fileSave = new FileSave();
                fileSave.ShowDialog();
                LoadFileList();
            }
            catch (Exception exp)
            {
                MessageBox.Show(string.Format("创建失败{0}", exp.Message));
            }
        }

        /// <summary>
        /// The target folder is taken from the left grid's selected row at click time, not from the
        /// filePath left by the last CellClick.
        /// </summary>
        private void tsmlSave_Click(object sender, EventArgs e)
        {
            filePath = rootPath + dgvFileList.SelectedRows[0].Cells[0].Value?.ToString();
            try
            {
                // LoadData runs before anything is deleted, so a bad count cell throws into the
                // catch while the files on disk are still intact.
                LoadData(true);
                //先清空文件夹
                DirectoryInfo dir = new DirectoryInfo(filePath);
                // Only files are removed. Images of deleted steps disappear, and numbering
                // restarts at IMAGE_0 for the new step order.
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo file in files)
                {
                    file.Delete();
                }
                XDocument doc = new XDocument(new XElement("TinyCode"));
                for (int i = 0; i < List.Count; i++)
                {
                    // The same relative name goes into Src and into the save path, so loading
                    // rebuilds the path the same way. Step 0 is written as IMAGE_0.jpg and
                    // referenced as "/IMAGE_0.jpg".
                    var imagePath = string.Format(@"/IMAGE_{0}.jpg", i);
                    XElement item = new XElement("Action",
                               new XAttribute("Order", List[i].Order),
                               new XAttribute("Operation", List[i].Operation),
                               new XAttribute("Type", List[i].Type),
                               new XAttribute("Content", List[i].Content),
                               new XAttribute("Loop", List[i].Loop),
                               new XAttribute("ErrorLoop", List[i].ErrorLoop),
                               new XAttribute("Desc", List[i].Desc),
                               new XAttribute("Src", imagePath));
                    doc.Root.Add(item);
                    // Each picture is written in PNG format under a .jpg name. Image.FromFile
                    // detects the format from the file content, so CellClick reads it back.
                    List[i].Pic.Save(filePath + imagePath, System.Drawing.Imaging.ImageFormat.Png);
                }
                doc.Save(filePath + "//TinyCode.xml");
                MessageBox.Show("保存成功");
            }
            catch (Exception exp)
            {
                MessageBox.Show(string.Format("保存失败{0}", exp.Message));
            }
        }

        /// <summary>
        /// Confirms deleting the selected case, then removes it from disk. Files are deleted first
        /// because DirectoryInfo.Delete() without the recursive flag throws on a folder that is not
        /// empty. The folder is then found by exact name among the subfolders of rootPath. Cancel
        /// keeps both the row and the folder.
        /// </summary>
        private void dgvFileList_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            var filePath = dgvFileList.SelectedRows[0].Cells[0].Value.ToString();
            MessageBoxButtons button = MessageBoxButtons.OKCancel;
            DialogResult userFeedBack = MessageBox.Show(string.Format("是否删除自动化案例：{0}", filePath), "删除", button);
            // Leaving Cancel false lets the caller, whether the grid or dgvFileList_KeyDown,
            // remove the row.
            if (userFeedBack == DialogResult.OK) //"确认"按钮 
            {
                e.Cancel = false;
                DirectoryInfo dir = new DirectoryInfo(rootPath + filePath);
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo file in files)
                {
                    file.Delete();
                }
                DirectoryInfo di = new DirectoryInfo(rootPath);
                DirectoryInfo[] dbi = di.GetDirectories();//默认全部目录
                foreach (DirectoryInfo item in dbi)
                {
                    if (item.Name == filePath)
                    {
                        item.Delete();
                        break;
                    }
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void dgvFileList_KeyDown(object sender, KeyEventArgs e)
        {
            // Mono's grid removes a row on Del without raising UserDeletingRow, so the grid's own
            // deletion is off and Del asks through that handler here.
            if (e.KeyCode != Keys.Delete || dgvFileList.SelectedRows.Count == 0) return;
            // The event args wrap the selected row, so the confirmation handler and the removal
            // below act on the same row.
            var args = new DataGridViewRowCancelEventArgs(dgvFileList.SelectedRows[0]);
            dgvFileList_UserDeletingRow(dgvFileList, args);
            // By the time the row is removed, the folder is already gone from disk. A cancelled
            // prompt leaves both in place.
            if (!args.Cancel) dgvFileList.Rows.Remove(args.Row);
        }

        /// <summary>
        /// Builds a seven-cell step row from an action. The image is the captured picture when
        /// there is one, otherwise the icon loaded from Src. The counts are stored as given and
        /// parsed back by LoadData through ToString. The row is built on the calling thread, which
        /// can be a mobile event thread, and only the grid change is marshalled with Invoke.
        /// </summary>
        public void dgvActionFactoryAdd(TinyAction tiny)
        {
            DataGridViewRow row = new DataGridViewRow();
            row.Height = dgvActionRowHeight;
            var imageCell = new DataGridViewImageCell();
            imageCell.Value = tiny.Pic == null ? System.Drawing.Image.FromFile(tiny.Src) : tiny.Pic;
            var operateCell = new DataGridViewTextBoxCell();
            operateCell.Value = tiny.Operation;
            var typeCell = new DataGridViewTextBoxCell();
            typeCell.Value = tiny.Type;
            var valueCell = new DataGridViewTextBoxCell();
            valueCell.Value = tiny.Content;
            var loopCell = new DataGridViewTextBoxCell();
            loopCell.Value = tiny.Loop;
            var errorLoopCell = new DataGridViewTextBoxCell();
            errorLoopCell.Value = tiny.ErrorLoop;
            var descCell = new DataGridViewTextBoxCell();
            descCell.Value = tiny.Desc;
            row.Cells.Add(imageCell);
            row.Cells.Add(operateCell);
            row.Cells.Add(typeCell);
            row.Cells.Add(valueCell);
            row.Cells.Add(loopCell);
            row.Cells.Add(errorLoopCell);
            row.Cells.Add(descCell);
            this.Invoke(new Action((() =>
            {
                if (isDgvAdd)
                {
                    dgvActionFactory.Rows.Add(row);
                }
                else
                {
                    // In insert mode the new row goes after the current row. With current row 2 it
                    // lands at index 3, and with no current row the index is -1 + 1 = 0, the top
                    // of the grid.
                    int currentRowIndex = dgvActionFactory.CurrentRow == null ? -1 : dgvActionFactory.CurrentRow.Index;
                    dgvActionFactory.Rows.Insert(currentRowIndex + 1, row);
                }
            })));
        }

        /// <summary>
        /// Every mouse step that targets the screen follows this pattern. A modal picker is shown,
        /// then the static MouseLayout results are read once it closes. When no image was captured,
        /// Content stores the centre point as "X/Y", for example 640 and 360 become "640/360". When
        /// an image exists, Content is "NULL" and the picture goes into Pic.
        /// </summary>
        private void tsmlDoubleClick_Click(object sender, EventArgs e)
        {
            ScreenShot = new ScreenShoot();
            // ShowDialog blocks until the picker closes, so MouseLayout already holds this capture
            // when it is read below.
            ScreenShot.ShowDialog();
            TinyAction tiny = new TinyAction
            {
                Operation = ((ToolStripMenuItem)sender).OwnerItem.Text,
                Type = ((ToolStripMenuItem)sender).Text,
                Pic = MouseLayout.image,
                Src = this.imagePath + "mouse.ico"
            };
            tiny.Content = (MouseLayout.image == null ? string.Format("{0}/{1}", MouseLayout.CenterPoint.X, MouseLayout.CenterPoint.Y) : "NULL");
            dgvActionFactoryAdd(tiny);
        }

        private void tsmlMouseMove_Click(object sender, EventArgs e)
        {
            ScreenShot = new ScreenShoot();
            ScreenShot.ShowDialog();
            TinyAction tiny = new TinyAction
            {
                Operation = ((ToolStripMenuItem)sender).OwnerItem.Text,
                Type = ((ToolStripMenuItem)sender).Text,
                Pic = MouseLayout.image,
                Src = this.imagePath + "mouse.ico"
            };
            tiny.Content = (MouseLayout.image == null ? string.Format("{0}/{1}", MouseLayout.CenterPoint.X, MouseLayout.CenterPoint.Y) : "NULL");
            dgvActionFactoryAdd(tiny);
        }

        /// <summary>
        /// A system delay step with content "1" as its editable default value.
        /// </summary>
        private void tsmlDelay_Click(object sender, EventArgs e)
        {
            TinyAction tiny = new TinyAction
            {
                Operation = ((ToolStripMenuItem)sender).OwnerItem.Text,
                Src = this.imagePath + "delay.ico",
                Type = ((ToolStripMenuItem)sender).Text,
                Content = "1"
            };
            dgvActionFactoryAdd(tiny);
        }

        private void tsmlClick_Click(object sender, EventArgs e)
        {
            ScreenShot = new ScreenShoot();
            ScreenShot.ShowDialog();
            TinyAction tiny = new TinyAction
            {
                Operation = ((ToolStripMenuItem)sender).OwnerItem.Text,
                Type = ((ToolStripMenuItem)sender).Text,
                Pic = MouseLayout.image,
                Src = this.imagePath + "mouse.ico"
            };
            tiny.Content = (MouseLayout.image == null ? string.Format("{0}/{1}", MouseLayout.CenterPoint.X, MouseLayout.CenterPoint.Y) : "NULL");
            dgvActionFactoryAdd(tiny);
        }

        private void tsmlLeftDown_Click(object sender, EventArgs e)
        {
            ScreenShot = new ScreenShoot();
            ScreenShot.ShowDialog();
            TinyAction tiny = new TinyAction
            {
                Operation = ((ToolStripMenuItem)sender).OwnerItem.Text,
                Type = ((ToolStripMenuItem)sender).Text,
                Pic = MouseLayout.image,
                Src = this.imagePath + "mouse.ico"
            };
            tiny.Content = (MouseLayout.image == null ? string.Format("{0}/{1}", MouseLayout.CenterPoint.X, MouseLayout.CenterPoint.Y) : "NULL");
            dgvActionFactoryAdd(tiny);
        }

        private void tsmlLeftUp_Click(object sender, EventArgs e)
        {
            ScreenShot = new ScreenShoot();
            ScreenShot.ShowDialog();
            TinyAction tiny = new TinyAction
            {
                Operation = ((ToolStripMenuItem)sender).OwnerItem.Text,
                Type = ((ToolStripMenuItem)sender).Text,
                Pic = MouseLayout.image,
                Src = this.imagePath + "mouse.ico"
            };
            tiny.Content = (MouseLayout.image == null ? string.Format("{0}/{1}", MouseLayout.CenterPoint.X, MouseLayout.CenterPoint.Y) : "NULL");
            dgvActionFactoryAdd(tiny);
        }

        private void tsmlRightClick_Click(object sender, EventArgs e)
        {
            ScreenShot = new ScreenShoot();
            ScreenShot.ShowDialog();
            TinyAction tiny = new TinyAction
            {
                Operation = ((ToolStripMenuItem)sender).OwnerItem.Text,
                Type = ((ToolStripMenuItem)sender).Text,
                Pic = MouseLayout.image,
                Src = this.imagePath + "mouse.ico"
            };
            tiny.Content = (MouseLayout.image == null ? string.Format("{0}/{1}", MouseLayout.CenterPoint.X, MouseLayout.CenterPoint.Y) : "NULL");
            dgvActionFactoryAdd(tiny);
        }

        private void tsmlRightDown_Click(object sender, EventArgs e)
        {
            ScreenShot = new ScreenShoot();
            ScreenShot.ShowDialog();
            TinyAction tiny = new TinyAction
            {
                Operation = ((ToolStripMenuItem)sender).OwnerItem.Text,
                Type = ((ToolStripMenuItem)sender).Text,
                Pic = MouseLayout.image,
                Src = this.imagePath + "mouse.ico"
            };
            tiny.Content = (MouseLayout.image == null ? string.Format("{0}/{1}", MouseLayout.CenterPoint.X, MouseLayout.CenterPoint.Y) : "NULL");
            dgvActionFactoryAdd(tiny);
        }

        private void tsmlRightUp_Click(object sender, EventArgs e)
        {
            ScreenShot = new ScreenShoot();
            ScreenShot.ShowDialog();
            TinyAction tiny = new TinyAction
            {
                Operation = ((ToolStripMenuItem)sender).OwnerItem.Text,
                Type = ((ToolStripMenuItem)sender).Text,
                Pic = MouseLayout.image,
                Src = this.imagePath + "mouse.ico"
            };
            tiny.Content = (MouseLayout.image == null ? string.Format("{0}/{1}", MouseLayout.CenterPoint.X, MouseLayout.CenterPoint.Y) : "NULL");
            dgvActionFactoryAdd(tiny);
        }

        /// <summary>
        /// Content is a placeholder the user replaces in the content cell with the text to type.
        /// </summary>
        private void tsmlSendKey_Click(object sender, EventArgs e)
        {
            TinyAction tiny = new TinyAction
            {
                Operation = ((ToolStripMenuItem)sender).OwnerItem.Text,
                Src = this.imagePath + "keyboard.ico",
                Type = ((ToolStripMenuItem)sender).Text,
                Content = "可编辑"
            };
            dgvActionFactoryAdd(tiny);
        }

        /// <summary>
        /// The key combination is read from HotKeyForm's static Content after its modal dialog
        /// closes.
        /// </summary>
        private void tsmlHotKey_Click(object sender, EventArgs e)
        {
            HotKeyForm hotKeyForm = new HotKeyForm();
            hotKeyForm.ShowDialog();
            TinyAction tiny = new TinyAction
            {
                Operation = ((ToolStripMenuItem)sender).OwnerItem.Text,
                Src = this.imagePath + "keyboard.ico",
                Type = ((ToolStripMenuItem)sender).Text,
                Content = HotKeyForm.Content
            };
            dgvActionFactoryAdd(tiny);
        }

        /// <summary>
        /// Default scroll amount. The help text says positive scrolls up and negative down, so this
        /// default scrolls down.
        /// </summary>
        private void tsmlWheel_Click(object sender, EventArgs e)
        {
            TinyAction tiny = new TinyAction
            {
                Operation = ((ToolStripMenuItem)sender).OwnerItem.Text,
                Src = this.imagePath + "mouse.ico",
                Type = ((ToolStripMenuItem)sender).Text,
                Content = "-2000"
            };
            dgvActionFactoryAdd(tiny);
        }

        /// <summary>
        /// Default timer value in the hh:mm:ss form that the help text documents.
        /// </summary>
        private void tsmlSetTime_Click(object sender, EventArgs e)
        {
            TinyAction tiny = new TinyAction
            {
                Operation = ((ToolStripMenuItem)sender).OwnerItem.Text,
                Src = this.imagePath + "delay.ico",
                Type = ((ToolStripMenuItem)sender).Text,
                Content = "10:10:10"
            };
            dgvActionFactoryAdd(tiny);
        }

        /// <summary>
        /// Moves a contiguous selected block up one row by taking the row just above it and
        /// reinserting it below the block. Selection 3 and 4 with SelectedRows[0] at index 4 gives
        /// 4 - 2 = 2. Row 2 is removed, the block shifts to 2 and 3, the old row 2 is inserted at
        /// 4, and rows 3 and 2 are marked selected.
        /// </summary>
        private void tsmlUpMove_Click(object sender, EventArgs e)
        {
            try
            {
                var SelectedRows = this.dgvActionFactory.SelectedRows;
                if (SelectedRows.Count > 0)
                {
                    int currentRowIndex = this.dgvActionFactory.SelectedRows[0].Index;
                    // Same steps and bound check as tlsStepUp_Click: a block starting at row 0
                    // stays where it is.
                    if (currentRowIndex - SelectedRows.Count >= 0)
                    {
                        DataGridViewRow dr = this.dgvActionFactory.Rows[currentRowIndex - SelectedRows.Count];
                        this.dgvActionFactory.Rows.RemoveAt(currentRowIndex - SelectedRows.Count);
                        this.dgvActionFactory.Rows.Insert(currentRowIndex, dr);
                        for (int i = 0; i < SelectedRows.Count; i++)
                        {
                            this.dgvActionFactory.Rows[currentRowIndex - i - 1].Selected = true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Moves a contiguous selected block down one row by taking the row just below it and
        /// reinserting it above the block. Selection 3 and 4 with SelectedRows[0] at index 4
        /// removes row 5 and inserts it at 5 - 2 = 3, then marks rows 5 and 4 selected. The check
        /// against RowCount - 1 ensures a row below exists.
        /// </summary>
        private void tsmlDownMove_Click(object sender, EventArgs e)
        {
            try
            {
                var SelectedRows = this.dgvActionFactory.SelectedRows;
                if (SelectedRows.Count > 0)
                {
                    int currentRowIndex = this.dgvActionFactory.SelectedRows[0].Index;
                    if (currentRowIndex >= 0 && this.dgvActionFactory.RowCount - 1 != currentRowIndex)
                    {
                        DataGridViewRow dr = this.dgvActionFactory.Rows[currentRowIndex + 1];
                        this.dgvActionFactory.Rows.RemoveAt(currentRowIndex + 1);
                        this.dgvActionFactory.Rows.Insert(currentRowIndex + 1 - SelectedRows.Count, dr);
                        for (int i = 0; i < SelectedRows.Count; i++)
                        {
                            this.dgvActionFactory.Rows[(currentRowIndex + 1) - i].Selected = true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Releases the ten hotkey ids registered in Load.
        /// </summary>
        private void AutoTiny_FormClosing(object sender, FormClosingEventArgs e)
        {
            HotKey.UnregisterHotKey(Handle, 101);
            HotKey.UnregisterHotKey(Handle, 102);
            HotKey.UnregisterHotKey(Handle, 103);
            HotKey.UnregisterHotKey(Handle, 104);
            HotKey.UnregisterHotKey(Handle, 105);
            HotKey.UnregisterHotKey(Handle, 106);
            HotKey.UnregisterHotKey(Handle, 107);
            HotKey.UnregisterHotKey(Handle, 108);
            HotKey.UnregisterHotKey(Handle, 109);
            HotKey.UnregisterHotKey(Handle, 110);
        }

        /// <summary>
        /// Runs every step once. The log is cleared on the UI thread, then a new thread builds List
        /// and calls ActionParse, so the window keeps pumping messages and the Escape hotkey can
        /// still reach WndProc. The try covers only Clear and thread start, so an exception thrown
        /// on the worker thread is not caught by it.
        /// </summary>
        private void tsmlRunOnce_Click(object sender, EventArgs e)
        {
            try
            {
                this.rtbLog.Clear();
                new Thread((x) =>
                {
                    if (dgvActionFactory.RowCount > 0)
                    {
                        LoadData();
                        TinyEngine.TinyEngine.ActionParse(List);
                        // The stop flag is read only after ActionParse returns. Resetting it here
                        // lets the next run start without an immediate stop.
                        if (TinyEngine.TinyEngine.end)
                        {
                            TinyEngine.TinyEngine.end = false;
                            TinyEngine.TinyEngine.Log = "检测到按下ESC,程序中止";
                        }
                    }
                    else
                    {
                        TinyEngine.TinyEngine.Log = $"未检测到数据，执行结束";
                    }
                }).Start();
            }
            catch (Exception exp)
            {
                MessageBox.Show(string.Format("运行失败{0}", exp.Message));
            }
        }

        /// <summary>
        /// Same flow as running once, but LoadData(false) limits the list to the selected rows. In
        /// that mode an empty count cell makes int.Parse throw on the worker thread.
        /// </summary>
        private void tsmlRunSelected_Click(object sender, EventArgs e)
        {
            try
            {
                this.rtbLog.Clear();
                new Thread((x) =>
                {
                    if (dgvActionFactory.RowCount > 0)
                    {
                        LoadData(false);
                        TinyEngine.TinyEngine.ActionParse(List);
                        if (TinyEngine.TinyEngine.end)
                        {
                            TinyEngine.TinyEngine.end = false;
                            TinyEngine.TinyEngine.Log = "检测到按下ESC,程序中止";
                        }
                    }
                    else
                    {
                        TinyEngine.TinyEngine.Log = $"未检测到数据，执行结束";
                    }
                }).Start();
            }
            catch (Exception exp)
            {
                MessageBox.Show(string.Format("运行失败{0}", exp.Message));
            }
        }

        /// <summary>
        /// Repeats full runs until Escape stops one or the grid is empty. LoadData runs on every
        /// pass, so grid edits made between passes take effect on the next one. The counter belongs
        /// to the closure, so after the third completed pass the log shows 第3次运行完成.
        /// </summary>
        private void tsmlRunLoop_Click(object sender, EventArgs e)
        {
            int count = 1;
            this.rtbLog.Clear();
            new Thread((x) =>
            {
                // Each pass either continues the loop or returns. A pass that sees the stop flag
                // resets it first, so a stop leaves the flag clear.
                while (true)
                {
                    if (dgvActionFactory.RowCount > 0)
                    {
                        LoadData();
                        TinyEngine.TinyEngine.ActionParse(List);
                        if (TinyEngine.TinyEngine.end)
                        {
                            TinyEngine.TinyEngine.end = false;
                            TinyEngine.TinyEngine.Log = "\n检测到按下ESC,程序中止";
                            return;
                        }
                        else
                        {
                            TinyEngine.TinyEngine.Log = string.Format("\n第{0}次运行完成\n", count++);
                        }
                    }
                    else
                    {
                        TinyEngine.TinyEngine.Log = $"\n未检测到数据，执行结束";
                        return;
                    }
                }
            }).Start();
        }

        /// <summary>
        /// Mobile text step whose placeholder content is edited in the grid like the desktop text
        /// step.
        /// </summary>
        private void tsmlMSendKeys_Click(object sender, EventArgs e)
        {
            TinyAction tiny = new TinyAction
            {
                Operation = ((ToolStripMenuItem)sender).OwnerItem.Text,
                Src = this.imagePath + "phone1.ico",
                Type = ((ToolStripMenuItem)sender).Text,
                Content = "可编辑"
            };
            dgvActionFactoryAdd(tiny);
        }
        private void tsmlPhone_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Both tools open as independent, non-modal windows.
        /// </summary>
        private void tsmlCodeTiny_Click(object sender, EventArgs e)
        {
            CodeForm.CodeTiny form = new CodeForm.CodeTiny();
            form.Show();
        }

        private void tsmlNoteTiny_Click(object sender, EventArgs e)
        {
            Tools.NoteTiny note = new Tools.NoteTiny();
            note.Show();
        }

        /// <summary>
        /// The help text lists Ctrl+1 to Ctrl+4, Ctrl+` and Ctrl+Home, matching the ids registered
        /// in Load. Change both together.
        /// </summary>
        private void tsmlHelp_Click(object sender, EventArgs e)
        {
            string text = @" 
 AutoTiny 一款自动化神器 无需编程 轻松上手

 AutoTiny 满足大多数桌面端、移动端的自动化需求


-----------------------桌面端 操作-----------------------


 鼠标 - 单击：模拟鼠标左键      快捷键：Ctrl+1
 
 鼠标 - 右击：模拟鼠标右击      快捷键：Ctrl+2

 鼠标 - 双击：模拟鼠标双击      快捷键：Ctrl+3

 鼠标 - 移动：模拟鼠标移动      快捷键：Ctrl+4

 鼠标 - 滚轮：模拟鼠标滚轮      正上负下

 系统 - 延迟：模拟等待时间      快捷键：Ctrl + `

 系统 - 定时：模拟计时功能      格式 10:10:10

 键盘 - 字符：模拟输入文本

 键盘 - 模拟：模拟用户按键      模拟快捷键
 
 命令 - 任意：CmdConfig.xml文件可以自定义CMD命令


-----------------------移动端 操作-----------------------


 环境配置：1.配置platform-tools文件到环境变量path中

 环境配置：2.手机安装ADBKeyboard.apk 不装没法输入中文
 
 手机模拟：ADB连接手机后模拟点击、滑动、图片识别

 手机 - 字符： 模拟输入文本

 手机 - 任意： MoibleConfig.xml文件可以自定义ADB命令


-----------------------小工具 介绍-----------------------


 CodeTiny：文本对比、JSON、XML格式化功能

 NoteTiny：简单的便利贴软件 内置5种主题

 主题顺序：亚利莎白、暗夜黑、荧光绿、翡翠绿、紫罗兰

 切换主题：Tab键切换主题

 快捷按键：Ctrl + Home

 字体大小：Ctrl + 滚轮

";
            Tools.NoteTiny noteTiny = new Tools.NoteTiny(text);
            noteTiny.Show();
        }

        /// <summary>
        /// Splits the form's outer height 60/40 between the step grid and the log. A height of 664
        /// gives 398.4 and 265.6, which Convert.ToInt32 rounds to 398 and 266. The log box is
        /// docked Fill, so layout then fits it into the remaining space.
        /// </summary>
        private void AutoTiny_Resize(object sender, EventArgs e)
        {
            this.dgvActionFactory.Height = Convert.ToInt32(Height * 0.6);
            this.rtbLog.Height = Convert.ToInt32(Height * 0.4);
        }

        /// <summary>
        /// Paints the 1-based row number centred in the row header, whose width is RowHeadersWidth.
        /// The number equals the Order value LoadData assigns.
        /// </summary>
        private void dgvActionFactory_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            string rowIdx = (e.RowIndex + 1).ToString();
            StringFormat stringFormat = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            Rectangle rectangle = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, dataGridView.RowHeadersWidth, e.RowBounds.Height);
            using (Font font = new Font("Consola", 9))
                e.Graphics.DrawString(rowIdx, font, SystemBrushes.ControlText, rectangle, stringFormat);
        }

        /// <summary>
        /// Double-clicking a step's image cell, never the header row, recaptures the target of a
        /// mouse step.
        /// </summary>
        private void dgvActionFactory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0 || e.RowIndex == -1) return;
            // Operation and type are read by cell index, which relies on the column order set when
            // rows are built.
            string operation = this.dgvActionFactory.Rows[e.RowIndex].Cells[1].Value.ToString();
            string type = this.dgvActionFactory.Rows[e.RowIndex].Cells[2].Value.ToString();
            // Wheel steps have no screen target.
            if (operation == "鼠标" && type != "滚轮")
            {
                ScreenShot = new ScreenShoot();
                ScreenShot.ShowDialog();
                // The new values replace those of the image and content cells, using the same
                // content rule as adding a mouse step.
                dgvActionFactory.Rows[e.RowIndex].Cells[0].Value = MouseLayout.image == null ? System.Drawing.Image.FromFile(this.imagePath + "mouse.ico") : MouseLayout.image;
                dgvActionFactory.Rows[e.RowIndex].Cells[3].Value = (MouseLayout.image == null ? string.Format("{0}/{1}", MouseLayout.CenterPoint.X, MouseLayout.CenterPoint.Y) : "NULL");
            }
        }

        private void tlAddOrInsertStatus_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same block move as tsmlUpMove_Click, with two guards. A selection whose SelectedRows[0]
        /// is row 0 does nothing, and a block that would need a row above index 0 returns early.
        /// The arithmetic assumes a contiguous selection whose first SelectedRows entry is its
        /// lowest row.
        /// </summary>
        private void tlsStepUp_Click(object sender, EventArgs e)
        {
            try
            {
                var SelectedRows = this.dgvActionFactory.SelectedRows;
                if (SelectedRows.Count > 0)
                {
                    int currentRowIndex = this.dgvActionFactory.SelectedRows[0].Index;
                    if (currentRowIndex > 0)
                    {
                        int aboveRowIndex = currentRowIndex - SelectedRows.Count;
                        if (aboveRowIndex < 0) return;
                        DataGridViewRow dr = this.dgvActionFactory.Rows[aboveRowIndex];
                        this.dgvActionFactory.Rows.RemoveAt(aboveRowIndex);
                        this.dgvActionFactory.Rows.Insert(currentRowIndex, dr);
                        for (int i = 0; i < SelectedRows.Count; i++)
                        {
                            this.dgvActionFactory.Rows[currentRowIndex - i - 1].Selected = true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Same block move down as tsmlDownMove_Click, with the same assumption that
        /// SelectedRows[0] is the block's lowest row.
        /// </summary>
        private void tlsStepDown_Click(object sender, EventArgs e)
        {
            try
            {
                var SelectedRows = this.dgvActionFactory.SelectedRows;
                if (SelectedRows.Count > 0)
                {
                    int currentRowIndex = this.dgvActionFactory.SelectedRows[0].Index;
                    if (currentRowIndex >= 0 && this.dgvActionFactory.RowCount - 1 != currentRowIndex)
                    {
                        DataGridViewRow dr = this.dgvActionFactory.Rows[currentRowIndex + 1];
                        this.dgvActionFactory.Rows.RemoveAt(currentRowIndex + 1);
                        this.dgvActionFactory.Rows.Insert(currentRowIndex + 1 - SelectedRows.Count, dr);
                        for (int i = 0; i < SelectedRows.Count; i++)
                        {
                            this.dgvActionFactory.Rows[(currentRowIndex + 1) - i].Selected = true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// One button with two states, chosen by its current text. In copy state it clones the
        /// selected rows and switches to paste. In paste state it inserts the clones after the
        /// current row and switches back, so each copy is pasted once.
        /// </summary>
        private void tlsStepCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tlsStepCopy.Text == "复制")
                {
                    var SelectedRows = this.dgvActionFactory.SelectedRows;
                    if (SelectedRows.Count > 0)
                    {
                        selectAction = new DataGridViewRow[SelectedRows.Count];
                        for (int i = 0; i < SelectedRows.Count; i++)
                        {
                            // Reading SelectedRows from its end reverses that collection's order.
                            // When SelectedRows lists the lowest row first, as the move handlers
                            // assume, the copies come out in grid order.
                            selectAction[i] = this.CloneWithValues(this.dgvActionFactory.Rows[SelectedRows[SelectedRows.Count - 1 - i].Index]);
                        }
                        //重新定义ToolStripButton控件的文本和图片
                        this.tlsStepCopy.Text = "粘贴";
                        this.tlsStepCopy.Image = System.Drawing.Image.FromFile(this.imagePath + "copyPaste.ico");
                    }
                }
                else
                {
                    if (selectAction == null || selectAction.Length == 0) return;
                    this.tlsStepCopy.Text = "复制";
                    this.tlsStepCopy.Image = System.Drawing.Image.FromFile(this.imagePath + "copyCopy.ico");
                    this.dgvActionFactory.Rows.InsertRange(dgvActionFactory.CurrentRow.Index + 1, selectAction);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }
        /// <summary>
        /// DataGridViewRow.Clone copies the row and its cells but not their values, so each value
        /// is copied over here. The clone belongs to no grid yet and can be inserted as a new row.
        /// </summary>
        public DataGridViewRow CloneWithValues(DataGridViewRow row)
        {
            DataGridViewRow clonedRow = (DataGridViewRow)row.Clone();
            for (Int32 index = 0; index < row.Cells.Count; index++)
            {
                clonedRow.Cells[index].Value = row.Cells[index].Value;
            }
            return clonedRow;
        }

        /// <summary>
        /// Deletes every selected step row. A failure shows its message and leaves the remaining
        /// rows in place.
        /// </summary>
        private void tlsDeleteStep_Click(object sender, EventArgs e)
        {
            try
            {
                var SelectedRows = this.dgvActionFactory.SelectedRows;
                // Rows are collected first because removing a row changes SelectedRows while it is
                // being read. The local array leaves the rows held for a pending paste alone.
                var selectAction = new DataGridViewRow[SelectedRows.Count];
                for (int i = 0; i < SelectedRows.Count; i++)
                {
                    selectAction[i] = this.dgvActionFactory.Rows[SelectedRows[i].Index];
                }
                foreach (DataGridViewRow item in selectAction)
                {
                    this.dgvActionFactory.Rows.Remove(item);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Flips between appending and inserting new steps. After the click the button shows the
        /// mode now in effect: "插入" once insert mode is on, "新增" once append mode is back.
        /// </summary>
        private void tlsAddStatus_Click(object sender, EventArgs e)
        {
            if (isDgvAdd)
            {
                this.tlsAddStatus.Image = System.Drawing.Image.FromFile(this.imagePath + "dgvInsert.ico");
                this.tlsAddStatus.Text = "插入";
            }
            else
            {
                this.tlsAddStatus.Image = System.Drawing.Image.FromFile(this.imagePath + "dgvAdd.ico");
                this.tlsAddStatus.Text = "新增";
            }
            isDgvAdd = !isDgvAdd;
        }

        private void tsmlAboutMe_Click(object sender, EventArgs e)
        {
            AboutMe aboutMe = new AboutMe();
            aboutMe.Show();
        }

        /// <summary>
        /// Opens the mobile link window in portrait mode. Actions raised through
        /// DLink.MobileActionChanged reach the step grid through ActionChangeLog.
        /// </summary>
        private void tlsmVerticalPhone_Click(object sender, EventArgs e)
        {
            this.rtbLog.Clear();
            DLink dLink = new DLink("竖屏");
            dLink.Show();
        }

        /// <summary>
        /// Same as the portrait handler, with landscape mode passed to DLink.
        /// </summary>
        private void tlsmhorizontalPhone_Click(object sender, EventArgs e)
        {
            this.rtbLog.Clear();
            DLink dLink = new DLink("横屏");
            dLink.Show();
        }

        /// <summary>
        /// Reports whether the internet is reachable. It returns false at once when WinINet reports
        /// no usable connection. Otherwise it pings six hosts and returns true unless at least 30%
        /// of them fail. With six hosts, one failure gives 1/6 ≈ 0.17 and returns true, while two
        /// failures give 2/6 ≈ 0.33 and return false.
        /// </summary>
        public static bool CheckServeStatus()
        {
            //定义要访问的测试网站域名 
            string url = "www.baidu.com;www.sina.com;www.cnblogs.com;www.google.com;www.163.com;www.csdn.com";
            // Host names are plain names without a scheme, which is the form Ping.Send accepts.
            string[] urls = url.Split(';');

            //错误计数
            int errorCount = 0;

            //如果本机都无法连接外网，就不需要再进行测试了；如果本机都无法连接外网，访问将没有任何意义
            //判断本机是否能够连接外网
            if (!LocalConnectionStatus())
            {
                return false;
            }

            //判断对方是否存活
            else if (!MyPing(urls, out errorCount))
            {
                //出错的次数大于设置的次数，则认为是网络问题--比例也可自行设置
                if (((double)errorCount / urls.Length) >= 0.3)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// 测试本机是否能连接外网
        /// </summary>
        /// <returns>true、false</returns>
        private static bool LocalConnectionStatus()
        {
            int flags = 0;
            //true ：已联网
            if (!InternetGetConnectedState(ref flags, 0))
            {
                Console.WriteLine("LocalConnectionStatus--未连网!");
                return false;
            }
            else
            {
                if ((flags & INTERNET_CONNECTION_MODEM) != 0)
                {
                    Console.WriteLine("LocalConnectionStatus--采用调制解调器上网。");
                    return true;
                }
                else if ((flags & INTERNET_CONNECTION_LAN) != 0)
                {
                    Console.WriteLine("LocalConnectionStatus--采用网卡上网。");
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 检测远程URL链接是否有效
        /// </summary>
        /// <param name="urls">URL链接</param>
        /// <returns>是否存活</returns>
        public static bool MyPing(string[] urls, out int errorCount)
        {
            bool pingStatus = true;
            var ping = new Ping();

            //如果出现错误的次数
            errorCount = 0;
            try
            {

                for (int i = 0; i < urls.Length; i++)
                {
                    PingReply pr = ping.Send(urls[i]);
                    if (pr.Status != IPStatus.Success)
                    {
                        pingStatus = false;
                        errorCount++;
                    }

                    // Each host's status is written to the console for diagnosis, one line per
                    // host pinged.
                    Console.WriteLine("Ping " + urls[i] + "    " + pr.Status.ToString());

                }

            }
            catch
            {
                pingStatus = false;//说明 ping 主机失败。
                errorCount = urls.Length;
            }
            return pingStatus;
        }
    }
}
