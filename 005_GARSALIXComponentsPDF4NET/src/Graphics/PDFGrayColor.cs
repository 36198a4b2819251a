using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a gray color.
    /// </summary>
    public class PDFGrayColor : PDFColor
    {
        /// <summary>
        /// Not range-checked when set through the constructor; only the G setter enforces 0..1.
        /// </summary>
        double gray;


        /// <summary>
        /// Initializes a new instance of the <see cref="PDFGrayColor"/> class.
        /// </summary>
        public PDFGrayColor()
            : base(new PDFGrayColorSpace())
        {
            this.gray = 0.0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFGrayColor"/> class.
        /// </summary>
        /// <param name="g">The g.</param>
        public PDFGrayColor(double g)
            : this()
        {
            // Bypasses the 0..1 check of the G setter, so out-of-range values can be stored here.
            this.gray = g;
        }

        /// <summary>
        /// Gets or sets the gray level.
        /// </summary>
        public double G
        {
            get { return this.gray; }
            set
            {
                if (value < 0 || value > 1)
                {
                    throw new ArgumentOutOfRangeException("G", "G cannot be less than 0 or greater than 1");
                }

                this.gray = value;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            PDFGrayColor gray = obj as PDFGrayColor;
            if (gray == null)
            {
                return false;
            }

            // Exact floating-point comparison; the colorspace is not compared, because every gray
            // color uses DeviceGray.
            return gray.gray == this.gray;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Equal gray values give equal hashes, which keeps this consistent with Equals.
            return this.gray.GetHashCode();
        }

        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns></returns>
        public override PDFColor Copy()
        {
            return new PDFGrayColor(this.gray);
        }

        /// <summary>
        /// Copies the color to an array.
        /// </summary>
        /// <param name="colorTo">The color to.</param>
        /// <param name="colorToOffset">The color to offset.</param>
        /// <returns></returns>
        internal override int IncreaseDirectory(double[] colorTo, int colorToOffset)
        {
            colorTo[colorToOffset] = this.gray;
            // Returns the number of slots written so callers can advance their offset.
            return 1;
        }


    }
}
