/*
 * Reads a class-based context subtable and applies its rules to a glyph sequence. ReadFormat loads
 * a ToolboxStack from the first offset, a ControlLayout from the second and the PathTable rules of
 * each class set. In ClearMenu a glyph must pass the ToolboxStack, and then its ControlLayout
 * class picks a rule set. Each rule in that set compares the classes of the following glyphs with
 * its ExitProject values. The first rule that fits has its lookups from the parent table's list
 * applied to the run, and the output length always equals the input length.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ContextSubstitutionFormat2 : ContextSubstitutionSubtable
    {
        /// <summary>
        /// Gate for the current glyph; only whether its result is -1 is used.
        /// </summary>
        private ToolboxStack propStorePosition;
        /// <summary>
        /// Maps glyphs to class values: the current glyph's class picks the rule set, and the
        /// following glyphs' classes are compared with the rule.
        /// </summary>
        private ControlLayout valuesList;
        /// <summary>
        /// Rule sets indexed by class value; an entry is null where its set offset is 0.
        /// </summary>
        private PathTable[][] rootVersion;

        internal ContextSubstitutionFormat2()
        {
        }

        internal static ContextSubstitutionFormat2 ReadFormat(System.IO.Stream activeManager)
        {
            // Offsets are counted from this position.
            long startPos = activeManager.Position;
            ContextSubstitutionFormat2 chain = new ContextSubstitutionFormat2();
            chain.userDataHandle = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            // The first offset leads to propStorePosition's data and the second to valuesList's;
            // both are followed only after the set offset array is read.
            ushort backtrackClassDefOffset = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort inputClassDefOffset = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort nextClassSetCount = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort[] nextClassSetOffset = new ushort[nextClassSetCount];
            OtfTable.CheckClient(activeManager, nextClassSetOffset, ref chain.isValid);

            if (backtrackClassDefOffset > 0)
            {
                long pos = activeManager.Seek(startPos + backtrackClassDefOffset, System.IO.SeekOrigin.Begin);
                chain.propStorePosition = ToolboxStack.Read(activeManager);
            }

            if (inputClassDefOffset > 0)
            {
                long pos = activeManager.Seek(startPos + inputClassDefOffset, System.IO.SeekOrigin.Begin);
                chain.valuesList = ControlLayout.Read(activeManager);
            }

            chain.rootVersion = new PathTable[nextClassSetCount][];
            for (int i = 0; i < nextClassSetCount; i++)
            {
                if (nextClassSetOffset[i] != 0)
                {
                    long pos = activeManager.Seek(startPos + nextClassSetOffset[i], System.IO.SeekOrigin.Begin);
                    ushort chainSubClassSetCount = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
                    ushort[] chainSubClassSetOffset = new ushort[chainSubClassSetCount];
                    OtfTable.CheckClient(activeManager, chainSubClassSetOffset, ref chain.isValid);

                    chain.rootVersion[i] = new PathTable[chainSubClassSetCount];
                    for (int j = 0; j < chainSubClassSetCount; j++)
                    {
                        // Rule offsets are counted from their class set, so both offsets are added
                        // to startPos.
                        long pos2 = activeManager.Seek(startPos + nextClassSetOffset[i] + chainSubClassSetOffset[j], System.IO.SeekOrigin.Begin);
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

                // A -1 result copies the glyph unchanged; any other result is not used further.
                if (indexInput != -1)
                {
                    int indexHalfWord = valuesList.TestToolbox(activeManager[i]);

                    // The class must index an existing, non-null rule set.
                    if (indexHalfWord != -1 && indexHalfWord < rootVersion.Length && rootVersion[indexHalfWord] != null)
                    {
                        foreach (PathTable chainSubRule in rootVersion[indexHalfWord])
                        {
                            int k = 0;

                            // indexHalfWord is reused for each following glyph's class. Glyph
                            // i+1+k must have class ExitProject[k], and running out of glyphs
                            // leaves k short, so the rule fails.
                            for (int j = i + 1; j < activeManager.Length && k < chainSubRule.ExitProject.Length; j++, k++)
                            {
                                indexHalfWord = valuesList.TestToolbox(activeManager[j]);

                                if (indexHalfWord != chainSubRule.ExitProject[k])
                                {
                                    break;
                                }
                            }

                            if (k == chainSubRule.ExitProject.Length)
                            {
                                // Action execute
                                ushort[] actionData = chainSubRule.DeleteWindow;
                                // The run is the current glyph plus the ExitProject glyphs, so
                                // record index 0 rewrites the current glyph.
                                ushort[] inputGlyphs = new ushort[chainSubRule.ExitProject.Length + 1];
                                Array.Copy(activeManager, i, inputGlyphs, 0, inputGlyphs.Length);

                                k = 0;
                                // Records are applied in order to inputGlyphs; indexes above
                                // ExitProject.Length are skipped.
                                for (; k < actionData.Length; k += 2)
                                {
                                    ushort cmdIndexInput = actionData[k];
                                    ushort cmdTemplateTableIndex = actionData[k + 1];

                                    if (cmdIndexInput > chainSubRule.ExitProject.Length)
                                    {
                                        continue;
                                    }

                                    // A missing lookup list, an out-of-range index or an entry
                                    // that is not a GsubLookupTable skips the record.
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

                                // Stops at the first fitting rule; i at 3 with one rule glyph
                                // continues at 5.
                                break;
                            }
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
            return "Context lookup - format 2";
        }
    }
}
