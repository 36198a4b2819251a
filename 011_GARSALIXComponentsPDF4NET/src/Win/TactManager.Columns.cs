/*
 * Reads a family of binary records from a stream into objects. Builder.SortDevice peeks a leading
 * ushort, steps back over it, and hands the stream to PaneContext.ChangePartition for value 1 or
 * MenuItemToken.DeployAspect for value 2. Both read a shared header into Builder's protected
 * fields and, when the offset they read is nonzero, jump relative to their own start to load a
 * StreamInfo. DatabaseType is the common leaf record read by those two readers and by
 * SelectionQueue, whose shape is set by flags its caller passes in. Every reader passes the
 * object's isValid field by reference through the OtfTable read helpers.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Holds one record whose shape is decided by the caller's arguments rather than by anything in
    /// the stream, so the caller must pass the same flags that describe how the data was laid out.
    /// </summary>
    internal class SelectionQueue : OtfTable
    {
        #region Field

        private ushort deployClient;
        private DatabaseType lastLine;
        private DatabaseType messageSet;

        #endregion

        #region Method

        /// <summary>
        /// Reads in a fixed order: an optional ushort when managerMap is true, then a DatabaseType
        /// when messageCount is nonzero, then another when managerPosition is nonzero. Any nonzero
        /// value counts. For example, managerMap false, messageCount 4 and managerPosition 0 reads
        /// one DatabaseType into lastLine and leaves deployClient 0 and messageSet null.
        /// </summary>
        internal static SelectionQueue SortDevice(Stream lastHandler, bool managerMap, ushort messageCount, ushort managerPosition)
        {
            SelectionQueue tsqlRow = new SelectionQueue();

            if (managerMap)
            {
                tsqlRow.deployClient = LoadResource(lastHandler, ref tsqlRow.isValid);
            }

            if (messageCount != 0)
            {
                tsqlRow.lastLine = DatabaseType.SortDevice(lastHandler);
            }

            if (managerPosition != 0)
            {
                tsqlRow.messageSet = DatabaseType.SortDevice(lastHandler);
            }

            return tsqlRow;
        }

        #endregion
    }

    internal class Builder : MenuList
    {
        #region Field

        protected ushort lastUrl;
        protected ushort valuesDisposed;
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
        /// Returns null when the leading read fails or when the value is neither 1 nor 2. In both
        /// of those cases the stream has already moved.
        /// </summary>
        internal static Builder SortDevice(Stream lastHandler)
        {
            long startPosition = lastHandler.Position;
            Builder tsqlMessage = null;

            bool valid = true;
            ushort type = OtfTable.LoadResource(lastHandler, ref valid);
            if (valid)
            {
                // Steps back over the ushort just read, so the chosen reader starts at the
                // record's first byte and captures that position as startPosition. Without this
                // step every offset it follows would land two bytes late, and its first field,
                // lastUrl, would miss the format value.
                long current = lastHandler.Seek(-2, SeekOrigin.Current);
                switch (type)
                {
                    case 1:
                        tsqlMessage = PaneContext.ChangePartition(lastHandler);
                        break;
                    case 2:
                        tsqlMessage = MenuItemToken.DeployAspect(lastHandler);
                        break;
                }
            }
            return tsqlMessage;
        }

        #endregion
    }

    internal class PaneContext : Builder
    {
        #region Field

        private DatabaseType namesToken;

        #endregion

        #region Method

        /// <summary>
        /// Reads the format, an offset, valuesDisposed and one DatabaseType back to back, then
        /// follows the offset. The offset counts from the byte the stream was on at entry.
        /// </summary>
        internal static PaneContext ChangePartition(Stream lastHandler)
        {
            long startPosition = lastHandler.Position;
            PaneContext tsqlMessage1 = new PaneContext();

            tsqlMessage1.lastUrl = OtfTable.LoadResource(lastHandler, ref tsqlMessage1.isValid);
            ushort tsqlMessage1Id = OtfTable.LoadResource(lastHandler, ref tsqlMessage1.isValid);
            tsqlMessage1.valuesDisposed = OtfTable.LoadResource(lastHandler, ref tsqlMessage1.isValid);
            tsqlMessage1.namesToken = DatabaseType.SortDevice(lastHandler);

            // A zero offset means there is no StreamInfo to read, so sessionSet stays null and the
            // stream stays just after the DatabaseType.
            if (tsqlMessage1Id > 0)
            {
                lastHandler.Seek(startPosition + tsqlMessage1Id, SeekOrigin.Begin);
                tsqlMessage1.sessionSet = StreamInfo.SortDevice(lastHandler);
            }

            return tsqlMessage1;
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(91179);
        }

        #endregion
    }

    internal class MenuItemToken : Builder
    {
        #region Field

        private DatabaseType[] userDataToken;

        #endregion

        #region Method

        /// <summary>
        /// Uses the same header as PaneContext, followed by a count and that many DatabaseType
        /// records read back to back. A count of 0 gives an empty array, not null.
        /// </summary>
        internal static MenuItemToken DeployAspect(Stream lastHandler)
        {
            long startPosition = lastHandler.Position;
            MenuItemToken tsqlMessage2 = new MenuItemToken();

            tsqlMessage2.lastUrl = OtfTable.LoadResource(lastHandler, ref tsqlMessage2.isValid);
            ushort tsqlMessage2Id = OtfTable.LoadResource(lastHandler, ref tsqlMessage2.isValid);
            tsqlMessage2.valuesDisposed = OtfTable.LoadResource(lastHandler, ref tsqlMessage2.isValid);
            ushort count = OtfTable.LoadResource(lastHandler, ref tsqlMessage2.isValid);
            tsqlMessage2.userDataToken = new DatabaseType[count];
            for (int i = 0; i < count; i++)
            {
                tsqlMessage2.userDataToken[i] = DatabaseType.SortDevice(lastHandler);
            }

            if (tsqlMessage2Id > 0)
            {
                lastHandler.Seek(startPosition + tsqlMessage2Id, SeekOrigin.Begin);
                tsqlMessage2.sessionSet = StreamInfo.SortDevice(lastHandler);
            }

            return tsqlMessage2;
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(91250);
        }

        #endregion
    }

    internal class DatabaseType : OtfTable
    {
        #region Field

        private short captionHeader;
        private short sessionCollection;
        private short reasonEnabled;
        private short activeWrapper;

        #endregion

        #region Method

        /// <summary>
        /// Consumes eight values in order, so records stored consecutively line up one after
        /// another. Only the first four, which are signed, are kept in fields.
        /// </summary>
        internal static DatabaseType SortDevice(Stream lastHandler)
        {
            DatabaseType tsqlColumn = new DatabaseType();

            tsqlColumn.captionHeader = SplitClient(lastHandler, ref tsqlColumn.isValid);
            tsqlColumn.sessionCollection = SplitClient(lastHandler, ref tsqlColumn.isValid);
            tsqlColumn.reasonEnabled = SplitClient(lastHandler, ref tsqlColumn.isValid);
            tsqlColumn.activeWrapper = SplitClient(lastHandler, ref tsqlColumn.isValid);
            ushort type = LoadResource(lastHandler, ref tsqlColumn.isValid);
            ushort length = LoadResource(lastHandler, ref tsqlColumn.isValid);
            ushort style = LoadResource(lastHandler, ref tsqlColumn.isValid);
            ushort color = LoadResource(lastHandler, ref tsqlColumn.isValid);

            return tsqlColumn;
        }

        #endregion
    }
}
