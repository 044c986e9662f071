namespace AutoTiny.Main.WinAutoForm
{
    partial class AutoTiny
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoTiny));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tlsmCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlRun = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlRunOnce = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlRunSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlRunLoop = new System.Windows.Forms.ToolStripMenuItem();
            this.操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.鼠标ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlClick = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlRightClick = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlDoubleClick = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlMouseMove = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlWheel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlLeftDown = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlLeftUp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlRightDown = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlRightUp = new System.Windows.Forms.ToolStripMenuItem();
            this.键盘ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlSendKey = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlHotKey = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlMobile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlMSendKeys = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlCmd = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlDelay = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlSetTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlPhone = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmVerticalPhone = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmhorizontalPhone = new System.Windows.Forms.ToolStripMenuItem();
            this.小工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlCodeTiny = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlNoteTiny = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.社区ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.动作库ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlAboutMe = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.progressBar3 = new System.Windows.Forms.ProgressBar();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.dgvFileList = new System.Windows.Forms.DataGridView();
            this.colTestCase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tlsStepUp = new System.Windows.Forms.ToolStripButton();
            this.tlsStepDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tlsStepCopy = new System.Windows.Forms.ToolStripButton();
            this.tlsDeleteStep = new System.Windows.Forms.ToolStripButton();
            this.tlsAddStatus = new System.Windows.Forms.ToolStripButton();
            this.dgvActionFactory = new System.Windows.Forms.DataGridView();
            this.Image = new System.Windows.Forms.DataGridViewImageColumn();
            this.colOperation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLoop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colErrorLoop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.rtbLog = new System.Windows.Forms.RichTextBox();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFileList)).BeginInit();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActionFactory)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(902, 1);
            this.progressBar1.TabIndex = 0;
            // 
            // progressBar2
            // 
            this.progressBar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar2.Location = new System.Drawing.Point(0, 26);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(902, 1);
            this.progressBar2.TabIndex = 3;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsmCreate,
            this.tsmlSave,
            this.tsmlRun,
            this.操作ToolStripMenuItem,
            this.tsmlPhone,
            this.小工具ToolStripMenuItem,
            this.tsmlHelp,
            this.社区ToolStripMenuItem,
            this.动作库ToolStripMenuItem,
            this.tsmlAboutMe});
            this.menuStrip1.Location = new System.Drawing.Point(0, 1);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(902, 25);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tlsmCreate
            // 
            this.tlsmCreate.Name = "tlsmCreate";
            this.tlsmCreate.Size = new System.Drawing.Size(44, 21);
            this.tlsmCreate.Text = "新建";
            this.tlsmCreate.Click += new System.EventHandler(this.tsmlCreate_Click);
            // 
            // tsmlSave
            // 
            this.tsmlSave.Name = "tsmlSave";
            this.tsmlSave.Size = new System.Drawing.Size(44, 21);
            this.tsmlSave.Text = "保存";
            this.tsmlSave.Click += new System.EventHandler(this.tsmlSave_Click);
            // 
            // tsmlRun
            // 
            this.tsmlRun.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmlRunOnce,
            this.tsmlRunSelected,
            this.tsmlRunLoop});
            this.tsmlRun.Name = "tsmlRun";
            this.tsmlRun.Size = new System.Drawing.Size(74, 21);
            this.tsmlRun.Text = "启动(Run)";
            // 
            // tsmlRunOnce
            // 
            this.tsmlRunOnce.Name = "tsmlRunOnce";
            this.tsmlRunOnce.Size = new System.Drawing.Size(180, 22);
            this.tsmlRunOnce.Text = "运行一次(F5)";
            this.tsmlRunOnce.Click += new System.EventHandler(this.tsmlRunOnce_Click);
            // 
            // tsmlRunSelected
            // 
            this.tsmlRunSelected.Name = "tsmlRunSelected";
            this.tsmlRunSelected.Size = new System.Drawing.Size(180, 22);
            this.tsmlRunSelected.Text = "指定运行(F6)";
            this.tsmlRunSelected.Click += new System.EventHandler(this.tsmlRunSelected_Click);
            // 
            // tsmlRunLoop
            // 
            this.tsmlRunLoop.Name = "tsmlRunLoop";
            this.tsmlRunLoop.Size = new System.Drawing.Size(180, 22);
            this.tsmlRunLoop.Text = "循环运行(F7)";
            this.tsmlRunLoop.Click += new System.EventHandler(this.tsmlRunLoop_Click);
            // 
            // 操作ToolStripMenuItem
            // 
            this.操作ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.鼠标ToolStripMenuItem,
            this.键盘ToolStripMenuItem,
            this.tsmlMobile,
            this.tsmlCmd,
            this.cmdToolStripMenuItem});
            this.操作ToolStripMenuItem.Name = "操作ToolStripMenuItem";
            this.操作ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.操作ToolStripMenuItem.Text = "操作";
            // 
            // 鼠标ToolStripMenuItem
            // 
            this.鼠标ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmlClick,
            this.tsmlRightClick,
            this.tsmlDoubleClick,
            this.tsmlMouseMove,
            this.tsmlWheel,
            this.tsmlLeftDown,
            this.tsmlLeftUp,
            this.tsmlRightDown,
            this.tsmlRightUp});
            this.鼠标ToolStripMenuItem.Name = "鼠标ToolStripMenuItem";
            this.鼠标ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.鼠标ToolStripMenuItem.Text = "鼠标";
            // 
            // tsmlClick
            // 
            this.tsmlClick.Name = "tsmlClick";
            this.tsmlClick.Size = new System.Drawing.Size(180, 22);
            this.tsmlClick.Text = "单击";
            this.tsmlClick.Click += new System.EventHandler(this.tsmlClick_Click);
            // 
            // tsmlRightClick
            // 
            this.tsmlRightClick.Name = "tsmlRightClick";
            this.tsmlRightClick.Size = new System.Drawing.Size(180, 22);
            this.tsmlRightClick.Text = "右击";
            this.tsmlRightClick.Click += new System.EventHandler(this.tsmlRightClick_Click);
            // 
            // tsmlDoubleClick
            // 
            this.tsmlDoubleClick.Name = "tsmlDoubleClick";
            this.tsmlDoubleClick.Size = new System.Drawing.Size(180, 22);
            this.tsmlDoubleClick.Text = "双击";
            this.tsmlDoubleClick.Click += new System.EventHandler(this.tsmlDoubleClick_Click);
            // 
            // tsmlMouseMove
            // 
            this.tsmlMouseMove.Name = "tsmlMouseMove";
            this.tsmlMouseMove.Size = new System.Drawing.Size(180, 22);
            this.tsmlMouseMove.Text = "移动";
            this.tsmlMouseMove.Click += new System.EventHandler(this.tsmlMouseMove_Click);
            // 
            // tsmlWheel
            // 
            this.tsmlWheel.Name = "tsmlWheel";
            this.tsmlWheel.Size = new System.Drawing.Size(180, 22);
            this.tsmlWheel.Text = "滚轮";
            this.tsmlWheel.Click += new System.EventHandler(this.tsmlWheel_Click);
            // 
            // tsmlLeftDown
            // 
            this.tsmlLeftDown.Name = "tsmlLeftDown";
            this.tsmlLeftDown.Size = new System.Drawing.Size(180, 22);
            this.tsmlLeftDown.Text = "左键按下";
            this.tsmlLeftDown.Click += new System.EventHandler(this.tsmlLeftDown_Click);
            // 
            // tsmlLeftUp
            // 
            this.tsmlLeftUp.Name = "tsmlLeftUp";
            this.tsmlLeftUp.Size = new System.Drawing.Size(180, 22);
            this.tsmlLeftUp.Text = "左键抬手";
            this.tsmlLeftUp.Click += new System.EventHandler(this.tsmlLeftUp_Click);
            // 
            // tsmlRightDown
            // 
            this.tsmlRightDown.Name = "tsmlRightDown";
            this.tsmlRightDown.Size = new System.Drawing.Size(180, 22);
            this.tsmlRightDown.Text = "右键按下";
            this.tsmlRightDown.Click += new System.EventHandler(this.tsmlRightDown_Click);
            // 
            // tsmlRightUp
            // 
            this.tsmlRightUp.Name = "tsmlRightUp";
            this.tsmlRightUp.Size = new System.Drawing.Size(180, 22);
            this.tsmlRightUp.Text = "右键抬手";
            this.tsmlRightUp.Click += new System.EventHandler(this.tsmlRightUp_Click);
            // 
            // 键盘ToolStripMenuItem
            // 
            this.键盘ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmlSendKey,
            this.tsmlHotKey});
            this.键盘ToolStripMenuItem.Name = "键盘ToolStripMenuItem";
            this.键盘ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.键盘ToolStripMenuItem.Text = "键盘";
            // 
            // tsmlSendKey
            // 
            this.tsmlSendKey.Name = "tsmlSendKey";
            this.tsmlSendKey.Size = new System.Drawing.Size(100, 22);
            this.tsmlSendKey.Text = "字符";
            this.tsmlSendKey.Click += new System.EventHandler(this.tsmlSendKey_Click);
            // 
            // tsmlHotKey
            // 
            this.tsmlHotKey.Name = "tsmlHotKey";
            this.tsmlHotKey.Size = new System.Drawing.Size(100, 22);
            this.tsmlHotKey.Text = "模拟";
            this.tsmlHotKey.Click += new System.EventHandler(this.tsmlHotKey_Click);
            // 
            // tsmlMobile
            // 
            this.tsmlMobile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmlMSendKeys});
            this.tsmlMobile.Name = "tsmlMobile";
            this.tsmlMobile.Size = new System.Drawing.Size(180, 22);
            this.tsmlMobile.Text = "手机";
            // 
            // tsmlMSendKeys
            // 
            this.tsmlMSendKeys.Name = "tsmlMSendKeys";
            this.tsmlMSendKeys.Size = new System.Drawing.Size(100, 22);
            this.tsmlMSendKeys.Text = "字符";
            this.tsmlMSendKeys.Click += new System.EventHandler(this.tsmlMSendKeys_Click);
            // 
            // tsmlCmd
            // 
            this.tsmlCmd.Name = "tsmlCmd";
            this.tsmlCmd.Size = new System.Drawing.Size(180, 22);
            this.tsmlCmd.Text = "命令";
            // 
            // cmdToolStripMenuItem
            // 
            this.cmdToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmlDelay,
            this.tsmlSetTime});
            this.cmdToolStripMenuItem.Name = "cmdToolStripMenuItem";
            this.cmdToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.cmdToolStripMenuItem.Text = "系统";
            // 
            // tsmlDelay
            // 
            this.tsmlDelay.Name = "tsmlDelay";
            this.tsmlDelay.Size = new System.Drawing.Size(100, 22);
            this.tsmlDelay.Text = "延迟";
            this.tsmlDelay.Click += new System.EventHandler(this.tsmlDelay_Click);
            // 
            // tsmlSetTime
            // 
            this.tsmlSetTime.Name = "tsmlSetTime";
            this.tsmlSetTime.Size = new System.Drawing.Size(100, 22);
            this.tsmlSetTime.Text = "定时";
            this.tsmlSetTime.Click += new System.EventHandler(this.tsmlSetTime_Click);
            // 
            // tsmlPhone
            // 
            this.tsmlPhone.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsmVerticalPhone,
            this.tlsmhorizontalPhone});
            this.tsmlPhone.Name = "tsmlPhone";
            this.tsmlPhone.Size = new System.Drawing.Size(68, 21);
            this.tsmlPhone.Text = "手机模拟";
            this.tsmlPhone.Click += new System.EventHandler(this.tsmlPhone_Click);
            // 
            // tlsmVerticalPhone
            // 
            this.tlsmVerticalPhone.Name = "tlsmVerticalPhone";
            this.tlsmVerticalPhone.Size = new System.Drawing.Size(100, 22);
            this.tlsmVerticalPhone.Text = "竖屏";
            this.tlsmVerticalPhone.Click += new System.EventHandler(this.tlsmVerticalPhone_Click);
            // 
            // tlsmhorizontalPhone
            // 
            this.tlsmhorizontalPhone.Name = "tlsmhorizontalPhone";
            this.tlsmhorizontalPhone.Size = new System.Drawing.Size(100, 22);
            this.tlsmhorizontalPhone.Text = "横屏";
            this.tlsmhorizontalPhone.Click += new System.EventHandler(this.tlsmhorizontalPhone_Click);
            // 
            // 小工具ToolStripMenuItem
            // 
            this.小工具ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmlCodeTiny,
            this.tsmlNoteTiny});
            this.小工具ToolStripMenuItem.Name = "小工具ToolStripMenuItem";
            this.小工具ToolStripMenuItem.Size = new System.Drawing.Size(56, 21);
            this.小工具ToolStripMenuItem.Text = "小工具";
            // 
            // tsmlCodeTiny
            // 
            this.tsmlCodeTiny.Name = "tsmlCodeTiny";
            this.tsmlCodeTiny.Size = new System.Drawing.Size(124, 22);
            this.tsmlCodeTiny.Text = "文本对比";
            this.tsmlCodeTiny.Click += new System.EventHandler(this.tsmlCodeTiny_Click);
            // 
            // tsmlNoteTiny
            // 
            this.tsmlNoteTiny.Name = "tsmlNoteTiny";
            this.tsmlNoteTiny.Size = new System.Drawing.Size(124, 22);
            this.tsmlNoteTiny.Text = "便利贴";
            this.tsmlNoteTiny.Click += new System.EventHandler(this.tsmlNoteTiny_Click);
            // 
            // tsmlHelp
            // 
            this.tsmlHelp.Name = "tsmlHelp";
            this.tsmlHelp.Size = new System.Drawing.Size(44, 21);
            this.tsmlHelp.Text = "帮助";
            this.tsmlHelp.Click += new System.EventHandler(this.tsmlHelp_Click);
            // 
            // 社区ToolStripMenuItem
            // 
            this.社区ToolStripMenuItem.Name = "社区ToolStripMenuItem";
            this.社区ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.社区ToolStripMenuItem.Text = "社区";
            this.社区ToolStripMenuItem.Visible = false;
            // 
            // 动作库ToolStripMenuItem
            // 
            this.动作库ToolStripMenuItem.Name = "动作库ToolStripMenuItem";
            this.动作库ToolStripMenuItem.Size = new System.Drawing.Size(56, 21);
            this.动作库ToolStripMenuItem.Text = "动作库";
            this.动作库ToolStripMenuItem.Visible = false;
            // 
            // tsmlAboutMe
            // 
            this.tsmlAboutMe.Name = "tsmlAboutMe";
            this.tsmlAboutMe.Size = new System.Drawing.Size(44, 21);
            this.tsmlAboutMe.Text = "赞助";
            this.tsmlAboutMe.Click += new System.EventHandler(this.tsmlAboutMe_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 600);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(902, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(31, 22);
            this.toolStripLabel1.Text = "v1.5";
            // 
            // progressBar3
            // 
            this.progressBar3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar3.Location = new System.Drawing.Point(0, 599);
            this.progressBar3.Name = "progressBar3";
            this.progressBar3.Size = new System.Drawing.Size(902, 1);
            this.progressBar3.TabIndex = 5;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.LightGray;
            this.splitter1.Location = new System.Drawing.Point(178, 27);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 572);
            this.splitter1.TabIndex = 37;
            this.splitter1.TabStop = false;
            // 
            // dgvFileList
            // 
            this.dgvFileList.AllowUserToAddRows = false;
            this.dgvFileList.AllowUserToDeleteRows = false;
            this.dgvFileList.AllowUserToOrderColumns = true;
            this.dgvFileList.AllowUserToResizeRows = false;
            this.dgvFileList.BackgroundColor = System.Drawing.Color.White;
            this.dgvFileList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvFileList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvFileList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFileList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTestCase});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFileList.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFileList.Dock = System.Windows.Forms.DockStyle.Left;
            this.dgvFileList.Location = new System.Drawing.Point(0, 27);
            this.dgvFileList.MultiSelect = false;
            this.dgvFileList.Name = "dgvFileList";
            this.dgvFileList.RowHeadersVisible = false;
            this.dgvFileList.RowTemplate.Height = 23;
            this.dgvFileList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFileList.Size = new System.Drawing.Size(178, 572);
            this.dgvFileList.TabIndex = 36;
            this.dgvFileList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFileList_CellClick);
            this.dgvFileList.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvFileList_UserDeletingRow);
            this.dgvFileList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFileList_KeyDown);
            // 
            // colTestCase
            // 
            this.colTestCase.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.colTestCase.DefaultCellStyle = dataGridViewCellStyle2;
            this.colTestCase.HeaderText = "自动化案例";
            this.colTestCase.Name = "colTestCase";
            this.colTestCase.ReadOnly = true;
            // 
            // toolStrip2
            // 
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsStepUp,
            this.tlsStepDown,
            this.toolStripSeparator1,
            this.tlsStepCopy,
            this.tlsDeleteStep,
            this.tlsAddStatus});
            this.toolStrip2.Location = new System.Drawing.Point(181, 27);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(721, 27);
            this.toolStrip2.TabIndex = 40;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tlsStepUp
            // 
            this.tlsStepUp.AutoToolTip = false;
            this.tlsStepUp.Image = ((System.Drawing.Image)(resources.GetObject("tlsStepUp.Image")));
            this.tlsStepUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsStepUp.Name = "tlsStepUp";
            this.tlsStepUp.Size = new System.Drawing.Size(56, 24);
            this.tlsStepUp.Text = "上移";
            this.tlsStepUp.Click += new System.EventHandler(this.tlsStepUp_Click);
            // 
            // tlsStepDown
            // 
            this.tlsStepDown.AutoToolTip = false;
            this.tlsStepDown.Image = ((System.Drawing.Image)(resources.GetObject("tlsStepDown.Image")));
            this.tlsStepDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsStepDown.Name = "tlsStepDown";
            this.tlsStepDown.Size = new System.Drawing.Size(56, 24);
            this.tlsStepDown.Text = "下移";
            this.tlsStepDown.Click += new System.EventHandler(this.tlsStepDown_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // tlsStepCopy
            // 
            this.tlsStepCopy.AutoToolTip = false;
            this.tlsStepCopy.Image = ((System.Drawing.Image)(resources.GetObject("tlsStepCopy.Image")));
            this.tlsStepCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsStepCopy.Name = "tlsStepCopy";
            this.tlsStepCopy.Size = new System.Drawing.Size(56, 24);
            this.tlsStepCopy.Text = "复制";
            this.tlsStepCopy.Click += new System.EventHandler(this.tlsStepCopy_Click);
            // 
            // tlsDeleteStep
            // 
            this.tlsDeleteStep.AutoToolTip = false;
            this.tlsDeleteStep.Image = ((System.Drawing.Image)(resources.GetObject("tlsDeleteStep.Image")));
            this.tlsDeleteStep.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsDeleteStep.Name = "tlsDeleteStep";
            this.tlsDeleteStep.Size = new System.Drawing.Size(56, 24);
            this.tlsDeleteStep.Text = "删除";
            this.tlsDeleteStep.Click += new System.EventHandler(this.tlsDeleteStep_Click);
            // 
            // tlsAddStatus
            // 
            this.tlsAddStatus.AutoToolTip = false;
            this.tlsAddStatus.Image = ((System.Drawing.Image)(resources.GetObject("tlsAddStatus.Image")));
            this.tlsAddStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsAddStatus.Name = "tlsAddStatus";
            this.tlsAddStatus.Size = new System.Drawing.Size(56, 24);
            this.tlsAddStatus.Text = "新增";
            this.tlsAddStatus.Click += new System.EventHandler(this.tlsAddStatus_Click);
            // 
            // dgvActionFactory
            // 
            this.dgvActionFactory.AllowDrop = true;
            this.dgvActionFactory.AllowUserToAddRows = false;
            this.dgvActionFactory.BackgroundColor = System.Drawing.Color.White;
            this.dgvActionFactory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvActionFactory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvActionFactory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Image,
            this.colOperation,
            this.colType,
            this.colContent,
            this.colLoop,
            this.colErrorLoop,
            this.colDesc});
            this.dgvActionFactory.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvActionFactory.Location = new System.Drawing.Point(181, 54);
            this.dgvActionFactory.Name = "dgvActionFactory";
            this.dgvActionFactory.RowHeadersWidth = 42;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvActionFactory.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvActionFactory.RowTemplate.Height = 100;
            this.dgvActionFactory.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvActionFactory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvActionFactory.Size = new System.Drawing.Size(721, 363);
            this.dgvActionFactory.TabIndex = 45;
            this.dgvActionFactory.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvActionFactory_CellDoubleClick);
            this.dgvActionFactory.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvActionFactory_RowPostPaint);
            // 
            // Image
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle7.NullValue = resources.GetObject("dataGridViewCellStyle7.NullValue");
            this.Image.DefaultCellStyle = dataGridViewCellStyle7;
            this.Image.HeaderText = "#";
            this.Image.Name = "Image";
            this.Image.ReadOnly = true;
            // 
            // colOperation
            // 
            this.colOperation.HeaderText = "操作";
            this.colOperation.Name = "colOperation";
            this.colOperation.ReadOnly = true;
            this.colOperation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colType
            // 
            this.colType.HeaderText = "类型";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colContent
            // 
            this.colContent.HeaderText = "内容";
            this.colContent.Name = "colContent";
            this.colContent.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colContent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colLoop
            // 
            this.colLoop.HeaderText = "循环次数";
            this.colLoop.Name = "colLoop";
            this.colLoop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLoop.Width = 80;
            // 
            // colErrorLoop
            // 
            this.colErrorLoop.HeaderText = "容错次数";
            this.colErrorLoop.Name = "colErrorLoop";
            this.colErrorLoop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDesc
            // 
            this.colDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDesc.HeaderText = "备注";
            this.colDesc.Name = "colDesc";
            this.colDesc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(181, 417);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(721, 3);
            this.splitter2.TabIndex = 46;
            this.splitter2.TabStop = false;
            // 
            // rtbLog
            // 
            this.rtbLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbLog.HideSelection = false;
            this.rtbLog.Location = new System.Drawing.Point(181, 420);
            this.rtbLog.Name = "rtbLog";
            this.rtbLog.Size = new System.Drawing.Size(721, 179);
            this.rtbLog.TabIndex = 47;
            this.rtbLog.Text = "";
            // 
            // AutoTiny
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(902, 625);
            this.Controls.Add(this.rtbLog);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.dgvActionFactory);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.dgvFileList);
            this.Controls.Add(this.progressBar3);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.progressBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AutoTiny";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AutoTiny™ 风吹呀儿吹";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutoTiny_FormClosing);
            this.Load += new System.EventHandler(this.AutoTiny_Load);
            this.Resize += new System.EventHandler(this.AutoTiny_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFileList)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActionFactory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmlRun;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem tlsmCreate;
        private System.Windows.Forms.ToolStripMenuItem 操作ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 鼠标ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 键盘ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cmdToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmlClick;
        private System.Windows.Forms.ToolStripMenuItem tsmlRightClick;
        private System.Windows.Forms.ToolStripMenuItem tsmlDoubleClick;
        private System.Windows.Forms.ToolStripMenuItem tsmlMouseMove;
        private System.Windows.Forms.ToolStripMenuItem tsmlWheel;
        private System.Windows.Forms.ToolStripMenuItem tsmlSendKey;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ProgressBar progressBar3;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.DataGridView dgvFileList;
        private System.Windows.Forms.ToolStripMenuItem tsmlDelay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTestCase;
        private System.Windows.Forms.ToolStripMenuItem tsmlSave;
        private System.Windows.Forms.ToolStripMenuItem tsmlCmd;
        private System.Windows.Forms.ToolStripMenuItem tsmlHotKey;
        private System.Windows.Forms.ToolStripMenuItem tsmlSetTime;
        private System.Windows.Forms.ToolStripMenuItem tsmlRunOnce;
        private System.Windows.Forms.ToolStripMenuItem tsmlRunSelected;
        private System.Windows.Forms.ToolStripMenuItem tsmlRunLoop;
        private System.Windows.Forms.ToolStripMenuItem tsmlPhone;
        private System.Windows.Forms.ToolStripMenuItem tsmlMobile;
        private System.Windows.Forms.ToolStripMenuItem tsmlMSendKeys;
        private System.Windows.Forms.ToolStripMenuItem 小工具ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmlCodeTiny;
        private System.Windows.Forms.ToolStripMenuItem tsmlNoteTiny;
        private System.Windows.Forms.ToolStripMenuItem tsmlHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmlLeftDown;
        private System.Windows.Forms.ToolStripMenuItem tsmlLeftUp;
        private System.Windows.Forms.ToolStripMenuItem tsmlRightDown;
        private System.Windows.Forms.ToolStripMenuItem tsmlRightUp;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tlsStepUp;
        public System.Windows.Forms.DataGridView dgvActionFactory;
        private System.Windows.Forms.ToolStripButton tlsStepDown;
        private System.Windows.Forms.ToolStripButton tlsStepCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 社区ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 动作库ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tlsDeleteStep;
        private System.Windows.Forms.ToolStripButton tlsAddStatus;
        private System.Windows.Forms.ToolStripMenuItem tsmlAboutMe;
        private System.Windows.Forms.ToolStripMenuItem tlsmVerticalPhone;
        private System.Windows.Forms.ToolStripMenuItem tlsmhorizontalPhone;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.RichTextBox rtbLog;
        private System.Windows.Forms.DataGridViewImageColumn Image;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOperation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLoop;
        private System.Windows.Forms.DataGridViewTextBoxColumn colErrorLoop;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDesc;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    }
}
