using App.Primitives;
using PageModel;

namespace Fonts.Parsing
{
	/// <summary>
	/// The members of the font program that each font format supplies (TrueTypeFont, Type3Font).
	/// </summary>
	internal partial class FontProgram
	{
		/// <summary>The character maps of the font; a font without any has none.</summary>
		internal virtual CharMap[] CharMaps
		{
			get { return new CharMap[0]; }
		}

		/// <summary>Builds the outline of one glyph at the given size; the base has no outlines.</summary>
		protected virtual GlyphOutline CreateGlyph(int glyphId, double size)
		{
			return null;
		}
	}
}
