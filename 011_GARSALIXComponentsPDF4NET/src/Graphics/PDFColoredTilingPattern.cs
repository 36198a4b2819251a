/*
 * Creates a tiling pattern marked PaintType 1, written after the base constructor sets the common
 * tiling entries.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFColoredTilingPattern : PDFTilingPattern
    {
        public PDFColoredTilingPattern(double width, double height) :
            base(width, height)
        {
            this.PatternContainer.ContentStreamContainer[Core.PDFNames.PaintType] = new Core.Cos.PDFCosNumber(1d);
        }
    }
}
