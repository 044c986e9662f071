/*
 * Finds a small template image inside a larger one and returns where it sits; the larger image
 * comes from files under the current directory, a desktop screenshot, or a phone screen pulled
 * over ADB. Each finder converts both images to grayscale, runs normalized correlation-coefficient
 * template matching, zeroes every score not above 0.8, and takes the highest remaining score as
 * the match. The returned point is the template's centre in source-image pixels, and (0,0) means
 * no match. GetMobileScreen feeds FindMobilePic, which matches at one-third scale and multiplies
 * the result back up.
 */
using System;
using System.Drawing;
using System.IO;
using MouseKeyTiny;
using OpenCvSharp;
using OpenCvSharp.Extensions;
namespace ALRITRA.OpenCVTiny
{
    public class OpenCVTiny
    {
        /// <summary>
        /// 查找大图片中是否有小图片
        /// </summary>
        /// <returns>没有找到返回 0，0</returns>
        public static System.Drawing.Point FindPicPosition(string bigPic, string smallPic)
        {
            //大图  
            String bigPicPath = Path.Combine(System.Environment.CurrentDirectory, bigPic);
            //小图  
            String smallPicPath = Path.Combine(System.Environment.CurrentDirectory, smallPic);
            // Stays (0,0) unless a score of at least 0.8 is found, which is how callers learn
            // there was no match.
            System.Drawing.Point point=new System.Drawing.Point();
//Load images  
           using (Mat srcMat = new Mat(bigPicPath, ImreadModes.Color))
            {
                using (Mat tplMat = new Mat(smallPicPath, ImreadModes.Color))
                {
                    //创建比较图像结果矩阵，CV_32FC1格式  
                    using (Mat resultMat = new Mat(
                        (srcMat.Rows - tplMat.Rows + 1),
                        (srcMat.Cols - tplMat.Cols + 1),
                        MatType.CV_32FC1))
                    {
                        //重点部分，通过滑动匹配次方来完成匹配工作  
                        //模式常见：TM_CCOEFF, TM_CCOEFF_NORMED, TM_CCORR,TM_CCORR_NORMED, TM_SQDIFF, TM_SQDIFF_NORMED  

                        //先灰度  
                        var SourceImageGray = srcMat.CvtColor(ColorConversionCodes.BGR2GRAY);
                        var ObjectImageGray = tplMat.CvtColor(ColorConversionCodes.BGR2GRAY);

                        // MatchTemplate writes one score per possible top-left position, so a
                        // 1920x1080 source and a 40x20 template give a 1061 by 1881 result;
                        // CCoeffNormed scores run from -1 to 1, with 1 a perfect match.
                        Cv2.MatchTemplate(SourceImageGray, ObjectImageGray,
                               resultMat, TemplateMatchModes.CCoeffNormed);
                        // Tozero keeps scores above 0.8 and sets the rest to 0, so the maximum
                        // found next is either 0 or a candidate match.
                        Cv2.Threshold(resultMat, resultMat, 0.8, 1.0, ThresholdTypes.Tozero);
                        // The body runs once: it either records the match or leaves the point at
                        // (0,0), and both paths break.
                        while (true)
                        {
                            double threshold = 0.8;
                            double minval, maxval;
                            OpenCvSharp.Point minloc, maxloc;
                            // maxloc is the top-left corner of the best-scoring placement of the
                            // template in the source.
                            Cv2.MinMaxLoc(resultMat, out minval, out maxval, out minloc, out maxloc);
                            if (maxval >= threshold)
                            {
                                // Converts top-left to centre: a match at (100,50) with a 40x20
                                // template gives (120,60).
                                point = new System.Drawing.Point(maxloc.X + tplMat.Width / 2, maxloc.Y + tplMat.Height / 2);
                                break;
                            }
                            break;
                        }
                        // The gray Mats come from CvtColor outside any using block, so they are
                        // released here by hand.
                        SourceImageGray.Dispose(); ObjectImageGray.Dispose();
                    }
                }
            }
            return point;

        }
        /// <summary>
        /// Draws a red rectangle around every placement scoring at least 0.8, printing each match's
        /// x coordinate, and shows the marked image in a window until a key is pressed.
        /// </summary>
        public static void Test(string bigPic, string smallPic)
        {
            string bigPicPath = Path.Combine(System.Environment.CurrentDirectory, bigPic);
            //小图  
            string smallPicPath = Path.Combine(System.Environment.CurrentDirectory, smallPic);
            // Loads the files as Bitmaps and converts them with ToMat, where FindPicPosition reads
            // them straight into color Mats.
            Bitmap src1 = new Bitmap(bigPicPath);
            Bitmap src2 = new Bitmap(smallPicPath);

            OpenCvSharp.Mat srcMat=src1.ToMat();
            OpenCvSharp.Mat tplMat = src2.ToMat();

                    //创建比较图像结果矩阵，CV_32FC1格式  
                    using (Mat resultMat = new Mat(
                        (srcMat.Rows - tplMat.Rows + 1),
                        (srcMat.Cols - tplMat.Cols + 1),
                        MatType.CV_32FC1))
                    {
                        //重点部分，通过滑动匹配次方来完成匹配工作  
                        //模式常见：TM_CCOEFF, TM_CCOEFF_NORMED, TM_CCORR,TM_CCORR_NORMED, TM_SQDIFF, TM_SQDIFF_NORMED  

                        //先灰度  
                        var SourceImageGray = srcMat.CvtColor(ColorConversionCodes.BGR2GRAY);
                        var ObjectImageGray = tplMat.CvtColor(ColorConversionCodes.BGR2GRAY);

                        Cv2.MatchTemplate(SourceImageGray, ObjectImageGray,
                               resultMat, TemplateMatchModes.CCoeffNormed);

                        Cv2.Threshold(resultMat, resultMat, 0.8, 1.0, ThresholdTypes.Tozero);
                        while (true)
                        {
                            double threshold = 0.8;
                            double minval, maxval;
                            OpenCvSharp.Point minloc, maxloc;
                            Cv2.MinMaxLoc(resultMat, out minval, out maxval, out minloc, out maxloc);
                            if (maxval >= threshold)
                            {
                                // The rectangle spans the template's width and height from the
                                // match's top-left corner.
                                Rect rw = new Rect(new OpenCvSharp.Point(maxloc.X, maxloc.Y), new OpenCvSharp.Size(tplMat.Width, tplMat.Height));
                                Console.WriteLine(maxloc.X);
                                Cv2.Rectangle(srcMat, rw, Scalar.Red, 2, LineTypes.Link8, 0);
                                Rect ccomp;
                                // Filling the peak's connected region of the score map with 0
                                // removes that match, so the next MinMaxLoc finds the next-best
                                // one; neighbours within 0.1 below or 1 above are filled too,
                                // which clears the whole bump around the peak.
                                Cv2.FloodFill(resultMat, maxloc, new Scalar(0), out ccomp, new Scalar(0.1), new Scalar(1));
                            }
                            else
                            {
                                // Stops once no remaining score reaches 0.8.
                                break;
                            }
                        }
                        Cv2.ImShow("Matches", srcMat);
                        // WaitKey(0) blocks until a key is pressed in the window.
                        Cv2.WaitKey(0);
                    }
        }
        /// <summary>
        /// Searches a fresh desktop screenshot for the given bitmap and returns the centre of the
        /// best match in screenshot pixels, or (0,0).
        /// </summary>
        public static System.Drawing.Point FindPCPic(Bitmap small)
        {
            System.Drawing.Point point = new System.Drawing.Point();
            Image image = Desktop.getScreenShot();
            Bitmap src1 = new Bitmap(image);
            // The template is copied into a new Bitmap, and only that copy is disposed below; the
            // caller's bitmap is left alone.
            Bitmap src2 = new Bitmap(small);
            Mat mat1=src1.ToMat();
            Mat mat2 = src2.ToMat();
              //创建比较图像结果矩阵，CV_32FC1格式  
                    using (Mat resultMat = new Mat(
                        (mat1.Rows - mat2.Rows + 1),
                        (mat1.Cols - mat2.Cols + 1),
                        MatType.CV_32FC1))
                    {
                        var SourceImageGray = mat1.CvtColor(ColorConversionCodes.BGR2GRAY);
                        var ObjectImageGray = mat2.CvtColor(ColorConversionCodes.BGR2GRAY);
                        Cv2.MatchTemplate(SourceImageGray, ObjectImageGray,
                               resultMat, TemplateMatchModes.CCoeffNormed);
                        Cv2.Threshold(resultMat, resultMat, 0.8, 1.0, ThresholdTypes.Tozero);
                        while (true)
                        {
                            double threshold = 0.8;
                            double minval, maxval;
                            OpenCvSharp.Point minloc, maxloc;
                            Cv2.MinMaxLoc(resultMat, out minval, out maxval, out minloc, out maxloc);
                            if (maxval >= threshold)
                            {
                                point = new System.Drawing.Point(maxloc.X + mat2.Width / 2, maxloc.Y + mat2.Height / 2);
                                break;
                            }
                            break;
                        }
                        SourceImageGray.Dispose(); ObjectImageGray.Dispose();
                    }
            // Releases the screenshot, both Bitmap copies and both Mats.
            image.Dispose(); src1.Dispose(); src2.Dispose(); mat1.Dispose(); mat2.Dispose();
            return point;
        }
        /// <summary>
        /// Like FindPCPic but against the phone screen; because the screen is shrunk to a third
        /// before matching, the template has to be drawn at that reduced scale.
        /// </summary>
        public static System.Drawing.Point FindMobilePic(Bitmap small)
        {
            System.Drawing.Point point =new System.Drawing.Point();

              Image image = GetMobileScreen();
              // A failed capture is reported the same way as no match: (0,0).
              if (image == null)
              {
                  return point;
              }
              // Shrinks to a third with integer division, so a 1080x2340 screen becomes 360x780.
              Bitmap src1 = new Bitmap(image, new System.Drawing.Size(image.Width / 3, image.Height / 3));
              Bitmap src2 = new Bitmap(small);
              Mat mat1 = src1.ToMat();
              Mat mat2 = src2.ToMat();
              using (Mat resultMat = new Mat(
                        (mat1.Rows - mat2.Rows + 1),
                        (mat1.Cols - mat2.Cols + 1),
                        MatType.CV_32FC1))
                    {
                        var SourceImageGray = mat1.CvtColor(ColorConversionCodes.BGR2GRAY);
                        var ObjectImageGray = mat2.CvtColor(ColorConversionCodes.BGR2GRAY);
                        Cv2.MatchTemplate(SourceImageGray, ObjectImageGray,
                               resultMat, TemplateMatchModes.CCoeffNormed);
                        Cv2.Threshold(resultMat, resultMat, 0.8, 1.0, ThresholdTypes.Tozero);
                        while (true)
                        {
                            double threshold = 0.8;
                            double minval, maxval;
                            OpenCvSharp.Point minloc, maxloc;
                            Cv2.MinMaxLoc(resultMat, out minval, out maxval, out minloc, out maxloc);
                            if (maxval >= threshold)
                            {
                                // Maps the centre back to full phone resolution: a scaled top-left
                                // of (100,200) with a 30x60 template gives (115,230), then
                                // (345,690); the integer division can shift the result by a few
                                // pixels.
                                point = new System.Drawing.Point((maxloc.X + mat2.Width / 2)*3, (maxloc.Y + mat2.Height / 2)*3);
                                break;
                            }
                            break;
                        }
                        SourceImageGray.Dispose(); ObjectImageGray.Dispose();
                    }
            image.Dispose(); src1.Dispose(); src2.Dispose(); mat1.Dispose(); mat2.Dispose();

            return point;
        }
        /// <summary>
        /// Captures the phone screen with adb screencap, pulls the PNG into the temp folder and
        /// loads it; returns null on any failure, since every exception is caught.
        /// </summary>
        public static Image GetMobileScreen()
        {
            FileStream fs = null;
            MemoryStream ms = null;
            Image img = null;
            try
            {
                // The capture is written on the device first, then copied to the system temp
                // folder.
                AtCommand.ADB("shell screencap -p /sdcard/screenshot.png");
                AtCommand.ADB("pull /sdcard/screenshot.png " + Path.GetTempPath());
                fs = new FileStream(Path.Combine(Path.GetTempPath(), "screenshot.png"), FileMode.Open);
                // The whole file is read into memory so the file stream can be closed while the
                // image keeps a readable source.
                byte[] bytes = new byte[fs.Length];
                fs.Read(bytes, 0, bytes.Length);
                ms = new MemoryStream(bytes);
                img = Image.FromStream(ms);
            }
            catch { }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
                // The memory stream stays open under a returned image, whose source it is.
                if (ms != null && img == null)
                {
                    ms.Close();
                }
            }
            return img;
        }
    }
}
