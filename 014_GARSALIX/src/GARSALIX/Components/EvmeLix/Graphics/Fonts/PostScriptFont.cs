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
			text = "(" + EscapeString(text) + ")";
			byte[] result = new byte[text.Length];
			for (int i = 0; i < result.Length; i++)
			{
				byte code;
				result[i] = this.charCodes.TryGetValue(text[i], out code) ? code : (byte)text[i];
			}
			return result;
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
			PDFDictionary descriptor = GetCosObject().Dictionary.GetDictionary("/FontDescriptor", null);
			return Size * (descriptor == null ? 750.0 : descriptor.GetReal("/Ascent", 750.0)) / 1000;
		}

		internal override bool HasUnicodeMap()
		{
			return true;
		}
	}

	/// <summary>
	/// A composite font of a document whose descendant is not TrueType: two-byte codes, which are
	/// taken as the characters' Unicode values (Identity-H), and widths from /W and /DW.
	/// </summary>
	internal class Type0Font : PDFFontBase
	{
		private System.Collections.Hashtable cidWidths;

		private double defaultWidth;

		internal Type0Font(PDFCosObject pdfObject)
		{
			SetCosObject(pdfObject);
			PDFDictionary descendant = pdfObject.Dictionary.GetArray("/DescendantFonts", null).GetDictionary(0);
			this.defaultWidth = descendant.GetReal("/DW", 1000.0);
			this.cidWidths = descendant["/W"] == null ? new System.Collections.Hashtable() : App.Fonts.GlyphListTable.ParseCidWidths(descendant["/W"].ToString(), this.defaultWidth);
		}

		public override double GetCharWidth(char charCode)
		{
			object width = this.cidWidths["CID:" + ((int)charCode).ToString(System.Globalization.CultureInfo.InvariantCulture)];
			return width == null ? this.defaultWidth : System.Convert.ToDouble(width);
		}

		internal override byte[] EncodeText(string text)
		{
			System.Text.StringBuilder hex = new System.Text.StringBuilder("<");
			foreach (char character in text ?? "")
			{
				hex.Append(((int)character).ToString("X4"));
			}
			return System.Text.Encoding.ASCII.GetBytes(hex.Append('>').ToString());
		}

		internal override bool CanDisplay(string text)
		{
			return true;
		}

		internal override double GetAscent()
		{
			PDFDictionary descendant = GetCosObject().Dictionary.GetArray("/DescendantFonts", null).GetDictionary(0);
			PDFDictionary descriptor = descendant.GetDictionary("/FontDescriptor", null);
			return Size * (descriptor == null ? 880.0 : descriptor.GetReal("/Ascent", 880.0)) / 1000;
		}

		internal override bool HasUnicodeMap()
		{
			return true;
		}
	}
}
