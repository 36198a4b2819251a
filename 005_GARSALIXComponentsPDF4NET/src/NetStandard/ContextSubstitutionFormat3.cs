/*
 * Reads a coverage-based context subtable and applies it to a glyph sequence. ReadFormat reads the
 * input count and the record count, then the coverage offsets and the substitution records, then
 * loads one ToolboxStack per input position. ClearMenu tries each start index in turn and requires
 * every input position to pass its own ToolboxStack. It rewrites a matched run through lookups
 * from the parent table's list and copies every other glyph unchanged.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ContextSubstitutionFormat3 : ContextSubstitutionSubtable
    {
        /// <summary>
        /// One test per input position; an entry is null where its offset is 0.
        /// </summary>
        private ToolboxStack[] firstFilter;
        /// <summary>
        /// Flat pairs of a run index and a lookup list index.
        /// </summary>
        private ushort[] uriInstance;

        internal ContextSubstitutionFormat3()
        {
        }

        internal static ContextSubstitutionFormat3 ReadFormat(System.IO.Stream activeManager)
        {
            long startPos = activeManager.Position;
            ContextSubstitutionFormat3 chain = new ContextSubstitutionFormat3();
            chain.userDataHandle = OtfTable.QuoteComponent(activeManager, ref chain.isValid);

            // Both counts come before the offset array and the records follow the offsets, so the
            // reads run in this order.
            ushort inputGlyphCount = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort nextLookupCount = OtfTable.QuoteComponent(activeManager, ref chain.isValid);
            ushort[] inputCoverageOffset = new ushort[inputGlyphCount];
            OtfTable.CheckClient(activeManager, inputCoverageOffset, ref chain.isValid);

            chain.firstFilter = new ToolboxStack[inputGlyphCount];
            chain.uriInstance = new ushort[nextLookupCount * 2];
            OtfTable.CheckClient(activeManager, chain.uriInstance, ref chain.isValid);

            for (int i = 0; i < inputCoverageOffset.Length; i++)
            {
                if (inputCoverageOffset[i] > 0)
                {
                    long pos = activeManager.Seek(startPos + inputCoverageOffset[i], System.IO.SeekOrigin.Begin);
                    chain.firstFilter[i] = ToolboxStack.Read(activeManager);
                }
            }
            return chain;
        }

        internal override ushort[] ClearMenu(params ushort[] activeManager)
        {
            List<ushort> values = new List<ushort>(activeManager.Length);

            for (int i = 0; i < activeManager.Length; i++)
            {
                bool isChained = false;
                int k = 0;

                // Glyph i+k must pass firstFilter[k]; reaching the end of the array first leaves k
                // short, so nothing matches.
                for (int j = i; j < activeManager.Length && k < firstFilter.Length; j++, k++)
                {
                    if (firstFilter[k].SplitEmulator(activeManager[j]) == -1)
                    {
                        break;
                    }
                }

                if (k == firstFilter.Length)
                {
                    // Execute action
                    ushort[] matched = new ushort[firstFilter.Length];
                    System.Array.Copy(activeManager, i, matched, 0, matched.Length);
                    k = 0;
                    // Records are applied in order to matched, so later ones on one position see
                    // earlier results. Out-of-range indexes are skipped, as are records whose
                    // lookup is missing or is not a GsubLookupTable.
                    for (; k < uriInstance.Length; k += 2)
                    {
                        ushort cmdIndexInput = uriInstance[k];
                        ushort cmdTemplateTableIndex = uriInstance[k + 1];

                        if (i + cmdIndexInput >= activeManager.Length || cmdIndexInput >= matched.Length)
                        {
                            continue;
                        }

                        System.Collections.IList lookups = RemoveStream.CheckConnection.CopyTextFile;
                        GsubLookupTable lookup = (lookups != null && cmdTemplateTableIndex < lookups.Count) ? lookups[cmdTemplateTableIndex] as GsubLookupTable : null;
                        if (lookup == null)
                        {
                            continue;
                        }

                        // Get glyph id
                        ushort cmdValue = matched[cmdIndexInput];

                        // Execute table lookup action
                        cmdValue = (ushort)(lookup.OpenStream(cmdValue));

                        // Store glyph in the matched sequence
                        matched[cmdIndexInput] = cmdValue;
                    }

                    values.AddRange(matched);
                    // Scanning resumes after the run: i at 1 with two positions continues at 3.
                    isChained = true;

                    // Skip all glyphs that are container in the chaining context
                    i = i + firstFilter.Length - 1;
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
            return "Context lookup - format 3";
        }
    }
}
