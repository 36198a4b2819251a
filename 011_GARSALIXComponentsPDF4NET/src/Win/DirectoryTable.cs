/*
 * Represents a CID font whose PDF objects are either generated from the BitmapService tables or
 * taken from an existing dictionary. When the font is built from an id, initCidFontDict assembles
 * a Type0 font dictionary with one CIDFontType2 descendant and its font descriptor, and stores it
 * in AddAssembly. init then reads that descriptor back into a PDFFontMetrics, so AddAssembly must
 * be set before init runs. Glyph widths are fixed by character code, and text is encoded as two
 * bytes per character.
 */
#pragma warning disable 1591

namespace GARSALIX.Components.PDF4NET.Win
{
	using System.Text;
	using System;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Graphics;
	using System.Globalization;

	internal class DirectoryTable : PDFFont
	{
		/// <summary>
		/// The face value minus 100 becomes the table id, so a face value of 105 maps to id 5 and
		/// table row 1.
		/// </summary>
		internal DirectoryTable(PDFStandardFontFace fontFace, double fontSize)
		{
			int i = (int)fontFace;
			this.fontNameID = (MethodContext)(i - 100);
			Size = fontSize;
			AddAssembly = initCidFontDict();
			this.init();
		}

		internal DirectoryTable(MethodContext fontNameID, double fontSize)
		{
			this.fontNameID = fontNameID;
			Size = fontSize;
			AddAssembly = initCidFontDict();
			this.init();
		}

		/// <summary>
		/// Wraps an existing font dictionary. fontNameID keeps its default value, so HideMenuItem
		/// reads table row 0 for these instances.
		/// </summary>
		internal DirectoryTable(PDFCosDictionary fontDict)
		{
			AddAssembly = fontDict;
			this.init();
		}

		internal MethodContext FontNameID
		{
			get
			{
				return this.fontNameID;
			}
			// Rebuilds the dictionary only when the id changes. fontMetrics keeps the values init
			// read at construction.
			set
			{
				if (value != this.fontNameID)
				{
					this.fontNameID = value;
					AddAssembly = initCidFontDict();
				}
			}
		}

		internal override double RebuildProcess(char charCode)
		{
			return getCidCharWidth(charCode);
		}

		/// <summary>
		/// Returns 500 for codes below 256 and 1000 otherwise, in thousandths of the font size.
		/// GetFittedTextLength scales the result by Size / 1000.
		/// </summary>
		internal double getCidCharWidth(char charCode)
		{
			if (charCode < 256)
			{
				return 500;
			}
			else
			{
				return 1000;
			}
		}

		/// <summary>
		/// Builds the objects from the inside out: the descriptor (with Style holding Panose), then
		/// CIDSystemInfo, then the CIDFontType2 dictionary with DW 1000. Last comes the Type0
		/// dictionary, which lists that descendant in a one-element DescendantFonts array. The id
		/// must be between 0 and 31.
		/// </summary>
		private PDFCosDictionaryContainer initCidFontDict()
		{
			int i = (int)fontNameID;
			int fontIndex = i / 4;
			PDFCosDictionary fontFlagsDict = new PDFCosDictionary();
			fontFlagsDict[PDFNames.Panose] = new PDFCosString(BitmapService.CidSystemInfo[fontIndex][3]);
			PDFCosDictionaryContainer fontDescriptor = new PDFCosDictionaryContainer();
			fontDescriptor[PDFNames.Type] = PDFNames.FontDescriptor;
			fontDescriptor[PDFNames.FontName] = new PDFCosName(BitmapService.FontNames[i]);
			fontDescriptor[PDFNames.Flags] = new PDFCosNumber((double)BitmapService.Flags[fontIndex]);
			fontDescriptor[PDFNames.FontBBox] = new StubInfo(BitmapService.FontBBoxes[fontIndex]);
			fontDescriptor[PDFNames.ItalicAngle] = new PDFCosNumber(BitmapService.Metrics[fontIndex][0]);
			fontDescriptor[PDFNames.Ascent] = new PDFCosNumber(BitmapService.Metrics[fontIndex][1]);
			fontDescriptor[PDFNames.Descent] = new PDFCosNumber(BitmapService.Metrics[fontIndex][2]);
			fontDescriptor[PDFNames.Leading] = new PDFCosNumber(BitmapService.Metrics[fontIndex][3]);
			fontDescriptor[PDFNames.CapHeight] = new PDFCosNumber(BitmapService.Metrics[fontIndex][4]);
			fontDescriptor[PDFNames.XHeight] = new PDFCosNumber(BitmapService.Metrics[fontIndex][5]);
			fontDescriptor[PDFNames.StemV] = new PDFCosNumber(BitmapService.Metrics[fontIndex][6]);
			fontDescriptor[PDFNames.StemH] = new PDFCosNumber(BitmapService.Metrics[fontIndex][7]);
			fontDescriptor[PDFNames.AvgWidth] = new PDFCosNumber(BitmapService.Metrics[fontIndex][8]);
			fontDescriptor[PDFNames.MaxWidth] = new PDFCosNumber(BitmapService.Metrics[fontIndex][9]);
			fontDescriptor[PDFNames.MissingWidth] = new PDFCosNumber(BitmapService.Metrics[fontIndex][10]);
			fontDescriptor[PDFNames.Style] = fontFlagsDict;
			PDFCosDictionary CIDSystemInfoDict = new PDFCosDictionary();
			CIDSystemInfoDict[PDFNames.Registry] = new PDFCosString(BitmapService.CidSystemInfo[fontIndex][0]);
			CIDSystemInfoDict[PDFNames.Ordering] = new PDFCosString(BitmapService.CidSystemInfo[fontIndex][1]);
			CIDSystemInfoDict[PDFNames.Supplement] = new StubInfo(BitmapService.CidSystemInfo[fontIndex][2]);
			PDFCosDictionaryContainer cidFontDict = new PDFCosDictionaryContainer();
			cidFontDict[PDFNames.Type] = PDFNames.Font;
			cidFontDict[PDFNames.Subtype] = PDFNames.CIDFontType2;
			cidFontDict[PDFNames.BaseFont] = new PDFCosName(BitmapService.FontNames[i]);
			cidFontDict[PDFNames.CIDSystemInfo] = CIDSystemInfoDict;
			cidFontDict[PDFNames.FontDescriptor] = fontDescriptor;
			cidFontDict[PDFNames.W] = new StubInfo(BitmapService.Widths[fontIndex]);
			cidFontDict[PDFNames.DW] = new PDFCosNumber(1000d);
			PDFCosDictionaryContainer type0FontDict = new PDFCosDictionaryContainer()
			{
				[PDFNames.Type] = PDFNames.Font,
				[PDFNames.Subtype] = PDFNames.Type0,
				[PDFNames.Encoding] = new PDFCosName(BitmapService.Encodings[fontIndex]),
				[PDFNames.BaseFont] = new PDFCosName(BitmapService.FontNames[i])
			};
			PDFCosArray cidFontDictArray = new PDFCosArray();
			cidFontDictArray.Add(cidFontDict);
			type0FontDict[PDFNames.DescendantFonts] = cidFontDictArray;
			return type0FontDict;
		}

		/// <summary>
		/// Expects AddAssembly to hold a DescendantFonts array whose first item is a dictionary
		/// containing a FontDescriptor dictionary. Numeric entries that are absent default to 0.
		/// </summary>
		private void init()
		{
			PDFCosDictionary fontDescriptorDict = (((AddAssembly[PDFNames.DescendantFonts] as PDFCosArray)[0] as PDFCosDictionary)[PDFNames.FontDescriptor] as PDFCosDictionary);
			string fontName = IconFactory.ClearDatabase(fontDescriptorDict.AllocateVector(AddinList.ToggleFile(67966), AddinList.ToggleFile(177)).Substring(1));
			PDFCosArray fontBBox = fontDescriptorDict[PDFNames.FontBBox] as PDFCosArray;
			if (fontBBox == null)
			{
				// The FontBBox written by initCidFontDict is a StubInfo rather than an array, so
				// its text is parsed here.
				StubInfo crGenericObj = fontDescriptorDict[PDFNames.FontBBox] as StubInfo;
				if (crGenericObj != null)
				{
					//read the array from its string form manually
					string[] items = crGenericObj.PrintAssembly.Split(new char[] { ' ', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
					// Only a box of exactly four numbers is accepted. An item that fails to parse
					// becomes 0, because TryParse sets its out value to 0.
					if (items.Length == 4)
					{
						fontBBox = new PDFCosArray();
						double value = 0;
						for (int i = 0; i < items.Length; ++i)
						{
							double.TryParse(items[i], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out value);
							fontBBox.Add(new PDFCosNumber(value));
						}
					}
				}
			}
			if (fontBBox == null)
			{
				fontBBox = new PDFCosArray(new double[] { 0d, 0d, 1000d, 1000d });
			}
			double italicAngle = fontDescriptorDict.EnableIcon(AddinList.ToggleFile(67985), 0);
			double ascent = fontDescriptorDict.EnableIcon(AddinList.ToggleFile(68000), 0);
			double descent = fontDescriptorDict.EnableIcon(AddinList.ToggleFile(68017), 0);
			double leading = fontDescriptorDict.EnableIcon(AddinList.ToggleFile(68034), 0);
			double capHeight = fontDescriptorDict.EnableIcon(AddinList.ToggleFile(68055), 0);
			double xHeight = fontDescriptorDict.EnableIcon(AddinList.ToggleFile(68072), 0);
			double stemV = fontDescriptorDict.EnableIcon(AddinList.ToggleFile(68085), 0);
			double stemH = fontDescriptorDict.EnableIcon(AddinList.ToggleFile(68098), 0);
			double avgWidth = fontDescriptorDict.EnableIcon(AddinList.ToggleFile(68117), 0);

			fontMetrics = new PDFFontMetrics(fontName, italicAngle, ascent, descent, leading, capHeight, xHeight, stemV, stemH, avgWidth,
					fontBBox.EnableBookmark());
		}

		/// <summary>
		/// Scales the table's cap height by the size. With Size 12 and a cap height of 718, the
		/// result is 12 * 718 / 1000 = 8.616.
		/// </summary>
		internal override double HideMenuItem
		{
			get
			{
				int i = (int)fontNameID / 4;


				return Size * BitmapService.Metrics[i][4] / 1000;
			}
		}

		internal override double ListAssistant
		{
			get
			{
				return Size;
			}
		}

		internal override bool SearchCommand
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns how many characters of text fit in width. At the first CR or LF, the count stops
		/// and includes that character. Otherwise it stops at the first character that would
		/// overflow and returns the characters before it, without backing up to a word boundary. At
		/// Size 10, "abc" in width 12 gives 2.
		/// </summary>
		protected internal override int GetFittedTextLength(string text, double width, PDFStringLayoutOptions slo)
		{
			//slo isn't used at the moment
			int nLength = text.Length;
			int nOut;
			int nIndex = 0;
			int nOldIndex = 0;
			int nLastSpace = 0;
			int nLastBreak = -1;
			double fWidth = 0;
			double fCharWidth;
			for (nOut = 0; nIndex < nLength; ++nIndex)
			{
				nOldIndex = nIndex;
				if (text[nIndex] == ' ')
				{
					nLastSpace = nIndex;
				}
				if (text[nIndex] == '\r' || text[nIndex] == '\n')
				{
					nLastBreak = nIndex;
					break;
				}
				fCharWidth = RebuildProcess(text[nIndex]) * Size / 1000;
				if (fWidth + fCharWidth > width)
				{
					break;
				}
				fWidth += fCharWidth;
			}
			// nLastBreak starts at -1, so this branch matches only when the loop ended on a line
			// break.
			if (nLastBreak == nIndex)
			{
				nOut = nLastBreak + 1;
			}
			else if ((nOldIndex == nIndex && nIndex > 0) || nIndex == nLength)
			{
				nOut = nIndex;
			}
			else if (nOldIndex == 0)
			{
				if (nLastSpace == 0)
				{
					char[] whiteSpaces = new char[] { ' ', '\r', '\n' };
					int next = text.IndexOfAny(whiteSpaces, nLastSpace);
					if (next == -1)
					{
						nOut = text.Length;
					}
					else
					{
						nOut = next + 1;
					}
				}
				else
				{
					nOut = nLastSpace + 1;
				}
			}
			else
			{
				nOut = nOldIndex + 1;
			}
			return nOut;
		}

		/// <summary>
		/// Writes each character as its high and low byte through the shared format string, between
		/// the opening and closing strings, then converts the result to bytes. For example, a
		/// character with code 0x4E2D supplies 0x4E and 0x2D.
		/// </summary>
		internal override byte[] DeletePath(string text, bool isHex)
		{
			StringBuilder cidText = new StringBuilder(AddinList.ToggleFile(23386));
			for (int i = 0; i < text.Length; ++i)
			{
				int nCID = text[i];
				cidText.AppendFormat(CultureInfo.InvariantCulture, AddinList.ToggleFile(68136), (int)((nCID >> 8) & 255), (int)(nCID & 255));
			}
			cidText.Append(AddinList.ToggleFile(23389));
			return AssistantEditor.RebuildDeployment.InsertPackage(cidText.ToString());
		}

		internal override byte[] ToggleMethod(string text, double fWordSpacing, bool isHex)
		{
			int spaces = 0;
			for (int i = 0; i < text.Length; ++i)
			{
				if (text[i] == ' ')//counting space character occurences
				{
					++spaces;
				}
			}
			string wordSpacingPart = string.Empty;
			if (spaces > 0)
			{
				// Spreads the gap between fWordSpacing and CleanVector(text) evenly over the
				// spaces, in thousandths of the font size. A gap of 20 with 2 spaces at Size 10
				// gives 1000 * 20 / 2 / 10 = 1000.
				double wordSpacing = 1000 * (fWordSpacing - CleanVector(text)) / spaces / Size;
				wordSpacingPart = string.Format(CultureInfo.InvariantCulture, AddinList.ToggleFile(68165), wordSpacing);
			}
			StringBuilder cidText = new StringBuilder(AddinList.ToggleFile(23386));
			for (int i = 0; i < text.Length; ++i)
			{
				if (text[i] == ' ')
				{
					// The adjustment is appended before the space's own code.
					cidText.Append(wordSpacingPart);
				}
				int nCID = text[i];
				cidText.AppendFormat(CultureInfo.InvariantCulture, AddinList.ToggleFile(68136), (int)((nCID >> 8) & 255), (int)(nCID & 255));
			}
			cidText.Append(AddinList.ToggleFile(23389));
			return AssistantEditor.RebuildDeployment.InsertPackage(cidText.ToString());
		}

		private MethodContext fontNameID;

	}
}
