/*
 * Supplies a built-in CJK font. It either builds a Type0 font dictionary with one CIDFontType2
 * descendant from the StaticHelper tables, or wraps a dictionary it is given, and then reads the
 * descriptor back into PDFFontMetrics. The font index held in asianFont selects the base font name
 * directly and, divided by four, the row of every other table. Text is measured with fixed widths
 * of 500 or 1000 units per character and fitted to a given width for line breaking. It is written
 * as two-byte hex strings shown with Tj, optionally split at spaces so that a Tw word-spacing
 * value can be applied.
 */
using System;
using System.Linq;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using System.Text;


namespace GARSALIX.Components.PDF4NET.Win
{
	//Inner font used for drawing CJK standard text.
	internal class BitmapInfo : PDFFont
	{
		/// <summary>
		/// Index into StaticHelper.AsianFontNames. The same value divided by four picks the row in
		/// every other StaticHelper table, so 0 to 31 are the values those tables can serve.
		/// </summary>
		private NodeCollection asianFont;

		internal BitmapInfo(PDFStandardFontFace fontFace, double size)
		{
            int i = (int)fontFace;
			// The face's numeric value minus 100 is the font index. For example, a face with value
			// 105 gives index 5, which uses table row 5 / 4 = 1.
			this.asianFont = (NodeCollection)(i - 100);
			this.Size = size;

			// RebuildSolution has to be set before InitializeFont, which reads the descriptor and
			// bounding box back out of it.
			this.RebuildSolution = CreateCIDFont();
			this.InitializeFont();
		}

		internal BitmapInfo(NodeCollection usedFont, double size)
		{
			this.asianFont = usedFont;
			this.Size = size;
			this.RebuildSolution = CreateCIDFont();
			this.InitializeFont();
		}

		/// <summary>
		/// Wraps an existing font dictionary without building one, so asianFont keeps its default
		/// of 0. InitializeFont expects DescendantFonts to hold a dictionary that has a
		/// FontDescriptor.
		/// </summary>
		internal BitmapInfo(PDFCosDictionary fontDictionary)
		{
			this.RebuildSolution = fontDictionary;
			this.InitializeFont();
		}


		internal NodeCollection CheckAssembly
		{
			get { return this.asianFont; }
			set
			{
				// Only a different value rebuilds the dictionary; assigning the current value
				// leaves RebuildSolution as it is.
				if (value != this.asianFont)
				{
					//Recreate font dictionary.
					this.asianFont = value;
					this.RebuildSolution = CreateCIDFont();
				}
			}
		}

		public override double GetCharWidth(char charCode)
		{
			return NavigateDomain(charCode);
		}

		/// <summary>
		/// Widths are in thousandths of the font size. Codes below 256 count as half width (500)
		/// and all others as full width (1000), the same figure CreateCIDFont writes as DW.
		/// </summary>
		internal double NavigateDomain(char c)
		{
			if (c < 256)
			{
				return 500;
			}
			else
			{
				return 1000;
			}
		}

		/// <summary>
		/// Builds the Type0 font. Base font names come from AsianFontNames at the full index, while
		/// Registry, Ordering, Supplement, Panose, CMap encoding, flags, bounding box, widths and
		/// metrics all come from row index / 4 of the other StaticHelper tables.
		/// </summary>
		private PDFCosDictionaryContainer CreateCIDFont()
		{
			int mapIndex = (int)this.asianFont;
            int referenceCounter = mapIndex / 4;

			PDFCosDictionary style = new PDFCosDictionary();
			style[PDFNames.Panose] = new PDFCosString(StaticHelper.AsianScripts[referenceCounter][3]);

			PDFCosDictionaryContainer fontDescriptorContainer = new PDFCosDictionaryContainer();
			fontDescriptorContainer[PDFNames.Type] = PDFNames.FontDescriptor;
			fontDescriptorContainer[PDFNames.FontName] = new PDFCosName(StaticHelper.AsianFontNames[mapIndex]);
            fontDescriptorContainer[PDFNames.Flags] = new PDFCosNumber(StaticHelper.AsianFontFlags[referenceCounter]);
			// The bounding box and the W array are stored as ViewStream text rather than as number
			// arrays, which is why InitializeFont has to parse FontBBox back from text.
			fontDescriptorContainer[PDFNames.FontBBox] = new ViewStream(StaticHelper.AsianFontBBoxs[referenceCounter]);
            fontDescriptorContainer[PDFNames.ItalicAngle] = new PDFCosNumber(StaticHelper.AsianFontMetrics[referenceCounter][0]);
            fontDescriptorContainer[PDFNames.Ascent] = new PDFCosNumber(StaticHelper.AsianFontMetrics[referenceCounter][1]);
            fontDescriptorContainer[PDFNames.Descent] = new PDFCosNumber(StaticHelper.AsianFontMetrics[referenceCounter][2]);
            fontDescriptorContainer[PDFNames.Leading] = new PDFCosNumber(StaticHelper.AsianFontMetrics[referenceCounter][3]);
            fontDescriptorContainer[PDFNames.CapHeight] = new PDFCosNumber(StaticHelper.AsianFontMetrics[referenceCounter][4]);
            fontDescriptorContainer[PDFNames.XHeight] = new PDFCosNumber(StaticHelper.AsianFontMetrics[referenceCounter][5]);
            fontDescriptorContainer[PDFNames.StemV] = new PDFCosNumber(StaticHelper.AsianFontMetrics[referenceCounter][6]);
            fontDescriptorContainer[PDFNames.StemH] = new PDFCosNumber(StaticHelper.AsianFontMetrics[referenceCounter][7]);
            fontDescriptorContainer[PDFNames.AvgWidth] = new PDFCosNumber(StaticHelper.AsianFontMetrics[referenceCounter][8]);
            fontDescriptorContainer[PDFNames.MaxWidth] = new PDFCosNumber(StaticHelper.AsianFontMetrics[referenceCounter][9]);
            fontDescriptorContainer[PDFNames.MissingWidth] = new PDFCosNumber(StaticHelper.AsianFontMetrics[referenceCounter][10]);
			fontDescriptorContainer[PDFNames.Style] = style;
		
			PDFCosDictionary CIDSystemInfo = new PDFCosDictionary();
			CIDSystemInfo[PDFNames.Registry] = new PDFCosString(StaticHelper.AsianScripts[referenceCounter][0]);
			CIDSystemInfo[PDFNames.Ordering] = new PDFCosString(StaticHelper.AsianScripts[referenceCounter][1]);
			CIDSystemInfo[PDFNames.Supplement] = new ViewStream(StaticHelper.AsianScripts[referenceCounter][2]);
	
			PDFCosDictionaryContainer cidFont = new PDFCosDictionaryContainer();
			cidFont[PDFNames.Type] = PDFNames.Font;
			cidFont[PDFNames.Subtype] = PDFNames.CIDFontType2;
            cidFont[PDFNames.BaseFont] = new PDFCosName(StaticHelper.AsianFontNames[mapIndex]);
			cidFont[PDFNames.CIDSystemInfo] = CIDSystemInfo;
			cidFont[PDFNames.FontDescriptor] = fontDescriptorContainer;
			cidFont[PDFNames.W] = new ViewStream(StaticHelper.AsianFontWidths[referenceCounter]);
			cidFont[PDFNames.DW] = new PDFCosNumber(1000);
			
			PDFCosDictionaryContainer type0Font = new PDFCosDictionaryContainer();
            type0Font[PDFNames.Type] = PDFNames.Font;
			type0Font[PDFNames.Subtype] = PDFNames.Type0;
			type0Font[PDFNames.Encoding] = new PDFCosName(StaticHelper.AsianFontCMaps[referenceCounter]);
			type0Font[PDFNames.BaseFont] = new PDFCosName(StaticHelper.AsianFontNames[mapIndex]);

			PDFCosArray descendantFonts = new PDFCosArray();
			descendantFonts.Add(cidFont);
			type0Font[PDFNames.DescendantFonts] = descendantFonts;
			return type0Font;
		}

		/// <summary>
		/// Reads the metrics from the descendant CIDFont's descriptor, so it works the same way on
		/// generated dictionaries and on dictionaries passed in.
		/// </summary>
		private void InitializeFont()
		{
			PDFCosDictionary CIDFontDict;
			CIDFontDict = (this.RebuildSolution[PDFNames.DescendantFonts] as PDFCosArray)[0] as PDFCosDictionary;
			
			PDFCosDictionary fontDescriptor = CIDFontDict[PDFNames.FontDescriptor] as PDFCosDictionary;

			// Substring(1) drops the first character of the name, its slash, before the name goes
			// into the metrics.
			string fontName = ReferenceSettings.CleanMemory(fontDescriptor.UpdateDevice(TreeNodeStack.SortEmulator(67922), "/").Substring(1));
			PDFCosArray fontBBox = fontDescriptor[PDFNames.FontBBox] as PDFCosArray;

			if (fontBBox == null)
			{
				ViewStream boxRect = fontDescriptor[PDFNames.FontBBox] as ViewStream;
				if (boxRect != null)
				{
					// Splitting on spaces and brackets turns text such as "[-1 -2 3 4]" into four
					// tokens. Any other token count leaves fontBBox null, so the default below
					// applies.
					string[] points = boxRect.BuildBookmark.Split(new char[] { ' ', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);

					if (points.Length == 4)
					{
						fontBBox = new PDFCosArray();

						double value = 0;

						for (int index = 0; index < points.Length; index++)
						{
							// A token that does not parse adds 0, because TryParse sets value to 0
							// on failure. InvariantCulture keeps the decimal point independent of
							// the machine's locale.
							double.TryParse(points[index], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
							fontBBox.Add(new PDFCosNumber(value));
						}
					}
				}
			}

			if (fontBBox == null)
			{
				// Falls back to a 1000-unit square when the descriptor has no usable bounding box.
				fontBBox = new PDFCosArray(new double[] { 0, 0, 1000, 1000 });
			}

			double Ascent = fontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(67941), 0);
			double Descent = fontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(67956), 0);
			double Leading = fontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(67973), 0);
			double CapHeight = fontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(67990), 0);
			double XHeight = fontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(68011), 0);
			double StemV = fontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(68028), 0);

			double StemH = fontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(68041), 0);
			double AvgWidth = fontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(68054), 0);
			double MaxWidth = fontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(68073), 0);

			this.fontMetrics = new PDFFontMetrics(fontName,		Ascent,		Descent,		Leading,
						CapHeight,		XHeight,		StemV,		StemH,		AvgWidth,		MaxWidth, fontBBox.Search());
		}


		internal override double PrintAssistant
		{
			get 
            {
                int mapIndex = (int)this.asianFont;
                int referenceCounter = mapIndex / 4;
                // Cap height (column 4 of the metrics row) scaled to the font size: row 0 has 718,
                // so at Size 10 this returns 7.18.
                return this.Size * StaticHelper.AsianFontMetrics[referenceCounter][4] / 1000;
            }
		}

		internal override double ReplaceBuilder
		{
			get { return this.Size; }
		}

		internal override bool DisableQueue
		{
			get { return false; }
		}

		/// <summary>
		/// Returns how many characters of text fit in width, measuring each one as GetCharWidth ×
		/// Size / 1000. With Size 10 and width 20, each Latin letter costs 5, so "ABCDEF" stops
		/// when the fifth letter would reach 25 and returns 4.
		/// </summary>
		protected internal override int GetFittedTextLength(string text, double width, PDFStringLayoutOptions slo)
		{
			int lineLength = text.Length;
			int i = 0;
			int lastIndex = 0;
			int lastWS = 0;
			int lineBreak = -1;
			double w = 0;

			int retVal;
			char[] ws = new char[] { ' ', '\r', '\n' };

			while (i < lineLength)
			{
				lastIndex = i;

				if (text[i] == ' ')
				{
					lastWS = i;
				}

				if (text[i] == '\r' || text[i] == '\n')
				{
					lineBreak = i;
					break;
				}

				double charWidth = GetCharWidth(text[i]) * this.Size / 1000;

				if (w + charWidth > width)
				{
					break;
				}
				else
				{
					w += charWidth;
					i++;
				}
			}

			
			// A CR or LF stops the scan with lineBreak equal to i. The count then includes the
			// break character, so the next line starts after it.
			if (lineBreak == i)
			{
				retVal = lineBreak + 1;
			}
			else if (i > 0 || i == lineLength)
			{
				// Returns the fitted count: the whole length when every character fit, or 0 for
				// empty text.
				retVal = i;
			}
			else
			{
				// Only reached when even the first character is wider than width. The result then
				// runs up to and including the next space, CR or LF, or covers the whole text when
				// there is none, so non-empty text always yields at least one character.
				if (lastIndex == 0)
				{
					if (lastWS == 0)
					{
						int nextWs = text.IndexOfAny(ws, lastWS);

						if (nextWs == -1)
						{
							retVal = text.Length;
						}
						else
						{
							retVal = nextWs + 1;
						}
					}
					else
					{
						retVal = lastWS + 1;
					}
				}
				else
				{
					retVal = lastIndex + 1;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Each UTF-16 code unit is used as a CID and written as its high byte then its low byte
		/// through the format string, all inside one hex string followed by Tj.
		/// </summary>
		internal override byte[] ReplaceStub(string text, bool withoutReference)
		{
			StringBuilder sb = new StringBuilder(" <");

			for (int i = 0; i < text.Length; i++)
			{
				int cid = text[i];
				sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(68092), (cid >> 8) & 0xff, cid & 0xff);
			}

			sb.Append("> Tj");
			return ViewManager.FormatActivity.DetachQueue(sb.ToString());
		}

		internal override byte[] RebuildCommand(string text, double width, bool flag)
		{
			int spaceCount = 0;

			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == ' ')
				{
					spaceCount++;
				}
			}

			// Stays empty when the text has no spaces, and in that case the loop below never
			// splits the hex string.
			string alignmentAdjustment = "";

			if (spaceCount > 0)
			{
                // Spreads the gap between width and ShowTextFile(text) over the spaces, in
                // thousandths of the font size. For example, width 100, a measured 90, 2 spaces
                // and Size 10 give 1000 × 10 / 2 / 10 = 500, written as "500 Tw".
                double adjustment = 1000 * (width - this.ShowTextFile(text)) / spaceCount / this.Size;

				alignmentAdjustment = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} Tw", adjustment);
			}

			StringBuilder sb = new StringBuilder(" <");

			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == ' ')
				{
					// The hex string is closed and shown, and the Tw operator is set before each space.
					sb.Append("> Tj " + alignmentAdjustment + " <");
				}

				int cid = text[i];

			sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(68092), (cid >> 8) & 0xff, cid & 0xff);
			}


			sb.Append("> Tj");
			return ViewManager.FormatActivity.DetachQueue(sb.ToString());
		}


	}
}
