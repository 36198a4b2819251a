using System;
using System.Globalization;
using ColorSpaces;
using GARSALIX.Components.EvmeLix.Graphics.ColorSpaces;

namespace GARSALIX.Components.EvmeLix.Graphics
{
    /// <summary>
    /// Represents CMYK device color
    /// </summary>
    public class PDFCmykColor : PDFDeviceColor
    {
        private double color_Cyan;
        private double color_Magenta;
        private double color_Yellow;
        private double color_Black;

        /// <summary>
        /// Initializes a new instance of the CMYKColor class 
        /// </summary>
        public PDFCmykColor()
            : base(new ColorSpaceDescriptor(PDFDeviceColorSpaceType.DeviceCMYK))
        {
            // The default colour is CMYK 0 0 0 1, which is black.
            this.color_Black = 1;
        }

        /// <summary>
        /// Initializes a new instance of the CMYKColor class with 
        /// the specified cyan (C), 
        /// magenta (M), 
        /// yellow (Y) 
        /// and black (K) values.
        /// </summary>
        public PDFCmykColor(double c, double m, double y, double k)
            : this()
        {
            this.color_Cyan = c;
            this.color_Magenta = m;
            this.color_Yellow = y;
            this.color_Black = k;
        }

        /// <summary>
        /// Gets/sets the cyan (C) color
        /// </summary>
        public double C
        {
            get
            {
                return color_Cyan;
            }
            set
            {
                if (value < 0.0 || value > 1.0)
                {
                    throw new ArgumentOutOfRangeException("C", value, "Value must be between 0 and 1");
                }
                color_Cyan = value;
            }
        }

        /// <summary>
        /// Gets/sets the magenta (M) color
        /// </summary>
        public double M
        {
            get
            {
                return color_Magenta;
            }

            set
            {
                if (value < 0.0 || value > 1.0)
                {
                    throw new ArgumentOutOfRangeException("M", value, "Value must be between 0 and 1");
                }
                color_Magenta = value;
            }
        }

        /// <summary>
        /// Gets/sets the yellow (Y) color
        /// </summary>
        public double Y
        {
            get
            {
                return color_Yellow;
            }
            set
            {
                if (value < 0.0 || value > 1.0)
                {
                    throw new ArgumentOutOfRangeException("Y", value, "Value must be between 0 and 1");
                }
                color_Yellow = value;
            }
        }

        /// <summary>
        /// Gets/sets the black (K) color 
        /// </summary>
        public double K
        {
            get
            {
                return color_Black;
            }
            set
            {
                if (value < 0.0 || value > 1.0)
                {
                    throw new ArgumentOutOfRangeException("K", value, "Value must be between 0 and 1");
                }
                color_Black = value;
            }
        }

        /// <summary>
        /// Converts CMYKColor object to string
        /// </summary>
        /// <returns>The pdf representation of the object</returns>
        public override string ToString()
        {
            // The invariant culture and up to 8 decimals keep the output in PDF number syntax, for
            // example "0 0.5 0 1".
            return string.Format(CultureInfo.InvariantCulture, "{0:0.########} {1:0.########} {2:0.########} {3:0.########}", this.color_Cyan, this.color_Magenta, this.color_Yellow, this.color_Black);
        }

        /// <summary>
        /// Determines whether this instance and another specified object have the same value.
        /// </summary>
        /// <param name="obj">The object to test for equality</param>
        /// <returns>True if both objects are equal</returns>
        public override bool Equals(object obj)
        {
            var c = obj as PDFCmykColor;

            if (c == null)
            {
                return false;
            }
            else
            {
                return c.C == this.C && c.M == this.M && c.Y == this.Y && c.K == this.K;
            }
        }
        
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // The weights lower collisions only roughly. Equal colours always give the same hash
            // because Equals compares all four components exactly.
            return (this.color_Cyan * 1000 + this.color_Magenta * 100 + this.color_Yellow * 10 + this.color_Black).GetHashCode();
        }

        /// <summary>
        /// Makes a deep copy of CMYKColor object.
        /// </summary>
        /// <returns>A new CMYKColor object with the same properties values.</returns>
        public override object Clone()
        {
            // The property setters are used here, so a component outside 0 to 1 makes the clone
            // throw.
            PDFCmykColor color = new PDFCmykColor();
            color.C = this.C;
            color.M = this.M;
            color.Y = this.Y;
            color.K = this.K;

            return color;
        }

        internal override double[] GetComponents()
        {
            return new double[] { this.color_Cyan, this.color_Magenta, this.color_Yellow, this.color_Black };
        }
    }
}
