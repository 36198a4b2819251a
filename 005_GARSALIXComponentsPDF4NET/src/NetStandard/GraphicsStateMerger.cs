/*
 * Makes equal ExtGState entries across a document's pages share one object. Both Merge overloads
 * start an empty map per call and pass each page's Resources dictionary to
 * MergeGraphicStateResources. That method compares each ExtGState entry with every object kept so
 * far by IsLogicalMatch. It repoints a match to the kept object or keeps the new one, then
 * descends into form XObjects with the same map.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    class GraphicsStateMerger
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal GraphicsStateMerger()
        {
        }

        internal static void Merge(PDFFileReader context)
        {
            Dictionary<string, PDFCosObject> graphicStates = new Dictionary<string, PDFCosObject>();

            PDFCosDictionary cosPages = context.CloneMethod[PDFNames.Pages] as PDFCosDictionary;
            // Same order as in the other mergers: the list is cleared, DisposeReference runs on
            // the Pages dictionary taken from CloneMethod, and the loop then walks whatever
            // JoinDockingPane holds.
            context.JoinDockingPane.Clear();
            context.DisposeReference(cosPages);

            for (int lLoop = 0; lLoop < context.JoinDockingPane.Count; lLoop++)
            {
                // get the page resources
                PDFCosDictionary res = (context.JoinDockingPane[lLoop] as PDFCosDictionary)[PDFNames.Resources] as PDFCosDictionary;
                if (res == null) continue;

                MergeGraphicStateResources(res, graphicStates);
            }
        }

        internal static void Merge(PDFFixedDocument document)
        {
            Dictionary<string, PDFCosObject> graphicStates = new Dictionary<string, PDFCosObject>();

            for (int i = 0; i < document.Pages.Count; i++)
            {
                // get the page resources
                PDFCosDictionary res = document.Pages[i].CosDictionary[PDFNames.Resources] as PDFCosDictionary;
                // Pages whose Resources value is missing or not a dictionary add nothing to the
                // map.
                if (res == null) continue;

                MergeGraphicStateResources(res, graphicStates);
            }
        }

        static void MergeGraphicStateResources(PDFCosDictionary resources, Dictionary<string, PDFCosObject> graphicStates)
        {
            PDFCosDictionary cosStates = resources[PDFNames.ExtGState] as PDFCosDictionary;
            if (cosStates != null)
            {
                foreach (string key in cosStates.Keys)
                {
                    PDFCosObject state = cosStates[key];

                    bool found = false;
                    // Any kept object that matches ends the scan; the string keys are never used
                    // for lookup, only to store each kept object once.
                    foreach (KeyValuePair<string, PDFCosObject> kvp in graphicStates)
                    {
                        if (AreGraphicStatesEqual(kvp.Value, state)) // is this the same graphic state
                        {
                            cosStates[key] = kvp.Value; // replace with the appropriate object
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        // The key comes from the current count: with Gs0 and Gs1 stored, the new
                        // one becomes Gs2, so keys never collide.
                        graphicStates["Gs" + graphicStates.Count.ToString()] = state; // add the object to the graphic states
                    }
                }
            }

            PDFCosDictionary cosObjects = resources[PDFNames.XObject] as PDFCosDictionary;
            if (cosObjects != null)
            {
                foreach (string key in cosObjects.Keys)
                {
                    PDFCosDictionaryContainer objectRes = cosObjects[key] as PDFCosDictionaryContainer;
                    // Non-dictionary XObjects are skipped before their Subtype is read.
                    if (objectRes == null) continue;
                    if (objectRes.GetKeyValueAsString(PDFNames.Subtype, "") != "/Form") continue; // only forms have internal resources
                    PDFCosDictionary internalCosResources = objectRes[PDFNames.Resources] as PDFCosDictionary;
                    if (internalCosResources == null) continue; // no internal resources

                    // Nested forms go through the same recursion, so entries inside forms are
                    // merged against page entries and the other way round.
                    MergeGraphicStateResources(internalCosResources, graphicStates); // update the resources within the form
                }
            }
        }

        static bool AreGraphicStatesEqual(PDFCosObject state1, PDFCosObject state2)
        {
            return state1.IsLogicalMatch(state2);
        }
    }
}
