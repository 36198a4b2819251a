/*
 * Reads a coverage-based chained context subtable and applies it to a glyph sequence. ReadFormat
 * reads three offset lists, for backtrack, input and lookahead positions, and the substitution
 * records, then seeks to each offset to load one ToolboxStack per position. At each start index,
 * ClearMenu tests every input position against its own ToolboxStack, then the backtrack and the
 * lookahead positions. On a full match it rewrites the run through lookups from the parent table's
 * list. Each glyph position appears once in the output, matched or not.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ChainingContextSubstitutionFormat3 : ChainingContextSubstitutionSubtable
    {
        /// <summary>
        /// One test per backtrack position, the one nearest the input run first; an entry is null
        /// where its offset is 0.
        /// </summary>
        private ToolboxStack[] lockCache;
        /// <summary>
        /// One test per input position; its length is the length of every matched run.
        /// </summary>
        private ToolboxStack[] addressSet;
        /// <summary>
        /// One test per lookahead position after the input run.
        /// </summary>
        private ToolboxStack[] previousWindow;
        /// <summary>
        /// Flat pairs of a run index and a lookup list index, two values per record.
        /// </summary>
        private ushort[] uriInstance;

        internal ChainingContextSubstitutionFormat3()
        {
        }

        internal static ChainingContextSubstitutionFormat3 ReadFormat(System.IO.Stream activeManager)
        {
            // All coverage offsets are counted from this position.
            long startPos = activeManager.Position;
            ChainingContextSubstitutionFormat3 chain = new ChainingContextSubstitutionFormat3();
            chain.userDataHandle = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort backtrackGlyphCount = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort[] backtrackCoverageOffset = new ushort[backtrackGlyphCount];
            OtfTable.CheckClient(activeManager, backtrackCoverageOffset, ref chain.isValid);

            chain.lockCache = new ToolboxStack[backtrackGlyphCount];

            ushort inputGlyphCount = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort[] inputCoverageOffset = new ushort[inputGlyphCount];
            OtfTable.CheckClient(activeManager, inputCoverageOffset, ref chain.isValid);

            chain.addressSet = new ToolboxStack[inputGlyphCount];

            ushort lookaheadGlyphCount = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort[] lookaheadCoverageOffset = new ushort[lookaheadGlyphCount];
            OtfTable.CheckClient(activeManager, lookaheadCoverageOffset, ref chain.isValid);

            chain.previousWindow = new ToolboxStack[lookaheadGlyphCount];

            ushort nextLookupCount = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            // Count times 2 is computed as int, so even 65535 records fit, giving 131070 values.
            chain.uriInstance = new ushort[nextLookupCount * 2];
            OtfTable.CheckClient(activeManager, chain.uriInstance, ref chain.isValid);

            // All three offset lists and the records are read before any seek, since each Seek
            // leaves the header.
            for (int i = 0; i < backtrackGlyphCount; i++)
            {
                if (backtrackCoverageOffset[i] > 0)
                {
                    long pos = activeManager.Seek(startPos + backtrackCoverageOffset[i], System.IO.SeekOrigin.Begin);
                    chain.lockCache[i] = ToolboxStack.Read(activeManager);
                }
            }

            for (int i = 0; i < inputGlyphCount; i++)
            {
                if (inputCoverageOffset[i] > 0)
                {
                    long pos = activeManager.Seek(startPos + inputCoverageOffset[i], System.IO.SeekOrigin.Begin);
                    chain.addressSet[i] = ToolboxStack.Read(activeManager);
                }
            }

            for (int i = 0; i < lookaheadGlyphCount; i++)
            {
                if (lookaheadCoverageOffset[i] > 0)
                {
                    long pos = activeManager.Seek(startPos + lookaheadCoverageOffset[i], System.IO.SeekOrigin.Begin);
                    chain.previousWindow[i] = ToolboxStack.Read(activeManager);
                }
            }
            return chain;
        }

        /// <summary>
        /// Scans left to right, replacing each matched run with its rewritten glyphs and copying
        /// other glyphs unchanged.
        /// </summary>
        internal override ushort[] ClearMenu(params ushort[] activeManager)
        {
            List<ushort> values = new List<ushort>(activeManager.Length);

            for (int i = 0; i < activeManager.Length; i++)
            {
                bool isChained = false;
                int k = 0;
                int j;

                // Glyph i+k must pass addressSet[k]; the loop stops at the array end, so k falls
                // short and nothing matches when too few glyphs remain.
                for (j = i; j < activeManager.Length && k < addressSet.Length; j++, k++)
                {
                    if (addressSet[k].SplitEmulator(activeManager[j]) == -1)
                    {
                        break;
                    }
                }

                if (k == addressSet.Length)
                {
                    k = 0;
                    // The backtrack check runs leftwards: lockCache[0] tests glyph i-1 and
                    // lockCache[1] tests glyph i-2.
                    for (j = i - 1; j >= 0 && k < lockCache.Length; j--, k++)
                    {
                        if (lockCache[k].SplitEmulator(activeManager[j]) == -1)
                        {
                            break;
                        }
                    }

                    if (k == lockCache.Length)
                    {
                        k = 0;
                        // The lookahead begins right after the run; i at 2 with three input
                        // positions starts it at 5.
                        for (j = i + addressSet.Length; j < activeManager.Length && k < previousWindow.Length; j++, k++)
                        {
                            if (previousWindow[k].SplitEmulator(activeManager[j]) == -1)
                            {
                                break;
                            }
                        }

                        if (k == previousWindow.Length)
                        {
                            // Execute action
                            ushort[] matched = new ushort[addressSet.Length];
                            System.Array.Copy(activeManager, i, matched, 0, matched.Length);
                            k = 0;
                            // Each record changes at most one glyph of matched.
                            for (; k < uriInstance.Length; k += 2)
                            {
                                ushort cmdIndexInput = uriInstance[k];
                                ushort cmdTemplateTableIndex = uriInstance[k + 1];

                                // Records pointing past the run or past the input are skipped.
                                if (i + cmdIndexInput >= activeManager.Length || cmdIndexInput >= matched.Length)
                                {
                                    continue;
                                }

                                // A missing list, an out-of-range index or an entry that is not a
                                // GsubLookupTable skips the record. The glyph below is read from
                                // activeManager, not from matched, so two records on one position
                                // each start from the original glyph and the later result is kept.
                                System.Collections.IList lookups = RemoveStream.CheckConnection.CopyTextFile;
                                GsubLookupTable lookup = (lookups != null && cmdTemplateTableIndex < lookups.Count) ? lookups[cmdTemplateTableIndex] as GsubLookupTable : null;
                                if (lookup == null)
                                {
                                    continue;
                                }

                                // Get glyph id
                                ushort cmdValue = activeManager[i + cmdIndexInput];

                                // Execute table lookup action
                                cmdValue = (ushort)(lookup.OpenStream(cmdValue));

                                // Store glyph in the matched sequence
                                matched[cmdIndexInput] = cmdValue;
                            }

                            // matched has addressSet.Length entries, which keeps the output length
                            // equal to the input length.
                            values.AddRange(matched);

                            // With the step below and the loop increment, scanning resumes right
                            // after the run: i at 2 with three input positions continues at 5.
                            isChained = true;

                            // Skip all glyphs that are container in the chaining context
                            i = i + addressSet.Length - 1;
                        }
                    }
                }

                if (!isChained)
                {
                    // Not chained
                    values.Add(activeManager[i]);
                }
            }

            return values.ToArray();
        }

        public override string LookupName()
        {
            return "Chaining context lookup - format 3";
        }
    }
}
