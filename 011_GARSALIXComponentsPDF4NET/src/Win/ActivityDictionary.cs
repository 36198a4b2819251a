/*
 * Makes page and nested XObject resources share one object for each ExtGState entry that
 * IsLogicalMatch reports as equal to one seen earlier in the document. Both ShowPane overloads
 * walk the pages' Resources dictionaries and pass each one to ProcessResources. They pass the same
 * map and the same visited set every time, so matches are found across all pages and nested forms.
 * ProcessResources first rewrites the ExtGState dictionary, then recurses into XObjects whose
 * Subtype equals the string from TreeNodeStack.SortEmulator(13969).
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;


namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ActivityDictionary
    {
        internal ActivityDictionary() { }

        internal static void ShowPane(ConditionAttribute document)
        {
            // Holds one representative per distinct ExtGState for the whole call, so a state on
            // the last page can be replaced by a matching one from the first page.
            Dictionary<string, PDFCosObject> extGStatesMap = new Dictionary<string, PDFCosObject>();
            // Shared by every recursive call, so each qualifying XObject is entered at most once
            // even when several pages or forms reference it.
            HashSet<PDFCosDictionaryContainer> visitedForms = new HashSet<PDFCosDictionaryContainer>();

            PDFCosDictionary cosPageTree = document.EnableDockingPane[PDFNames.Pages] as PDFCosDictionary;
            // ExtractDrive is cleared before ShowTextFile receives the page tree, so the loop
            // below reads only what is there after this call and not leftovers from an earlier
            // one.
            document.ExtractDrive.Clear();
            document.ShowTextFile(cosPageTree);

            for (int i = 0; i < document.ExtractDrive.Count; i++)
            {
                PDFCosDictionary resources = document.ExtractDrive[i][PDFNames.Resources] as PDFCosDictionary;
                // Pages whose Resources value is missing or is not a PDFCosDictionary are skipped.
                if (resources != null)
                {
                    ProcessResources(resources, extGStatesMap, visitedForms);
                }
            }
        }

        internal static void ShowPane(PDFFixedDocument document)
        {
            Dictionary<string, PDFCosObject> extGStatesMap = new Dictionary<string, PDFCosObject>();
            HashSet<PDFCosDictionaryContainer> visitedForms = new HashSet<PDFCosDictionaryContainer>();

            for (int i = 0; i < document.Pages.Count; i++)
            {
                PDFCosDictionary resources = document.Pages[i].CosDictionary[PDFNames.Resources] as PDFCosDictionary;

                if (resources != null)
                {
                    ProcessResources(resources, extGStatesMap, visitedForms);
                }
            }
        }

        private static void ProcessResources(PDFCosDictionary resources, Dictionary<string, PDFCosObject> extGStatesMap, HashSet<PDFCosDictionaryContainer> visitedForms)
        {
            PDFCosDictionary cosExtGStates = resources[PDFNames.ExtGState] as PDFCosDictionary;

            if (cosExtGStates != null)
            {
                foreach (string key in cosExtGStates.Keys)
                {
                    PDFCosObject extGState = cosExtGStates[key];

                    bool found = false;

                    // This is a linear scan: each ExtGState is compared with every stored
                    // representative, so the work grows with the number of distinct states.
                    foreach (KeyValuePair<string, PDFCosObject> keyValue in extGStatesMap)
                    {
                        if (AreObjectsEqual(keyValue.Value, extGState))
                        {
                            // The entry now refers to the stored object, so two keys that hold
                            // matching states end up sharing one object.
                            cosExtGStates[key] = keyValue.Value;
                            found = true;
                            break;
                        }
                    }

                    if (found == false)
                    {
                        // The key only has to be unique. With Count as the suffix, the first
                        // unmatched state is stored under the prefix plus "0" and the next under
                        // the prefix plus "1".
                        extGStatesMap[TreeNodeStack.SortEmulator(13996) + extGStatesMap.Count.ToString()] = extGState;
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
                        if (xobjectDictionary.GetKeyValueAsString(PDFNames.Subtype, "") == TreeNodeStack.SortEmulator(13969))
                        {
                            PDFCosDictionary form_resources = xobjectDictionary[PDFNames.Resources] as PDFCosDictionary;

                            if (!visitedForms.Contains(xobjectDictionary))
                            {
                                // The form is marked before recursing, so a form that reaches
                                // itself through its own XObjects stops here instead of recursing
                                // without end.
                                visitedForms.Add(xobjectDictionary);

                                if (form_resources != null)
                                {
                                    ProcessResources(form_resources, extGStatesMap, visitedForms);
                                }
                            }
                        }
                    }
                }
            }
        }

        private static bool AreObjectsEqual(PDFCosObject source, PDFCosObject target)
        {
            // The stored representative is the receiver and the candidate is the argument.
            return source.IsLogicalMatch(target);
        }
    }
}
