using System;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.Graphics.ColorSpaces
{
    /// <summary>
    /// A color in the device CMYK color space.
    /// </summary>
    public class PDFCmykColor : PDFExtendedColor
    {
        private double _C;
        private double _M;
        private double _Y;
        private double _K;
        /// <summary>
        /// Public constructor
        /// </summary>
        public PDFCmykColor()
            : base(new PDFDeviceColorSpace(PDFDeviceColorSpaceType.Cmyk))
        {
            // The parameterless constructor yields 0 0 0 1, full black with no colour ink, rather
            // than all zeros.
            _K = 1d;
        }
        /// <summary>
        /// Public constructor
        /// </summary>
        public PDFCmykColor(
            double c,
            double m,
            double y,
            double k)
            : this()
        {
            // The four-argument constructor assigns the fields directly and so skips the 0 to 1
            // range checks that the properties apply.
            _C = c;
            _M = m;
            _Y = y;
            _K = k;
        }

        /// <summary>
        /// Gets or sets the cyan component value. The valid values range from 0.0 through 1.0
        /// </summary>		
        public double C
        {
            get
            {
                return _C;
            }
            set
            {
                // NaN fails both comparisons and is therefore accepted.
                if (value < 0.0 || value > 1.0)
                {
                    throw new ArgumentOutOfRangeException("C", value, "Value must be between 0 and 1");
                }
                _C = value;
            }
        }

        /// <summary>
        /// Gets or sets the magenta component value. The valid values range from 0.0 through 1.0
        /// </summary>		
        public double M
        {
            get
            {
                return _M;
            }
            set
            {
                if (value < 0.0 || value > 1.0)
                {
                    throw new ArgumentOutOfRangeException("M", value, "Value must be between 0 and 1");
                }
                _M = value;
            }
        }

        /// <summary>
        /// Gets or sets the yellow component value. The valid values range from 0.0 through 1.0
        /// </summary>		
        public double Y
        {
            get
            {
                return _Y;
            }
            set
            {
                if (value < 0.0 || value > 1.0)
                {
                    throw new ArgumentOutOfRangeException("Y", value, "Value must be between 0 and 1");
                }
                _Y = value;
            }
        }

        /// <summary>
        /// Gets or sets the black component value. The valid values range from 0.0 through 1.0
        /// </summary>		
        public double K
        {
            get
            {
                return _K;
            }
            set
            {
                if (value < 0.0 || value > 1.0)
                {
                    throw new ArgumentOutOfRangeException("K", value, "Value must be between 0 and 1");
                }
                _K = value;
            }
        }

        #region overrides

        /// <summary>
        /// Creates a System.String representation of this PDFCmykColor
        /// </summary>
        /// <returns>A System.String representation of this PDFCmykColor.</returns>		
        public override string ToString()
        {
            // Each component is written with at most six decimals and no trailing zeros, so 0.5
            // gives "0.5" and 1 gives "1". The format uses the invariant culture, so the decimal
            // separator is always a period.
            return String.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} {3:0.######}", _C, _M, _Y, _K);
        }

        /// <summary>
        /// Gets a Boolean value indicating whether this instance is equal to
        /// a specified object.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>true if obj is an instance of PDFCmykColor and equals the value of this instance;
        /// otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            PDFCmykColor color = obj as PDFCmykColor;
            if (color == null)
            {
                return false;
            }
            else
            {
                // Exact double comparison is used, so values that print the same can still compare
                // unequal.
                return color.C == _C &&
                    color.M == _M &&
                    color.Y == _Y &&
                    color.K == _K;
            }
        }

        /// <summary>
        /// Returns a 32-bit signed integer hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // The components are weighted and summed into one double. Different colours can
            // collide; for example, C 0.1 and M 1.0 both add 100.
            return ((_C * 1000 + _M * 100 + _Y * 10 + _K)).GetHashCode();
        }

        #endregion

        /// <summary>
        /// Gets the operator string that sets this color for stroking.
        /// </summary>
        /// <returns>The color components followed by the SC operator.</returns>
        internal override string GetStrokeOperatorString()
        {
            // The components are followed by the SC operator, so the colour space must already be
            // set for stroking.
            return this.ToString() + " SC";
        }

        /// <summary>
        /// Gets the operator string that sets this color for filling.
        /// </summary>
        /// <returns>The color components followed by the sc operator.</returns>
        internal override string GetFillOperatorString()
        {
            return this.ToString() + " sc";
        }
    }
}
