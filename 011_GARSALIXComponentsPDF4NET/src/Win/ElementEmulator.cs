/*
 * Three parsers and rewriters for subtables that match a run of glyphs and then apply other
 * lookups at positions inside that run. Each reader records its start position, stores the first
 * ushort in lastUrl, and seeks to offsets relative to that start. Each PublishView walks the input
 * left to right, emits a matched run through its pairs of run position and lookup index, skips
 * past the run, and copies unmatched glyphs unchanged. Lookup indices are resolved through
 * FindVector, so FindVector must be set before PublishView runs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ProcessSet : WindowService
    {
        /// <summary>
        /// Coverage for the first glyph of a run; its index selects the array in categorySet.
        /// </summary>
        private StreamInfo sessionSet;

        /// <summary>
        /// Slots stay null where the stored set offset is 0.
        /// </summary>
        private SymbolStream[][] categorySet;

        internal ProcessSet()
        {

        }

        /// <summary>
        /// Expects the stream at the subtable start. A zero coverage offset leaves sessionSet null.
        /// </summary>
        internal static ProcessSet ChangePartition(Stream lastHandler)
        {
            long stubPosition = lastHandler.Position;
            ProcessSet OIFont = new ProcessSet();
            OIFont.lastUrl = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);

            ushort msPosition = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            ushort symbolCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);

            ushort[] msHeader = new ushort[symbolCount];
            OtfTable.PrintComponent(lastHandler, msHeader, ref OIFont.isValid);

            if (msPosition > 0)
            {
                long position = lastHandler.Seek(stubPosition + msPosition, SeekOrigin.Begin);
                OIFont.sessionSet = StreamInfo.SortDevice(lastHandler);
            }

            OIFont.categorySet = new SymbolStream[symbolCount][];

            for (int idx = 0; idx < symbolCount; idx++)
            {
                // A zero offset marks an absent set, which is skipped and leaves that slot null.
                if (msHeader[idx] != 0)
                {
                    long position = lastHandler.Seek(stubPosition + msHeader[idx], SeekOrigin.Begin);
                    ushort sequenceCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
                    ushort[] sequenceHeader = new ushort[sequenceCount];
                    OtfTable.PrintComponent(lastHandler, sequenceHeader, ref OIFont.isValid);

                    OIFont.categorySet[idx] = new SymbolStream[sequenceCount];
                    for (int innerIdx = 0; innerIdx < sequenceCount; innerIdx++)
                    {
                        lastHandler.Seek(stubPosition + msHeader[idx] + sequenceHeader[innerIdx], SeekOrigin.Begin);
                        OIFont.categorySet[idx][innerIdx] = SymbolStream.SortDevice(lastHandler);
                    }
                }
            }

            return OIFont;
        }

        /// <summary>
        /// Example: input A, B, C with A covered and a rule with ToggleDrive B and pairs (0, L1),
        /// (1, L2). It emits A mapped through lookup L1 and B mapped through L2, then copies C.
        /// </summary>
        internal override ushort[] PublishView(params ushort[] lastHandler)
        {
            List<ushort> result = new List<ushort>(lastHandler.Length);
            for (int idx = 0; idx < lastHandler.Length; idx++)
            {
                bool findIt = false;
                int sequenceIdx = sessionSet.EditLine(lastHandler[idx]);
                // An index beyond categorySet is treated as not covered.
                if (sequenceIdx != -1 && sequenceIdx < categorySet.Length)
                {

                    // Rules are tried in stored order, and the first full match wins.
                    foreach (SymbolStream item in categorySet[sequenceIdx])
                    {

                        int innerIdx = 0;
                        // ToggleDrive holds the glyphs after the first one, so matching starts at
                        // the next input position.
                        for (int index = idx + 1; index < lastHandler.Length && innerIdx < item.ToggleDrive.Length; index++, innerIdx++)
                        {
                            if (lastHandler[index] != item.ToggleDrive[innerIdx])
                            {
                                break;
                            }
                        }

                        if (innerIdx == item.ToggleDrive.Length)
                        {
                            ushort[] posTranslatorCollection = item.IncreaseAction;
                            innerIdx = 0;

                            // Pairs are read two at a time: run position, then lookup index.
                            for (; innerIdx < posTranslatorCollection.Length; innerIdx += 2)
                            {
                                ushort streamsGlyph = posTranslatorCollection[innerIdx];
                                ushort sessionsGlyph = posTranslatorCollection[innerIdx + 1];

                                // A position past the run is skipped rather than read out of
                                // range.
                                if (streamsGlyph > item.ToggleDrive.Length)
                                {
                                    continue;
                                }

                                // Position 0 names the input glyph itself. Position n names
                                // ToggleDrive entry n minus one, which equals the matched input
                                // glyph.
                                ushort replaceGlyph = streamsGlyph == 0 ? lastHandler[idx] : item.ToggleDrive[streamsGlyph - 1];

                                AssistantScope symbolTable = FindVector;
                                // The lookup index selects an entry of
                                // FindVector.RegisterNetwork.AllocateSolution. The entry is cast
                                // to TextFileLayout, and its EnableClient maps the glyph through
                                // that lookup's subtables.
                                TextFileLayout lineMap = ((TextFileLayout)(symbolTable.RegisterNetwork).AllocateSolution[sessionsGlyph]);
                                replaceGlyph = (ushort)lineMap.EnableClient(replaceGlyph);

                                // For a matched run, only glyphs named by a pair are added, in
                                // pair order.
                                result.Add(replaceGlyph);
                            }
                            findIt = true;
                            // Together with the loop increment, this moves past every matched
                            // glyph.
                            idx = idx + item.ToggleDrive.Length;
                            break;
                        }
                    }
                }

                // Uncovered glyphs, and covered glyphs with no matching rule, pass through
                // unchanged.
                if (!findIt)
                    result.Add(lastHandler[idx]);
            }

            return result.ToArray();
        }

        public override string ToString()
        {
            // Returns a string from TreeNodeStack, keyed by a fixed number.
            return TreeNodeStack.SortEmulator(90466);
        }

    }

    internal class OutlineScope : WindowService
    {
        private StreamInfo sessionSet;

        /// <summary>
        /// Maps glyphs to class values. Both the choice of set and the follower match use these
        /// classes.
        /// </summary>
        private DatabaseAttribute categoryHeader;

        private SymbolStream[][] categorySet;

        internal OutlineScope()
        {

        }

        /// <summary>
        /// Reads format, coverage offset, class offset and set count, then all set offsets, before
        /// any seek.
        /// </summary>
        internal static OutlineScope DeployAspect(Stream lastHandler)
        {
            long stubPosition = lastHandler.Position;
            OutlineScope OIFont = new OutlineScope();

            OIFont.lastUrl = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            ushort msPosition = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            ushort ccPosition = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            ushort symbolCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);

            ushort[] sequenceHeader = new ushort[symbolCount];
            OtfTable.PrintComponent(lastHandler, sequenceHeader, ref OIFont.isValid);

            if (msPosition > 0)
            {
                lastHandler.Seek(stubPosition + msPosition, SeekOrigin.Begin);
                OIFont.sessionSet = StreamInfo.SortDevice(lastHandler);
            }

            // A zero class offset leaves categoryHeader null.
            if (ccPosition > 0)
            {
                long position = lastHandler.Seek(stubPosition + ccPosition, SeekOrigin.Begin);
                OIFont.categoryHeader = DatabaseAttribute.SortDevice(lastHandler);
            }

            OIFont.categorySet = new SymbolStream[symbolCount][];

            for (int idx = 0; idx < symbolCount; idx++)
            {
                if (sequenceHeader[idx] != 0)
                {
                    // Item offsets are relative to their set, so both offsets are added to the
                    // subtable start.
                    lastHandler.Seek(stubPosition + sequenceHeader[idx], SeekOrigin.Begin);
                    ushort itemCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
                    ushort[] itemHeader = new ushort[itemCount];
                    OtfTable.PrintComponent(lastHandler, itemHeader, ref OIFont.isValid);
                    OIFont.categorySet[idx] = new SymbolStream[itemCount];
                    for (int innerIdx = 0; innerIdx < itemCount; innerIdx++)
                    {
                        lastHandler.Seek(stubPosition + sequenceHeader[idx] + itemHeader[innerIdx], SeekOrigin.Begin);
                        OIFont.categorySet[idx][innerIdx] = SymbolStream.SortDevice(lastHandler);
                    }
                }
            }

            return OIFont;
        }

        internal override ushort[] PublishView(params ushort[] lastHandler)
        {
            List<ushort> result = new List<ushort>(lastHandler.Length);
            for (int idx = 0; idx < lastHandler.Length; idx++)
            {
                bool findIt = false;
                int sequenceIdx = sessionSet.EditLine(lastHandler[idx]);
                // Coverage only gates the rule. The set is chosen below by the glyph's class, not
                // by its coverage index.
                if (sequenceIdx != -1 && sequenceIdx < categorySet.Length)
                {
                    int seqIdx = categoryHeader.GenerateCommand(lastHandler[idx]);
                    // A null set, left by a zero offset, means there is no rule for that class.
                    if (seqIdx != -1 && seqIdx < categorySet.Length && categorySet[seqIdx] != null)
                    {
                        foreach (SymbolStream item in categorySet[seqIdx])
                        {
                            int innerIdx = 0;
                            for (int index = idx + 1; index < lastHandler.Length && innerIdx < item.ToggleDrive.Length; index++, innerIdx++)
                            {
                                seqIdx = categoryHeader.GenerateCommand(lastHandler[index]);
                                // Here ToggleDrive holds class values, so each follower's class is
                                // compared, not the glyph itself.
                                if (seqIdx != item.ToggleDrive[innerIdx])
                                {
                                    break;
                                }
                            }

                            if (innerIdx == item.ToggleDrive.Length)
                            {
                                ushort[] posTranslatorCollection = item.IncreaseAction;
                                innerIdx = 0;

                                for (; innerIdx < posTranslatorCollection.Length; innerIdx += 2)
                                {
                                    ushort streamsGlyph = posTranslatorCollection[innerIdx];
                                    ushort sessionsGlyph = posTranslatorCollection[innerIdx + 1];

                                    if (streamsGlyph > item.ToggleDrive.Length)
                                    {
                                        continue;
                                    }

                                    // Reads the input glyph at the run position directly, because
                                    // ToggleDrive holds classes rather than glyphs. Example: idx 4
                                    // with position 2 reads input glyph 6.
                                    ushort replaceGlyph = lastHandler[idx + streamsGlyph];
                                    AssistantScope symbolTable = FindVector;
                                    TextFileLayout lineMap = ((TextFileLayout)(symbolTable.RegisterNetwork).AllocateSolution[sessionsGlyph]);
                                    replaceGlyph = (ushort)lineMap.EnableClient(replaceGlyph);

                                    result.Add(replaceGlyph);
                                }
                                findIt = true;
                                // Together with the loop increment, this skips the whole matched
                                // run.
                                idx = idx + item.ToggleDrive.Length;
                                break;
                            }
                        }
                    }
                }

                if (!findIt)
                    result.Add(lastHandler[idx]);
            }

            return result.ToArray();
        }
        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(90517);
        }

    }

    internal class EditorTree : WindowService
    {
        /// <summary>
        /// One coverage per run position; position n of the run must be covered by entry n.
        /// </summary>
        private StreamInfo[] currentVariable;

        /// <summary>
        /// Pairs of run position and lookup index.
        /// </summary>
        private ushort[] activeLock;

        internal EditorTree()
        {

        }

        /// <summary>
        /// Reads format, coverage count and pair count, then the coverage offsets, then the pairs,
        /// and only then seeks to each coverage.
        /// </summary>
        internal static EditorTree JoinStub(Stream lastHandler)
        {

            long stubPosition = lastHandler.Position;

            EditorTree OIFont = new EditorTree();

            OIFont.lastUrl = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            ushort totalCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            ushort catCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);

            ushort[] displayTotal = new ushort[totalCount];
            OtfTable.PrintComponent(lastHandler, displayTotal, ref OIFont.isValid);
            OIFont.currentVariable = new StreamInfo[totalCount];

            OIFont.activeLock = new ushort[catCount * 2];
            OtfTable.PrintComponent(lastHandler, OIFont.activeLock, ref OIFont.isValid);

            for (int idx = 0; idx < displayTotal.Length; idx++)
            {
                // A zero offset leaves a null coverage in that slot.
                if (displayTotal[idx] > 0)
                {
                    long position = lastHandler.Seek(stubPosition + displayTotal[idx], SeekOrigin.Begin);
                    OIFont.currentVariable[idx] = StreamInfo.SortDevice(lastHandler);
                }
            }

            return OIFont;
        }

        internal override ushort[] PublishView(params ushort[] lastHandler)
        {

            List<ushort> result = new List<ushort>(lastHandler.Length);
            for (int idx = 0; idx < lastHandler.Length; idx++)
            {
                bool findIt = false;

                int totalIdx = 0;
                // Tests a run of currentVariable.Length glyphs starting at idx. A run cut short by
                // the end of the input fails.
                for (int index = idx; index < lastHandler.Length && totalIdx < currentVariable.Length; index++, totalIdx++)
                {
                    if (currentVariable[totalIdx].EditLine(lastHandler[index]) == -1)
                    {
                        break;
                    }
                }

                // With no coverages nothing can match, so every glyph is copied.
                if (currentVariable.Length > 0 && totalIdx == currentVariable.Length)
                {
                    totalIdx = 0;
                    for (; totalIdx < activeLock.Length; totalIdx += 2)
                    {
                        ushort displayTotals = activeLock[totalIdx];
                        ushort displayTotalss = activeLock[totalIdx + 1];

                        // Pairs whose position falls past the end of the input are skipped.
                        if (idx + displayTotals >= lastHandler.Length)
                        {
                            continue;
                        }

                        ushort replaceGlyph = lastHandler[idx + displayTotals];
                        // Resolves the lookup index through FindVector in the same way as the
                        // other two rewriters.
                        replaceGlyph = (ushort)(FindVector.RegisterNetwork.AllocateSolution[displayTotalss] as TextFileLayout).EnableClient(replaceGlyph);

                        result.Add(replaceGlyph);
                    }
                    findIt = true;
                    // Minus one because the loop increment adds the last step. Example: idx 2 with
                    // three coverages resumes at 5.
                    idx = (idx + currentVariable.Length) - 1;
                }

                if (!findIt)
                {
                    result.Add(lastHandler[idx]);
                }
            }
            return result.ToArray();
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(90568);
        }

    }
}
