/*
 * Merges repeated image streams in a PDF so that equal ones share a single stream object. Both
 * CleanVector overloads walk the pages, one through the NetworkCollection's ClearControl list and
 * one through PDFFixedDocument.Pages. Each passes every page's Resources dictionary to
 * RemoveDuplicateImages, along with one dictionary of kept streams that lives for the whole call.
 * RemoveDuplicateImages points each matching XObject entry at the first equal stream kept, and
 * recurses into XObjects of a second subtype so nested resources use the same set. AreImagesEqual
 * judges equality from stream dictionary entries alone.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ConditionTable
    {
        internal ConditionTable() { }

        internal static void CleanVector(NetworkCollection document)
        {
            // One dictionary serves the whole document, so a stream kept from page 1 can replace
            // an equal one on page 5.
            Dictionary<string, PDFCosStream> images = new Dictionary<string, PDFCosStream>();
            PDFCosDictionary pagesDictionary = document.SelectStub[PDFNames.Pages] as PDFCosDictionary;
            // ClearControl is emptied before JoinPlugin runs with the Pages dictionary, and the
            // loop then reads ClearControl, treating each entry as a page dictionary.
            document.ClearControl.Clear();
            document.JoinPlugin(pagesDictionary);

            for (int i = 0; i < document.ClearControl.Count; i++)
            {
                PDFCosDictionary resources = ((document.ClearControl[i] as PDFCosDictionary)[PDFNames.Resources] as PDFCosDictionary);

                // Pages without a Resources dictionary have nothing to merge and are skipped.
                if (resources != null)
                    RemoveDuplicateImages(resources, images);
            }
        }

        internal static void CleanVector(PDFFixedDocument document)
        {
            Dictionary<string, PDFCosStream> images = new Dictionary<string, PDFCosStream>();
            for (int i = 0; i < document.Pages.Count; i++)
            {
                PDFCosDictionary resources = (document.Pages[i].CosDictionary[PDFNames.Resources] as PDFCosDictionary);

                if (resources != null)
                    RemoveDuplicateImages(resources, images);
            }
        }

        /// <summary>
        /// The kept set is shared through recursion and across pages, so the first equal stream met
        /// in page order is the one later entries point to.
        /// </summary>
        private static void RemoveDuplicateImages(PDFCosDictionary resourcesDictionary, Dictionary<string, PDFCosStream> images)
        {
            PDFCosDictionary XObjectDict = resourcesDictionary[PDFNames.XObject] as PDFCosDictionary;
            if (XObjectDict != null)
            {
                foreach (string key in XObjectDict.Keys)
                {
                    PDFCosStream xObject = XObjectDict[key] as PDFCosStream;
                    if (xObject != null)
                    {
                        string subType = xObject.GetKeyValueAsString(PDFNames.Subtype, "");
                        // Only XObjects whose Subtype equals this constant are candidates, and
                        // each is compared with every kept stream in turn.
                        if (subType == FileAttribute.DisablePackage(12964))
                        {
                            bool found = false;

                            foreach (KeyValuePair<string, PDFCosStream> kvp in images)
                            {
                                if (AreImagesEqual(kvp.Value, xObject))
                                {
                                    XObjectDict[key] = kvp.Value;
                                    found = true;
                                    break;
                                }
                            }

                            if (!found)
                                images[FileAttribute.DisablePackage(14019) + images.Count.ToString()] = xObject;
                        }

                        // XObjects of this other subtype have their own Resources processed with
                        // the same kept set.
                        if (subType == FileAttribute.DisablePackage(14008))
                        {
                            PDFCosDictionary resources = xObject[PDFNames.Resources] as PDFCosDictionary;
                            if (resources != null)
                                RemoveDuplicateImages(resources, images);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Streams match when Width, Height, BitsPerComponent and Length are equal and nonzero and
        /// the color space or mask test passes; 0 is the fallback, so a stream missing any of these
        /// never matches.
        /// </summary>
        private static bool AreImagesEqual(PDFCosStream image1, PDFCosStream image2)
        {
            int image1Width = image1.RebuildContext(PDFNames.Width, 0);
            int image2Width = image2.RebuildContext(PDFNames.Width, 0);

            if (image1Width != image2Width || (image1Width == image2Width && image1Width == 0))
                return false;

            int image1Height = image1.RebuildContext(PDFNames.Height, 0);
            int image2Height = image2.RebuildContext(PDFNames.Height, 0);

            if (image1Height != image2Height || (image1Height == image2Height && image1Height == 0))
                return false;

            int image1BitsPerComponent = image1.RebuildContext(PDFNames.BitsPerComponent, 0);
            int image2BitsPerComponent = image2.RebuildContext(PDFNames.BitsPerComponent, 0);

            if (image1BitsPerComponent != image2BitsPerComponent || (image1BitsPerComponent == image2BitsPerComponent && image1BitsPerComponent == 0))
                return false;

            string image1ColorSpace = image1.GetKeyValueAsString(PDFNames.ColorSpace, "");
            string image2ColorSpace = image2.GetKeyValueAsString(PDFNames.ColorSpace, "");

            // When ColorSpace strings differ or both are empty, the pair passes only if both
            // ImageMask strings are equal and differ from the fallback given.
            if (image1ColorSpace != image2ColorSpace || (image1ColorSpace == image2ColorSpace && image1ColorSpace == ""))
            {

                string image1IsMask = image1.GetKeyValueAsString(PDFNames.ImageMask, FileAttribute.DisablePackage(14024));
                string image2IsMask = image2.GetKeyValueAsString(PDFNames.ImageMask, FileAttribute.DisablePackage(14024));

                if (image1IsMask != image2IsMask || (image1IsMask == image2IsMask && image1IsMask == FileAttribute.DisablePackage(14024)))
                    return false;
            }

            // Example: two 100 by 50, 8-bit streams with the same color space and Length 4000 give
            // true; Length 4000 against 4096 gives false.
            int image1Length = image1.RebuildContext(PDFNames.Length, 0);
            int image2Length = image2.RebuildContext(PDFNames.Length, 0);

            if (image1Length != image2Length || (image1Length == image2Length && image1Length == 0))
                return false;

            return true;
        }
    }
}
