/*
 * Makes identical image XObjects across a document's pages share one stream object. Both Merge
 * overloads start one map per call and pass each page's Resources to MergeImageResources. For each
 * /Image entry of XObject, that method scans the kept images with AreImagesEqual and repoints a
 * match or keeps the new stream. For each /Form entry, it recurses into the form's Resources with
 * the same map. AreImagesEqual compares dictionary values first and the full stream bytes last.
 */
using System.Collections.Generic;
using System.Linq;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    class ImageMerger
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal ImageMerger()
        {
        }

        internal static void Merge(PDFFileReader context)
        {
            Dictionary<string, PDFCosStream> images = new Dictionary<string,PDFCosStream>();

            PDFCosDictionary cosPages = context.CloneMethod[PDFNames.Pages] as PDFCosDictionary;
            // As in the other mergers, the list is cleared before DisposeReference runs on the
            // Pages dictionary, and the loop reads whatever the list holds afterwards.
            context.JoinDockingPane.Clear();
            context.DisposeReference(cosPages);

            for (int lLoop = 0; lLoop < context.JoinDockingPane.Count; lLoop++)
            {
                // get the page resources
                PDFCosDictionary res = (context.JoinDockingPane[lLoop] as PDFCosDictionary)[PDFNames.Resources] as PDFCosDictionary;
                if (res == null) continue;

                MergeImageResources(res, images);
            }
        }

        internal static void Merge(PDFFixedDocument document)
        {
            Dictionary<string, PDFCosStream> images = new Dictionary<string, PDFCosStream>();

            for (int i = 0; i < document.Pages.Count; i++)
            {
                // get the page resources
                PDFCosDictionary res = document.Pages[i].CosDictionary[PDFNames.Resources] as PDFCosDictionary;
                if (res == null) continue;

                MergeImageResources(res, images);
            }
        }

        static void MergeImageResources(PDFCosDictionary resources, Dictionary<string, PDFCosStream> images)
        {
            PDFCosDictionary resObjs = resources[PDFNames.XObject] as PDFCosDictionary;
            if (resObjs != null)
            {
                foreach (string key in resObjs.Keys)
                {
                    // Only stream XObjects are looked at; any other value is skipped.
                    PDFCosStream resObj = resObjs[key] as PDFCosStream;
                    if (resObj == null) continue;
                    string subtype = resObj.GetKeyValueAsString(PDFNames.Subtype, "");
                    if (subtype == "/Image") // all image types
                    {
                        bool found = false;
                        foreach (KeyValuePair<string, PDFCosStream> kvp in images)
                        {
                            if (AreImagesEqual(kvp.Value, resObj)) // is this the same image
                            {
                                resObjs[key] = kvp.Value; // replace with the appropriate object
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            // Keys follow the count (Im0, Im1, and so on) and only keep stored
                            // images apart; matches are found by scanning the values.
                            images["Im" + images.Count.ToString()] = resObj; // add the object to the parent collection
                        }
                    }
                    // A stream with Subtype /Form is searched for images in its own Resources, so
                    // an image on a page and one drawn inside a form can become one object.
                    if (subtype == "/Form") // check the form internal resources
                    {
                        PDFCosDictionary internalCosResources = resObj[PDFNames.Resources] as PDFCosDictionary;
                        if (internalCosResources == null) continue; // no internal resources

                        MergeImageResources(internalCosResources, images); // update the resources within the form
                    }
                }
            }
        }

        /// <summary>
        /// Each check returns false on the first difference, so the byte comparison at the end runs
        /// only for images whose dictionaries agree.
        /// </summary>
        static bool AreImagesEqual(PDFCosStream image1, PDFCosStream image2)
        {
            int width1 = image1.RegisterWindow(PDFNames.Width, 0);
            int width2 = image2.RegisterWindow(PDFNames.Width, 0);
            // 0 is passed as the default, and a 0 result on both sides returns false, so images
            // without Width, Height, BitsPerComponent or Length never match.
            if (width1 != width2 || (width1 == width2 && width1 == 0)) return false; // different image

            int height1 = image1.RegisterWindow(PDFNames.Height, 0);
            int height2 = image2.RegisterWindow(PDFNames.Height, 0);
            if (height1 != height2 || (height1 == height2 && height1 == 0)) return false; // different image

            int bits1 = image1.RegisterWindow(PDFNames.BitsPerComponent, 0);
            int bits2 = image2.RegisterWindow(PDFNames.BitsPerComponent, 0);
            if (bits1 != bits2 || (bits1 == bits2 && bits1 == 0)) return false; // different image

            string color1 = image1.GetKeyValueAsString(PDFNames.ColorSpace, "");
            string color2 = image2.GetKeyValueAsString(PDFNames.ColorSpace, "");
            // When the ColorSpace strings differ or are both empty, the images can still match as
            // masks. ImageMask must give the same string on both and not "false": for example,
            // "true" and "true" passes, while a missing value on both gives "false" and fails.
            if (color1 != color2 || (color1 == color2 && color1 == ""))
            {
                string mask1 = image1.GetKeyValueAsString(PDFNames.ImageMask, "false");
                string mask2 = image2.GetKeyValueAsString(PDFNames.ImageMask, "false");
                if (mask1 != mask2 || (mask1 == mask2 && mask1 == "false")) return false; // different image
            }

            // Equal Length is not enough: the stream bytes must be equal too.
            int length1 = image1.RegisterWindow(PDFNames.Length, 0);
            int length2 = image2.RegisterWindow(PDFNames.Length, 0);
            if (length1 != length2 || (length1 == length2 && length1 == 0)) return false; // different image

            // The contents of both InternalStream values are turned into arrays with ToArray and
            // compared element by element with SequenceEqual.
            return image1.InternalStream.ToArray().SequenceEqual(image2.InternalStream.ToArray());
        }
    }
}
