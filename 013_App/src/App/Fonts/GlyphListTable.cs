using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using App.Pdf.PageMerging;
using Compression.Levels;
using Compression.Options;
using GARSALIX.Components.PDFEngine.PDFObjects;
using UglyToad.PdfPig.Fonts;
using UglyToad.PdfPig.Fonts.AdobeFontMetrics;
using UglyToad.PdfPig.Fonts.Encodings;
using UglyToad.PdfPig.Fonts.Standard14Fonts;

namespace App.Fonts
{
	/// <summary>
	/// Glyph list, encodings and metrics of the 14 standard fonts (written from the uses in FontInfo,
	/// AcroFormFont, CffGlyphSource and AnnotationAppearance; the Adobe glyph list, the encodings and the
	/// Adobe font metrics come from the PdfPig package, the font programs from the machine's fonts).
	/// </summary>
	internal static class GlyphListTable
	{
		private static readonly Standard14Font[] fonts =
		{
			Standard14Font.Helvetica, Standard14Font.HelveticaBold, Standard14Font.HelveticaOblique, Standard14Font.HelveticaBoldOblique,
			Standard14Font.TimesRoman, Standard14Font.TimesBold, Standard14Font.TimesItalic, Standard14Font.TimesBoldItalic,
			Standard14Font.Courier, Standard14Font.CourierBold, Standard14Font.CourierOblique, Standard14Font.CourierBoldOblique,
			Standard14Font.Symbol, Standard14Font.ZapfDingbats
		};

		/// <summary>Per standard font, its base name and the names mapped to it, each followed by '*'.</summary>
		internal static readonly string[] StandardFontPatterns = new string[14];

		internal static string[] StandardFontNames { get { return StandardFontPatterns; } }

		/// <summary>Per standard font, the file name of the metric-compatible face among the machine's fonts (fonts-urw-base35).</summary>
		internal static readonly string[] StandardFontFiles =
		{
			"NimbusSans-Regular", "NimbusSans-Bold", "NimbusSans-Italic", "NimbusSans-BoldItalic",
			"NimbusRoman-Regular", "NimbusRoman-Bold", "NimbusRoman-Italic", "NimbusRoman-BoldItalic",
			"NimbusMonoPS-Regular", "NimbusMonoPS-Bold", "NimbusMonoPS-Italic", "NimbusMonoPS-BoldItalic",
			"StandardSymbolsPS", "D050000L"
		};

		internal static readonly double[] StandardAscents = new double[14];
		internal static readonly double[] StandardDescents = new double[14];
		internal static readonly double[] StandardCapHeights = new double[14];

		/// <summary>Glyph names and, at the same index, their Unicode values.</summary>
		internal static readonly string[] GlyphNames;
		internal static readonly int[] GlyphUnicodes;

		private static readonly AdobeFontMetrics[] metrics = new AdobeFontMetrics[14];

		private static readonly string[] fontFolders = { "/usr/share/fonts", "/usr/local/share/fonts", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".fonts"), Environment.GetFolderPath(Environment.SpecialFolder.Fonts) };

		static GlyphListTable()
		{
			for (int i = 0; i < 14; i++)
			{
				metrics[i] = Standard14.GetAdobeFontMetrics(fonts[i]);
				StandardAscents[i] = metrics[i].Ascender;
				StandardDescents[i] = metrics[i].Descender;
				StandardCapHeights[i] = metrics[i].CapHeight;
				StandardFontPatterns[i] = metrics[i].FontName + "*";
			}
			foreach (string alias in Standard14.GetNames())
			{
				for (int i = 0; i < 14; i++)
				{
					if (metrics[i].FontName == Standard14.GetMappedFontName(alias) && StandardFontPatterns[i].IndexOf(alias + "*") == -1)
					{
						StandardFontPatterns[i] += alias + "*";
					}
				}
			}
			// Every BMP code point the glyph list names, then the names of the standard encodings
			// (the aliases among them included).
			Dictionary<string, int> table = new Dictionary<string, int>();
			for (int code = 1; code < 0x10000; code++)
			{
				if (code >= 0xD800 && code <= 0xDFFF)
				{
					continue;
				}
				string name = GlyphList.AdobeGlyphList.UnicodeCodePointToName(code);
				if (name != null && name != GlyphList.NotDefined && !table.ContainsKey(name))
				{
					table[name] = code;
				}
			}
			foreach (Encoding encoding in new Encoding[] { StandardEncoding.Instance, WinAnsiEncoding.Instance, MacRomanEncoding.Instance, PdfDocEncoding.Instance, SymbolEncoding.Instance })
			{
				foreach (string name in encoding.CodeToNameMap.Values)
				{
					string unicode = GlyphList.AdobeGlyphList.NameToUnicode(name);
					if (!table.ContainsKey(name) && !string.IsNullOrEmpty(unicode))
					{
						table[name] = unicode[0];
					}
				}
			}
			GlyphNames = new string[table.Count];
			GlyphUnicodes = new int[table.Count];
			table.Keys.CopyTo(GlyphNames, 0);
			table.Values.CopyTo(GlyphUnicodes, 0);
		}

		/// <summary>A new name-to-character table of the glyph list.</summary>
		internal static Dictionary<string, char> ToCharDictionary()
		{
			Dictionary<string, char> table = new Dictionary<string, char>();
			for (int i = 0; i < GlyphNames.Length; i++)
			{
				table[GlyphNames[i]] = (char)GlyphUnicodes[i];
			}
			return table;
		}

		internal static EncodingKind GetEncodingKind(string encodingName)
		{
			switch (encodingName)
			{
				case "/StandardEncoding": return EncodingKind.Standard;
				case "/WinAnsiEncoding": return EncodingKind.WinAnsi;
				case "/MacRomanEncoding": return EncodingKind.MacRoman;
				case "/MacExpertEncoding": return EncodingKind.MacExpert;
				case "/Identity-H": return EncodingKind.IdentityH;
				case "/Identity-V": return EncodingKind.IdentityV;
				case "/UniGB-UCS2-H": return EncodingKind.UniGbUcs2H;
				case "/UniGB-UCS2-V": return EncodingKind.UniGbUcs2V;
			}
			if (encodingName.IndexOf("RKSJ") != -1)
			{
				return EncodingKind.ShiftJis;
			}
			return encodingName.IndexOf("UCS2") != -1 ? EncodingKind.Ucs2 : EncodingKind.Default;
		}

		/// <summary>
		/// A new array of the 256 glyph names of a simple-font encoding; Default is the standard
		/// encoding the standard Latin fonts have built in. Other kinds give 256 nulls.
		/// </summary>
		internal static string[] GetEncodingNames(EncodingKind encoding)
		{
			switch (encoding)
			{
				case EncodingKind.Default:
				case EncodingKind.Standard: return EncodingTables.ToNames(StandardEncoding.Instance);
				case EncodingKind.WinAnsi: return EncodingTables.ToNames(WinAnsiEncoding.Instance);
				case EncodingKind.MacRoman: return EncodingTables.ToNames(MacRomanEncoding.Instance);
				default: return new string[256];
			}
		}

		/// <summary>A copy of the names with a Differences array ([code /name /name code /name ...]) laid over them.</summary>
		internal static string[] ApplyDifferences(string fontName, string[] glyphNames, PDFArray differences)
		{
			string[] names = (string[])glyphNames.Clone();
			int code = 0;
			for (int i = 0; i < differences.Length; i++)
			{
				PDFNumber number = differences[i] as PDFNumber;
				PDFName name = differences[i] as PDFName;
				if (number != null)
				{
					code = (int)number.Value;
				}
				else if (name != null)
				{
					if (code >= 0 && code < names.Length)
					{
						names[code] = FilterHelpers.UnescapeName(name.Value).Substring(1);
					}
					code++;
				}
			}
			return names;
		}

		/// <summary>The widths of a standard font for the 256 glyph names, in thousandths of an em (0 where it lacks the glyph).</summary>
		internal static double[] GetStandardWidths(int standardIndex, string[] glyphNames)
		{
			double[] widths = new double[256];
			for (int code = 0; code < 256 && code < glyphNames.Length; code++)
			{
				AdobeFontMetricsIndividualCharacterMetric metric;
				if (glyphNames[code] != null && metrics[standardIndex].CharacterMetrics.TryGetValue(glyphNames[code], out metric))
				{
					widths[code] = metric.Width.X;
				}
			}
			return widths;
		}

		/// <summary>The Unicode text of each glyph name (null where the name has none).</summary>
		internal static string[] GetDisplayNames(string[] glyphNames)
		{
			string[] display = new string[glyphNames.Length];
			for (int i = 0; i < glyphNames.Length; i++)
			{
				if (glyphNames[i] != null && !glyphNames[i].StartsWith("CID:"))
				{
					string unicode = GlyphList.AdobeGlyphList.NameToUnicode(glyphNames[i]) ?? GlyphList.ZapfDingbats.NameToUnicode(glyphNames[i]);
					display[i] = string.IsNullOrEmpty(unicode) ? null : unicode;
				}
			}
			return display;
		}

		/// <summary>
		/// Reads a CID font's /W array ("[c [w1 w2 ...] cFirst cLast w ...]") into "CID:n" keys with
		/// int widths; CIDs it does not name keep the font's default width through the caller.
		/// </summary>
		internal static Hashtable ParseCidWidths(string widths, double defaultWidth)
		{
			Hashtable table = new Hashtable();
			string[] tokens = widths.Replace("[", " [ ").Replace("]", " ] ").Split(new char[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			List<double> numbers = new List<double>();
			int depth = 0;
			int cid = 0;
			foreach (string token in tokens)
			{
				double value;
				if (token == "[")
				{
					depth++;
					if (depth == 2)
					{
						cid = numbers.Count > 0 ? (int)numbers[numbers.Count - 1] : 0;
						numbers.Clear();
					}
				}
				else if (token == "]")
				{
					depth--;
				}
				else if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					if (depth == 2)
					{
						table["CID:" + (cid++).ToString(CultureInfo.InvariantCulture)] = (int)value;
					}
					else
					{
						numbers.Add(value);
						if (numbers.Count == 3)
						{
							for (int c = (int)numbers[0]; c <= (int)numbers[1]; c++)
							{
								table["CID:" + c.ToString(CultureInfo.InvariantCulture)] = (int)numbers[2];
							}
							numbers.Clear();
						}
					}
				}
			}
			return table;
		}

		/// <summary>Opens a font file of the machine's font folders by its name without extension (.otf, .ttf, .t1, .pfb); null when none is found.</summary>
		internal static Stream GetStandardFontStream(string fontName, int faceIndex)
		{
			foreach (string folder in fontFolders)
			{
				if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
				{
					continue;
				}
				foreach (string extension in new string[] { ".otf", ".ttf", ".t1", ".pfb" })
				{
					string[] files = Directory.GetFiles(folder, fontName + extension, SearchOption.AllDirectories);
					if (files.Length > 0)
					{
						return File.OpenRead(files[0]);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The standard face that stands in for a font that is not embedded: the standard font of
		/// that name, else one chosen by the descriptor flags (fixed pitch, serif, italic, force
		/// bold) and the name's Bold/Italic/Oblique.
		/// </summary>
		internal static string FindSubstituteFont(string fontName, int flags, string ordering, out OptionFlags options)
		{
			options = OptionFlags.None;
			for (int i = 0; i < StandardFontPatterns.Length; i++)
			{
				if (StandardFontPatterns[i].IndexOf(fontName + "*") != -1)
				{
					return StandardFontFiles[i];
				}
			}
			if ((flags & 4) != 0 && fontName.IndexOf("Symbol") != -1)
			{
				return StandardFontFiles[12];
			}
			int family = (flags & 1) != 0 ? 8 : ((flags & 2) != 0 ? 4 : 0);
			bool bold = (flags & 0x40000) != 0 || fontName.IndexOf("Bold") != -1 || fontName.IndexOf("Black") != -1;
			bool italic = (flags & 0x40) != 0 || fontName.IndexOf("Italic") != -1 || fontName.IndexOf("Oblique") != -1;
			return StandardFontFiles[family + (bold ? 1 : 0) + (italic ? 2 : 0)];
		}
	}
}
