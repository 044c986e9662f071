// Stand-in for OpenCvSharp.Extensions.BitmapConverter (that package is not served by NuGet):
// only the member the project calls, Bitmap.ToMat, copying the pixels into a BGR Mat.
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Mat ToMat(this Bitmap src)
        {
            Rectangle rect = new Rectangle(0, 0, src.Width, src.Height);
            BitmapData data = src.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                Mat mat = new Mat(src.Height, src.Width, MatType.CV_8UC3);
                byte[] row = new byte[src.Width * 3];
                for (int y = 0; y < src.Height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                    Marshal.Copy(row, 0, mat.Ptr(y), row.Length);
                }
                return mat;
            }
            finally
            {
                src.UnlockBits(data);
            }
        }
    }
}
