/*
 * Merges duplicate graphics-state entries across a document's page resources. For each page's
 * Resources dictionary, every ExtGState entry is compared with the entries already seen, and a
 * logically matching earlier object replaces it so that equal states share one object. The same
 * seen-set is passed through all pages and into the Resources of nested XObject containers of one
 * subtype, so matches are found across the whole document. Two entry points serve PaneScope and
 * PDFFixedDocument inputs.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Helpers;

using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Exceptions;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class EmulatorProvider
    {

        internal EmulatorProvider() { }

        /// <summary>
        /// Pages are read from RebuildFile after it is cleared and CleanVector is called with the
        /// root Pages dictionary. A page with no Resources dictionary is skipped.
        /// </summary>
        internal static void JoinConnection(PaneScope currentSession)
        {
            // One seen-set serves the whole run, so a state on a later page can be merged into one
            // first met on an earlier page.
            Dictionary<
            string, PDFCosObject> valuesDisposed = new Dictionary<
            string, PDFCosObject>();

            PDFCosDictionary exceptionSource = currentSession.ToggleToolbox[PDFNames.Pages] as PDFCosDictionary;
            currentSession.RebuildFile.Clear();
            currentSession.CleanVector(exceptionSource);
            for (int i = 0; i < currentSession.RebuildFile.Count; i++)
            {
                PDFCosDictionary obj = (((currentSession.RebuildFile[i] as PDFCosDictionary))[PDFNames.Resources]) as PDFCosDictionary;
                if (obj != null)
                {
                    ToggleFile(obj, valuesDisposed);
                }
            }
        }
        /// <summary>
        /// This is the same pass, driven by the page list of a PDFFixedDocument and taking each
        /// page's own Resources entry.
        /// </summary>
        internal static void JoinConnection(PDFFixedDocument currentSession)
        {
            Dictionary<
            string, PDFCosObject> valuesDisposed = new Dictionary<
            string, PDFCosObject>();

            for (int i = 0; i < currentSession.Pages.Count; i++)
            {
                PDFCosDictionary obj = currentSession.Pages[i].CosDictionary[PDFNames.Resources] as PDFCosDictionary;

                if (obj != null)
                {
                    ToggleFile(obj, valuesDisposed);
                }
            }
        }

        /// <summary>
        /// This is the recursive step over one Resources dictionary. It rewrites entries in the
        /// given dictionary and adds new values to the shared seen-set.
        /// </summary>
        private static void ToggleFile(PDFCosDictionary currentSession, Dictionary<
string, PDFCosObject> valuesDisposed)
        {
            PDFCosDictionary exceptionSource = currentSession[PDFNames.ExtGState] as PDFCosDictionary;
            if (exceptionSource != null)
            {
                foreach (string name in exceptionSource.Keys)
                {
                    PDFCosObject dis = exceptionSource[name];
                    bool bFind = false;
                    // The scan is linear and the first stored value that matches wins, so the
                    // earlier object is kept and written back under this entry's name.
                    foreach (var item in valuesDisposed)
                    {
                        if (FreePciture(item.Value, dis))
                        {
                            exceptionSource[name] = item.Value;
                            bFind = true;
                            break;
                        }
                    }
                    if (!bFind)
                    {
                        // Each key is a fixed prefix plus the current count, so keys never
                        // collide: the fourth new state is stored under the prefix followed by 3.
                        valuesDisposed[AddinList.ToggleFile(14035) + valuesDisposed.Count.ToString()] = dis;
                    }
                }
            }
            {
                PDFCosDictionary xobject = currentSession[PDFNames.XObject] as PDFCosDictionary;
                if (xobject != null)
                {
                    foreach (string name in xobject.Keys)
                    {
                        PDFCosDictionaryContainer dicContainer = xobject[name] as PDFCosDictionaryContainer;
                        if (dicContainer != null)
                        {
                           
                            // Only containers whose Subtype equals this string are walked into. An
                            // absent Subtype reads as an empty string and the container is
                            // skipped.
                            if (dicContainer.GetKeyValueAsString(PDFNames.Subtype, "") == AddinList.ToggleFile(14008))
                            {
                                PDFCosDictionary form = dicContainer[PDFNames.Resources] as PDFCosDictionary;
                                if (form != null)
                                {
                                    ToggleFile(form, valuesDisposed);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Whether two states match is left entirely to IsLogicalMatch on the stored object.
        /// </summary>
        private static bool FreePciture(PDFCosObject currentSession, PDFCosObject valuesDisposed)
        {
           
            return currentSession.IsLogicalMatch(valuesDisposed);
        }

    }
}
