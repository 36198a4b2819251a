/*
 * Builds a copy of a COS dictionary whose Annots and Contents arrays are fresh arrays, so the
 * arrays of the returned dictionary can be edited without touching the input. CleanVector runs
 * three steps in order: DisablePackage makes a shallow copy, then ConnectBuilder and
 * FindConnection replace the two arrays on that copy in place.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Collections.Generic;
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class AssistantType
    {
        public AssistantType()
        {
        }
        internal static PDFCosDictionary CleanVector(PDFCosDictionary lastTimer)
        {
            // The copy must come first, because the later steps assign into the dictionary they
            // receive and would otherwise overwrite the caller's arrays.
            lastTimer = AssistantType.DisablePackage(lastTimer);
            AssistantType.ConnectBuilder(lastTimer);
            AssistantType.FindConnection(lastTimer);
            return lastTimer;
        }
        internal static PDFCosDictionary DisablePackage(PDFCosDictionary lastTimer)
        {
            // The copy keeps the container subtype of the input, and its entry values are the same
            // objects as in the input rather than clones.
            PDFCosDictionary copy = (lastTimer is PDFCosDictionaryContainer) ? new PDFCosDictionaryContainer() : new PDFCosDictionary();
            foreach (KeyValuePair<PDFCosName, PDFCosObject> current in lastTimer.AttachControl)
            {
                copy[current.Key] = current.Value;
            }
            return copy;
        }
        internal static void ConnectBuilder(PDFCosDictionary lastTimer)
        {
            PDFCosArray annotations = lastTimer[PDFNames.Annots] as PDFCosArray;
            if (annotations != null)
            {
                // Inline annotation dictionaries are copied one level deep and indirect references
                // are kept as they are, while any other element is dropped, so [dict, ref, name]
                // becomes [copy of dict, ref].
                PDFCosArray copy = new PDFCosArray();
                for (int i = 0; i < annotations.Length; i++)
                {
                    PDFCosDictionary annotation = annotations[i] as PDFCosDictionary;
                    if (annotation != null)
                    {
                        annotation = AssistantType.DisablePackage(annotation);
                        copy.Add(annotation);
                    }
                    else
                    {
                        PDFCosIndirectReference reference = annotations[i] as PDFCosIndirectReference;
                        if (reference != null)
                        {
                            copy.Add(reference);
                        }
                    }
                }
                lastTimer[PDFNames.Annots] = copy;
            }
        }
        internal static void FindConnection(PDFCosDictionary lastTimer)
        {
            PDFCosArray contents = lastTimer[PDFNames.Contents] as PDFCosArray;
            if (contents != null)
            {
                // Only the array is new; its elements are the same objects as in the original
                // array.
                PDFCosArray copy = new PDFCosArray();
                for (int i = 0; i < contents.Length; i++)
                {
                    copy.Add(contents[i]);
                }
                lastTimer[PDFNames.Contents] = copy;
            }
        }
    }
}
