using System.Drawing;

namespace TinyEngine
{
    /// <summary>
    /// 一个步骤。Operation 为父菜单文字（鼠标、键盘、系统、命令、手机），Type 为菜单项文字。
    /// </summary>
    public class TinyAction
    {
        public int Order { get; set; }
        public int Loop { get; set; } = 1;
        public int ErrorLoop { get; set; } = 1;
        public string Operation { get; set; }
        public string Type { get; set; }
        public string Content { get; set; }
        public string Desc { get; set; } = "";
        public Bitmap Pic { get; set; }
        public string Src { get; set; }
    }
}
