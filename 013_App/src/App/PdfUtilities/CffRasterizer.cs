using GARSALIX.Components.PDFEngine.PDFObjects;

namespace App.PdfUtilities
{
	/// <summary>
	/// The rasterizer of an OpenType font program (FontFile3 /OpenType): the glyphs of its CFF
	/// outlines, or of its TrueType outlines when it has no CFF table.
	/// </summary>
	internal class CffRasterizer : FontFileRasterizer
	{
		internal CffRasterizer(FontFileParser fontFile, int flags, PDFDictionary fontDictionary, string fontName, bool embedded) : base(fontFile, flags, fontDictionary, fontName, embedded)
		{
		}
	}
}
