/*
 * Small numeric helpers: byte-range multiplication, linear range mapping and bounding boxes of
 * point sets.
 */
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class TemplateOptions
    {
        internal static int CleanVector(int lastTimer, int reasonCount)
        {
            // Computes a * b / 255 rounded without division, for example 255 * 255 + 128 = 65153,
            // then (65153 + 254) >> 8 = 255.
            int t = lastTimer * reasonCount + 128;
            return (t + (t >> 8)) >> 8;
        }

        internal static double DisablePackage(double lastTimer, double reasonCount, double sessionList, double categoryList, double handlerAvailable)
        {
            // A zero-width input range or an equal output range returns categoryList, which avoids
            // dividing by zero.
            if (reasonCount == sessionList)
                return categoryList;

            if (categoryList == handlerAvailable)
                return categoryList;

            return (categoryList + (lastTimer - reasonCount) *
                (handlerAvailable - categoryList) / (sessionList - reasonCount));
        }


        internal static PDFDisplayRectangle ConnectBuilder(PDFPoint[] lastTimer)
        {
            // Large sentinels seed the extremes. An empty array therefore yields the sentinel
            // origin and a negative width and height.
            double minx = 9.99999999E+08, maxx = -9.99999999E+08, miny = 9.99999999E+08, maxy = -9.99999999E+08;

            for (int i = 0; i < lastTimer.Length; i++)
            {
                if (lastTimer[i].X < minx)
                    minx = lastTimer[i].X;
                if (lastTimer[i].X > maxx)
                    maxx = lastTimer[i].X;
                if (lastTimer[i].Y < miny)
                    miny = lastTimer[i].Y;
                if (lastTimer[i].Y > maxy)
                    maxy = lastTimer[i].Y;
            }

            return new PDFDisplayRectangle(minx, miny, maxx - minx, maxy - miny);
        }
    }
}
