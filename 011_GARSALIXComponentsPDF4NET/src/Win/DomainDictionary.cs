/*
 * Parses a subtable that maps a coverage index to a list of rules, and applies those rules to a
 * glyph array. ClearQueue reads the header and the coverage, then follows nested offsets to build
 * one OptionsManager per rule. IncreaseSymbol walks the input and uses the coverage to pick a rule
 * list for each glyph. It applies the first rule whose following, backward and forward sequences
 * all match literally. In a matched rule, each pair of FindWindow records rewrites one position of
 * the run through a lookup reached via SearchFunction, which DriveStack.ExtractToolbox sets after
 * parsing.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
    using System.Collections.Generic;

    internal class DomainDictionary : DriveStack
    {
        /// <summary>
        /// Coverage read in ClearQueue. IncreaseSymbol treats -1 from DetachCondition as no match;
        /// any other value indexes syncObjectAvailable.
        /// </summary>
        private ControlQueue containerHandle;
        /// <summary>
        /// One rule array per set offset. An entry stays null when its set offset is zero, and
        /// IncreaseSymbol checks for that.
        /// </summary>
        private OptionsManager[][] syncObjectAvailable;

        internal DomainDictionary()
        {
        }

        /// <summary>
        /// Expects the stream at the start of the subtable, because every offset is added to that
        /// position. On return the stream is wherever the last nested read ended.
        /// </summary>
        internal static DomainDictionary ClearQueue(System.IO.Stream lastTimer)
        {
            long position = lastTimer.Position;
            DomainDictionary dictionary = new DomainDictionary();
            dictionary.valuesInitialized = OtfTable.ExtractView(lastTimer, ref dictionary.isValid);
            ushort coverageOffset = OtfTable.ExtractView(lastTimer, ref dictionary.isValid);
            ushort setCount = OtfTable.ExtractView(lastTimer, ref dictionary.isValid);
            // The set offsets follow the header directly, so they are read before any seek moves
            // the stream.
            ushort[] destinationArray = new ushort[setCount];
            OtfTable.DeployDomain(lastTimer, destinationArray, ref dictionary.isValid);
            // A zero coverage offset leaves containerHandle null.
            if (coverageOffset > 0)
            {
                lastTimer.Seek(position + coverageOffset, System.IO.SeekOrigin.Begin);
                dictionary.containerHandle = ControlQueue.ExtractToolbox(lastTimer);
            }
            dictionary.syncObjectAvailable = new OptionsManager[setCount][];
            for (int i = 0; i < setCount; i++)
            {
                if (destinationArray[i] != 0)
                {
                    lastTimer.Seek(position + destinationArray[i], System.IO.SeekOrigin.Begin);
                    ushort ruleCount = OtfTable.ExtractView(lastTimer, ref dictionary.isValid);
                    ushort[] ruleOffsets = new ushort[ruleCount];
                    OtfTable.DeployDomain(lastTimer, ruleOffsets, ref dictionary.isValid);
                    dictionary.syncObjectAvailable[i] = new OptionsManager[ruleCount];
                    for (int j = 0; j < ruleCount; j++)
                    {
                        // Rule offsets are relative to their set, not to the subtable, so both
                        // offsets are added. For example, a set at 0x20 with a rule at 0x06 is
                        // read at position + 0x26.
                        lastTimer.Seek(position + destinationArray[i] + ruleOffsets[j], System.IO.SeekOrigin.Begin);
                        dictionary.syncObjectAvailable[i][j] = OptionsManager.ExtractToolbox(lastTimer);
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Example: take input [a, b, c] and a rule for a whose CloseCondition is [b] and whose
        /// other two arrays are empty. b matches, so the run [a, b] is copied and its records may
        /// rewrite a or b. i then advances by one, and the loop's own increment moves on to c.
        /// </summary>
        internal override ushort[] IncreaseSymbol(params ushort[] lastTimer)
        {
            List<ushort> list = new List<ushort>(lastTimer.Length);
            for (int i = 0; i < lastTimer.Length; i++)
            {
                bool substituted = false;
                // A glyph outside the coverage, an index past the rule lists, or a null list means
                // the glyph is copied unchanged.
                int index = this.containerHandle.DetachCondition(lastTimer[i]);
                if ((index != -1) && (index < this.syncObjectAvailable.Length) && (this.syncObjectAvailable[index] != null))
                {
                    foreach (OptionsManager manager in this.syncObjectAvailable[index])
                    {
                        int matched = 0;
                        int current = i + 1;
                        // CloseCondition is compared with the glyphs right after position i. If
                        // the input ends first, matched stays short and the rule fails.
                        while ((current < lastTimer.Length) && (matched < manager.CloseCondition.Length))
                        {
                            if (lastTimer[current] != manager.CloseCondition[matched])
                            {
                                break;
                            }
                            current++;
                            matched++;
                        }
                        if (matched == manager.CloseCondition.Length)
                        {
                            matched = 0;
                            current = i - 1;
                            // EnableView is compared backwards, starting at the glyph just before
                            // i.
                            while ((current >= 0) && (matched < manager.EnableView.Length))
                            {
                                if (lastTimer[current] != manager.EnableView[matched])
                                {
                                    break;
                                }
                                current--;
                                matched++;
                            }
                            if (matched == manager.EnableView.Length)
                            {
                                matched = 0;
                                // QuotePage is compared with the glyphs right after the matched
                                // run.
                                current = (i + manager.CloseCondition.Length) + 1;
                                while ((current < lastTimer.Length) && (matched < manager.QuotePage.Length))
                                {
                                    if (lastTimer[current] != manager.QuotePage[matched])
                                    {
                                        break;
                                    }
                                    current++;
                                    matched++;
                                }
                                if (matched == manager.QuotePage.Length)
                                {
                                    ushort[] records = manager.FindWindow;
                                    ushort[] run = new ushort[manager.CloseCondition.Length + 1];
                                    // The run is the glyph at i plus the CloseCondition glyphs.
                                    // The match checks above ensure all of them lie inside the
                                    // input.
                                    System.Array.Copy(lastTimer, i, run, 0, run.Length);
                                    // Records are read as pairs of run index and lookup index. A
                                    // trailing odd value is ignored, and a run index above
                                    // CloseCondition.Length is skipped.
                                    for (matched = 0; (matched + 1) < records.Length; matched += 2)
                                    {
                                        ushort sequenceIndex = records[matched];
                                        ushort lookupIndex = records[matched + 1];
                                        if (sequenceIndex > manager.CloseCondition.Length)
                                        {
                                            continue;
                                        }
                                        ushort glyph = run[sequenceIndex];
                                        DeviceList lookup = GetLookup(this.SearchFunction.EditCondition.RegisterBuilder, lookupIndex);
                                        // A missing lookup, or one that is not a DeviceList,
                                        // leaves the glyph as it was.
                                        if (lookup != null)
                                        {
                                            glyph = (ushort) lookup.RebuildNetwork(glyph);
                                        }
                                        run[sequenceIndex] = glyph;
                                    }
                                    list.AddRange(run);
                                    substituted = true;
                                    i += manager.CloseCondition.Length;
                                    // Only the first matching rule in the list is applied.
                                    break;
                                }
                            }
                        }
                    }
                }
                // Glyphs without a match are copied; a matched run is emitted glyph for glyph, so the
                // output has the input's length.
                if (!substituted)
                {
                    list.Add(lastTimer[i]);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Returns null for a null list, an index out of range, or an entry that is not a
        /// DeviceList, so callers only need a null check.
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
            return FileAttribute.DisablePackage(0x15e47);
        }
    }
}
