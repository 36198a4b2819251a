/*
 * Reads a ligature subtable into a class lookup and a jagged array of ligature entries, then
 * applies those entries to a glyph sequence. HidePlugin must be called with the stream at the
 * subtable start, because all its offsets count from there. ConnectMenu walks the input once,
 * looks up each glyph's set index in currentFont, and tries that set's entries in order. The first
 * entry whose forward, backward and trailing context all match replaces the glyph and its
 * components with glyphs mapped through the lookup list reached via IncreaseServer, which
 * QueueSerializer.ClearBookmark attaches after parsing. Glyphs with no match are copied through
 * unchanged.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.IO;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    //------------------
    // MORT Table
    //------------------

    internal class OutlineSet : QueueSerializer
    {
        /// <summary>
        /// Class lookup that maps a glyph to an index into nodeInitialized. ConnectMenu treats -1
        /// from LoadRegistry as no set.
        /// </summary>
        private NetworkToken currentFont;
        /// <summary>
        /// Indexed [set][ligature]. A row stays null when its set offset is zero.
        /// </summary>
        private FormCollection[][] nodeInitialized;

        internal OutlineSet()
        {
        }

        /// <summary>
        /// Header: first word, class table offset, set count, then one offset per set, all read
        /// sequentially before any seek.
        /// </summary>
        internal static OutlineSet HidePlugin(Stream currentSession)
        {
            long origin = currentSession.Position;

            OutlineSet subtable = new OutlineSet();

            subtable.containerID = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 ligatureSetOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 nLigatureSets = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16[] offsetList = new UInt16[nLigatureSets];
            OtfTable.PrintGroup(currentSession, offsetList, ref subtable.isValid);

            //
            // Read ClassTable
            //
            if (ligatureSetOffset > 0)
            {
                long newPosition = currentSession.Seek(origin + ligatureSetOffset, SeekOrigin.Begin);
                subtable.currentFont = NetworkToken.ClearBookmark(currentSession);
            }

            subtable.nodeInitialized = new FormCollection[nLigatureSets][];
            for (int i = 0; i < nLigatureSets; i++)
            {
                //
                // Read Ligature Set
                //
                if (offsetList[i] != 0)
                {
                    // Set offsets count from origin.
                    long newPosition = currentSession.Seek(origin + offsetList[i], SeekOrigin.Begin);
                    UInt16 nLigatures = OtfTable.ListMethod(currentSession, ref subtable.isValid);
                    UInt16[] ligatureOffsets = new UInt16[nLigatures];
                    OtfTable.PrintGroup(currentSession, ligatureOffsets, ref subtable.isValid);

                    subtable.nodeInitialized[i] = new FormCollection[nLigatures];
                    for (int j = 0; j < nLigatures; j++)
                    {
                        // Ligature offsets count from the set start, so the position is origin +
                        // offsetList[i] + ligatureOffsets[j].
                        newPosition = currentSession.Seek(origin + offsetList[i] + ligatureOffsets[j], SeekOrigin.Begin);
                        subtable.nodeInitialized[i][j] = FormCollection.ClearBookmark(currentSession);
                    }
                }
            }

            return subtable;
        }

        //Add blowing ligature substitution rules to make sure can't add adjcent continious spaces/others to make ligature
        internal override ushort[] ConnectMenu(params ushort[] currentSession)
        {
            // Capacity starts at the input length. Output can end up shorter or longer, depending
            // on how many component pairs each matched ligature emits.
            List<UInt16> parameters = new List<UInt16>(currentSession.Length);
            for (int i = 0; i < currentSession.Length; i++)
            {
                //handle non continious glyphs & sel glyphs
                bool glyphsSubstituted = false;
                // Only the glyph's class index picks candidate entries. An index of -1 or one past
                // the end of nodeInitialized skips matching for this glyph.
                int filterAvailable = currentFont.LoadRegistry(currentSession[i]);
                if (filterAvailable != -1 && filterAvailable < nodeInitialized.Length)
                {
                    foreach (FormCollection ligatureEntry in nodeInitialized[filterAvailable])
                    {
                        int j = 0, k = i + 1;
                        // Forward check: QuoteView must match the glyphs right after i. For
                        // example, input [A,B,C] at i 0 with QuoteView [B,C] ends with j 2, a full
                        // match.
                        for (; k < currentSession.Length && j < ligatureEntry.QuoteView.Length; k++, j++)
                        {
                            if (currentSession[k] != ligatureEntry.QuoteView[j])
                                break;
                        }

                        if (j == ligatureEntry.QuoteView.Length)
                        {
                            j = 0;
                            k = i - 1;
                            // The backward check walks left from i-1, so FreeVector[0] is compared
                            // with the glyph just before i, FreeVector[1] with the one before
                            // that, and so on.
                            while (k >= 0 && j < ligatureEntry.FreeVector.Length)
                            {
                                if (currentSession[k] != ligatureEntry.FreeVector[j])
                                    break;
                                k--;
                                j++;
                            }

                            if (j == ligatureEntry.FreeVector.Length)
                            {
                                j = 0;
                                // The trailing check starts at i + QuoteView.Length + 1. For
                                // example, i 0 with a QuoteView of length 2 starts at index 3.
                                k = i + ligatureEntry.QuoteView.Length + 1;
                                for (; k < currentSession.Length && j < ligatureEntry.AddImage.Length; k++, j++)
                                {
                                    if (currentSession[k] != ligatureEntry.AddImage[j])
                                        break;
                                }

                                if (j == ligatureEntry.AddImage.Length)
                                {
                                    //you don't know what mappied glyph it is! you have lookup again
                                    UInt16[] components = ligatureEntry.InsertBuilder;
                                    int lookupCount = ((System.Collections.ICollection)IncreaseServer.ChangeVector.CloseProcess).Count;
                                    // InsertBuilder is read as (component, lookup index) pairs. An
                                    // odd length, or any pair out of range, rejects the entry, and
                                    // the continue moves on to the next entry.
                                    bool componentsValid = (components.Length % 2) == 0;
                                    for (j = 0; componentsValid && j < components.Length; j += 2)
                                    {
                                        // Component 0 means the glyph at i and 1..QuoteView.Length
                                        // mean the matched components, so the upper bound is
                                        // inclusive.
                                        if (components[j] > ligatureEntry.QuoteView.Length || components[j + 1] >= lookupCount)
                                            componentsValid = false;
                                    }

                                    if (!componentsValid)
                                        continue;

                                    j = 0;
                                    for (; j < components.Length; j += 2)
                                    {
                                        UInt16 container = components[j];
                                        UInt16 condition = components[j + 1];
                                        // For example, pair (2,0) takes QuoteView[1] and maps it
                                        // through lookup 0. Each pair adds exactly one output
                                        // glyph.
                                        UInt16 compTemp = container == 0 ? currentSession[i] : ligatureEntry.QuoteView[(int)container - 1];
                                        compTemp = (UInt16)(((ServerService)IncreaseServer.ChangeVector.CloseProcess[(int)condition]).GenerateCondition(compTemp));
                                        parameters.Add(compTemp);
                                    }

                                    glyphsSubstituted = true;
                                    // Skips the consumed components, and the loop's own i++ then
                                    // steps past them. With a QuoteView of length 2 at i 0, the
                                    // next glyph examined is index 3.
                                    i += ligatureEntry.QuoteView.Length;
                                    // The first matching entry wins; later entries in the set are
                                    // not tried.
                                    break;
                                }
                            }
                        }
                    }
                }

                // A glyph with no accepted entry is copied to the output unchanged.
                if (!glyphsSubstituted)
                    parameters.Add(currentSession[i]);
            }

            return parameters.ToArray();
        }

        public override string ToString()
        {
            return AddinList.ToggleFile(89671);
        }
    }
}
