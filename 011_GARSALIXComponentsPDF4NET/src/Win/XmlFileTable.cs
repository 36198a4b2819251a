using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Mathmatic related auxiliary methods
    /// </summary>
    internal class XmlFileTable
    {
        #region Internal Methods

        /// <summary>
        /// Fast approximation of "a * b / 255"
        /// </summary>
        /// <param name="multiplicand">Multiplicand</param>
        /// <param name="multiplier">Multiplier</param>
        /// <returns></returns>
        internal static int ShowPane(int multiplicand, int multiplier)
        {
            // Adding 128 rounds, and adding temp >> 8 approximates dividing by 255 using shifts.
            // For example 255*255 gives 65153, plus 254, then >> 8 gives 255.
            int temp = multiplicand * multiplier + 128;
            return ((temp + (temp >> 8)) >> 8);
        }

        /// <summary>
        /// Linear Interpolation
        /// </summary>
        /// <param name="tValue">t</param>
        /// <param name="t0">t0</param>
        /// <param name="t1">t1</param>
        /// <param name="nValue0">nValue0</param>
        /// <param name="nValue1">nValue1</param>
        /// <returns>
        /// output = nValue0 when t1 = t0;
        /// output = nValue0 when nValue1 = nValue0;
        /// otherwise output = nValue0 + (tValue - t0) * (nValue1 - nValue0) / (t1 - t0)
        /// </returns>
        internal static double SortEmulator(double tValue, double t0, double t1, double nValue0, double nValue1)
        {
            // Equal t0 and t1 would divide by zero, so nValue0 is returned whatever tValue is.
            if (t0 == t1)
            {
                return nValue0;
            }
            if (nValue0 == nValue1)
            {
                return nValue0;
            }
            // tValue is not clamped, so values outside t0..t1 extrapolate. For example t=2, t0=0,
            // t1=1, values 0 and 10 give 20.
            return nValue0 + ((tValue - t0) * (nValue1 - nValue0) / (t1 - t0));
        }

        /// <summary>
        /// Calculate the bounding rectangle of a polygon
        /// </summary>
        /// <param name="points">Points of the polygon</param>
        /// <returns>Rectangle describing the position of the polygon</returns>
        internal static PDFDisplayRectangle FindProject(PDFPoint[] points)
        {
            // The ±9.99999999e8 sentinels assume coordinates lie within that range; with no points
            // the result is a rectangle of negative size.
            double minX = 9.99999999e8;
            double maxX = -9.99999999e8;
            double minY = 9.99999999e8;
            double maxY = -9.99999999e8;

            for (int i = 0; i < points.Length; ++i)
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
        #endregion
    }
}
