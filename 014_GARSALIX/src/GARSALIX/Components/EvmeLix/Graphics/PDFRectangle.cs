using System;
using GARSALIX.Components.PDFEngine.PDFObjects;
using System.Globalization;

namespace GARSALIX.Components.EvmeLix.Graphics
{
	/// <summary>
	/// Summary description for PDFRectangle.
    /// Represents the PDF rectangle object.
	/// </summary>
    public class PDFRectangle
    {
        private PDFArray rectArray;

        /// <summary>
        /// A new rectangle has all four coordinates at 0, which IsEmpty reports as empty.
        /// </summary>
        public PDFRectangle()
        {
            rectArray = new PDFArray(new double[4]);
        }

        public PDFRectangle(double llx, double lly, double urx, double ury)
            : this()
        {
            // The corners are swapped so that LL holds the minimum and UR the maximum on each
            // axis, whatever order the caller passed.
            if (llx > urx)
            {
                double temp = llx; llx = urx; urx = temp;
            }
            if (lly > ury)
            {
                double temp = lly; lly = ury; ury = temp;
            }

            this.LLX = llx;
            this.LLY = lly;
            this.URX = urx;
            this.URY = ury;
        }

        /// <summary>
        /// The rectangle spanned by two opposite corners, in either order.
        /// </summary>
        public PDFRectangle(PDFPoint corner1, PDFPoint corner2)
            : this(corner1.X, corner1.Y, corner2.X, corner2.Y)
        {
        }

        /// <summary>
        /// X, Y are the lower left corner; Width and Height run up and to the right.
        /// </summary>
        internal PDFRectangle(System.Drawing.RectangleF rectangle)
            : this(rectangle.X, rectangle.Y, rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height)
        {
        }

        /// <summary>
        /// The raw array is wrapped as it is. It is not normalized, and the coordinate setters
        /// write into it.
        /// </summary>
        internal PDFRectangle(PDFArray rawRectArray)
        {
            this.rectArray = rawRectArray;
        }

        /// <summary>
        /// The corners are normalized in place, so the caller's array is reordered too. Index order
        /// is llx, lly, urx, ury.
        /// </summary>
        internal PDFRectangle(double[] rectArray)
        {
            if (rectArray[0] > rectArray[2])
            {
                double temp = rectArray[0]; rectArray[0] = rectArray[2]; rectArray[2] = temp;
            }
            if (rectArray[1] > rectArray[3])
            {
                double temp = rectArray[1]; rectArray[1] = rectArray[3]; rectArray[3] = temp;
            }

            this.rectArray = new PDFArray(rectArray);
        }

        internal PDFArray RawRectArray
        {
            get { return this.rectArray; }
            set { this.rectArray = value; }
        }

		#region Public Members
        /// <summary>
        /// Gets or sets the x-coordinate of the lower-left corner of the rectangle.
        /// </summary>
        public double LLX
        {
            // Each slot is expected to hold an ak number. Any other element makes the cast yield
            // null and the access throw.
            get { return (this.rectArray[0] as PDFNumber).Value; }
            set { (this.rectArray[0] as PDFNumber).Value = value; }
        }

        /// <summary>
        /// Gets or sets the y-coordinate of the lower-left corner of the rectangle.
        /// </summary>
        public double LLY
        {
            get { return (this.rectArray[1] as PDFNumber).Value; }
            set { (this.rectArray[1] as PDFNumber).Value = value; }
        }

        /// <summary>
        /// Gets or sets the x-coordinate of the upper-right corner of the rectangle.
        /// </summary>
        public double URX
        {
            get { return (this.rectArray[2] as PDFNumber).Value; }
            set { (this.rectArray[2] as PDFNumber).Value = value; }
        }

        /// <summary>
        /// Gets or sets the y-coordinate of the upper-right corner of the rectangle.
        /// </summary>
        public double URY
        {
            get { return (this.rectArray[3] as PDFNumber).Value; }
            set { (this.rectArray[3] as PDFNumber).Value = value; }
        }


        public double Width
        {
            get { return (this.URX - this.LLX); }
            set
            {
                // Width is applied by moving URX relative to LLX, so LLX stays fixed.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("Width cannot be less than zero.");
                }
                this.URX = this.LLX + value;
            }
        }

        public double Height
        {
            get { return (this.URY - this.LLY); }
            set
            {
                // Height is applied by moving URY relative to LLY, so LLY stays fixed.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("Height cannot be less than zero.");
                }
                this.URY = this.LLY + value;
            }
        }

        /// <summary>
        /// Converts a PDFRectangle into a string representation.
        /// </summary>
        public override string ToString()
        {
            // The text uses the invariant culture with up to six decimals, for example "0 0 612
            // 792.5", so the decimal point does not depend on the locale.
            return string.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} {3:0.######}", this.LLX, this.LLY, this.URX, this.URY);
        }

       
        #endregion

        #region Public Members
        public override bool Equals(object obj)
        {
            bool isEquals = false;

            PDFRectangle pdfRect = obj as PDFRectangle;
            if (pdfRect != null)
            {
                // The comparison uses exact double equality on all four coordinates.
                isEquals = (pdfRect.LLX == this.LLX) && (pdfRect.LLY == this.LLY)
                        && (pdfRect.URX == this.URX) && (pdfRect.URY == this.URY);
            }

            return isEquals;
        }
        #endregion

        #region Internal Members
        internal double[] GetRawRectArray()
        {
            return this.rectArray.ToFloatArray();
        }

        internal bool IntersectsWith(PDFRectangle rect)
        {
            bool ret = false;

            // The edges are inclusive, so rectangles that only touch count as intersecting.
            ret = rect.LLX <= this.URX && rect.URX >= this.LLX &&
                   rect.LLY <= this.URY && rect.URY >= this.LLY;

            return ret;
        }

        internal bool ContainsPoint(double x, double y)
        {
            bool ret = false;

            // A point on the border counts as contained.
            ret = x >= this.LLX && x <= this.URX &&
                   y >= this.LLY && y <= this.URY;

            return ret;
        }

        /// <summary>
        /// Swaps the corners in place where needed, so LL holds the minimum and UR the maximum.
        /// </summary>
        internal void ReOrder()
        {
            double llx = this.LLX, lly = this.LLY, urx = this.URX, ury = this.URY;
            this.LLX = Math.Min(llx, urx);
            this.URX = Math.Max(llx, urx);
            this.LLY = Math.Min(lly, ury);
            this.URY = Math.Max(lly, ury);
        }

        internal bool IsEmpty
        {
            // A rectangle with all four coordinates at zero counts as empty, the same as having no
            // array.
            get { return this.rectArray == null || (this.LLX == 0 && this.LLY == 0 && this.URX == 0 && this.URY == 0); }
        }
        #endregion
	}
}
