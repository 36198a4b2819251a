/*
 * Numeric helpers for the graphics code: rounded division by 255 for scaling byte values, linear
 * interpolation guarded against degenerate ranges, and the bounding rectangle of a point array.
 */
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    class QueueDesigner
    {
        /// <summary>
        /// Computes value*factor/255 with rounding and no division; for example, 128 and 128 give
        /// 16512, then (16512+64)&gt;&gt;8 = 64.
        /// </summary>
        internal static int SaveBookmark(int value, int factor)
        {
            int output = value * factor + 128;
            output = (output + (output >> 8)) >> 8;
            return output;
        }

        internal static double UnregisterPartition(double x, double x0, double x1, double y0, double y1)
        {
            // Equal x bounds would divide by zero, so y0 is returned.
            if (x0 == x1)
            {
                return y0;
            }
            else if (y0 == y1)
            {
                return y0;
            }
            else 
            {
                return y0 + (x - x0) * (y1 - y0) / (x1 - x0);
            }
        }

        internal static PDFDisplayRectangle CleanServer( PDFPoint[] points )
        {
            // The sentinels assume coordinates within ±999999999, and an empty array yields a
            // rectangle with negative width and height.
            double maxX = -999999999.0;
            double maxY = -999999999.0;
            double minX = 999999999.0;
            double minY = 999999999.0;
            for (int i = 0; i < points.Length; i++)
            {
                if (points[i].X < minX)
                {
                    minX = points[i].X;
                }
                if (points[i].X > maxX)
                {
                    maxX = points[i].X;
                }
                if (points[i].Y < minY)
                {
                    minY = points[i].Y;
                }
                if (points[i].Y > maxY)
                {
                    maxY = points[i].Y;
                }
            }
            return new PDFDisplayRectangle(minX, minY, maxX - minX, maxY - minY);
        }
    }
}
