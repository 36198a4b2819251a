/*
 * Reduces duplicated font objects across a document's pages by pointing font resource entries with
 * the same BaseFont and matching structure at a single font dictionary. Both JoinConnection
 * overloads gather page resource dictionaries, one from the page tree of a PaneScope and one from
 * the pages of a PDFFixedDocument. Each feeds every page's resources into ShareFonts with a single
 * map for the whole document. ShareFonts records the first font seen for each BaseFont, redirects
 * later equal ones to it using AreFontsEqual, and recurses into XObjects of one subtype so their
 * fonts join the same pool.
 */
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ComponentService
    {
        internal ComponentService()
        {
        }

        internal static void JoinConnection(PaneScope document)
        {
            // One map per call, so sharing happens across all pages of this document but never
            // between calls.
            Dictionary<string, PDFCosDictionary> sharedFonts = new Dictionary<string, PDFCosDictionary>();

            PDFCosDictionary pages = document.ToggleToolbox[GARSALIX.Components.PDF4NET.Core.PDFNames.Pages] as PDFCosDictionary;

            // The list is cleared before CleanVector is given the page tree. The loop below then
            // reads whatever the list holds as page dictionaries.
            document.RebuildFile.Clear();

            document.CleanVector(pages);

            for (int i = 0; i < document.RebuildFile.Count; i++)
            {
                // Pages without a Resources dictionary are skipped.
                PDFCosDictionary resources = (document.RebuildFile[i] as PDFCosDictionary)[GARSALIX.Components.PDF4NET.Core.PDFNames.Resources] as PDFCosDictionary;
                if (null != resources) ShareFonts(resources, sharedFonts);
            }
        }

        internal static void JoinConnection(PDFFixedDocument document)
        {
            Dictionary<string, PDFCosDictionary> sharedFonts = new Dictionary<string, PDFCosDictionary>();

            for (int i = 0; i < document.Pages.Count; i++)
            {
                PDFCosDictionary resources = document.Pages[i].CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Resources] as PDFCosDictionary;
                if (null != resources) ShareFonts(resources, sharedFonts);
            }
        }

        private static void ShareFonts(PDFCosDictionary resources, Dictionary<string, PDFCosDictionary> sharedFonts)
        {
            PDFCosDictionary fonts = resources[GARSALIX.Components.PDF4NET.Core.PDFNames.Font] as PDFCosDictionary;

            if (null != fonts)
            {
                // Fonts without a BaseFont are never shared. The first font met for a BaseFont
                // becomes the shared one. A later font with that name is redirected to it only
                // when AreFontsEqual agrees; otherwise it keeps its own object and is not
                // recorded, so two fonts with the same BaseFont but different widths stay
                // separate.
                foreach (string fontKey in fonts.Keys)
                {
                    PDFCosDictionaryContainer font = fonts[fontKey] as PDFCosDictionaryContainer;

                    if (null != font)
                    {
                        string baseFont = font.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.BaseFont, "");

                        if (baseFont != "")
                        {
                            if (sharedFonts.ContainsKey(baseFont))
                            {
                                if (AreFontsEqual(sharedFonts[baseFont], font))
                                    fonts[fontKey] = sharedFonts[baseFont];
                            }
                            else
                            {
                                sharedFonts[baseFont] = font;
                            }
                        }
                    }
                }
            }

            // XObjects whose Subtype equals a table string have their own Resources searched with
            // the same map, so their fonts can share with page fonts. Deeper nesting is reached
            // through the recursion.
            PDFCosDictionary xObjects = resources[GARSALIX.Components.PDF4NET.Core.PDFNames.XObject] as PDFCosDictionary;

            if (null != xObjects)
            {
                foreach (string xObjectKey in xObjects.Keys)
                {
                    PDFCosDictionaryContainer xObject = xObjects[xObjectKey] as PDFCosDictionaryContainer;

                    if (null != xObject)
                    {
                        if (xObject.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Subtype, "") == AddinList.ToggleFile(14008))
                        {
                            PDFCosDictionary formResources = xObject[GARSALIX.Components.PDF4NET.Core.PDFNames.Resources] as PDFCosDictionary;
                            if (null != formResources) ShareFonts(formResources, sharedFonts);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Two fonts count as equal only when Subtype and Encoding match and are non-empty, so
        /// fonts without an Encoding entry are never merged. For composite fonts, the later checks
        /// move to the first entry of each DescendantFonts array. After that, FontDescriptor
        /// presence, the Length of FontFile, FontFile2 and FontFile3, and the Widths values must
        /// all match.
        /// </summary>
        private static bool AreFontsEqual(PDFCosDictionary first, PDFCosDictionary second)
        {
            string firstSubtype = first.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Subtype, "");
            string secondSubtype = second.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Subtype, "");

            if (firstSubtype != secondSubtype) return false;

            if (firstSubtype == secondSubtype && firstSubtype == "") return false;

            string firstEncoding = first.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Encoding, "");
            string secondEncoding = second.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Encoding, "");

            if (firstEncoding != secondEncoding) return false;

            if (firstEncoding == secondEncoding && firstEncoding == "") return false;

            PDFCosArray firstDescendants = first[GARSALIX.Components.PDF4NET.Core.PDFNames.DescendantFonts] as PDFCosArray;
            PDFCosArray secondDescendants = second[GARSALIX.Components.PDF4NET.Core.PDFNames.DescendantFonts] as PDFCosArray;

            // DescendantFonts must be present in both fonts or in neither; a font that has them is
            // never equal to one that lacks them.
            if (null == firstDescendants && null != secondDescendants || null != firstDescendants && null == secondDescendants) return false;

            if (null != firstDescendants && null != secondDescendants)
            {
                first = firstDescendants[0] as PDFCosDictionary;
                second = secondDescendants[0] as PDFCosDictionary;
            }

            PDFCosDictionary firstDescriptor = first[GARSALIX.Components.PDF4NET.Core.PDFNames.FontDescriptor] as PDFCosDictionary;
            PDFCosDictionary secondDescriptor = second[GARSALIX.Components.PDF4NET.Core.PDFNames.FontDescriptor] as PDFCosDictionary;

            if (null == firstDescriptor && null != secondDescriptor || null != firstDescriptor && null == secondDescriptor) return false;

            if (null != firstDescriptor && null != secondDescriptor)
            {
                PDFCosDictionary firstFontFile = firstDescriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.FontFile] as PDFCosDictionary;
                PDFCosDictionary secondFontFile = secondDescriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.FontFile] as PDFCosDictionary;

                if (null == firstFontFile && null != secondFontFile || null != firstFontFile && null == secondFontFile) return false;

                // Embedded font programs are compared only by their Length entry, with -1 when it
                // is missing, not by content: two FontFile2 streams of 24000 bytes each pass this
                // check even if their bytes differ.
                if (null != firstFontFile && null != secondFontFile)
                {
                    int firstLength = firstFontFile.ExitDisk(GARSALIX.Components.PDF4NET.Core.PDFNames.Length, -1);
                    int secondLength = secondFontFile.ExitDisk(GARSALIX.Components.PDF4NET.Core.PDFNames.Length, -1);
                    if (firstLength != secondLength) return false;
                }

                PDFCosDictionary firstFontFile2 = firstDescriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.FontFile2] as PDFCosDictionary;
                PDFCosDictionary secondFontFile2 = secondDescriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.FontFile2] as PDFCosDictionary;

                if (null == firstFontFile2 && null != secondFontFile2 || null != firstFontFile2 && null == secondFontFile2) return false;

                if (null != firstFontFile2 && null != secondFontFile2)
                {
                    int firstLength = firstFontFile2.ExitDisk(GARSALIX.Components.PDF4NET.Core.PDFNames.Length, -1);
                    int secondLength = secondFontFile2.ExitDisk(GARSALIX.Components.PDF4NET.Core.PDFNames.Length, -1);
                    if (firstLength != secondLength) return false;
                }

                PDFCosDictionary firstFontFile3 = firstDescriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.FontFile3] as PDFCosDictionary;
                PDFCosDictionary secondFontFile3 = secondDescriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.FontFile3] as PDFCosDictionary;

                if (null == firstFontFile3 && null != secondFontFile3 || null != firstFontFile3 && null == secondFontFile3) return false;

                if (null != firstFontFile3 && null != secondFontFile3)
                {
                    int firstLength = firstFontFile3.ExitDisk(GARSALIX.Components.PDF4NET.Core.PDFNames.Length, -1);
                    int secondLength = secondFontFile3.ExitDisk(GARSALIX.Components.PDF4NET.Core.PDFNames.Length, -1);
                    if (firstLength != secondLength) return false;
                }
            }

            PDFCosArray firstWidths = first[GARSALIX.Components.PDF4NET.Core.PDFNames.Widths] as PDFCosArray;
            PDFCosArray secondWidths = second[GARSALIX.Components.PDF4NET.Core.PDFNames.Widths] as PDFCosArray;

            if (null == firstWidths && null != secondWidths || null != firstWidths && null == secondWidths) return false;

            // Widths are compared by count and then value by value, so two 95-entry arrays that
            // differ only in their last value return false.
            if (null != firstWidths && null != secondWidths)
            {
                if (firstWidths.Length != secondWidths.Length) return false;

                for (int count = firstWidths.Length, index = 0; index < count; index++)
                {
                    if (firstWidths.GetElementAsNumber(index) != secondWidths.GetElementAsNumber(index)) return false;
                }
            }

            return true;
        }
}
}
