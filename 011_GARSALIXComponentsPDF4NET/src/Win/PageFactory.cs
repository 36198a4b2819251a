/*
 * Merges duplicate images across a document's page resources. Each XObject stream of one subtype
 * is compared with the streams already collected, and on a match the resource entry is pointed at
 * the earlier stream. The collected set is shared over all pages and over the Resources of nested
 * XObjects of a second subtype, which are walked recursively. Two streams match when their
 * dimensions, bit depth, color space or mask flag, and stream length agree.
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
    internal class PageFactory
    {

        internal PageFactory() { }

        /// <summary>
        /// Pages come from RebuildFile, which is cleared and then filled by passing the root Pages
        /// dictionary to CleanVector. Pages that lack Resources are skipped, and the single
        /// collected set spans every page.
        /// </summary>
        internal static void JoinConnection(PaneScope currentSession)
        {
            Dictionary<
            string, PDFCosStream> valuesDisposed = new Dictionary<
            string, PDFCosStream>();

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
        /// This is the same pass, driven by the page list of a PDFFixedDocument.
        /// </summary>
        internal static void JoinConnection(PDFFixedDocument currentSession)
        {
            Dictionary<
            string, PDFCosStream> valuesDisposed = new Dictionary<
            string, PDFCosStream>();

            for (int i = 0; i < currentSession.Pages.Count; i++)
            {
                PDFCosDictionary obj = currentSession.Pages[i].CosDictionary[PDFNames.Resources] as PDFCosDictionary;

                if (obj != null)
                {
                    ToggleFile(obj, valuesDisposed);
                }
            }
        }
        private static void ToggleFile(PDFCosDictionary currentSession, Dictionary<
string, PDFCosStream> valuesDisposed)
        {
            // Any entry that is not a PDFCosStream is ignored, and only the stream's Subtype
            // decides which branch it takes.
            PDFCosDictionary exceptionSource = currentSession[PDFNames.XObject] as PDFCosDictionary;
            if (exceptionSource != null)
            {
                foreach (string name in exceptionSource.Keys)
                {
                    PDFCosStream dis = exceptionSource[name] as PDFCosStream;
                    if (dis != null)
                    {
                        string subtype = dis.GetKeyValueAsString(PDFNames.Subtype, "");
                        // Only streams of this subtype are candidates for merging. The first
                        // stored stream that matches replaces the entry. Otherwise the stream is
                        // stored under a prefix plus the current count, so the first one stored
                        // gets the prefix followed by 0.
                        if (subtype == AddinList.ToggleFile(12964))
                        {
                            bool bFind = false;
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
                                valuesDisposed[AddinList.ToggleFile(14019) + valuesDisposed.Count.ToString()] = dis;
                            }
                        }
                        // Streams of this subtype are not merged themselves. Instead their own
                        // Resources are searched with the same collected set, so images inside
                        // them are merged with page-level ones.
                        if (subtype == AddinList.ToggleFile(14008))
                        {
                            PDFCosDictionary form = dis[PDFNames.Resources] as PDFCosDictionary;
                            if (form != null)
                            {
                                ToggleFile(form, valuesDisposed);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each numeric test needs the two values to be equal and nonzero. Because a missing key
        /// reads as 0, images lacking Width, Height, BitsPerComponent or Length never match. For
        /// example, widths 100 and 100 pass, 100 and 120 fail, and 0 and 0 fail.
        /// </summary>
        private static bool FreePciture(PDFCosStream currentSession, PDFCosStream valuesDisposed)
        {
            int iTempWidth = currentSession.ExitDisk(PDFNames.Width, 0);
            int iPicWidth = valuesDisposed.ExitDisk(PDFNames.Width, 0);
            if (iTempWidth != iPicWidth || (iTempWidth == iPicWidth && iTempWidth == 0))
            {
                return false;
            }
            int iTempHeight = currentSession.ExitDisk(PDFNames.Height, 0);
            int iPicHeight = valuesDisposed.ExitDisk(PDFNames.Height, 0);

            if (iTempHeight != iPicHeight || (iTempHeight == iPicHeight && iTempHeight == 0))
            {
                return false;
            }
            int iTempBits = currentSession.ExitDisk(PDFNames.BitsPerComponent, 0);
            int iPicBits = valuesDisposed.ExitDisk(PDFNames.BitsPerComponent, 0);

            if (iTempBits != iPicBits || (iTempBits == iPicBits && iTempBits == 0))
            {
                return false;
            }
            string iTempSpace = currentSession.GetKeyValueAsString(PDFNames.ColorSpace, "");
            string iPicSpace = valuesDisposed.GetKeyValueAsString(PDFNames.ColorSpace, "");
            // ColorSpace strings that are equal and nonempty pass directly. Otherwise both
            // ImageMask values must be equal and must differ from the default string, so two masks
            // with no color space can still match.
            if (iTempSpace != iPicSpace || (iTempSpace == iPicSpace && iTempSpace == ""))
            {
                string iTempMask = currentSession.GetKeyValueAsString(PDFNames.ImageMask, AddinList.ToggleFile(14024));
                string iPicMask = valuesDisposed.GetKeyValueAsString(PDFNames.ImageMask, AddinList.ToggleFile(14024));
                if (iTempMask != iPicMask || (iTempMask == iPicMask && iTempMask == AddinList.ToggleFile(14024)))
                {
                    return false;
                }
            }
            // Length is checked last, so two images with the same size and format but a different
            // encoded length are kept apart.
            int iSTemplength = currentSession.ExitDisk(PDFNames.Length, 0);
            int iSourcelength = valuesDisposed.ExitDisk(PDFNames.Length, 0);

            if (iSTemplength != iSourcelength || (iSTemplength == iSourcelength && iSTemplength == 0))
            {
                return false;
            }
            return true;
        }

    }
}
