using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a PDF font.
	/// </summary>
	public abstract class PDFFont
	{
		#region Protected Fields

		/// <summary>
		/// Font label.
		/// </summary>
		protected string label;
		/// <summary>
		/// Font's encoding.
		/// </summary>
		protected PDFEncoding encoding;
		/// <summary>
		/// Font metrics provider.
		/// </summary>
		protected PDFFontMetrics fontMetrics;
		
		#endregion

		#region Private Fields

		/// <summary>
		/// Text rendering mode.
		/// </summary>
        private PDFTextRenderingMode textRenderingMode = PDFTextRenderingMode.Default;
		/// <summary>
		/// Character spacing.
		/// </summary>
		private double characterSpacing;
		/// <summary>
		/// Font dictionary.
		/// </summary>
		private PDFCosDictionary fontDictionary;
		/// <summary>
		/// Point size; TextWidth and the word spacing in GetCommandBytes scale the 1/1000-unit
		/// glyph widths by this value.
		/// </summary>
		private double fontSize;
		private bool bold;
		private bool italic;
		private bool underline;
		private bool strikethrough;
		private double strikethroughOffset;

		#endregion

		#region Constructor

		/// <summary>
		/// Internal constructor.
		/// </summary>
		internal PDFFont()
		{
			// The GUID bytes are mixed with the tick count to seed Random, so fonts created in the
			// same tick still get different labels.
			System.Guid guid = System.Guid.NewGuid();
			byte[] bytes = guid.ToByteArray();
			int sum = 0;
			int counter;
			for (counter = 0; counter < bytes.Length; counter++)
			{
				// Each byte is weighted by a power of two that halves as the index rises; from
				// index 16 on the shift is negative and gives an undefined weight, but a GUID has
				// exactly 16 bytes.
				sum += bytes[counter] * (1 << (15 - counter));
			}
			Random random = new Random(Environment.TickCount + sum);
			// Values 65 to 90 cast to the uppercase letters 'A' to 'Z'.
			int number1 = random.Next(26) + 65;
			int number2 = random.Next(26) + 65;
			int number3 = random.Next(26) + 65;
			int number4 = random.Next(26) + 65;
			int number5 = random.Next(26) + 65;
			int number6 = random.Next(26) + 65;
			// Six uppercase letters followed by '+' form a subset tag, for example "KQZRAB+".
			label = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}{4}{5}+",
				(char)number1, (char)number2, (char)number3, (char)number4, (char)number5, (char)number6);
			characterSpacing = 0;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the text rendering mode.
		/// </summary>
		public PDFTextRenderingMode TextRenderingMode
		{
			get { return textRenderingMode; }
			set { textRenderingMode = value; }
		}

		/// <summary>
		/// Gets or sets the character spacing.
		/// </summary>
		public double CharacterSpacing
		{
			get { return characterSpacing; }
			set { characterSpacing = value; }
		}

		/// <summary>
		/// Gets or sets the encoding.
		/// </summary>
		internal PDFEncoding Encoding
		{
			get { return encoding; }
			set { encoding = value; }
		}

		/// <summary>
		/// Gets the font metrics.
		/// </summary>
		public PDFFontMetrics Metrics
		{
			get { return fontMetrics; }
		}

		/// <summary>
		/// Gets or sets the font dictionary.
		/// </summary>
		internal PDFCosDictionary FontDictionary
		{
			get { return fontDictionary; }
			set { fontDictionary = value; }
		}

		/// <summary>
		/// Gets a boolean value, indicating whether this font is unable to support text.
		/// </summary>
		internal virtual bool DoNotSupportText
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the font descriptor ready to be written in a PDF document.
		/// </summary>
		internal string FontDescriptorString
		{
			get 
			{
				string fontName = FontName;
				// A subset name has the form "TAG+Name"; everything up to and including '+' is cut
				// off and a leading slash is put back.
				int subsetIndex = fontName.IndexOf('+');
				if (subsetIndex >= 0)
				{
					fontName = "/" + fontName.Substring(subsetIndex + 1);
				}
				return fontName;
			}
		}

		/// <summary>
		/// Gets the font name.
		/// </summary>
		internal string FontName
		{
			get 
			{
				return fontDictionary.Get(PDFNames.BaseFont, "");
			}
		}

		/// <summary>
		/// Gets the Ascent of the font.
		/// </summary>
		internal virtual double Ascent
		{
			get { return 0; }
		}

		/// <summary>
		/// Gets the Descent of the font.
		/// </summary>
		internal virtual double Descent
		{
			get { return 0; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Encodes the a string using the font encoding.
		/// </summary>
		/// <param name="text">String to be encoded.</param>
		/// <returns>A byte array representing the encoded string.</returns>
		public virtual byte[] EncodeString(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException("text");
			}

			// GetCommandBytes returns the string with one delimiter byte at each end; those two
			// bytes are dropped, so the result is two bytes shorter.
			byte[] textBytes = GetCommandBytes(text, false);
			byte[] encodedText = new byte[textBytes.Length - 2];
			Array.Copy(textBytes, 1, encodedText, 0, encodedText.Length);
			return encodedText;
		}
		#endregion

		#region Properties
		
		/// <summary>
		/// Gets a boolean value indicating whether this PDFFont object doesn't support drawing.
		/// </summary>
		internal virtual bool DoNotSupportContent
		{
			get { return false; }
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Gets the bytes representing the command which describes the string (using the PDF operator Tj or TJ).
		/// </summary>
		/// <param name="text">String to be encoded.</param>
		/// <param name="unicodeText">If true, the string is from PDF engine.</param>
		/// <returns>The command which describes the string.</returns>
		internal virtual byte[] GetCommandBytes(string text, bool unicodeText)
		{
			return null;
		}

		/// <summary>
		/// Gets the command which describes the string (using the PDF operator Tj or TJ).
		/// </summary>
		/// <param name="text">String to be converted.</param>
		/// <param name="displayTextWidth">Text width.</param>
		/// <param name="unicodeText">Not used by the base implementation.</param>
		/// <returns>The command which describes the string.</returns>
		internal virtual byte[] GetCommandBytes(string text, double displayTextWidth, 
			bool unicodeText)
		{
			// Only ASCII spaces are counted, because the word spacing is spread over these blanks.
			int blanksCount = 0;
			for (int counter = 0; counter < text.Length; counter++)
			{
				if (text[counter] == ' ')
				{
					blanksCount++;
				}
			}
			//Init the encoding
			text = AdjustEncoding(text);

			double wordSpacing = 0;
			if (blanksCount > 0)
			{
				// The missing width is spread over the blanks and turned into text-space units,
				// per 1000 of the font size. Example: 100 wide, 88 measured, 3 blanks, size 12
				// gives 1000*12/3/12 = 333.33.
				wordSpacing = ((1000 * (displayTextWidth - TextWidth(text)))/blanksCount)/Size;
				string wordSpacingString = string.Format(CultureInfo.InvariantCulture, "{0}", wordSpacing);
				// Each "@ws" marker in the text is replaced by the computed spacing value.
				text = text.Replace("@ws", wordSpacingString);
			}
			text = "[" + text + "] TJ";
			return DefaultEncoding.ExportToPDFEncoding(text);
		}

		/// <summary>
		/// Adjust the PDF engine encoding to the available encoding.
		/// </summary>
		/// <param name="text">String to be converted.</param>
		/// <returns>Adjusted string.</returns>
		internal virtual string AdjustEncoding(string text)
		{
			StringBuilder sb = new StringBuilder(text.Length);
			// Escapes are read in one pass from left to right, so a backslash produced by "\\\\"
			// never combines with the next character into a new escape.
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if ((c == '\\') && (i + 1 < text.Length))
				{
					char next = text[i + 1];
					string code = (i + 3 < text.Length) ? text.Substring(i + 1, 3) : "";
					if ((next == '\\') || (next == '(') || (next == ')')) { sb.Append(next); i++; continue; }
					if (next == 'r') { sb.Append('\r'); i++; continue; }
					if (next == 'n') { sb.Append('\n'); i++; continue; }
					if (next == 't') { sb.Append('\t'); i++; continue; }
					if (code == "002") { sb.Append('\x02'); i += 3; continue; }
					if (code == "001") { sb.Append('\x01'); i += 3; continue; }
				}
				sb.Append(c);
			}
			return sb.ToString();
		}

		#endregion

		internal virtual void TrackFont(string text)
		{
			
		}

		/// <summary>
		/// Gets the number of characters from the beginning of the text that fit in the given width.
		/// </summary>
		/// <param name="text">Text to be measured.</param>
		/// <param name="width">Available width.</param>
		/// <param name="slo">Options that specify how the string is laid out.</param>
		/// <returns>The number of characters that fit, negative if the first word does not fit.</returns>
		protected internal virtual int GetFittedTextLength(string text, double width, PDFStringLayoutOptions slo)
		{
			// fittedLength counts characters after trimming; trimmedCount is added back at the
			// end, so the result indexes into the original text.
			int fittedLength = 0;
			int tokenLength = 0;
			int trimmedCount = 0;
			double currentWidth = 0;
			char[] blanks = new char[] { ' ' };
			char[] separators = new char[] { ' ', '\r', '\n' };
			bool isWord = false;
			bool isFirstWord = true;
			string remaining;
			if (slo.HorizontalAlign != PDFStringHorizontalAlign.Justified)
			{
				remaining = text;
			}
			else
			{
				// With justified text, leading blanks are skipped, but they still count toward the
				// returned length.
				remaining = text.TrimStart(blanks);
				trimmedCount = text.Length - remaining.Length;
			}
			do
			{
				int separatorIndex = remaining.IndexOfAny(separators);
				string token;
				if (separatorIndex >= 0)
				{
					if (separatorIndex == 0)
					{
						tokenLength = 1;
						// A "\r\n" pair is taken as one two-character token, so a line break is
						// never split between lines.
						if ((remaining[0] == '\r') && (remaining.Length > 1) && (remaining[1] == '\n'))
						{
							tokenLength = 2;
						}
						isWord = false;
					}
					else
					{
						tokenLength = separatorIndex;
						isWord = true;
					}
					token = remaining.Substring(0, tokenLength);
					remaining = remaining.Substring(tokenLength);
				}
				else
				{
					token = remaining;
					tokenLength = token.Length;
					remaining = "";
					isWord = true;
				}

				double tokenWidth = TextWidth(token);
				// A word that overflows ends the line, except the first word, which is always
				// accepted so the line is never empty. Separators are always added, even past the
				// width.
				if (isWord && (currentWidth + tokenWidth > width) && !isFirstWord)
				{
					break;
				}
				currentWidth += tokenWidth;
				fittedLength += tokenLength;

				if (isWord && isFirstWord)
				{
					isFirstWord = false;
					// If the first word alone is wider than the line, it is either cut at
					// character level or reported as a negative length.
					if (tokenWidth > width)
					{
						if (slo.ForceLongWordsWrap)
						{
							double partialWidth = 0;
							fittedLength = 0;
							// Characters are added one at a time until the next one would
							// overflow; this can give 0 if the width is narrower than one
							// character.
							while (fittedLength < token.Length)
							{
								double charWidth = TextWidth(token.Substring(fittedLength, 1));
								if (partialWidth + charWidth > width)
								{
									break;
								}
								partialWidth += charWidth;
								fittedLength++;
							}
							break;
						}
						// A negative value tells the caller the first word does not fit; its
						// magnitude includes the characters already accepted.
						fittedLength = -fittedLength;
						break;
					}
				}

				// A line break token ends the line after it has been counted.
				if ((token != "") && ((token[0] == '\r') || (token[0] == '\n')))
				{
					break;
				}
			}
			while (remaining != "");

			return fittedLength + trimmedCount;
		}

		#region Public Properties

		/// <summary>
		/// Gets or sets the size.
		/// </summary>
		public double Size
		{
			get { return fontSize; }
			set { fontSize = value; }
		}

		/// <summary>
		/// Gets or sets the bold.
		/// </summary>
		public virtual bool Bold
		{
			get { return bold; }
			set { bold = value; }
		}

		/// <summary>
		/// Gets or sets the italic.
		/// </summary>
		public virtual bool Italic
		{
			get { return italic; }
			set { italic = value; }
		}

		/// <summary>
		/// Gets or sets the underlined.
		/// </summary>
		public bool Underline
		{
			get { return underline; }
			set { underline = value; }
		}

		/// <summary>
		/// Gets or sets the strikethrough.
		/// </summary>
		public bool Strikethrough
		{
			get { return strikethrough; }
			set { strikethrough = value; }
		}

		/// <summary>
		/// Gets or sets the strikethrough offset.
		/// </summary>
		public double StrikethroughOffset
		{
			get { return strikethroughOffset; }
			set { strikethroughOffset = value; }
		}

		#endregion

		/// <summary>
		/// Gets the text width.
		/// </summary>
		/// <param name="text">String to be converted.</param>
		/// <returns>The text width.</returns>
		internal virtual double TextWidth(string text)
		{
			double returnValue = 0;
			double charactersSpacing = 0;
			int index;
			if (text != null)
			{
				// Spacing goes between characters, so n characters add n-1 gaps. An empty string
				// gives -CharacterSpacing.
				charactersSpacing = CharacterSpacing * (text.Length - 1);
				for (index = 0; index < text.Length; index++)
				{
					returnValue += GetCharWidth(text[index]);
				}
			}
			double bolditalicSpacing = 0;
			if (Bold)
			{
				if (Italic)
				{
					// Bold italic adds a fixed extra width of 3.9% of the size; for example, size
					// 10 adds 0.39.
					bolditalicSpacing = Size / 10 * 0.39;
				}
			}
			return ((returnValue * Size) / 1000) + bolditalicSpacing + charactersSpacing;
		}

		/// <summary>
		/// Gets the character width.
		/// </summary>
		/// <param name="charCode">Character code.</param>
		/// <returns>The character width.</returns>
		public virtual double GetCharWidth(char charCode)
		{
			return 0;
		}

		/// <summary>
		/// Creates a PDFFont object.
		/// </summary>
		/// <param name="fontDictionary">PDFCosDictionary that describes the font.</param>
		/// <returns>The PDFFont object.</returns>
		internal static PDFFont ConstructFont(PDFCosDictionary fontDictionary)
		{
			PDFFont font = null;
			string subtype = fontDictionary.Get(PDFNames.Subtype, "");
			string baseFont = fontDictionary.Get(PDFNames.BaseFont, "");
			if (subtype == PDFNames.Type1)
			{
				if (!(fontDictionary[PDFNames.FontDescriptor] is PDFCosDictionary))
				{
					//Standard font
					font = new PDFStandardFont(fontDictionary);
					// Standard fonts with no encoding entry get WinAnsiEncoding written into the
					// dictionary itself, so the change stays in the document.
					if (fontDictionary[PDFNames.Encoding] == null)
					{
						fontDictionary[PDFNames.Encoding] = (PDFCosObject)PDFNames.WinAnsiEncoding;
					}
				}
				else
				{
					bool isStandard = (Array.IndexOf(StandardFontNames.Names, baseFont) != -1);

					// A standard font name that comes with its own Widths array is treated as an
					// embedded Type1 font, so those widths are used.
					if (isStandard && fontDictionary[PDFNames.Widths] == null)
					{
						//Standard font 14.
						font = new PDFStandardFont(fontDictionary);
					}
					else
					{
						font = new PDFType1Font(fontDictionary);
					}
				}
			}
			else if (subtype == PDFNames.TrueType)
			{
				font = new PDFTrueTypeFont(fontDictionary, false);
			}
			else if (subtype == PDFNames.Type0)
			{
				// This is "> 0", not ">= 0": a match on the first entry of CidFontNames.Names does
				// not count as a match.
				if (Array.IndexOf(CidFontNames.Names, baseFont) > 0)
				{
					font = new PDFType0Font(fontDictionary);
				}
				else
				{
					PDFCosArray arr = fontDictionary[PDFNames.DescendantFonts] as PDFCosArray;
					if (arr != null)
					{
						// Only the first descendant font is examined; if it is not a dictionary,
						// this line throws.
						subtype = (arr[0] as PDFCosDictionary).Get(PDFNames.Subtype, "");
						if (subtype == PDFNames.CIDFontType2)
						{
							font = new PDFTrueTypeFont(fontDictionary, false);
						}
						else
						{
							font = new PDFCidFont(fontDictionary);
						}
					}
				}
			}
			return font;
		}

		/// <summary>
		/// Adds entries to a PDF object that represent a PDF font.
		/// </summary>
		/// <param name="usedFonts">The existing glyphs in the font.</param>
		/// <returns>The built PDF object.</returns>
		internal static PDFCosStream BuildFontCmap(Dictionary<int, int[]> usedFonts)
		{
			byte[] buf = new byte[1024];
			//Create a new instance
			PDFBlockStream blockStream = new PDFBlockStream();
			string str = "/CIDInit /ProcSet findresource begin 12 dict begin begincmap\n" +
				"/CIDSystemInfo <</Registry (Adobe)\n" +
				"/Ordering (UCS) /Supplement 0 >> def\n" +
				"/CMapName /Adobe-Identity-UCS def /CMapType 2 def\n" +
				"1 begincodespacerange\n" +
				"<0000> <FFFF> endcodespacerange\n";
			int count = DefaultEncoding.ExportToPDFEncoding(str, buf, 0);
			blockStream.Write(buf, 0, count);
			str = "1 begincidrange\n" +
				"<0000> <FFFF> 0 endcidrange\n";
			count = DefaultEncoding.ExportToPDFEncoding(str, buf, 0);
			blockStream.Write(buf, 0, count);
			// A bfrange block holds at most 100 entries, so the map is written in blocks of up to
			// 100, each with its own count header.
			int nElem = usedFonts.Count;
			if (nElem > 0)
			{
				int part = Math.Min(nElem, 100);
				int counter = part;
				str = part.ToString() + " beginbfrange\n";
				count = DefaultEncoding.ExportToPDFEncoding(str, buf, 0);
				blockStream.Write(buf, 0, count);
				foreach(KeyValuePair<int,int[]> c in usedFonts)
				{
					if (c.Value.Length == 1)
					{
						if (c.Value[0] <= 0xffff)
						{
							str = string.Format("<{0:X04}><{0:X04}><{1:X04}>\n", c.Key, c.Value[0]);
						}
						else
						{
							// Code points above 0xFFFF are written as a UTF-16 surrogate pair in
							// one hex string.
							string s = char.ConvertFromUtf32(c.Value[0]);
							str = string.Format("<{0:X04}><{0:X04}><{1:X04}{2:X04}>\n", c.Key, (int)s[0], (int)s[1]);
						}
					}
					else
					{
						// An entry with several code points maps one code to a sequence, using the
						// array form.
						str = string.Format("<{0:X04}><{0:X04}>[", c.Key);
						for (int j = 0; j < c.Value.Length; j++)
						{
							if (c.Value[j] <= 0xffff)
							{
								str += string.Format("<{0:X04}>", c.Value[j]);
							}
							else
							{
								string s = char.ConvertFromUtf32(c.Value[j]);
								str += string.Format("<{0:X04}{1:X04}>", (int)s[0], (int)s[1]);
							}
						}
						str += "]\n";
					}
					count = DefaultEncoding.ExportToPDFEncoding(str, buf, 0);
					blockStream.Write(buf, 0, count);
					counter--;
					// When a block is full it is closed; if entries remain, a new block is opened
					// with the count of what is left, capped at 100.
					if (counter == 0)
					{
						count = DefaultEncoding.ExportToPDFEncoding("endbfrange\n", buf, 0);
						blockStream.Write(buf, 0, count);
						nElem -= part;
						if (nElem > 0)
						{
							part = Math.Min(nElem, 100);
							counter = part;
							str = part.ToString() + " beginbfrange\n";
							count = DefaultEncoding.ExportToPDFEncoding(str, buf, 0);
							blockStream.Write(buf, 0, count);
						}
					}
				}
			}

			str = "endcmap CMapName currentdict /CMap defineresource pop end end";
			count = DefaultEncoding.ExportToPDFEncoding(str, buf, 0);
			blockStream.Write(buf, 0, count);

			PDFCosStream tu = new PDFCosStream();
			tu[PDFNames.Filter] = (PDFCosObject)PDFNames.FlateDecode;
			tu.InternalStream = Filter.CheckForWriting(blockStream);
			return tu;
		}
	}
}
