using System.Collections;
using System.Drawing.Drawing2D;
using App.Graphics;
using App.Primitives;
using GARSALIX.Components.PDFEngine.PDFObjects;
using PageModel;
using PathOperations;

namespace App.PdfUtilities
{
	/// <summary>
	/// Glyph outlines of a font file read by FontFileParser: TrueType outlines through the
	/// TrueType glyph loader, CFF outlines through the Type 2 charstring interpreter. Outlines are
	/// in thousandths of an em. A glyph is named by its glyph name or as "CID:n" (one with no name
	/// as "CID:code"): in a CID font n is the CID, through the CIDToGIDMap when one is set; in a
	/// simple font n is the code, looked up in the font's cmaps.
	/// </summary>
	internal class FontFileRasterizer : FontBase
	{
		private FontFileParser fontFile;

		private App.Primitives.CffGlyphSource cffGlyphs;

		private FontDefinition definition;

		private bool symbolic;

		private string[] customEncoding;

		private byte[] cidToGidTable;

		private bool isCidFont;

		internal FontFileRasterizer(FontFileParser fontFile, int flags, PDFDictionary fontDictionary, string fontName, bool embedded)
		{
			this.fontFile = fontFile;
			this.symbolic = (flags & 4) == 4;
			this.outlineCache = new Hashtable();
			this.glyphCache = new Hashtable();
			this.definition = new FontDefinition();
			this.definition.IsEmbedded = embedded;
			this.definition.Flags = flags;
			this.FontName = fontName;
			this.isCidFont = fontDictionary.GetText("/Subtype", "").StartsWith("/CIDFontType");
			if (fontFile.CffOutlines)
			{
				this.cffGlyphs = new App.Primitives.CffGlyphSource(fontFile.CffParser);
			}
		}

		internal override bool IsSymbolicFont
		{
			get { return this.symbolic; }
			set { this.symbolic = value; }
		}

		/// <summary>Glyph names by code that replace the name a caller passes (the font's Differences).</summary>
		internal string[] CustomEncoding
		{
			get { return this.customEncoding; }
			set { this.customEncoding = value; }
		}

		/// <summary>The CIDToGIDMap stream: two bytes, big-endian, per CID.</summary>
		internal byte[] CidToGidTable
		{
			get { return this.cidToGidTable; }
			set { this.cidToGidTable = value; }
		}

		internal override double ScaleFactorX
		{
			get { return this.cffGlyphs != null ? this.cffGlyphs.ScaleFactorX : 0.001; }
		}

		internal override double ScaleFactorY
		{
			get { return this.cffGlyphs != null ? this.cffGlyphs.ScaleFactorY : 0.001; }
		}

		internal override GraphicsPath GetGlyphPath(string glyphName, int code)
		{
			PathBuilder outline = this.GetGlyphOutline(glyphName, code);
			return outline != null ? outline.ToGraphicsPath() : null;
		}

		internal override PathBuilder GetGlyphOutline(string glyphName, int code)
		{
			if (this.customEncoding != null && code >= 0 && code < this.customEncoding.Length && this.customEncoding[code] != null)
			{
				glyphName = this.customEncoding[code];
			}
			glyphName = glyphName ?? "CID:" + code;
			lock (this.outlineCache)
			{
				PathBuilder outline = this.outlineCache[glyphName] as PathBuilder;
				if (outline == null && this.fontFile.TrueType != null)
				{
					outline = this.cffGlyphs != null ? this.cffGlyphs.GetGlyphOutline(glyphName, code) : this.BuildTrueTypeOutline(this.GetGlyphId(glyphName));
					if (outline != null)
					{
						this.outlineCache[glyphName] = outline;
					}
				}
				return outline;
			}
		}

		private int GetGlyphId(string glyphName)
		{
			PdfAppearance.TrueTypeFont trueType = this.fontFile.TrueType;
			int code;
			if (glyphName.StartsWith("CID:") && int.TryParse(glyphName.Substring(4), out code))
			{
				if (this.isCidFont)
				{
					return this.cidToGidTable == null ? code : (2 * code + 1 < this.cidToGidTable.Length ? (this.cidToGidTable[2 * code] << 8) | this.cidToGidTable[2 * code + 1] : 0);
				}
				// A symbolic font maps its codes in a symbol or Mac cmap, often from 0xF000 on;
				// a code no cmap maps is taken as the glyph index.
				CharMap[] charMaps = trueType.CharMaps;
				int glyph;
				for (int i = 0; charMaps != null && i < charMaps.Length; i++)
				{
					if (charMaps[i] != null && (charMaps[i].glyphMap.TryGetValue(code, out glyph) || charMaps[i].glyphMap.TryGetValue(0xF000 + code, out glyph)) && glyph != 0)
					{
						return glyph;
					}
				}
				return code;
			}
			int glyphId = trueType.GetGlyphIdByName(glyphName);
			if (glyphId == 0)
			{
				int unicode = Mivoza.Pdf.Core.Encodings.PdfAdobeGlyphList.LookupGlyphCode(glyphName);
				glyphId = unicode != 0 ? trueType.GetCharacterGlyph(unicode) : 0;
			}
			return glyphId;
		}

		private PathBuilder BuildTrueTypeOutline(int glyphId)
		{
			GlyphOutline glyph = this.fontFile.TrueType.GetGlyph(glyphId, this.definition, 0.0);
			if (glyph == null)
			{
				return null;
			}
			PathBuilder path = new PathBuilder();
			foreach (Contour contour in glyph.Contours)
			{
				for (PathElement element = contour.Start; element != null; element = element.Next)
				{
					double[] p = element.Points;
					switch (element.ItemCommand)
					{
						case 1:
							path.MoveTo(p[0] * 1000.0, p[1] * 1000.0);
							break;
						case 2:
							path.LineTo(p[0] * 1000.0, p[1] * 1000.0);
							break;
						case 3:
							path.CubicTo(p[0] * 1000.0, p[1] * 1000.0, p[2] * 1000.0, p[3] * 1000.0, p[4] * 1000.0, p[5] * 1000.0);
							break;
						case 6:
							path.AddClose();
							break;
					}
				}
			}
			return path;
		}
	}
}
