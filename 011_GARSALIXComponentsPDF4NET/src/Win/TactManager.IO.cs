/*
 * Reads records that rewrite a sequence of ushort values (glyph ids, per the comments) and applies
 * them. OutlineAttribute loads a StreamInfo and a table of rows, and its PublishView swaps each
 * value found in the StreamInfo for the matching row. LineSite.SortDevice peeks a format value and
 * dispatches to AssistantSettings for 1, WindowResolver for 2 or ImageEventArgs for 3. It then
 * attaches the AssistantScope it was given, because the rule-based PublishView overrides reach
 * nested TextFileLayout entries through FindVector.RegisterNetwork.AllocateSolution.
 * AssistantSettings matches rules on raw values and WindowResolver on class numbers from
 * DatabaseAttribute tables. Both check the current value, then the values after it, before it and
 * beyond the matched run, before emitting replacements.
 */
using System.Collections.Generic;
using IO = System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Maps single values to replacement sequences: sessionSet gives a row index for a value, and
    /// activeVersion holds the sequence for each row.
    /// </summary>
    internal class OutlineAttribute : ControlManager
    {
        #region Field

        private ushort lastUrl;
        private ushort activeVariable;
        private StreamInfo sessionSet;
        private ushort[][] activeVersion;


        #endregion

        #region Property

        internal ushort PublishDockingPane
        {
            get { return lastUrl; }
            set { lastUrl = value; }
        }


        internal ushort SelectAddin
        {
            get { return activeVariable; }
            set { activeVariable = value; }
        }


        internal StreamInfo CopyDisk
        {
            get { return sessionSet; }
            set { sessionSet = value; }
        }

        internal ushort[][] AttachDatabase
        {
            get { return activeVersion; }
            set { activeVersion = value; }
        }

        #endregion

        #region Method

        /// <summary>
        /// Reads the row offsets from the header first, then seeks to each part. Every offset
        /// counts from startPosition. After return the stream sits wherever the last row ended, so
        /// callers cannot rely on its position.
        /// </summary>
        internal static OutlineAttribute SortDevice(IO.Stream lastHandler)
        {
            long startPosition = lastHandler.Position;
            OutlineAttribute tsqlTable = new OutlineAttribute();

            tsqlTable.lastUrl = OtfTable.LoadResource(lastHandler, ref tsqlTable.isValid);
            tsqlTable.activeVariable = OtfTable.LoadResource(lastHandler, ref tsqlTable.isValid);
            // The row count both sizes the offset array handed to PrintComponent and later sizes
            // activeVersion.
            ushort countRows = OtfTable.LoadResource(lastHandler, ref tsqlTable.isValid);
            ushort[] rowOffsets = new ushort[countRows];
            OtfTable.PrintComponent(lastHandler, rowOffsets, ref tsqlTable.isValid);

            // read table data
            if (tsqlTable.activeVariable > 0)
            {
                lastHandler.Seek(startPosition + tsqlTable.activeVariable, IO.SeekOrigin.Begin);
                tsqlTable.sessionSet = StreamInfo.SortDevice(lastHandler);
            }

            // Each row starts with its own count, followed by that many values. A count of 0 gives
            // an empty row.
            tsqlTable.activeVersion = new ushort[countRows][];
            for (int i = 0; i < countRows; i++)
            {
                lastHandler.Seek(startPosition + rowOffsets[i], IO.SeekOrigin.Begin);
                ushort countColumns = OtfTable.LoadResource(lastHandler, ref tsqlTable.isValid);
                tsqlTable.activeVersion[i] = new ushort[countColumns];
                OtfTable.PrintComponent(lastHandler, tsqlTable.activeVersion[i], ref tsqlTable.isValid);
            }

            return tsqlTable;
        }

        /// <summary>
        /// Replaces each input value that sessionSet maps to an index with the whole row at that
        /// index, so one value can become several values or none. For example, input [3,8], with 8
        /// mapped to 0 and activeVersion[0] = [4,5], gives [3,4,5].
        /// </summary>
        internal override ushort[] PublishView(params ushort[] lastHandler)
        {
            List<ushort> result = new List<ushort>(lastHandler.Length);
            // Without a sessionSet the very same input array is returned unchanged.
            if (this.sessionSet != null)
            {
                for (int i = 0; i < lastHandler.Length; i++)
                {
                    int index = this.sessionSet.EditLine(lastHandler[i]);
                    // An index outside the rows, including -1 for a value sessionSet does not map,
                    // keeps the original value.
                    if (index >= 0 && index < this.activeVersion.Length)
                    {
                        result.AddRange(this.activeVersion[index]);
                    }
                    else
                    {
                        result.Add(lastHandler[i]);
                    }
                }
                lastHandler = result.ToArray();
            }

            return lastHandler;
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(91321);
        }

        #endregion
    }

    /// <summary>
    /// Base type for the rule records. It keeps the format value and the AssistantScope that the
    /// rule-based PublishView overrides use to reach nested lookups.
    /// </summary>
    internal class LineSite : ControlManager
    {
        #region Field

        protected ushort lastUrl;
        private AssistantScope currentNames;


        #endregion

        #region Property

        internal ushort PublishDockingPane
        {
            get { return lastUrl; }
            set { lastUrl = value; }
        }

        internal AssistantScope FindVector
        {
            get { return currentNames; }
            set { currentNames = value; }
        }

        #endregion

        #region Method

        /// <summary>
        /// Dispatches on the peeked format value. For any other value, or a failed read, it returns
        /// null and managerMap is not attached.
        /// </summary>
        internal static LineSite SortDevice(IO.Stream lastHandler, AssistantScope managerMap)
        {
            long startPosition = lastHandler.Position;
            LineSite tsqlSelect = null;


            bool valid = true;
            ushort type = OtfTable.LoadResource(lastHandler, ref valid);
            if (valid)
            {
                // Rewinds over the format value so the subtype reader's startPosition is the
                // record start that its offsets count from.
                long current = lastHandler.Seek(-2, IO.SeekOrigin.Current);
                switch (type)
                {
                    case 1:
                        tsqlSelect = AssistantSettings.ChangePartition(lastHandler);
                        break;
                    case 2:
                        tsqlSelect = WindowResolver.DeployAspect(lastHandler);
                        break;
                    case 3:
                        tsqlSelect = ImageEventArgs.JoinStub(lastHandler);
                        break;
                }
            }
            if (tsqlSelect != null)
            {
                // Set only after the subtype is built, because the readers do not receive the
                // scope. Any PublishView that uses FindVector depends on this assignment.
                tsqlSelect.currentNames = managerMap;
            }
            return tsqlSelect;
        }

        /// <summary>
        /// LineSite itself rewrites nothing. AssistantSettings and WindowResolver override this.
        /// </summary>
        internal override ushort[] PublishView(params ushort[] lastHandler)
        {
            return null;
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(90183);
        }
        #endregion
    }

    /// <summary>
    /// Rule sets keyed by the value itself: containerCount[k] holds the rules tried for a value
    /// that sessionSet maps to index k.
    /// </summary>
    internal class AssistantSettings : LineSite
    {
        #region Field
        private StreamInfo sessionSet;
        private BookmarkStream[][] containerCount;

        #endregion

        #region Method

        /// <summary>
        /// Reads two levels of offsets. Rule-set offsets count from startPosition, and each rule's
        /// offset counts from its rule set's start, which is why the two are added when seeking.
        /// </summary>
        internal static AssistantSettings ChangePartition(IO.Stream lastHandler)
        {
            long startPosition = lastHandler.Position;
            AssistantSettings tsqlSelect1 = new AssistantSettings();

            tsqlSelect1.lastUrl = OtfTable.LoadResource(lastHandler, ref tsqlSelect1.isValid);
            ushort tsqlSelect1Id = OtfTable.LoadResource(lastHandler, ref tsqlSelect1.isValid);
            ushort countExpressions = OtfTable.LoadResource(lastHandler, ref tsqlSelect1.isValid);
            ushort[] expressionOffsets = new ushort[countExpressions];
            OtfTable.PrintComponent(lastHandler, expressionOffsets, ref tsqlSelect1.isValid);

            if (tsqlSelect1Id > 0)
            {
                lastHandler.Seek(startPosition + tsqlSelect1Id, IO.SeekOrigin.Begin);
                tsqlSelect1.sessionSet = StreamInfo.SortDevice(lastHandler);
            }

            // read expressions
            tsqlSelect1.containerCount = new BookmarkStream[countExpressions][];
            for (int i = 0; i < countExpressions; i++)
            {
                // A zero rule-set offset leaves that slot of containerCount null.
                if (expressionOffsets[i] != 0)
                {
                    lastHandler.Seek(startPosition + expressionOffsets[i], IO.SeekOrigin.Begin);
                    ushort countSubInfos = OtfTable.LoadResource(lastHandler, ref tsqlSelect1.isValid);
                    ushort[] subInfoOffsets = new ushort[countSubInfos];
                    OtfTable.PrintComponent(lastHandler, subInfoOffsets, ref tsqlSelect1.isValid);
                    tsqlSelect1.containerCount[i] = new BookmarkStream[countSubInfos];
                    for (int j = 0; j < countSubInfos; j++)
                    {
                        lastHandler.Seek(startPosition + expressionOffsets[i] + subInfoOffsets[j], IO.SeekOrigin.Begin);
                        tsqlSelect1.containerCount[i][j] = BookmarkStream.SortDevice(lastHandler);
                    }
                }
            }

            return tsqlSelect1;
        }

        /// <summary>
        /// Walks the input and, at each position, tries the rule set selected by sessionSet. The
        /// first rule whose input, preceding and trailing parts all match emits its replacements,
        /// and the whole matched run is skipped. Positions with no match are copied through.
        /// </summary>
        internal override ushort[] PublishView(params ushort[] lastHandler)
        {
            List<ushort> result = new List<ushort>(lastHandler.Length);
            for (int i = 0; i < lastHandler.Length; i++)
            {
                bool b = false;

                // EditLine returns -1 for a value sessionSet does not contain. Such values skip
                // the rules.
                int index = this.sessionSet.EditLine(lastHandler[i]);
                if (index != -1)
                {
                    if (index < this.containerCount.Length)
                    {
                        // Rules are tried in stored order, and the break after a match means only
                        // the first full match is applied.
                        foreach (BookmarkStream info in this.containerCount[index])
                        {
                            int m = 0, n = i + 1;
                            // ToggleDrive lists the values that must follow position i. If the
                            // input ends first, m stays short and the rule fails.
                            for (; n < lastHandler.Length && m < info.ToggleDrive.Length; n++, m++)
                            {
                                if (lastHandler[n] != info.ToggleDrive[m])
                                {
                                    break;
                                }
                            }
                            if (m == info.ToggleDrive.Length)
                            {
                                m = 0;
                                // ChangePackage is compared walking backwards from i-1, so its
                                // first entry must equal the value just before i, its second the
                                // value before that, and so on.
                                n = i - 1;
                                while (n >= 0 && m < info.ChangePackage.Length)
                                {
                                    if (lastHandler[n] != info.ChangePackage[m])
                                    {
                                        break;
                                    }
                                    n--;
                                    m++;
                                }
                                if (m == info.ChangePackage.Length)
                                {
                                    m = 0;
                                    // Trailing values start right after the matched run, at i +
                                    // ToggleDrive.Length + 1. For example, input [5,7,9,11] at i=1
                                    // with ToggleDrive [9], ChangePackage [7... wait] is checked
                                    // as follows: ToggleDrive [9] matches index 2, ChangePackage
                                    // [5] matches index 0, and ExitMenu [11] matches index 3.
                                    n = i + info.ToggleDrive.Length + 1;
                                    for (; n < lastHandler.Length && m < info.ExitMenu.Length; n++, m++)
                                    {
                                        if (lastHandler[n] != info.ExitMenu[m])
                                        {
                                            break;
                                        }
                                    }
                                    if (m == info.ExitMenu.Length)
                                    {
                                        // IncreaseAction is read as pairs of (position in run,
                                        // lookup index). A trailing unpaired entry is ignored.
                                        // Each pair adds exactly one value to the result, so the
                                        // output for a matched run holds one value per pair.
                                        ushort[] replaceOffsets = info.IncreaseAction;
                                        for (m = 0; m + 1 < replaceOffsets.Length; m += 2)
                                        {
                                            ushort subInfoIndex = replaceOffsets[m];
                                            ushort replaceLanguageId = replaceOffsets[m + 1];
                                            // Position 0 is the value at i itself, and positions 1
                                            // to ToggleDrive.Length are the matched followers.
                                            // Anything higher is skipped.
                                            if (subInfoIndex > info.ToggleDrive.Length)
                                            {
                                                continue;
                                            }

                                            // replace the glyph id with subsitution
                                            ushort gid_new = subInfoIndex == 0 ? lastHandler[i] : info.ToggleDrive[subInfoIndex - 1];
                                            // The gid_new above equals lastHandler[i +
                                            // subInfoIndex], because the run has just matched
                                            // ToggleDrive. It is passed through EnableClient only
                                            // if the lookup index passes IsLookupIndex and the
                                            // entry is a TextFileLayout; otherwise it is added
                                            // unchanged.
                                            TextFileLayout lookup = null;
                                            if (IsLookupIndex(this.FindVector.RegisterNetwork.AllocateSolution, replaceLanguageId))
                                            {
                                                lookup = this.FindVector.RegisterNetwork.AllocateSolution[replaceLanguageId] as TextFileLayout;
                                            }
                                            if (lookup != null)
                                            {
                                                gid_new = (ushort)(lookup.EnableClient(gid_new));
                                            }
                                            result.Add(gid_new);
                                        }

                                        b = true;
                                        // Skips the matched followers. Together with the loop's
                                        // own i++, a match at i=1 with a two-value ToggleDrive
                                        // resumes at i=4.
                                        i += info.ToggleDrive.Length;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Positions not consumed by a rule are copied to the result unchanged.
                if (!b)
                {
                    result.Add(lastHandler[i]);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Bounds guard used before indexing AllocateSolution. It returns true when the object is
        /// not an IList, since its count cannot be checked, or when index is below Count.
        /// </summary>
        private static bool IsLookupIndex(object lookups, int index)
        {
            System.Collections.IList list = lookups as System.Collections.IList;
            return list == null || index < list.Count;
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(90230);
        }
        #endregion
    }

    /// <summary>
    /// Rule sets keyed by class: addressLength assigns classes to the current and following values,
    /// timerToken to preceding values, and currentPropStore to trailing values.
    /// </summary>
    internal class WindowResolver : LineSite
    {
        #region Field

        private StreamInfo sessionSet;

        private DatabaseAttribute timerToken;
        private DatabaseAttribute addressLength;
        private DatabaseAttribute currentPropStore;
        private ControlResolver[][] keywordsLength;

        #endregion

        #region Method

        /// <summary>
        /// Reads the header and four optional offsets, all counting from startPosition. A zero
        /// offset leaves the matching class table or sessionSet null.
        /// </summary>
        internal static WindowResolver DeployAspect(IO.Stream lastHandler)
        {
            long startPosition = lastHandler.Position;
            WindowResolver tsqlSelect3 = new WindowResolver();

            tsqlSelect3.lastUrl = OtfTable.LoadResource(lastHandler, ref tsqlSelect3.isValid);
            ushort tsqlSelect3Id = OtfTable.LoadResource(lastHandler, ref tsqlSelect3.isValid);
            ushort backtrackClassOffset = OtfTable.LoadResource(lastHandler, ref tsqlSelect3.isValid);
            ushort inputClassOffset = OtfTable.LoadResource(lastHandler, ref tsqlSelect3.isValid);
            ushort lookAheadClassOffset = OtfTable.LoadResource(lastHandler, ref tsqlSelect3.isValid);
            ushort count = OtfTable.LoadResource(lastHandler, ref tsqlSelect3.isValid);
            ushort[] ruleOffsets = new ushort[count];
            OtfTable.PrintComponent(lastHandler, ruleOffsets, ref tsqlSelect3.isValid);

            if (tsqlSelect3Id > 0)
            {
                lastHandler.Seek(startPosition + tsqlSelect3Id, IO.SeekOrigin.Begin);
                tsqlSelect3.sessionSet = StreamInfo.SortDevice(lastHandler);
            }
            if (backtrackClassOffset > 0)
            {
                lastHandler.Seek(startPosition + backtrackClassOffset, IO.SeekOrigin.Begin);
                tsqlSelect3.timerToken = DatabaseAttribute.SortDevice(lastHandler);
            }
            if (inputClassOffset > 0)
            {
                lastHandler.Seek(startPosition + inputClassOffset, IO.SeekOrigin.Begin);
                tsqlSelect3.addressLength = DatabaseAttribute.SortDevice(lastHandler);
            }
            if (lookAheadClassOffset > 0)
            {
                lastHandler.Seek(startPosition + lookAheadClassOffset, IO.SeekOrigin.Begin);
                tsqlSelect3.currentPropStore = DatabaseAttribute.SortDevice(lastHandler);
            }


            // Each rule set is a count of rule offsets. Each rule's offset counts from its rule
            // set's start, and a zero rule-set offset leaves that slot null.
            tsqlSelect3.keywordsLength = new ControlResolver[count][];
            for (int i = 0; i < count; i++)
            {
                if (ruleOffsets[i] != 0)
                {
                    lastHandler.Seek(startPosition + ruleOffsets[i], IO.SeekOrigin.Begin);
                    ushort countCols = OtfTable.LoadResource(lastHandler, ref tsqlSelect3.isValid);
                    ushort[] colOffsets = new ushort[countCols];
                    OtfTable.PrintComponent(lastHandler, colOffsets, ref tsqlSelect3.isValid);
                    tsqlSelect3.keywordsLength[i] = new ControlResolver[countCols];

                    for (int j = 0; j < countCols; j++)
                    {
                        lastHandler.Seek(startPosition + ruleOffsets[i] + colOffsets[j], IO.SeekOrigin.Begin);
                        tsqlSelect3.keywordsLength[i][j] = ControlResolver.SortDevice(lastHandler);
                    }
                }
            }

            return tsqlSelect3;
        }

        /// <summary>
        /// Works like AssistantSettings.PublishView, except that rules compare class numbers from
        /// the three DatabaseAttribute tables instead of raw values. The rule set is chosen by the
        /// class of the current value, not by its sessionSet index.
        /// </summary>
        internal override ushort[] PublishView(params ushort[] lastHandler)
        {
            List<ushort> result = new List<ushort>(lastHandler.Length);
            for (int i = 0; i < lastHandler.Length; i++)
            {
                bool b = false;
                // sessionSet decides only whether the value takes part at all. The rule set is
                // then picked by addressLength's class for that value.
                int index = this.sessionSet.EditLine(lastHandler[i]);
                if (index != -1)
                {
                    if (index >= 0)
                    {
                        int tableIndex = this.addressLength.GenerateCommand(lastHandler[i]);
                        if (tableIndex != -1)
                        {
                            if (tableIndex < this.keywordsLength.Length)
                            {
                                foreach (ControlResolver info in this.keywordsLength[tableIndex])
                                {
                                    int m = 0, n = i + 1;
                                    for (; n < lastHandler.Length && m < info.ToggleDrive.Length; n++, m++)
                                    {
                                        // Following values are checked through the same input
                                        // class table. tableIndex is reused here, which is
                                        // harmless because the rule set was already chosen.
                                        tableIndex = this.addressLength.GenerateCommand(lastHandler[n]);
                                        if (tableIndex != info.ToggleDrive[m])
                                        {
                                            break;
                                        }
                                    }
                                    if (m == info.ToggleDrive.Length)
                                    {
                                        m = 0;
                                        n = i - 1;
                                        while (n >= 0 && m < info.ChangePackage.Length)
                                        {
                                            // Preceding values are classed by timerToken and
                                            // compared walking backwards from i-1, so
                                            // ChangePackage lists the nearest preceding class
                                            // first.
                                            tableIndex = this.timerToken.GenerateCommand(lastHandler[n]);
                                            if (tableIndex != info.ChangePackage[m])
                                            {
                                                break;
                                            }
                                            n--;
                                            m++;
                                        }
                                        if (m == info.ChangePackage.Length)
                                        {
                                            m = 0;
                                            n = i + info.ToggleDrive.Length + 1;
                                            for (; n < lastHandler.Length && m < info.ExitMenu.Length; n++, m++)
                                            {
                                                // Trailing values, starting just past the matched
                                                // run, are classed by currentPropStore.
                                                tableIndex = this.currentPropStore.GenerateCommand(lastHandler[n]);
                                                if (tableIndex != info.ExitMenu[m])
                                                {
                                                    break;
                                                }
                                            }
                                            if (m == info.ExitMenu.Length)
                                            {
                                                ushort[] replaceOffsets = info.IncreaseAction;
                                                for (m = 0; m + 1 < replaceOffsets.Length; m += 2)
                                                {
                                                    ushort subInfoIndex = replaceOffsets[m];
                                                    ushort replaceLanguageId = replaceOffsets[m + 1];
                                                    if (subInfoIndex > info.ToggleDrive.Length)
                                                    {
                                                        continue;
                                                    }

                                                    // replace the glyph id with subsitution
                                                    ushort gid_new = lastHandler[i + subInfoIndex];
                                                    // gid_new above is read straight from the input.
                                                    // Because the run matched, i + subInfoIndex stays
                                                    // within the matched values whenever subInfoIndex ≤
                                                    // ToggleDrive.Length.
                                                    TextFileLayout lookup = null;
                                                    if (IsLookupIndex(this.FindVector.RegisterNetwork.AllocateSolution, replaceLanguageId))
                                                    {
                                                        lookup = this.FindVector.RegisterNetwork.AllocateSolution[replaceLanguageId] as TextFileLayout;
                                                    }
                                                    if (lookup != null)
                                                    {
                                                        gid_new = (ushort)(lookup.EnableClient(gid_new));
                                                    }
                                                    result.Add(gid_new);
                                                }

                                                b = true;
                                                // Skips the matched followers so they are not
                                                // processed again. The loop's i++ then moves past
                                                // the run.
                                                i += info.ToggleDrive.Length;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (!b)
                {
                    result.Add(lastHandler[i]);
                }
            }

            return result.ToArray();
        }

        private static bool IsLookupIndex(object lookups, int index)
        {
            System.Collections.IList list = lookups as System.Collections.IList;
            return list == null || index < list.Count;
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(90299);
        }
        #endregion
    }
}
