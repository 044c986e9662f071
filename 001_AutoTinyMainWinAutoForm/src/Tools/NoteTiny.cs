using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tools
{
    /// <summary>
    /// 便利贴：Tab 键切换主题，Ctrl + 滚轮调整字体大小。
    /// </summary>
    public class NoteTiny : Form
    {
        /// <summary>
        /// 主题顺序：亚利莎白、暗夜黑、荧光绿、翡翠绿、紫罗兰，各为背景色与文字色
        /// </summary>
        private static readonly Color[][] themes =
        {
            new[] { Color.FromArgb(250, 248, 240), Color.Black },
            new[] { Color.FromArgb(30, 30, 30), Color.Gainsboro },
            new[] { Color.FromArgb(204, 255, 0), Color.Black },
            new[] { Color.FromArgb(0, 128, 96), Color.White },
            new[] { Color.FromArgb(143, 0, 255), Color.White }
        };
        private int theme;
        private readonly TextBox txtNote;

        public NoteTiny()
        {
            Text = "NoteTiny";
            ClientSize = new Size(420, 520);
            txtNote = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, BorderStyle = BorderStyle.None, Font = new Font("微软雅黑", 11F) };
            txtNote.MouseWheel += txtNote_MouseWheel;
            Controls.Add(txtNote);
            ApplyTheme();
        }

        public NoteTiny(string text) : this()
        {
            txtNote.Text = text;
            txtNote.Select(0, 0);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.Tab) return base.ProcessCmdKey(ref msg, keyData);
            theme = (theme + 1) % themes.Length;
            ApplyTheme();
            return true;
        }

        private void ApplyTheme()
        {
            txtNote.BackColor = themes[theme][0];
            txtNote.ForeColor = themes[theme][1];
        }

        private void txtNote_MouseWheel(object sender, MouseEventArgs e)
        {
            if (ModifierKeys != Keys.Control) return;
            float size = Math.Max(6F, txtNote.Font.Size + (e.Delta > 0 ? 1 : -1));
            txtNote.Font = new Font(txtNote.Font.FontFamily, size);
            // Mono 换字体后会把多行文本框的高度缩成一行，重新布局让它仍然充满窗口
            PerformLayout();
        }
    }
}
