/*
 * Turns a PDF font dictionary into a FontInfo that holds metrics, per-code widths, glyph names,
 * display strings and an optional glyph rasterizer. Everything is built by LoadFont, which fixes
 * the encoding first, then loads embedded, standard or substitute font programs by subtype, then
 * fills widths and the ToUnicode mapping. For Type0 fonts it calls itself on the first descendant
 * font and keeps only the outer encoding kind. The finished object then serves ExtractText, which
 * turns string operands into Unicode text using the encoding or CMap stored by LoadFont. It also
 * serves WrapText, GetFittingLength and MeasureString, which measure and wrap text with the stored
 * widths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using App.Fonts;
using App.Parsing;
using App.Pdf.PageMerging;
using App.PdfUtilities;
using App.Primitives;
using App.Rendering;
using Compression.Levels;
using Compression.Options;
using Compression.Policies;
using Compression.Symbols;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.PDFRender4NET.Exceptions;
using PathOperations;
using PdfAppearance;
using PdfCMaps;

namespace Imaging.Tiff
{
	internal class FontInfo
	{
		private string baseFont;

		private string fontName;

		private string fontType;

		/// <summary>
		/// Width per single-byte code in glyph units, where 1000 units equal one font size;
		/// MeasureCharWidth indexes it with the low byte of a character code.
		/// </summary>
		private double[] widths;

		/// <summary>
		/// Display names per code; LoadFont replaces them with the ToUnicode CMap names when that
		/// CMap parses.
		/// </summary>
		private string[] mappings;

		/// <summary>
		/// Glyph name per code after base encoding, font-program encoding and /Differences are
		/// applied; ExtractText looks names up in it.
		/// </summary>
		private string[] encoding;

		/// <summary>
		/// Kind of encoding chosen by LoadFont; ExtractText picks its one-byte, two-byte or
		/// Shift-JIS decoding from it.
		/// </summary>
		private EncodingKind fontEncoding;

		private bool isModifiedEncoding;

		private bool isComposite;

		/// <summary>
		/// Set for CMaps that LoadFont maps to Identity-H but marks as one byte per code, so
		/// ExtractText decodes them byte by byte.
		/// </summary>
		private bool isOneByteComposite;

		/// <summary>
		/// Maps keys of the form "CID:n" to widths from the /W array; only composite fonts read it
		/// in MeasureCharWidth.
		/// </summary>
		private Hashtable cidWidths;

		/// <summary>
		/// Zero means unset; the CapHeight getter then falls back to the ascent.
		/// </summary>
		private double capHeight;

		private double missingWidth;

		private double defaultWidth;

		private double ascent;

		private double descent;

		/// <summary>
		/// Six-number glyph-to-text-space matrix, set only for Type3 fonts.
		/// </summary>
		private double[] fontMatrix;

		/// <summary>
		/// 256 display strings, one per single-byte code; LoadFont never leaves this without at
		/// least one non-empty entry.
		/// </summary>
		private string[] ansiDisplayCharset;

		/// <summary>
		/// Parsed ToUnicode CMap, or null; when present ExtractText decodes through it instead of
		/// through the glyph names.
		/// </summary>
		private CMap unicodeDisplayCharset;

		private int firstChar;

		private int lastChar;

		/// <summary>
		/// Raw bytes of a /CIDToGIDMap stream, copied as they come after filter decoding.
		/// </summary>
		private byte[] cidToGidMap;

		/// <summary>
		/// Glyph source for drawing; stays null when loading was skipped or nothing could be
		/// parsed.
		/// </summary>
		private FontBase rasterizer;

		public string BaseFont
		{
			get
			{
				return this.baseFont;
			}
			set
			{
				this.baseFont = value;
			}
		}

		public string FontName
		{
			get
			{
				return this.fontName;
			}
			set
			{
				this.fontName = value;
			}
		}

		internal string FontType
		{
			get
			{
				return this.fontType;
			}
			set
			{
				this.fontType = value;
			}
		}

		public double[] Widths
		{
			get
			{
				return this.widths;
			}
			set
			{
				this.widths = value;
			}
		}

		public string[] Mappings
		{
			get
			{
				return this.mappings;
			}
			set
			{
				this.mappings = value;
			}
		}

		public string[] Encoding
		{
			get
			{
				return this.encoding;
			}
			set
			{
				this.encoding = value;
			}
		}

		internal EncodingKind FontEncoding
		{
			get
			{
				return this.fontEncoding;
			}
			set
			{
				this.fontEncoding = value;
			}
		}

		internal bool IsModifiedEncoding
		{
			get
			{
				return this.isModifiedEncoding;
			}
			set
			{
				this.isModifiedEncoding = value;
			}
		}

		public bool IsComposite
		{
			get
			{
				return this.isComposite;
			}
			set
			{
				this.isComposite = value;
			}
		}

		public bool IsOneByteComposite
		{
			get
			{
				return this.isOneByteComposite;
			}
			set
			{
				this.isOneByteComposite = value;
			}
		}

		public Hashtable CidWidths
		{
			get
			{
				return this.cidWidths;
			}
			set
			{
				this.cidWidths = value;
			}
		}

		public double CapHeight
		{
			get
			{
				// A descriptor without /CapHeight yields 0 here, so the ascent is used instead.
				if (this.capHeight != 0.0)
				{
					return this.capHeight;
				}
				return this.ascent;
			}
			set
			{
				this.capHeight = value;
			}
		}

		public double MissingWidth
		{
			get
			{
				return this.missingWidth;
			}
			set
			{
				this.missingWidth = value;
			}
		}

		public double DefaultWidth
		{
			get
			{
				return this.defaultWidth;
			}
			set
			{
				this.defaultWidth = value;
			}
		}

		public double Ascent
		{
			get
			{
				return this.ascent;
			}
			set
			{
				this.ascent = value;
			}
		}

		public double Descent
		{
			get
			{
				return this.descent;
			}
			set
			{
				this.descent = value;
			}
		}

		internal double[] FontMatrix
		{
			get
			{
				return this.fontMatrix;
			}
			set
			{
				this.fontMatrix = value;
			}
		}

		public string[] AnsiDisplayCharset
		{
			get
			{
				return this.ansiDisplayCharset;
			}
			set
			{
				this.ansiDisplayCharset = value;
			}
		}

		public CMap UnicodeDisplayCharset
		{
			get
			{
				return this.unicodeDisplayCharset;
			}
			set
			{
				this.unicodeDisplayCharset = value;
			}
		}

		public int FirstChar
		{
			get
			{
				return this.firstChar;
			}
			set
			{
				this.firstChar = value;
			}
		}

		public int LastChar
		{
			get
			{
				return this.lastChar;
			}
			set
			{
				this.lastChar = value;
			}
		}

		public byte[] CidToGidMap
		{
			get
			{
				return this.cidToGidMap;
			}
			set
			{
				this.cidToGidMap = value;
			}
		}

		public FontBase Rasterizer
		{
			get
			{
				return this.rasterizer;
			}
			set
			{
				this.rasterizer = value;
			}
		}

		/// <summary>
		/// Same as TryLoad with the rasterizer loaded and no substitute font files supplied.
		/// </summary>
		public static FontInfo Load(PDFDictionary fontDictionary)
		{
			return FontInfo.TryLoad(fontDictionary, true);
		}

		public static FontInfo TryLoad(PDFDictionary fontDictionary, bool loadRasterizer)
		{
			FontInfo result;
			try
			{
				// Any exception from LoadFont, including FontParserException, is swallowed and
				// null is returned, so callers must check for null.
				result = FontInfo.LoadFont(fontDictionary, loadRasterizer, null);
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Reads the font dictionary in four stages: encoding, font program and metrics by subtype,
		/// widths, then display mapping. fontFiles maps a font name, or "*" for any name, to a file
		/// used when no rasterizer came from the PDF. Parse errors in font programs are rethrown as
		/// FontParserException, except where a catch below swallows them.
		/// </summary>
		public static FontInfo LoadFont(PDFDictionary fontDictionary, bool loadRasterizer, Dictionary<string, string> fontFiles)
		{
			Hashtable cidWidths = null;
			byte[] cidToGidMap = null;
			FontInfo font = new FontInfo();
			// Every code starts at width 750 and keeps it unless a later stage writes a width for
			// it.
			font.Widths = new double[256];
			for (int i = 0; i < font.Widths.Length; i++)
			{
				font.Widths[i] = 750.0;
			}
			// Helvetica and Standard encoding are used when the dictionary has no /BaseFont or
			// /Encoding.
			font.FontName = "Helvetica";
			font.FontEncoding = EncodingKind.Standard;
			font.FontType = fontDictionary.GetText("/Subtype", "");
			string baseFontName = fontDictionary.GetText("/BaseFont", "");
			if (baseFontName.Length > 0)
			{
				// Substring(1) drops the leading '/' of the name token before unescaping.
				font.FontName = FilterHelpers.UnescapeName(baseFontName.Substring(1));
				font.BaseFont = font.FontName;
				// A subset prefix ends at '+', so "ABCDEF+Arial" gives BaseFont "Arial" while
				// FontName keeps the full name.
				int plusIndex = font.BaseFont.IndexOf("+");
				if (plusIndex != -1)
				{
					font.BaseFont = font.BaseFont.Substring(plusIndex + 1);
				}
			}
			PDFArray differences = null;
			string encodingName = "";
			bool oneByteComposite = false;
			// /Encoding is either a name, looked up directly, or a dictionary that is an embedded
			// CMap or a base encoding with /Differences.
			if (fontDictionary["/Encoding"] != null)
			{
				if (fontDictionary["/Encoding"] is PDFName)
				{
					encodingName = FilterHelpers.UnescapeName(fontDictionary.GetText("/Encoding", ""));
					font.FontEncoding = GlyphListTable.GetEncodingKind(encodingName);
				}
				else
				{
					PDFDictionary encodingDictionary = fontDictionary.GetDictionary("/Encoding", null);
					if (encodingDictionary != null)
					{
						// Only the CMap names tested here are recognised; any other CMap leaves
						// encodingName empty and falls back to StandardEncoding below.
						if (encodingDictionary.GetText("/Type", "") == "/CMap")
						{
							string cmapName = encodingDictionary.GetText("/CMapName", "");
							if (cmapName == "/DLIdent-H")
							{
								encodingName = "/Identity-H";
							}
							else if (cmapName == "/GB-EUC-H")
							{
								encodingName = "/UniGB-UCS2-H";
							}
							else if (cmapName.IndexOf("/Cypress_3M") != -1)
							{
								encodingName = "/Identity-H";
								font.IsOneByteComposite = true;
								oneByteComposite = true;
							}
							// This test stands apart from the chain above, so it is checked even
							// when an earlier branch matched.
							if (cmapName == "/OneByteIdentityH")
							{
								encodingName = "/Identity-H";
								font.IsOneByteComposite = true;
								oneByteComposite = true;
							}
						}
						else
						{
							encodingName = encodingDictionary.GetText("/BaseEncoding", "");
						}
						// An empty name, such as a dictionary without /BaseEncoding, is treated as
						// StandardEncoding.
						font.FontEncoding = GlyphListTable.GetEncodingKind(string.IsNullOrEmpty(encodingName) ? "/StandardEncoding" : encodingName);
						// Differences are held back and applied after the font program is read,
						// because an embedded encoding can replace glyphNames first.
						differences = encodingDictionary.GetArray("/Differences", null);
					}
				}
			}
			else
			{
				font.FontEncoding = EncodingKind.Standard;
			}
			// Symbol fonts keep Standard encoding unless the encoding is Identity-H, so their own
			// codes reach the glyphs unchanged.
			if (font.FontName == "Symbol" || font.FontName == "ZapfDingbats" || font.FontName.IndexOf("Wingdings") != -1)
			{
				if (font.FontEncoding != EncodingKind.IdentityH)
				{
					font.FontEncoding = EncodingKind.Standard;
				}
			}
			string subtype = fontDictionary.GetText("/Subtype", "");
			subtype = ((subtype.Length > 0) ? subtype.Substring(1) : "");
			// A Type1 font without /Encoding gets the Default kind if it has no descriptor and is
			// not Symbol or ZapfDingbats, or if it has one of the listed standard names.
			if (subtype == "Type1" && fontDictionary["/Encoding"] == null && ((fontDictionary["/FontDescriptor"] == null && font.FontName != "Symbol" && font.FontName != "ZapfDingbats") || font.FontName == "Helvetica" || font.FontName == "Times-Roman" || font.FontName == "Times-Bold" || font.FontName == "Times-BoldItalic" || font.FontName == "Times-Italic"))
			{
				font.FontEncoding = EncodingKind.Default;
			}
			// Starting glyph names for the chosen encoding; the branches below may replace them
			// with the embedded font's own encoding or with "CID:n" names.
			string[] glyphNames = GlyphListTable.GetEncodingNames(font.FontEncoding);
			int flags = 0;
			int standardIndex = -1;
			// TrueType and CIDFontType2 fonts take metrics and flags from the descriptor and then
			// try the embedded programs.
			if (subtype == "TrueType" || subtype == "CIDFontType2")
			{
				if (fontDictionary["/FontDescriptor"] != null)
				{
					PDFDictionary descriptor = fontDictionary.GetDictionary("/FontDescriptor", null);
					font.Ascent = descriptor.GetReal("/Ascent", 0.0);
					font.Descent = descriptor.GetReal("/Descent", 0.0);
					font.CapHeight = descriptor.GetReal("/CapHeight", 0.0);
					font.MissingWidth = descriptor.GetReal("/MissingWidth", 0.0);
					flags = descriptor.GetInt("/Flags", 0);
					// /FontFile2 is preferred over /FontFile when both are present.
					if ((descriptor["/FontFile"] != null || descriptor["/FontFile2"] != null) && loadRasterizer)
					{
						PDFCosObject fontStreamObject = (descriptor["/FontFile2"] as PDFCosObject) ?? (descriptor["/FontFile"] as PDFCosObject);
						byte[] fontData = FilterHelpers.ApplyFilters(fontStreamObject.Stream, fontStreamObject.Dictionary.GetText("/Filter", ""));
						if (fontData != null)
						{
							MemoryStream memoryStream = new MemoryStream(fontData);
							FontFileParser fontFile = null;
							bool parsed = true;
							try
							{
								fontFile = new FontFileParser(memoryStream, baseFontName);
								parsed = fontFile.Read();
								memoryStream.Close();
								memoryStream = null;
							}
							catch (Exception ex)
							{
								throw new FontParserException("Error parsing font: " + baseFontName + ", " + subtype, ex);
							}
							// When the embedded program cannot be read, the built-in standard font
							// stream for the same FontName is parsed instead.
							if (!parsed)
							{
								Stream stream = GlyphListTable.GetStandardFontStream(font.FontName, 0);
								try
								{
									fontFile = new FontFileParser(stream, baseFontName);
									parsed = fontFile.Read();
									stream.Close();
									stream = null;
								}
								catch (Exception ex2)
								{
									throw new FontParserException("Error parsing font: " + baseFontName + ", " + subtype, ex2);
								}
							}
							// A font program without CFF outlines is drawn by FontFileRasterizer,
							// the other kind by CffRasterizer.
							if (!fontFile.CffOutlines)
							{
								FontFileRasterizer trueType = new FontFileRasterizer(fontFile, flags, fontDictionary, font.FontName, true);
								font.Rasterizer = trueType;
								// For a symbolic font not in Standard encoding, each code n is
								// named "CID:n" so it addresses the font's glyphs directly.
								if (trueType.IsSymbolicFont && font.FontEncoding != EncodingKind.Standard)
								{
									for (int j = 0; j < 256; j++)
									{
										glyphNames[j] = "CID:" + j.ToString(CultureInfo.InvariantCulture);
									}
									// Differences go into the rasterizer's custom encoding here
									// and are then cleared, so they are not applied a second time
									// below.
									if (differences != null)
									{
										trueType.CustomEncoding = GlyphListTable.ApplyDifferences(font.FontName, glyphNames, differences);
									}
									differences = null;
									font.Rasterizer.Encoding = EncodingKind.Symbolic;
								}
								else
								{
									// Otherwise the rasterizer uses the font's encoding.
									font.Rasterizer.Encoding = font.FontEncoding;
								}
							}
							else
							{
								CffRasterizer cffRasterizer = new CffRasterizer(fontFile, flags, fontDictionary, font.FontName, true);
								font.Rasterizer = cffRasterizer;
								font.Rasterizer.Encoding = font.FontEncoding;
								if (fontFile.CffOutlines)
								{
									// The CFF program's own encoding wins when the PDF names no
									// encoding or the descriptor flags have bit 4 set.
									if (FilterHelpers.IsEmptyString(encodingName) || (flags & 4) == 4)
									{
										glyphNames = fontFile.CffParser.Encoding;
									}
								}
								else if (cffRasterizer.IsSymbolicFont)
								{
									for (int j = 0; j < 256; j++)
									{
										glyphNames[j] = "CID:" + j.ToString(CultureInfo.InvariantCulture);
									}
									differences = null;
								}
							}
						}
					}
					// /FontFile3 is read after /FontFile or /FontFile2, so a successful load here
					// replaces the rasterizer set above.
					if (descriptor["/FontFile3"] != null && loadRasterizer)
					{
						PDFCosObject fontStreamObject = descriptor["/FontFile3"] as PDFCosObject;
						byte[] fontData = FilterHelpers.ApplyFilters(fontStreamObject.Stream, fontStreamObject.Dictionary.GetText("/Filter", ""));
						MemoryStream memoryStream = new MemoryStream(fontData);
						FontBase rasterizer = null;
						// Bare CFF data is used unless the stream subtype is /OpenType or the data
						// starts with the four signature bytes tested here.
						if (!(fontStreamObject.Dictionary.GetText("/Subtype", "") == "/OpenType") && (fontData.Length < 4 || fontData[0] != 79 || fontData[1] != 84 || fontData[2] != 84 || fontData[3] != 79))
						{
							try
							{
								FontProgram fontProgram = new FontProgram(memoryStream, 1000.0);
								fontProgram.Read();
								memoryStream.Close();
								memoryStream = null;
								// Without an encoding name, the CFF program's built-in encoding
								// supplies the glyph names.
								if (FilterHelpers.IsEmptyString(encodingName))
								{
									glyphNames = fontProgram.Encoding;
								}
								// Failures in this block are swallowed, which leaves rasterizer
								// null and keeps any rasterizer loaded earlier.
								rasterizer = new CffGlyphSource(fontProgram);
							}
							catch
							{
							}
						}
						else
						{
							FontFileParser fontFile = null;
							try
							{
								fontFile = new FontFileParser(memoryStream, baseFontName);
								fontFile.Read();
								memoryStream.Close();
								memoryStream = null;
							}
							catch (Exception ex3)
							{
								throw new FontParserException("Error parsing font: " + baseFontName + ", " + subtype, ex3);
							}
							CffRasterizer cffRasterizer = new CffRasterizer(fontFile, flags, fontDictionary, font.FontName, true);
							rasterizer = cffRasterizer;
							if (fontFile.CffOutlines)
							{
								if (FilterHelpers.IsEmptyString(encodingName) || (flags & 4) == 4)
								{
									glyphNames = fontFile.CffParser.Encoding;
								}
							}
							else if (cffRasterizer.IsSymbolicFont)
							{
								for (int j = 0; j < 256; j++)
								{
									glyphNames[j] = "CID:" + j.ToString(CultureInfo.InvariantCulture);
								}
								differences = null;
							}
						}
						// The rasterizer is replaced only when the FontFile3 program loaded.
						if (rasterizer != null)
						{
							font.Rasterizer = rasterizer;
							font.Rasterizer.Encoding = font.FontEncoding;
						}
					}
				}
				else
				{
					// A TrueType font without a descriptor is handled as Type1, with rasterizer
					// loading forced on so a standard font can be found.
					loadRasterizer = true;
					subtype = "Type1";
				}
			}
			if (subtype == "Type1" || subtype == "CIDFontType0")
			{
				// Symbol and ZapfDingbats skip the descriptor and always take the standard-font
				// path below.
				if (fontDictionary["/FontDescriptor"] != null && font.FontName != "ZapfDingbats" && font.FontName != "Symbol")
				{
					PDFDictionary descriptor = fontDictionary.GetDictionary("/FontDescriptor", null);
					font.Ascent = descriptor.GetReal("/Ascent", 0.0);
					font.Descent = descriptor.GetReal("/Descent", 0.0);
					font.CapHeight = descriptor.GetReal("/CapHeight", 0.0);
					font.MissingWidth = descriptor.GetReal("/MissingWidth", 0.0);
					flags = descriptor.GetInt("/Flags", 0);
					// With no embedded program, the name is matched against the standard font
					// patterns so standard widths can be used later.
					if (descriptor["/FontFile"] == null && descriptor["/FontFile3"] == null)
					{
						for (int k = 0; k < GlyphListTable.StandardFontPatterns.Length; k++)
						{
							if (GlyphListTable.StandardFontPatterns[k].IndexOf(font.FontName + "*") != -1)
							{
								standardIndex = k;
								break;
							}
						}
					}
					// An embedded Type1 program is parsed and drawn by Type1GlyphSource; without
					// an encoding name its own encoding vector supplies the glyph names.
					if (descriptor["/FontFile"] != null && loadRasterizer)
					{
						PDFCosObject fontStreamObject = descriptor["/FontFile"] as PDFCosObject;
						MemoryStream memoryStream = new MemoryStream(FilterHelpers.ApplyFilters(fontStreamObject.Stream, fontStreamObject.Dictionary.GetText("/Filter", "")));
						PdfFonts.Type1FontParser type1File = new PdfFonts.Type1FontParser(memoryStream);
						type1File.Parse();
						memoryStream.Close();
						Type1GlyphSource glyphSource = new Type1GlyphSource(type1File);
						font.Rasterizer = glyphSource;
						font.Rasterizer.Encoding = font.FontEncoding;
						if (FilterHelpers.IsEmptyString(encodingName))
						{
							glyphNames = type1File.EncodingVector;
						}
					}
					// As in the TrueType branch, a FontFile3 program is either OpenType, parsed
					// with FontFileParser, or bare CFF, parsed with FontProgram.
					if (descriptor["/FontFile3"] != null && loadRasterizer)
					{
						PDFCosObject fontStreamObject = descriptor["/FontFile3"] as PDFCosObject;
						MemoryStream memoryStream = new MemoryStream(FilterHelpers.ApplyFilters(fontStreamObject.Stream, fontStreamObject.Dictionary.GetText("/Filter", "")));
						FontBase rasterizer = null;
						if (fontStreamObject.Dictionary.GetText("/Subtype", "") == "/OpenType")
						{
							FontFileParser fontFile = null;
							try
							{
								fontFile = new FontFileParser(memoryStream, baseFontName);
								fontFile.Read();
								memoryStream.Close();
								memoryStream = null;
							}
							catch (Exception ex4)
							{
								throw new FontParserException("Error parsing font: " + baseFontName + ", " + subtype, ex4);
							}
							CffRasterizer cffRasterizer = new CffRasterizer(fontFile, flags, fontDictionary, font.FontName, true);
							rasterizer = cffRasterizer;
							if (fontFile.CffOutlines)
							{
								if (FilterHelpers.IsEmptyString(encodingName) || (flags & 4) == 4)
								{
									glyphNames = fontFile.CffParser.Encoding;
								}
							}
							else if (cffRasterizer.IsSymbolicFont)
							{
								for (int j = 0; j < 256; j++)
								{
									glyphNames[j] = "CID:" + j.ToString(CultureInfo.InvariantCulture);
								}
								differences = null;
							}
						}
						else
						{
							try
							{
								FontProgram fontProgram = new FontProgram(memoryStream, 1000.0);
								fontProgram.Read();
								memoryStream.Close();
								memoryStream = null;
								if (FilterHelpers.IsEmptyString(encodingName))
								{
									glyphNames = fontProgram.Encoding;
								}
								rasterizer = new CffGlyphSource(fontProgram);
							}
							catch
							{
								// A failed CFF parse turns rasterizer loading off, which also
								// skips the substitute-font fallback further down.
								loadRasterizer = false;
							}
						}
						if (rasterizer != null)
						{
							font.Rasterizer = rasterizer;
							font.Rasterizer.Encoding = font.FontEncoding;
						}
					}
				}
				else
				{
					// Search for a pattern containing FontName followed by "*"; the first match
					// gives the index into the standard metric and file tables.
					for (int k = 0; k < GlyphListTable.StandardFontPatterns.Length; k++)
					{
						if (GlyphListTable.StandardFontPatterns[k].IndexOf(font.FontName + "*") != -1)
						{
							standardIndex = k;
							break;
						}
					}
					if (standardIndex >= 0)
					{
						font.Ascent = GlyphListTable.StandardAscents[standardIndex];
						font.Descent = GlyphListTable.StandardDescents[standardIndex];
						font.CapHeight = GlyphListTable.StandardCapHeights[standardIndex];
						if (loadRasterizer)
						{
							// FontName becomes the standard table's font file name, and that name
							// is what the rasterizer and the returned FontInfo carry.
							font.FontName = GlyphListTable.StandardFontFiles[standardIndex];
							Stream standardStream = GlyphListTable.GetStandardFontStream(font.FontName, 0);
							FontFileParser standardFile = null;
							try
							{
								standardFile = new FontFileParser(standardStream, baseFontName);
								standardFile.Read();
								standardStream.Close();
								standardStream = null;
							}
							catch (Exception ex5)
							{
								throw new FontParserException("Error parsing font: " + baseFontName + ", " + subtype, ex5);
							}
							// Standard entries at index 12 and above are given flag value 4, the
							// others 0.
							flags = ((standardIndex >= 12) ? 4 : 0);
							font.Rasterizer = new FontFileRasterizer(standardFile, flags, fontDictionary, font.FontName, false);
							font.Rasterizer.Encoding = font.FontEncoding;
						}
					}
				}
			}
			// flags is cleared here, so the Type3 and substitute-font paths below always see 0.
			flags = 0;
			if (subtype == "Type3")
			{
				// Type3 glyphs are drawn from their /CharProcs content streams with the font's own
				// /Resources, bounding box and matrix.
				PDFDictionary charProcs = fontDictionary.GetDictionary("/CharProcs", null);
				PDFDictionary resources = fontDictionary.GetDictionary("/Resources", null);
				double[] boundingBox = fontDictionary.GetArray("/FontBBox", null).ToDoubleArray();
				PDFArray matrixArray = fontDictionary.GetArray("/FontMatrix", null);
				if (matrixArray == null)
				{
					// With no App.Primitives.AffineMatrix given, the Type3 default of 0.001 maps 1000 glyph units
					// onto one text-space unit.
					matrixArray = new PDFArray(new double[]
					{
						0.001,
						0.0,
						0.0,
						0.001,
						0.0,
						0.0
					});
				}
				// The matrix is stored as numbers and shared with the Type3 rasterizer.
				font.FontMatrix = matrixArray.ToFloatArray();
				Type3Rasterizer type3Rasterizer = new Type3Rasterizer(charProcs, resources, boundingBox, font.FontMatrix);
				font.Rasterizer = type3Rasterizer;
				font.Rasterizer.Encoding = font.FontEncoding;
			}
			// A Type0 font is loaded through its first descendant font; that FontInfo replaces the
			// one built so far.
			if (subtype == "Type0" && fontDictionary["/DescendantFonts"] != null)
			{
				PDFArray descendantFonts = fontDictionary["/DescendantFonts"] as PDFArray;
				PDFDictionary descendantDictionary = null;
				// The descendant may be an indirect object or a direct dictionary, so both forms
				// are tried.
				PDFCosObject descendantObject = descendantFonts[0] as PDFCosObject;
				if (descendantObject != null)
				{
					descendantDictionary = descendantObject.Dictionary;
				}
				if (descendantDictionary == null)
				{
					descendantDictionary = (descendantFonts[0] as PDFDictionary);
				}
				// The outer encoding kind comes from the Type0 /Encoding, so it is saved before
				// the recursive call and restored afterwards.
				EncodingKind fontEncoding = font.FontEncoding;
				font = FontInfo.LoadFont(descendantDictionary, true, fontFiles);
				font.FontEncoding = fontEncoding;
				if (font.Rasterizer != null)
				{
					font.Rasterizer.Encoding = fontEncoding;
					FontFileRasterizer trueType = font.Rasterizer as FontFileRasterizer;
					if (trueType != null)
					{
						// The CID-to-glyph table is cleared on a TrueType descendant rasterizer.
						trueType.CidToGidTable = null;
					}
				}
			}
			// No rasterizer yet means no usable embedded or standard program, so a substitute font
			// is loaded; Type0 is skipped because its descendant already did this.
			if (font.Rasterizer == null && subtype != "Type0" && loadRasterizer)
			{
				string ordering = "";
				// The CIDSystemInfo /Ordering is passed to FindSubstituteFont together with the
				// name and flags.
				PDFDictionary systemInfo = fontDictionary.GetDictionary("/CIDSystemInfo", null);
				if (systemInfo != null)
				{
					ordering = systemInfo.GetText("/Ordering", "");
				}
				FontFileParser substituteFile = null;
				// A file mapped to the exact FontName comes first, then the "*" entry; a missing
				// or empty path fails File.Exists and falls through.
				if (fontFiles != null)
				{
					string path = "";
					if (fontFiles.ContainsKey(font.FontName))
					{
						path = fontFiles[font.FontName];
					}
					if (path == "" && fontFiles.ContainsKey("*"))
					{
						path = fontFiles["*"];
					}
					if (File.Exists(path))
					{
						FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
						try
						{
							substituteFile = new FontFileParser(fileStream, baseFontName);
							substituteFile.Read();
							fileStream.Close();
							fileStream = null;
						}
						catch (Exception ex6)
						{
							throw new FontParserException("Error parsing font: " + baseFontName + ", " + subtype, ex6);
						}
					}
				}
				if (substituteFile == null)
				{
					Stream fontStream = null;
					OptionFlags options = OptionFlags.None;
					// Here the substitute is chosen by name and options only, since fontStream is
					// still null.
					string substituteName = GlyphListTable.FindSubstituteFont(font.FontName, flags, ordering, out options);
					try
					{
						substituteFile = new FontFileParser(fontStream, substituteName, options);
						substituteFile.Read();
						if (fontStream != null)
						{
							fontStream.Dispose();
						}
					}
					catch (Exception ex7)
					{
						throw new FontParserException("Error parsing font: " + baseFontName + ", " + subtype, ex7);
					}
				}
				// Substitute fonts are created with the last argument false, as for standard
				// fonts.
				font.Rasterizer = new FontFileRasterizer(substituteFile, flags, fontDictionary, font.FontName, false);
				font.Rasterizer.Encoding = font.FontEncoding;
				// Widths come from the substitute: each code is read as a Unicode character, and a
				// code without a glyph keeps width 0.
				font.Widths = new double[256];
				for (int l = 0; l < font.Widths.Length; l++)
				{
					int glyphIndex = substituteFile.GetUnicodeGlyph((char)l);
					if (glyphIndex != -1)
					{
						font.Widths[l] = substituteFile.GetGlyphWidth(glyphIndex);
					}
				}
			}
			// These are read again in the non-CID branch below, where a one-element /Widths can
			// override them.
			font.FirstChar = fontDictionary.GetInt("/FirstChar", 0);
			font.LastChar = fontDictionary.GetInt("/LastChar", 0);
			// Applies the held-back /Differences on top of the glyph names chosen so far and marks
			// the encoding as modified.
			if (differences != null)
			{
				glyphNames = GlyphListTable.ApplyDifferences(font.FontName, glyphNames, differences);
				font.IsModifiedEncoding = true;
			}
			// Standard widths are looked up by glyph name, so they follow /Differences; a /Widths
			// array below still overrides them.
			if (standardIndex >= 0)
			{
				font.Widths = GlyphListTable.GetStandardWidths(standardIndex, glyphNames);
			}
			string[] displayNames = GlyphListTable.GetDisplayNames(glyphNames);
			if (subtype == "CIDFontType0")
			{
				// /DW defaults to 1000; /W is parsed from its text form into the "CID:n" width
				// table.
				font.DefaultWidth = fontDictionary.GetReal("/DW", 1000.0);
				if (fontDictionary["/W"] != null)
				{
					cidWidths = GlyphListTable.ParseCidWidths(fontDictionary["/W"].ToString(), font.DefaultWidth);
				}
				PDFCosObject cidToGidObject = fontDictionary["/CIDToGIDMap"] as PDFCosObject;
				if (cidToGidObject != null)
				{
					cidToGidMap = FilterHelpers.ApplyFilters(cidToGidObject.Stream, cidToGidObject.Dictionary.GetText("/Filter", ""));
				}
			}
			else if (subtype == "CIDFontType2")
			{
				font.DefaultWidth = fontDictionary.GetReal("/DW", 1000.0);
				if (fontDictionary["/W"] != null)
				{
					cidWidths = GlyphListTable.ParseCidWidths(fontDictionary["/W"].ToString(), font.DefaultWidth);
				}
				PDFCosObject cidToGidObject = fontDictionary["/CIDToGIDMap"] as PDFCosObject;
				if (cidToGidObject != null)
				{
					cidToGidMap = FilterHelpers.ApplyFilters(cidToGidObject.Stream, cidToGidObject.Dictionary.GetText("/Filter", ""));
				}
			}
			else
			{
				// Simple fonts take widths from /Widths, starting at FirstChar and going up to
				// LastChar.
				font.FirstChar = fontDictionary.GetInt("/FirstChar", 0);
				font.LastChar = fontDictionary.GetInt("/LastChar", 0);
				if (fontDictionary["/Widths"] != null)
				{
					// The array is rebuilt with zeros, so widths from a substitute or standard
					// font are dropped once /Widths is present.
					font.Widths = new double[256];
					for (int l = 0; l < font.Widths.Length; l++)
					{
						font.Widths[l] = 0.0;
					}
					// Courier fonts get 600 for every code not covered by /Widths.
					if (font.FontName.IndexOf("Courier") != -1)
					{
						for (int l = 0; l < font.Widths.Length; l++)
						{
							font.Widths[l] = 600.0;
						}
					}
					double[] widthValues = (fontDictionary["/Widths"] as PDFArray).ToDoubleArray();
					// A single width is spread over all 256 codes, and the range is widened to
					// 0..255 to match.
					if (widthValues.Length == 1)
					{
						double singleWidth = widthValues[0];
						widthValues = new double[256];
						for (int m = 0; m < widthValues.Length; m++)
						{
							widthValues[m] = singleWidth;
						}
						font.FirstChar = 0;
						font.LastChar = 255;
					}
					// At most 256 entries are copied. For example, with FirstChar 32, LastChar 34
					// and widths [278, 355, 556, 600], codes 32..34 get the first three values and
					// code 35 gets 0.
					int count = (widthValues.Length < font.Widths.Length) ? widthValues.Length : font.Widths.Length;
					for (int n = 0; n < count; n++)
					{
						// Positions outside 0..255 are skipped, so a large FirstChar cannot write
						// past the array.
						if (n + font.FirstChar >= 0 && n + font.FirstChar < font.Widths.Length)
						{
							if (n + font.FirstChar <= font.LastChar)
							{
								font.Widths[n + font.FirstChar] = widthValues[n];
							}
							else
							{
								font.Widths[n + font.FirstChar] = 0.0;
							}
						}
					}
				}
			}
			// Only simple and CID fonts store glyph names and CID data here; for Type0 the
			// descendant's values are kept and the font is marked composite.
			if (subtype != "Type0")
			{
				font.Mappings = displayNames;
				font.Encoding = glyphNames;
				font.IsComposite = false;
				font.CidWidths = cidWidths;
				font.CidToGidMap = cidToGidMap;
			}
			else
			{
				font.IsComposite = true;
				font.IsOneByteComposite = oneByteComposite;
			}
			// A ToUnicode CMap, when it parses, replaces both the display charset and Mappings; a
			// parse failure is swallowed and the names stay as they were.
			PDFCosObject toUnicode = fontDictionary["/ToUnicode"] as PDFCosObject;
			if (toUnicode != null)
			{
				byte[] cmapData = FilterHelpers.ApplyFilters(toUnicode.Stream, toUnicode.Dictionary.GetText("/Filter", ""));
				try
				{
					font.UnicodeDisplayCharset = CMap.Parse(cmapData);
					font.AnsiDisplayCharset = font.UnicodeDisplayCharset.GetStringNames();
					font.Mappings = font.AnsiDisplayCharset;
				}
				catch
				{
				}
			}
			else
			{
				// Without ToUnicode, the display strings come from the glyph names.
				font.AnsiDisplayCharset = GlyphListTable.GetDisplayNames(glyphNames);
			}
			bool hasDisplayChars = false;
			if (font.AnsiDisplayCharset != null)
			{
				// Only the first 256 entries are checked for a non-empty string.
				for (int c = 0; c < 256; c++)
				{
					if (font.AnsiDisplayCharset[c] != null && font.AnsiDisplayCharset[c].Length > 0)
					{
						hasDisplayChars = true;
						break;
					}
				}
			}
			// With no usable display string, each byte 0..255 is decoded on its own through
			// PdfBytesConverter.
			if (!hasDisplayChars)
			{
				byte[] singleByte = new byte[1];
				font.AnsiDisplayCharset = new string[256];
				for (int c = 0; c < font.AnsiDisplayCharset.Length; c++)
				{
					singleByte[0] = (byte)c;
					font.AnsiDisplayCharset[c] = PdfBytesConverter.DecodeBytes(singleByte, 0, singleByte.Length);
				}
			}
			// The rasterizer gets the final FontName, which the standard-font branch may have
			// replaced.
			if (font.Rasterizer != null)
			{
				font.Rasterizer.FontName = font.FontName;
			}
			return font;
		}

		/// <summary>
		/// Decodes one string operand or one TJ array into text. Each number of -200 or less in the
		/// array adds a space, and that space's position is added to spacePositions. The positions
		/// are corrected by the counts the CMap decoder reports through its correction output.
		/// </summary>
		public string ExtractText(byte[] content, List<int> spacePositions)
		{
			StringBuilder text = new StringBuilder();
			List<object> tokens;
			// The array branch is taken when the first byte is 91; any other content is treated as
			// one string token.
			if (content[0] == 91)
			{
				tokens = PdfLexer.ParseArrayElements(content);
			}
			else
			{
				tokens = new List<object>();
				tokens.Add(content);
			}
			// Running total of the CMap decoder's correction counts, subtracted from each recorded
			// space position.
			int positionCorrection = 0;
			for (int i = 0; i < tokens.Count; i++)
			{
				byte[] token = (byte[])tokens[i];
				if (PdfLexer.GetTokenType(token) == PdfObjectKind.Number)
				{
					double offset = PdfLexer.ParseDouble(token);
					// Offsets are thousandths of the font size. For example -250 gives 0.25 > 0.2
					// and inserts a space, while -150 or any positive value does not; no space is
					// added after an existing one or at the start.
					if (Math.Abs(offset) / 1000.0 > 0.2 && offset < 0.0 && text.Length > 0 && text[text.Length - 1] != ' ')
					{
						text.Append(" ");
						spacePositions.Add(text.Length - 1 - positionCorrection);
					}
				}
				else if (this.unicodeDisplayCharset != null)
				{
					int correction = 0;
					// A ToUnicode CMap takes priority over every encoding branch below.
					string decoded = this.unicodeDisplayCharset.Decode(token, this.fontEncoding, this.encoding, out correction);
					text.Append(decoded);
					positionCorrection += correction;
				}
				else if (this.fontEncoding == EncodingKind.Default || this.fontEncoding == EncodingKind.WinAnsi || this.fontEncoding == EncodingKind.Standard || this.fontEncoding == EncodingKind.MacRoman || this.fontEncoding == EncodingKind.MacExpert || this.isOneByteComposite)
				{
					// Decoding starts at index 1, so byte 0 of each token is never turned into a
					// character.
					for (int j = 1; j < token.Length; j++)
					{
						// Each byte indexes the glyph name table; bytes past its end or with null
						// names add nothing.
						if (token[j] < this.encoding.Length)
						{
							string glyphName = this.encoding[token[j]];
							if (glyphName != null)
							{
								// Known glyph names map through the glyph list to one UTF-16 unit.
								int glyphIndex = Array.IndexOf<string>(GlyphListTable.GlyphNames, glyphName);
								if (glyphIndex != -1)
								{
									text.Append((char)GlyphListTable.GlyphUnicodes[glyphIndex]);
								}
								else if (glyphName.StartsWith("uni") && glyphName.Length == 7)
								{
									// A seven-character "uniXXXX" name is read as four hex digits,
									// so "uni0041" gives 'A'; names that fail to parse are
									// dropped.
									glyphName = glyphName.Substring(3);
									ushort code = 0;
									if (ushort.TryParse(glyphName, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
									{
										text.Append((char)code);
									}
								}
							}
						}
					}
				}
				else if (this.fontEncoding == EncodingKind.IdentityH || this.fontEncoding == EncodingKind.UniGbUcs2H || this.fontEncoding == EncodingKind.IdentityV || this.fontEncoding == EncodingKind.UniGbUcs2V || this.fontEncoding == EncodingKind.Ucs2)
				{
					// Two-byte encodings read big-endian pairs from index 1, so bytes 0x30 0x42
					// give 0x3042; an odd trailing byte is ignored.
					for (int k = 1; k + 1 < token.Length; k += 2)
					{
						int code = token[k] * 256 + token[k + 1];
						text.Append((char)code);
					}
				}
				else if (this.fontEncoding == EncodingKind.ShiftJis)
				{
					// Shift-JIS tokens are decoded with code page 932, again skipping byte 0.
					string decoded = System.Text.Encoding.GetEncoding(932).GetString(token, 1, token.Length - 1);
					text.Append(decoded);
				}
			}
			return text.ToString();
		}

		/// <summary>
		/// Splits text into lines no wider than maxWidth at fontSize. Tabs become four spaces and
		/// CRLF or LF become CR first, so GetFittingLength only has to look for one break
		/// character. Empty text gives one empty line.
		/// </summary>
		internal List<string> WrapText(string text, double maxWidth, double fontSize)
		{
			int length = 0;
			StringBuilder stringBuilder = new StringBuilder(text);
			stringBuilder.Replace("\t", "    ");
			stringBuilder.Replace("\r\n", "\r");
			stringBuilder.Replace("\n", "\r");
			text = stringBuilder.ToString();
			List<string> lines = new List<string>();
			// The small tolerance lets a line whose measured width equals maxWidth still fit
			// despite rounding; the loop stops when GetFittingLength returns 0, which happens only
			// for empty text.
			while ((length = this.GetFittingLength(text, maxWidth + 0.009999999776482582, fontSize)) != 0)
			{
				string line = text.Substring(0, length);
				lines.Add(line);
				// A last piece that ends in CR means a line break at the very end, which is shown
				// as an extra empty line.
				if (length == text.Length)
				{
					if (line.EndsWith("\r"))
					{
						lines.Add("");
					}
					break;
				}
				text = text.Substring(length);
			}
			if (lines.Count == 0)
			{
				lines.Add("");
			}
			return lines;
		}

		/// <summary>
		/// Returns how many characters of text fit on one line. Leading spaces are counted but
		/// never measured. The text is then taken as words, or as single spaces and CRs, until a
		/// word no longer fits. A CR is kept at the end of its line and ends it. Example with every
		/// character 5 wide and maxWidth 12: "ab cd" gives 3, that is "ab ".
		/// </summary>
		protected virtual int GetFittingLength(string text, double maxWidth, double fontSize)
		{
			int consumed = 0;
			double lineWidth = 0.0;
			char[] spaces = new char[]
			{
				' '
			};
			char[] breaks = new char[]
			{
				' ',
				'\r'
			};
			// Leading spaces are removed from measurement but added back to the returned count, so
			// the caller's Substring stays aligned.
			string remaining = text.TrimStart(spaces);
			int leadingSpaces = text.Length - remaining.Length;
			// The first word is always accepted, so every call except one on empty text consumes
			// at least one character.
			bool firstWord = true;
			while (true)
			{
				string chunk;
				int chunkLength;
				bool isWord;
				// A chunk is either the run up to the next space or CR, or a single space or CR
				// when one comes first.
				int breakIndex = remaining.IndexOfAny(breaks);
				if (breakIndex < 0)
				{
					chunk = remaining;
					chunkLength = chunk.Length;
					remaining = "";
					isWord = true;
				}
				else
				{
					// Spaces and CRs are not words, so the width check below never rejects them
					// and trailing spaces stay on the current line.
					if (breakIndex == 0)
					{
						chunkLength = 1;
						isWord = false;
					}
					else
					{
						chunkLength = breakIndex;
						isWord = true;
					}
					chunk = remaining.Substring(0, chunkLength);
					remaining = remaining.Substring(chunkLength);
				}
				double chunkWidth = this.MeasureString(chunk, fontSize);
				// A later word that would overflow ends the line without being consumed.
				if (isWord && lineWidth + chunkWidth > maxWidth && !firstWord)
				{
					break;
				}
				lineWidth += chunkWidth;
				consumed += chunkLength;
				if (isWord && firstWord)
				{
					firstWord = false;
					// A first word wider than the line is cut one character at a time. If even its
					// first character does not fit, that character is placed on the line alone.
					if (chunkWidth > maxWidth)
					{
						double partWidth = 0.0;
						consumed = 0;
						while (consumed < chunk.Length)
						{
							double charWidth = this.MeasureString(chunk.Substring(consumed, 1), fontSize);
							if (partWidth + charWidth > maxWidth)
							{
								break;
							}
							partWidth += charWidth;
							consumed++;
						}
						if (consumed == 0 && chunk.Length > 0)
						{
							consumed = 1;
						}
						break;
					}
				}
				// Stop after a CR, so it ends the current line, or when the text is used up.
				if ((chunk != "" && chunk[0] == '\r') || remaining == "")
				{
					break;
				}
			}
			return consumed + leadingSpaces;
		}

		/// <summary>
		/// Sums MeasureCharWidth for each character in order, with no kerning.
		/// </summary>
		internal double MeasureString(string text, double fontSize)
		{
			double width = 0.0;
			for (int i = 0; i < text.Length; i++)
			{
				width += this.MeasureCharWidth(text[i], fontSize);
			}
			return width;
		}

		/// <summary>
		/// Width in text-space units of one character at fontSize. Composite fonts look up "CID:n"
		/// and use 1000 when no entry exists, not DefaultWidth. Simple fonts index Widths with the
		/// low byte of the code.
		/// </summary>
		internal double MeasureCharWidth(int charCode, double fontSize)
		{
			int width = 1000;
			if (this.IsComposite)
			{
				if (this.CidWidths != null)
				{
					string key = "CID:" + charCode.ToString(CultureInfo.InvariantCulture);
					if (this.CidWidths[key] != null)
					{
						width = (int)this.CidWidths[key];
					}
				}
			}
			else
			{
				// The cast keeps only the low byte, so code 0x141 is measured as code 0x41, and
				// the width is truncated to a whole number.
				width = (int)this.Widths[((byte)charCode)];
			}
			// Widths are in thousandths of the font size; for example width 556 at size 12 gives
			// 6.672.
			return fontSize * width / 1000.0;
		}
	}
}
