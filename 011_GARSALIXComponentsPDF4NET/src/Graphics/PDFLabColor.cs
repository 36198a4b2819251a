using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a colour in the L*, a*, b* colour space.
    /// </summary>
    /// <remarks>
    /// <b>Also</b>: See discussion at <see cref="PDFLabColorSpace"/>.
    /// </remarks>
    public class PDFLabColor : PDFColor
    {
        private double l;
        private double a;
        private double b;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFLabColor"/> class.
        /// </summary>
        /// <param name="colorSpace">The colour space.</param>
        public PDFLabColor(PDFLabColorSpace colorSpace)
            : base(colorSpace)
        {
        }

        /// <summary>
        /// Gets or sets the component <b>L*</b>.
        /// </summary>
        /// <value>The component <b>L*</b>.</value>
        /// <exception cref="ArgumentOutOfRangeException"> <paramref name="value"/> is less than 0 or greater than 100.</exception>
        public double L
        {
            get { return l; }
            set
            {
                // L* is limited to 0..100 whatever the colour space Range says.
                if (value < 0 || value > 100)
                {
                    throw new ArgumentOutOfRangeException("L", "Value must be between 0 and 100.");
                }
                l = value;
            }
        }

        /// <summary>
        /// Gets or sets the component <b>a*</b>.
        /// </summary>
        /// <value>The component <b>a*</b>.</value>
        /// <exception cref="ArgumentOutOfRangeException"> <paramref name="value"/> is outside the range specified in <see cref="PDFLabColorSpace.Range"/>.</exception>
        public double A
        {
            get { return a; }
            set
            {
                PDFLabColorSpace labColorSpace = ColorSpace as PDFLabColorSpace;
                // Range holds [amin, amax, bmin, bmax]; elements 0 and 1 bound a*. Without a Range
                // no check is made.
                if (labColorSpace.Range != null)
                {
                    if (value < labColorSpace.Range[0] || value > labColorSpace.Range[1])
                    {
                        throw new ArgumentOutOfRangeException("A", "The a* color component is out of range.");
                    }
                }
                a = value;
            }
        }

        /// <summary>
        /// Gets or sets the component <b>b*</b>.
        /// </summary>
        /// <value>The component <b>b*</b>.</value>
        /// <exception cref="ArgumentOutOfRangeException"> <paramref name="value"/> is outside the range specified in <see cref="PDFLabColorSpace.Range"/>.</exception>
        public double B
        {
            get { return b; }
            set
            {
                PDFLabColorSpace labColorSpace = ColorSpace as PDFLabColorSpace;
                if (labColorSpace.Range != null)
                {
                    // Elements 2 and 3 of Range bound b*.
                    if (value < labColorSpace.Range[2] || value > labColorSpace.Range[3])
                    {
                        throw new ArgumentOutOfRangeException("B", "The b* color component is out of range.");
                    }
                }
                b = value;
            }
        }
        
        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            PDFLabColor color = obj as PDFLabColor;
            if (color == null)
            {
                return false;
            }
            
            if(!ColorSpace.Equals(color.ColorSpace))
            {
                return false;
            }
            
            // Exact floating-point comparison is used, so values that differ by rounding are not
            // equal.
            if (color.L != l ||
                color.A != a ||
                color.B != b)
            {
                return false;
            }

            return true;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Weighted sum of the components; different colours may share a hash, which only
            // affects lookup speed.
            return (l * 100 + a * 10 + b).GetHashCode();
        }
			
        /// <inheritdoc />
        public override PDFColor Copy()
		{
            PDFLabColor color = new PDFLabColor(
                ColorSpace as PDFLabColorSpace);
            // Values go through the setters again, so the copy throws if the colour space Range
            // has changed since they were set.
            color.L = l;
            color.A = a;
            color.B = b;
            return color;
		}

        internal override int WriteComponents(double[] components, int offset)
        {
            components[offset] = l;
            components[offset + 1] = a;
            components[offset + 2] = b;
            // Always three components, in L*, a*, b* order.
            return 3;
        }
    }
}
