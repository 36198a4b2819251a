/*
 * Builds and measures non-embedded Asian CID fonts from the tables in AsianFontMetrics. A face
 * number chooses the entry: the constructor builds a Type0 font dictionary into PublishDatabase,
 * and LoadFontMetrics then reads that dictionary back to fill fontMetrics. Because of this, the
 * dictionary must exist before metrics are loaded. Width measurement, line fitting and text
 * encoding use a fixed width of 500 or 1000 units per character, and text is emitted as two-byte
 * big-endian hex strings.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    using GARSALIX.Components.PDF4NET.Graphics;
    using System;
    using System.Globalization;
    using System.Text;

    internal class AsianStandardFont : PDFFont
    {
        /// <summary>
        /// Its integer value is the index into AsianFontMetrics.fontNames, and the value divided by
        /// 4 is the family row used by CreateFontDictionary and DisableLine.
        /// </summary>
        private IconQueue fontFace;

        internal AsianStandardFont(PDFStandardFontFace face, double size)
        {
            int num = (int) face;
            // Standard face values for these fonts sit 100 above the IconQueue values, so a face
            // whose integer value is 109 maps to 9, the Bold variant in family row 2.
            this.fontFace = (IconQueue) (num - 100);
            base.Size = size;
            base.PublishDatabase = this.CreateFontDictionary();
            this.LoadFontMetrics();
        }

        internal AsianStandardFont(IconQueue face, double size)
        {
            this.fontFace = face;
            base.Size = size;
            base.PublishDatabase = this.CreateFontDictionary();
            this.LoadFontMetrics();
        }

        /// <summary>
        /// Takes an existing font dictionary as is and loads metrics from it. fontFace keeps its
        /// default value here, so DisableLine and any later StandardFace change index the tables as
        /// if the face were 0.
        /// </summary>
        internal AsianStandardFont(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary dictionary)
        {
            base.PublishDatabase = dictionary;
            this.LoadFontMetrics();
        }

        internal IconQueue StandardFace
        {
            get
            {
                return this.fontFace;
            }
            // Rebuilds the dictionary only when the face actually changes. fontMetrics keep the
            // values loaded by the constructor.
            set
            {
                if (value != this.fontFace)
                {
                    this.fontFace = value;
                    base.PublishDatabase = this.CreateFontDictionary();
                }
            }
        }

        internal override double SaveEditor(char ch)
        {
            return this.GetCharWidth(ch);
        }

        /// <summary>
        /// Measures in thousandths of the font size: characters below U+0100 count as half width
        /// (500) and all others as full width (1000). Callers scale by Size / 1000, so at size 12
        /// 'A' is 6 and a CJK character is 12.
        /// </summary>
        internal double GetCharWidth(char ch)
        {
            if (ch < '\x0100')
            {
                return 500.0;
            }
            return 1000.0;
        }

        /// <summary>
        /// Builds a Type0 font whose DescendantFonts array holds one CIDFontType2 dictionary with
        /// CIDSystemInfo, FontDescriptor, W and a DW of 1000. FontName and BaseFont come from the
        /// full face index, and everything else comes from the family row. For example, face 13
        /// gives "/HYGoThic-Medium,Bold" with row 3, Korea1 and "/UniKS-UCS2-H".
        /// </summary>
        private GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer CreateFontDictionary()
        {
            int num = (int) this.fontFace;
            int num2 = num / 4;
            GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary style = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
            style[GARSALIX.Components.PDF4NET.Core.PDFNames.Panose] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(AsianFontMetrics.cidSystemInfos[num2][3]);
            GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer descriptor = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer();
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.Type] = GARSALIX.Components.PDF4NET.Core.PDFNames.FontDescriptor;
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.FontName] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName(AsianFontMetrics.fontNames[num]);
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.Flags] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(AsianFontMetrics.flags[num2]);
            // FontBBox, W and Supplement are stored as RawCosString text, not as number arrays or
            // numbers. LoadFontMetrics therefore has to parse FontBBox back from text.
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.FontBBox] = new RawCosString(AsianFontMetrics.boundingBoxes[num2]);
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.ItalicAngle] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(AsianFontMetrics.metrics[num2][0]);
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.Ascent] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(AsianFontMetrics.metrics[num2][1]);
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.Descent] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(AsianFontMetrics.metrics[num2][2]);
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.Leading] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(AsianFontMetrics.metrics[num2][3]);
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.CapHeight] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(AsianFontMetrics.metrics[num2][4]);
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.XHeight] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(AsianFontMetrics.metrics[num2][5]);
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.StemV] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(AsianFontMetrics.metrics[num2][6]);
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.StemH] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(AsianFontMetrics.metrics[num2][7]);
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.AvgWidth] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(AsianFontMetrics.metrics[num2][8]);
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.MaxWidth] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(AsianFontMetrics.metrics[num2][9]);
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.MissingWidth] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(AsianFontMetrics.metrics[num2][10]);
            descriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.Style] = style;
            GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary cidSystemInfo = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
            cidSystemInfo[GARSALIX.Components.PDF4NET.Core.PDFNames.Registry] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(AsianFontMetrics.cidSystemInfos[num2][0]);
            cidSystemInfo[GARSALIX.Components.PDF4NET.Core.PDFNames.Ordering] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(AsianFontMetrics.cidSystemInfos[num2][1]);
            cidSystemInfo[GARSALIX.Components.PDF4NET.Core.PDFNames.Supplement] = new RawCosString(AsianFontMetrics.cidSystemInfos[num2][2]);
            GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer cidFont = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer();
            cidFont[GARSALIX.Components.PDF4NET.Core.PDFNames.Type] = GARSALIX.Components.PDF4NET.Core.PDFNames.Font;
            cidFont[GARSALIX.Components.PDF4NET.Core.PDFNames.Subtype] = GARSALIX.Components.PDF4NET.Core.PDFNames.CIDFontType2;
            cidFont[GARSALIX.Components.PDF4NET.Core.PDFNames.BaseFont] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName(AsianFontMetrics.fontNames[num]);
            cidFont[GARSALIX.Components.PDF4NET.Core.PDFNames.CIDSystemInfo] = cidSystemInfo;
            cidFont[GARSALIX.Components.PDF4NET.Core.PDFNames.FontDescriptor] = descriptor;
            cidFont[GARSALIX.Components.PDF4NET.Core.PDFNames.W] = new RawCosString(AsianFontMetrics.widths[num2]);
            cidFont[GARSALIX.Components.PDF4NET.Core.PDFNames.DW] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(1000.0);
            GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer font = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer {
                [GARSALIX.Components.PDF4NET.Core.PDFNames.Type] = GARSALIX.Components.PDF4NET.Core.PDFNames.Font,
                [GARSALIX.Components.PDF4NET.Core.PDFNames.Subtype] = GARSALIX.Components.PDF4NET.Core.PDFNames.Type0,
                [GARSALIX.Components.PDF4NET.Core.PDFNames.Encoding] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName(AsianFontMetrics.encodings[num2]),
                [GARSALIX.Components.PDF4NET.Core.PDFNames.BaseFont] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName(AsianFontMetrics.fontNames[num])
            };
            GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray descendantFonts = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray();
            descendantFonts.Add(cidFont);
            font[GARSALIX.Components.PDF4NET.Core.PDFNames.DescendantFonts] = descendantFonts;
            return font;
        }

        private void LoadFontMetrics()
        {
            // Walks DescendantFonts[0].FontDescriptor. If any level is missing or has another
            // type, the as-casts yield null and the next indexing throws a NullReferenceException,
            // so the dictionary must have the shape CreateFontDictionary builds.
            GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pDFCosDictionary = ((((base.PublishDatabase[GARSALIX.Components.PDF4NET.Core.PDFNames.DescendantFonts] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray)[0] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary)[GARSALIX.Components.PDF4NET.Core.PDFNames.FontDescriptor]) as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary);
            // Substring(1) drops the first character of the looked-up name, and it throws if the
            // lookup returns an empty string.
            string fontName = DirectoryLoader.ClearEditor(pDFCosDictionary.QuoteContext("/FontName", "/").Substring(1));
            GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray pDFCosArray = ((pDFCosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.FontBBox]) as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray);
            if (pDFCosArray == null)
            {
                // Dictionaries built by CreateFontDictionary hold FontBBox as RawCosString, so
                // this path is taken for them.
                RawCosString menuFactory = ((pDFCosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.FontBBox]) as RawCosString);
                if (menuFactory != null)
                {
                    // Splitting on spaces and brackets turns "[-92 -250 1010 922]" into four
                    // tokens. Any other token count leaves the array null, and the fallback below
                    // applies.
                    string[] strArrays = menuFactory.Value.Split(new char[] { ' ', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                    if (4 == strArrays.Length)
                    {
                        pDFCosArray = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray();
                        double num10 = 0;
                        for (int i = 0; i < strArrays.Length; i++)
                        {
                            // A token that fails to parse gives 0, because TryParse sets its out
                            // value to 0 on failure. The invariant culture keeps "-92" and decimal
                            // points independent of the machine's locale.
                            bool flag = double.TryParse(strArrays[i], NumberStyles.Float, CultureInfo.InvariantCulture, out num10);
                            pDFCosArray.Add(new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(num10));
                        }
                    }
                }
            }
            if (pDFCosArray == null)
            {
                // This box is used when FontBBox is absent or not four tokens.
                pDFCosArray = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray(new double[] { 0, 0, 1000, 1000 });
            }
            // Each metric is read by key with 0 as the second argument. ItalicAngle and
            // MissingWidth are not passed on to PDFFontMetrics.
            double num = pDFCosDictionary.ProcessStub("/Ascent", 0);
            double num2 = pDFCosDictionary.ProcessStub("/Descent", 0);
            double num3 = pDFCosDictionary.ProcessStub("/Leading", 0);
            double num4 = pDFCosDictionary.ProcessStub("/CapHeight", 0);
            double num5 = pDFCosDictionary.ProcessStub("/XHeight", 0);
            double num6 = pDFCosDictionary.ProcessStub("/StemV", 0);
            double num7 = pDFCosDictionary.ProcessStub("/StemH", 0);
            double num8 = pDFCosDictionary.ProcessStub("/AvgWidth", 0);
            double num9 = pDFCosDictionary.ProcessStub("/MaxWidth", 0);
            base.fontMetrics = new PDFFontMetrics(fontName, num, num2, num3, num4, num5, num6, num7, num8, num9, pDFCosArray.AllocateBuilder());
        }

        internal override double DisableLine
        {
            get
            {
                // Reads CapHeight (row element 4) for the family and scales it to the font size.
                // For example, face 0 at size 12 gives 12 * 718 / 1000 = 8.616.
                int num = (int) this.fontFace / 4;
                return base.Size * AsianFontMetrics.metrics[num][4] / 1000;
            }
        }

        internal override double RemoveCondition
        {
            get
            {
                return base.Size;
            }
        }

        internal override bool SplitSymbol
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns how many characters of text to take for one line of the given width. Variables:
        /// num is the number of characters that fit, num2 the last character examined, num3 the
        /// last space seen and num4 the position of a line break. Measuring stops at the first CR
        /// or LF, or when the next character would overflow. A break inside a word is not moved
        /// back to the last space. slo is not consulted.
        /// </summary>
        protected internal override int GetFittedTextLength(string text, double width, PDFStringLayoutOptions slo)
        {
            int length = text.Length;
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            int num4 = -1;
            double num5 = 0;
            int num6 = 0;
            char[] chrArray = new char[] { ' ', '\r', '\n' };
            while (num < length)
            {
                num2 = num;
                if (text[num] == ' ')
                {
                    num3 = num;
                }
                if (text[num] == '\r' || text[num] == '\n')
                {
                    num4 = num;
                    break;
                }
                // For example, at Size 10 with width 12, "abc" adds 5 and 10, then 15 would exceed
                // 12, so the loop stops with num = 2 and the result is 2.
                double charWidth = this.SaveEditor(text[num]) * base.Size / 1000;
                if (num5 + charWidth > width)
                {
                    break;
                }
                num5 = num5 + charWidth;
                num++;
            }
            // When a line break stopped the loop, the break character is counted so the next line
            // starts after it. For "\r\n" only the CR is consumed.
            if (num4 == num)
            {
                num6 = num4 + 1;
            }
            else if (num > 0 || num == length)
            {
                num6 = num;
            }
            else if (num2 == 0)
            {
                if (num3 == 0)
                {
                    int num7 = text.IndexOfAny(chrArray, num3);
                    if (num7 != -1)
                    {
                        num6 = num7 + 1;
                    }
                    else
                    {
                        num6 = text.Length;
                    }
                }
                else
                {
                    num6 = num3 + 1;
                }
            }
            else
            {
                num6 = num2 + 1;
            }
            return num6;
        }

        internal override byte[] RegisterMethod(string text, bool flag)
        {
            StringBuilder stringBuilder = new StringBuilder("<");
            for (int i = 0; i < text.Length; i++)
            {
                int item = text[i];
                stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:X02}{1:X02}", item >> 8 & 255, item & 255);
            }
            stringBuilder.Append(">");
            return CodePageEncoding.Shared.Encode(stringBuilder.ToString());
        }

        /// <summary>
        /// Spreads the gap between width and DisposeReference(text) evenly over the spaces. For
        /// example, at Size 10 with width 100, a DisposeReference of 90 and 2 spaces gives 1000 *
        /// 10 / 2 / 10 = 500. That value is written as "-500" before each space by closing the hex
        /// string, writing the number and reopening the string.
        /// </summary>
        internal override byte[] DisposeVector(string text, double width, bool flag)
        {
            int length = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == ' ')
                {
                    length++;
                }
            }
            string str = "";
            // Without spaces no spacing is inserted, and the output equals RegisterMethod's single
            // hex string.
            if (length > 0)
            {
                double spacing = (1000 * (width - this.DisposeReference(text))) / length / base.Size;
                str = string.Format(CultureInfo.InvariantCulture, ">-{0:0.######}<", spacing);
            }
            StringBuilder hexBuilder = new StringBuilder("<");
            for (int j = 0; j < text.Length; j++)
            {
                if (text[j] == ' ')
                {
                    StringBuilder stringBuilder = hexBuilder.Append(str);
                }
                int num = text[j];
                StringBuilder stringBuilder1 = hexBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:X02}{1:X02}", num >> 8 & 255, num & 255);
            }
            hexBuilder.Append(">");
            return CodePageEncoding.Shared.Encode(hexBuilder.ToString());
        }
    }
}
