/*
 * Makes equal color space resources across a document's pages share one object. Either Merge
 * overload starts an empty map, walks each page's Resources dictionary and passes it to
 * MergeColorSpaceResources. That method checks each ColorSpace entry against the objects kept so
 * far. It repoints a match to the kept object, or else keeps the entry. It then descends into form
 * XObjects with the same map, so pages and forms are merged together. Equality is decided by
 * IsLogicalMatch.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    class ColorSpaceMerger
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal ColorSpaceMerger()
        {
        }

        /// <summary>
        /// The map lives only for this call, so nothing is merged across two calls.
        /// </summary>
        internal static void Merge(PDFFileReader context)
        {
            Dictionary<string, PDFCosObject> colorSpaces = new Dictionary<string, PDFCosObject>();

            PDFCosDictionary cosPages = context.CloneMethod[PDFNames.Pages] as PDFCosDictionary;
            // JoinDockingPane is cleared before DisposeReference runs on the dictionary
            // CloneMethod holds under the Pages key. The loop below then reads whatever entries
            // the list holds afterwards, each read as a dictionary.
            context.JoinDockingPane.Clear();
            context.DisposeReference(cosPages);

            for (int lLoop = 0; lLoop < context.JoinDockingPane.Count; lLoop++)
            {
                // get the page resources
                PDFCosDictionary res = (context.JoinDockingPane[lLoop] as PDFCosDictionary)[PDFNames.Resources] as PDFCosDictionary;
                // Pages whose Resources value is missing or not a dictionary are skipped.
                if (res == null) continue;

                MergeColorSpaceResources(res, colorSpaces);
            }
        }

        internal static void Merge(PDFFixedDocument document)
        {
            Dictionary<string, PDFCosObject> colorSpaces = new Dictionary<string,PDFCosObject>();

            for (int i = 0; i < document.Pages.Count; i++)
            {
                // get the page resources
                PDFCosDictionary res = document.Pages[i].CosDictionary[PDFNames.Resources] as PDFCosDictionary;
                if (res == null) continue;

                MergeColorSpaceResources(res, colorSpaces);
            }
        }

        static void MergeColorSpaceResources(PDFCosDictionary resources, Dictionary<string, PDFCosObject> colorSpaces)
        {
            PDFCosDictionary cosColorSpaces = resources[PDFNames.ColorSpace] as PDFCosDictionary;
            if (cosColorSpaces != null)
            {
                foreach (string key in cosColorSpaces.Keys)
                {
                    PDFCosObject colorSpace = cosColorSpaces[key];

                    bool found = false;
                    // Linear scan over every kept object; the map keys only keep stored objects
                    // apart and are never used for lookup.
                    foreach (KeyValuePair<string, PDFCosObject> kvp in colorSpaces)
                    {
                        if (AreColorSpacesEqual(kvp.Value, colorSpace)) // is this the same color space
                        {
                            // The key in the page or form dictionary stays, and only the object
                            // behind it changes.
                            cosColorSpaces[key] = kvp.Value; // replace with the appropriate object
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        // Keys follow the count, for example with Cs0 and Cs1 stored the next kept
                        // entry becomes Cs2, so keys never collide.
                        colorSpaces["Cs" + colorSpaces.Count.ToString()] = colorSpace; // add the object to the color spaces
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

                    MergeColorSpaceResources(internalCosResources, colorSpaces); // update the resources within the form
                }
            }
        }

        static bool AreColorSpacesEqual(PDFCosObject colorSpace1, PDFCosObject colorSpace2)
        {
            return colorSpace1.IsLogicalMatch(colorSpace2);
        }
    }
}
