/*
 * Merges duplicate font resources across a document's pages, so that fonts judged equal end up as
 * one shared dictionary object. Both CleanVector overloads pass each page's Resources dictionary
 * to CheckResources. All pages of a call share one table keyed by BaseFont. CheckResources keeps
 * the first font seen under each BaseFont as the reference. When a later font with that BaseFont
 * passes AreEqualFonts, its font key is pointed at the reference object. It also descends into the
 * Resources of XObjects whose Subtype matches a stored string, and guards against scanning the
 * same dictionary twice.
 */
#region Using directives

using System.Collections.Generic;
using System.Text;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics.Shading;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Patterns;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpace;
using GARSALIX.Components.PDF4NET.Graphics.State;
using GARSALIX.Components.PDF4NET.Graphics.Plugin;
using GARSALIX.Components.PDF4NET.IO;
using GARSALIX.Components.PDF4NET.Graphics.Plugin.IP.Tiff;

using GARSALIX.Components.PDF4NET.Layout;
using GARSALIX.Components.PDF4NET.Layout.Interaction.Actions;
using GARSALIX.Components.PDF4NET.Layout.Interaction.Annotations;
using GARSALIX.Components.PDF4NET.Layout.Content;
using GARSALIX.Components.PDF4NET.Layout.Content.UI;
using GARSALIX.Components.PDF4NET.Layout.Structure;
using GARSALIX.Components.PDF4NET.Layout.Structure.Attribute;
using GARSALIX.Components.PDF4NET.Layout.Structure.Element;
using GARSALIX.Components.PDF4NET.Fonts;
using GARSALIX.Components.PDF4NET.Fonts.Glyphs;
using GARSALIX.Components.PDF4NET.Fonts.Composite;
using GARSALIX.Components.PDF4NET.Fonts.Encoding;
using GARSALIX.Components.PDF4NET.Fonts.Embedding;
using GARSALIX.Components.PDF4NET.Fonts.Type1;
using GARSALIX.Components.PDF4NET.Fonts.Type3;
using GARSALIX.Components.PDF4NET.Fonts.Type0;
using GARSALIX.Components.PDF4NET.Fonts.Type1.CFF.CIDFont;
using GARSALIX.Components.PDF4NET.Fonts.Type1.CFF.CFF2;
using GARSALIX.Components.PDF4NET.Fonts.Type1.CFF.OpenType;
using GARSALIX.Components.PDF4NET.Fonts.Type1.CFF.FontType1;
using GARSALIX.Components.PDF4NET.Fonts.Type1.CFF;
using GARSALIX.Components.PDF4NET.Fonts.Type1.NFont;
using GARSALIX.Components.PDF4NET.Fonts.Type2;
using GARSALIX.Components.PDF4NET.Plugin;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.IO.Stream;
using GARSALIX.Components.PDF4NET.Core.Model.Standard;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Contents.Layer;
using GARSALIX.Components.PDF4NET.Core.Contents.Syntax;
using GARSALIX.Components.PDF4NET.Core.Resources;
using GARSALIX.Components.PDF4NET.Core.Cache;
using GARSALIX.Components.PDF4NET.Core.Text;
using GARSALIX.Components.PDF4NET.Core.Encoding;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core.Codecs;
using GARSALIX.Components.PDF4NET.Core.Model.Type0;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Core.Security.Rc4;
using GARSALIX.Components.PDF4NET.Core.Security.Aes;

#endregion

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ActivityHelper
	{
		internal ActivityHelper()
		{
		}

		/// <summary>
		/// The order Clear, JoinPlugin, loop matters. The loop only sees the entries JoinPlugin
		/// puts into doc.ClearControl after the list has been emptied; without the Clear, any
		/// earlier entries would be scanned as pages too.
		/// </summary>
		internal static void CleanVector(NetworkCollection doc)
		{
            // One table for the whole call, so a font on a later page can be replaced by the equal
            // font first met on an earlier page. It maps a BaseFont string to the first font
            // dictionary registered under that name.
            Dictionary<string, PDFCosDictionary> fontsList = new Dictionary<string, PDFCosDictionary>();
			// If the Pages entry is missing or not a dictionary, the cast yields null and that
			// null is handed to JoinPlugin.
			PDFCosDictionary rootPages = doc.SelectStub[PDFNames.Pages] as PDFCosDictionary;

			doc.ClearControl.Clear();
			
			doc.JoinPlugin(rootPages);

			for (int i = 0; i < doc.ClearControl.Count; i++)
			{
				PDFCosDictionary pageDic = doc.ClearControl[i] as PDFCosDictionary;

                PDFCosDictionary pageRes = pageDic[PDFNames.Resources] as PDFCosDictionary;
                // Pages whose Resources entry is absent or not a dictionary are skipped.
                if (pageRes != null)
                    CheckResources(pageRes, fontsList);
			}
		}

		/// <summary>
		/// Same merge for a PDFFixedDocument, reading Resources straight from each page's
		/// CosDictionary without rebuilding a page list.
		/// </summary>
		internal static void CleanVector(PDFFixedDocument doc)
		{
            Dictionary<string, PDFCosDictionary> fontsList = new Dictionary<string, PDFCosDictionary>();

			for (int i = 0; i < doc.Pages.Count; i++)
			{
                PDFCosDictionary pageRes = doc.Pages[i].CosDictionary[PDFNames.Resources] as PDFCosDictionary;
                if (pageRes != null)
                    CheckResources(pageRes, fontsList);
			}
		}

        /// <summary>
        /// Starts a fresh visited list for each page, so the cycle guard spans one page's resource
        /// tree. A form shared by several pages is still scanned once per page.
        /// </summary>
        private static void CheckResources(PDFCosDictionary resourcesDic, Dictionary<string, PDFCosDictionary> fontsList)
        {
            CheckResources(resourcesDic, fontsList, new List<PDFCosDictionary>());
        }

        private static void CheckResources(PDFCosDictionary resourcesDic, Dictionary<string, PDFCosDictionary> fontsList, List<PDFCosDictionary> visited)
        {
            // Compares by reference, not by content. An XObject whose Resources lead back to a
            // dictionary already on this walk therefore ends the recursion instead of looping
            // forever.
            if (visited.Exists(d => object.ReferenceEquals(d, resourcesDic)))
                return;
            visited.Add(resourcesDic);

            PDFCosDictionary fontsDic = resourcesDic[PDFNames.Font] as PDFCosDictionary;
            if (fontsDic != null)
            {
                foreach (string s in fontsDic.Keys)
                {
                    PDFCosDictionaryContainer pageFont = fontsDic[s] as PDFCosDictionaryContainer;
                    if (pageFont != null)
                    {
                        // Fonts without a BaseFont string are neither registered nor replaced.
                        // Entries that are not PDFCosDictionaryContainer were already skipped
                        // above.
                        string baseFont = pageFont.GetKeyValueAsString(PDFNames.BaseFont, "");
                        if (baseFont != "")
                        {
                            // Example: page 1 has key F1 with BaseFont Foo, which is registered.
                            // Page 2 has key F3 with BaseFont Foo. If AreEqualFonts holds, page
                            // 2's F3 now points to page 1's object. If it fails, page 2 keeps its
                            // own font and the table keeps page 1's, so the first font seen under
                            // a name stays the reference.
                            if (fontsList.ContainsKey(baseFont))
                            {
                                if (AreEqualFonts(fontsList[baseFont], pageFont))
                                    fontsDic[s] = fontsList[baseFont];
                            }
                            else
                                fontsList[baseFont] = pageFont;
                        }
                    }
                }
            }

            PDFCosDictionary xobjDic = resourcesDic[PDFNames.XObject] as PDFCosDictionary;
            if (xobjDic != null)
            {
                foreach (string s in xobjDic.Keys)
                {
                    PDFCosDictionaryContainer xObj = xobjDic[s] as PDFCosDictionaryContainer;
                    if (xObj != null)
                    {
                        // Only XObjects whose Subtype equals FileAttribute.GetString(14008) are
                        // descended into. Those without a Resources dictionary are skipped.
                        if (xObj.GetKeyValueAsString(PDFNames.Subtype, "") == FileAttribute.GetString(14008))
                        {
                            PDFCosDictionary fRes = xObj[PDFNames.Resources] as PDFCosDictionary;
                            if (fRes != null)
                                CheckResources(fRes, fontsList, visited);
                        }
                    }
                }
            }
        }

        private static bool AreEqualFonts(PDFCosDictionary page1Font, PDFCosDictionary page2Font)
        {
            // Two fonts that both lack a Subtype string never compare equal, because the empty
            // case returns false even though both sides match.
            string subtype1 = page1Font.GetKeyValueAsString(PDFNames.Subtype, "");
            string subtype2 = page2Font.GetKeyValueAsString(PDFNames.Subtype, "");

            //subtype
            if ((subtype1 != subtype2) || (subtype1 == subtype2 && subtype1 == ""))
                return false;

            // Encoding is compared as a string, and an empty value on both sides also counts as
            // unequal. Fonts without an Encoding string are therefore never merged.
            string encoding1 = page1Font.GetKeyValueAsString(PDFNames.Encoding, "");
            string encoding2 = page2Font.GetKeyValueAsString(PDFNames.Encoding, "");

            //encoding
            if ((encoding1 != encoding2) || (encoding1 == encoding2 && encoding1 == ""))
                return false;

            PDFCosArray desc1 = page1Font[PDFNames.DescendantFonts] as PDFCosArray;
            PDFCosArray desc2 = page2Font[PDFNames.DescendantFonts] as PDFCosArray;

            // A DescendantFonts array on only one side makes the fonts different.
            if ((desc1 == null && desc2 != null) || (desc1 != null && desc2 == null))
                return false;
            // When both fonts have descendants, the FontDescriptor and Widths checks below use the
            // first element of each array instead of the top-level fonts.
            if (desc1 != null && desc2 != null)
            {
                page1Font = desc1[0] as PDFCosDictionary;
                page2Font = desc2[0] as PDFCosDictionary;
            }

            // A FontDescriptor on only one side makes the fonts unequal. When neither font has
            // one, the font-file checks are skipped and only Widths remain.
            PDFCosDictionary fontDesc1 = page1Font[PDFNames.FontDescriptor] as PDFCosDictionary;
            PDFCosDictionary fontDesc2 = page2Font[PDFNames.FontDescriptor] as PDFCosDictionary;

            //font descriptor
            if ((fontDesc1 == null && fontDesc2 != null) || (fontDesc1 != null && fontDesc2 == null))
                return false;

            if (fontDesc1 != null && fontDesc2 != null)
            {
                // FontFile, FontFile2 and FontFile3 follow one pattern. Presence must match on
                // both sides. When both exist, the integers RebuildContext returns for Length,
                // with -1 passed in, must be equal. Only those integers are compared, not the
                // stream bytes.
                PDFCosDictionary ff1 = fontDesc1[PDFNames.FontFile] as PDFCosDictionary;
                PDFCosDictionary ff2 = fontDesc2[PDFNames.FontFile] as PDFCosDictionary;

                if ((ff1 == null && ff2 != null) || (ff1 != null && ff2 == null))
                    return false;
                if (ff1 != null && ff2 != null)
                {
                    int len1 = ff1.RebuildContext(PDFNames.Length, -1);
                    int len2 = ff2.RebuildContext(PDFNames.Length, -1);

                    if (len1 != len2)
                        return false;
                }

                PDFCosDictionary ff21 = fontDesc1[PDFNames.FontFile2] as PDFCosDictionary;
                PDFCosDictionary ff22 = fontDesc2[PDFNames.FontFile2] as PDFCosDictionary;

                if ((ff21 == null && ff22 != null) || (ff21 != null && ff22 == null))
                    return false;
                if (ff21 != null && ff22 != null)
                {
                    int len1 = ff21.RebuildContext(PDFNames.Length, -1);
                    int len2 = ff22.RebuildContext(PDFNames.Length, -1);

                    if (len1 != len2)
                        return false;
                }

                PDFCosDictionary ff31 = fontDesc1[PDFNames.FontFile3] as PDFCosDictionary;
                PDFCosDictionary ff32 = fontDesc2[PDFNames.FontFile3] as PDFCosDictionary;

                if ((ff31 == null && ff32 != null) || (ff31 != null && ff32 == null))
                    return false;
                if (ff31 != null && ff32 != null)
                {
                    int len1 = ff31.RebuildContext(PDFNames.Length, -1);
                    int len2 = ff32.RebuildContext(PDFNames.Length, -1);

                    if (len1 != len2)
                        return false;
                }
            }

            //widths
            PDFCosArray widths1 = page1Font[PDFNames.Widths] as PDFCosArray;
            PDFCosArray widths2 = page2Font[PDFNames.Widths] as PDFCosArray;

            if ((widths1 == null && widths2 != null) || (widths1 != null && widths2 == null))
                return false;

            // Widths must have equal length and equal numbers at each index; for example, [500
            // 600] and [500 601] differ at index 1. Both missing counts as equal.
            if (widths1 != null && widths2 != null)
            {
                if (widths1.Length != widths2.Length)
                    return false;

                int count = widths1.Length;
                for (int i = 0; i < count; i++)
                {
                    if (widths1.GetElementAsNumber(i) != widths2.GetElementAsNumber(i))
                        return false;
                }
            }
            
            return true;
        }
	}
}
