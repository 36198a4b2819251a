using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents an indexed color.
    /// </summary>
    public class PDFIndexedColor : PDFColor
    {
        /// <summary>
        /// Defaults to 0, which is always valid because ColorCount is at least 1.
        /// </summary>
        int index;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFIndexedColor"/> class.
        /// </summary>
        /// <param name="colorSpace">The color space.</param>
        public PDFIndexedColor(PDFIndexedColorSpace colorSpace)
            : base(colorSpace)
        {
            if (colorSpace == null)
            {
                throw new ArgumentNullException("colorSpace", "colorSpace cannot be null");
            }
        }

        /// <summary>
        /// Gets or sets the color index.
        /// </summary>
        /// <value></value>
        public int ColorIndex
        {
            get { return this.index; }
            set
            {
                PDFIndexedColorSpace cs = this.ColorSpace as PDFIndexedColorSpace;
                // The check tests the incoming value, so an out-of-range value is never
                // stored.
                if (value < 0 || value >= cs.ColorCount)
                {
                    throw new ArgumentOutOfRangeException("ColorIndex", "ColorIndex cannot be less than 0 or greater than number of colors defined in the colorspace.");
                }

                this.index = value;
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
            PDFIndexedColor ic = obj as PDFIndexedColor;
            if (ic == null)
            {
                return false;
            }

            if (!ic.ColorSpace.Equals(this.ColorSpace))
            {
                return false;
            }

            // Equality needs the same colorspace and the same index, independent of the palette
            // contents.
            return ic.ColorIndex == this.index;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return this.index.GetHashCode();
        }

        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns></returns>
        public override PDFColor Copy()
        {
            // Uses the property setter, so the copy goes through the same check as a direct
            // assignment.
            return new PDFIndexedColor(this.ColorSpace as PDFIndexedColorSpace) { ColorIndex = this.ColorIndex };
        }

        /// <summary>
        /// Copies the color to an array.
        /// </summary>
        /// <param name="colorTo">The color to.</param>
        /// <param name="colorToOffset">The color to offset.</param>
        /// <returns></returns>
        internal override int IncreaseDirectory(double[] colorTo, int colorToOffset)
        {
            // The index is written as a double; the indexed colorspace converts it back with an
            // int cast.
            colorTo[colorToOffset] = this.index;
            return 1;
        }
    }

}
