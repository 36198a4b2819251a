/*
 * Holds a calibrated RGB color as three components, each checked on set to lie within 0 to 1, and
 * tied to the color space given to the constructor. Two internal overrides turn the same three
 * values into PDF content-stream text: one ends with "SC", the operator that sets the stroking
 * color, and the other ends with "sc", the nonstroking one. Components start at 0 until set.
 */
using System;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace GARSALIX.Components.PDF4NET.Graphics.ColorSpaces
{
    /// <summary>
    /// This class represents color with Calibrated RGB Color Space
    /// </summary>
    public class PDFCalRgbColor : PDFExtendedColor
    {
        #region Class Members
        private double mRed;
        private double mGreen;
        private double mBlue;
        #endregion

        /// <summary>
        /// Constructor of PDFCalRgbColor
        /// </summary>
        /// <param name="colorSpace">The calibrated RGB color space of this color</param>
        public PDFCalRgbColor(PDFCalRgbColorSpace colorSpace)
            : base(colorSpace)
        { }

        #region RGB Properties

        public double Red
        {
            get
            {
                return this.mRed;
            }
            set
            {
                // Both 0 and 1 are accepted; a value outside them throws and the stored value
                // stays as it was.
                if (value < 0 || value > 1)
                    throw new ArgumentOutOfRangeException("Red", value, "Red level must be between 0 and 1");

                this.mRed = value;
            }
        }

        public double Green
        {
            get
            {
                return this.mGreen;
            }
            set
            {
                if (value < 0 || value > 1)
                    throw new ArgumentOutOfRangeException("Green", value, "Green level must be between 0 and 1");

                this.mGreen = value;
            }
        }

        public double Blue
        {
            get
            {
                return this.mBlue;
            }
            set
            {
                if (value < 0 || value > 1)
                    throw new ArgumentOutOfRangeException("Blue", value, "Blue level must be between 0 and 1");

                this.mBlue = value;
            }
        }

        #endregion

        internal override string pdf4net_symbol00001()
        {
            // The invariant culture keeps a dot as the decimal separator whatever the machine's
            // locale, and "0.######" keeps at most six decimals and drops trailing zeros, so red
            // 0.5, green 0.25, blue 1 gives "0.5 0.25 1 SC".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} SC", this.mRed, this.mGreen, this.mBlue);
        }

        internal override string pdf4net_symbol00002()
        {
            // Same numbers as the stroking form; only the lowercase operator differs.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} sc", this.mRed, this.mGreen, this.mBlue);
        }
    }
}
