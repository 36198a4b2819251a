/*
 * Reads a glyph-based context subtable and applies its rules to a glyph sequence. ReadFormat loads
 * one ToolboxStack and, for each rule set offset, a list of PathTable rules, all at offsets
 * counted from the subtable start. ClearMenu uses the SplitEmulator result for the current glyph
 * to pick a rule set. It compares the following glyph values directly with each rule's ExitProject
 * values, and on the first match applies the rule's lookups from the parent table's list to the
 * run. The output has exactly as many glyphs as the input.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ContextSubstitutionFormat1 : ContextSubstitutionSubtable
    {
        /// <summary>
        /// Tested on the current glyph; its result indexes rootVersion.
        /// </summary>
        private ToolboxStack propStorePosition;
        /// <summary>
        /// Rule sets indexed by that result; an entry is null where its set offset is 0.
        /// </summary>
        private PathTable[][] rootVersion;

        internal ContextSubstitutionFormat1()
        {
        }

        internal static ContextSubstitutionFormat1 ReadFormat(System.IO.Stream activeManager)
        {
            // Offsets are counted from this position.
            long startPos = activeManager.Position;
            ContextSubstitutionFormat1 chain = new ContextSubstitutionFormat1();
            chain.userDataHandle = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort coverageOffset = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort ruleSetCount = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            // The offset array is filled before any seek, because each Seek leaves the header.
            ushort[] ruleSetOffset = new ushort[ruleSetCount];
            OtfTable.CheckClient(activeManager, ruleSetOffset, ref chain.isValid);

            if (coverageOffset > 0)
            {
                long pos = activeManager.Seek(startPos + coverageOffset, System.IO.SeekOrigin.Begin);
                chain.propStorePosition = ToolboxStack.Read(activeManager);
            }

            chain.rootVersion = new PathTable[ruleSetCount][];
            for (int i = 0; i < ruleSetCount; i++)
            {
                if (ruleSetOffset[i] != 0)
                {
                    long pos = activeManager.Seek(startPos + ruleSetOffset[i], System.IO.SeekOrigin.Begin);
                    ushort chainSubRuleCount = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
                    ushort[] chainSubRuleOffset = new ushort[chainSubRuleCount];
                    OtfTable.CheckClient(activeManager, chainSubRuleOffset, ref chain.isValid);

                    chain.rootVersion[i] = new PathTable[chainSubRuleCount];
                    for (int j = 0; j < chainSubRuleCount; j++)
                    {
                        // Rule offsets are counted from their rule set, so startPos plus set
                        // offset plus rule offset gives the absolute position.
                        long pos2 = activeManager.Seek(startPos + ruleSetOffset[i] + chainSubRuleOffset[j], System.IO.SeekOrigin.Begin);
                        chain.rootVersion[i][j] = PathTable.Read(activeManager);
                    }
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
                int indexInput = propStorePosition.SplitEmulator(activeManager[i]);

                // A -1 result, a result past the last set or a null set means no rule applies at
                // this glyph.
                if (indexInput != -1 && indexInput < rootVersion.Length && rootVersion[indexInput] != null)
                {
                    foreach (PathTable chainSubRule in rootVersion[indexInput])
                    {
                        int k = 0;

                        // Glyph values are compared as they are, with no class mapping; too few
                        // remaining glyphs leave k short, so the rule fails.
                        for (int j = i + 1; j < activeManager.Length && k < chainSubRule.ExitProject.Length; j++, k++)
                        {
                            if (activeManager[j] != chainSubRule.ExitProject[k])
                            {
                                break;
                            }
                        }

                        if (k == chainSubRule.ExitProject.Length)
                        {
                            ushort[] actionData = chainSubRule.DeleteWindow;
                            // The run is the current glyph plus the ExitProject glyphs, so record
                            // index 0 addresses the current glyph.
                            ushort[] inputGlyphs = new ushort[chainSubRule.ExitProject.Length + 1];
                            System.Array.Copy(activeManager, i, inputGlyphs, 0, inputGlyphs.Length);

                            k = 0;
                            // Records are applied in order to inputGlyphs, so later ones see
                            // earlier results; an index above ExitProject.Length is skipped.
                            for (; k < actionData.Length; k += 2)
                            {
                                ushort cmdIndexInput = actionData[k];
                                ushort cmdTemplateTableIndex = actionData[k + 1];

                                if (cmdIndexInput > chainSubRule.ExitProject.Length)
                                {
                                    continue;
                                }

                                // A missing lookup list, an out-of-range index or an entry that is
                                // not a GsubLookupTable skips the record.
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

                            values.AddRange(inputGlyphs);

                            isChained = true;

                            // Skip all glyphs that are container in the chaining context
                            i += chainSubRule.ExitProject.Length;

                            // The first matching rule wins; the outer increment then moves past
                            // the run, so i at 0 with two rule glyphs continues at 3.
                            break;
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
            return "Context lookup - format 1";
        }
    }
}
