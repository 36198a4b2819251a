using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Enables the creation of a PDF colored tiling pattern
	/// </summary>
	public class PDFColoredTilingPattern : PDFTilingPattern
	{
		/// <summary>
		/// Constructs a new instance
		/// </summary>
		/// <param name="width">the width of a single instance of the pattern</param>
		/// <param name="height">the height of a single instance of the pattern</param>
		public PDFColoredTilingPattern(double width, double height)
			:base(width, height)
		{
			// PaintType 1 means the pattern content supplies its own colors.
			patternContainer.ContentStreamContainer[PDFNames.PaintType] = new PDFCosNumber(1);
		}
	}
}
