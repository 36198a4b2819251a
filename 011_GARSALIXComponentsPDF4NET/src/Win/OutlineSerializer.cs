/*
 * Parses and applies a chained contextual substitution defined by coverage tables: outlineList for
 * the glyphs before the run, acroListCount for the run itself and outlineListCount for the glyphs
 * after it, plus a list of lookup records. DisableAspect reads the header in order (counts, offset
 * arrays and records), then seeks to every coverage table by its offset from the subtable start.
 * ConnectMenu tests each input position against the three groups and, on a full match, replaces
 * glyphs in a copy of the run through nested lookups from the scope.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class OutlineSerializer : QueueSerializer
    {
        NetworkToken[] outlineList;
        NetworkToken[] acroListCount;
        NetworkToken[] outlineListCount;
        ushort[] recentData;

        internal OutlineSerializer()
        {

        }

        override public string ToString()
        {
            return "Suppress Single PageEvent";
        }

        internal static OutlineSerializer DisableAspect(Stream currentSession)
        {
            // Every offset in this header is relative to this position.
            long offset = currentSession.Position;

            OutlineSerializer disableAspect = new OutlineSerializer();
            disableAspect.containerID = OtfTable.ListMethod(currentSession, ref disableAspect.isValid);

            //Outline List
            ushort outlineListOffsetsSize = OtfTable.ListMethod(currentSession, ref disableAspect.isValid);
            ushort[] outlineListOffsets = new ushort[outlineListOffsetsSize];
            OtfTable.PrintGroup(currentSession, outlineListOffsets, ref disableAspect.isValid);
            disableAspect.outlineList = new NetworkToken[outlineListOffsetsSize];

            //Acro List Count
            ushort acroListCountsOffsetSize = OtfTable.ListMethod(currentSession, ref disableAspect.isValid);
            ushort[] acroListCountsOffset = new ushort[acroListCountsOffsetSize];
            OtfTable.PrintGroup(currentSession, acroListCountsOffset, ref disableAspect.isValid);
            disableAspect.acroListCount = new NetworkToken[acroListCountsOffsetSize];

            //Outline List Count
            ushort outlineListCountsOffsetSize = OtfTable.ListMethod(currentSession, ref disableAspect.isValid);
            ushort[] outlineListCountsOffset = new ushort[outlineListCountsOffsetSize];
            OtfTable.PrintGroup(currentSession, outlineListCountsOffset, ref disableAspect.isValid);
            disableAspect.outlineListCount = new NetworkToken[outlineListCountsOffsetSize];

            // Records are pairs of a run position and a lookup index, hence twice the count.
            ushort CoverageSizeSize = GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.ListMethod(currentSession, ref disableAspect.isValid);
            disableAspect.recentData = new ushort[CoverageSizeSize * 2];
            GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.PrintGroup(currentSession, disableAspect.recentData, ref disableAspect.isValid);


            // Seeking starts only after the whole header has been read, because the header arrays
            // are consecutive and each seek moves the stream away from them.
            for (int i = 0; i < outlineListOffsetsSize; i++)
            {
                if (outlineListOffsets[i] > 0)
                {
                    currentSession.Seek(offset + outlineListOffsets[i], SeekOrigin.Begin);
                    disableAspect.outlineList[i] = NetworkToken.ClearBookmark(currentSession);
                }
            }

            for (int i = 0; i < acroListCountsOffsetSize; i++)
            {
                if (acroListCountsOffset[i] > 0)
                {
                    long pos = currentSession.Seek(offset + acroListCountsOffset[i], SeekOrigin.Begin);
                    disableAspect.acroListCount[i] = NetworkToken.ClearBookmark(currentSession);
                }
            }

            for (int i = 0; i < outlineListCountsOffsetSize; i++)
            {
                if (outlineListCountsOffset[i] > 0)
                {
                    long pos = currentSession.Seek(offset + outlineListCountsOffset[i], SeekOrigin.Begin);
                    disableAspect.outlineListCount[i] = NetworkToken.ClearBookmark(currentSession);
                }
            }

            return disableAspect;
        }

        /// <summary>
        /// For each position k it checks the run first, then the glyphs before it, then the glyphs
        /// after it; all three must match, or the glyph at k is copied unchanged.
        /// </summary>
        internal override ushort[] ConnectMenu(params ushort[] activeKeywords)
        {
            List<ushort> processData = new List<ushort>(activeKeywords.Length);
            for (int k = 0; k < activeKeywords.Length; k++)
            {
                bool found = false;
                int n = 0;
                for (int i = k; i < activeKeywords.Length && n < acroListCount.Length; i++, n++)
                {
                    if (acroListCount[n].LoadRegistry(activeKeywords[i]) == -1)
                    {
                        break;
                    }
                }
                if (n == acroListCount.Length)
                {
                    n = 0;
                    // The context before the run is checked backward: outlineList[0] tests glyph
                    // k-1, outlineList[1] tests k-2, and so on. With k = 5 and two tables, glyphs
                    // 4 and 3 are checked; with k = 1 the loop reaches index -1 first and the
                    // match fails.
                    for (int i = k - 1; i >= 0 && n < outlineList.Length; i--, n++)
                    {
                        if (outlineList[n].LoadRegistry(activeKeywords[i]) == -1)
                        {
                            break;
                        }
                    }
                    if (n == outlineList.Length)
                    {
                        n = 0;
                        // The context after the run starts right after it, so with k = 5 and a run
                        // of 3 the first table tests glyph 8. This match writes no context glyph
                        // to the output.
                        for (int i = k + acroListCount.Length; i < activeKeywords.Length && n < outlineListCount.Length; i++, n++)
                        {
                            if (outlineListCount[n].LoadRegistry(activeKeywords[i]) == -1)
                            {
                                break;
                            }
                        }

                        if (n == outlineListCount.Length)
                        {
                            n = 0;
                            // Works on a copy, so the input array stays unchanged and later
                            // positions still test the original glyphs.
                            ushort[] window = new ushort[acroListCount.Length];
                            Array.Copy(activeKeywords, k, window, 0, window.Length);
                            while (n + 1 < recentData.Length)
                            {
                                ushort target = recentData[n];
                                ushort newIndex = recentData[n + 1];

                                // A record whose sequence index falls past the matched window, or
                                // whose lookup index is out of range, is skipped.
                                if (target < window.Length && newIndex < IncreaseServer.ChangeVector.CloseProcess.Length)
                                {
                                    // The lookup is applied to one glyph through
                                    // GenerateCondition, replacing that glyph in the window.
                                    window[target] = (ushort)(IncreaseServer.ChangeVector.CloseProcess[newIndex] as ServerService).GenerateCondition(window[target]);
                                }

                                n += 2;
                            }
                            processData.AddRange(window);
                            found = true;
                            // With the loop's k++, this resumes right after the run; context
                            // glyphs after it are then handled again as ordinary positions.
                            k += acroListCount.Length - 1;
                        }
                    }
                }

                if (!found)
                {
                    //The glyph at this index is not in any rule, just add it
                    processData.Add(activeKeywords[k]);
                }
            }
            return processData.ToArray();
        }
    }
}
