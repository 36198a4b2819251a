/*
 * Reads a class-based chained context subtable from a seekable stream and applies its rules to a
 * glyph sequence. ReadFormat takes the stream position as the subtable start and reads the header
 * and the offset array. It then seeks to each offset to load one ToolboxStack, three ControlLayout
 * objects and the nested WindowSerializer rule sets. ClearMenu walks the glyph array left to
 * right. Where a glyph passes propStorePosition and its dataSet class picks a rule set, each
 * rule's input, backtrack and lookahead classes are checked; on the first full match the rule's
 * lookups from the parent table's lookup list rewrite the matched run. Unmatched glyphs are copied
 * through, so the output always has as many glyphs as the input.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ChainingContextSubstitutionFormat2 : ChainingContextSubstitutionSubtable
    {
        /// <summary>
        /// Tested on the current glyph before anything else; loaded from the first offset in the
        /// header.
        /// </summary>
        private ToolboxStack propStorePosition;
        /// <summary>
        /// Gives the classes compared with the backtrack glyphs before the current one; loaded from
        /// the second offset.
        /// </summary>
        private ControlLayout activeCaption;
        /// <summary>
        /// Gives the class of the current glyph, which picks the rule set, and the classes of the
        /// input glyphs after it; loaded from the third offset.
        /// </summary>
        private ControlLayout dataSet;
        /// <summary>
        /// Gives the classes compared with the lookahead glyphs that follow the input run; loaded
        /// from the fourth offset.
        /// </summary>
        private ControlLayout valuesHeader;
        /// <summary>
        /// Rule sets indexed by class value; an entry stays null when its offset is 0, and
        /// ClearMenu treats such a class as having no rules.
        /// </summary>
        private WindowSerializer[][] queryCount;

        internal ChainingContextSubstitutionFormat2()
        {
        }

        internal static ChainingContextSubstitutionFormat2 ReadFormat(System.IO.Stream activeManager)
        {
            // Every offset below is counted from this position, so the stream must stand at the
            // start of the subtable, format field included, when this is called.
            long startPos = activeManager.Position;
            ChainingContextSubstitutionFormat2 chain = new ChainingContextSubstitutionFormat2();
            chain.userDataHandle = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            // The offsets are kept in locals and followed only after the whole header and offset
            // array are read, because each Seek moves the stream away from the header.
            ushort backtrackCoverageOffset = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort inputCoverageOffset = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort lookaheadCoverageOffset = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort nextLookupOffset = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort nextLookupCount = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            // The count sizes the offset array that CheckClient fills; a count of 0 gives an empty
            // array and no rule sets.
            ushort[] chainedOffset = new ushort[nextLookupCount];
            OtfTable.CheckClient(activeManager, chainedOffset, ref chain.isValid);

            // An offset of 0 leaves the matching field null.
            if (backtrackCoverageOffset > 0)
            {
                long pos = activeManager.Seek(startPos + backtrackCoverageOffset, System.IO.SeekOrigin.Begin);
                chain.propStorePosition = ToolboxStack.Read(activeManager);
            }

            if (inputCoverageOffset > 0)
            {
                long pos = activeManager.Seek(startPos + inputCoverageOffset, System.IO.SeekOrigin.Begin);
                chain.activeCaption = ControlLayout.Read(activeManager);
            }

            if (lookaheadCoverageOffset > 0)
            {
                long pos = activeManager.Seek(startPos + lookaheadCoverageOffset, System.IO.SeekOrigin.Begin);
                chain.dataSet = ControlLayout.Read(activeManager);
            }

            if (nextLookupOffset > 0)
            {
                long pos = activeManager.Seek(startPos + nextLookupOffset, System.IO.SeekOrigin.Begin);
                chain.valuesHeader = ControlLayout.Read(activeManager);
            }

            // One slot per rule set offset, so slot i holds the rules for class value i.
            chain.queryCount = new WindowSerializer[nextLookupCount][];
            for (int i = 0; i < nextLookupCount; i++)
            {
                if (chainedOffset[i] != 0)
                {
                    long pos = activeManager.Seek(startPos + chainedOffset[i], System.IO.SeekOrigin.Begin);
                    ushort nextLookup2Count = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
                    ushort[] nextLookup2Offset = new ushort[nextLookup2Count];
                    OtfTable.CheckClient(activeManager, nextLookup2Offset, ref chain.isValid);

                    chain.queryCount[i] = new WindowSerializer[nextLookup2Count];
                    for (int j = 0; j < nextLookup2Count; j++)
                    {
                        // Rule offsets are counted from their rule set, so both offsets are added
                        // to startPos; startPos 100, set offset 40 and rule offset 6 put the rule
                        // at 146.
                        long pos2 = activeManager.Seek(startPos + chainedOffset[i] + nextLookup2Offset[j], System.IO.SeekOrigin.Begin);
                        chain.queryCount[i][j] = WindowSerializer.Read(activeManager);
                    }
                }
            }

            return chain;
        }

        /// <summary>
        /// Scans left to right, replacing each matched run with its rewritten glyphs and copying
        /// every other glyph unchanged.
        /// </summary>
        internal override ushort[] ClearMenu(params ushort[] activeManager)
        {
            // The capacity is the input length, which is also the final output length.
            List<ushort> values = new List<ushort>(activeManager.Length);

            for (int i = 0; i < activeManager.Length; i++)
            {
                bool isChained = false;
                // A -1 result means no rule can start here and the glyph is copied unchanged.
                int indexInput = propStorePosition.SplitEmulator(activeManager[i]);

                if (indexInput != -1)
                {
                    int indexHalfWord = dataSet.TestToolbox(activeManager[i]);

                    // The class must index an existing, non-null rule set; a class past the end of
                    // queryCount counts as no match.
                    if (indexHalfWord != -1 && indexHalfWord < queryCount.Length && queryCount[indexHalfWord] != null)
                    {
                        // Rules are tried in stored order, and the break after a match keeps the
                        // first rule that fits.
                        foreach (WindowSerializer chainedItem in queryCount[indexHalfWord])
                        {
                            int k = 0;

                            // Glyph i+1+k must have dataSet class ExitProject[k]. If the array
                            // ends first, k stays below the length, so a rule longer than the
                            // remaining glyphs never matches and the copy below stays in bounds.
                            for (int j = i + 1; j < activeManager.Length && k < chainedItem.ExitProject.Length; j++, k++)
                            {
                                indexHalfWord = dataSet.TestToolbox(activeManager[j]);

                                if (indexHalfWord != chainedItem.ExitProject[k])
                                {
                                    break;
                                }
                            }

                            if (k == chainedItem.ExitProject.Length)
                            {
                                k = 0;

                                // The backtrack check runs leftwards through activeCaption:
                                // ResolveOptions[0] is compared with glyph i-1, ResolveOptions[1]
                                // with glyph i-2, and so on.
                                for (int j = i - 1; j >= 0 && k < chainedItem.ResolveOptions.Length; j--, k++)
                                {
                                    indexHalfWord = activeCaption.TestToolbox(activeManager[j]);

                                    if (indexHalfWord != chainedItem.ResolveOptions[k])
                                    {
                                        break;
                                    }
                                }

                                if (k == chainedItem.ResolveOptions.Length)
                                {
                                    k = 0;

                                    // The lookahead starts right after the input run; with i at 1
                                    // and two ExitProject values, the first lookahead glyph is at
                                    // index 4.
                                    for (int j = i + chainedItem.ExitProject.Length + 1; j < activeManager.Length && k < chainedItem.CopyServer.Length; j++, k++)
                                    {
                                        indexHalfWord = valuesHeader.TestToolbox(activeManager[j]);

                                        if (indexHalfWord != chainedItem.CopyServer[k])
                                        {
                                            break;
                                        }
                                    }

                                    if (k == chainedItem.CopyServer.Length)
                                    {
                                        // Action execute
                                        ushort[] actionData = chainedItem.DeleteWindow;
                                        // The run holds the current glyph plus one glyph per
                                        // ExitProject value, so record index 0 addresses the
                                        // current glyph.
                                        ushort[] inputGlyphs = new ushort[chainedItem.ExitProject.Length + 1];
                                        Array.Copy(activeManager, i, inputGlyphs, 0, inputGlyphs.Length);

                                        k = 0;
                                        // Records are pairs of a run index and a lookup list
                                        // index. They are applied in stored order to inputGlyphs,
                                        // so a later record on the same position works on the
                                        // result of an earlier one.
                                        for (; k < actionData.Length; k += 2)
                                        {
                                            ushort cmdIndexInput = actionData[k];
                                            ushort cmdTemplateTableIndex = actionData[k + 1];

                                            // Valid run indexes are 0 to ExitProject.Length;
                                            // larger ones are skipped.
                                            if (cmdIndexInput > chainedItem.ExitProject.Length)
                                            {
                                                continue;
                                            }

                                            // The lookup list comes through the parent table that
                                            // ContextSubstitutionSubtable.Read links; a missing
                                            // list, an index past its end or an entry that is not
                                            // a GsubLookupTable skips the record.
                                            System.Collections.IList lookups = RemoveStream.CheckConnection.CopyTextFile;
                                            GsubLookupTable lookup = (lookups != null && cmdTemplateTableIndex < lookups.Count) ? lookups[cmdTemplateTableIndex] as GsubLookupTable : null;
                                            if (lookup == null)
                                            {
                                                continue;
                                            }

                                            // Get glyph id
                                            ushort cmdValue = inputGlyphs[cmdIndexInput];

                                            // Execute table lookup action
                                            cmdValue = (ushort)(lookup.OpenStream(cmdValue));

                                            // Store glyph in the input sequence
                                            inputGlyphs[cmdIndexInput] = cmdValue;
                                        }

                                        // The rewritten run is appended instead of the original
                                        // glyphs, one value per glyph.
                                        values.AddRange(inputGlyphs);

                                        isChained = true;

                                        // Skip all glyphs that are container in the chaining context
                                        i += chainedItem.ExitProject.Length;

                                        // Leaves the rule loop; the outer increment then moves
                                        // past the run, so i at 1 with two ExitProject values
                                        // continues at 4.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Reached whenever no rule matched at this start index.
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
            return "Chaining context lookup - format 2";
        }
    }
}
