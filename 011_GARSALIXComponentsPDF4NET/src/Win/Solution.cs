/*
 * Represents one of a set of composite fonts whose PDF objects are assembled from static per-face
 * and per-family tables in ClientDesigner. The face constructors build a Type0 font dictionary
 * with one CIDFontType2 descendant and a font descriptor, then read font metrics back out of that
 * descriptor. The dictionary constructor takes an existing dictionary of the same shape instead.
 * Character widths are fixed at 500 or 1000 units, and GetFittedTextLength measures lines with
 * them. CloneLine and ListDirectory pass each character to a format as its high and low byte, and
 * ListDirectory adds word spacing to stretch text to a width.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using System.Globalization;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class Solution : PDFFont
    {
        private StubManager fontFace;
        internal Solution(PDFStandardFontFace standardFontFace, double fontSize)
        {
            // The standard face enum is offset by 100 from StubManager: a value of 104 selects
            // face 4, which CreateFontDictionary places in family 1.
            int faceValue = (int)standardFontFace;
            this.fontFace = (StubManager)(faceValue - 100);
            Size = fontSize;
            EditMenuItem = CreateFontDictionary();
            LoadFontMetrics();
        }
        internal Solution(StubManager fontFace, double fontSize)
        {
            this.fontFace = fontFace;
            Size = fontSize;
            EditMenuItem = CreateFontDictionary();
            LoadFontMetrics();
        }
        /// <summary>
        /// fontFace keeps its default here, so SortAssistant reads family 0's table for a font
        /// built this way.
        /// </summary>
        internal Solution(PDFCosDictionary fontDictionary)
        {
            EditMenuItem = fontDictionary;
            LoadFontMetrics();
        }
        internal StubManager TestCommand
        {
            get
            {
                return fontFace;
            }
            set
            {
                // Assigning the current face again does not rebuild the dictionary.
                if (value != fontFace)
                {
                    fontFace = value;
                    EditMenuItem = CreateFontDictionary();
                }
            }
        }
        internal override double GenerateDatabase(char character)
        {
            return HideAssistant(character);
        }

        /// <summary>
        /// Width in thousandths of the font size: 500 for codes below 256 and 1000 for all others,
        /// regardless of the W array written into the dictionary.
        /// </summary>
        internal double HideAssistant(char character)
        {
            if (character < 256)
            {
                return 500d;
            }
            return 1000d;
        }

        private PDFCosDictionaryContainer CreateFontDictionary()
        {
            // Faces come in groups of four per family. The face index picks the font name, and
            // index / 4 picks every other table, so faces 4 to 7 share family 1's metrics, widths
            // and encoding.
            int fontIndex = (int)fontFace;
            int familyIndex = fontIndex / 4;

            PDFCosDictionary style = new PDFCosDictionary();
            // Entry 3 of the family's string row holds the Panose text; entries 0 to 2 supply
            // Registry, Ordering and Supplement further down.
            style[PDFNames.Panose] = new PDFCosString(ClientDesigner.lineDisposed[familyIndex][3]);

            PDFCosDictionaryContainer descriptor = new PDFCosDictionaryContainer();
            descriptor[PDFNames.Type] = PDFNames.FontDescriptor;
            descriptor[PDFNames.FontName] = new PDFCosName(ClientDesigner.reasonLength[fontIndex]);
            descriptor[PDFNames.Flags] = new PDFCosNumber(ClientDesigner.filterMap[familyIndex]);
            descriptor[PDFNames.FontBBox] = new ConditionSerializer(ClientDesigner.namesAvailable[familyIndex]);
            // The family's numeric row has eleven entries, 0 to 10, written in this order; entry 4
            // is also read by SortAssistant.
            descriptor[PDFNames.ItalicAngle] = new PDFCosNumber(ClientDesigner.activeVariable[familyIndex][0]);
            descriptor[PDFNames.Ascent] = new PDFCosNumber(ClientDesigner.activeVariable[familyIndex][1]);
            descriptor[PDFNames.Descent] = new PDFCosNumber(ClientDesigner.activeVariable[familyIndex][2]);
            descriptor[PDFNames.Leading] = new PDFCosNumber(ClientDesigner.activeVariable[familyIndex][3]);
            descriptor[PDFNames.CapHeight] = new PDFCosNumber(ClientDesigner.activeVariable[familyIndex][4]);
            descriptor[PDFNames.XHeight] = new PDFCosNumber(ClientDesigner.activeVariable[familyIndex][5]);
            descriptor[PDFNames.StemV] = new PDFCosNumber(ClientDesigner.activeVariable[familyIndex][6]);
            descriptor[PDFNames.StemH] = new PDFCosNumber(ClientDesigner.activeVariable[familyIndex][7]);
            descriptor[PDFNames.AvgWidth] = new PDFCosNumber(ClientDesigner.activeVariable[familyIndex][8]);
            descriptor[PDFNames.MaxWidth] = new PDFCosNumber(ClientDesigner.activeVariable[familyIndex][9]);
            descriptor[PDFNames.MissingWidth] = new PDFCosNumber(ClientDesigner.activeVariable[familyIndex][10]);
            descriptor[PDFNames.Style] = style;


            PDFCosDictionary systemInfo = new PDFCosDictionary();
            systemInfo[PDFNames.Registry] = new PDFCosString(ClientDesigner.lineDisposed[familyIndex][0]);
            systemInfo[PDFNames.Ordering] = new PDFCosString(ClientDesigner.lineDisposed[familyIndex][1]);
            systemInfo[PDFNames.Supplement] = new ConditionSerializer(ClientDesigner.lineDisposed[familyIndex][2]);

            PDFCosDictionaryContainer descendantFont = new PDFCosDictionaryContainer();
            descendantFont[PDFNames.Type] = PDFNames.Font;
            descendantFont[PDFNames.Subtype] = PDFNames.CIDFontType2;
            descendantFont[PDFNames.BaseFont] = new PDFCosName(ClientDesigner.reasonLength[fontIndex]);
            descendantFont[PDFNames.CIDSystemInfo] = systemInfo;
            descendantFont[PDFNames.FontDescriptor] = descriptor;
            // The W array and the bounding box are stored as ConditionSerializer text;
            // LoadFontMetrics parses bounding box text of that kind back into numbers.
            descendantFont[PDFNames.W] = new ConditionSerializer(ClientDesigner.queryAvailable[familyIndex]);
            descendantFont[PDFNames.DW] = new PDFCosNumber(1000d);

            PDFCosDictionaryContainer font = new PDFCosDictionaryContainer();
            font[PDFNames.Type] = PDFNames.Font;
            font[PDFNames.Subtype] = PDFNames.Type0;
            font[PDFNames.Encoding] = new PDFCosName(ClientDesigner.variableDisposed[familyIndex]);
            font[PDFNames.BaseFont] = new PDFCosName(ClientDesigner.reasonLength[fontIndex]);

            PDFCosArray descendantFonts = new PDFCosArray();
            descendantFonts.Add(descendantFont);
            font[PDFNames.DescendantFonts] = descendantFonts;

            return font;
        }

        private void LoadFontMetrics()
        {
            // Requires EditMenuItem to hold a DescendantFonts array whose first item is a
            // dictionary carrying a FontDescriptor dictionary, as dictionaries from
            // CreateFontDictionary do.
            PDFCosDictionary descriptor = ((EditMenuItem[PDFNames.DescendantFonts] as PDFCosArray)[0] as PDFCosDictionary)[PDFNames.FontDescriptor] as PDFCosDictionary;
            // The looked-up text loses its first character before RebuildSymbol is applied.
            string fontName = AssemblyInvoker.RebuildSymbol(descriptor.EditNetwork(BookmarkSet.UnregisterPartition(67636), BookmarkSet.UnregisterPartition(177)).Substring(1));
            PDFCosArray bbox = descriptor[PDFNames.FontBBox] as PDFCosArray;
            if (bbox == null)
            {
                ConditionSerializer bboxText = descriptor[PDFNames.FontBBox] as ConditionSerializer;
                if (bboxText != null)
                {
                    // Text such as [-100 -200 1100 900] splits on spaces and brackets into four
                    // parts. Any other count leaves bbox null, and a part that fails to parse
                    // becomes 0.
                    string[] parts = bboxText.ExtractSolution.Split(new char[]
					{
						' ', 
						'[', 
						']'
					}, System.StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 4)
                    {
                        bbox = new PDFCosArray();
                        double value = 0d;
                        for (int index = 0; index < parts.Length; index++)
                        {
                            double.TryParse(parts[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                            bbox.Add(new PDFCosNumber(value));
                        }
                    }
                }
            }
            if (bbox == null)
            {
                // Fallback box when the descriptor has no usable FontBBox.
                bbox = new PDFCosArray(new double[]
				{
					0d, 
					0d, 
					1000d, 
					1000d
				});
            }
            // Each of the nine descriptor numbers defaults to 0 when absent.
            double metric1 = descriptor.BatchBuildPciture(BookmarkSet.UnregisterPartition(67655), 0d);
            double metric2 = descriptor.BatchBuildPciture(BookmarkSet.UnregisterPartition(67670), 0d);
            double metric3 = descriptor.BatchBuildPciture(BookmarkSet.UnregisterPartition(67687), 0d);
            double metric4 = descriptor.BatchBuildPciture(BookmarkSet.UnregisterPartition(67704), 0d);
            double metric5 = descriptor.BatchBuildPciture(BookmarkSet.UnregisterPartition(67725), 0d);
            double metric6 = descriptor.BatchBuildPciture(BookmarkSet.UnregisterPartition(67742), 0d);
            double metric7 = descriptor.BatchBuildPciture(BookmarkSet.UnregisterPartition(67755), 0d);
            double metric8 = descriptor.BatchBuildPciture(BookmarkSet.UnregisterPartition(67768), 0d);
            double metric9 = descriptor.BatchBuildPciture(BookmarkSet.UnregisterPartition(67787), 0d);
            fontMetrics = new PDFFontMetrics(fontName, metric1, metric2, metric3, metric4, metric5, metric6, metric7, metric8, metric9, bbox.BuildQueue());
        }

        internal override double SortAssistant
        {
            get
            {
                int familyIndex = (int)fontFace / 4;
                // Entry 4 of the family row scaled to the font size: at Size 12 a value of 700
                // gives 12 · 700 / 1000 = 8.4.
                return Size * ClientDesigner.activeVariable[familyIndex][4] / 1000d;
            }
        }
        internal override double FreeTextFile
        {
            get
            {
                return Size;
            }
        }
        internal override bool UnregisterNetwork
        {
            get
            {
                return false;
            }
        }
        protected internal override int GetFittedTextLength(string text, double width, PDFStringLayoutOptions slo)
        {
            int length = text.Length;
            int position = 0;
            int lastPosition = 0;
            int lastSpace = 0;
            int lineBreak = -1;
            double currentWidth = 0d;
            int result = 0;
            char[] separators = new char[]
			{
				' ', 
				'\r', 
				'\n'
			};
            // Adds character widths until the text ends, a CR or LF appears, or the next character
            // would exceed width. For Size 10 and width 12 each character is 5 wide, so "ab c"
            // stops before the space at position 2.
            while (true)
            {
                if (position >= length)
                {
                    break;
                }
                lastPosition = position;
                if (text[position] == ' ')
                {
                    lastSpace = position;
                }
                if (text[position] == '\r' || text[position] == '\n')
                {
                    lineBreak = position;
                    break;
                }
                double charWidth = GenerateDatabase(text[position]) * Size / 1000d;
                if (currentWidth + charWidth > width)
                {
                    break;
                }
                currentWidth += charWidth;
                position++;
            }
            // A stop at a CR or LF counts the break character too: "ab", LF, "c" with room to
            // spare returns 3, and text starting with a line break returns 1. For CR LF only the
            // CR is counted.
            if (lineBreak == position)
            {
                result = lineBreak + 1;
            }
            else
            {
                // A stop at the end of the text, or because the next character does not fit,
                // returns the number of characters that fitted. That is 2 for the "ab c" case, and
                // 0 for empty text or when even the first character is too wide.
                if (lastPosition == position || position == length)
                {
                    result = position;
                }
                else
                {
                    if (lastPosition == 0)
                    {
                        if (lastSpace == 0)
                        {
                            int nextSeparator = text.IndexOfAny(separators, lastSpace);
                            if (nextSeparator == -1)
                            {
                                result = text.Length;
                            }
                            else
                            {
                                result = nextSeparator + 1;
                            }
                        }
                        else
                        {
                            result = lastSpace + 1;
                        }
                    }
                    else
                    {
                        result = lastPosition + 1;
                    }
                }
            }
            return result;
        }
        internal override byte[] CloneLine(string text, bool option)
        {
            StringBuilder builder = new StringBuilder(BookmarkSet.UnregisterPartition(23150));
            for (int i = 0; i < text.Length; i++)
            {
                // Each UTF-16 code unit goes to the format as high byte then low byte, so 'A' (65)
                // gives 0 and 65 and U+4E2D gives 0x4E and 0x2D.
                int code = (int)text[i];
                builder.AppendFormat(CultureInfo.InvariantCulture, BookmarkSet.UnregisterPartition(67806), new object[]
				{
					code >> 8 & 255, 
					code & 255
				});
            }
            builder.Append(BookmarkSet.UnregisterPartition(23153));
            // The assembled string, framed by the opening and closing pieces, is turned into bytes
            // by ChangeEmulator.
            return FileManager.NavigateFunction.ChangeEmulator(builder.ToString());
        }
        internal override byte[] ListDirectory(string text, double width, bool option)
        {
            int spaceCount = 0;
            for (int index = 0; index < text.Length; index++)
            {
                if (text[index] == ' ')
                {
                    spaceCount++;
                }
            }
            // Without spaces no spacing text is inserted, and the output matches what CloneLine
            // builds.
            string wordSpacing = "";
            if (spaceCount > 0)
            {
                // Spreads the difference between width and FormatConfig(text) over the spaces, in
                // thousandths of the font size. Width 100, FormatConfig 80, four spaces and Size
                // 10 give 1000 · 20 / 4 / 10 = 500, and text wider than width gives a negative
                // value.
                double spacing = 1000d * (width - FormatConfig(text)) / (double)spaceCount / Size;
                wordSpacing = string.Format(CultureInfo.InvariantCulture, BookmarkSet.UnregisterPartition(67835), new object[]
				{
					spacing
				});
            }
            StringBuilder builder = new StringBuilder(BookmarkSet.UnregisterPartition(23150));
            for (int index = 0; index < text.Length; index++)
            {
                if (text[index] == ' ')
                {
                    // The spacing text goes in front of each space's own two bytes.
                    builder.Append(wordSpacing);
                }
                int code = (int)text[index];
                builder.AppendFormat(CultureInfo.InvariantCulture, BookmarkSet.UnregisterPartition(67806), new object[]
				{
					code >> 8 & 255, 
					code & 255
				});
            }
            builder.Append(BookmarkSet.UnregisterPartition(23153));
            return FileManager.NavigateFunction.ChangeEmulator(builder.ToString());
        }
    }
}
