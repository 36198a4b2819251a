using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a PDF pattern color.
	/// </summary>
	public class PDFPatternColor : PDFColor
	{
		/// <summary>
		/// Initializes a new instance of PDFPatternColor class using the
		/// given color space.
		/// </summary>
		/// <param name="colorSpace">The pattern color space used.</param>
        public PDFPatternColor(PDFPatternColorSpace colorSpace)
            : base(colorSpace)
		{
		}

        /// <summary>
        /// Returns true if both objects are the same, false otherwise.
        /// </summary>
        /// <param name="obj">The PDF object to compare with.</param>
        /// <returns>True if both objects are the same, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Any object that is not a PDFPatternColor, null included, is unequal.
            PDFPatternColor col = obj as PDFPatternColor;
            if (col == null)
                return false;

            // Equality depends only on the color space, compared with the != operator. Two colors
            // built on the same color space object are equal.
            if (ColorSpace != col.ColorSpace)
                return false;
            return true;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current System.Object.</returns>
        public override int GetHashCode()
        {
            // Equal colors must hash alike, so any change to what Equals compares needs a matching
            // change here.
            return base.GetHashCode();
        }

        /// <summary>
        /// Nothing is written into components, and the method reports 0.
        /// </summary>
        internal override int IncreaseDirectory(double[] components, int index)
        {
            return 0;
        }

        /// <summary>
        /// Makes a deep copy of an object.
        /// </summary>
        /// <returns>The copy object.</returns>
        public override PDFColor Copy()
        {
            // The new color gets the same color space object, not a copy of it, so the copy and
            // the original stay equal under Equals.
            return new PDFPatternColor(ColorSpace as PDFPatternColorSpace);
        }
	}
}
