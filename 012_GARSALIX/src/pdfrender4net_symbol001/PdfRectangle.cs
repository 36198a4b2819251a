/*
 * Represents an axis-aligned rectangle by its lower-left corner (LLX, LLY) and upper-right corner
 * (URX, URY). The four values are stored as real elements of a PdfArray, which every coordinate
 * property reads and writes directly. Each constructor orders both pairs so the lower value comes
 * first. The setters do not reorder, so Normalize restores that order after direct edits. Width,
 * Height, Contains and IntersectsWith all assume that order holds.
 */
using System;
using System.Globalization;

using PdfArray = pdfrender4net_symbol031.pdfrender4net_symbol021;
using PdfReal = pdfrender4net_symbol09.ai;
using PdfPoint = pdfrender4net_symbol011.pdfrender4net_symbol01;

namespace pdfrender4net_symbol001
{
    internal class PdfRectangle
    {
        /// <summary>
        /// Holds the four coordinates in the order LLX, LLY, URX, URY. All coordinate access goes
        /// through its elements, so replacing it through RawArray changes every property at once.
        /// </summary>
        private PdfArray array;

        public PdfRectangle()
        {
            // Starts with four zeros, so a default rectangle reports IsEmpty as true; the other
            // public constructors chain here so their setters have elements to write into.
            array = new PdfArray(new double[4]);
        }
        public PdfRectangle(double llx, double lly, double urx, double ury)
            : this()
        {
            // Swaps reversed bounds, so (10, 20, 0, 5) is stored as LLX 0, LLY 5, URX 10, URY 20.
            if (llx > urx)
            {
                double dummy = llx;
                llx = urx;
                urx = dummy;
            }

            if (lly > ury)
            {
                double dummy = lly;
                lly = ury;
                ury = dummy;
            }

            this.LLX = llx;
            this.LLY = lly;
            this.URX = urx;
            this.URY = ury;
        }

        public PdfRectangle(PdfRectangle rectangle)
            : this()
        {
            // Writes the source's four values into the array made by the default constructor
            // instead of reusing the source's array.
            this.LLX = rectangle.LLX;
            this.LLY = rectangle.LLY;
            this.URX = rectangle.URX;
            this.URY = rectangle.URY;
        }

        public PdfRectangle(PdfPoint pt1, PdfPoint pt2)
            : this()
        {
            double llx, lly, urx, ury;

            // The value of pdfrender4net_symbol00() sets the x bounds and bqg() sets the y bounds;
            // each pair is ordered on its own, so either diagonal pair of corners gives the same
            // rectangle.
            if (pt1.pdfrender4net_symbol00() < pt2.pdfrender4net_symbol00())
            {
                llx = pt1.pdfrender4net_symbol00();
                urx = pt2.pdfrender4net_symbol00();
            }
            else
            {
                llx = pt2.pdfrender4net_symbol00();
                urx = pt1.pdfrender4net_symbol00();
            }

            if (pt1.bqg() < pt2.bqg())
            {
                lly = pt1.bqg();
                ury = pt2.bqg();
            }
            else
            {
                lly = pt2.bqg();
                ury = pt1.bqg();
            }

            this.LLX = llx;
            this.LLY = lly;
            this.URX = urx;
            this.URY = ury;

        }

        public PdfRectangle(System.Drawing.RectangleF rectangle)
            : this()
        {
            // RectangleF gives an origin plus a size, so X 10 with Width 5 becomes LLX 10, URX 15;
            // a negative width or height is stored as given, without reordering.
            this.LLX = rectangle.X;
            this.LLY = rectangle.Y;
            this.URX = rectangle.X + rectangle.Width;
            this.URY = rectangle.Y + rectangle.Height;
        }
        /// <summary>
        /// Unlike the other constructors, this one keeps the caller's array object as its storage
        /// and writes any swap back into that array's elements, so the stored values end up in
        /// normalized order.
        /// </summary>
        internal PdfRectangle(PdfArray rawRectArray)
        {
            double[] rectArray = (double[])rawRectArray.pdfrender4net_symbol06();

            // If llcoordrier is greater than urcoordrier, normalize the coordrinates.
            if (rectArray[0] > rectArray[2])
            {
                // The swap is done on the extracted doubles first and then written to both
                // elements, because the getters read the array elements, not rectArray.
                double dummy = rectArray[0];
                rectArray[0] = rectArray[2];
                rectArray[2] = dummy;

                (rawRectArray.pdfrender4net_symbol01(0) as PdfReal).pdfrender4net_symbol01(rectArray[0]);
                (rawRectArray.pdfrender4net_symbol01(2) as PdfReal).pdfrender4net_symbol01(rectArray[2]);
            }

            if (rectArray[1] > rectArray[3])
            {
                double dummy = rectArray[1];
                rectArray[1] = rectArray[3];
                rectArray[3] = dummy;

                (rawRectArray.pdfrender4net_symbol01(1) as PdfReal).pdfrender4net_symbol01(rectArray[1]);
                (rawRectArray.pdfrender4net_symbol01(3) as PdfReal).pdfrender4net_symbol01(rectArray[3]);
            }
            array = rawRectArray;
        }

        /// <summary>
        /// Swaps reversed pairs inside the caller's array before wrapping it, so the passed array
        /// is also left normalized.
        /// </summary>
        internal PdfRectangle(double[] rectArray)
        {
            // If llcoordrier is greater than urcoordrier, normalize the coordrinates.
            if (rectArray[0] > rectArray[2])
            {
                double dummy = rectArray[0];
                rectArray[0] = rectArray[2];
                rectArray[2] = dummy;
            }

            if (rectArray[1] > rectArray[3])
            {
                double dummy = rectArray[1];
                rectArray[1] = rectArray[3];
                rectArray[3] = dummy;
            }
            array = new PdfArray(rectArray);
        }

        /// <summary>
        /// Assigning a new array skips normalization; call Normalize afterwards if its values might
        /// be reversed.
        /// </summary>
        internal PdfArray RawArray
        {
            get { return array; }
            set { array = value; }
        }

        public double LLX
        {
            // Each element is cast with as, so an element that is not a PdfReal gives null and the
            // property throws NullReferenceException.
            get { return (array.pdfrender4net_symbol01(0) as PdfReal).pdfrender4net_symbol01(); }
            set { (array.pdfrender4net_symbol01(0) as PdfReal).pdfrender4net_symbol01(value); }
        }

        public double LLY
        {
            get { return (array.pdfrender4net_symbol01(1) as PdfReal).pdfrender4net_symbol01(); }
            set { (array.pdfrender4net_symbol01(1) as PdfReal).pdfrender4net_symbol01(value); }
        }

        public double URX
        {
            get { return (array.pdfrender4net_symbol01(2) as PdfReal).pdfrender4net_symbol01(); }
            set { (array.pdfrender4net_symbol01(2) as PdfReal).pdfrender4net_symbol01(value); }
        }

        public double URY
        {
            get { return (array.pdfrender4net_symbol01(3) as PdfReal).pdfrender4net_symbol01(); }
            set { (array.pdfrender4net_symbol01(3) as PdfReal).pdfrender4net_symbol01(value); }
        }

        /// <summary>
        /// Computed as URX minus LLX, so it becomes negative if a setter left the bounds reversed.
        /// </summary>
        public double Width
        {
            get
            {
                return this.URX - this.LLX;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(
                        "Width cannot be less than zero.");
                }
                // Keeps LLX fixed and moves URX: LLX 10 with Width 5 gives URX 15.
                this.URX = this.LLX + value;
            }
        }

        public double Height
        {
            get
            {
                return this.URY - this.LLY;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(
                        "Height cannot be less than zero.");
                }

                this.URY = this.LLY + value;
            }
        }

        #region implementation functions

        public override string ToString()
        {
            // Invariant culture keeps the decimal point a period on every locale, and the format
            // drops trailing zeros, so 0, 0, 612.5, 792 prints as "0 0 612.5 792".
            CultureInfo info = CultureInfo.InvariantCulture;
            return string.Format(
                info,
                "{0:0.######} {1:0.######} {2:0.######} {3:0.######}",
                this.LLX,
                this.LLY,
                this.URX,
                this.URY
                );
        }

        public override bool Equals(object obj)
        {
            bool result = false;

            PdfRectangle rect = obj as PdfRectangle;
            if (rect != null)
            {
                // Uses exact double comparison, so values that differ only by rounding are
                // unequal; a null argument or one that is not a PdfRectangle gives false.
                result = rect.LLX == this.LLX &&
                         rect.LLY == this.LLY &&
                         rect.URX == this.URX &&
                         rect.URY == this.URY;
            }

            return result;
        }

        internal double[] ToArray()
        {
            return (double[])array.cae();
        }

        internal bool IntersectsWith(PdfRectangle rectangle)
        {
            bool result = false;

            // The bounds are inclusive, so rectangles that only share an edge, such as 0..10 and
            // 10..20 on x, count as intersecting.
            result = rectangle.LLX <= this.URX
                    && rectangle.URX >= this.LLX
                    && rectangle.LLY <= this.URY
                    && rectangle.URY >= this.LLY;

            return result;
        }

        internal bool Contains(double x, double y)
        {
            bool result = false;

            // Points on the border count as inside, so (10, 5) lies inside 0 0 10 10.
            result = x >= this.LLX && x <= this.URX && y >= this.LLY && y <= this.URY;

            return result;
        }

        internal bool IsEmpty
        {
            get
            {
                // Only a null array or four zero coordinates counts as empty; a zero-area
                // rectangle such as 5 5 5 5 is not empty.
                return array == null ||
                       (this.LLX == 0 &&
                       this.LLY == 0 &&
                       this.URX == 0 &&
                       this.URY == 0);
            }
        }
        #endregion

        internal void Normalize()
        {
            // Reads all four coordinates into locals before writing any of them, so the swaps
            // always work on the original values.
            double llx, lly, urx, ury;

            llx = this.LLX;
            lly = this.LLY;
            urx = this.URX;
            ury = this.URY;

            // If llcoordrier is greater than urcoordrier, normalize the coordrinates.
            if (llx > urx)
            {
                double dummy = llx;
                llx = urx;
                urx = dummy;
            }

            if (lly > ury)
            {
                double dummy = lly;
                lly = ury;
                ury = dummy;
            }

            this.LLX = llx;
            this.URX = urx;

            this.LLY = lly;
            this.URY = ury;
        }

    }
}
