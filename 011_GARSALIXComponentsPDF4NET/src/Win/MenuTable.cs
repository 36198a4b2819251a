/*
 * Represents a CID-keyed PDF font that is either built from the CIDDataInfo tables or wrapped
 * around a supplied font dictionary, and it produces the text-showing content for that font. Every
 * constructor, and any change made through CopyDevice, first sets RebuildDeployment and then calls
 * LoadFontMetrics, so fontMetrics is always derived from the current dictionary. Character widths
 * come from a fixed two-value rule rather than the W table. GetFittedTextLength, ProcessOptions
 * and CopyProcess build on those widths and on a two-byte hex code per character.
 */
using System;
using System.Globalization;
using System.Text;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    class MenuTable : GARSALIX.Components.PDF4NET.Graphics.PDFFont
    {
        /// <summary>
        /// Font index into CIDDataInfo: it is used directly for fontNames and divided by 4 for
        /// every other table, so valid values run from 0 to 31.
        /// </summary>
        EmulatorSerializer baseFont;

        /// <summary>
        /// Turns a standard face into a font index by subtracting 100, so a face whose numeric
        /// value is 105 selects index 5, which is row 1. baseFont must be set before
        /// BuildFontDictionary reads it, and the dictionary must exist before LoadFontMetrics reads
        /// it back.
        /// </summary>
        internal MenuTable(GARSALIX.Components.PDF4NET.Graphics.PDFStandardFontFace baseFont, double fontSize)
        {
            this.baseFont = (EmulatorSerializer)baseFont - 100;
            this.Size = fontSize;
            this.RebuildDeployment = this.BuildFontDictionary();
            this.LoadFontMetrics();
        }

        internal MenuTable(EmulatorSerializer baseFont, double fontSize)
        {
            this.baseFont = baseFont;
            this.Size = fontSize;
            this.RebuildDeployment = this.BuildFontDictionary();
            this.LoadFontMetrics();
        }

        // Top级Pdf字体是从dict创建的
        internal MenuTable(PDFCosDictionary dict)
        {
            // Only the dictionary is stored, so baseFont keeps its default value 0 and DeleteStore
            // reads row 0 of the metrics. The dictionary needs a DescendantFonts array whose first
            // element holds a FontDescriptor dictionary, or LoadFontMetrics throws
            // NullReferenceException.
            this.RebuildDeployment = dict;
            this.LoadFontMetrics();
        }

        internal EmulatorSerializer CopyDevice
        {
            get
            {
                return this.baseFont;
            }
            set
            {
                // Rebuild only on a real change; the metrics are then reloaded from the new
                // dictionary.
                if (value != this.baseFont)
                {
                    this.baseFont = value;
                    this.RebuildDeployment = this.BuildFontDictionary();
                    this.LoadFontMetrics();
                }
            }
        }

        internal override double AttachContext(char c)
        {
            return this.Extract(c);
        }

        /// <summary>
        /// Returns a width in thousandths of the font size: 500 for codes below 256 and 1000 for
        /// all others, whatever the font index. For example, 'A' (65) gives 500 and U+4E2D gives
        /// 1000.
        /// </summary>
        internal double Extract(char c)
        {
            double w = 0.0;
            if (c < 256)
            {
                w = 500.0;
            }
            else
            {
                w = 1000.0;
            }
            return w;
        }

        /// <summary>
        /// Builds a Type0 font with one CIDFontType2 descendant. The name comes from
        /// fontNames[fontIdx] and every other value from row fontIdx / 4; for example, index 6 uses
        /// name 6 and row 1. An index outside 0 to 31 throws IndexOutOfRangeException.
        /// </summary>
        private PDFCosDictionaryContainer BuildFontDictionary()
        {
            int fontIdx = (int)this.baseFont;
            int encIdx = fontIdx / 4;

            // Holds only the Panose value taken from column 3 of systemInfo, and is attached to
            // the descriptor further down.
            var style = new PDFCosDictionary();
            style[PDFNames.Panose] =
                new PDFCosString(CIDDataInfo.systemInfo[encIdx][3]);

            PDFCosDictionaryContainer fontDescriptor = new PDFCosDictionaryContainer();
            fontDescriptor[PDFNames.Type] = PDFNames.FontDescriptor;
            fontDescriptor[PDFNames.FontName] = new PDFCosName(CIDDataInfo.fontNames[fontIdx]);
            fontDescriptor[PDFNames.Flags] = new PDFCosNumber(CIDDataInfo.flags[encIdx]);
            // Stored as a MethodAttribute holding the raw table text rather than a number array;
            // LoadFontMetrics parses this form back.
            fontDescriptor[PDFNames.FontBBox] = new MethodAttribute(CIDDataInfo.fontBBoxes[encIdx]);
            fontDescriptor[PDFNames.ItalicAngle] = new PDFCosNumber(CIDDataInfo.metrics[encIdx][0]);
            fontDescriptor[PDFNames.Ascent] = new PDFCosNumber(CIDDataInfo.metrics[encIdx][1]);
            fontDescriptor[PDFNames.Descent] = new PDFCosNumber(CIDDataInfo.metrics[encIdx][2]);
            fontDescriptor[PDFNames.Leading] = new PDFCosNumber(CIDDataInfo.metrics[encIdx][3]);
            fontDescriptor[PDFNames.CapHeight] = new PDFCosNumber(CIDDataInfo.metrics[encIdx][4]);
            fontDescriptor[PDFNames.XHeight] = new PDFCosNumber(CIDDataInfo.metrics[encIdx][5]);
            fontDescriptor[PDFNames.StemV] = new PDFCosNumber(CIDDataInfo.metrics[encIdx][6]);
            fontDescriptor[PDFNames.StemH] = new PDFCosNumber(CIDDataInfo.metrics[encIdx][7]);
            fontDescriptor[PDFNames.AvgWidth] = new PDFCosNumber(CIDDataInfo.metrics[encIdx][8]);
            fontDescriptor[PDFNames.MaxWidth] = new PDFCosNumber(CIDDataInfo.metrics[encIdx][9]);
            fontDescriptor[PDFNames.MissingWidth] = new PDFCosNumber(CIDDataInfo.metrics[encIdx][10]);
            fontDescriptor[PDFNames.Style] = style;

            PDFCosDictionary cidSystemInfo = new PDFCosDictionary();
            cidSystemInfo[PDFNames.Registry] = 
                new PDFCosString(CIDDataInfo.systemInfo[encIdx][0]);
            cidSystemInfo[PDFNames.Ordering] =
                new PDFCosString(CIDDataInfo.systemInfo[encIdx][1]);
            // Supplement is likewise stored as raw text instead of a PDFCosNumber.
            cidSystemInfo[PDFNames.Supplement] =
                new MethodAttribute(CIDDataInfo.systemInfo[encIdx][2]);

            PDFCosDictionaryContainer descendantFont = new PDFCosDictionaryContainer();
            descendantFont[PDFNames.Type] = PDFNames.Font;
            descendantFont[PDFNames.Subtype] = PDFNames.CIDFontType2;
            descendantFont[PDFNames.BaseFont] = new PDFCosName(CIDDataInfo.fontNames[fontIdx]);
            descendantFont[PDFNames.CIDSystemInfo] = cidSystemInfo;
            descendantFont[PDFNames.FontDescriptor] = fontDescriptor;
            // W is passed through as raw text, and DW 1000 covers every CID that text does not
            // list.
            descendantFont[PDFNames.W] =
                new MethodAttribute(CIDDataInfo.widths[encIdx]);
            descendantFont[PDFNames.DW] = new PDFCosNumber(1000);

            PDFCosDictionaryContainer fontDictionary = new PDFCosDictionaryContainer();
            fontDictionary[PDFNames.Type] = PDFNames.Font;
            fontDictionary[PDFNames.Subtype] = PDFNames.Type0;
            fontDictionary[PDFNames.Encoding] = new PDFCosName(CIDDataInfo.encodings[encIdx]);
            fontDictionary[PDFNames.BaseFont] = new PDFCosName(CIDDataInfo.fontNames[fontIdx]);
            // A one-element array; LoadFontMetrics reads element 0 of it to reach the descriptor.
            PDFCosArray descendant = new PDFCosArray();
            descendant.Add(descendantFont);
            fontDictionary[PDFNames.DescendantFonts] = descendant;

            return fontDictionary;
        }

        /// <summary>
        /// Reads values back out of RebuildDeployment rather than the tables, so built and supplied
        /// dictionaries are handled the same way.
        /// </summary>
        private void LoadFontMetrics()
        {
            PDFCosDictionary fontDescriptor =
                ((this.RebuildDeployment[PDFNames.DescendantFonts] as PDFCosArray)[0] as PDFCosDictionary)
                [PDFNames.FontDescriptor] as PDFCosDictionary;

            // The first character of the returned name text is dropped before PathInfo.SortWindow
            // is applied.
            String fontName = PathInfo.SortWindow(fontDescriptor.AttachAspect(PDFNames.FontName, PDFNames.FontNameType).Substring(1));

            // FontBBox may be a real array or bracketed text as written by BuildFontDictionary.
            // For example, "[0.0 -0.125 1.289 0.845]" splits into four tokens parsed with the
            // invariant culture. A token that fails to parse adds 0, since TryParse leaves nValue
            // at 0.
            PDFCosArray fontBBox = fontDescriptor[PDFNames.FontBBox] as PDFCosArray;
            if (fontBBox == null)
            {
                var fontBBoxString = fontDescriptor[PDFNames.FontBBox] as MethodAttribute;
                if (fontBBoxString != null)
                {
                    string[] numbers = fontBBoxString.ClearReference.Split(new char[] { ' ', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                    if (numbers.Length == 4)
                    {
                        fontBBox = new PDFCosArray();
                        double nValue = 0;
                        for (int i = 0; i < numbers.Length; i++)
                        {
                            bool bOK = double.TryParse(numbers[i], NumberStyles.Float, CultureInfo.InvariantCulture, out nValue);
                            fontBBox.Add(new PDFCosNumber(nValue));
                        }
                    }
                }
            }
            // Used when FontBBox is absent, of another type, or text without exactly four tokens.
            if (fontBBox == null)
                fontBBox = new PDFCosArray(new double[] { 0.0, 0.0, 1000.0, 1000.0 });

            // Only nine descriptor values are read here; AvgWidth and MaxWidth are not passed on.
            double italicAngle = fontDescriptor.DeleteControl(PDFNames.ItalicAngle, 0.0);
            double ascent = fontDescriptor.DeleteControl(PDFNames.Ascent, 0.0);
            double descent = fontDescriptor.DeleteControl(PDFNames.Descent, 0.0);
            double leading = fontDescriptor.DeleteControl(PDFNames.Leading, 0.0);
            double capHeight = fontDescriptor.DeleteControl(PDFNames.CapHeight, 0.0);
            double xHeight = fontDescriptor.DeleteControl(PDFNames.XHeight, 0.0);
            double stemV = fontDescriptor.DeleteControl(PDFNames.StemV, 0.0);
            double stemH = fontDescriptor.DeleteControl(PDFNames.StemH, 0.0);
            double missingWidth = fontDescriptor.DeleteControl(PDFNames.MissingWidth, 0.0);

            this.fontMetrics = new GARSALIX.Components.PDF4NET.Graphics.PDFFontMetrics(
                fontName,
                italicAngle,
                ascent,
                descent,
                leading,
                capHeight,
                xHeight,
                stemV,
                stemH,
                missingWidth,
                fontBBox.AttachPartition());
        }

        /// <summary>
        /// Scales column 4 of the metrics row, the value written as CapHeight, from thousandths to
        /// the font size. For example, Size 12 at index 0 gives 12 * 718 / 1000 = 8.616. It reads
        /// baseFont, not the dictionary.
        /// </summary>
        internal override double DeleteStore
        {
            get
            {
                int encIdx = (int)this.baseFont / 4;
                return this.Size * CIDDataInfo.metrics[encIdx][4] / 1000.0;
            }
        }

        internal override double UpdateLine
        {
            get
            {
                return this.Size;
            }
        }

        internal override bool ConnectOptions
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns how many characters fit on one line of the given width. A CR or LF ends the line
        /// and is counted, so for "\r\n" only the CR is consumed and the LF starts the next call.
        /// </summary>
        protected internal override int GetFittedTextLength(string text, double width, GARSALIX.Components.PDF4NET.Graphics.PDFStringLayoutOptions slo)
        {
            int numChars = text.Length;//字符个数；
            int charIndex = 0;//当前字符指针
            int lastInsertionPoint = 0;//最后一个字符指针
            int lastSpace = 0;//最后一个空格指针
            int ip = -1;//记录非空的下一个可见字符索引
            double textWidth = 0.0;
            char[] spaceChars = new char[] { ' ', '\r', '\n' };
            while (charIndex < numChars)
            {
                lastInsertionPoint = charIndex;
                if (text[charIndex] == ' ')
                {
                    lastSpace = charIndex;
                }
                if ((text[charIndex] == '\r') || (text[charIndex] == '\n'))
                {
                    ip = charIndex;
                    break;
                }
                // Converts to user units; for example, with Size 10 an ASCII character adds 500 *
                // 10 / 1000 = 5.
                double charWidth = this.AttachContext(text[charIndex]) * Size / 1000.0;

                // The overflowing character is not added, so charIndex stops on it. Because
                // lastInsertionPoint is set at the top of each pass, it equals charIndex after
                // this break.
                if (textWidth + charWidth > width)
                {
                    break;
                }
                textWidth += charWidth;
                charIndex++;
            }

            int result = 0;
            // ip stays -1 unless the loop stopped on a line break, so only that case matches here,
            // and the break character is included.
            if (ip == charIndex)
            {
                result = ip + 1;
            }
            else if ((lastInsertionPoint == charIndex && charIndex > 0) || (charIndex == numChars))//当前字符就超出了限制或是所有字符都没有超出
            {
                // For example, with Size 10, width 12 and text "ab cd", a and b reach 10 and the
                // space would reach 15, so the result is 2. Empty text also ends here, with 0.
                result = charIndex;//等于有效显示个数
            }
            else if (lastInsertionPoint == 0)
            {
                // Reached only when the first character alone is wider than width. Instead of
                // returning 0, it counts through the first space, CR or LF from index 0, or the
                // whole text if there is none; for example, "ab c" gives 3.
                if (lastSpace == 0)//没有一个空格
                {
                    int nextNonWhiteIndex = text.IndexOfAny(spaceChars, lastSpace);//查找下一个和数组spaceChars中一样的字符
                    if (nextNonWhiteIndex == -1)//没有就等于字符个数
                    {
                        result = text.Length;
                    }
                    else
                    {
                        result = nextNonWhiteIndex + 1;
                    }
                }
                else
                {
                    result = lastSpace + 1;
                }
            }
            else
            {
                result = lastInsertionPoint + 1;
            }
            return result;
        }

        /// <summary>
        /// Writes the text as one hex string with four digits per UTF-16 code unit, high byte
        /// first, matching the two-byte UCS2 codes. For example, "A中" becomes "&lt;00414E2D&gt; Tj
        /// ".
        /// </summary>
        internal override byte[] ProcessOptions(string text, bool kerningEnabled)
        {
            System.Text.StringBuilder glyphText = new System.Text.StringBuilder("<");
            int idx = 0;
            while (idx < text.Length)
            {
                int c = text[idx];
                glyphText.AppendFormat(CultureInfo.InvariantCulture, "{0:X2}{1:X2}", new object[] { c >> 8 & 255, c & 255 });
                idx++;
            }
            glyphText.Append("> Tj ");
            return OutlineFactory.ChangeXmlFile.DisposeRegistry(glyphText.ToString());
        }

        /// <summary>
        /// Uses the same encoding as ProcessOptions but spreads the extra spacing over the spaces
        /// with Tw: 1000 * (wordSpacing - AddToolbar(text)) / spaceCount / Size. For example,
        /// wordSpacing 30, AddToolbar 20, two spaces and Size 10 give 500.000.
        /// </summary>
        internal override byte[] CopyProcess(string text, double wordSpacing, bool kerningEnabled)
        {
            int spaceCount = 0;
            int loop = 0;
            while (loop < text.Length)
            {
                if (text[loop] == ' ')
                {
                    spaceCount++;
                }
                loop++;
            }

            string wText = "";
            // With no spaces, no Tw is written, the division by spaceCount is never reached, and
            // the output equals that of ProcessOptions.
            if (spaceCount > 0)
            {
                double actualWordSpacing = 1000.0 * (wordSpacing - this.AddToolbar(text)) / spaceCount / this.Size;
                wText = string.Format(CultureInfo.InvariantCulture, "{0:f3} Tw ", new object[] { actualWordSpacing });
            }

            // For example, "a b" produces "<0061> Tj 500.000 Tw <00200062> Tj ", and a leading
            // space produces an empty "<> Tj " first.
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("<");
            int idx = 0;
            while (idx < text.Length)
            {
                if (text[idx] == ' ')
                {
                    // The hex string is closed and shown, and the Tw operator is set before each space code.
                    stringBuilder.Append("> Tj ").Append(wText).Append("<");
                }
                int c = text[idx];
                stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:X2}{1:X2}", new object[] { c >> 8 & 255, c & 255 });
                idx++;
            }
            stringBuilder.Append("> Tj ");
            return OutlineFactory.ChangeXmlFile.DisposeRegistry(stringBuilder.ToString());
        }
    }
}
