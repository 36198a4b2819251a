using System;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Abstract base class for all PDF fonts
	/// </summary>
	/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFont']/doc/*"/>
	/// <seealso cref="PDFTypeInfo"/>
	/// <seealso cref="PDFGraphics"/>
	public abstract class PDFFont
	{
		protected string label;
		private double characterSpacing;
		protected PDFEncoding encoding;
		protected PDFFontMetrics fontMetrics;
		private PDFCosDictionary fontDictionary;
		private double size;
		private bool bold;
		private bool italic;
		private bool underline;
		private bool strikethrough;
		private double strikethroughOffset;
		private PDFTextRenderingMode textRenderingMode = PDFTextRenderingMode.Default;

		#region Construction

		/// <summary>
		/// Builds a random tag of six uppercase letters followed by "+", the form of a subset
		/// prefix on a font name. The seed mixes a fresh GUID into the tick count, so fonts created
		/// within the same tick still get different tags.
		/// </summary>
		internal PDFFont()
		{
			byte[] rndGuidBase = Guid.NewGuid().ToByteArray();
			int seed = 0;
			for (int i = 0; i < rndGuidBase.Length; i++)
				seed += rndGuidBase[i] << (15 - i);

			Random rnd = new Random(Environment.TickCount + seed);

			// Next(26) returns 0..25, so adding 0x41 keeps every letter within 'A'..'Z'.
			int c1 = rnd.Next(26) + 0x41;
			int c2 = rnd.Next(26) + 0x41;
			int c3 = rnd.Next(26) + 0x41;
			int c4 = rnd.Next(26) + 0x41;
			int c5 = rnd.Next(26) + 0x41;
			int c6 = rnd.Next(26) + 0x41;
			label = string.Format(CultureInfo.InvariantCulture, "/{0}{1}{2}{3}{4}{5}+", (char)c1, (char)c2, (char)c3, (char)c4, (char)c5, (char)c6);
			characterSpacing = 0;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Determines the rendering manner of text characters.
		/// </summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFont']/doc/*"/>
		/// <seealso cref="PDFTextRenderingMode"/>
		public PDFTextRenderingMode TextRenderingMode
		{
			get { return textRenderingMode; }
			set { textRenderingMode = value; }
		}

		/// <summary>
		/// Sets the additional interval between characters.
		/// </summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFont']/doc/*"/>
		public double CharacterSpacing
		{
			get { return characterSpacing; }
			set { characterSpacing = value; }
		}

		internal PDFEncoding Encoding
		{
			get { return encoding; }
			set{ encoding = value;}
		}

		/// <summary>
		/// Gets the font metrics.
		/// </summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFont']/doc/*"/>
		/// <seealso cref="PDFFontMetrics"/>
		public PDFFontMetrics Metrics
		{
			get { return fontMetrics; }
		}

		/// <summary>
		/// Underlying font dictionary.
		/// </summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFont']/doc/*"/>
		/// <seealso cref="PDFTypeInfo"/>
		internal PDFCosDictionary FontDictionary
		{
			get { return fontDictionary; }
			set{ fontDictionary = value;}
		}

		#endregion

		// Members every font overrides: ascent, line height, simple (non-composite) font, kerning.
		internal abstract double DisableLine { get; }
		internal PDFEncoding BuildEmulator { get { return encoding; } }
		internal string DisableCondition { get { return PlainBaseFontName; } }
		internal string ResourceName { get { return DisableCondition; } }
		internal string Name { get { return DisableCondition; } }
		internal PDFCosDictionary Dictionary { get { return fontDictionary; } }
		internal PDFCosDictionary CosDictionary { get { return fontDictionary; } }
		internal double LineHeight { get { return RemoveCondition; } }
		internal byte[] BuildText(string text, bool option) { return RegisterMethod(text, option); }
		internal void RegisterGlyphs(string text) { BuildWindow(text); }
		internal string CloseComponent(string text) { return EscapeText(text); }
		internal static PDFFont CloneMethod(PDFCosDictionary fontDictionary) { return CreateFromDictionary(fontDictionary); }
		internal static PDFFont FromDictionary(PDFCosDictionary fontDictionary) { return CreateFromDictionary(fontDictionary); }
		internal double Height { get { return RemoveCondition; } }
		internal PDFCosDictionary PublishDatabase { get { return fontDictionary; } set { fontDictionary = value; } }
		internal double GetStringWidth(string text) { return DisposeReference(text); }
		internal abstract double RemoveCondition { get; }
		internal abstract bool SplitSymbol { get; }
		internal virtual bool TestTextFile { get { return false; } }

		internal virtual bool IsUnicode
		{
			get { return false; }
		}

		/// <summary>Gets the base font name without the subset prefix.</summary>
		internal string PlainBaseFontName
		{
			get
			{
				// Drops everything up to and including the first "+", so "/ABCDEF+Arial" becomes
				// "/Arial". A name without "+" is returned unchanged.
				string result = BaseFontName;
				int spperator = result.IndexOf("+");
				if (spperator >= 0) result = "/" + result.Substring(spperator + 1);
				return result;
			}
		}

		/// <summary>Gets the base font name.</summary>
		internal string BaseFontName
		{
			// Reads the font dictionary, so FontDictionary must be set before this is used.
			get { return fontDictionary.QuoteContext("/BaseFont", ""); }
		}


		internal virtual double UnderlinePosition
		{
			get { return 0; }
		}

		internal virtual double UnderlineThickness
		{
			get { return 0; }
		}

		/// <summary>
		/// Encodes the text using current font encoding.
		/// </summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFont']/doc/*"/>
		/// <example>
		/// <para>C# Code</para>
		/// <code>
		/// //Encode the hello world string to byte array
		/// byte[] chars = font.EncodeString("Hello World!");
		/// </code>
		/// <para>VB.Net Code</para>
		/// <code>
		/// 'Encode the hello world string to byte array
		/// Dim all As Byte() = font.EncodeString("Hello World!")
		/// </code>
		/// </example>
		public virtual byte[] EncodeString(string text)
		{
			if (text == null) throw new ArgumentNullException("text");

			// The first and last bytes of the EncodeText output are dropped. This needs at least
			// two bytes, or the array length goes negative.
			byte[] result = RegisterMethod(text, false);
			byte[] bytes = new byte[result.Length - 2];
			Array.Copy(result, 1, bytes, 0, bytes.Length);
			return bytes;
		}

		internal virtual bool IsVertical
		{
			get { return false; }
		}

		internal virtual byte[] RegisterMethod(string text, bool option)
		{
			return null;
		}

		/// <summary>
		/// Spreads the width left over on the line across the spaces. Each space becomes a string
		/// break with a negative adjustment in thousandths of the font size. For example, width
		/// 100, text width 90, 2 spaces and size 10 give 1000*10/2/10 = 500, so each space becomes
		/// ")-500( ".
		/// </summary>
		internal virtual byte[] DisposeVector(string text, double width, bool option)
		{
			// word spacing
			int count = 0;
			// Spaces are counted before escaping. Escaping adds no spaces, so the count stays
			// valid.
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == ' ') count++;
			}

			text = EscapeText(text);

			// calculate spacing
			double spacing = 0;
			if(count > 0)
			{
				spacing = 1000 * (width - DisposeReference(text)) / count / Size;
				string x = String.Format(System.Globalization.CultureInfo.InvariantCulture, ")-{0:0.######}( ", spacing);
				text = text.Replace(" ", x); ;
			}

			text = "(" + text + ")";
			return CodePageEncoding.Shared.Encode(text);
		}

		/// <summary>
		/// Escapes the characters that would end or corrupt a parenthesised string literal.
		/// </summary>
		internal virtual string EscapeText(string text)
		{
			// Return the escaped version of the string argument.
			System.Text.StringBuilder btmp = new System.Text.StringBuilder(text);
			// Order is important because doing \ last would replace all the others \ we add
			btmp.Replace(@"\", @"\\");	// escape backslashes
			btmp.Replace("\n", @"\n");	// escape LF
			btmp.Replace("\r", @"\r");	// escape CR
			btmp.Replace("\t", @"\t");	// escape TAB
			btmp.Replace("\b", @"\b");	// escape BS
			btmp.Replace("\f", @"\f");	// escape FF
			btmp.Replace("(", @"\(");	// escape opening parentheses
			btmp.Replace(")", @"\)");	// escape closing parentheses
			return btmp.ToString();		// return the escaped string
		}

		internal virtual void BuildWindow(string text)
		{
		}

		/// <summary>
		/// Gets the number of chars that are visible when drawing text into given area.
		/// </summary>
		/// <exclude />
		/// <param name="text">The text.</param>
		/// <param name="width">The width.</param>
		/// <param name="slo">The settings used for calculation.</param>
		/// <returns>The number of chars that are visible.</returns>
		protected internal virtual int GetFittedTextLength(string text, double width, PDFStringLayoutOptions slo)
		{
			int result = 0, textlen = 0, originallen = 0;
			double lineWidth = 0;
			char[] space = new char[] { ' ' };
			char[] separators = new char[] { ' ', '\r', '\n' };
			bool partialWord = false;
			bool firstWord = true;

			string remainingText;

			if (slo.HorizontalAlign != PDFStringHorizontalAlign.Justified)
				remainingText = text;
			else
			{
				remainingText = text.TrimStart(space);
				// Counts the leading spaces trimmed for justified text, so the returned count
				// still indexes into the original text.
				originallen = text.Length - remainingText.Length;
			}

			do
			{
				int wordBreak = remainingText.IndexOfAny(separators);
				string nextWord;
				if (wordBreak >= 0)
				{
					if (wordBreak == 0)
					{
						// A separator is consumed alone. CR followed by LF counts as one
						// two-character break.
						textlen = 1;
						if (remainingText[0] == '\r')
						{
							if(remainingText.Length > 1)
							{
								if (remainingText[1] == '\n') textlen = 2;
							}
						}

						partialWord = false;
					}
					else
					{
						textlen = wordBreak;
						partialWord = true;
					}

					nextWord = remainingText.Substring(0, textlen);
					remainingText = remainingText.Substring(textlen);
				}
				else
				{
					nextWord = remainingText;
					textlen = nextWord.Length;
					remainingText = "";
					partialWord = true;
				}

				double w = DisposeReference(nextWord);

				// Only words can end the line; separators never do, so trailing spaces may run
				// past the width. The first word is always taken, even when it is too wide.
				if (partialWord && lineWidth + w > width && !firstWord) break;

				lineWidth += w;

				result += textlen;

				if (partialWord && firstWord)
				{
					firstWord = false;

					// The word is wider than the whole line. With forced wrap, characters are
					// counted until the next one would overflow: width 10 with 4-unit characters
					// gives 2. Without forced wrap, the negated length is returned.
					if (w > width)
					{
						if (slo.ForceLongWordsWrap)
						{
							double wordWidth = 0, symbolWidth = 0;
							result = 0;

							result = 0;
							for (; result < nextWord.Length; result++)
							{
								symbolWidth = DisposeReference(nextWord.Substring(result, 1));
								if (wordWidth + symbolWidth > width)
									break;

								wordWidth += symbolWidth;
							}
							// A first character wider than the line is kept alone.
							if (result == 0 && nextWord.Length > 0) result = 1;
						}
						else result = -result;

						break;
					}
				}

				if (nextWord != "")
				{
					// The line break is already included in the result; stop here.
					if (nextWord[0] == '\r') break;
					else if (nextWord[0] == '\n') break;
				}

			} while (remainingText != "");

			return result + originallen;

		}

		/// <summary>
		/// Gets or sets the font size.
		/// </summary>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFont']/doc/*"/>
		public double Size
		{
			get { return size; }
			set{ size = value;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [bold].
		/// </summary>
		/// <value><c>true</c> if [bold]; otherwise, <c>false</c>.</value>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFont']/doc/*"/>
		public virtual bool Bold
		{
			get { return bold; }
			set { bold = value;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [italic].
		/// </summary>
		/// <value><c>true</c> if [italic]; otherwise, <c>false</c>.</value>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFont']/doc/*"/>
		public virtual bool Italic
		{
			get { return italic; }
			set { italic = value;}
		}

		/// <summary>Gets or sets a value indicating whether [underline].</summary>
		/// <value><c>true</c> if [underline]; otherwise, <c>false</c>.</value>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFont']/doc/*"/>
		public bool Underline
		{
			get { return underline; }
			set { underline = value;}
		}

		/// <summary>Gets or sets a value indicating whether the strikethrough font style.</summary>
		/// <value><c>true</c> if [strikethrough]; otherwise, <c>false</c>.</value>
		/// <include file="Doc/ClassDocs.xml" path="Class[@id='PDFFont']/doc/*"/>
		public bool Strikethrough
		{
			get { return strikethrough; }
			set { strikethrough = value;}
		}

		/// <summary>Gets or sets strikethrough offset.</summary>
		/// <include file="Template/doc/prop/*" path="Property[@id='Common']/doc/*"/>
		public double StrikethroughOffset
		{
			get { return strikethroughOffset; }
			set { strikethroughOffset = value;}
		}


		internal virtual double DisposeReference(string text)
		{
			double result = 0;
			double offset = 0;


			if (text != null)
			{
				// Spacing goes between characters, so n characters add n-1 gaps: spacing 2 over
				// "abc" adds 4.
				offset = CharacterSpacing * (text.Length - 1);

				// calc raw width
				for (int i = 0; i < text.Length; i++)
					result += SaveEditor(text[i]);
			}

			double boldOffset = 0;
			// Only the bold-and-italic combination adds extra width. At size 10 this adds 0.39.
			if (Bold && Italic)
				boldOffset = (Size / 10.0) * 0.39;

			// Character widths are in thousandths of the font size. A sum of 1500 at size 12 gives
			// 18.
			return (result * Size) / 1000.0 + boldOffset + offset;
		}

		internal virtual double SaveEditor(char c)
		{
			return 0;
		}

		/// <summary>
		/// Picks the subclass from /Subtype. Unrecognised subtypes, and a Type0 font without
		/// /DescendantFonts, return null.
		/// </summary>
		internal static PDFFont CreateFromDictionary(PDFCosDictionary fontDictionary)
		{
			PDFFont newFont = null;
			string subtype = fontDictionary.QuoteContext("/Subtype", "");
			string fontName = fontDictionary.QuoteContext("/BaseFont", "");

			switch (subtype)
			{
				case "/Type1":
					PDFCosObject descriptor = fontDictionary[PDFNames.FontDescriptor] as PDFCosDictionary;

					if (descriptor == null)
					{
						newFont = new PDFStandardFont(fontDictionary);
						// A Type1 font without a descriptor gets WinAnsiEncoding written into its
						// dictionary when no encoding is present.
						if (fontDictionary[PDFNames.Encoding] == null)
							fontDictionary[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
					}
					else if ((Array.IndexOf(ActivatorHelper.activeManager, fontName) != -1) && (fontDictionary[PDFNames.Widths] == null))
						newFont = new PDFStandardFont(fontDictionary);
					else
						newFont = new PDFType1Font(fontDictionary);

					break;

				case "/TrueType":
					newFont = new PDFTrueTypeFont(fontDictionary, false);
					break;

				case "/Type0":
					if (Array.IndexOf(ActivatorHelper.activeManager, fontName) > 0)
						newFont = new AsianStandardFont(fontDictionary);

					else
					{
						PDFCosArray descendants = fontDictionary.PublishStore("/DescendantFonts", null);
						if (descendants != null)
						{
							// Only the first descendant font is inspected.
							subtype = (descendants[0] as PDFCosDictionary).QuoteContext("/Subtype", "");
							if (subtype == "/CIDFontType2")
								newFont = new PDFTrueTypeFont(fontDictionary, false);
							else
								newFont = new PDFCompositeFont(fontDictionary);
						}
					}

					break;

			}

			return newFont;
		}

	}
}
