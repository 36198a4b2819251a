using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Exceptions;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents the pattern color space.
    /// </summary>
    public class PDFPatternColorSpace : PDFColorSpace
    {
        /// <summary>
        /// Set only by the public constructor; a space built from an existing array leaves it null.
        /// </summary>
        private PDFPattern pattern;

        /// <summary>
        /// Initializes a new instance of the PDFPatternColorSpace class.
        /// </summary>
        public PDFPatternColorSpace(PDFPattern pattern)
            : base(new PDFCosArray())
        {
            this.pattern = pattern;
            this.type = PDFColorSpaceType.Pattern;
            this.strokeOperator = PDFOperator.StrokeColorSpace;
            this.fillOperator = PDFOperator.FillColorSpace;

            // The order is significant: Pattern must come first, with DeviceRGB after it as the
            // underlying space of the array.
            this.CosArray.Add(PDFNames.Pattern);
            this.CosArray.Add(PDFNames.DeviceRGB);
        }

        /// <summary>
        /// Initializes a new instance of the PDFPatternColorSpace class.
        /// </summary>
        internal PDFPatternColorSpace(PDFCosArray cosArray)
            : base(cosArray)
        {
            // The pattern stays null here, so Pattern returns null for a space read from an
            // existing array.
            this.type = PDFColorSpaceType.Pattern;
            this.strokeOperator = PDFOperator.StrokeColorSpace;
            this.fillOperator = PDFOperator.FillColorSpace;
        }

        internal PDFCosArray CosArray
        {
            // Returns null if the underlying object is not an array.
            get { return (this.cosObject as PDFCosArray); }
        }

        /// <summary>
        /// Gets the pattern used by this color space.
        /// </summary>
        public PDFPattern Pattern
        {
            get { return pattern; }
        }

        /// <summary>
        /// Creates a color in this color space.
        /// </summary>
        internal override PDFColor CreateColor(double[] flags)
        {
            // The flags are ignored because a pattern color has no component values; every color
            // from this space is tied only to the space itself.
            return new PDFPatternColor(this);
        }
    }
}
