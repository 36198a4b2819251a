namespace GARSALIX.Components.PDF4NET.Graphics
{
    using System;

    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary>
    ///     CalRGB color space class.
    /// </summary>
    public class PDFCalRgbColorSpace : PDFColorSpace
    {
        #region Fields

        /// <summary>
        ///     Work buffer for color conversion.
        /// </summary>
        private double[] colorBuffer;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PDFCalRgbColorSpace" /> class.
        /// </summary>
        /// <param name="cosArray">The cosArray.</param>
        internal PDFCalRgbColorSpace(PDFCosArray cosArray)
            : base(cosArray)
        {
            // The type is set after the base constructor, which leaves it Unknown, so it must
            // follow base(cosArray).
            type = PDFColorSpaceType.CalRgb;
            // Holds the three input components while gamma is applied; only the first three slots
            // are used by the conversions below.
            colorBuffer = new double[32];
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="PDFCalRgbColorSpace" /> class.
        /// </summary>
        public PDFCalRgbColorSpace()
            : this(new PDFCosArray())
        {
            // The name must go in first: the property accessors below read the parameters
            // dictionary at index 1 of this array.
            SaveEditor.Add(PDFNames.CalRGB);

            // Add the dictionary with the default WhitePoint value to parameters array
            var cosDictionary = new PDFCosDictionary();
            // Index 1 of the definition array; every property getter and setter casts this element
            // to a dictionary, so a definition without it fails on access.
            this.SaveEditor.Add(cosDictionary);

            // WhitePoint is the only parameter set by default; Gamma, BlackPoint and Matrix stay
            // absent and the converters fall back to identity values.
            this.WhitePoint = new[] { 0.9505, 1.0, 1.089 };
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the internal array of CalRGB color space definition.
        /// </summary>
        /// <value>Color space definition array.</value>
        internal PDFCosArray SaveEditor
        {
            get
            {
                // Null when the stored object is not an array, which makes every parameter
                // accessor fail.
                return SplitSymbol as PDFCosArray;
            }
        }

        /// <summary>
        ///     Gets or sets the XYZ values of the calibrated white point.
        /// </summary>
        /// <remarks>
        ///     The color space definition dictionary contains array that maps to dictionary. That dictionary contanins color
        ///     space information. This property allows to modify XYZ values of the calibrated white point.
        /// </remarks>
        public double[] WhitePoint
        {
            get
            {
                double[] values = null;
                // Returns null when the dictionary has no WhitePoint entry or it is not an array.
                var cosArray = (this.SaveEditor[1] as PDFCosDictionary)[PDFNames.WhitePoint] as PDFCosArray;
                if (cosArray != null)
                {
                    values = cosArray.AllocateBuilder();
                }

                return values;
            }

            set
            {
                // Unlike BlackPoint, Gamma and Matrix, WhitePoint cannot be cleared: null is
                // rejected along with any length other than 3.
                if ((value == null) || (value.Length != 3))
                {
                    throw new ArgumentOutOfRangeException("WhitePoint", "WhitePoint array must have 3 elements.");
                }

                (this.SaveEditor[1] as PDFCosDictionary)[PDFNames.WhitePoint] = new PDFCosArray(value);
            }
        }

        /// <summary>
        ///     Gets or sets the XYZ values of the calibrated black point.
        /// </summary>
        /// <remarks>
        ///     The color space definition dictionary contains array that maps to dictionary. That dictionary contanins color
        ///     space information. This property allows to modify XYZ values of the calibrated black point.
        /// </remarks>
        public double[] BlackPoint
        {
            get
            {
                double[] values = null;
                var cosArray = (this.SaveEditor[1] as PDFCosDictionary)[PDFNames.BlackPoint] as PDFCosArray;
                if (cosArray != null)
                {
                    values = cosArray.AllocateBuilder();
                }

                return values;
            }

            set
            {
                // Null is allowed and removes the entry; only a non-null array of the wrong length
                // is rejected.
                if ((value != null) && (value.Length != 3))
                {
                    throw new ArgumentOutOfRangeException("BlackPoint", "BlackPoint array must have 3 elements.");
                }

                var syncObject = this.SaveEditor[1] as PDFCosDictionary;
                if (value != null)
                {
                    syncObject[PDFNames.BlackPoint] = new PDFCosArray(value);
                }
                else
                {
                    syncObject[PDFNames.BlackPoint] = null;
                }
            }
        }

        /// <summary>
        ///     Gets or sets the gamma values of red, green and blue component of the calibrated color space.
        /// </summary>
        /// <remarks>
        ///     The color space definition dictionary contains array that maps to dictionary. That dictionary contanins color
        ///     space information. This property allows to modify gamma values of red, green and blue component of the calibrated
        ///     color space.
        /// </remarks>
        public double[] Gamma
        {
            get
            {
                double[] values = null;
                var cosArray = (this.SaveEditor[1] as PDFCosDictionary)[PDFNames.Gamma] as PDFCosArray;
                if (cosArray != null)
                {
                    values = cosArray.AllocateBuilder();
                }

                return values;
            }

            set
            {
                // Null clears the entry, after which the converters use a gamma of 1 for each
                // component.
                if (value != null)
                {
                    if (value.Length != 3)
                    {
                        throw new ArgumentOutOfRangeException("Gamma", "Gamma array must have 3 elements.");
                    }
                }

                var syncObject = this.SaveEditor[1] as PDFCosDictionary;
                if (value != null)
                {
                    syncObject[PDFNames.Gamma] = new PDFCosArray(value);
                }
                else
                {
                    syncObject[PDFNames.Gamma] = null;
                }
            }
        }

        /// <summary>
        ///     Gets or sets the linear transform matrix between the calibrated CalRGB space and the CIE 1931 XYZ space.
        /// </summary>
        /// <remarks>
        ///     The color space definition dictionary contains array that maps to dictionary. That dictionary contanins color
        ///     space information. This property allows to modify linear transform matrix between the calibrated CalRGB space and
        ///     the CIE 1931 XYZ space.
        /// </remarks>
        public double[] Matrix
        {
            get
            {
                double[] values = null;
                var cosArray = (this.SaveEditor[1] as PDFCosDictionary)[PDFNames.Matrix] as PDFCosArray;
                if (cosArray != null)
                {
                    values = cosArray.AllocateBuilder();
                }

                return values;
            }

            set
            {
                // Nine values, read in column order by the converters: matrix[0], matrix[3] and
                // matrix[6] weight the components into X.
                if (value != null)
                {
                    if (value.Length != 9)
                    {
                        throw new ArgumentOutOfRangeException("Matrix", "Matrix array must have 9 elements.");
                    }
                }

                var syncObject = this.SaveEditor[1] as PDFCosDictionary;
                if (value != null)
                {
                    syncObject[PDFNames.Matrix] = new PDFCosArray(value);
                }
                else
                {
                    syncObject[PDFNames.Matrix] = null;
                }
            }
        }

        #endregion

        /// <summary>
        ///     Gets the number of the color components that each color has.
        /// </summary>
        public override int ColorComponentCount
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// Reports Rgb, the same as DeviceRGB, rather than CalRgb.
        /// </summary>
        internal override PDFColorSpaceType ChangeMemory
        {
            get
            {
                return PDFColorSpaceType.Rgb;
            }
        }

        /// <summary>
        ///     Converts a specified color vector from current color space to RGB color space.
        /// </summary>
        /// <param name="color">An input color vector in current color space.</param>
        /// <param name="colorOffset">An offset to the input color vector.</param>
        /// <param name="rgb">A returned array with RGB values.</param>
        /// <param name="rgbOffset">An offset to the output color vector in RGB color space.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset)
        {
            // A missing Gamma entry means no gamma correction: each component is raised to the
            // power 1.
            var gamma = this.Gamma;
            if (gamma == null)
            {
                gamma = new[] { 1.0, 1.0, 1.0 };
            }

            // Copies into the shared instance buffer, so concurrent conversions on the same color
            // space overwrite each other.
            Array.Copy(color, colorOffset, this.colorBuffer, 0, 3);

            // convert component value to 0...255 range value viewed in RGB
            int i;
            for (i = 0; i < 3; i++)
            {
                // Quantises to 0..255 before gamma is applied; for example 0.5 becomes
                // (int)(128.0) = 128.
                this.colorBuffer[i] = (int)(255 * this.colorBuffer[i] + 0.5);
                // Gamma is applied on the quantised value and rounded again; with gamma 2.2, 128
                // gives (int)(255 * 0.2195 + 0.5) = 56.
                this.colorBuffer[i] = (int)(255 * Math.Pow(this.colorBuffer[i] / 255.0, gamma[i]) + 0.5);

                // convert component value to 0...1 range value viewed in RGB
                this.colorBuffer[i] = this.colorBuffer[i] / 255.0;
            }

            var matrix = this.Matrix;

            // A missing Matrix means the gamma-corrected components are taken as X, Y and Z
            // directly.
            if (matrix == null)
            {
                matrix = new[] { 1.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 1.0 };
            }

            double x = (matrix[0] * this.colorBuffer[0]) + (matrix[3] * this.colorBuffer[1]) + (matrix[6] * this.colorBuffer[2]);

            double y = (matrix[1] * this.colorBuffer[0]) + (matrix[4] * this.colorBuffer[1]) + (matrix[7] * this.colorBuffer[2]);

            double z = (matrix[2] * this.colorBuffer[0]) + (matrix[5] * this.colorBuffer[1]) + (matrix[8] * this.colorBuffer[2]);

            // convert XYZ to RGB and change the range to 0..1 viewed in RGB
            var tempColor = new double[3];
            // Linear XYZ to linear RGB; the results can fall outside 0..1 and are clamped after
            // the transfer step.
            tempColor[0] = (x * 3.240479) - (y * 1.537150) - (z * 0.498535);
            tempColor[1] = (-x * 0.969256) + (y * 1.875992) + (z * 0.041556);
            tempColor[2] = (x * 0.055648) - (y * 0.204043) + (z * 1.057311);

            // convert RGB to sRGB
            for (i = 0; i < 3; i++)
            {
                // Standard sRGB transfer: linear segment 12.92 * v below 0.0031308, otherwise
                // 1.055 * v^(1/2.4) - 0.055. For v = 0.5 this gives about 0.735.
                tempColor[i] = tempColor[i] <= 0.0031308 ? 12.92 * tempColor[i] : (1 + 0.055) * Math.Pow(tempColor[i], 1 / 2.4) - 0.055;

                // Clamp to 0..1 so the byte casts below cannot wrap around.
                tempColor[i] = tempColor[i] > 1 ? 1 : (tempColor[i] < 0 ? 0 : tempColor[i]);
            }

            // convert it to 0...255 range
            rgb[rgbOffset] = (byte)((255 * tempColor[0]) + 0.5);
            // Adding 0.5 before the cast rounds to nearest; 0.735 gives (byte)187.9 = 187.
            rgb[rgbOffset + 1] = (byte)((255 * tempColor[1]) + 0.5);
            rgb[rgbOffset + 2] = (byte)((255 * tempColor[2]) + 0.5);
        }

        /// <summary>
        ///     Converts a specified color vector from current color space to RGB color space.
        /// </summary>
        /// <param name="color">An input color vector in current color space.</param>
        /// <param name="colorOffset">An offset to the input color vector.</param>
        /// <param name="rgb">A returned array with RGB values.</param>
        /// <param name="rgbOffset">An offset to the output color vector in RGB color space.</param>
        internal override void UnregisterDisk(double[] color, int colorOffset, double[] rgb, int rgbOffset)
        {
            // Same pipeline as ConvertToRgb, but the result stays as doubles in 0..1 and is
            // written straight into the output array.
            var gamma = this.Gamma;
            if (gamma == null)
            {
                gamma = new[] { 1.0, 1.0, 1.0 };
            }

            Array.Copy(color, colorOffset, this.colorBuffer, 0, 3);

            // convert component value to 0...255 range value viewed in RGB
            int i;
            for (i = 0; i < 3; i++)
            {
                this.colorBuffer[i] = (int)(255 * this.colorBuffer[i] + 0.5);
                this.colorBuffer[i] = (int)(255 * Math.Pow(this.colorBuffer[i] / 255.0, gamma[i]) + 0.5);

                // convert component value to 0...1 range value viewed in RGB
                this.colorBuffer[i] = this.colorBuffer[i] / 255.0;
            }

            var matrix = this.Matrix;

            if (matrix == null)
            {
                matrix = new[] { 1.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 1.0 };
            }

            double x = (matrix[0] * this.colorBuffer[0]) + (matrix[3] * this.colorBuffer[1]) + (matrix[6] * this.colorBuffer[2]);

            double y = (matrix[1] * this.colorBuffer[0]) + (matrix[4] * this.colorBuffer[1]) + (matrix[7] * this.colorBuffer[2]);

            double z = (matrix[2] * this.colorBuffer[0]) + (matrix[5] * this.colorBuffer[1]) + (matrix[8] * this.colorBuffer[2]);

            // convert XYZ to RGB and change the range to 0..1 viewed in RGB
            rgb[rgbOffset] = (x * 3.240479) - (y * 1.537150) - (z * 0.498535);
            // The caller's array serves as scratch space here: slots rgbOffset..rgbOffset+2 hold
            // unclamped values until the loop below.
            rgb[rgbOffset + 1] = (-x * 0.969256) + (y * 1.875992) + (z * 0.041556);
            rgb[rgbOffset + 2] = (x * 0.055648) - (y * 0.204043) + (z * 1.057311);

            // convert RGB to sRGB
            for (i = 0; i < 3; i++)
            {
                rgb[rgbOffset + i] = rgb[rgbOffset + i] <= 0.0031308 ? 12.92 * rgb[rgbOffset + i] : (1 + 0.055) * Math.Pow(rgb[rgbOffset + i], 1 / 2.4) - 0.055;
                // Clamp to 0..1 in place.
                rgb[rgbOffset + i] = rgb[rgbOffset + i] > 1 ? 1 : (rgb[rgbOffset + i] < 0 ? 0 : rgb[rgbOffset + i]);
            }
        }

        /// <summary>
        ///     Creates a new color object that can be managed in this color space.
        /// </summary>
        /// <param name="componentValues">
        ///     The numerical component values(a number between 0 and 1) of the new color to be created.
        /// </param>
        /// <returns>A new color instance.</returns>
        internal override PDFColor CleanProject(double[] componentValues)
        {
            // Assumes at least three values; a shorter array throws IndexOutOfRangeException.
            return new PDFCalRgbColor(this) { Red = componentValues[0], Green = componentValues[1], Blue = componentValues[2] };
        }
    }
}
