using System.Drawing;

namespace SimTest
{
    /// <summary>
    /// ScreenShoot 的取点结果：单击时 image 为 null，CenterPoint 为所点位置；
    /// 拖动时 image 为截取的图片，CenterPoint 为其中心。
    /// </summary>
    public static class MouseLayout
    {
        public static Bitmap image;
        public static Point CenterPoint;
    }
}
