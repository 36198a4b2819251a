/*
 * Makes page and nested XObject resources share one object for each ColorSpace resource entry that
 * IsLogicalMatch reports as equal to one already seen. Each ShowPane overload gathers page
 * Resources dictionaries, either from ExtractDrive after ShowTextFile or from the fixed document's
 * pages. It feeds each one to ProcessResources with one map and one visited set that last for the
 * whole document. ProcessResources replaces matching ColorSpace entries and then recurses into
 * XObjects whose Subtype equals the string from TreeNodeStack.SortEmulator(13969).
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class AssemblyTree
    {
        internal AssemblyTree() { }

        internal static void ShowPane(ConditionAttribute document)
        {
            // Holds one representative per distinct color space for the whole call, so entries on
            // different pages can be merged with each other.
            Dictionary<string, PDFCosObject> colorSpacesMap = new Dictionary<string, PDFCosObject>();
            // Keeps the recursion from entering the same qualifying XObject twice, whether it is
            // reached from two pages or from a cycle.
            HashSet<PDFCosDictionaryContainer> visitedForms = new HashSet<PDFCosDictionaryContainer>();

            PDFCosDictionary cosPageTree = document.EnableDockingPane[PDFNames.Pages] as PDFCosDictionary;
            // The list is emptied before ShowTextFile gets the page tree, so the loop sees only
            // entries that exist after that call.
            document.ExtractDrive.Clear();
            document.ShowTextFile(cosPageTree);

            for (int i = 0; i < document.ExtractDrive.Count; i++)
            {
                PDFCosDictionary resources = document.ExtractDrive[i][PDFNames.Resources] as PDFCosDictionary;
                // A page without a Resources dictionary contributes nothing.
                if (resources != null)
                {
                    ProcessResources(resources, colorSpacesMap, visitedForms);
                }
            }
        }

        internal static void ShowPane(PDFFixedDocument document)
        {
            Dictionary<string, PDFCosObject> colorSpacesMap = new Dictionary<string, PDFCosObject>();
            HashSet<PDFCosDictionaryContainer> visitedForms = new HashSet<PDFCosDictionaryContainer>();

            for (int i = 0; i < document.Pages.Count; ++i)
            {
                PDFCosDictionary resources = document.Pages[i].CosDictionary[PDFNames.Resources] as PDFCosDictionary;

                if (resources != null)
                {
                    ProcessResources(resources, colorSpacesMap, visitedForms);
                }
            }
        }

        private static void ProcessResources(PDFCosDictionary resources, Dictionary<string, PDFCosObject> colorSpacesMap, HashSet<PDFCosDictionaryContainer> visitedForms)
        {
            PDFCosDictionary cosColorSpaces = resources[PDFNames.ColorSpace] as PDFCosDictionary;

            if (cosColorSpaces != null)
            {
                foreach (string key in cosColorSpaces.Keys)
                {
                    PDFCosObject colorSpace = cosColorSpaces[key];

                    bool found = false;

                    // Each color space is checked against every stored representative in turn, and
                    // the first match wins.
                    foreach (KeyValuePair<string, PDFCosObject> keyValue in colorSpacesMap)
                    {
                        if (AreObjectsEqual(keyValue.Value, colorSpace))
                        {
                            // Rewrites the entry to point at the stored object, so later writers
                            // see one shared color space.
                            cosColorSpaces[key] = keyValue.Value;
                            found = true;
                            break;
                        }
                    }

                    if (found == false)
                    {
                        // The Count suffix keeps keys distinct. After two unmatched color spaces
                        // the keys are the prefix plus "0" and the prefix plus "1", and a third
                        // would get the prefix plus "2".
                        colorSpacesMap[TreeNodeStack.SortEmulator(14001) + colorSpacesMap.Count.ToString()] = colorSpace;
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

                            // Subtype is checked before the visited set, so only qualifying
                            // XObjects are ever added to it.
                            if (!visitedForms.Contains(xobjectDictionary))
                            {
                                // Adding before recursing stops a form that lists itself, directly
                                // or through other forms, from looping forever.
                                visitedForms.Add(xobjectDictionary);

                                if (form_resources != null)
                                {
                                    ProcessResources(form_resources, colorSpacesMap, visitedForms);
                                }
                            }
                        }
                    }
                }
            }
        }

        private static bool AreObjectsEqual(PDFCosObject source, PDFCosObject target)
        {
            // Delegates entirely to IsLogicalMatch, with the stored representative as the
            // receiver.
            return source.IsLogicalMatch(target);
        }
    }
}
