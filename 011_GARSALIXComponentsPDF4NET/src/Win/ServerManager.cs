/*
 * Represents a built-in composite PDF font whose face is picked from a FileEventArgs value.
 * AllocateSymbol assembles a Type0 font dictionary with one CIDFontType2 descendant from the
 * DiskInvoker tables, and IncreaseXmlFile then reads that dictionary back to build the
 * PDFFontMetrics. Each constructor and each face change sets SelectPciture first and calls
 * IncreaseXmlFile after it. Widths are fixed at 500 units for codes below 256 and 1000 otherwise,
 * scaled by Size, and they drive line fitting in GetFittedTextLength. Text is written as two bytes
 * per character, with an optional adjustment spread over the spaces.
 */
using System;
using System.Text;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    class ServerManager : PDFFont
    {
        private FileEventArgs cancelCache;

        /// <summary>
        /// Maps a standard face onto the font value by subtracting 100 from its number, so a face
        /// numbered 105 selects font 5 in family 1.
        /// </summary>
        internal ServerManager(PDFStandardFontFace cancelCache, double messageLength)
        {
            int faceIndex;
            faceIndex = (int)cancelCache;
            this.cancelCache = (FileEventArgs)(faceIndex - 100);
            Size = messageLength;
            // SelectPciture must hold the new dictionary before IncreaseXmlFile runs, because the
            // metrics are read back from the dictionary and not from the tables.
            SelectPciture = AllocateSymbol();
            IncreaseXmlFile();
        }

        internal ServerManager(FileEventArgs cancelCache, double messageLength)
        {
            this.cancelCache = cancelCache;
            Size = messageLength;
            SelectPciture = AllocateSymbol();
            IncreaseXmlFile();
        }

        /// <summary>
        /// Adopts an existing font dictionary as it is, and the font field keeps its default.
        /// IncreaseXmlFile expects this dictionary to carry a DescendantFonts array whose first
        /// entry has a FontDescriptor.
        /// </summary>
        internal ServerManager(PDFCosDictionary cancelCache)
        {
            SelectPciture = cancelCache;
            IncreaseXmlFile();
        }
        
        /// <summary>
        /// Selected built-in font; its numeric value indexes the 32 font names directly and,
        /// divided by 4, the family tables in DiskInvoker.
        /// </summary>
        internal FileEventArgs JoinControl
        {
            get { return cancelCache; }
            set
            {
                if (value != cancelCache)
                {
                    cancelCache = value;
                    // The font dictionary is rebuilt only when the face actually changes. Font
                    // metrics are recomputed from the new dictionary.
                    SelectPciture = AllocateSymbol();
                    IncreaseXmlFile();
                }
            }
        }

        internal override double CopyProject(char cancelCache)
        {
            return ReplaceActivator(cancelCache);
        }

        /// <summary>
        /// Returns a glyph width in thousandths of the font size, with no per-glyph table: 500 for
        /// codes below 256 and 1000 for all others. At Size 12, 'A' is 6 wide and code 0x4E00 is
        /// 12.
        /// </summary>
        internal double ReplaceActivator(char cancelCache)
        {
            if (cancelCache < 256)
            {
                return 0.5*1000;
            }

            return 1*1000;
        }


        /// <summary>
        /// Builds a Type0 font dictionary whose single CIDFontType2 descendant carries the
        /// descriptor, CIDSystemInfo and W widths. Names come from the font index and everything
        /// else from the family row, so font 13 uses name 13 and family row 3.
        /// </summary>
        private PDFCosDictionaryContainer AllocateSymbol()
        {
            int fontIndex = (int)cancelCache;
            int familyIndex;
            familyIndex = fontIndex/4;
            PDFCosDictionary style = new PDFCosDictionary();
            // Style holds only the fourth system-info entry, which DiskInvoker describes as the
            // PANOSE string.
            style[PDFNames.Panose] = new PDFCosString(DiskInvoker.messageLength[familyIndex][3]);
            PDFCosDictionaryContainer descriptor = new PDFCosDictionaryContainer();
            descriptor[PDFNames.Type] = PDFNames.FontDescriptor;
            descriptor[PDFNames.FontName] = new PDFCosName(DiskInvoker.cancelCache[fontIndex]);
            descriptor[PDFNames.Flags] = new PDFCosNumber((double)DiskInvoker.childName[familyIndex]);
            // The bounding box, the widths and Supplement are stored as MenuContext text;
            // IncreaseXmlFile turns a text FontBBox back into four numbers through its
            // QuoteStream.
            descriptor[PDFNames.FontBBox] = new MenuContext(DiskInvoker.parentCaption[familyIndex]);
            descriptor[PDFNames.ItalicAngle] = new PDFCosNumber(DiskInvoker.pathList[familyIndex][0]);
            descriptor[PDFNames.Ascent] = new PDFCosNumber(DiskInvoker.pathList[familyIndex][1]);
            descriptor[PDFNames.Descent] = new PDFCosNumber(DiskInvoker.pathList[familyIndex][2]);
            descriptor[PDFNames.Leading] = new PDFCosNumber(DiskInvoker.pathList[familyIndex][3]);
            descriptor[PDFNames.CapHeight] = new PDFCosNumber(DiskInvoker.pathList[familyIndex][4]);
            descriptor[PDFNames.XHeight] = new PDFCosNumber(DiskInvoker.pathList[familyIndex][5]);
            descriptor[PDFNames.StemV] = new PDFCosNumber(DiskInvoker.pathList[familyIndex][6]);
            descriptor[PDFNames.StemH] = new PDFCosNumber(DiskInvoker.pathList[familyIndex][7]);
            descriptor[PDFNames.AvgWidth] = new PDFCosNumber(DiskInvoker.pathList[familyIndex][8]);
            descriptor[PDFNames.MaxWidth] = new PDFCosNumber(DiskInvoker.pathList[familyIndex][9]);
            descriptor[PDFNames.MissingWidth] = new PDFCosNumber(DiskInvoker.pathList[familyIndex][10]);
            descriptor[PDFNames.Style] = style;
            PDFCosDictionary systemInfo = new PDFCosDictionary();
            systemInfo[PDFNames.Registry] = new PDFCosString(DiskInvoker.messageLength[familyIndex][0]);
            systemInfo[PDFNames.Ordering] = new PDFCosString(DiskInvoker.messageLength[familyIndex][1]);
            systemInfo[PDFNames.Supplement] = new MenuContext(DiskInvoker.messageLength[familyIndex][2]);
            PDFCosDictionaryContainer cidFont = new PDFCosDictionaryContainer();
            cidFont[PDFNames.Type] = PDFNames.Font;
            cidFont[PDFNames.Subtype] = PDFNames.CIDFontType2;
            cidFont[PDFNames.BaseFont] = new PDFCosName(DiskInvoker.cancelCache[fontIndex]);
            cidFont[PDFNames.CIDSystemInfo] = systemInfo;
            cidFont[PDFNames.FontDescriptor] = descriptor;
            cidFont[PDFNames.W] = new MenuContext(DiskInvoker.optionsHeader[familyIndex]);
            // This default width of 1000 matches the width ReplaceActivator gives to codes of 256
            // and above.
            cidFont[PDFNames.DW] = new PDFCosNumber(1000);
            PDFCosDictionaryContainer font = new PDFCosDictionaryContainer
                                               {
                                                   [PDFNames.Type] = PDFNames.Font,
                                                   [PDFNames.Subtype] = PDFNames.Type0,
                                                   [PDFNames.Encoding] =
                                                       new PDFCosName(DiskInvoker.versionEnabled[familyIndex]),
                                                   [PDFNames.BaseFont] = new PDFCosName(DiskInvoker.cancelCache[fontIndex])
                                               };
            // IncreaseXmlFile relies on this array when it reads entry 0 of DescendantFonts to
            // reach the descriptor.
            PDFCosArray descendantFonts = new PDFCosArray();
            descendantFonts.Add(cidFont);
            font[PDFNames.DescendantFonts] = descendantFonts;
            return font;
        }

        /// <summary>
        /// Derives PDFFontMetrics from the current dictionary: a name, nine numeric descriptor
        /// entries and the bounding box, all taken from the first descendant's FontDescriptor.
        /// </summary>
        private void IncreaseXmlFile()
        {
            string fontName;
            PDFCosDictionary descriptor = ((SelectPciture[PDFNames.DescendantFonts] as PDFCosArray)[0] as
                                                 PDFCosDictionary)[PDFNames.FontDescriptor] as PDFCosDictionary;
            // The looked-up value loses its first character before it is passed to
            // BuilderEditor.GenerateStub.
            fontName = BuilderEditor.GenerateStub(descriptor.UpdateServer(TextFileType.RemoveWindow(67781), TextFileType.RemoveWindow(177)).Substring(1));
            PDFCosArray bbox;
            bbox = descriptor[PDFNames.FontBBox] as PDFCosArray;
            // FontBBox may be a real array or bracketed text. Text is split on spaces and brackets
            // and accepted only when there are exactly four parts, so "[0 -120 1000 880]" gives
            // four numbers, while three or five parts leave bbox null.
            if (bbox == null)
            {
                MenuContext bboxText;
                bboxText = descriptor[PDFNames.FontBBox] as MenuContext;
                if (bboxText != null)
                {
                    string[] parts;
                    parts = bboxText.QuoteStream.Split(new char[] {' ', '[', ']'},
                                                                    StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 4)
                    {
                        bbox = new PDFCosArray();
                        double value = 0;
                        for (int i = 0; i < parts.Length; i++)
                        {
                            // A part that fails to parse becomes 0, because TryParse sets value to
                            // 0 on failure; the invariant culture keeps '.' as the decimal
                            // separator.
                            Double.TryParse(parts[i], NumberStyles.Float,
                                            CultureInfo.InvariantCulture, out value);
                            bbox.Add(new PDFCosNumber(value));
                        }
                    }
                }
            }

            // Used when FontBBox is absent or unusable, so the metrics always receive a box.
            if (bbox == null)
            {
                bbox = new PDFCosArray(new double[] {0, 0, 1000, 1000});
            }

            double metric1;
            metric1 = descriptor.SaveResource(TextFileType.RemoveWindow(67800), 0);
            double metric2;
            metric2 = descriptor.SaveResource(TextFileType.RemoveWindow(67815), 0);
            double metric3;
            metric3 = descriptor.SaveResource(TextFileType.RemoveWindow(67832), 0);
            double metric4;
            metric4 = descriptor.SaveResource(TextFileType.RemoveWindow(67849), 0);
            double metric5;
            metric5 = descriptor.SaveResource(TextFileType.RemoveWindow(67870), 0);
            double metric6;
            metric6 = descriptor.SaveResource(TextFileType.RemoveWindow(67887), 0);
            double metric7;
            metric7 = descriptor.SaveResource(TextFileType.RemoveWindow(67900), 0);
            double metric8;
            metric8 = descriptor.SaveResource(TextFileType.RemoveWindow(67913), 0);
            double metric9;
            metric9 = descriptor.SaveResource(TextFileType.RemoveWindow(67932), 0);

            fontMetrics = new PDFFontMetrics(fontName,
                                                 metric1,
                                                 metric2,
                                                 metric3,
                                                 metric4,
                                                 metric5,
                                                 metric6,
                                                 metric7,
                                                 metric8,
                                                 metric9,
                                                 bbox.DeleteAssembly());
        }

        internal override double ReduceAspect
        {
            get
            {
                int familyIndex;
                // Scales the family's cap height, given per 1000 units, by Size; family 0 has 718,
                // so Size 10 gives 7.18.
                familyIndex = (int)cancelCache/4;
                return Size*DiskInvoker.pathList[familyIndex][4]/1000;
            }
        }

        internal override double PublishIcon
        {
            get { return Size; }
        }

        internal override bool FormatXmlFile
        {
            get { return false; }
        }

        /// <summary>
        /// Counts how many characters of text, from its start, fit in width using the fixed widths
        /// from CopyProject, stopping at the first '\r' or '\n'.
        /// </summary>
        protected internal override int GetFittedTextLength(string text, double width, PDFStringLayoutOptions slo)
        {
            int length = text.Length;
            int index = 0;
            int lastIndex = 0;
            int lastSpace = 0;
            int lineBreak = -1;
            double lineWidth = 0;
            int result = 0;
            char[] separators = new char[] { ' ', '\r', '\n' };
            // Walks left to right adding each width. lastIndex equals index only when the loop
            // stops on width, and lineBreak equals index only when it stops on a line break.
            while (index < length)
            {
                lastIndex = index;
                if (text[index] == ' ')
                {
                    lastSpace = index;
                }
                // A '\r' or '\n' ends the line whatever the width, and it is checked before its
                // own width is measured.
                if (text[index] == '\r' || text[index] == '\n')
                {
                    lineBreak = index;
                    break;
                }

                double charWidth;
                charWidth = CopyProject(text[index])*Size/1000;
                // Stops before the character that would overflow. At Size 10 each code below 256
                // costs 5, so "abcd" in width 12 fits 2.
                if (lineWidth + charWidth > width)
                {
                    break;
                }

                lineWidth += charWidth;
                index++;
            }

            // A line break counts as consumed, so "ab\ncd" returns 3. For "\r\n" only the '\r' is
            // consumed, and the '\n' is returned alone by the next call.
            if (lineBreak == index)
            {
                result = lineBreak + 1;
            }
            else if (lastIndex == index || index == length)
            {
                // Otherwise the result is the number of characters that fit. That is 0 for empty
                // text or when the first character alone exceeds width, and text.Length when
                // everything fits.
                result = index;
            }
            else if (lastIndex == 0)
            {
                if (lastSpace == 0)
                {
                    int separatorIndex;
                    separatorIndex = text.IndexOfAny(separators, lastSpace);
                    if (separatorIndex == -1)
                    {
                        result = text.Length;
                    }
                        else
                        {
                        result = separatorIndex + 1;
                        }
                }
                else
                {
                    result = lastSpace + 1;
                }
            }
            else
            {
                result = lastIndex + 1;
            }

            return result;
        }


        /// <summary>
        /// Encodes each character as two values, high byte then low byte, through the format string
        /// between a fixed opening and closing string. The whole string is then converted to bytes
        /// through EditorInvoker.SaveBitmap.
        /// </summary>
        internal override byte[] ClearMethod(string cancelCache, bool messageLength)
        {
            StringBuilder builder = new StringBuilder(TextFileType.RemoveWindow(23284));
            for (int i = 0; i < cancelCache.Length; i++)
            {
                int code = cancelCache[i];
                // Code 0x4E2D passes 78 and 45 as the two format arguments.
                builder.AppendFormat(CultureInfo.InvariantCulture, TextFileType.RemoveWindow(67951), (code >> 8)&255, code&255);
            }

            builder.Append(TextFileType.RemoveWindow(23287));
            return EditorInvoker.SaveBitmap.NavigateTreeNode(builder.ToString());
        }

        /// <summary>
        /// Works like ClearMethod, but first spreads the difference between messageLength and the
        /// value ChangeSolution returns for the text evenly over the spaces, and inserts that
        /// adjustment before every space.
        /// </summary>
        internal override byte[] ExtractAspect(string cancelCache, double messageLength, bool versionEnabled)
        {
            int spaceCount = 0;
            for (int i = 0; i < cancelCache.Length; i++)
            {
                if (cancelCache[i] == ' ')
                {
                    spaceCount++;
                }
            }

            string spacing = "";
            if (spaceCount > 0)
            {
                double adjustment;
                // The difference is divided by the space count and by Size, then scaled by 1000.
                // Target 120, ChangeSolution 100, 4 spaces and Size 10 give 1000*20/4/10 = 500.
                // Text without spaces gets no adjustment, so there is no division by zero.
                adjustment = (1000.0*(messageLength - ChangeSolution(cancelCache))/spaceCount/Size);
                spacing = String.Format(CultureInfo.InvariantCulture, TextFileType.RemoveWindow(67980), adjustment);
            }

            StringBuilder builder = new StringBuilder(TextFileType.RemoveWindow(23284));
            for (int i = 0; i < cancelCache.Length; i++)
            {
                if (cancelCache[i] == ' ')
                {
                    builder.Append(spacing);
                }
                // Every character, spaces included, is still written as its two bytes after any
                // adjustment.
                int code = cancelCache[i];
                builder.AppendFormat(CultureInfo.InvariantCulture, TextFileType.RemoveWindow(67951), (code >> 8)&255, code&255);
            }

            builder.Append(TextFileType.RemoveWindow(23287));
            return EditorInvoker.SaveBitmap.NavigateTreeNode(builder.ToString());
        }
    }
}
