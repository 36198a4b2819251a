using System.Collections.Generic;

namespace PageModel
{
	/// <summary>
	/// One subtable of a TrueType 'cmap': its platform and encoding ids, where it starts, its
	/// format and language, and the character code to glyph index map read from it.
	/// </summary>
	internal class CharMap
	{
		internal ushort platformId;

		internal ushort encodingId;

		internal int offset;

		internal Mivoza.Pdf.Core.Encodings.PdfFontEncoding encoding;

		internal ushort format;

		internal ushort language;

		internal Dictionary<int, int> glyphMap = new Dictionary<int, int>();
	}
}
