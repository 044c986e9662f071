using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace CodeForm
{
    /// <summary>
    /// 文本对比（不同的行标红）、JSON 与 XML 格式化。
    /// </summary>
    public class CodeTiny : Form
    {
        private readonly RichTextBox rtbLeft = new RichTextBox { Dock = DockStyle.Fill };
        private readonly RichTextBox rtbRight = new RichTextBox { Dock = DockStyle.Fill };
        private readonly ToolStripStatusLabel lblStatus = new ToolStripStatusLabel();

        public CodeTiny()
        {
            Text = "CodeTiny";
            ClientSize = new Size(900, 600);
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(rtbLeft);
            split.Panel2.Controls.Add(rtbRight);
            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Items.Add("对比", null, btnCompare_Click);
            toolStrip.Items.Add("JSON格式化", null, (s, e) => Format("JSON", text => JToken.Parse(text).ToString(Formatting.Indented)));
            toolStrip.Items.Add("XML格式化", null, (s, e) => Format("XML", text => XDocument.Parse(text).ToString()));
            StatusStrip statusStrip = new StatusStrip();
            statusStrip.Items.Add(lblStatus);
            Controls.Add(split);
            Controls.Add(toolStrip);
            Controls.Add(statusStrip);
            split.SplitterDistance = 445;
        }

        private void btnCompare_Click(object sender, EventArgs e)
        {
            string[] left = rtbLeft.Lines, right = rtbRight.Lines;
            int count = 0;
            for (int i = 0; i < Math.Max(left.Length, right.Length); i++)
            {
                bool differ = i >= left.Length || i >= right.Length || left[i] != right[i];
                if (differ) count++;
                Mark(rtbLeft, left, i, differ);
                Mark(rtbRight, right, i, differ);
            }
            lblStatus.Text = count == 0 ? "文本相同" : string.Format("共{0}行不同", count);
        }

        private static void Mark(RichTextBox box, string[] lines, int line, bool differ)
        {
            if (line >= lines.Length) return;
            box.Select(box.GetFirstCharIndexFromLine(line), lines[line].Length);
            box.SelectionColor = differ ? Color.Red : box.ForeColor;
        }

        /// <summary>
        /// 格式化两侧非空的文本；格式错误时在状态栏提示
        /// </summary>
        private void Format(string kind, Func<string, string> format)
        {
            foreach (RichTextBox box in new[] { rtbLeft, rtbRight })
            {
                if (box.Text.Trim() == "") continue;
                try
                {
                    box.Text = format(box.Text);
                }
                catch (Exception ex)
                {
                    lblStatus.Text = string.Format("{0}格式错误：{1}", kind, ex.Message);
                    return;
                }
            }
            lblStatus.Text = kind + "格式化完成";
        }
    }
}
