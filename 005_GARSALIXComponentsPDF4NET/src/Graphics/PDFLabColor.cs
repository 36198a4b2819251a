using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a Lab color.
    /// </summary>
    public class PDFLabColor : PDFColor
    {
        /// <summary>
        /// These start at 0 and are only range-checked through the property setters.
        /// </summary>
        double l;
        double a;
        double b;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFLabColor"/> class.
        /// </summary>
        /// <param name="colorSpace">The color space.</param>
        public PDFLabColor(PDFLabColorSpace colorSpace)
            : base(colorSpace)
        {
        }

        /// <summary>
        /// Gets or sets the L value.
        /// </summary>
        public double L
        {
            get { return this.l; }
            set
            {
                // L is always limited to 0..100, independently of the colorspace Range.
                if (value < 0 || value > 100)
                {
                    throw new ArgumentOutOfRangeException("L", "L cannot be less than 0 or greater than 100");
                }

                this.l = value;
            }
        }

        /// <summary>
        /// Gets or sets the A value.
        /// </summary>
        public double A
        {
            get { return this.a; }
            set
            {
                PDFLabColorSpace cs = this.ColorSpace as PDFLabColorSpace;
                if (cs.Range != null)
                {
                    // Range holds [amin, amax, bmin, bmax]; A is checked against the first pair.
                    if (value < cs.Range[0] || value > cs.Range[1])
                    {
                        throw new ArgumentOutOfRangeException("A", "A cannot be outside the Lab colorspace range.");
                    }
                }

                this.a = value;
            }
        }

        /// <summary>
        /// Gets or sets the B value.
        /// </summary>
        public double B
        {
            get { return this.b; }
            set
            {
                PDFLabColorSpace cs = this.ColorSpace as PDFLabColorSpace;
                if (cs.Range != null)
                {
                    // B is checked against the second pair of Range.
                    if (value < cs.Range[2] || value > cs.Range[3])
                    {
                        throw new ArgumentOutOfRangeException("B", "B cannot be outside the Lab colorspace range.");
                    }
                }

                this.b = value;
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
            PDFLabColor lab = obj as PDFLabColor;

            if (lab == null)
            {
                return false;
            }

            if (!this.ColorSpace.Equals(lab.ColorSpace))
            {
                return false;
            }

            // Exact floating-point comparison of all three components.
            return (lab.L == this.l && lab.A == this.a && lab.B == this.b);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Mixes the components with weights, e.g. L=50, a=1, b=2 gives 5012 before hashing.
            return (this.l * 100 + this.a * 10 + this.b).GetHashCode();
        }

        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns></returns>
        public override PDFColor Copy()
        {
            // The setters run again, so the copy throws if the values now fall outside the
            // colorspace Range.
            return new PDFLabColor(this.ColorSpace as PDFLabColorSpace) { L = this.l, A = this.a, B = this.b };
        }

        /// <summary>
        /// Copies the color to an array.
        /// </summary>
        /// <param name="colorTo">The color to.</param>
        /// <param name="colorToOffset">The color to offset.</param>
        /// <returns></returns>
        internal override int IncreaseDirectory(double[] colorTo, int colorToOffset)
        {
            colorTo[colorToOffset] = this.l;
            colorTo[colorToOffset + 1] = this.a;
            colorTo[colorToOffset + 2] = this.b;
            // Always writes three values, so colorTo needs three slots from colorToOffset.
            return 3;
        }
    }
}
