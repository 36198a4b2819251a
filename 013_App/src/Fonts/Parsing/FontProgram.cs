/*
 * Represents a loaded font program and chooses how to load one: LoadFont picks a concrete parser
 * from the stream's leading bytes, the PDF font subtype and the font name, and returns it as this
 * base type. Shared metrics such as units per em, ascender, bounding box and the default char map
 * sit in fields behind read/write properties that the loaders fill in. Character codes become
 * glyph ids through GetCharacterGlyph and LookupCharCode, using the default char map that
 * SelectBestCharMap picks from CharMaps. GetGlyph then turns a glyph id into a cached outline.
 * Until a default char map is set, the base lookup maps every code to 0.
 */
using App.Graphics;
using App.Primitives;
using App.Rendering;
using Compression.Filters;
using Compression.Levels;
using PageModel;
using PathOperations;
using PdfAppearance;
using PdfGrayColors;
using Mivoza.Pdf.Core.Encodings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Fonts.Parsing
{
	internal partial class FontProgram
	{
		private FontDefinition font;

		protected FilterKind fontType;

		private int faceCount;

		private int faceIndex;

		private int faceFlags;

		private int styleFlags;

		private int glyphCount;

		private string familyName;

		private string styleName;

		private int fixedSizeCount;

		protected CharMap defaultCharMap;

		protected string[] charNameTable;

		protected BoundingBox boundingBox;

		protected ushort emUnits;

		protected short fontAscender;

		protected short fontDescender;

		protected short fontHeight;

		protected short fontMaxAdvanceWidth;

		protected short fontMaxAdvanceHeight;

		protected short fontUnderlinePosition;

		protected short fontUnderlineThickness;

		protected App.Primitives.AffineMatrix transformMatrix;

		/// <summary>
		/// Outlines keyed by glyph id alone. It is created in the constructor, and GetGlyph depends
		/// on it never being null.
		/// </summary>
		private Dictionary<int, GlyphOutline> glyphCache;

		internal FontDefinition Font
		{
			get
			{
				return this.font;
			}
		}

		internal FilterKind Type
		{
			get
			{
				return this.fontType;
			}
		}

		internal int NumberOfFaces
		{
			get
			{
				return this.faceCount;
			}
			set
			{
				this.faceCount = value;
			}
		}

		internal int FaceIndex
		{
			get
			{
				return this.faceIndex;
			}
			set
			{
				this.faceIndex = value;
			}
		}

		internal int FaceFlags
		{
			get
			{
				return this.faceFlags;
			}
			set
			{
				this.faceFlags = value;
			}
		}

		internal int StyleFlags
		{
			get
			{
				return this.styleFlags;
			}
			set
			{
				this.styleFlags = value;
			}
		}

		internal int NumberOfGlyphs
		{
			get
			{
				return this.glyphCount;
			}
			set
			{
				this.glyphCount = value;
			}
		}

		internal string FamilyName
		{
			get
			{
				return this.familyName;
			}
			set
			{
				this.familyName = value;
			}
		}

		internal string StyleName
		{
			get
			{
				return this.styleName;
			}
			set
			{
				this.styleName = value;
			}
		}

		internal int NumberOfFixedSizes
		{
			get
			{
				return this.fixedSizeCount;
			}
			set
			{
				this.fixedSizeCount = value;
			}
		}

		internal virtual CharMap DefaultEncoding
		{
			get
			{
				return this.defaultCharMap;
			}
			set
			{
				this.defaultCharMap = value;
			}
		}

		internal virtual string[] CharNames
		{
			get
			{
				return this.charNameTable;
			}
			set
			{
				this.charNameTable = value;
			}
		}

		internal BoundingBox Bbox
		{
			get
			{
				return this.boundingBox;
			}
			set
			{
				this.boundingBox = value;
			}
		}

		internal ushort UnitsPerEm
		{
			get
			{
				return this.emUnits;
			}
			set
			{
				this.emUnits = value;
			}
		}

		internal short Ascender
		{
			get
			{
				return this.fontAscender;
			}
			set
			{
				this.fontAscender = value;
			}
		}

		internal short Descender
		{
			get
			{
				return this.fontDescender;
			}
			set
			{
				this.fontDescender = value;
			}
		}

		internal short Height
		{
			get
			{
				return this.fontHeight;
			}
			set
			{
				this.fontHeight = value;
			}
		}

		internal short MaxAdvanceWidth
		{
			get
			{
				return this.fontMaxAdvanceWidth;
			}
			set
			{
				this.fontMaxAdvanceWidth = value;
			}
		}

		internal short MaxAdvanceHeight
		{
			get
			{
				return this.fontMaxAdvanceHeight;
			}
			set
			{
				this.fontMaxAdvanceHeight = value;
			}
		}

		internal short UnderlinePosition
		{
			get
			{
				return this.fontUnderlinePosition;
			}
			set
			{
				this.fontUnderlinePosition = value;
			}
		}

		internal short UnderlineThickness
		{
			get
			{
				return this.fontUnderlineThickness;
			}
			set
			{
				this.fontUnderlineThickness = value;
			}
		}

		internal App.Primitives.AffineMatrix TransformMatrix
		{
			get
			{
				return this.transformMatrix;
			}
			set
			{
				this.transformMatrix = value;
			}
		}

		/// <summary>
		/// With a stream, the content decides the parser first and the subtype second. Without one,
		/// the result is a Type3 shell, a standard face, or a substitute looked up by name. Each
		/// probe reads from the stream, so the saved position is restored before every further
		/// probe or parse.
		/// </summary>
		internal static FontProgram LoadFont(Stream fontStream, string fontSubtype, string fontName, int faceNumber, bool forceSubstitute, bool useSystemFonts)
		{
			FontProgram result;
			if (fontStream != null)
			{
				long position = fontStream.Position;
				if (TrueTypeFont.IsSfntSignature(fontStream))
				{
					fontStream.Position = position;
					TrueTypeFont trueTypeFont = new TrueTypeFont();
					// A non-null return is a CFF program found inside the sfnt container. That
					// program is parsed as a CffFont, which is returned in place of the TrueType
					// object.
					byte[] cffData = trueTypeFont.LoadFace(fontStream, faceNumber);
					if (cffData == null)
					{
						result = trueTypeFont;
					}
					else
					{
						MemoryStream cffStream = new MemoryStream(cffData);
						CffFont embeddedCffFont = new CffFont();
						embeddedCffFont.LoadCffProgram(cffStream, true);
						result = embeddedCffFont;
					}
				}
				else
				{
					fontStream.Position = position;
					if (Type1Font.IsType1Header(fontStream))
					{
						fontStream.Position = position;
						Type1Font type1Font = new Type1Font();
						type1Font.ParseFontData(fontStream);
						result = type1Font;
					}
					else if (fontSubtype == "/CIDFontType0C" || fontSubtype == "/Type1C" || fontSubtype == "/OpenType")
					{
						fontStream.Position = position;
						CffFont cffFont = new CffFont();
						cffFont.LoadCffProgram(fontStream, true);
						result = cffFont;
					}
					else if (fontSubtype == "/CIDFontType0")
					{
						fontStream.Position = position;
						Type1Font cidType1Font = new Type1Font();
						cidType1Font.ParseFontData(fontStream);
						result = cidType1Font;
					}
					else
					{
						// The stream is not recognised and the subtype is not handled, so its
						// bytes are ignored and a font is chosen by name alone.
						SubstituteFont substituteFont = new SubstituteFont();
						substituteFont.LoadStandardFont(fontName);
						result = substituteFont;
					}
				}
			}
			else if (fontSubtype == "/Type3")
			{
				result = new Type3Font();
			}
			else if (TrueTypeFace.IsStandardFontName(fontName) && !forceSubstitute && fontSubtype != "/TrueType" && useSystemFonts)
			{
				TrueTypeFace systemFace = new TrueTypeFace();
				systemFace.LoadStandardFace(fontName);
				result = systemFace;
			}
			else
			{
				SubstituteFont fallbackFont = new SubstituteFont();
				fallbackFont.LoadStandardFont(fontName);
				result = fallbackFont;
			}
			return result;
		}

		/// <summary>
		/// The base version returns 0, the same value the lookups use for "not found".
		/// </summary>
		internal virtual int GetGlyphIdByName(string glyphName)
		{
			return 0;
		}

		/// <summary>
		/// Tries the raw code first, then the code offset by 61440 (0xF000), so code 65 is retried
		/// as 61505. The code 8943 alone gets a third try as 8230. A result of 0 means every
		/// attempt missed.
		/// </summary>
		internal int GetCharacterGlyph(int charCode)
		{
			int num = this.LookupCharCode(charCode);
			if (num == 0)
			{
				num = this.LookupCharCode(61440 + charCode);
			}
			if (num == 0 && charCode == 8943)
			{
				num = this.LookupCharCode(8230);
			}
			return num;
		}

		internal virtual int LookupCharCode(int charCode)
		{
			int result;
			// The code is cast to ushort, so values above 65535 wrap. For example, 65601 is looked
			// up as 65.
			if (this.defaultCharMap != null && this.defaultCharMap.glyphMap.ContainsKey((ushort)charCode))
			{
				result = this.defaultCharMap.glyphMap[((ushort)charCode)];
			}
			else
			{
				result = 0;
			}
			return result;
		}

		internal GlyphOutline GetGlyph(int glyphId, FontDefinition fontDefinition, double size)
		{
			// The font definition is recorded on every call, including cache hits.
			this.font = fontDefinition;
			GlyphOutline result;
			// The size is not part of the cache key. The outline created for the first size
			// requested is the one returned for every later size of that glyph.
			if (this.glyphCache.ContainsKey(glyphId))
			{
				result = this.glyphCache[glyphId];
			}
			else
			{
				GlyphOutline outline = this.CreateGlyph(glyphId, size);
				this.glyphCache[glyphId] = outline;
				result = outline;
			}
			return result;
		}

		/// <summary>
		/// Scans CharMaps from last to first, so a later entry wins over an earlier one that also
		/// matches. The first pass accepts only non-empty Unicode maps with platform/encoding pair
		/// (3,10) or (0,4). The second pass accepts any non-empty Unicode map. If neither pass
		/// matches, or CharMaps is null, defaultCharMap keeps whatever value it had.
		/// </summary>
		internal void SelectBestCharMap()
		{
			if (this.CharMaps != null)
			{
				for (int i = this.CharMaps.Length - 1; i >= 0; i--)
				{
					if (this.CharMaps[i] != null && this.CharMaps[i].encoding == PdfFontEncoding.Unicode && ((this.CharMaps[i].platformId == 3 && this.CharMaps[i].encodingId == 10) || (this.CharMaps[i].platformId == 0 && this.CharMaps[i].encodingId == 4)) && this.CharMaps[i].glyphMap.Count > 0)
					{
						this.defaultCharMap = this.CharMaps[i];
						return;
					}
				}
				for (int i = this.CharMaps.Length - 1; i >= 0; i--)
				{
					if (this.CharMaps[i] != null && this.CharMaps[i].encoding == PdfFontEncoding.Unicode && this.CharMaps[i].glyphMap.Count > 0)
					{
						this.defaultCharMap = this.CharMaps[i];
						return;
					}
				}
			}
		}

		internal FontProgram()
		{
			this.glyphCache = new Dictionary<int, GlyphOutline>();
		}
	}
}
