using System;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Exceptions;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a pattern color.
    /// </summary>
    public class PDFPatternColor : PDFColor
    {
        /// <summary>
        /// The color keeps no components of its own; everything that tells two pattern colors apart
        /// lives in the color space passed here.
        /// </summary>
        public PDFPatternColor(PDFPatternColorSpace colorSpace)
            : base(colorSpace)
        {
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>
        /// true if the specified System.Object is equal to the current System.Object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            PDFPatternColor color = (obj as PDFPatternColor);
            // Returns false for null and for any object that is not a PDFPatternColor, including
            // subclasses of other color types.
            if (color == null)
            { return false; }
            // Two pattern colors are equal exactly when their color spaces compare equal; there is
            // no per-color state to compare.
            if (this.ColorSpace != color.ColorSpace)
            { return false; }
            return true;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current System.Object.
        /// </returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// A pattern color has no component values to write.
        /// </summary>
        internal override int BuildForm(double[] cm, int index)
        {
            // Zero means nothing is written into cm, so the caller's index does not advance for a
            // pattern color.
            return 0;
        }

        public override PDFColor Copy()
        {
            // The copy shares the same color space object rather than cloning it, so a copy still
            // compares equal to its source.
            return new PDFPatternColor(this.ColorSpace as PDFPatternColorSpace);
        }
    }
}
