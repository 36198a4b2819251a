/*
 * Merges ExtGState entries that IsLogicalMatch reports as equal, so matching graphics states
 * across a document share one object. The CleanVector overloads collect each page's Resources
 * dictionary and pass it to RemoveDuplicateGraphicsStates with one document-wide set of kept
 * states. That method rewrites ExtGState entries and recurses through XObjects of one subtype.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ViewSerializer
    {
        internal ViewSerializer() { }

        internal static void CleanVector(NetworkCollection document)
        {
            // Shared across all pages, so the first matching state in page order becomes the one
            // every later match points to.
            Dictionary<string, PDFCosObject> graphicsStates = new Dictionary<string, PDFCosObject>();
            PDFCosDictionary pagesDictionary = document.SelectStub[PDFNames.Pages] as PDFCosDictionary;
            // ClearControl is emptied before JoinPlugin runs with the Pages dictionary, and the
            // loop reads it afterwards as a list of page dictionaries.
            document.ClearControl.Clear();
            document.JoinPlugin(pagesDictionary);

            for (int i = 0; i < document.ClearControl.Count; i++)
            {
                PDFCosDictionary resources = ((document.ClearControl[i] as PDFCosDictionary)[PDFNames.Resources] as PDFCosDictionary);

                if (resources != null)
                    RemoveDuplicateGraphicsStates(resources, graphicsStates);
            }
        }

        internal static void CleanVector(PDFFixedDocument document)
        {
            Dictionary<string, PDFCosObject> graphicsStates = new Dictionary<string, PDFCosObject>();
            for (int i = 0; i < document.Pages.Count; i++)
            {
                PDFCosDictionary resources = (document.Pages[i].CosDictionary[PDFNames.Resources] as PDFCosDictionary);
                
                if (resources != null)
                    RemoveDuplicateGraphicsStates(resources, graphicsStates);
            }
        }

        private static void RemoveDuplicateGraphicsStates(PDFCosDictionary resourcesDictionary, Dictionary<string, PDFCosObject> graphicsStates)
        {
            PDFCosDictionary ExtGStateDict = resourcesDictionary[PDFNames.ExtGState] as PDFCosDictionary;
            if (ExtGStateDict != null)
            {
                // Every ExtGState entry is a candidate whatever its type; each is compared with
                // every kept state, and a match replaces the entry with the kept object.
                foreach (string key in ExtGStateDict.Keys)
                {
                    PDFCosObject extGState = ExtGStateDict[key];

                    bool found = false;

                    foreach (KeyValuePair<string, PDFCosObject> kvp in graphicsStates)
                    {
                        if (AreGraphicsStatesEqual(kvp.Value, extGState))
                        {
                            ExtGStateDict[key] = kvp.Value;
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                        graphicsStates[FileAttribute.DisablePackage(14035) + graphicsStates.Count.ToString()] = extGState;
                }
            }

            // XObjects are not merged here; they are only opened to reach nested Resources when
            // their Subtype equals the constant.
            PDFCosDictionary XObjectDict = resourcesDictionary[PDFNames.XObject] as PDFCosDictionary;
            if (XObjectDict != null)
            {
                foreach (string key in XObjectDict.Keys)
                {
                    PDFCosDictionaryContainer xObject = XObjectDict[key] as PDFCosDictionaryContainer;
                    if (xObject != null)
                    {
                        string subType = xObject.GetKeyValueAsString(PDFNames.Subtype, "");
                        if (subType == FileAttribute.DisablePackage(14008))
                        {
                            PDFCosDictionary resources = xObject[PDFNames.Resources] as PDFCosDictionary;
                            if (resources != null)
                                RemoveDuplicateGraphicsStates(resources, graphicsStates);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Equality is whatever IsLogicalMatch on the first object reports for the second.
        /// </summary>
        private static bool AreGraphicsStatesEqual(PDFCosObject graphicsState1, PDFCosObject graphicsState2)
        {
            return graphicsState1.IsLogicalMatch(graphicsState2);
        }
    }
}
