namespace GARSALIX.Components.PDF4NET.Graphics
{
    using System;

    /// <summary>
    ///     A device CMYK color.
    /// </summary>
    public class PDFCmykColor : PDFColor
    {
        #region Fields

        /// <summary>
        ///     Yellow value of the color.
        /// </summary>
        private double yellow;

        /// <summary>
        ///     Cyan value of the color
        /// </summary>
        private double cyan;

        /// <summary>
        ///     The K
        /// </summary>
        private double black;

        /// <summary>
        ///     The magenta
        /// </summary>
        private double magenta;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PDFCmykColor" /> class.
        /// </summary>
        public PDFCmykColor()
            : base(new PDFCmykColorSpace())
        {
            // The default color is full black (C = M = Y = 0, K = 1).
            black = 1.0;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="PDFCmykColor" /> class.
        /// </summary>
        /// <param name="c">The c value of cyan.</param>
        /// <param name="m">The m value of magenta.</param>
        /// <param name="y">The y value of yellow.</param>
        /// <param name="k">The k vlaue of Key.</param>
        public PDFCmykColor(double c, double m, double y, double k)
            : this()
        {
            // These assignments skip the 0..1 range checks in the property setters, so
            // out-of-range values are accepted here.
            cyan = c;
            magenta = m;
            yellow = y;
            black = k;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets and sets the cyan component.
        /// </summary>
        /// <value>The cyan component.</value>
        public double C
        {
            get
            {
                return this.cyan;
            }

            set
            {
                // A NaN passes this test, since both comparisons with NaN are false.
                if ((value < 0) || (value > 1))
                {
                    throw new ArgumentOutOfRangeException("C", "Value must be between 0 and 1");
                }

                this.cyan = value;
            }
        }

        /// <summary>
        ///     Gets and sets the magenta component.
        /// </summary>
        /// <value>The magenta component.</value>
        public double M
        {
            get
            {
                return this.magenta;
            }

            set
            {
                if ((value < 0) || (value > 1))
                {
                    throw new ArgumentOutOfRangeException("M", "Value must be between 0 and 1");
                }

                this.magenta = value;
            }
        }

        /// <summary>
        ///     Gets and sets the yellow component.
        /// </summary>
        /// <value>The yellow component.</value>
        public double Y
        {
            get
            {
                return this.yellow;
            }

            set
            {
                if ((value < 0) || (value > 1))
                {
                    throw new ArgumentOutOfRangeException("Y", "Value must be between 0 and 1");
                }

                this.yellow = value;
            }
        }

        /// <summary>
        ///     Gets and sets the black component.
        /// </summary>
        /// <value>The black component.</value>
        public double K
        {
            get
            {
                return this.black;
            }

            set
            {
                if ((value < 0) || (value > 1))
                {
                    throw new ArgumentOutOfRangeException("K", "Value must be between 0 and 1");
                }

                this.black = value;
            }
        }

        #endregion

        /// <summary>Determines whether the specified object is equal to this object.</summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>
        ///     <c>true</c> if the specified object is equal to this object; otherwise, <c>false</c> .
        /// </returns>
        public override bool Equals(object obj)
        {
            var otherColor = obj as PDFCmykColor;

            if (otherColor == null)
            {
                return false;
            }

            // Exact double comparison; the color space is not compared because it is always
            // DeviceCMYK.
            if ((otherColor.C == this.cyan) && (otherColor.M == this.magenta) && (otherColor.Y == this.yellow) && (otherColor.K == this.black))
            {
                return true;
            }

            return false;
        }

        /// <summary>Computes the hash code for this color.</summary>
        /// <returns>A computed hash code.</returns>
        public override int GetHashCode()
        {
            // Weighted sum of the components; equal colors give equal sums, so this agrees with
            // Equals. Different colors can collide, for example C = 0.1 and M = 1.0 both add 100.
            return ((this.cyan * 1000) + (this.magenta * 100) + (this.yellow * 10) + this.black).GetHashCode();
        }

        /// <summary>
        ///     Copies the color.
        /// </summary>
        /// <returns>The copied color.</returns>
        public override PDFColor Copy()
        {
            // The copy gets a fresh PDFCmykColorSpace from the chained parameterless constructor.
            return new PDFCmykColor(this.cyan, this.magenta, this.yellow, this.black);
        }

        /// <summary>
        ///     Stores the components of this color in the specified array.
        /// </summary>
        /// <param name="color">An array where the color components are stored.</param>
        /// <param name="offset">An offset to the array where the color components are stored.</param>
        /// <returns>The number of the values in the array.</returns>
        internal override int IncreaseDirectory(double[] color, int offset)
        {
            color[offset] = this.cyan;
            color[offset + 1] = this.magenta;
            color[offset + 2] = this.yellow;
            color[offset + 3] = this.black;
            // Tells the caller how many slots were written; the caller's array must have room for
            // four values from the offset.
            return 4;
        }
    }
}
