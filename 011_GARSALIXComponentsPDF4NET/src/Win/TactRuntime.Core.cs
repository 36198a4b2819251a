/*
 * Reads paired-value records in two layouts chosen by a leading format value.
 * MenuItemConverter.SortDevice peeks that value, rewinds, and calls AssistantTable.ChangePartition
 * for 1 or AssistantResolver.DeployAspect for 2. Both store a shared header in the protected base
 * fields and pass rootOutput and timerHandle on to SelectionQueue.SortDevice as presence flags.
 * AssistantTable reaches its SelectionQueue lists through per-set offsets, while AssistantResolver
 * reads a dense grid laid out right after its header and locates two DatabaseAttribute tables by
 * offset.
 */
using IO = System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class MenuItemConverter : MenuList
    {
        #region Field

        protected ushort lastUrl;
        protected ushort rootOutput;
        protected ushort timerHandle;
        protected StreamInfo sessionSet;

        #endregion

        #region Property

        internal ushort PublishDockingPane
        {
            get { return lastUrl; }
            set { lastUrl = value; }
        }

        #endregion

        #region Method

        /// <summary>
        /// Returns null when the format read fails or the value is neither 1 nor 2.
        /// </summary>
        internal static MenuItemConverter SortDevice(IO.Stream lastHandler)
        {
            long startPosition = lastHandler.Position;
            MenuItemConverter tsqlObject = null;

            bool valid = true;
            ushort type = OtfTable.LoadResource(lastHandler, ref valid);
            if (valid)
            {
                // Rewinds over the format value so the subtype reader records the record start as
                // startPosition and reads the format into lastUrl.
                long current = lastHandler.Seek(-2, IO.SeekOrigin.Current);
                switch (type)
                {
                    case 1:
                        tsqlObject = AssistantTable.ChangePartition(lastHandler);
                        break;
                    case 2:
                        tsqlObject = AssistantResolver.DeployAspect(lastHandler);
                        break;
                }
            }
            return tsqlObject;
        }

        #endregion
    }

    /// <summary>
    /// Format 1 of the pair adjustment: for each first glyph, a list of pair records reached
    /// through the array of per-set offsets that follows the header.
    /// </summary>
    internal class AssistantTable : MenuItemConverter
    {
        #region Field

        /// <summary>
        /// syncObjectCache[i] holds the records of set i, in stored order.
        /// </summary>
        private SelectionQueue[][] syncObjectCache;

        #endregion

        #region Method

        internal static AssistantTable ChangePartition(IO.Stream lastHandler)
        {
            long startPosition = lastHandler.Position;
            AssistantTable tsqlObject1 = new AssistantTable();

            tsqlObject1.lastUrl = OtfTable.LoadResource(lastHandler, ref tsqlObject1.isValid);
            ushort coverageOffset = OtfTable.LoadResource(lastHandler, ref tsqlObject1.isValid);
            tsqlObject1.rootOutput = OtfTable.LoadResource(lastHandler, ref tsqlObject1.isValid);
            tsqlObject1.timerHandle = OtfTable.LoadResource(lastHandler, ref tsqlObject1.isValid);
            // The header is followed by one offset per set, each relative to the start of this
            // subtable.
            ushort setCount = OtfTable.LoadResource(lastHandler, ref tsqlObject1.isValid);
            ushort[] setOffsets = new ushort[setCount];
            for (int i = 0; i < setCount; i++)
            {
                setOffsets[i] = OtfTable.LoadResource(lastHandler, ref tsqlObject1.isValid);
            }

            tsqlObject1.syncObjectCache = new SelectionQueue[setCount][];
            for (int i = 0; i < setCount; i++)
            {
                // Each set begins with its own record count. The records follow immediately after
                // it, with no further offsets.
                lastHandler.Seek(startPosition + setOffsets[i], IO.SeekOrigin.Begin);
                ushort recordCount = OtfTable.LoadResource(lastHandler, ref tsqlObject1.isValid);
                tsqlObject1.syncObjectCache[i] = new SelectionQueue[recordCount];
                for (int j = 0; j < recordCount; j++)
                {
                    // Passing true means every record here starts with an extra ushort. rootOutput
                    // and timerHandle decide, by being nonzero, whether each record carries its
                    // two DatabaseType parts.
                    tsqlObject1.syncObjectCache[i][j] = SelectionQueue.SortDevice(lastHandler, true, tsqlObject1.rootOutput, tsqlObject1.timerHandle);
                }
            }

            // The coverage table is read last, after the pair sets.
            if (coverageOffset > 0)
            {
                lastHandler.Seek(startPosition + coverageOffset, IO.SeekOrigin.Begin);
                tsqlObject1.sessionSet = StreamInfo.SortDevice(lastHandler);
            }

            return tsqlObject1;
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(91045);
        }

        #endregion
    }

    /// <summary>
    /// Records indexed by a pair of classes. rootId and previousSyncObject are the two class
    /// tables, and lastPropStore[a][b] holds the record for classes a and b.
    /// </summary>
    internal class AssistantResolver : MenuItemConverter
    {
        #region Field

        private DatabaseAttribute rootId;
        private DatabaseAttribute previousSyncObject;
        private SelectionQueue[][] lastPropStore;

        #endregion

        #region Method

        /// <summary>
        /// The record grid sits right after the eight header values and is read sequentially in
        /// row-major order with no offsets. For example, with 2 first classes and 3 second classes,
        /// six records are read, and the fourth becomes lastPropStore[1][0].
        /// </summary>
        internal static AssistantResolver DeployAspect(IO.Stream lastHandler)
        {
            long startPosition = lastHandler.Position;
            AssistantResolver tsqlObject2 = new AssistantResolver();

            tsqlObject2.lastUrl = OtfTable.LoadResource(lastHandler, ref tsqlObject2.isValid);
            ushort coverageOffset = OtfTable.LoadResource(lastHandler, ref tsqlObject2.isValid);
            tsqlObject2.rootOutput = OtfTable.LoadResource(lastHandler, ref tsqlObject2.isValid);
            tsqlObject2.timerHandle = OtfTable.LoadResource(lastHandler, ref tsqlObject2.isValid);
            ushort firstClassDefOffset = OtfTable.LoadResource(lastHandler, ref tsqlObject2.isValid);
            ushort secondClassDefOffset = OtfTable.LoadResource(lastHandler, ref tsqlObject2.isValid);
            ushort firstClassCount = OtfTable.LoadResource(lastHandler, ref tsqlObject2.isValid);
            ushort secondClassCount = OtfTable.LoadResource(lastHandler, ref tsqlObject2.isValid);

            tsqlObject2.lastPropStore = new SelectionQueue[firstClassCount][];
            for (int i = 0; i < firstClassCount; i++)
            {
                tsqlObject2.lastPropStore[i] = new SelectionQueue[secondClassCount];
                for (int j = 0; j < secondClassCount; j++)
                {
                    // Passing false means no leading ushort per record, unlike the records in
                    // AssistantTable.
                    tsqlObject2.lastPropStore[i][j] = SelectionQueue.SortDevice(lastHandler, false, tsqlObject2.rootOutput, tsqlObject2.timerHandle);
                }
            }

            // The coverage and class tables are read only after the grid, since the grid's
            // position is implied by the header rather than given by an offset.
            if (coverageOffset > 0)
            {
                lastHandler.Seek(startPosition + coverageOffset, IO.SeekOrigin.Begin);
                tsqlObject2.sessionSet = StreamInfo.SortDevice(lastHandler);
            }
            if (firstClassDefOffset > 0)
            {
                lastHandler.Seek(startPosition + firstClassDefOffset, IO.SeekOrigin.Begin);
                tsqlObject2.rootId = DatabaseAttribute.SortDevice(lastHandler);
            }
            if (secondClassDefOffset > 0)
            {
                lastHandler.Seek(startPosition + secondClassDefOffset, IO.SeekOrigin.Begin);
                tsqlObject2.previousSyncObject = DatabaseAttribute.SortDevice(lastHandler);
            }

            return tsqlObject2;
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(91112);
        }

        #endregion
    }
}
