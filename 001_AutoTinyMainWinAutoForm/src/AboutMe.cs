using System.Drawing;
using System.Windows.Forms;

namespace AutoTiny.Main.WinAutoForm
{
    /// <summary>
    /// 赞助窗口；收款码图片缺失，以空白占位。
    /// </summary>
    public class AboutMe : Form
    {
        public AboutMe()
        {
            Text = "赞助";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 290);
            Controls.Add(new PictureBox { Location = new Point(20, 20), Size = new Size(220, 220), BackColor = Color.White });
            Controls.Add(new Label { Text = "感谢您对 AutoTiny 的支持", Location = new Point(20, 255), AutoSize = true });
        }
    }
}
