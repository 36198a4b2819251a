using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Enables the creation of a PDF uncolored tiling pattern
	/// </summary>
	public class PDFUncoloredTilingPattern : PDFTilingPattern
	{
		/// <summary>
		/// Constructs a new instance
		/// </summary>
		/// <param name="width">the width of a single instance of the pattern</param>
		/// <param name="height">the height of a single instance of the pattern</param>
		public PDFUncoloredTilingPattern(double width, double height)
			:base(width, height)
		{
			// PaintType 2 means the tile has no colors of its own. The color is supplied when the
			// pattern is used.
			patternContainer.ContentStreamContainer[PDFNames.PaintType] = new PDFCosNumber(2);
		}
	}
}
