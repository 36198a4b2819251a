/*
 * Makes font resource entries share the first font dictionary seen with the same BaseFont name
 * when AreFontsEqual judges the two fonts equal. Both ShowPane overloads collect page Resources
 * dictionaries and pass each to ProcessResources with one name-keyed map and one visited set for
 * the whole document. ProcessResources rewrites the Font dictionary and then recurses into the
 * Resources of XObjects whose Subtype equals the string from TreeNodeStack.SortEmulator(13969).
 * AreFontsEqual compares only structure, encoding, embedded font-file lengths and widths, not
 * font-file bytes.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class AssistantDictionary
    {
        internal AssistantDictionary() { }

        internal static void ShowPane(ConditionAttribute document)
        {
            // Keyed by BaseFont name, so each name keeps only the first font dictionary found with
            // it.
            Dictionary<string, PDFCosDictionary> fontsMap = new Dictionary<string, PDFCosDictionary>();
            // Every XObject container met during the walk goes in here, so each one is examined
            // only once across all pages.
            HashSet<PDFCosDictionaryContainer> visitedForms = new HashSet<PDFCosDictionaryContainer>();

            PDFCosDictionary cosPageTree = document.EnableDockingPane[PDFNames.Pages] as PDFCosDictionary;
            // ExtractDrive is cleared before ShowTextFile is called, so the loop reads only
            // entries present after that call.
            document.ExtractDrive.Clear();
            document.ShowTextFile(cosPageTree);

            for (int i = 0; i < document.ExtractDrive.Count; i++)
            {
                PDFCosDictionary resources = document.ExtractDrive[i][PDFNames.Resources] as PDFCosDictionary;
                // Pages whose Resources value is missing or is not a dictionary are skipped.
                if (resources != null)
                {
                    ProcessResources(resources, fontsMap, visitedForms);
                }
            }
        }

        internal static void ShowPane(PDFFixedDocument document)
        {
            Dictionary<string, PDFCosDictionary> fontsMap = new Dictionary<string,PDFCosDictionary>();
            HashSet<PDFCosDictionaryContainer> visitedForms = new HashSet<PDFCosDictionaryContainer>();

            for (int i = 0; i < document.Pages.Count; i++)
            {
                PDFCosDictionary resources = document.Pages[i].CosDictionary[PDFNames.Resources] as PDFCosDictionary;

                if (resources != null)
                {
                    ProcessResources(resources, fontsMap, visitedForms);
                }
            }
        }

        private static void ProcessResources(PDFCosDictionary resources, Dictionary<string, PDFCosDictionary> fontsMap, HashSet<PDFCosDictionaryContainer> visitedForms)
        {
            PDFCosDictionary cosFonts = resources[PDFNames.Font] as PDFCosDictionary;


            if (cosFonts != null)
            {
                foreach (string key in cosFonts.Keys)
                {
                    PDFCosDictionaryContainer fontDictionary = cosFonts[key] as PDFCosDictionaryContainer;
                    if (fontDictionary != null)
                    {
                        String fontName = fontDictionary.GetKeyValueAsString(PDFNames.BaseFont, "");
                        // Fonts with no BaseFont value read as the empty string and are never
                        // stored or replaced.
                        if (fontName != "")
                        {
                            if (!fontsMap.ContainsKey(fontName))
                            {
                                // The first font seen under a name becomes the representative for
                                // that name.
                                fontsMap[fontName] = (PDFCosDictionary)fontDictionary;
                            }
                            else
                            {
                                // Later fonts are compared only with that first one. A same-named
                                // font that differs stays as it is and does not become a
                                // representative, so a third font matching it is not merged with
                                // it.
                                if (AreFontsEqual(fontsMap[fontName], fontDictionary))
                                {
                                    // The entry now refers to the representative, so matching
                                    // fonts on different pages share one dictionary.
                                    cosFonts[key] = (PDFCosObject)fontsMap[fontName];
                                }
                            }
                        }

                    }
                }
            }

            PDFCosDictionary cosXObjects = resources[PDFNames.XObject] as PDFCosDictionary;

            if (cosXObjects != null)
            {
                foreach (string key in cosXObjects.Keys)
                {
                    PDFCosDictionaryContainer xobjectDictionary = cosXObjects[key] as PDFCosDictionaryContainer;
                    
                    if (xobjectDictionary != null)
                    {
                        // Unlike the Subtype-first check used for other resources, any XObject
                        // container is marked visited here before its Subtype is read.
                        if (!visitedForms.Contains(xobjectDictionary))
                        {
                            visitedForms.Add(xobjectDictionary);

                            if (xobjectDictionary.GetKeyValueAsString(PDFNames.Subtype, "") == TreeNodeStack.SortEmulator(13969))
                            {
                                PDFCosDictionary form_resources = xobjectDictionary[PDFNames.Resources] as PDFCosDictionary;
                                if (form_resources != null)
                                {
                                    ProcessResources(form_resources, fontsMap, visitedForms);
                                }
                            }
                        }
                    }
                }
            }
        }

        private static bool AreFontsEqual(PDFCosDictionary source, PDFCosDictionary target)
        {
            // For example, two fonts whose Subtype strings are equal and non-empty pass this step,
            // but two fonts that both lack Subtype do not.
            string sourceSubtype = source.GetKeyValueAsString(PDFNames.Subtype, "");
            string targetSubtype = target.GetKeyValueAsString(PDFNames.Subtype, "");

            // Equal but empty values count as a mismatch, so fonts missing Subtype never merge.
            if (sourceSubtype != targetSubtype || (sourceSubtype == targetSubtype && sourceSubtype == ""))
            {
                return false;
            }

            string sourceEncoding = source.GetKeyValueAsString(PDFNames.Encoding, "");
            string targetEncoding = target.GetKeyValueAsString(PDFNames.Encoding, "");

            // The same rule applies to Encoding: if GetKeyValueAsString gives an empty string for
            // both fonts, they are treated as different.
            if (sourceEncoding != targetEncoding || (sourceEncoding == targetEncoding && sourceEncoding == ""))
            {
                return false;
            }

            PDFCosArray sourceDescendantFonts = source[PDFNames.DescendantFonts] as PDFCosArray;
            PDFCosArray targetDescendantFonts = target[PDFNames.DescendantFonts] as PDFCosArray;

            // One font having DescendantFonts and the other not means they are not equal.
            if ((sourceDescendantFonts == null && targetDescendantFonts != null) ||
                (sourceDescendantFonts != null && targetDescendantFonts == null))
            {
                return false;
            }

            if (sourceDescendantFonts != null && targetDescendantFonts != null)
            {
                // When both fonts have descendants, every check from here on compares the first
                // descendant of each instead of the top-level dictionaries.
                source = sourceDescendantFonts[0] as PDFCosDictionary;
                target = targetDescendantFonts[0] as PDFCosDictionary;
            }

            PDFCosDictionary sourceFontDescriptor = source[PDFNames.FontDescriptor] as PDFCosDictionary;
            PDFCosDictionary targetFontDescriptor = target[PDFNames.FontDescriptor] as PDFCosDictionary;

            // FontDescriptor must be present in both fonts or absent in both.
            if ((sourceFontDescriptor == null && targetFontDescriptor != null) ||
                (sourceFontDescriptor != null && targetFontDescriptor == null))
            {
                return false;
            }

            if (sourceFontDescriptor != null && targetFontDescriptor != null)
            {
                // Each of FontFile, FontFile2 and FontFile3 is checked the same way: it must be
                // present in both or absent in both, and if present the Length values must agree.
                PDFCosDictionary sourceFontFile = sourceFontDescriptor[PDFNames.FontFile] as PDFCosDictionary;
                PDFCosDictionary targetFontFile = targetFontDescriptor[PDFNames.FontFile] as PDFCosDictionary;

                if ((sourceFontFile == null && targetFontFile != null) ||
                    (sourceFontFile != null && targetFontFile == null))
                {
                    return false;
                }

                if (sourceFontFile != null && targetFontFile != null)
                {
                    // Length is read with a default of -1, so two font files that both lack Length
                    // still compare equal. Only the lengths are compared here, never the bytes.
                    int Len1 = sourceFontFile.PrintSolution(PDFNames.Length, -1);
                    int Len2 = targetFontFile.PrintSolution(PDFNames.Length, -1);

                    // For example, FontFile lengths of 1000 and 1200 return false.
                    if (Len1 != Len2)
                    {
                        return false;
                    }
                }

                PDFCosDictionary sourceFontFile2 = sourceFontDescriptor[PDFNames.FontFile2] as PDFCosDictionary;
                PDFCosDictionary targetFontFile2 = targetFontDescriptor[PDFNames.FontFile2] as PDFCosDictionary;

                if ((sourceFontFile2 == null && targetFontFile2 != null) ||
                    (sourceFontFile2 != null && targetFontFile2 == null))
                {
                    return false;
                }

                if (sourceFontFile2 != null && targetFontFile2 != null)
                {
                    int Len1 = sourceFontFile2.PrintSolution(PDFNames.Length, -1);
                    int Len2 = targetFontFile2.PrintSolution(PDFNames.Length, -1);

                    if (Len1 != Len2)
                    {
                        return false;
                    }
                }

                PDFCosDictionary sourceFontFile3 = sourceFontDescriptor[PDFNames.FontFile3] as PDFCosDictionary;
                PDFCosDictionary targetFontFile3 = targetFontDescriptor[PDFNames.FontFile3] as PDFCosDictionary;

                if ((sourceFontFile3 == null && targetFontFile3 != null) ||
                    (sourceFontFile3 != null && targetFontFile3 == null))
                {
                    return false;
                }

                if (sourceFontFile3 != null && targetFontFile3 != null)
                {
                    int Len1 = sourceFontFile3.PrintSolution(PDFNames.Length, -1);
                    int Len2 = targetFontFile3.PrintSolution(PDFNames.Length, -1);

                    if (Len1 != Len2)
                    {
                        return false;
                    }
                }
            }

            // Widths are read from the top-level dictionaries or, after the switch above, from the
            // first descendants.
            PDFCosArray sourceWidths = source[PDFNames.Widths] as PDFCosArray;
            PDFCosArray targetWidths = target[PDFNames.Widths] as PDFCosArray;

            if ((sourceWidths == null && targetWidths != null) ||
               (sourceWidths != null && targetWidths == null))
            {
                return false; 
            }

            if (sourceWidths != null && targetWidths != null)
            {
                // Arrays of different lengths fail at once. For equal lengths, [500, 600] against
                // [500, 610] fails at index 1.
                if (sourceWidths.Length != targetWidths.Length)
                {
                    return false;
                }

                for (int i = 0, e = sourceWidths.Length; i < e; i++)
                {
                    if (sourceWidths.GetElementAsNumber(i) != targetWidths.GetElementAsNumber(i))
                    {
                        return false;
                    }
                }
            }

            // All checks passed, or the compared parts were absent on both sides.
            return true;
        }
    }
}
