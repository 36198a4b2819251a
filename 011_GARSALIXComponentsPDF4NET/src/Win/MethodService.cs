/*
 * Makes image XObjects that AreImagesEqual reports as identical share one stream object across the
 * document's pages and nested forms. Both ShowPane overloads collect page Resources dictionaries
 * and send each to ProcessResources with one map and one visited set. ProcessResources looks only
 * at XObject entries that are PDFCosStream instances. Streams whose Subtype equals the string from
 * TreeNodeStack.SortEmulator(12906) are compared with stored images. Streams whose Subtype equals
 * the string from TreeNodeStack.SortEmulator(13969) have their Resources processed recursively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class MethodService
    {
        internal MethodService() { }

        internal static void ShowPane(ConditionAttribute document)
        {
            // Holds one representative stream per distinct image for the whole call, so duplicates
            // on different pages collapse to one object.
            Dictionary<string, PDFCosStream> imagesMap = new Dictionary<string, PDFCosStream>();
            // Shared by every recursive call, so each qualifying stream is recursed into at most
            // once.
            HashSet<PDFCosDictionaryContainer> visitedForms = new HashSet<PDFCosDictionaryContainer>();

            PDFCosDictionary cosPageTree = document.EnableDockingPane[PDFNames.Pages] as PDFCosDictionary;
            // ExtractDrive is emptied before ShowTextFile runs on the page tree, so the loop reads
            // only entries present after that call.
            document.ExtractDrive.Clear();
            document.ShowTextFile(cosPageTree);

            for (int i = 0; i < document.ExtractDrive.Count; i++)
            {
                PDFCosDictionary resources = document.ExtractDrive[i][PDFNames.Resources] as PDFCosDictionary;
                if (resources != null)
                {
                    ProcessResources(resources, imagesMap, visitedForms);
                }
            }
        }

        internal static void ShowPane(PDFFixedDocument document)
        {
            Dictionary<string, PDFCosStream> imagesMap = new Dictionary<string, PDFCosStream>();
            HashSet<PDFCosDictionaryContainer> visitedForms = new HashSet<PDFCosDictionaryContainer>();

            for (int i = 0; i < document.Pages.Count; ++i)
            {
                PDFCosDictionary resources = document.Pages[i].CosDictionary[PDFNames.Resources] as PDFCosDictionary;

                if (resources != null)
                {
                    ProcessResources(resources, imagesMap, visitedForms);
                }
            }
        }

        private static void ProcessResources(PDFCosDictionary resources, Dictionary<string, PDFCosStream> imagesMap, HashSet<PDFCosDictionaryContainer> visitedForms)
        {
            PDFCosDictionary cosXObjects = resources[PDFNames.XObject] as PDFCosDictionary;

            if (cosXObjects != null)
            {
                foreach (string key in cosXObjects.Keys)
                {
                    // Entries that are not PDFCosStream instances are ignored entirely.
                    PDFCosStream imageStream = cosXObjects[key] as PDFCosStream;
                    if (imageStream != null)
                    {
                        string subType = imageStream.GetKeyValueAsString(PDFNames.Subtype, "");

                        if (subType == TreeNodeStack.SortEmulator(12906))
                        {
                            bool found = false;

                            // This is a linear scan, so each candidate image may be compared with
                            // every stored image, which includes a byte comparison when the header
                            // checks pass.
                            foreach (KeyValuePair<string, PDFCosStream> keyValue in imagesMap)
                            {
                                if (AreImagesEqual(keyValue.Value, imageStream))
                                {
                                    // The XObject entry is pointed at the stored stream, so both
                                    // names now share one image object.
                                    cosXObjects[key] = keyValue.Value;
                                    found = true;
                                    break;
                                }
                            }

                            if (found == false)
                            {
                                // The Count suffix keeps each new key distinct, for example the
                                // prefix plus "0" and then the prefix plus "1".
                                imagesMap[TreeNodeStack.SortEmulator(13980) + imagesMap.Count.ToString()] = imageStream;
                            }
                        }

                        if (subType == TreeNodeStack.SortEmulator(13969))
                        {
                            PDFCosDictionary form_resources = imageStream[PDFNames.Resources] as PDFCosDictionary;

                            // The stream is marked before recursing, so a form that reaches itself
                            // again is not entered a second time.
                            if (!visitedForms.Contains(imageStream))
                            {
                                visitedForms.Add(imageStream);

                                if (form_resources != null)
                                {
                                    ProcessResources(form_resources, imagesMap, visitedForms);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Images match on width, height, bits per component, color space (or image mask) and
        /// stream Length and bytes.
        /// </summary>
        private static bool AreImagesEqual(PDFCosStream source, PDFCosStream target)
        {
            int sourceWidth = source.PrintSolution(PDFNames.Width, 0);
            int targetWidth = target.PrintSolution(PDFNames.Width, 0);

            // Width, height and bits per component are read with a default of 0, and a shared 0
            // counts as a mismatch. A 100 by 50 image therefore passes these checks only against
            // another 100 by 50 image.
            if (sourceWidth != targetWidth || (sourceWidth == targetWidth && sourceWidth == 0))
            {
                return false;
            }

            int sourceHeight = source.PrintSolution(PDFNames.Height, 0);
            int targetHeight = target.PrintSolution(PDFNames.Height, 0);

            if (sourceHeight != targetHeight || (sourceHeight == targetHeight && sourceHeight == 0))
            {
                return false;
            }

            int sourceBitsPerComponent = source.PrintSolution(PDFNames.BitsPerComponent, 0);
            int targetBitsPerComponent = target.PrintSolution(PDFNames.BitsPerComponent, 0);

            if (sourceBitsPerComponent != targetBitsPerComponent || (sourceBitsPerComponent == targetBitsPerComponent && sourceBitsPerComponent == 0))
            {
                return false;
            }

            string sourceColorSpace = source.GetKeyValueAsString(PDFNames.ColorSpace, "");
            string targetColorSpace = target.GetKeyValueAsString(PDFNames.ColorSpace, "");

            // If the color spaces are equal and non-empty, the ImageMask test is skipped.
            // Otherwise both ImageMask values must be equal and differ from the default string
            // from TreeNodeStack.SortEmulator(13985).
            if (sourceColorSpace != targetColorSpace || (sourceColorSpace == targetColorSpace && sourceColorSpace == ""))
            {
                string sourceImageMask = source.GetKeyValueAsString(PDFNames.ImageMask, TreeNodeStack.SortEmulator(13985));
                string targetImageMask = target.GetKeyValueAsString(PDFNames.ImageMask, TreeNodeStack.SortEmulator(13985));

                if ((sourceImageMask != targetImageMask) || (sourceImageMask == targetImageMask && sourceImageMask == TreeNodeStack.SortEmulator(13985)))
                {
                    return false;
                }
            }

            int sourceLength = source.PrintSolution(PDFNames.Length, 0);
            int targetLength = target.PrintSolution(PDFNames.Length, 0);

            // Length must match and be non-zero before the streams are compared byte by byte.
            if (sourceLength != targetLength || (sourceLength == targetLength && sourceLength == 0))
            {
                return false;
            }
            // Runs last because ToArray copies both streams; the cheaper dictionary checks above
            // reject most pairs before it.
            return source.InternalStream.ToArray().SequenceEqual(target.InternalStream.ToArray());
        }
    }
}
