using System.IO;

namespace CMapMapping
{
	/// <summary>
	/// A loaded font file: the font program read from it.
	/// </summary>
	internal class FontFile
	{
		internal Fonts.Parsing.FontProgram FontFace { get; set; }
	}

	/// <summary>
	/// Loads the font program of a PDF font: the embedded data when given, else a system or
	/// substitute font by name.
	/// </summary>
	internal static class FontFaceFactory
	{
		internal static FontFile LoadFontFile(Stream fontData, string subtype, string fontName, int faceIndex, bool useSystemFonts, bool isCidFont, bool isSymbolic)
		{
			Fonts.Parsing.FontProgram face = Fonts.Parsing.FontProgram.LoadFont(fontData, subtype, fontName, faceIndex, false, useSystemFonts);
			return face == null ? null : new FontFile { FontFace = face };
		}
	}
}
