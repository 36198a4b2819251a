using System.IO;
using App.Fonts;
using Compression.Options;
using PdfAppearance;

namespace App.PdfUtilities
{
	/// <summary>
	/// A TrueType or OpenType font file (an embedded FontFile2 or OpenType FontFile3, or a font of
	/// the machine's font folders found by name): its TrueType tables and, for OpenType, its CFF
	/// outlines.
	/// </summary>
	internal class FontFileParser
	{
		private Stream stream;

		private string fontName;

		private TrueTypeFont trueType;

		private FontProgram cffParser;

		internal FontFileParser(Stream stream, string fontName) : this(stream, fontName, OptionFlags.None)
		{
		}

		/// <summary>With no stream, the font file of that name is taken from the machine's font folders.</summary>
		internal FontFileParser(Stream stream, string fontName, OptionFlags options)
		{
			this.stream = stream;
			this.fontName = fontName;
		}

		internal bool CffOutlines
		{
			get { return this.cffParser != null; }
		}

		internal FontProgram CffParser
		{
			get { return this.cffParser; }
		}

		internal TrueTypeFont TrueType
		{
			get { return this.trueType; }
		}

		/// <summary>False when there is no font file or it is no TrueType/OpenType file.</summary>
		internal bool Read()
		{
			Stream source = this.stream ?? GlyphListTable.GetStandardFontStream(this.fontName, 0);
			if (source == null)
			{
				return false;
			}
			MemoryStream data = new MemoryStream();
			source.CopyTo(data);
			if (this.stream == null)
			{
				source.Close();
			}
			data.Position = 0;
			if (!TrueTypeFont.IsSfntSignature(data))
			{
				return false;
			}
			data.Position = 0;
			this.trueType = new TrueTypeFont();
			byte[] cffData = this.trueType.LoadFace(data, 0, true);
			if (cffData != null)
			{
				this.cffParser = new FontProgram(new MemoryStream(cffData), 1000.0);
				this.cffParser.Read();
			}
			return true;
		}

		/// <summary>The glyph of a Unicode character, -1 when the font has none.</summary>
		internal int GetUnicodeGlyph(char character)
		{
			int glyph = this.trueType.GetCharacterGlyph(character);
			return glyph == 0 ? -1 : glyph;
		}

		/// <summary>The advance width of a glyph in thousandths of an em; glyphs past the metrics take the last one.</summary>
		internal double GetGlyphWidth(int glyphIndex)
		{
			ushort[] widths = this.trueType.HmtxTable.scaledAdvanceWidths;
			return widths.Length == 0 ? 0.0 : widths[glyphIndex < widths.Length ? glyphIndex : widths.Length - 1];
		}
	}
}
