/*
 * Creates a tiling pattern marked PaintType 2, written after the base constructor sets the common
 * tiling entries.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFUncoloredTilingPattern : PDFTilingPattern
    {
        public PDFUncoloredTilingPattern(double width, double height) :
            base(width, height)
        {
            this.PatternContainer.ContentStreamContainer[Core.PDFNames.PaintType] = new Core.Cos.PDFCosNumber(2d);
        }
    }
}
