/*
 * Parses a family of OpenType-style tables from a Stream and locates a glyph's bitmap data through
 * them. For each table, a static ExtractToolbox reads fields in file order and builds an object,
 * and nested entries are read by calling the child type's own ExtractToolbox. Most parsers share
 * one pattern: when a positive length is given, IsValid records whether that many bytes remain
 * from the current position, and isValid is then passed by ref into every primitive read. At
 * lookup time, ServerScope.ListPlugin walks its ranges down to a MemoryEditor subtable to get an
 * offset and an image format. NetworkProvider.FormatContext then uses that offset to pull the
 * bytes out of its buffered copy of the data table.
 */
using System.IO;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    #region EBLC table (Embedded Bitmap Location Table)
    internal class ViewInvoker : OtfTable
    {
        /// <summary>
        /// The four ushort fields are filled in declaration order by ExtractToolbox; categoryList
        /// also sets how many BuilderAttribute entries follow.
        /// </summary>
        private ushort lastTimer;
        private ushort reasonCount;
        private ushort sessionList;
        private ushort categoryList;
        /// <summary>
        /// Holds exactly categoryList entries once ExtractToolbox has run; it stays null on an
        /// instance built by the constructor alone.
        /// </summary>
        private BuilderAttribute[] handlerAvailable;

        #region Constructor
        internal ViewInvoker()
        {
            this.tag = OtfTableTag.Avar;
        }
        #endregion

        #region Properties
        internal ushort ReplaceAddin
        {
            get
            {
                return this.lastTimer;
            }
            set
            {
                this.lastTimer = value;
            }
        }

        internal ushort ResolveAssembly
        {
            get
            {
                return this.reasonCount;
            }
            set
            {
                this.reasonCount = value;
            }
        }

        internal ushort GenerateControl
        {
            get
            {
                return this.sessionList;
            }
            set
            {
                this.sessionList = value;
            }
        }

        internal ushort DeployServer
        {
            get
            {
                return this.categoryList;
            }
            set
            {
                this.categoryList = value;
            }
        }

        internal BuilderAttribute[] ReplaceTemplate
        {
            get
            {
                return this.handlerAvailable;
            }
            set
            {
                this.handlerAvailable = value;
            }
        }

        #endregion

        #region Methods

        #region Parse table
        /// <summary>
        /// Reads four values, then categoryList BuilderAttribute records laid out back to back from
        /// the current position. For example, a categoryList of 3 reads three records in sequence.
        /// Each child is given a length of 0, so only this table's overall bound sets IsValid.
        /// </summary>
        internal static ViewInvoker ExtractToolbox(Stream lastTimer, uint reasonCount)
        {
            ViewInvoker ClassMapper = new ViewInvoker();

            // A zero length skips the bounds check and leaves IsValid at whatever the base
            // constructor set.
            if (reasonCount > 0)
            {
                ClassMapper.IsValid = lastTimer.Position + reasonCount <= lastTimer.Length;
            }

            ClassMapper.lastTimer = ExtractView(lastTimer, ref ClassMapper.isValid);

            ClassMapper.reasonCount = ExtractView(lastTimer, ref ClassMapper.isValid);

            ClassMapper.sessionList = ExtractView(lastTimer, ref ClassMapper.isValid);

            ClassMapper.categoryList = ExtractView(lastTimer, ref ClassMapper.isValid);

            // Allocated before the loop so a zero count yields an empty array rather than null.
            ClassMapper.handlerAvailable = new BuilderAttribute[ClassMapper.categoryList];

            for (int sortSet = 0; sortSet < ClassMapper.categoryList; sortSet++)
            {
                ClassMapper.handlerAvailable[sortSet] = BuilderAttribute.ExtractToolbox(lastTimer, 0);
            }

            return ClassMapper;
        }
        #endregion

        #endregion
    }
    #endregion

    #region BitmapSize Table
    internal class BuilderAttribute : OtfTable
    {
        private ushort currentData;
        private ConfigEventArgs[] lastFilter;

        #region Constructor
        internal BuilderAttribute()
        {
        }
        #endregion

        #region Properties
        internal ushort OrderControl
        {
            get
            {
                return this.currentData;
            }
            set
            {
                this.currentData = value;
            }
        }

        internal ConfigEventArgs[] UpdateToolbox
        {
            get
            {
                return this.lastFilter;
            }
            set
            {
                this.lastFilter = value;
            }
        }

        #endregion

        #region Methods

        #region Parse Table
        /// <summary>
        /// Reads a count into currentData, then that many ConfigEventArgs pairs in sequence. For a
        /// count of 2, two pairs are read, each made of two DisconnectToolbar values.
        /// </summary>
        internal static BuilderAttribute ExtractToolbox(Stream lastTimer, int reasonCount)
        {
            BuilderAttribute ClassMapper = new BuilderAttribute();

            if (reasonCount > 0)
            {
                ClassMapper.IsValid = lastTimer.Position + reasonCount <= lastTimer.Length;
            }

            ClassMapper.currentData = ExtractView(lastTimer, ref ClassMapper.isValid);
            // A count of 0 gives an empty array and the loop reads nothing more.
            ClassMapper.lastFilter = new ConfigEventArgs[ClassMapper.currentData];

            for (int sortSet = 0; sortSet < ClassMapper.currentData; sortSet++)
            {
                ClassMapper.lastFilter[sortSet] = ConfigEventArgs.ExtractToolbox(lastTimer, 0);
            }

            return ClassMapper;
        }
        #endregion

        #endregion
    }
    #endregion

    #region SBitLineMetrics Table
    internal class ConfigEventArgs : OtfTable
    {
        private double captionSet;
        private double urlInitialized;

        #region Constructor
        internal ConfigEventArgs()
        {
        }
        #endregion

        #region Properties
        internal double ConnectPane
        {
            get
            {
                return this.captionSet;
            }
            set
            {
                this.captionSet = value;
            }
        }

        internal double SaveAction
        {
            get
            {
                return this.urlInitialized;
            }
            set
            {
                this.urlInitialized = value;
            }
        }
        #endregion

        #region Methods

        #region Parse table
        /// <summary>
        /// Reads two DisconnectToolbar values in order, first into captionSet and then into
        /// urlInitialized; a positive length only sets IsValid and does not limit the reads.
        /// </summary>
        internal static ConfigEventArgs ExtractToolbox(Stream lastTimer, int reasonCount)
        {
            ConfigEventArgs ClassMapper = new ConfigEventArgs();

            if (reasonCount > 0)
            {
                ClassMapper.IsValid = lastTimer.Position + reasonCount <= lastTimer.Length;
            }

            ClassMapper.captionSet = DisconnectToolbar(lastTimer, ref ClassMapper.isValid);
            ClassMapper.urlInitialized = DisconnectToolbar(lastTimer, ref ClassMapper.isValid);

            return ClassMapper;
        }
        #endregion

        #endregion
    }
    #endregion

    #region EBDT Table (Embedded Bitmap Data Table)
    internal class NetworkProvider : OtfTable
    {
        /// <summary>
        /// Declared here but not read by any shown member.
        /// </summary>
        private const int keywordsToken = 4;
        /// <summary>
        /// Wraps tableData so FormatContext can seek within the table without touching the source
        /// stream; it is null until ExtractToolbox has run.
        /// </summary>
        private MemoryStream currentSyncObject;

        #region Constructor
        internal NetworkProvider()
        {
            this.tag = OtfTableTag.Cbdt;
        }
        #endregion

        #region Methods

        #region Parse table
        /// <summary>
        /// Copies the whole table into memory, clamping the requested length to the bytes left in
        /// the stream. For example, with the stream length at 1000, the position at 900 and a
        /// requested length of 200, 100 bytes remain, so dataLength becomes 100. A position past
        /// the end gives a negative remainder, and the length is then clamped to 0.
        /// </summary>
        internal static NetworkProvider ExtractToolbox(Stream lastTimer, uint reasonCount)
        {
            long sortDescription = lastTimer.Position;
            NetworkProvider ClassMapper = new NetworkProvider();

            if (reasonCount > 0)
            {
                ClassMapper.IsValid = sortDescription + reasonCount <= lastTimer.Length;
            }

            long availableBytes = lastTimer.Length - sortDescription;
            uint dataLength = reasonCount;
            if (availableBytes < 0)
            {
                dataLength = 0;
            }
            else if (dataLength > availableBytes)
            {
                dataLength = (uint)availableBytes;
            }

            ClassMapper.tableData = new byte[dataLength];

            // Read may return fewer bytes than requested; the buffer keeps its full length either
            // way, and any unfilled tail stays zero.
            int namesConfig = lastTimer.Read(ClassMapper.tableData, 0, ClassMapper.tableData.Length);

            ClassMapper.currentSyncObject = new MemoryStream(ClassMapper.tableData);

            return ClassMapper;
        }
        #endregion

        #region Get image data
        /// <summary>
        /// Seeks the in-memory copy to the offset lastTimer, measured from the table start, and
        /// branches on the image format in reasonCount. Format 17 reads an AspectType metrics
        /// record and format 18 an ActionHelper record, each followed by a length-prefixed byte
        /// block. Format 19 has only the length-prefixed block. Any other format returns null, with
        /// both out values left null. It requires ExtractToolbox to have created currentSyncObject.
        /// </summary>
        internal byte[] FormatContext(uint lastTimer, ushort reasonCount, out AspectType sessionList, out ActionHelper categoryList)
        {
            sessionList = null;
            categoryList = null;

            byte[] categoryStore = null;
            bool generatorInstance = true;

            // The offset usually comes from ListPlugin's reasonCount, which adds the subtable's
            // AddDevice to the glyph's relative offset.
            currentSyncObject.Seek(lastTimer, SeekOrigin.Begin);

            switch (reasonCount)
            {
                case 17:
                    sessionList = AspectType.ExtractToolbox(currentSyncObject, 0);
                    categoryStore = new byte[ReadImageDataLength(ref generatorInstance)];
                    int loggingToken = currentSyncObject.Read(categoryStore, 0, categoryStore.Length);
                    break;

                case 18:
                    categoryList = ActionHelper.ExtractToolbox(currentSyncObject, 0);
                    categoryStore = new byte[ReadImageDataLength(ref generatorInstance)];
                    int categoryRepository = currentSyncObject.Read(categoryStore, 0, categoryStore.Length);
                    break;

                case 19:
                    categoryStore = new byte[ReadImageDataLength(ref generatorInstance)];
                    int branchMeta = currentSyncObject.Read(categoryStore, 0, categoryStore.Length);
                    break;
            }

            return categoryStore;
        }

        /// <summary>
        /// Reads a 32-bit length with CloseImage and clamps it to the bytes left after that field.
        /// For example, a stored length of 5000 with 300 bytes remaining returns 300. The array
        /// allocated from it can therefore never ask for more than the buffer still holds.
        /// </summary>
        private uint ReadImageDataLength(ref bool isValid)
        {
            uint dataLength = CloseImage(currentSyncObject, ref isValid);
            long availableBytes = currentSyncObject.Length - currentSyncObject.Position;

            if (availableBytes < 0)
            {
                return 0;
            }

            if (dataLength > availableBytes)
            {
                return (uint)availableBytes;
            }

            return dataLength;
        }
        #endregion

        #endregion
    }
    #endregion

    #region CBLC Table (Color Bitmap Location Table)
    /// <summary>Color Bitmap Location Table.</summary>
    internal class ServerScope : OtfTable
    {
        /// <summary>
        /// The first two values are stored but not exposed by any shown member.
        /// </summary>
        private ushort lastTimer;
        private ushort reasonCount;
        /// <summary>
        /// Range records searched in array order by ListPlugin.
        /// </summary>
        private TreeNodeType[] versionHandle;

        #region Constructor
        internal ServerScope() : base()
        {
            this.tag = OtfTableTag.Cblc;
        }
        #endregion

        #region Methods

        #region Parse table
        /// <exception cref="EndOfStreamException">The end of stream is reached.</exception>
        internal static ServerScope ExtractToolbox(Stream lastTimer, uint reasonCount)
        {
            // The table's start position is kept because each TreeNodeType is given it as the base
            // for its stored offsets.
            long sortDescription = lastTimer.Position;

            ServerScope ClassMapper = new ServerScope();

            if (reasonCount > 0)
            {
                ClassMapper.IsValid = sortDescription + reasonCount <= lastTimer.Length;
            }

            ClassMapper.lastTimer = ExtractView(lastTimer, ref ClassMapper.isValid);
            ClassMapper.reasonCount = ExtractView(lastTimer, ref ClassMapper.isValid);

            // This 32-bit count sets how many TreeNodeType records follow; a count of 0 gives an
            // empty array, and ListPlugin then finds nothing.
            uint namesConfig = CloseImage(lastTimer, ref ClassMapper.isValid);

            ClassMapper.versionHandle = new TreeNodeType[namesConfig];

            for (int synchronizeProject = 0; synchronizeProject < namesConfig; synchronizeProject++)
            {
                ClassMapper.versionHandle[synchronizeProject] = TreeNodeType.ExtractToolbox(lastTimer, 0, (uint)sortDescription);
            }

            return ClassMapper;
        }
        #endregion

        #region Get index into the EBDT table
        /// <param name="lastTimer">glyphID</param>
        /// <exception cref="EndOfStreamException">The end of stream is reached.</exception>
        internal void ListPlugin(ushort lastTimer, out uint reasonCount, out ushort sessionList)
        {
            reasonCount = 0;
            sessionList = 0;

            for (int replaceSet = 0; replaceSet < versionHandle.Length; replaceSet++)
            {
                if (versionHandle[replaceSet].RegisterMenu <= lastTimer &&
                    lastTimer <= versionHandle[replaceSet].RemoveRegistry)
                {
                    FileTable[] applyFilter = versionHandle[replaceSet].DeployBitmap;

                    for (int filterSet = 0; filterSet < applyFilter.Length; filterSet++)
                    {
                        if (applyFilter[filterSet].CheckDatabase <= lastTimer && lastTimer <= applyFilter[filterSet].Disconnect)
                        {
                            // The offset is the subtable's base AddDevice plus the glyph's offset
                            // within the subtable, counted from the entry's first glyph. For
                            // example, with AddDevice 400 and a relative offset of 60, the result
                            // is 460.
                            reasonCount = applyFilter[filterSet].JoinDirectory.UpdateTextFile.AddDevice + applyFilter[filterSet].JoinDirectory.EnableCondition(lastTimer, applyFilter[filterSet].CheckDatabase);
                            sessionList = applyFilter[filterSet].JoinDirectory.UpdateTextFile.SortXmlFile;
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #endregion
    }
    #endregion

    #region BitmapTable
    /// <summary>IndexSubTableArray entry.</summary>
    internal class FileTable : OtfTable
    {
        private ushort nameInstance;
        private ushort logSet;
        /// <summary>
        /// The subtable parsed at the absolute offset; it may be null when the header's format is
        /// not one MemoryEditor handles.
        /// </summary>
        private MemoryEditor generatorInstance;

        #region Constructor
        internal FileTable() : base()
        {
        }
        #endregion

        #region Properties
        internal ushort CheckDatabase
        {
            get
            {
                return this.nameInstance;
            }
        }

        internal ushort Disconnect
        {
            get
            {
                return this.logSet;
            }
        }

        internal MemoryEditor JoinDirectory
        {
            get
            {
                return this.generatorInstance;
            }
        }
        #endregion

        #region Methods

        #region Parse table
        /// <exception cref="EndOfStreamException">The end of stream is reached.</exception>
        internal static FileTable ExtractToolbox(Stream lastTimer, uint reasonCount, uint sessionList)
        {
            // Records the entry's own position only for the optional bounds check; the subtable
            // offset is resolved against sessionList instead.
            long sortDescription = lastTimer.Position;

            FileTable ClassMapper = new FileTable();

            if (reasonCount > 0)
            {
                ClassMapper.IsValid = sortDescription + reasonCount <= lastTimer.Length;
            }

            // index of first glyphID
            ClassMapper.nameInstance = ExtractView(lastTimer, ref ClassMapper.isValid);
            ClassMapper.logSet = ExtractView(lastTimer, ref ClassMapper.isValid);

            uint currentSyncObject = CloseImage(lastTimer, ref ClassMapper.isValid);

            // The subtable offset is relative to sessionList, the start of the location table, and
            // the Seek is absolute. The stream is left wherever the subtable parse stops, not at
            // the next array entry.
            lastTimer.Seek(sessionList + currentSyncObject, SeekOrigin.Begin);

            // The glyph count of the inclusive range is last minus first plus 1; for first 10 and
            // last 14 that is 5. If last is below first, the uint arithmetic wraps: first 5 and
            // last 3 give 4294967295.
            ClassMapper.generatorInstance = MemoryEditor.ExtractToolbox(lastTimer, (uint)ClassMapper.logSet - (uint)ClassMapper.nameInstance + 1u);

            return ClassMapper;
        }
        #endregion

        #endregion
    }
    #endregion

    #region IndexSubHeader
    /// <summary>IndexSubTable header.</summary>
    internal class BuilderConverter : OtfTable
    {
        private ushort handlerToken;
        private ushort syncObjectHandle;
        /// <summary>
        /// A 32-bit base offset into the image data table; ListPlugin adds each glyph's relative
        /// offset to it.
        /// </summary>
        private uint firstVersion;

        #region Constructor
        internal BuilderConverter() : base()
        {
        }
        #endregion

        #region Properties
        internal ushort UnregisterGroup
        {
            get
            {
                return this.handlerToken;
            }
        }

        internal ushort SortXmlFile
        {
            get
            {
                return this.syncObjectHandle;
            }
        }

        internal uint AddDevice
        {
            get
            {
                return this.firstVersion;
            }
        }
        #endregion

        #region Methods

        #region Parse image location header
        /// <exception cref="EndOfStreamException">The end of stream is reached.</exception>
        internal static BuilderConverter ExtractToolbox(Stream lastTimer, uint reasonCount)
        {
            // Reads two 16-bit values and a 32-bit value in order. The first selects the subtable
            // format in MemoryEditor, the second is handed out as the image format, and the third
            // is the base data offset.
            long sortDescription = lastTimer.Position;

            BuilderConverter ClassMapper = new BuilderConverter();

            if (reasonCount > 0)
            {
                ClassMapper.IsValid = sortDescription + reasonCount <= lastTimer.Length;
            }

            ClassMapper.handlerToken = ExtractView(lastTimer, ref ClassMapper.isValid);
            ClassMapper.syncObjectHandle = ExtractView(lastTimer, ref ClassMapper.isValid);

            ClassMapper.firstVersion = CloseImage(lastTimer, ref ClassMapper.isValid);

            return ClassMapper;
        }
        #endregion

        #endregion
    }
    #endregion

    #region IndexSubTable
    /// <summary>IndexSubtable super class.</summary>
    internal class MemoryEditor : OtfTable
    {
        #region Fields

        /// <summary>
        /// Set by MemoryEditor.ExtractToolbox after the format-specific parse, so every instance
        /// returned from there carries its header.
        /// </summary>
        protected BuilderConverter windowAvailable;

        #endregion

        #region Constructor
        internal MemoryEditor()
        {
        }
        #endregion

        #region Properties
        internal BuilderConverter UpdateTextFile
        {
            get
            {
                return this.windowAvailable;
            }
        }
        #endregion

        #region Methods

        #region Parse image location table
        /// <exception cref="EndOfStreamException">The end of stream is reached.</exception>
        internal static MemoryEditor ExtractToolbox(Stream lastTimer, uint reasonCount)
        {
            MemoryEditor ClassMapper = null;
            BuilderConverter applyFilter = BuilderConverter.ExtractToolbox(lastTimer, 0);

            switch (applyFilter.UnregisterGroup)
            {
                case 1:
                    ClassMapper = TemplateStack.ExtractToolbox(lastTimer, reasonCount);
                    break;

                case 2:
                    ClassMapper = MenuResolver.ExtractToolbox(lastTimer);
                    break;

                case 3:
                    ClassMapper = SymbolDesigner.ExtractToolbox(lastTimer, reasonCount);
                    break;

                case 4:
                    ClassMapper = StreamLoader.ExtractToolbox(lastTimer);
                    break;

                case 5:
                    ClassMapper = ViewSet.ExtractToolbox(lastTimer);
                    break;
            }

            if (ClassMapper != null)
            {
                ClassMapper.windowAvailable = applyFilter;
            }

            return ClassMapper;
        }
        #endregion

        #region Get relative offset (in bytes) of glyph in EBDT table
        /// <summary>
        /// The base version gives every glyph an offset of 0; this applies to subtable types that
        /// do not override it.
        /// </summary>
        internal virtual uint EnableCondition(ushort lastTimer, ushort reasonCount)
        {
            return 0;
        }
        #endregion

        #endregion
    }
    #endregion

    #region IndexSubTable1
    /// <summary>IndexSubTable format 1.
    ///  Variable glyph metrics.
    /// </summary>
    internal class TemplateStack : MemoryEditor
    {
        /// <summary>
        /// One entry per glyph in the range, filled by ReplaceLine; its length is the glyph count
        /// FileTable computed.
        /// </summary>
        private uint[] fontCache;

        #region Constructor
        internal TemplateStack()
        {
        }
        #endregion

        #region Methods

        #region Parse table
        /// <summary>Read table data to create a TemplateStack object.</summary>
        /// <exception cref="EndOfStreamException">The end of stream is reached.</exception>
        internal static TemplateStack ExtractToolbox(Stream lastTimer, uint reasonCount)
        {
            TemplateStack ClassMapper = new TemplateStack();

            ClassMapper.fontCache = new uint[reasonCount];

            ReplaceLine(lastTimer, ClassMapper.fontCache, ref ClassMapper.isValid);

            return ClassMapper;
        }
        #endregion

        /// <summary>
        /// Indexes the offset array by the glyph's distance from the first glyph. For example,
        /// glyph 12 with first glyph 10 returns fontCache[2]. A distance at or beyond the array
        /// length returns 0. ListPlugin only calls this with the glyph at or above the first, so
        /// the difference is not negative there.
        /// </summary>
        internal override uint EnableCondition(ushort lastTimer, ushort reasonCount)
        {
            if ((lastTimer - reasonCount) >= fontCache.Length)
            {
                return 0;
            }

            return fontCache[lastTimer - reasonCount];
        }

        #endregion
    }
    #endregion

    #region IndexSubTable2
    /// <summary>IndexSubTable format 2.
    /// </summary>
    internal class MenuResolver : MemoryEditor
    {
        /// <summary>
        /// A single per-glyph size shared by every glyph in the range, read before the ActionHelper
        /// record.
        /// </summary>
        private uint namesDisposed;
        private ActionHelper parentPropStore;

        #region Constructor
        internal MenuResolver()
        {
        }
        #endregion

        #region Methods

        #region Parse table
        /// <exception cref="EndOfStreamException">The end of stream is reached.</exception>
        internal static MenuResolver ExtractToolbox(Stream lastTimer)
        {
            MenuResolver ClassMapper = new MenuResolver();

            ClassMapper.namesDisposed = CloseImage(lastTimer, ref ClassMapper.isValid);
            ClassMapper.parentPropStore = ActionHelper.ExtractToolbox(lastTimer, 0);

            return ClassMapper;
        }
        #endregion

        /// <summary>
        /// Every glyph has the same size, so the offset is the distance from the first glyph times
        /// that size. For example, glyph 13, first glyph 10 and size 20 give 60. The product is
        /// computed in a wider type and then cast to uint.
        /// </summary>
        internal override uint EnableCondition(ushort lastTimer, ushort reasonCount)
        {
            return (uint)((lastTimer - reasonCount) * this.namesDisposed);
        }
        #endregion
    }
    #endregion
}
