using App.Fonts;
using App.Primitives;
using App.Rendering;
using Compression.Levels;
using Compression.Options;
using Fonts.Parsing;
using PageModel;

namespace PdfAppearance
{
	/// <summary>
	/// A standard (base 14) face. Its built-in glyph programs are absent, so the face reads the
	/// machine's metric-compatible font of that name (fonts-urw-base35) and its widths come from
	/// the standard font metrics.
	/// </summary>
	internal partial class TrueTypeFace : FontProgram
	{
		private SubstituteFont standardFace;

		/// <summary>True for the name of a standard font or of one of its aliases (Arial for Helvetica, ...).</summary>
		internal static bool IsStandardFontName(string fontName)
		{
			return StandardIndex(fontName) >= 0;
		}

		private static int StandardIndex(string fontName)
		{
			string name = "*" + (fontName.StartsWith("/") ? fontName.Substring(1) : fontName) + "*";
			for (int i = 0; i < GlyphListTable.StandardFontPatterns.Length; i++)
			{
				if (("*" + GlyphListTable.StandardFontPatterns[i]).IndexOf(name) != -1)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The widths of the standard font that stands for the named font, for the 256 glyph names,
		/// as (first code, last code, width) triples.
		/// </summary>
		internal static int[] GetStandardFontWidths(string baseFont, string[] charNames)
		{
			OptionFlags options;
			string name = baseFont.StartsWith("/") ? baseFont.Substring(1) : baseFont;
			int index = System.Array.IndexOf(GlyphListTable.StandardFontFiles, GlyphListTable.FindSubstituteFont(name, 0, "", out options));
			double[] widths = GlyphListTable.GetStandardWidths(index, charNames ?? GlyphListTable.GetEncodingNames(EncodingKind.Standard));
			int[] metrics = new int[3 * widths.Length];
			for (int code = 0; code < widths.Length; code++)
			{
				metrics[3 * code] = code;
				metrics[3 * code + 1] = code;
				metrics[3 * code + 2] = (int)widths[code];
			}
			return metrics;
		}

		/// <summary>Loads the standard face; Symbol and ZapfDingbats are symbolic (flag bit 3).</summary>
		internal void LoadStandardFace(string fontName)
		{
			int index = StandardIndex(fontName);
			string standardName = GlyphListTable.StandardFontPatterns[index].Split('*')[0];
			this.FamilyName = standardName.Split('-')[0];
			this.FaceFlags = index >= 12 ? 4 : 0;
			this.standardFace = new SubstituteFont();
			this.standardFace.LoadStandardFont(fontName);
			this.UnitsPerEm = this.standardFace.UnitsPerEm;
			this.NumberOfGlyphs = this.standardFace.NumberOfGlyphs;
			this.Bbox = this.standardFace.Bbox;
			this.fontType = this.standardFace.FaceType;
		}

		internal override CharMap[] CharMaps
		{
			get { return this.standardFace != null ? this.standardFace.CharMaps : base.CharMaps; }
		}

		internal override CharMap DefaultEncoding
		{
			get { return this.standardFace != null ? this.standardFace.DefaultEncoding : base.DefaultEncoding; }
			set
			{
				if (this.standardFace != null)
				{
					this.standardFace.DefaultEncoding = value;
				}
				base.DefaultEncoding = value;
			}
		}

		internal override string[] CharNames
		{
			get { return this.standardFace != null ? this.standardFace.CharNames : base.CharNames; }
			set
			{
				if (this.standardFace != null)
				{
					this.standardFace.CharNames = value;
				}
				base.CharNames = value;
			}
		}

		internal override int GetGlyphIdByName(string glyphName)
		{
			return this.standardFace != null ? this.standardFace.GetGlyphIdByName(glyphName) : 0;
		}

		internal override int LookupCharCode(int charCode)
		{
			return this.standardFace != null ? this.standardFace.LookupCharCode(charCode) : 0;
		}

		protected override GlyphOutline CreateGlyph(int glyphId, double size)
		{
			return this.standardFace != null ? this.standardFace.GetGlyph(glyphId, this.Font, size) : null;
		}
	}
}
