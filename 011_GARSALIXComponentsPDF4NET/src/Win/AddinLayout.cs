/*
 * Represents a composite font read back from an existing PDF font dictionary, so that text can be
 * measured and encoded with it. The constructor stores the dictionary and immediately parses the
 * first descendant font. That font's default width and W array fill a code-to-width map, and its
 * font descriptor becomes the metrics object. Width queries then use that map, falling back to the
 * default width. The height property reads the descriptor again on each call and scales it by the
 * font size.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    class AddinLayout : PDFFont
    {
        /// <summary>
        /// Maps character codes to widths in glyph units and is filled only by IncreaseXmlFile;
        /// codes with no entry here use parentData.
        /// </summary>
        private Dictionary<int, int> firstTimer;
        /// <summary>
        /// Default width for codes with no entry; it is 1000 until the descendant font's DW value
        /// replaces it.
        /// </summary>
        private int parentData;

        /// <summary>
        /// Initializes a new font instance from an existing cos font dictionary and loads its widths and metrics.
        /// </summary>
        /// <param name="cancelCache"> is the PDFCosDictionary a cos font dictionary</param>
        internal AddinLayout(PDFCosDictionary cancelCache )
        {
            SelectPciture = cancelCache;
            firstTimer = new Dictionary<int, int>();
            parentData = 1000;
            // Must run after SelectPciture is set, because parsing reads DescendantFonts from it.
            IncreaseXmlFile();
        }

        /// <summary>
        /// Gets the maximum height of the font.
        /// </summary>
        internal override double ReduceAspect
        {
            get
            {
                double reduceAspect = 750;
                PDFCosDictionary descriptor = null;
                descriptor = ((((PDFCosArray)SelectPciture[PDFNames.DescendantFonts])[0] as
                    PDFCosDictionary)[PDFNames.FontDescriptor]) as PDFCosDictionary;
                // A fallback of -1 marks a missing key, so Ascent and then 750 can be tried in
                // turn.
                reduceAspect = descriptor.SaveResource("CapHeight", -1);
                if (reduceAspect < 0)
                {
                    reduceAspect = descriptor.SaveResource("Ascent", -1);
                    if (reduceAspect < 0)
                        reduceAspect = 750;
                }
                // Descriptor values are in thousandths of the font size; for example, Size 12 and
                // CapHeight 700 give 8.4.
                return Size * reduceAspect / 1000;
            }
        }

        internal override double PublishIcon
        {
            // Returns the font size unchanged, unlike ReduceAspect, which scales descriptor
            // values.
            get { return Size; }
        }

        /// <summary>
        /// Gets a value indicating whether this font is TrueType available font instance in PDF4NET
        /// </summary>
        internal override bool FormatXmlFile
        {
            get { return false; }
        }

        private void IncreaseXmlFile()
        {
            PDFCosDictionary desendant = null;
            PDFCosArray fonts = SelectPciture[PDFNames.DescendantFonts] as PDFCosArray;
            if (fonts != null)
            {
                PDFCosDictionary abbreviations = fonts[0] as PDFCosDictionary;
                if (abbreviations != null)
                {
                    // DW defaults to 1000 when it is absent.
                    parentData = (int)abbreviations.HideStub(PDFNames.DW, 1000);
                    PDFCosArray datasize = abbreviations[PDFNames.W] as PDFCosArray;
                    if (datasize != null)
                    {
                        PDFCosArray sdef = null;
                        int length = datasize.Length;
                        int xchar = 0;
                        // The W array mixes two entry forms, told apart by whether the element
                        // after the starting code is an array; the index advances by the size of
                        // the form just read.
                        while (xchar < length)
                        {
                            int substringMap = (int)datasize.GetElementAsNumber(xchar);
                            sdef = datasize[xchar + 1] as PDFCosArray;
                            if (sdef != null)
                            {
                                int dx = sdef.Length;
                                for (int i = 0; i < dx; i++)
                                {
                                    int value = (int)sdef.GetElementAsNumber(i);
                                    // Form "c [w0 w1 ...]": consecutive codes from c get the
                                    // listed widths, so 32 [250 333] sets 32 to 250 and 33 to 333;
                                    // later entries overwrite earlier ones.
                                    firstTimer[substringMap + i] = value;
                                }
                                xchar += 2;
                            }
                            else
                            {
                                int ext = (int)datasize.GetElementAsNumber(xchar + 1);
                                int value = (int)datasize.GetElementAsNumber(xchar + 2);
                                // Form "cfirst clast w": every code in the range gets the same
                                // width, with the bounds clamped to 0..65535 so the loop stays
                                // within char codes.
                                int first = substringMap < (int)char.MinValue ? (int)char.MinValue : substringMap;
                                int last = ext > (int)char.MaxValue ? (int)char.MaxValue : ext;
                                for (int i = first; i <= last; i++)
                                {
                                    firstTimer[i] = value;
                                }
                                xchar += 3;
                            }
                        }

                    }
                    desendant = abbreviations[PDFNames.FontDescriptor] as PDFCosDictionary;
                }
            }
            if (desendant != null)
            {
                // The stored FontName loses its first character before it is converted.
                string fontName = BuilderEditor.GenerateStub(desendant.UpdateServer("FontName",
                    "").Substring(1));
                PDFCosArray bBox = desendant[PDFNames.FontBBox] as PDFCosArray;
                // A missing FontBBox is replaced by four zeros so the metrics constructor still
                // receives a box.
                if (bBox == null)
                    bBox = new PDFCosArray(new double[4]);

                // Any descriptor value that is absent defaults to 0.
                double capHeight = desendant.SaveResource("CapHeight", 0);
                double xheight = desendant.SaveResource("XHeight", 0);
                double ascent = desendant.SaveResource("Ascent", 0);
                double descent = desendant.SaveResource("Descent", 0);
                double italicAngle = desendant.SaveResource("ItalicAngle", 0);
                double averageWidth = desendant.SaveResource("AvgWidth", 0);
                double maxWidth = desendant.SaveResource("MaxWidth", 0);
                double leading = desendant.SaveResource("Leading", 0);
                double stemV = desendant.SaveResource("StemV", 0);


                fontMetrics = new PDFFontMetrics(fontName, capHeight, xheight, ascent, descent, italicAngle, averageWidth, maxWidth, leading, stemV, bBox.DeleteAssembly());
            }

        }

        /// <summary>
        /// PDF code for the specified text.
        /// </summary>
        /// <param name="cancelCache">text</param>
        /// <returns>byte</returns>
        internal override byte[] ClearMethod(string cancelCache, bool messageLength)
        {
            // Angle brackets are the PDF delimiters of a hexadecimal string.
            cancelCache = "<" + UpdateFunction(cancelCache) + ">";
            return ActivityList.SaveBitmap.NavigateTreeNode(cancelCache);
        }


        /// <summary>
        /// Width of the specified character.
        /// </summary>
        /// <param name="cancelCache">character for which width should be measured</param>
        /// <returns>the width</returns>
        internal override double CopyProject(char cancelCache)
        {
            int result = parentData;
            // TryGetValue sets result to 0 on a miss, so the default must be assigned again; the
            // width is in glyph units and is not scaled by Size.
            if (firstTimer.TryGetValue((int)cancelCache, out result) == false)
                result = parentData;
            return result;
        }


    }
}
