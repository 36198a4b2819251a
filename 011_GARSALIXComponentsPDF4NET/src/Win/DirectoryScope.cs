/*
 * Builds a PDFFont from an existing Type0 font dictionary. The constructor stores the dictionary
 * in OrderDrive, then initializeFont reads the first descendant font's default width and W array
 * into a per-code width table and builds PDFFontMetrics from that font's descriptor. Width lookups
 * fall back to the default width for codes not listed. The height property re-reads the descriptor
 * on every call and scales the value by Size.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Represents the Type0 font.
    /// </summary>
    class DirectoryScope : PDFFont
    {
        /// <summary>
        /// Glyph-space widths per character code, taken from the W array. defaultWidth covers every
        /// code missing from it and is 1000 unless DW is present.
        /// </summary>
        Dictionary<int, int> widths;
        int defaultWidth;

        internal DirectoryScope(PDFCosDictionary dictionary)
        {
            OrderDrive = dictionary;
            widths = new Dictionary<int, int>();
            defaultWidth = 1000;
            initializeFont();
        }

        /// <summary>
        /// Returns Size * height / 1000. The height is first the descriptor entry that
        /// initializeFont passes as x-height, then the entry it passes as ascent when the first is
        /// missing (-1), and finally 750. Example: Size 12 with an entry of 700 gives 8.4. The
        /// getter dereferences DescendantFonts and FontDescriptor directly, so a dictionary without
        /// them throws here.
        /// </summary>
        internal override double IncreaseMenu
        {
            get
            {
                double xHeight = 750;

                PDFCosDictionary xFallbackFontFile;
                xFallbackFontFile = ((PDFCosArray)this.OrderDrive[PDFNames.DescendantFonts])[0]
                    as PDFCosDictionary;
                xFallbackFontFile = xFallbackFontFile[PDFNames.FontDescriptor] as PDFCosDictionary;

                xHeight = xFallbackFontFile.DeleteDevice(
                   FileAttribute.DisablePackage(68034),-1);
                if (xHeight < 0)
                {
                    xHeight = xFallbackFontFile.DeleteDevice(
                       FileAttribute.DisablePackage(67985), -1);
                    if (xHeight < 0)
                    {
                        xHeight = 750;
                    }
                }

                return Size * xHeight / 1000;
            }
        }

        internal override double UnregisterFile
        {
            get
            {
                return Size;
            }
        }

        internal override bool OpenPage
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Each step is skipped when its entry is absent or of the wrong type, and only the first
        /// descendant font is read. Without a descriptor, widths may still be filled but
        /// fontMetrics is left unassigned.
        /// </summary>
        void initializeFont()
        {
            PDFCosDictionary xFallbackFontFile = null;

            PDFCosArray xDescendantFonts = this.OrderDrive[PDFNames.DescendantFonts] as PDFCosArray;
            if (xDescendantFonts != null)
            {
                PDFCosDictionary xDescendantFont = xDescendantFonts[0] as PDFCosDictionary;
                if (xDescendantFont != null)
                {
                    this.defaultWidth = xDescendantFont.RebuildContext(
                        PDFNames.DW, 1000);
                    PDFCosArray xWidthArray = xDescendantFont[PDFNames.W] as PDFCosArray;
                    if (xWidthArray != null)
                    {
                        int xLength = xWidthArray.Length;
                        int i = 0;
                        // The W array mixes two forms: "start [w1 w2 ...]" gives consecutive codes
                        // their own widths, and "start end w" gives one width to a range. Example:
                        // [1 [500 600] 10 12 250] sets codes 1 and 2 to 500 and 600, and codes 10
                        // through 12 to 250. A later entry overwrites an earlier one for the same
                        // code.
                        while (i < xLength)
                        {
                            int xStartCode = (int)xWidthArray.GetElementAsNumber(i);
                            PDFCosArray xWidthValues
                                = xWidthArray[i + 1] as PDFCosArray;
                            if (xWidthValues != null)
                            {
                                int xLength2 = xWidthValues.Length;
                                for (int j = 0; j < xLength2; j++)
                                {
                                    int xWidthValue 
                                        = (int)xWidthValues.GetElementAsNumber(j);
                                    
                                    this.widths[xStartCode + j]
                                        = xWidthValue;
                                }
                                i += 2;
                            }
                            else
                            {
                                int xEndCode = (int)xWidthArray.GetElementAsNumber(i + 1);
                                int xWidthValue = (int)xWidthArray.GetElementAsNumber(i + 2);
                                for (int j = xStartCode; j <= xEndCode; j++)
                                {
                                    this.widths[j] = xWidthValue;
                                }
                                i += 3;
                            }
                        }
                    }
                    xFallbackFontFile = xDescendantFont[PDFNames.FontDescriptor] as PDFCosDictionary;
                }
            }

            //Initializes the font metrics.
            if (xFallbackFontFile != null)
            {
                //Get the font name.
                string xName = xFallbackFontFile.CheckDrive(
                    FileAttribute.DisablePackage(67966),
                    FileAttribute.DisablePackage(177)).Substring(1);
                // The descriptor name, or the default when the entry is absent, has had its first
                // character dropped; an empty string there makes Substring throw.
                xName = MemoryOptions.QuoteAssistant(xName);

                //Get the FontBBox.
                PDFCosArray xFontBBoxArray = xFallbackFontFile[PDFNames.FontBBox] as PDFCosArray;
                // A missing FontBBox becomes four zeros, so the metrics always receive a
                // four-element box.
                if (xFontBBoxArray == null)
                {
                    xFontBBoxArray = new PDFCosArray(new double[4]);
                }

                // Every descriptor metric read below defaults to 0 when its entry is absent.
                double xAscent = xFallbackFontFile.DeleteDevice(
                    FileAttribute.DisablePackage(67985), 0);
                double xDescent = xFallbackFontFile.DeleteDevice(
                    FileAttribute.DisablePackage(68000), 0);
                double xCapHeight = xFallbackFontFile.DeleteDevice(
                    FileAttribute.DisablePackage(68017), 0);
                double xxHeight = xFallbackFontFile.DeleteDevice(
                    FileAttribute.DisablePackage(68034), 0);
                double xItalicAngle = xFallbackFontFile.DeleteDevice(
                    FileAttribute.DisablePackage(68055), 0);
                double xMissingWidth = xFallbackFontFile.DeleteDevice(
                    FileAttribute.DisablePackage(68072), 0);
                double xStemV = xFallbackFontFile.DeleteDevice(
                    FileAttribute.DisablePackage(68085), 0);
                double xStemH = xFallbackFontFile.DeleteDevice(
                    FileAttribute.DisablePackage(68098), 0);
                double xAvgWidth = xFallbackFontFile.DeleteDevice(
                    FileAttribute.DisablePackage(68117), 0);
                
                this.fontMetrics = new PDFFontMetrics(
                    xName,
                    xAscent,
                    xDescent,
                    xCapHeight,
                    xxHeight,
                    xItalicAngle,
                    xMissingWidth,
                    xStemV,
                    xStemH,
                    xAvgWidth,
                    xFontBBoxArray.DisconnectCondition());
            }
        }

        internal override byte[] GenerateActivity(string text, bool isCollecting)
        {
            // The EnableReference result is wrapped between two fixed delimiter strings before
            // IconEditor.ReduceAction converts the text to bytes.
            text = FileAttribute.DisablePackage(32602) + 
                EnableReference(text) + FileAttribute.DisablePackage(32605);
            return IconEditor.ReduceAction.ViewRegistry(text);
        }


        /// <summary>
        /// Looks up the character's UTF-16 code unit in the table built from W. The result is in
        /// glyph-space units and is not scaled by Size.
        /// </summary>
        internal override double BatchBuildVector(char c)
        {
            int wx = defaultWidth;

            // TryGetValue sets wx to 0 when the code is missing, so the default has to be assigned
            // again.
            if (!this.widths.TryGetValue((int)c, out wx))
            {
                wx = defaultWidth;
            }
            return wx;
        }
    }
}
