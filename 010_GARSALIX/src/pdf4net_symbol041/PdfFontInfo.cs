/*
 * Builds a font-metrics and character-mapping record from a PDF font dictionary, then uses it to
 * decode string operands into glyphs and to measure and wrap text. FromDictionary fills the record
 * in stages: defaults, base font name, encoding and differences, descriptor or built-in metrics,
 * simple or CID widths, and finally the ToUnicode or fallback display tables; for a Type0 font it
 * recurses into the first descendant. GetGlyphs reads the encoding, the glyph-name array and the
 * parsed ToUnicode map set there. SplitLines calls GetLineLength, which calls MeasureString and
 * GetCharWidth, so wrapping depends on Widths, CidWidths, DefaultWidth and IsComposite having been
 * filled first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Cos;
using GARSALIX.Components.PDF4NET.Text;
using pdf4net_symbol07;
using pdf4net_symbol08;

namespace pdf4net_symbol041
{
	/// <summary>
	/// Mutable record: every property is a plain settable field, and the instance methods read
	/// whatever FromDictionary or a caller left there.
	/// </summary>
	internal class PdfFontInfo
	{
		private string baseFont;

		private string fontName;

		/// <summary>
		/// Indexed by single-byte character code 0 to 255, in units per 1000 of font size;
		/// GetCharWidth reads it only for non-composite fonts.
		/// </summary>
		private double[] widths;

		private string[] mappings;

		private string[] encoding;

		private pdf4net_symbol051 fontEncoding;

		private bool isComposite;

		/// <summary>
		/// Keys are "CID:" followed by the decimal code, the same form GetCharWidth builds; null
		/// means no /W table was read.
		/// </summary>
		private Dictionary<string, double> cidWidths;

		private double capHeight;

		private double missingWidth;

		private double defaultWidth;

		private double ascent;

		private double descent;

		private double[] fontBBox;

		private string[] ansiDisplayCharset;

		private global::pdf4net_symbol031.pdf4net_symbol00 unicodeDisplayCharset;

		private int firstChar;

		private int lastChar;

		private byte[] cidToGidMap;

		internal PdfFontInfo()
		{
		}

		internal string BaseFont
		{
			get
			{
				return baseFont;
			}
			set
			{
				baseFont = value;
			}
		}

		internal string FontName
		{
			get
			{
				return fontName;
			}
			set
			{
				fontName = value;
			}
		}

		internal double[] Widths
		{
			get
			{
				return widths;
			}
			set
			{
				widths = value;
			}
		}

		internal string[] Mappings
		{
			get
			{
				return mappings;
			}
			set
			{
				mappings = value;
			}
		}

		internal string[] Encoding
		{
			get
			{
				return encoding;
			}
			set
			{
				encoding = value;
			}
		}

		internal pdf4net_symbol051 FontEncoding
		{
			get
			{
				return fontEncoding;
			}
			set
			{
				fontEncoding = value;
			}
		}

		internal bool IsComposite
		{
			get
			{
				return isComposite;
			}
			set
			{
				isComposite = value;
			}
		}

		internal Dictionary<string, double> CidWidths
		{
			get
			{
				return cidWidths;
			}
			set
			{
				cidWidths = value;
			}
		}

		/// <summary>
		/// A stored zero falls back to Ascent, so a descriptor without /CapHeight but with Ascent
		/// 718 reports 718.
		/// </summary>
		internal double CapHeight
		{
			get
			{
				if (capHeight != 0.0)
				{
					return capHeight;
				}
				return ascent;
			}
			set
			{
				capHeight = value;
			}
		}

		internal double MissingWidth
		{
			get
			{
				return missingWidth;
			}
			set
			{
				missingWidth = value;
			}
		}

		internal double DefaultWidth
		{
			get
			{
				return defaultWidth;
			}
			set
			{
				defaultWidth = value;
			}
		}

		internal double Ascent
		{
			get
			{
				return ascent;
			}
			set
			{
				ascent = value;
			}
		}

		internal double Descent
		{
			get
			{
				return descent;
			}
			set
			{
				descent = value;
			}
		}

		internal double[] FontBBox
		{
			get
			{
				return fontBBox;
			}
			set
			{
				fontBBox = value;
			}
		}

		internal string[] AnsiDisplayCharset
		{
			get
			{
				return ansiDisplayCharset;
			}
			set
			{
				ansiDisplayCharset = value;
			}
		}

		internal global::pdf4net_symbol031.pdf4net_symbol00 UnicodeDisplayCharset
		{
			get
			{
				return unicodeDisplayCharset;
			}
			set
			{
				unicodeDisplayCharset = value;
			}
		}

		internal int FirstChar
		{
			get
			{
				return firstChar;
			}
			set
			{
				firstChar = value;
			}
		}

		internal int LastChar
		{
			get
			{
				return lastChar;
			}
			set
			{
				lastChar = value;
			}
		}

		internal byte[] CidToGidMap
		{
			get
			{
				return cidToGidMap;
			}
			set
			{
				cidToGidMap = value;
			}
		}

		/// <summary>
		/// Wraps the two-argument overload and turns any exception into a null result; the Type0
		/// branch below calls this overload for the descendant font.
		/// </summary>
		internal static PdfFontInfo FromDictionary(GARSALIX.Components.PDF4NET.Cos.PDFDictionary fontDictionary)
		{
			try
			{
				return FromDictionary(fontDictionary, throwException: false);
			}
			catch
			{
				return null;
			}
		}

		internal static PdfFontInfo FromDictionary(PDFDictionary fontDictionary, bool throwException)
		{
			Dictionary<string, double> cidWidthTable = null;
			byte[] cidToGidData = null;
			// These defaults remain when the dictionary lacks the keys: 256 widths of 750,
			// Helvetica and StandardEncoding.
			PdfFontInfo font = new PdfFontInfo();
			font.Widths = new double[256];
			for (int i = 0; i < font.Widths.Length; i++)
			{
				font.Widths[i] = 750.0;
			}
			font.FontName = "Helvetica";
			font.FontEncoding = pdf4net_symbol051.StandardEncoding;
			string baseFontName = fontDictionary.pdf4net_symbol01("/BaseFont", "");
			if (baseFontName.Length > 0)
			{
				// The name's first character is dropped before conversion; FontName keeps the
				// result with any subset prefix intact.
				font.FontName = GARSALIX.Components.PDF4NET.pdf4net_symbol04.pdf4net_symbol02(baseFontName.Substring(1));
				font.BaseFont = font.FontName;
				// BaseFont drops everything through the first plus sign, so ABCDEF+Arial becomes
				// Arial while FontName still holds the prefix.
				int subsetSeparator = font.BaseFont.IndexOf("+");
				if (subsetSeparator != -1)
				{
					font.BaseFont = font.BaseFont.Substring(subsetSeparator + 1);
				}
			}
			string differences = "";
			string encodingName = "";
			// /Encoding may be a bare name or a dictionary; a dictionary without /BaseEncoding
			// falls back to StandardEncoding, and its /Differences entry is kept as text until the
			// glyph names are known.
			if (fontDictionary["/Encoding"] != null)
			{
				if (fontDictionary["/Encoding"] as PDFName != null)
				{
					encodingName = fontDictionary.pdf4net_symbol01("/Encoding", "");
					font.FontEncoding = pdf4net_symbol021.pdf4net_symbol00(encodingName);
				}
				else
				{
					GARSALIX.Components.PDF4NET.Cos.PDFDictionary encodingDictionary = fontDictionary.pdf4net_symbol01("/Encoding", (GARSALIX.Components.PDF4NET.Cos.PDFDictionary)null);
					if (encodingDictionary != null)
					{
						encodingName = encodingDictionary.pdf4net_symbol01("/BaseEncoding", "");
						font.FontEncoding = pdf4net_symbol021.pdf4net_symbol00((encodingName == "") ? "/StandardEncoding" : encodingName);
						differences = encodingDictionary.pdf4net_symbol01("/Differences", "");
					}
				}
			}
			// Glyph names per code come from the chosen encoding here; Differences are merged only
			// after the Type0 branch.
			string[] glyphNames = pdf4net_symbol021.pdf4net_symbol00(font.FontEncoding);
			string subtype = fontDictionary.pdf4net_symbol01("/Subtype", "");
			subtype = ((subtype.Length > 0) ? subtype.Substring(1) : "");
			int standardFontIndex = -1;
			if (subtype == "Type1" || subtype == "CIDFontType0")
			{
				if (fontDictionary["/FontDescriptor"] != null)
				{
					PDFDictionary descriptor = fontDictionary.pdf4net_symbol01("/FontDescriptor", (PDFDictionary)null);
					font.Ascent = descriptor.pdf4net_symbol01("/Ascent", 0.0);
					font.Descent = descriptor.pdf4net_symbol01("/Descent", 0.0);
					font.CapHeight = descriptor.pdf4net_symbol01("/CapHeight", 0.0);
					font.MissingWidth = descriptor.pdf4net_symbol01("/MissingWidth", 0.0);
					GARSALIX.Components.PDF4NET.Cos.PDFArray bbox = descriptor.pdf4net_symbol01("/FontBBox", (GARSALIX.Components.PDF4NET.Cos.PDFArray)null);
					// A missing /FontBBox becomes four zeros, so FontBBox is set whenever a
					// descriptor exists.
					if (bbox == null)
					{
						double[] emptyBox = new double[4];
						bbox = new GARSALIX.Components.PDF4NET.Cos.PDFArray(emptyBox);
					}
					font.FontBBox = bbox.eic();
					int flags = descriptor.pdf4net_symbol01("/Flags", 0);
				}
				else
				{
					// Without a descriptor, the built-in font table is searched for an entry
					// containing FontName followed by an asterisk; a hit supplies ascent, descent
					// and cap height here and the widths further down.
					for (int j = 0; j < pdf4net_symbol061.pdf4net_symbol01.Length; j++)
					{
						if (pdf4net_symbol061.pdf4net_symbol01[j].IndexOf(font.FontName + "*") != -1)
						{
							standardFontIndex = j;
							break;
						}
					}
					if (standardFontIndex >= 0)
					{
						font.Ascent = pdf4net_symbol061.xr[standardFontIndex];
						font.Descent = pdf4net_symbol061.xs[standardFontIndex];
						font.CapHeight = pdf4net_symbol061.pdf4net_symbol02[standardFontIndex];
					}
				}
			}
			if (subtype == "TrueType" || subtype == "CIDFontType2")
			{
				if (fontDictionary["/FontDescriptor"] != null)
				{
					PDFDictionary trueTypeDescriptor = fontDictionary.pdf4net_symbol01("/FontDescriptor", (PDFDictionary)null);
					font.Ascent = trueTypeDescriptor.pdf4net_symbol01("/Ascent", 0.0);
					font.Descent = trueTypeDescriptor.pdf4net_symbol01("/Descent", 0.0);
					font.CapHeight = trueTypeDescriptor.pdf4net_symbol01("/CapHeight", 0.0);
					font.MissingWidth = trueTypeDescriptor.pdf4net_symbol01("/MissingWidth", 0.0);
					GARSALIX.Components.PDF4NET.Cos.PDFArray trueTypeBBox = trueTypeDescriptor.pdf4net_symbol01("/FontBBox", (GARSALIX.Components.PDF4NET.Cos.PDFArray)null);
					if (trueTypeBBox == null)
					{
						double[] emptyTrueTypeBox = new double[4];
						trueTypeBBox = new GARSALIX.Components.PDF4NET.Cos.PDFArray(emptyTrueTypeBox);
					}
					font.FontBBox = trueTypeBBox.eic();
					int trueTypeFlags = trueTypeDescriptor.pdf4net_symbol01("/Flags", 0);
				}
			}
			// A Type0 font's metrics come from its first descendant, which may be an indirect
			// object or a direct dictionary. The whole record is replaced by the descendant's and
			// the parent's encoding is put back, so later steps in this call write into the
			// descendant's record.
			if (subtype == "Type0" && fontDictionary["/DescendantFonts"] != null)
			{
				PDFArray descendantFonts = fontDictionary["/DescendantFonts"] as PDFArray;
				PDFDictionary descendantDictionary = null;
				PDFCosObject descendantObject = descendantFonts.pdf4net_symbol01(0) as PDFCosObject;
				if (descendantObject != null)
				{
					descendantDictionary = descendantObject.Dictionary;
				}
				if (descendantDictionary == null)
				{
					descendantDictionary = (descendantFonts.pdf4net_symbol01(0) as PDFDictionary);
				}
				pdf4net_symbol051 parentEncoding = font.FontEncoding;
				font = FromDictionary(descendantDictionary);
				font.FontEncoding = parentEncoding;
			}
			// The /Differences text is tokenized and merged into the glyph-name array before
			// widths and mappings are derived from it.
			if (differences.Length > 0)
			{
				ArrayList differenceItems = pdf4net_symbol001.ejq(System.Text.Encoding.ASCII.GetBytes(differences));
				glyphNames = pdf4net_symbol021.pdf4net_symbol00(glyphNames, differenceItems);
			}
			// Built-in widths are looked up per glyph name, so they follow the final encoding; a
			// /Widths array read below still replaces them.
			if (standardFontIndex >= 0)
			{
				font.Widths = pdf4net_symbol061.pdf4net_symbol00(standardFontIndex, glyphNames);
			}
			string[] characterMappings = pdf4net_symbol021.pdf4net_symbol00(glyphNames);
			// CID fonts take /DW, or 1000 when absent, as the width for any CID the /W table
			// leaves out.
			if (subtype == "CIDFontType0")
			{
				font.DefaultWidth = fontDictionary.pdf4net_symbol01("/DW", 1000.0);
				if (fontDictionary["/W"] != null)
				{
					cidWidthTable = pdf4net_symbol021.pdf4net_symbol00(fontDictionary["/W"].ToString(), font.DefaultWidth);
				}
			}
			else if (subtype == "CIDFontType2")
			{
				font.DefaultWidth = fontDictionary.pdf4net_symbol01("/DW", 1000.0);
				if (fontDictionary["/W"] != null)
				{
					cidWidthTable = pdf4net_symbol021.pdf4net_symbol00(fontDictionary["/W"].ToString(), font.DefaultWidth);
				}
			}
			else
			{
				// Simple fonts: /Widths starts at FirstChar. A fresh zero-filled array replaces
				// the 750 defaults, so codes the array does not cover get width 0.
				font.FirstChar = fontDictionary.pdf4net_symbol01("/FirstChar", 0);
				font.LastChar = fontDictionary.pdf4net_symbol01("/LastChar", 0);
				if (fontDictionary["/Widths"] != null)
				{
					font.Widths = new double[256];
					GARSALIX.Components.PDF4NET.Cos.PDFArray widthsArray = fontDictionary["/Widths"] as GARSALIX.Components.PDF4NET.Cos.PDFArray;
					double[] widthValues = widthsArray.eic();
					for (int k = 0; k < widthValues.Length; k++)
					{
						int widthIndex = k + font.FirstChar;
						// Entries that would land outside 0 to 255 are skipped and entries past
						// LastChar write 0. With FirstChar 32, LastChar 34 and four widths, codes
						// 32 to 34 take the values and code 35 gets 0.
						if (widthIndex < 0 || widthIndex >= font.Widths.Length)
						{
							continue;
						}
						if (k + font.FirstChar <= font.LastChar)
						{
							font.Widths[k + font.FirstChar] = widthValues[k];
						}
						else
						{
							font.Widths[k + font.FirstChar] = 0.0;
						}
					}
				}
			}
			// The /CIDToGIDMap stream, when it is an object, is decoded using its own /Filter; it
			// is stored only for non-Type0 fonts.
			PDFCosObject cidToGidObject = fontDictionary["/CIDToGIDMap"] as PDFCosObject;
			if (cidToGidObject != null)
			{
				cidToGidData = GARSALIX.Components.PDF4NET.pdf4net_symbol04.pdf4net_symbol00(cidToGidObject.Stream, cidToGidObject.Dictionary.pdf4net_symbol01("/Filter", ""));
			}
			// Only non-Type0 results get encoding-derived mappings and CID tables here; a Type0
			// result keeps what the descendant's call set.
			if (subtype != "Type0")
			{
				font.Mappings = characterMappings;
				font.Encoding = glyphNames;
				font.IsComposite = false;
				font.CidWidths = cidWidthTable;
				font.CidToGidMap = cidToGidData;
			}
			else
			{
				font.IsComposite = true;
			}
			// A /ToUnicode stream takes priority: its parsed map becomes UnicodeDisplayCharset,
			// which GetGlyphs then uses for every non-number item, and the derived string array
			// replaces Mappings. If parsing throws, the exception is dropped and properties set
			// before the failure stay.
			PDFCosObject toUnicodeObject = fontDictionary["/ToUnicode"] as PDFCosObject;
			if (toUnicodeObject != null)
			{
				byte[] toUnicodeData = GARSALIX.Components.PDF4NET.pdf4net_symbol04.pdf4net_symbol00(toUnicodeObject.Stream, toUnicodeObject.Dictionary.pdf4net_symbol01("/Filter", ""));
				try
				{
					font.UnicodeDisplayCharset = global::pdf4net_symbol031.pdf4net_symbol00.bzu(toUnicodeData);
					font.AnsiDisplayCharset = font.UnicodeDisplayCharset.evp();
					font.Mappings = font.AnsiDisplayCharset;
				}
				catch
				{
				}
			}
			else
			{
				font.AnsiDisplayCharset = pdf4net_symbol021.pdf4net_symbol00(glyphNames);
			}
			// Only indices 0 to 255 are checked; a table with no non-empty entry is replaced by
			// each byte's windows-1252 character, so byte 65 gives "A".
			bool hasDisplayCharset = false;
			if (font.AnsiDisplayCharset != null)
			{
				for (int l = 0; l < 256; l++)
				{
					if (font.AnsiDisplayCharset[l] != null && font.AnsiDisplayCharset[l].Length > 0)
					{
						hasDisplayCharset = true;
						break;
					}
				}
			}
			if (!hasDisplayCharset)
			{
				System.Text.Encoding ansiEncoding = System.Text.Encoding.GetEncoding("windows-1252");
				byte[] singleByte = new byte[1];
				font.AnsiDisplayCharset = new string[256];
				for (int m = 0; m < font.AnsiDisplayCharset.Length; m++)
				{
					singleByte[0] = (byte)m;
					font.AnsiDisplayCharset[m] = ansiEncoding.GetString(singleByte);
				}
			}
			// Type3 fonts yield null even though the record was built.
			if (subtype == "Type3")
			{
				return null;
			}
			return font;
		}

		/// <summary>
		/// Decodes a string operand into glyphs. data must hold at least one byte: when the first
		/// byte is 91 the buffer is split into items by ejq, otherwise the whole buffer is a single
		/// item.
		/// </summary>
		internal List<PDFGlyph> GetGlyphs(byte[] data)
		{
			List<PDFGlyph> list = new List<PDFGlyph>();
			ArrayList items = null;
			if (data[0] == 91)
			{
				items = pdf4net_symbol001.ejq(data);
			}
			else
			{
				items = new ArrayList();
				items.Add(data);
			}
			for (int i = 0; i < items.Count; i++)
			{
				byte[] item = (byte[])items[i];
				// Items that ejt classifies as Number produce no glyph.
				if (pdf4net_symbol001.ejt(item) == GARSALIX.Components.PDF4NET.Cos.pdf4net_symbol09.Number)
				{
					continue;
				}
				if (unicodeDisplayCharset != null)
				{
					List<PDFGlyph> mappedGlyphs = unicodeDisplayCharset.bzu(item, fontEncoding, encoding);
					for (int j = 0; j < mappedGlyphs.Count; j++)
					{
						list.Add(mappedGlyphs[j]);
					}
					continue;
				}
				// Single-byte encodings, including the default value: each byte from index 1 on
				// indexes Encoding, the glyph name found is searched in cbb, and the value at that
				// index in cbc becomes the character; codes with no match add nothing.
				if (fontEncoding == pdf4net_symbol051.StandardEncoding || fontEncoding == pdf4net_symbol051.PDFDocEncoding || fontEncoding == default(pdf4net_symbol051) || fontEncoding == pdf4net_symbol051.MacExpertEncoding || fontEncoding == pdf4net_symbol051.MacRomanEncoding)
				{
					for (int k = 1; k < item.Length; k++)
					{
						if (item[k] >= encoding.Length)
						{
							continue;
						}
						string glyphName = encoding[item[k]];
						int nameIndex = Array.IndexOf(pdf4net_symbol021.cbb, glyphName);
						if (nameIndex != -1 && nameIndex < pdf4net_symbol021.cbc.Length)
						{
							ushort unicodeValue = pdf4net_symbol021.cbc[nameIndex];
							char c = (char)unicodeValue;
							PDFGlyph glyph = new PDFGlyph(c.ToString());
							list.Add(glyph);
						}
					}
					continue;
				}
				// Two-byte encodings: bytes from index 1 are read in big-endian pairs, so 0x4E
				// 0x2D gives U+4E2D; an odd trailing byte is ignored.
				if (fontEncoding == pdf4net_symbol051.IdentityHEncoding || fontEncoding == pdf4net_symbol051.UniCNSUCS2HEncoding || fontEncoding == pdf4net_symbol051.UniGBUCS2HEncoding || fontEncoding == pdf4net_symbol051.UniJISUCS2HEncoding || fontEncoding == pdf4net_symbol051.UniKSUCS2HEncoding)
				{
					for (int l = 1; l + 1 < item.Length; l += 2)
					{
						int code = item[l] * 256 + item[l + 1];
						PDFGlyph twoByteGlyph = new PDFGlyph(((char)code).ToString());
						list.Add(twoByteGlyph);
					}
				}
				else
				{
					// Any other encoding adds one empty glyph per item.
					PDFGlyph emptyGlyph = new PDFGlyph("");
					list.Add(emptyGlyph);
				}
			}
			return list;
		}

		/// <summary>
		/// Wraps text into lines no wider than maxWidth at fontSize. Each line is a prefix cut from
		/// the remaining text and keeps its trailing spaces and carriage return.
		/// </summary>
		internal List<string> SplitLines(string text, double maxWidth, double fontSize)
		{
			int lineLength = 0;
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(text);
			// Tabs become four spaces and both CRLF and LF become CR, so GetLineLength only has to
			// treat CR as a line break.
			stringBuilder.Replace("\t", "    ");
			stringBuilder.Replace("\r\n", "\r");
			stringBuilder.Replace("\n", "\r");
			text = stringBuilder.ToString();
			List<string> list = new List<string>();
			while (true)
			{
				// The limit passed on is slightly larger than maxWidth, so a line that exceeds
				// maxWidth by less than that margin still fits.
				lineLength = this.GetLineLength(text, maxWidth + 0.009999999776482582, fontSize);
				// A length of 0 ends the loop; any text still remaining is not added.
				if (lineLength == 0)
				{
					break;
				}
				string line = text.Substring(0, lineLength);
				list.Add(line);
				if (lineLength == text.Length)
				{
					// Text ending in a line break gets a trailing empty line, so "a\r" yields
					// "a\r" and "".
					if (line.EndsWith("\r"))
					{
						list.Add("");
					}
					break;
				}
				text = text.Substring(lineLength);
			}
			// Empty input yields one empty line, since GetLineLength returns 0 for "".
			if (list.Count == 0)
			{
				list.Add("");
			}
			return list;
		}

		/// <summary>
		/// Returns how many characters of text form the next line. Leading spaces are counted but
		/// not measured; the rest is consumed as words and single separator characters, adding
		/// widths until a word would overflow.
		/// </summary>
		protected virtual int GetLineLength(string text, double maxWidth, double fontSize)
		{
			int separatorIndex = 0;
			int length = 0;
			int wordLength = 0;
			int leadingSpaces = 0;
			double lineWidth = 0.0;
			char[] spaces = new char[1]
			{
				' '
			};
			char[] separators = new char[2]
			{
				' ',
				'\r'
			};
			string word;
			string remaining = text.TrimStart(spaces);
			leadingSpaces = text.Length - remaining.Length;
			bool isWord = false;
			bool isFirstWord = true;
			do
			{
				// A separator at position 0 is taken alone as a one-character non-word; otherwise
				// the word runs up to the next space or CR.
				separatorIndex = remaining.IndexOfAny(separators);
				if (separatorIndex >= 0)
				{
					if (separatorIndex == 0)
					{
						wordLength = 1;
						isWord = false;
					}
					else
					{
						wordLength = separatorIndex;
						isWord = true;
					}
					word = remaining.Substring(0, wordLength);
					remaining = remaining.Substring(wordLength);
				}
				else
				{
					word = remaining;
					wordLength = word.Length;
					remaining = "";
					isWord = true;
				}
				double wordWidth = MeasureString(word, fontSize);
				// Only a word, never a space or CR, can end the line, and never the first word.
				// For "ab cd" where "cd" does not fit after "ab ", the result is 3.
				if (isWord && lineWidth + wordWidth > maxWidth && !isFirstWord)
				{
					break;
				}
				lineWidth += wordWidth;
				length += wordLength;
				if (isWord && isFirstWord)
				{
					isFirstWord = false;
					// A first word wider than maxWidth is cut to the characters that fit; if not
					// even its first character fits, the result is 0 plus any leading spaces.
					if (wordWidth > maxWidth)
					{
						double fittedWidth = 0.0;
						double charWidth = 0.0;
						length = 0;
						while (length < word.Length)
						{
							charWidth = MeasureString(word.Substring(length, 1), fontSize);
							if (fittedWidth + charWidth > maxWidth)
							{
								break;
							}
							fittedWidth += charWidth;
							length++;
						}
						break;
					}
				}
				// A CR is counted into the line and then ends it.
				if (word != "" && word[0] == '\r')
				{
					break;
				}
			}
			while (remaining != "");
			return length + leadingSpaces;
		}

		/// <summary>
		/// Sums per-character widths from GetCharWidth; an empty string measures 0.
		/// </summary>
		internal double MeasureString(string text, double fontSize)
		{
			double width = 0.0;
			for (int i = 0; i < text.Length; i++)
			{
				width += GetCharWidth(text[i], fontSize);
			}
			return width;
		}

		/// <summary>
		/// Widths are per 1000 units: 12-point text with width 556 measures 12 * 556 / 1000 =
		/// 6.672. The looked-up width is truncated to an integer first, so 556.8 counts as 556.
		/// </summary>
		internal double GetCharWidth(int charCode, double fontSize)
		{
			int width = 1000;
			// Composite fonts without a /W table keep the starting 1000, one full fontSize per
			// character.
			if (IsComposite)
			{
				if (CidWidths != null)
				{
					string key = "CID:" + charCode.ToString(CultureInfo.InvariantCulture);
					// A CID missing from the table uses DefaultWidth. Composite
					// fonts with no /W table use 1000.
					double cidWidth;
					width = (int)(CidWidths.TryGetValue(key, out cidWidth) ? cidWidth : DefaultWidth);
				}
			}
			else
			{
				// The code is cast to byte, so values above 255 wrap: 0x141 reads the width stored
				// for 0x41.
				width = (int)Widths[(byte)charCode];
			}
			return fontSize * (double)width / 1000.0;
		}
	}
}
