/*
 * Parses and applies a class-based chaining rule subtable. A coverage decides whether a glyph can
 * start a match, and three class tables classify the glyphs before, within and after the match.
 * Rule sets are chosen by the class of the first glyph. FormatDeployment reads the header, the
 * optional class tables and, for each nonzero set offset, that set's DialogSerializer rules.
 * IncreaseSymbol walks the input and tries each rule of the selected set in order. For the first
 * full match, it emits one glyph per record, each passed through the lookup named by that record
 * and found through SearchFunction.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
    using System.Collections.Generic;

    internal class ReferenceSet : DriveStack
    {
        private ControlQueue containerHandle;
        /// <summary>
        /// Class table for the glyphs before the match, read from the second header offset.
        /// </summary>
        private PartitionSerializer log;
        /// <summary>
        /// Class table for the first glyph and the rest of the match; it also picks the rule set.
        /// </summary>
        private PartitionSerializer childManager;
        /// <summary>
        /// Class table for the glyphs after the match.
        /// </summary>
        private PartitionSerializer nameSet;
        /// <summary>
        /// Rule sets indexed by class value. A set whose offset is zero stays null.
        /// </summary>
        private DialogSerializer[][] childPath;

        internal ReferenceSet()
        {
        }

        /// <summary>
        /// Expects the stream at the subtable start. All header offsets are added to that position,
        /// and rule offsets are added to their set's position.
        /// </summary>
        internal static ReferenceSet FormatDeployment(System.IO.Stream lastTimer)
        {
            long position = lastTimer.Position;
            ReferenceSet set = new ReferenceSet();
            set.valuesInitialized = OtfTable.ExtractView(lastTimer, ref set.isValid);
            ushort coverageOffset = OtfTable.ExtractView(lastTimer, ref set.isValid);
            ushort backtrackOffset = OtfTable.ExtractView(lastTimer, ref set.isValid);
            ushort inputOffset = OtfTable.ExtractView(lastTimer, ref set.isValid);
            ushort lookaheadOffset = OtfTable.ExtractView(lastTimer, ref set.isValid);
            ushort setCount = OtfTable.ExtractView(lastTimer, ref set.isValid);
            ushort[] destinationArray = new ushort[setCount];
            // The set offsets follow the header directly, so they are read before any seek.
            OtfTable.DeployDomain(lastTimer, destinationArray, ref set.isValid);
            if (coverageOffset > 0)
            {
                lastTimer.Seek(position + coverageOffset, System.IO.SeekOrigin.Begin);
                set.containerHandle = ControlQueue.ExtractToolbox(lastTimer);
            }
            if (backtrackOffset > 0)
            {
                lastTimer.Seek(position + backtrackOffset, System.IO.SeekOrigin.Begin);
                set.log = PartitionSerializer.ExtractToolbox(lastTimer);
            }
            if (inputOffset > 0)
            {
                lastTimer.Seek(position + inputOffset, System.IO.SeekOrigin.Begin);
                set.childManager = PartitionSerializer.ExtractToolbox(lastTimer);
            }
            if (lookaheadOffset > 0)
            {
                lastTimer.Seek(position + lookaheadOffset, System.IO.SeekOrigin.Begin);
                set.nameSet = PartitionSerializer.ExtractToolbox(lastTimer);
            }
            set.childPath = new DialogSerializer[setCount][];
            for (int i = 0; i < setCount; i++)
            {
                if (destinationArray[i] != 0)
                {
                    lastTimer.Seek(position + destinationArray[i], System.IO.SeekOrigin.Begin);
                    ushort ruleCount = OtfTable.ExtractView(lastTimer, ref set.isValid);
                    ushort[] ruleOffsets = new ushort[ruleCount];
                    OtfTable.DeployDomain(lastTimer, ruleOffsets, ref set.isValid);
                    set.childPath[i] = new DialogSerializer[ruleCount];
                    for (int j = 0; j < ruleCount; j++)
                    {
                        // For example, a set at 0x30 with a rule at 0x04 is read at position +
                        // 0x34.
                        lastTimer.Seek(position + destinationArray[i] + ruleOffsets[j], System.IO.SeekOrigin.Begin);
                        set.childPath[i][j] = DialogSerializer.ExtractToolbox(lastTimer);
                    }
                }
            }
            return set;
        }

        /// <summary>
        /// Example: take input [a, b, c] and a rule whose CloseCondition holds b's class, with
        /// records (0, L) and (1, M). The output gets a passed through L, then b passed through M,
        /// and c is handled on the next pass.
        /// </summary>
        internal override ushort[] IncreaseSymbol(params ushort[] lastTimer)
        {
            List<ushort> list = new List<ushort>(lastTimer.Length);
            for (int i = 0; i < lastTimer.Length; i++)
            {
                bool substituted = false;
                // The coverage only gates the glyph; the rule set comes from the glyph's class,
                // not from its coverage index.
                int index = this.containerHandle.DetachCondition(lastTimer[i]);
                if (index != -1)
                {
                    int classValue = this.childManager.ClearActivator(lastTimer[i]);
                    // A class with no set, or one past the set array, leaves the glyph to be
                    // copied.
                    if ((classValue != -1) && (classValue < this.childPath.Length) && (this.childPath[classValue] != null))
                    {
                        foreach (DialogSerializer serializer in this.childPath[classValue])
                        {
                            int matched = 0;
                            int current = i + 1;
                            // Each following glyph is classified with childManager and compared
                            // with CloseCondition in order. The rule fails if the input ends
                            // first.
                            while ((current < lastTimer.Length) && (matched < serializer.CloseCondition.Length))
                            {
                                classValue = this.childManager.ClearActivator(lastTimer[current]);
                                if (classValue != serializer.CloseCondition[matched])
                                {
                                    break;
                                }
                                current++;
                                matched++;
                            }
                            if (matched == serializer.CloseCondition.Length)
                            {
                                matched = 0;
                                current = i - 1;
                                // Backward context uses the log class table, starting at the glyph
                                // before i and moving left.
                                while ((current >= 0) && (matched < serializer.EnableView.Length))
                                {
                                    classValue = this.log.ClearActivator(lastTimer[current]);
                                    if (classValue != serializer.EnableView[matched])
                                    {
                                        break;
                                    }
                                    current--;
                                    matched++;
                                }
                                if (matched == serializer.EnableView.Length)
                                {
                                    matched = 0;
                                    current = (i + serializer.CloseCondition.Length) + 1;
                                    // Forward context uses nameSet and begins right after the
                                    // matched run.
                                    while ((current < lastTimer.Length) && (matched < serializer.QuotePage.Length))
                                    {
                                        classValue = this.nameSet.ClearActivator(lastTimer[current]);
                                        if (classValue != serializer.QuotePage[matched])
                                        {
                                            break;
                                        }
                                        current++;
                                        matched++;
                                    }
                                    if (matched == serializer.QuotePage.Length)
                                    {
                                        ushort[] records = serializer.FindWindow;
                                        // A match outputs only what the records give: one glyph
                                        // per pair, in record order, taken from the matched run at
                                        // the record's index. Pairs whose index lies past the run
                                        // are skipped and a trailing odd value is ignored, so the
                                        // number of glyphs written can differ from the run's
                                        // length.
                                        for (matched = 0; (matched + 1) < records.Length; matched += 2)
                                        {
                                            ushort sequenceIndex = records[matched];
                                            ushort lookupIndex = records[matched + 1];
                                            if (sequenceIndex > serializer.CloseCondition.Length)
                                            {
                                                continue;
                                            }
                                            // Glyphs emitted for indexes above 0 are taken from
                                            // the matched input glyphs in the text.
                                            ushort glyph = (sequenceIndex == 0) ? lastTimer[i] : lastTimer[i + sequenceIndex];
                                            DeviceList lookup = GetLookup(this.SearchFunction.EditCondition.RegisterBuilder, lookupIndex);
                                            // A missing lookup, or one that is not a DeviceList,
                                            // leaves the glyph unchanged.
                                            if (lookup != null)
                                            {
                                                glyph = (ushort) lookup.RebuildNetwork(glyph);
                                            }
                                            list.Add(glyph);
                                        }
                                        substituted = true;
                                        // Together with the loop increment, this skips the whole
                                        // matched run of CloseCondition.Length + 1 glyphs. Only
                                        // the first matching rule is applied.
                                        i += serializer.CloseCondition.Length;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                if (!substituted)
                {
                    list.Add(lastTimer[i]);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Returns null for a null list, an index out of range, or an entry of another type.
        /// </summary>
        private static DeviceList GetLookup(System.Collections.IList lookups, int index)
        {
            if ((lookups == null) || (index < 0) || (index >= lookups.Count))
            {
                return null;
            }
            return lookups[index] as DeviceList;
        }

        public override string ToString()
        {
            return FileAttribute.DisablePackage(0x15e8c);
        }
    }
}
