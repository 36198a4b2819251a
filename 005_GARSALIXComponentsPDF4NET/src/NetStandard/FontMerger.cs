/*
 * Makes font resources with the same BaseFont and matching data share one object across a
 * document's pages. Either Merge overload walks each page's Resources dictionary with one map
 * keyed by BaseFont name. MergeFontResources keeps the first font seen for each name and repoints
 * later Font entries to it when AreFontsEqual holds. It then descends into form XObjects with the
 * same map and a visited set. AreFontsEqual compares subtype, encoding, the first descendant font,
 * the Length of embedded font file entries and the Widths array.
 */
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    class FontMerger
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal FontMerger()
        {
        }

        internal static void Merge(PDFFileReader context)
        {
            Dictionary<string, PDFCosDictionary> fonts = new Dictionary<string, PDFCosDictionary>();

            PDFCosDictionary cosPages = context.CloneMethod[PDFNames.Pages] as PDFCosDictionary;
            // Same order as in ColorSpaceMerger: JoinDockingPane is cleared, DisposeReference runs
            // on the Pages dictionary from CloneMethod, and the loop reads whatever the list holds
            // afterwards.
            context.JoinDockingPane.Clear();
            context.DisposeReference(cosPages);

            for (int lLoop = 0; lLoop < context.JoinDockingPane.Count; lLoop++)
            {
                // get the page resources
                PDFCosDictionary res = (context.JoinDockingPane[lLoop] as PDFCosDictionary)[PDFNames.Resources] as PDFCosDictionary;
                if (res == null) continue;

                MergeFontResources(res, fonts);
            }
        }

        internal static void Merge(PDFFixedDocument document)
        {
            Dictionary<string, PDFCosDictionary> fonts = new Dictionary<string, PDFCosDictionary>();

            for (int i = 0; i < document.Pages.Count; i++)
            {
                // get the page resources
                PDFCosDictionary res = document.Pages[i].CosDictionary[PDFNames.Resources] as PDFCosDictionary;
                if (res == null) continue;

                MergeFontResources(res, fonts);
            }
        }

        /// <summary>
        /// Each page starts a fresh visited set, so the set only stops repeats within one page and
        /// the forms reached from it.
        /// </summary>
        static void MergeFontResources(PDFCosDictionary resources, Dictionary<string, PDFCosDictionary> fonts)
        {
            MergeFontResources(resources, fonts, new HashSet<PDFCosDictionary>());
        }

        static void MergeFontResources(PDFCosDictionary resources, Dictionary<string, PDFCosDictionary> fonts, HashSet<PDFCosDictionary> visited)
        {
            // A resource dictionary already searched, such as one a form shares with the page that
            // lists it, is not searched again.
            if (!visited.Add(resources)) return;
            PDFCosDictionary cosFonts = resources[PDFNames.Font] as PDFCosDictionary;
            if (cosFonts != null)
            {
                foreach (string key in cosFonts.Keys)
                {
                    // Entries that are not dictionaries, or that have no BaseFont, are left
                    // untouched and never kept.
                    PDFCosDictionaryContainer font = cosFonts[key] as PDFCosDictionaryContainer;
                    if (font == null) continue;
                    string baseFont = font.GetKeyValueAsString(PDFNames.BaseFont, "");
                    if (baseFont == "") continue;

                    // Only the first font stored under a given BaseFont is ever a candidate. A
                    // later font with that name that fails AreFontsEqual keeps its own object and
                    // is not stored, so a third font equal to that later one is not merged with
                    // it.
                    if (fonts.ContainsKey(baseFont)) // is this font already included in the resources
                    {
                        if (AreFontsEqual(fonts[baseFont], font)) // is this the same font
                        {
                            // The key is kept and only its value is replaced with the kept font.
                            cosFonts[key] = fonts[baseFont]; // replace with the appropriate object
                        }
                    }
                    else
                    {
                        fonts[baseFont] = font; // add the object to the fonts
                    }
                }
            }

            PDFCosDictionary cosObjects = resources[PDFNames.XObject] as PDFCosDictionary;
            if (cosObjects != null)
            {
                foreach (string key in cosObjects.Keys)
                {
                    PDFCosDictionaryContainer objectRes = cosObjects[key] as PDFCosDictionaryContainer;
                    if (objectRes == null) continue;
                    if (objectRes.GetKeyValueAsString(PDFNames.Subtype, "") != "/Form") continue; // only forms have internal resources
                    PDFCosDictionary internalCosResources = objectRes[PDFNames.Resources] as PDFCosDictionary;
                    if (internalCosResources == null) continue; // no internal resources

                    // Forms share the same map as the pages, so a font used by both a page and a
                    // form ends up as one object.
                    MergeFontResources(internalCosResources, fonts, visited); // update the resources within the form
                }
            }
        }

        /// <summary>
        /// Every check must pass for true; any mismatch returns false at once.
        /// </summary>
        static bool AreFontsEqual(PDFCosDictionary font1, PDFCosDictionary font2)
        {
            string subtype1 = font1.GetKeyValueAsString(PDFNames.Subtype, "");
            string subtype2 = font2.GetKeyValueAsString(PDFNames.Subtype, "");
            // An empty value on both sides also counts as a mismatch, so fonts lacking Subtype or
            // Encoding are never merged. For example, two fonts both missing Encoding give "" and
            // "" and return false.
            if (subtype1 != subtype2 || (subtype1 == subtype2 && subtype1 == "")) return false; // different fonts

            string encoding1 = font1.GetKeyValueAsString(PDFNames.Encoding, "");
            string encoding2 = font2.GetKeyValueAsString(PDFNames.Encoding, "");
            if (encoding1 != encoding2 || (encoding1 == encoding2 && encoding1 == "")) return false; // different fonts

            PDFCosArray descendants1 = font1[PDFNames.DescendantFonts] as PDFCosArray;
            PDFCosArray descendants2 = font2[PDFNames.DescendantFonts] as PDFCosArray;
            if ((descendants1 == null && descendants2 != null) || (descendants1 != null && descendants2 == null)) return false; // different fonts
            // For composite fonts, the remaining checks run on the first element of each
            // DescendantFonts array instead of on the top-level fonts.
            if (descendants1 != null)
            {
                font1 = descendants1[0] as PDFCosDictionary;
                font2 = descendants2[0] as PDFCosDictionary;
            }

            PDFCosDictionary fontDescriptor1 = font1[PDFNames.FontDescriptor] as PDFCosDictionary;
            PDFCosDictionary fontDescriptor2 = font2[PDFNames.FontDescriptor] as PDFCosDictionary;
            if ((fontDescriptor1 == null && fontDescriptor2 != null) || (fontDescriptor1 != null && fontDescriptor2 == null)) return false; // different fonts
            // Fonts without a FontFontDescriptor on both sides skip the font file checks. For each
            // of FontFile, FontFile2 and FontFile3, both fonts must have the entry or both must
            // lack it. RegisterWindow of Length, with -1 as the default, must give the same number
            // on both; only this number is compared, not the font data.
            if (fontDescriptor1 != null)
            {
                PDFCosDictionary fontFile1 = fontDescriptor1[PDFNames.FontFile] as PDFCosDictionary;
                PDFCosDictionary fontFile2 = fontDescriptor2[PDFNames.FontFile] as PDFCosDictionary;
                if ((fontFile1 == null && fontFile2 != null) || (fontFile1 != null && fontFile2 == null)) return false; // different fonts
                if (fontFile1 != null)
                {
                    if (fontFile1.RegisterWindow(PDFNames.Length, -1) != fontFile2.RegisterWindow(PDFNames.Length, -1)) return false; // different fonts
                }

                PDFCosDictionary fontFile12 = fontDescriptor1[PDFNames.FontFile2] as PDFCosDictionary;
                PDFCosDictionary fontFile22 = fontDescriptor2[PDFNames.FontFile2] as PDFCosDictionary;
                if ((fontFile12 == null && fontFile22 != null) || (fontFile12 != null && fontFile22 == null)) return false; // different fonts
                if (fontFile12 != null)
                {
                    if (fontFile12.RegisterWindow(PDFNames.Length, -1) != fontFile22.RegisterWindow(PDFNames.Length, -1)) return false; // different fonts
                }

                PDFCosDictionary fontFile13 = fontDescriptor1[PDFNames.FontFile3] as PDFCosDictionary;
                PDFCosDictionary fontFile23 = fontDescriptor2[PDFNames.FontFile3] as PDFCosDictionary;
                if ((fontFile13 == null && fontFile23 != null) || (fontFile13 != null && fontFile23 == null)) return false; // different fonts
                if (fontFile13 != null)
                {
                    if (fontFile13.RegisterWindow(PDFNames.Length, -1) != fontFile23.RegisterWindow(PDFNames.Length, -1)) return false; // different fonts
                }
            }

            PDFCosArray widths1 = font1[PDFNames.Widths] as PDFCosArray;
            PDFCosArray widths2 = font2[PDFNames.Widths] as PDFCosArray;
            if ((widths1 == null && widths2 != null) || (widths1 != null && widths2 == null)) return false; // different fonts
            // Widths must have the same count, and each element must match as a number; fonts with
            // no Widths on either side pass this check.
            if (widths1 != null)
            {
                if (widths1.Length != widths2.Length) return false; // different fonts
                for (int i = 0, len = widths1.Length; i < len; i++)
                {
                    if (widths1.GetElementAsNumber(i) != widths2.GetElementAsNumber(i)) return false; // different fonts
                }
            }

            return true;
        }
    }
}
