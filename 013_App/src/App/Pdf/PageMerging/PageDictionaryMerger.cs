/*
 * Produces detached copies of page dictionaries and combined resource dictionaries for merging
 * pages. CopyPageForMerge first clones the page, then swaps its /Annots and /Contents arrays for
 * fresh arrays, so later changes to those arrays leave the source page's arrays untouched.
 * MergeResources walks seven resource categories, first for one dictionary and then the other, and
 * fills one new dictionary in which earlier entries win.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace App.Pdf.PageMerging
{
    internal class PageDictionaryMerger
    {
        /// <summary>
        /// The clone is made first so that the annotation and contents steps below write their new
        /// arrays into the copy, not into the caller's page.
        /// </summary>
        internal static PDFDictionary CopyPageForMerge(PDFDictionary page)
        {
            page = CloneDictionary(page, true);
            CopyAnnotations(page);
            CopyContents(page);
            return page;
        }

        /// <summary>
        /// Copies only the top-level entries through the indexer and does not descend into nested
        /// dictionaries or arrays. The copy is a PDFCosObject when the source already is one or
        /// asCosObject is true; otherwise it is a plain PDFDictionary.
        /// </summary>
        private static PDFDictionary CloneDictionary(PDFDictionary source, bool asCosObject)
        {
            PDFDictionary copy = source is PDFCosObject | asCosObject ? new PDFCosObject() : new PDFDictionary();
            foreach (KeyValuePair<string, PDFObject> item in source.Items)
            {
                copy[item.Key] = item.Value;
            }
            return copy;
        }

        private static void CopyAnnotations(PDFDictionary page)
        {
            // A missing /Annots entry, or one that is not a direct array, is left as it is.
            PDFArray annotations = page["/Annots"] as PDFArray;
            if (annotations != null)
            {
                PDFArray copiedAnnotations = new PDFArray();
                for (int index = 0; index < annotations.Length; index++)
                {
                    // Each direct annotation dictionary gets its own top-level copy. Indirect
                    // references are carried over unchanged, and entries of any other kind are not
                    // added to the new array.
                    PDFDictionary annotation = annotations[index] as PDFDictionary;
                    if (annotation != null)
                    {
                        annotation = CloneDictionary(annotation, false);
                        copiedAnnotations.Add(annotation);
                    }
                    else
                    {
                        PDFIndirectReference reference = annotations[index] as PDFIndirectReference;
                        if (reference != null)
                        {
                            copiedAnnotations.Add(reference);
                        }
                    }
                }
                page["/Annots"] = copiedAnnotations;
            }
        }

        private static void CopyContents(PDFDictionary page)
        {
            // Only an array-valued /Contents is replaced; any other value stays as it is in the
            // cloned page. The new array holds the same entries in the same order.
            PDFArray contents = page["/Contents"] as PDFArray;
            if (contents != null)
            {
                PDFArray copiedContents = new PDFArray();
                for (int index = 0; index < contents.Length; index++)
                {
                    copiedContents.Add(contents[index]);
                }
                page["/Contents"] = copiedContents;
            }
        }

        /// <summary>
        /// Entries from the first dictionary are merged for all seven categories before any entry
        /// from the second, and MergeResourceCategory never overwrites a key. So on a name clash
        /// the first wins: if both define /F1 under /Font, the merged /Font keeps the first one's
        /// /F1. Either argument may be null.
        /// </summary>
        internal static PDFDictionary MergeResources(PDFDictionary firstResources, PDFDictionary secondResources)
        {
            PDFDictionary merged = new PDFDictionary();
            MergeResourceCategory("/Font", merged, firstResources);
            MergeResourceCategory("/XObject", merged, firstResources);
            MergeResourceCategory("/ExtGState", merged, firstResources);
            MergeResourceCategory("/Shading", merged, firstResources);
            MergeResourceCategory("/Pattern", merged, firstResources);
            MergeResourceCategory("/Properties", merged, firstResources);
            MergeResourceCategory("/ColorSpace", merged, firstResources);
            MergeResourceCategory("/Font", merged, secondResources);
            MergeResourceCategory("/XObject", merged, secondResources);
            MergeResourceCategory("/ExtGState", merged, secondResources);
            MergeResourceCategory("/Shading", merged, secondResources);
            MergeResourceCategory("/Pattern", merged, secondResources);
            MergeResourceCategory("/Properties", merged, secondResources);
            MergeResourceCategory("/ColorSpace", merged, secondResources);
            // /ProcSet is not taken from either input; the merged dictionary always gets this
            // fixed four-name list.
            PDFArray procSet = new PDFArray();
            procSet.Add(new PDFName("/PDF"));
            procSet.Add(new PDFName("/Text"));
            procSet.Add(new PDFName("/ImageB"));
            procSet.Add(new PDFName("/ImageC"));
            merged["/ProcSet"] = procSet;
            return merged;
        }

        private static void MergeResourceCategory(string category, PDFDictionary target, PDFDictionary source)
        {
            // Nothing is created when the source is null or lacks the category, so an absent
            // category in both inputs stays absent.
            if (source != null && source[category] != null)
            {
                // An existing target entry that is not a dictionary is replaced by a new empty
                // one.
                PDFDictionary targetCategory = target[category] as PDFDictionary;
                if (targetCategory == null)
                {
                    targetCategory = new PDFDictionary();
                    target[category] = targetCategory;
                }
                // If the source category is not a direct dictionary, the target still keeps its
                // category entry, possibly new and empty, but gets no keys from it.
                source = source[category] as PDFDictionary;
                if (source != null)
                {
                    using (IEnumerator<string> enumerator = ((IEnumerable<string>)source.Keys).GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            string key = enumerator.Current;
                            // Keys already present keep their value; only keys whose target lookup
                            // yields null are filled.
                            if (targetCategory[key] == null)
                            {
                                targetCategory[key] = source[key];
                            }
                        }
                    }
                }
            }
        }
    }
}
