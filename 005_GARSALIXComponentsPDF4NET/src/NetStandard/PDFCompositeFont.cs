/*
 * Wraps a composite font dictionary read from a PDF, taking widths and metrics from its first
 * descendant font. The constructor stores the dictionary, sets the default width to 1000 and calls
 * CloseNode. CloseNode replaces the default with DW, fills the code-to-width map from the W array
 * and builds fontMetrics from the descendant's FontDescriptor. SaveEditor answers width queries
 * from that map, and RegisterMethod encodes text through TwoByteEncoding.FindTreeNode. When
 * DescendantFonts is missing or its first entry is not a dictionary, the map stays empty and every
 * character gets the default width.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class PDFCompositeFont : PDFFont
    {
        /// <summary>
        /// CloseNode fills this map and nothing else does. Keys are limited to 0 to 65535 so they
        /// line up with char lookups.
        /// </summary>
        private Dictionary<int, int> variableInstance; //char to width map
        /// <summary>
        /// This width is used for any code missing from variableInstance, and CloseNode replaces it
        /// with the descendant font's DW.
        /// </summary>
        private int colorPosition; //default width: 1000

        internal PDFCompositeFont(PDFCosDictionary activeManager)
        {
            PublishDatabase = activeManager;
            variableInstance = new Dictionary<int, int>();
            colorPosition = 1000;
            // CloseNode reads PublishDatabase, so the dictionary must be assigned before this
            // call.
            CloseNode();
        }

        private void CloseNode()
        {
            PDFCosDictionary cosFontDescriptor = null;
            PDFCosArray cosDescendantFontsArray = PublishDatabase[PDFNames.DescendantFonts] as PDFCosArray;
            if (cosDescendantFontsArray != null)
            {
                // Only the first descendant font is read, and any further entries are ignored.
                PDFCosDictionary cosDescendantFont = cosDescendantFontsArray[0] as PDFCosDictionary;
                if (cosDescendantFont != null)
                {
                    // DW replaces the 1000 set by the constructor, with 1000 passed as the
                    // fallback for a missing DW.
                    colorPosition = cosDescendantFont.RegisterWindow(PDFNames.DW, 1000);
                    //parse widths array
                    PDFCosArray cosWidthsArray = cosDescendantFont[PDFNames.W] as PDFCosArray;
                    if (cosWidthsArray != null)
                    {
                        PDFCosArray cosCurrentArray = null;
                        int nLength = cosWidthsArray.Length;
                        int i = 0;
                        // W mixes two forms: a start code followed by an array of consecutive
                        // widths, or a first code, a last code and one shared width. For example,
                        // W [1 [500 600] 10 12 300] gives 1→500 and 2→600 and advances i by 2,
                        // then gives 10, 11 and 12→300 and advances i by 3.
                        while (i < nLength)
                        {
                            int nStartChar = (int)cosWidthsArray.GetElementAsNumber(i);
                            //check next element in the array: if its an array then we are in the first case, else we are in the second
                            cosCurrentArray = cosWidthsArray[(i + 1)] as PDFCosArray;
                            if (cosCurrentArray != null)
                            {
                                int nCurrentLength = cosCurrentArray.Length;
                                for (int j = 0; j < nCurrentLength; j++)
                                {
                                    // The code is computed as a long so a start near int.MaxValue
                                    // cannot wrap. Codes outside 0 to 65535 are skipped because
                                    // lookups are made by char.
                                    long nCode = (long)nStartChar + j;
                                    if (nCode < 0 || nCode > char.MaxValue)
                                    {
                                        continue;
                                    }
                                    // The cast truncates a fractional width, so 500.7 is stored as
                                    // 500. A later entry for the same code overwrites an earlier
                                    // one.
                                    int nWidth = (int)cosCurrentArray.GetElementAsNumber(j);
                                    //fill the dictionary
                                    variableInstance[(int)nCode] = nWidth;
                                }
                                i += 2;
                            }
                            else
                            {
                                int nEndChar = (int)cosWidthsArray.GetElementAsNumber(i + 1);
                                int nWidth = (int)cosWidthsArray.GetElementAsNumber(i + 2);
                                // Clamping the range to 0 to 65535 also keeps j from overflowing.
                                // A last code below the first fills nothing.
                                int nFrom = Math.Max(nStartChar, 0);
                                int nTo = Math.Min(nEndChar, char.MaxValue);
                                for (int j = nFrom; j <= nTo; j++)
                                {
                                    //fill the dictionary
                                    variableInstance[j] = nWidth;
                                }
                                i += 3;
                            }
                        }
                    }
                    //parse font descriptor
                    cosFontDescriptor = cosDescendantFont[PDFNames.FontDescriptor] as PDFCosDictionary;
                }
            }
            // Without a FontDescriptor in the first descendant, fontMetrics is left unset.
            if (cosFontDescriptor != null)
            {
                // Substring(1) drops the first character of the FontName text before it goes to
                // ClearEditor.
                string fontName = DirectoryLoader.ClearEditor(cosFontDescriptor.QuoteContext("/FontName", "/").Substring(1));
                PDFCosArray cosFontBBox = cosFontDescriptor[PDFNames.FontBBox] as PDFCosArray;
                // A missing FontBBox becomes four zeros, so a box array is always passed on.
                if (cosFontBBox == null)
                {
                    cosFontBBox = new PDFCosArray(new double[4]);
                }
                double ascent = cosFontDescriptor.ProcessStub("/Ascent", 0);
                double descent = cosFontDescriptor.ProcessStub("/Descent", 0);
                double leading = cosFontDescriptor.ProcessStub("/Leading", 0);
                double capHeight = cosFontDescriptor.ProcessStub("/CapHeight", 0);
                double xHeight = cosFontDescriptor.ProcessStub("/XHeight", 0);
                double stemV = cosFontDescriptor.ProcessStub("/StemV", 0);
                double stemH = cosFontDescriptor.ProcessStub("/StemH", 0);
                double avgWidth = cosFontDescriptor.ProcessStub("/AvgWidth", 0);
                double maxWidth = cosFontDescriptor.ProcessStub("/MaxWidth", 0);
                fontMetrics = new PDFFontMetrics(fontName, ascent, descent, leading, capHeight, xHeight, stemV, stemH, avgWidth, maxWidth,
                        cosFontBBox.AllocateBuilder());
            }
        }
        /// <summary>
        /// The text goes through CloseComponent and is wrapped in parentheses, and the whole
        /// string, parentheses included, is encoded with TwoByteEncoding.FindTreeNode.
        /// </summary>
        internal override byte[] RegisterMethod(string activeManager, bool parentSyncObject)
        {
            activeManager = "(" + CloseComponent(activeManager) + ")";
            return TwoByteEncoding.FindTreeNode.Encode(activeManager);
        }
        /// <summary>
        /// Scales CapHeight, or Ascent when CapHeight is missing, or else 750, by Size / 1000. A
        /// negative value counts as missing because -1 is passed as the fallback. For example, Size
        /// 12 with CapHeight 700 gives 8.4, and with neither key it gives 9.
        /// </summary>
        internal override double DisableLine
        {
            get
            {
                double nCapHeight = 750;
                PDFCosDictionary dict = null;
                dict = (((PDFCosArray)PublishDatabase[PDFNames.DescendantFonts])[0] as PDFCosDictionary)[PDFNames.FontDescriptor] as PDFCosDictionary;
                nCapHeight = dict.ProcessStub("/CapHeight", -1);
                if (nCapHeight < 0)
                {
                    nCapHeight = dict.ProcessStub("/Ascent", -1);
                    if (nCapHeight < 0)
                    {
                        nCapHeight = 750; //guess Ascent is 750 only if CapHeight and Ascent are missing
                    }
                }
                return Size * nCapHeight / 1000;
            }
        }
        internal override double RemoveCondition
        {
            get
            {
                return Size;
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
        /// Looks the character up by its UTF-16 code. An absent code, or any code when W was
        /// missing, gets the default width.
        /// </summary>
        internal override double SaveEditor(char activeManager)
        {
            int nWidth = colorPosition;
            // TryGetValue writes 0 on a miss, so the default has to be assigned again after the
            // call.
            if (!variableInstance.TryGetValue(activeManager, out nWidth))
            {
                nWidth = colorPosition;
            }
            return nWidth;
        }
    }
}
