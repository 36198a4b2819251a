using System.Collections.Generic;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix.Graphics.Fonts
{
	/// <summary>
	/// A simple (Type 1) font of a document that is not one of the standard fonts: its codes,
	/// widths (/FirstChar, /Widths) and glyph names (/Encoding, with /Differences) come from its
	/// dictionary, the characters of the glyph names from the glyph list.
	/// </summary>
	internal class PostScriptFont : PDFFontBase
	{
		private Dictionary<char, byte> charCodes = new Dictionary<char, byte>();

		private double[] widths = new double[256];

		internal PostScriptFont(PDFCosObject pdfObject)
		{
			SetCosObject(pdfObject);
			PDFDictionary dictionary = pdfObject.Dictionary;
			int firstChar = dictionary.GetInt("/FirstChar", 0);
			PDFArray widthArray = dictionary["/Widths"] as PDFArray;
			for (int i = 0; widthArray != null && i < widthArray.Length && firstChar + i < 256; i++)
			{
				PDFNumber width = widthArray[i] as PDFNumber;
				this.widths[firstChar + i] = width == null ? 0.0 : width.Value;
			}
			string encodingName = dictionary.GetText("/Encoding", "");
			PDFArray differences = null;
			PDFDictionary encoding = dictionary.GetDictionary("/Encoding", null);
			if (encoding != null)
			{
				encodingName = encoding.GetText("/BaseEncoding", "/StandardEncoding");
				differences = encoding.GetArray("/Differences", null);
			}
			string[] names = App.Fonts.GlyphListTable.GetEncodingNames(App.Fonts.GlyphListTable.GetEncodingKind(encodingName == "" ? "/StandardEncoding" : encodingName));
			if (differences != null)
			{
				names = App.Fonts.GlyphListTable.ApplyDifferences(FontName, names, differences);
			}
			Dictionary<string, char> characters = App.Fonts.GlyphListTable.ToCharDictionary();
			// Like the standard fonts, the lowest code of a character is kept.
			for (int code = 0; code < names.Length && code < 256; code++)
			{
				char character;
				if (names[code] != null && characters.TryGetValue(names[code], out character) && !this.charCodes.ContainsKey(character))
				{
					this.charCodes[character] = (byte)code;
				}
			}
		}

		public override double GetCharWidth(char charCode)
		{
			byte code;
			return this.charCodes.TryGetValue(charCode, out code) ? this.widths[code] : 0.0;
		}

		internal override byte[] EncodeText(string text)
		{
			// The characters are mapped to their codes first; the codes are then escaped inside the literal string,
			// so a code that is a delimiter byte cannot end it.
			System.Collections.Generic.List<byte> result = new System.Collections.Generic.List<byte>(text.Length + 2);
			result.Add((byte)'(');
			foreach (char character in text)
			{
				byte code;
				code = this.charCodes.TryGetValue(character, out code) ? code : (byte)character;
				if (code == '(' || code == ')' || code == '\\' || code == '\r' || code == '\n')
				{
					result.Add((byte)'\\');
					code = code == '\r' ? (byte)'r' : code == '\n' ? (byte)'n' : code;
				}
				result.Add(code);
			}
			result.Add((byte)')');
			return result.ToArray();
		}

		internal override bool CanDisplay(string text)
		{
			for (int i = 0; text != null && i < text.Length; i++)
			{
				if (!this.charCodes.ContainsKey(text[i]))
				{
					return false;
				}
			}
			return true;
		}

		internal override double GetAscent()
		{
			return Size * GetAscent(GetCosObject().Dictionary.GetDictionary("/FontDescriptor", null)) / 1000;
		}

		/// <summary>
		/// A descriptor's /Ascent; without one, the top of its /FontBBox, else of the embedded
		/// program's bounding box (0 when none gives one).
		/// </summary>
		internal static double GetAscent(PDFDictionary descriptor)
		{
			if (descriptor == null)
			{
				return 0.0;
			}
			if (descriptor["/Ascent"] != null)
			{
				return descriptor.GetReal("/Ascent", 0.0);
			}
			PDFArray bbox = descriptor.GetArray("/FontBBox", null);
			if (bbox != null && bbox.Length == 4)
			{
				return bbox.ToFloatArray()[3];
			}
			PDFCosObject file = descriptor.GetCosObject("/FontFile2", null) ?? descriptor.GetCosObject("/FontFile3", null) ?? descriptor.GetCosObject("/FontFile", null);
			global::Fonts.Parsing.FontProgram program = file == null ? null : global::Fonts.Parsing.FontProgram.LoadFont(new System.IO.MemoryStream(file.DecodedStream), file.Dictionary.GetText("/Subtype", "/Type1"), "", 0, false, false);
			return program != null && program.Bbox != null && program.UnitsPerEm > 0 ? program.Bbox.YMax * 1000.0 / program.UnitsPerEm : 0.0;
		}

		internal override bool HasUnicodeMap()
		{
			return true;
		}
	}

	/// <summary>
	/// A composite font of a document whose descendant is not TrueType: codes go through the CMap
	/// that /Encoding names (Identity-H or -V, an embedded CMap, or a predefined one the renderer reads)
	/// to CIDs, whose widths come from /W and /DW. A character's code is the one its /ToUnicode
	/// map gives it, or, for a CMap keyed by UCS-2, its own value.
	/// </summary>
	internal class Type0Font : PDFFontBase
	{
		private System.Collections.Hashtable cidWidths;

		private double defaultWidth;

		// Null for a CMap the renderer does not have: then no text can be written with the font.
		private PdfCMaps.CMap encoding;

		private bool unicodeKeyed;

		private PdfCMaps.CMap toUnicode;

		internal Type0Font(PDFCosObject pdfObject)
		{
			SetCosObject(pdfObject);
			PDFDictionary descendant = pdfObject.Dictionary.GetArray("/DescendantFonts", null).GetDictionary(0);
			this.defaultWidth = descendant.GetReal("/DW", 1000.0);
			this.cidWidths = descendant["/W"] == null ? new System.Collections.Hashtable() : App.Fonts.GlyphListTable.ParseCidWidths(descendant["/W"].ToString(), this.defaultWidth);
			string encodingName = pdfObject.Dictionary.GetText("/Encoding", "");
			PDFCosObject embeddedCMap = pdfObject.Dictionary["/Encoding"] as PDFCosObject;
			if (embeddedCMap != null)
			{
				this.encoding = PdfCMaps.CMap.ParseCMap(embeddedCMap);
			}
			else if (encodingName == "/Identity-H" || encodingName == "/Identity-V")
			{
				this.encoding = PdfCMaps.CMap.CreateIdentity(encodingName == "/Identity-H", 2);
			}
			else
			{
				try
				{
					this.encoding = PdfCMaps.CMap.GetPredefinedCMap(encodingName);
				}
				catch (System.NotSupportedException)
				{
				}
			}
			this.unicodeKeyed = encodingName.IndexOf("UCS2") != -1;
			PDFCosObject toUnicodeStream = pdfObject.Dictionary["/ToUnicode"] as PDFCosObject;
			if (toUnicodeStream != null)
			{
				this.toUnicode = PdfCMaps.CMap.Parse(toUnicodeStream.DecodedStream);
			}
		}

		/// <summary>The code of a character, -1 when the font has none that maps to a glyph (a CID above 0).</summary>
		private int GetCode(char character)
		{
			int code = this.toUnicode != null ? this.toUnicode.GetCode(character) : -1;
			if (code < 0 && this.unicodeKeyed)
			{
				code = character;
			}
			return this.encoding != null && code >= 0 && this.encoding.LookupCid(code) > 0 ? code : -1;
		}

		public override double GetCharWidth(char charCode)
		{
			int code = this.GetCode(charCode);
			object width = code < 0 ? null : this.cidWidths["CID:" + this.encoding.LookupCid(code).ToString(System.Globalization.CultureInfo.InvariantCulture)];
			return width == null ? this.defaultWidth : System.Convert.ToDouble(width);
		}

		/// <summary>A hex string of the characters' codes, each as long as the CMap's code space gives it; characters without a code are left out.</summary>
		internal override byte[] EncodeText(string text)
		{
			System.Text.StringBuilder hex = new System.Text.StringBuilder("<");
			foreach (char character in text ?? "")
			{
				int code = this.GetCode(character);
				if (code >= 0)
				{
					bool oneByte = this.encoding.Codespaces.Exists(range => range.Length == 1 && code >= range.Low && code <= range.High);
					hex.Append(code.ToString(oneByte ? "X2" : "X4"));
				}
			}
			return System.Text.Encoding.ASCII.GetBytes(hex.Append('>').ToString());
		}

		internal override bool CanDisplay(string text)
		{
			for (int i = 0; text != null && i < text.Length; i++)
			{
				if (this.GetCode(text[i]) < 0)
				{
					return false;
				}
			}
			return true;
		}

		internal override double GetAscent()
		{
			PDFDictionary descendant = GetCosObject().Dictionary.GetArray("/DescendantFonts", null).GetDictionary(0);
			return Size * PostScriptFont.GetAscent(descendant.GetDictionary("/FontDescriptor", null)) / 1000;
		}

		internal override bool HasUnicodeMap()
		{
			return true;
		}
	}
}
