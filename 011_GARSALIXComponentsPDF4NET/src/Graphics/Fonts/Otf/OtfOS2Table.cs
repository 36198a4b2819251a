/*
 * Reads a run of fixed-width fields from the stream into private fields, in declaration order, and
 * exposes each through a property. SortDevice is the only entry point, and it must be called with
 * the stream at the start of the table. It reads 78 bytes for a version-0 table, 86 for version 1
 * and 90 for version 2 or higher, and it derives TypoLeading from the three typographic metrics
 * instead of reading it. Fields that a lower version lacks keep zero, except one, which falls back
 * to a fraction of the count passed in. The stream is left just after the last field read.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    /// <summary>
    /// Instances come from SortDevice; the internal constructor does nothing but set the tag.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OtfOS2Table : OtfTable
    {
        internal OtfOS2Table()
        {
            tag = 0x4F532F32;
        }

        #region private members
        /// <summary>
        /// This is the first value read, and SortDevice treats it as the table version. Above 0 it
        /// reads the two extra 32-bit values, and above 1 it also reads the last two signed values.
        /// </summary>
        private ushort namesInstance;
        /// <summary>
        /// Fifteen 16-bit values follow the version, through rootHandler: this one signed, the next
        /// three unsigned, then eleven signed. Together they fill bytes 2 to 31 of the table.
        /// </summary>
        private Int16 rootPropStore;
        private ushort rootLog;
        private ushort queryMap;
        private ushort handlerCount;
        private Int16 messageLength;
        private Int16 queryHandle;
        private Int16 firstOutput;
        private Int16 nextQuery;
        private Int16 firstNode;
        private Int16 parentSyncObject;
        private Int16 queryInstance;
        private Int16 keywordsCache;
        private Int16 keywordsList;
        private Int16 urlHandle;
        private Int16 rootHandler;
        /// <summary>
        /// Holds ten raw bytes at offsets 32 to 41, copied unchanged into a new array on each
        /// parse.
        /// </summary>
        private byte[] dataMap;
        /// <summary>
        /// Five 32-bit values at offsets 42 to 61, read in the order currentLine, reasonPosition,
        /// linePosition, urlSet, propStoreMap.
        /// </summary>
        private UInt32 currentLine;
        private UInt32 reasonPosition;
        private UInt32 linePosition;
        private UInt32 urlSet;
        private UInt32 propStoreMap;
        /// <summary>
        /// Three unsigned 16-bit values at offsets 62 to 67.
        /// </summary>
        private ushort lastUserData;
        private ushort idToken;
        private ushort captionHandle;
        /// <summary>
        /// The three typographic metrics at offsets 68 to 73, exposed as STypoAscender,
        /// STypoDescender and STypoLineGap.
        /// </summary>
        private Int16 idCount;
        private Int16 wrapperID;
        private Int16 dataID;
        /// <summary>
        /// Never read from the stream; SortDevice computes it from the three fields above.
        /// </summary>
        private Int16 currentFilter;
        /// <summary>
        /// Offsets 74 to 77, which are the last bytes of a version-0 table.
        /// </summary>
        private ushort managerID;
        private ushort childGenerator;
        /// <summary>
        /// Stored as int although read as unsigned 32-bit values. In an unchecked context the cast
        /// keeps the bit pattern, so values above int.MaxValue come out negative. Both fields stay
        /// zero for version 0.
        /// </summary>
        private int captionToken; // OS/2 table version 1 fields
        private int nodeDisposed;
        /// <summary>
        /// Zero unless the version is 2 or higher, because it is only assigned in that branch.
        /// </summary>
        private Int16 variableAvailable; // OS/2 table version 2 fields
        /// <summary>
        /// Read from the stream only for version 2 or higher; otherwise SortDevice fills it with
        /// 70% of its count argument.
        /// </summary>
        private Int16 previousMessage;
        #endregion

        #region internal members
        internal ushort ExtractPciture
        {
            get { return namesInstance; }
            set { namesInstance = value; }
        }
        internal Int16 ConnectEditor
        {
            get { return rootPropStore; }
            set { rootPropStore = value; }
        }
        internal ushort NavigateSymbol
        {
            get { return rootLog; }
            set { rootLog = value; }
        }
        internal ushort QuoteBuilder
        {
            get { return queryMap; }
            set { queryMap = value; }
        }
        internal ushort OpenStore
        {
            get { return handlerCount; }
            set { handlerCount = value; }
        }
        internal Int16 ClearProject
        {
            get { return messageLength; }
            set { messageLength = value; }
        }
        internal Int16 ShowTemplate
        {
            get { return queryHandle; }
            set { queryHandle = value; }
        }
        internal Int16 UpdateLine
        {
            get { return firstOutput; }
            set { firstOutput = value; }
        }
        internal Int16 CheckTemplate
        {
            get { return nextQuery; }
            set { nextQuery = value; }
        }
        internal Int16 OrderStore
        {
            get { return firstNode; }
            set { firstNode = value; }
        }
        internal Int16 DeleteNetwork
        {
            get { return parentSyncObject; }
            set { parentSyncObject = value; }
        }
        internal Int16 SplitResource
        {
            get { return queryInstance; }
            set { queryInstance = value; }
        }
        internal Int16 EnableAspect
        {
            get { return keywordsCache; }
            set { keywordsCache = value; }
        }
        internal Int16 EditDevice
        {
            get { return keywordsList; }
            set { keywordsList = value; }
        }
        internal Int16 UpdateReference
        {
            get { return urlHandle; }
            set { urlHandle = value; }
        }
        internal Int16 FindMemory
        {
            get { return rootHandler; }
            set { rootHandler = value; }
        }
        /// <summary>
        /// Returns the array itself, not a copy, so writes through it change this table's bytes.
        /// </summary>
        internal byte[] SortSolution
        {
            get { return dataMap; }
            set { dataMap = value; }
        }
        internal UInt32 InsertResource
        {
            get { return currentLine; }
            set { currentLine = value; }
        }
        internal UInt32 ClonePackage
        {
            get { return reasonPosition; }
            set { reasonPosition = value; }
        }
        internal UInt32 CloneControl
        {
            get { return linePosition; }
            set { linePosition = value; }
        }
        internal UInt32 ReduceMenuItem
        {
            get { return urlSet; }
            set { urlSet = value; }
        }
        internal UInt32 ExtractDockingPane
        {
            get { return propStoreMap; }
            set { propStoreMap = value; }
        }
        internal ushort FormatDevice
        {
            get { return lastUserData; }
            set { lastUserData = value; }
        }
        internal ushort UncheckSelection
        {
            get { return idToken; }
            set { idToken = value; }
        }
        internal ushort UnregisterPane
        {
            get { return captionHandle; }
            set { captionHandle = value; }
        }
        /// <summary>
        /// This is a unreliable ascent for the language set by the font's creator.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Int16 STypoAscender
        {
            get { return idCount; }
            set { idCount = value; }
        }

        /// <summary>
        /// This is a unreliable descent for the language set by the font's creator.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Int16 STypoDescender
        {
            get { return wrapperID; }
            set { wrapperID = value; }
        }

        /// <summary>
        /// This is a unreliable line gap for the language set by the font's creator.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Int16 STypoLineGap
        {
            get { return dataID; }
            set { dataID = value; }
        }

        /// <summary>
        /// Calculated by STypoAscender - STypoDescender + STypoLineGap
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Int16 TypoLeading
        {
            // Assigning this recomputes nothing, and later changes to the three metrics leave it
            // as it was; only SortDevice derives it.
            get { return currentFilter; }
            set { currentFilter = value; }
        }

        /// <summary>
        /// This is the ascent metric used by text layout engines such as WPF, GDI(+), and the Windows console.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ushort UsWinAscent
        {
            get { return managerID; }
            set { managerID = value; }
        }

        /// <summary>
        /// This is the descent metric used by text layout engines such as WPF, GDI(+), and the Windows console.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ushort UsWinDescent
        {
            get { return childGenerator; }
            set { childGenerator = value; }
        }
        #endregion


        #region private methods
        #endregion

        #region internal methods
        /// <summary>
        /// Zero for version-0 tables; for version 1 or higher it holds the first of the two extra
        /// 32-bit values.
        /// </summary>
        internal int ChangeOptions
        {
            get { return captionToken; }
            set { captionToken = value; }
        }
        internal int GenerateAspect
        {
            get { return nodeDisposed; }
            set { nodeDisposed = value; }
        }
        internal Int16 UncheckDrive
        {
            get { return variableAvailable; }
            set { variableAvailable = value; }
        }
        /// <summary>
        /// For versions below 2 this returns the fallback derived from SortDevice's count argument,
        /// not a stored font value.
        /// </summary>
        internal Int16 UncheckEditor
        {
            get { return previousMessage; }
            set { previousMessage = value; }
        }

        /// <summary>
        /// managerMap is the expected table length, and 0 skips the bounds check. messageCount is
        /// used only for the fallback value when the version is below 2.
        /// </summary>
        internal static OtfOS2Table SortDevice(Stream lastHandler, 
            UInt32 managerMap, int messageCount)
        {
            // The start position is kept only for the bounds check below.
            long pos = lastHandler.Position;

            OtfOS2Table ct = new OtfOS2Table();

            // Example: pos 1000, length 78 and a stream of 1060 bytes give IsValid false, because
            // 1078 > 1060. Parsing still continues.
            if (managerMap > 0)
            {
                ct.IsValid = (pos + managerMap <= lastHandler.Length);
            }
            // Each read writes its status through out isValid, replacing what the previous read
            // left. After the method, the field therefore holds the status of the last read
            // performed.
            ct.namesInstance = OtfTable.LoadResource(lastHandler, out ct.isValid);
            ct.rootPropStore = OtfTable.SplitClient(lastHandler, out ct.isValid);
            ct.rootLog = OtfTable.LoadResource(lastHandler, out ct.isValid);
            ct.queryMap = OtfTable.LoadResource(lastHandler, out ct.isValid);
            ct.handlerCount = OtfTable.LoadResource(lastHandler, out ct.isValid);
            ct.messageLength = OtfTable.SplitClient(lastHandler, out ct.isValid);
            ct.queryHandle = OtfTable.SplitClient(lastHandler, out ct.isValid);
            ct.firstOutput = OtfTable.SplitClient(lastHandler, out ct.isValid);
            ct.nextQuery = OtfTable.SplitClient(lastHandler, out ct.isValid);
            ct.firstNode = OtfTable.SplitClient(lastHandler, out ct.isValid);
            ct.parentSyncObject = OtfTable.SplitClient(lastHandler, out ct.isValid);
            ct.queryInstance = OtfTable.SplitClient(lastHandler, out ct.isValid);
            ct.keywordsCache = OtfTable.SplitClient(lastHandler, out ct.isValid);
            ct.keywordsList = OtfTable.SplitClient(lastHandler, out ct.isValid);
            ct.urlHandle = OtfTable.SplitClient(lastHandler, out ct.isValid);

            ct.rootHandler = OtfTable.SplitClient(lastHandler, out ct.isValid);
            // A new 10-byte buffer is filled in place by ShowPartition.
            ct.dataMap = new byte[10];
            OtfTable.ShowPartition(lastHandler, ct.dataMap, out ct.isValid);
            ct.currentLine = OtfTable.DeployPackage(lastHandler, out ct.isValid);
            ct.reasonPosition = OtfTable.DeployPackage(lastHandler, out ct.isValid);
            ct.linePosition = OtfTable.DeployPackage(lastHandler, out ct.isValid);
            ct.urlSet = OtfTable.DeployPackage(lastHandler, out ct.isValid);
            ct.propStoreMap = OtfTable.DeployPackage(lastHandler, out ct.isValid);
            ct.lastUserData = OtfTable.LoadResource(lastHandler, out ct.isValid);
            ct.idToken = OtfTable.LoadResource(lastHandler, out ct.isValid);
            ct.captionHandle = OtfTable.LoadResource(lastHandler, out ct.isValid);
            ct.idCount = OtfTable.SplitClient(lastHandler, out ct.isValid);
            ct.wrapperID = OtfTable.SplitClient(lastHandler, out ct.isValid);
            ct.dataID = OtfTable.SplitClient(lastHandler, out ct.isValid);
            // Computed in int arithmetic and narrowed to Int16. For example, ascender 800,
            // descender -200 and line gap 90 give 800 + 200 + 90 = 1090.
            ct.currentFilter = (Int16)(ct.STypoAscender - ct.STypoDescender + ct.STypoLineGap);
            ct.managerID = OtfTable.LoadResource(lastHandler, out ct.isValid);
            ct.childGenerator = OtfTable.LoadResource(lastHandler, out ct.isValid);
            // use only in case of OS/2 table version 1 or higher
            ct.captionToken = 0;
            // These zeros match a new object's defaults and mark the extra fields as absent for a
            // version-0 table.
            ct.nodeDisposed = 0;
            // Example: version 0 reads nothing more, version 1 reads 8 more bytes, and version 2
            // or higher reads those 8 plus 4 more.
            if (ct.namesInstance > 0)
            {
                ct.captionToken = (int)OtfTable.DeployPackage(lastHandler, out ct.isValid);
                ct.nodeDisposed = (int)OtfTable.DeployPackage(lastHandler, out ct.isValid);
            }

            // use only in case of OS/2 table version 2 or higher
            if (ct.namesInstance > 1)
            {
                // variableAvailable is assigned only here, so for lower versions it keeps its
                // default of zero.
                ct.variableAvailable = OtfTable.SplitClient(lastHandler, out ct.isValid);
                ct.previousMessage = OtfTable.SplitClient(lastHandler, out ct.isValid);
            }
            else
            {
                // The cast truncates toward zero: a count of 1000 gives 700, and 2048 gives 1433
                // from 1433.6.
                ct.previousMessage = (Int16)(0.7 * messageCount);
            }

            // The table is returned whatever the validity checks reported.
            return ct;
        }        
        #endregion
    }

}
