/*
 * Closes the first window that Desktop.FindWindows returns for the title NoteTiny, then waits for
 * Enter; test1 separately compares the edge maps of two images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ALRITRA.OpenCVTiny;
using MouseKeyTiny;
using OpenCvSharp;
using OpenCvSharp.Extensions;



namespace Program
{
    class Program
    {
        static void Main(string[] args)
        {
            // FindWindows returns a list; with no window of that title open nothing is closed.
            List<int> windows = Desktop.FindWindows("NoteTiny");
            if (windows.Count > 0) Desktop.CloseWindow(windows[0]);
            // Keeps the console open until Enter is pressed.
            Console.ReadLine();
        }
        /// <summary>
        /// Finds edges present in exactly one of 1.png and 2.png: res1 holds edges of the second
        /// image where the first has none, res2 the reverse, and res3 their sum.
        /// </summary>
        private static void test1()
        {
            Mat src1 = Cv2.ImRead("1.png");
            Mat src2 = Cv2.ImRead("2.png");
            // A non-zero target size takes precedence, so both images become 498x342 and the 0.4
            // factors do not set the size.
            Cv2.Resize(src1, src1, new OpenCvSharp.Size(498, 342), 0.4, 0.4);
            Cv2.Resize(src2, src2, new OpenCvSharp.Size(498, 342), 0.4, 0.4);

            Mat CannyCld1 = new Mat();
            Mat CannyCld2 = new Mat();

            Cv2.GaussianBlur(src1, CannyCld1, new OpenCvSharp.Size(7, 7), 1, 0);
            Cv2.GaussianBlur(src2, CannyCld2, new OpenCvSharp.Size(7, 7), 1, 0);

            Mat CannyCldshow1 = new Mat();
            Mat CannyCldshow2 = new Mat();
            Cv2.Canny(CannyCld1, CannyCldshow1, 50, 80, 3, false); // Edge Extraction
            Cv2.Canny(CannyCld2, CannyCldshow2, 50, 80, 3, false); // Edge Extraction

            Mat mask = new Mat();
            Mat mask1 = new Mat();
            Mat mask2 = new Mat();
            // BinaryInv gives 255 where the first image has no edge, and Binary gives 255 on its
            // edges.
            Cv2.Threshold(CannyCldshow1, mask, 10, 255, ThresholdTypes.BinaryInv);
            Cv2.Threshold(CannyCldshow1, mask1, 10, 255, ThresholdTypes.Binary);
            Cv2.Threshold(CannyCldshow2, mask2, 10, 255, ThresholdTypes.BinaryInv);

            Mat res1 = new Mat();
            Mat res2 = new Mat();
            Cv2.BitwiseAnd(CannyCldshow2, CannyCldshow2, res1, mask);
            Cv2.BitwiseAnd(mask1, mask1, res2, mask2);

            Mat res3 = new Mat();
            Cv2.Add(res1, res2, res3);
        }
    }
}
