using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a pattern color space.
	/// </summary>
	public class PDFPatternColorSpace : PDFColorSpace
    {
        private PDFPattern pattern;

        /// <summary>
		/// Initializes a new PDFPatternColorSpace instance by using the specified pattern.
		/// </summary>
		/// <param name="pattern">The PDF pattern to be used.</param>
        public PDFPatternColorSpace(PDFPattern pattern)
            : base(new PDFCosArray())
		{
            // The pattern is kept only through this constructor. The array-based constructor
            // leaves it null.
            this.pattern = pattern;
            type = PDFColorSpaceType.Pattern;
            // A pattern is selected with SCN and scn, not SC and sc, because it is set by name
            // rather than by numbers alone.
            strokeOperator = "SCN";
            fillOperator = "scn";
            // The array is built as [/Pattern /DeviceRGB]. The family name must come first,
            // followed by the space for the pattern's own color values.
            CloseComponent.Add(PDFNames.Pattern);
            CloseComponent.Add(PDFNames.DeviceRGB);
		}

        /// <summary>
        /// The given array is kept as it is, and no entries are added to it.
        /// </summary>
        internal PDFPatternColorSpace(PDFCosArray cosArray)
            : base(cosArray)
        {
            type = PDFColorSpaceType.Pattern;
            strokeOperator = "SCN";
            fillOperator = "scn";
        }

        /// <summary>
        /// This is null if SplitSymbol is not a PDFCosArray.
        /// </summary>
        internal PDFCosArray CloseComponent
        {
            get
            {
                return SplitSymbol as PDFCosArray;
            }
        }

        /// <summary>
        /// returns a pattern object
        /// </summary>
        public PDFPattern Pattern
        {
            get
            {
                return pattern;
            }
        }

        /// <summary>
        /// The component values are ignored. The result is always a pattern color on this color
        /// space.
        /// </summary>
        internal override PDFColor CleanProject(double[] components)
        {
            return new PDFPatternColor(this);
        }
    }
}
