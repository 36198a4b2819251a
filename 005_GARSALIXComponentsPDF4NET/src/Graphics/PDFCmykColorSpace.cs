namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET.Core;

    /// <summary>
    ///     A color space for DeviceCMYK colors.
    /// </summary>
    public class PDFCmykColorSpace : PDFColorSpace
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PDFCmykColorSpace" /> class.
        /// </summary>
        public PDFCmykColorSpace()
            : base(PDFNames.DeviceCMYK)
        {
            // Set after the base constructor, which initialises the type to Unknown.
            type = PDFColorSpaceType.Cmyk;
        }

        #endregion

        /// <summary>Determines whether the specified object is equal to this object.</summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>
        ///     <c>true</c> if the specified object is equal to this object; otherwise, <c>false</c> .
        /// </returns>
        public override bool Equals(object obj)
        {
            // All DeviceCMYK spaces compare equal, and GetHashCode returns the same value for all of them.
            return obj is PDFCmykColorSpace;
        }

        /// <summary>
        ///     Gets the name of the color space.
        /// </summary>
        /// <value>The color space name.</value>
        internal override string FindTreeNode
        {
            get
            {
                // A fixed name, replacing the random "/CS_" name the base constructor generates.
                return "/DeviceCMYK";
            }
        }

        /// <summary>Computes the hash code.</summary>
        /// <returns>A computed hash value.</returns>
        public override int GetHashCode()
        {
            return typeof(PDFCmykColorSpace).GetHashCode();
        }

        /// <summary>
        ///     Gets the number of the color components that each color has.
        /// </summary>
        public override int ColorComponentCount
        {
            get
            {
                return 4;
            }
        }

        /// <summary>
        /// Reports Cmyk, so UnregisterDisk keeps the four CMYK values instead of converting them to
        /// RGB.
        /// </summary>
        internal override PDFColorSpaceType ChangeMemory
        {
            get
            {
                return PDFColorSpaceType.Cmyk;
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
            double red = 0;
            double green = 0;
            double blue = 0;
            // Components are expected in 0..1; the helper returns doubles in 0..1, scaled and
            // rounded to bytes below.
            PDFColorUtility.ConvertCmykToRgb(color, colorOffset, ref red, ref green, ref blue);
            rgb[rgbOffset] = (byte)((red * 255) + 0.5);
            rgb[rgbOffset + 1] = (byte)((green * 255) + 0.5);
            rgb[rgbOffset + 2] = (byte)((blue * 255) + 0.5);
        }

        /// <summary>
        ///     Copies the four color components of the specified color vector to the output vector.
        /// </summary>
        /// <param name="color">An input color vector in current color space.</param>
        /// <param name="colorOffset">An offset to the input color vector.</param>
        /// <param name="rgb">The output color vector.</param>
        /// <param name="rgbOffset">An offset to the output color vector.</param>
        internal override void UnregisterDisk(double[] color, int colorOffset, double[] rgb, int rgbOffset)
        {
            // No conversion takes place: the output must have room for four values, not three.
            rgb[rgbOffset] = color[colorOffset];
            rgb[rgbOffset + 1] = color[colorOffset + 1];
            rgb[rgbOffset + 2] = color[colorOffset + 2];
            rgb[rgbOffset + 3] = color[colorOffset + 3];
        }

        /// <summary>
        ///     Creates a new color that belongs to this color space, from the specified component values.
        /// </summary>
        /// <param name="componentValues">An array of the component values of the created color.</param>
        /// <returns>A color belonged to this color space.</returns>
        internal override PDFColor CleanProject(double[] componentValues)
        {
            // Goes through the constructor, so the values are not range-checked.
            return new PDFCmykColor(componentValues[0], componentValues[1], componentValues[2], componentValues[3]);
        }
    }
}
