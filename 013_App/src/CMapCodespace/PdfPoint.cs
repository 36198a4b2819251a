/*
 * Mutable point of two doubles that can be built from a GDI+ Point or PointF and prints with
 * invariant culture and up to six decimals, as in [1.5,2].
 */
using System.Drawing;
using System.Globalization;

namespace CMapCodespace
{
    internal class PdfPoint
    {
        #region Fields (2)

        /// <summary>
        /// Both coordinates start at 0. Because the setters are public, a point shared between
        /// holders changes for all of them.
        /// </summary>
        private double x;
        private double y;

        #endregion

        #region Constructors (4)

        public PdfPoint()
        {
            this.x = 0.0;
            this.y = 0.0;
        }

        public PdfPoint(PointF point)
        {
            this.x = point.X;
            this.y = point.Y;
        }

        public PdfPoint(Point point)
        {
            this.x = point.X;
            this.y = point.Y;
        }

        public PdfPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        #endregion
      
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "[{0:0.######},{1:0.######}]", new object[] { this.x, this.y });
        }


        public double X
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }

        public double Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value;
            }
        }
    }
}
