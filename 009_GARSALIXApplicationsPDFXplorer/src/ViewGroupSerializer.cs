/*
 * Reads a set of binary records from a Stream and exposes their fields, with one static
 * UpdateXmlFile per class. Each UpdateXmlFile saves the stream's starting position, creates an
 * empty instance, sets ConnectNode when the declared size reaches past the end of the stream, and
 * then reads fields in a fixed order through ViewFactory helpers that share the instance's
 * logToken by ref. CommandSet uses offsets from its header to parse three nested structures, then
 * fills sorted index lists from the parsed LineInfo. Its pipeline methods use those indices to
 * pick StreamProvider entries from the parsed PluginLoader and apply them one after another to a
 * value, so they need a completed UpdateXmlFile first. GroupSerializer reads a count and then that
 * many AddinInvoker records; each AddinInvoker seeks to the end of its own record, so the next one
 * starts in the right place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// A header of five values, three nested structures found by offsets from the header start, and
    /// eight index lists. Each list drives one of the pipeline methods SavePane through
    /// DisconnectConnection.
    /// </summary>
    internal class CommandSet : ViewFactory
    {
        private ushort keywordsID;
        private ushort windowAvailable;
        /// <summary>
        /// Offset from the header start to the ResourceProvider data that UpdateXmlFile parses into
        /// currentOptions.
        /// </summary>
        private ushort reasonID;
        /// <summary>
        /// Offset from the header start to the LineInfo data parsed into fontEnabled.
        /// </summary>
        private ushort variableHandle;
        /// <summary>
        /// Offset from the header start to the PluginLoader data parsed into firstCancel.
        /// </summary>
        private ushort logInitialized;
        private ResourceProvider currentOptions;
        private LineInfo fontEnabled;
        private PluginLoader firstCancel;
        /// <summary>
        /// Each of these lists holds indices into firstCancel.RemoveSelection. A list filled by
        /// DeleteSelection is sorted and has no duplicates, so its pipeline method applies entries
        /// in ascending index order.
        /// </summary>
        private List<int> lockCache;
        private List<int> keywordsHandle;
        private List<int> idList;
        private List<int> versionLength;
        private List<int> uri;
        private List<int> nodePosition;
        private List<int> firstWrapper;
        private List<int> childLine;
        /// <summary>
        /// Every list starts empty rather than null. The DeleteSelection calls in UpdateXmlFile can
        /// then append directly, and a list whose flag was off is still safe to loop over.
        /// </summary>
        internal CommandSet()
        {
            keywordsCount = QueueHelper.SearchFile(1662218);
            lockCache = new List<int>();
            keywordsHandle = new List<int>();
            idList = new List<int>();
            versionLength = new List<int>();
            uri = new List<int>();
            nodePosition = new List<int>();
            firstWrapper = new List<int>();
            childLine = new List<int>();
       }
        internal ushort PublishToolbox
        {
            get
            {
                return keywordsID;
            }
            set
            {
                keywordsID = value;
            }
        }
        internal ushort DeployToolbox
        {
            get
            {
                return windowAvailable;
            }
            set
            {
                windowAvailable = value;
            }
        }
        internal ushort AddDialog
        {
            get
            {
                return reasonID;
            }
            set
            {
                reasonID = value;
            }
        }
        internal ushort PrintProcess
        {
            get
            {
                return variableHandle;
            }
            set
            {
                variableHandle = value;
            }
        }
        internal ushort DisconnectPage
        {
            get
            {
                return logInitialized;
            }
            set
            {
                logInitialized = value;
            }
        }
        internal ResourceProvider CheckQueue
        {
            get
            {
                return currentOptions;
            }
            set
            {
                currentOptions = value;
            }
        }
        internal LineInfo UpdateDevice
        {
            get
            {
                return fontEnabled;
            }
            set
            {
                fontEnabled = value;
            }
        }
        internal PluginLoader PrintMemory
        {
            get
            {
                return firstCancel;
            }
            set
            {
                firstCancel = value;
            }
        }
        /// <summary>
        /// Parses one instance from the stream's current position. windowAvailable is the declared
        /// size of the record, and firstCategory selects which index lists get built. The start
        /// position is kept in a because every offset in the header is measured from it.
        /// </summary>
        internal static CommandSet UpdateXmlFile(Stream keywordsID, uint windowAvailable, ConfigSite firstCategory)
        {
            long a = keywordsID.Position;
            CommandSet b = new CommandSet();
            // ConnectNode is assigned only when the declared size is above the threshold. It comes
            // from comparing the overrun test against a value from QueueHelper.SearchFile. For
            // example, start 100, size 50 and stream length 120 give an end of 150, which is past
            // 120, so the overrun test yields 1. Otherwise ConnectNode keeps its default.
            if (windowAvailable > (uint)QueueHelper.SearchFile(1662014))
            {
                b.ConnectNode = (a + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1662018);
            }
            // These five values are consecutive in the stream, so their read order must stay as it
            // is. Moving one line would shift every later field, including the three offsets used
            // by the seeks below.
            b.keywordsID = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.windowAvailable = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.reasonID = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.variableHandle = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.logInitialized = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            // The seek target is the saved start plus the stored offset; for example, start 1000
            // and reasonID 24 give 1024. The seek origin comes from QueueHelper.SearchFile.
            keywordsID.Seek(a + b.reasonID, (SeekOrigin)QueueHelper.SearchFile(1662022));
            b.currentOptions = ResourceProvider.UpdateXmlFile(keywordsID, QueueHelper.SearchFile(1662026));
            keywordsID.Seek(a + b.variableHandle, (SeekOrigin)QueueHelper.SearchFile(1662030));
            // LineInfo has to be parsed before the lists below are filled, because DeleteSelection
            // scans fontEnabled.ExitStream.
            b.fontEnabled = LineInfo.UpdateXmlFile(keywordsID, QueueHelper.SearchFile(1662034), firstCategory);
            // Each flag on firstCategory fills one list with the indices carried by the ExitStream
            // entries that have a given TemplateFactory tag. When a flag is off, its list stays
            // empty and the matching pipeline method has nothing to apply.
            if (firstCategory.DeployEditor)
            {
                b.DeleteSelection(b.lockCache, (TemplateFactory)QueueHelper.SearchFile(1662038));
            }
            if (firstCategory.LoadOutline)
            {
                b.DeleteSelection(b.keywordsHandle, (TemplateFactory)QueueHelper.SearchFile(1662042));
            }
            if (firstCategory.ToggleBitmap)
            {
                b.DeleteSelection(b.idList, (TemplateFactory)QueueHelper.SearchFile(1662046));
            }
            if (firstCategory.IncreaseXmlFile)
            {
                b.DeleteSelection(b.versionLength, (TemplateFactory)QueueHelper.SearchFile(1662050));
            }
            if (firstCategory.OpenNetwork)
            {
                b.DeleteSelection(b.firstWrapper, (TemplateFactory)QueueHelper.SearchFile(1662054));
            }
            // PluginLoader is parsed last and receives the instance b itself. By then the selected
            // index lists are already filled.
            long cg = keywordsID.Seek(a + b.logInitialized, (SeekOrigin)QueueHelper.SearchFile(1662058));
            b.firstCancel = PluginLoader.UpdateXmlFile(keywordsID, QueueHelper.SearchFile(1662062), b, null);
            return b;
        }
        /// <summary>
        /// Appends to the caller's list every ExitStream entry whose ClearEmulator equals
        /// windowAvailable, in ExitStream order. Unlike DeleteSelection, it neither removes
        /// duplicates nor sorts, and it adds the entries themselves rather than their indices.
        /// </summary>
        internal void RebuildPartition(List<ClientQueue> keywordsID, TemplateFactory windowAvailable)
        {
            for (int a = QueueHelper.SearchFile(1662066); a < fontEnabled.ExitStream.Length; a += QueueHelper.SearchFile(1662070))
            {
                if (fontEnabled.ExitStream[a].ClearEmulator == windowAvailable)
                {
                    keywordsID.Add(fontEnabled.ExitStream[a]);
                }
            }
        }
        /// <summary>
        /// Collects the ViewActivity indices of every ExitStream entry whose ClearEmulator equals
        /// windowAvailable. For example, two matching entries with ViewActivity {3, 1} and {1, 5}
        /// produce the set {3, 1, 5}, which is appended and sorted to give 1, 3, 5.
        /// </summary>
        internal void DeleteSelection(List<int> keywordsID, TemplateFactory windowAvailable)
        {
            // The HashSet removes duplicates across all matching entries, since one index may
            // appear under several of them.
            HashSet<int> a = new HashSet<int>();
            for (int b = QueueHelper.SearchFile(1662074); b < fontEnabled.ExitStream.Length; b += QueueHelper.SearchFile(1662086))
            {
                if (fontEnabled.ExitStream[b].ClearEmulator == windowAvailable)
                {
                    for (int m = QueueHelper.SearchFile(1662078); m < fontEnabled.ExitStream[b].CopyProject.ViewActivity.Length; m += QueueHelper.SearchFile(1662082))
                    {
                        bool bq = a.Add(fontEnabled.ExitStream[b].CopyProject.ViewActivity[m]);
                    }
                }
            }
            // AddRange adds after anything already in the list. Duplicates are removed only among
            // the values gathered in this call, not against items that were already there.
            keywordsID.AddRange(a);
            // Sorting fixes the order in which the pipeline methods apply entries: ascending
            // index, whatever order the ExitStream entries had.
            keywordsID.Sort();
        }
        /// <summary>
        /// Threads the input through the StreamProvider entries whose indices are in lockCache.
        /// Each EditView result becomes the input to the next call, so with indices 1 and 3, the
        /// result is entry3.EditView(entry1.EditView(input)). When no index qualifies, the input is
        /// returned as it is.
        /// </summary>
        internal int SavePane(int keywordsID)
        {
            int a = keywordsID;
            int b;
            int e = QueueHelper.SearchFile(1662090);
            for (; e < lockCache.Count; e += QueueHelper.SearchFile(1662102))
            {
                b = lockCache[e];
                // An index at or above firstCancel.RemoveSelection.Length is skipped. Values below
                // the lower threshold from SearchFile take the outcome of another SearchFile value
                // instead of the length check.
                if ((b < QueueHelper.SearchFile(1662094) ? QueueHelper.SearchFile(1662098) : b < firstCancel.RemoveSelection.Length ? 1 : 0) != 0)
                {
                    StreamProvider x = firstCancel.RemoveSelection[b] as StreamProvider;
                    a = x.EditView(a);
                }
            }
            return a;
        }
        /// <summary>
        /// Applies the same chained EditView pass as SavePane, driven by the indices in
        /// keywordsHandle.
        /// </summary>
        internal int OpenActivity(int keywordsID)
        {
            int a = keywordsID;
            int b;
            int e = QueueHelper.SearchFile(1662106);
            for (; e < keywordsHandle.Count; e += QueueHelper.SearchFile(1662118))
            {
                b = keywordsHandle[e];
                if ((b < QueueHelper.SearchFile(1662110) ? QueueHelper.SearchFile(1662114) : b < firstCancel.RemoveSelection.Length ? 1 : 0) != 0)
                {
                    StreamProvider x = firstCancel.RemoveSelection[b] as StreamProvider;
                    a = x.EditView(a);
                }
            }
            return a;
        }
        /// <summary>
        /// Applies the same chained EditView pass as SavePane, driven by the indices in idList.
        /// </summary>
        internal int OpenPartition(int keywordsID)
        {
            int a = keywordsID;
            int b;
            int e = QueueHelper.SearchFile(1662122);
            for (; e < idList.Count; e += QueueHelper.SearchFile(1662134))
            {
                b = idList[e];
                if ((b < QueueHelper.SearchFile(1662126) ? QueueHelper.SearchFile(1662130) : b < firstCancel.RemoveSelection.Length ? 1 : 0) != 0)
                {
                    StreamProvider x = firstCancel.RemoveSelection[b] as StreamProvider;
                    a = x.EditView(a);
                }
            }
            return a;
        }
        /// <summary>
        /// Applies the same chained EditView pass as SavePane, driven by the indices in
        /// versionLength.
        /// </summary>
        internal int FormatPartition(int keywordsID)
        {
            int a = keywordsID;
            int b;
            int e = QueueHelper.SearchFile(1662138);
            for (; e < versionLength.Count; e += QueueHelper.SearchFile(1662150))
            {
                b = versionLength[e];
                if ((b < QueueHelper.SearchFile(1662142) ? QueueHelper.SearchFile(1662146) : b < firstCancel.RemoveSelection.Length ? 1 : 0) != 0)
                {
                    StreamProvider x = firstCancel.RemoveSelection[b] as StreamProvider;
                    a = x.EditView(a);
                }
            }
            return a;
        }
        /// <summary>
        /// Applies the same chained EditView pass as SavePane, driven by the indices in uri.
        /// </summary>
        internal int IncreaseWindow(int keywordsID)
        {
            int a = keywordsID;
            int b;
            int e = QueueHelper.SearchFile(1662154);
            for (; e < uri.Count; e += QueueHelper.SearchFile(1662166))
            {
                b = uri[e];
                if ((b < QueueHelper.SearchFile(1662158) ? QueueHelper.SearchFile(1662162) : b < firstCancel.RemoveSelection.Length ? 1 : 0) != 0)
                {
                    StreamProvider x = firstCancel.RemoveSelection[b] as StreamProvider;
                    a = x.EditView(a);
                }
            }
            return a;
        }
        /// <summary>
        /// Applies the same chained EditView pass as SavePane, driven by the indices in
        /// nodePosition.
        /// </summary>
        internal int UpdateStream(int keywordsID)
        {
            int a = keywordsID;
            int b;
            int e = QueueHelper.SearchFile(1662170);
            for (; e < nodePosition.Count; e += QueueHelper.SearchFile(1662182))
            {
                b = nodePosition[e];
                if ((b < QueueHelper.SearchFile(1662174) ? QueueHelper.SearchFile(1662178) : b < firstCancel.RemoveSelection.Length ? 1 : 0) != 0)
                {
                    StreamProvider x = firstCancel.RemoveSelection[b] as StreamProvider;
                    a = x.EditView(a);
                }
            }
            return a;
        }
        /// <summary>
        /// Array form of the pipeline, driven by firstWrapper. Each qualifying entry's
        /// ResolveActivity receives the array returned by the previous entry, and the last array
        /// returned is the result.
        /// </summary>
        internal ushort[] ReduceFile(ushort[] keywordsID)
        {
            ushort[] a = keywordsID;
            int b;
            int e = QueueHelper.SearchFile(1662186);
            for (; e < firstWrapper.Count; e += QueueHelper.SearchFile(1662198))
            {
                b = firstWrapper[e];
                // Uses the same index range test as SavePane, so indices past the end of
                // RemoveSelection are skipped.
                if ((b < QueueHelper.SearchFile(1662190) ? QueueHelper.SearchFile(1662194) : b < firstCancel.RemoveSelection.Length ? 1 : 0) != 0)
                {
                    StreamProvider x = firstCancel.RemoveSelection[b] as StreamProvider;
                    a = x.ResolveActivity(a);
                }
            }
            return a;
        }
        /// <summary>
        /// Array pipeline like ReduceFile, driven by the indices in childLine.
        /// </summary>
        internal ushort[] DisconnectConnection(ushort[] keywordsID)
        {
            ushort[] a = keywordsID;
            int b;
            int e = QueueHelper.SearchFile(1662202);
            for (; e < childLine.Count; e += QueueHelper.SearchFile(1662214))
            {
                b = childLine[e];
                if ((b < QueueHelper.SearchFile(1662206) ? QueueHelper.SearchFile(1662210) : b < firstCancel.RemoveSelection.Length ? 1 : 0) != 0)
                {
                    StreamProvider x = firstCancel.RemoveSelection[b] as StreamProvider;
                    a = x.ResolveActivity(a);
                }
            }
            return a;
        }
    }
    /// <summary>
    /// A flat record read field by field in UpdateXmlFile. It has no offsets and no nested
    /// structures, and every property just stores the value that was read.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OptionsFactory : ViewFactory
    {
        private ushort keywordsID;
        private ushort windowAvailable;
        private double filterCollection;
        private uint lastAddress;
        private uint nextFont;
        private ushort categoryCount;
        private ushort nodeCollection;
        private double firstMessage;
        private double currentPropStore;
        private short activeOutput;
        private short colorID;
        private short namesID;
        private short lineInitialized;
        private ushort versionID;
        private ushort addressMap;
        private short valuesInitialized;
        private short propStoreList;
        private short versionAvailable;
        /// <summary>
        /// Only keywordsCount is set here; every other field keeps its default until UpdateXmlFile
        /// fills it.
        /// </summary>
        internal OptionsFactory()
        {
            keywordsCount = QueueHelper.SearchFile(1662230);
        }
        internal ushort PublishToolbox
        {
            get
            {
                return keywordsID;
            }
            set
            {
                keywordsID = value;
            }
        }
        internal ushort DeployToolbox
        {
            get
            {
                return windowAvailable;
            }
            set
            {
                windowAvailable = value;
            }
        }
        internal double DeleteAspect
        {
            get
            {
                return filterCollection;
            }
            set
            {
                filterCollection = value;
            }
        }
        internal uint InsertMenu
        {
            get
            {
                return lastAddress;
            }
            set
            {
                lastAddress = value;
            }
        }
        internal uint ToggleAddin
        {
            get
            {
                return nextFont;
            }
            set
            {
                nextFont = value;
            }
        }
        internal ushort SplitDatabase
        {
            get
            {
                return categoryCount;
            }
            set
            {
                categoryCount = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ushort CloneBookmark
        {
            get
            {
                return nodeCollection;
            }
            set
            {
                nodeCollection = value;
            }
        }
        internal double SortQueue
        {
            get
            {
                return firstMessage;
            }
            set
            {
                firstMessage = value;
            }
        }
        internal double SearchMenuItem
        {
            get
            {
                return currentPropStore;
            }
            set
            {
                currentPropStore = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short InsertVector
        {
            get
            {
                return activeOutput;
            }
            set
            {
                activeOutput = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short TestServer
        {
            get
            {
                return colorID;
            }
            set
            {
                colorID = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short IncreaseOptions
        {
            get
            {
                return namesID;
            }
            set
            {
                namesID = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short SearchStore
        {
            get
            {
                return lineInitialized;
            }
            set
            {
                lineInitialized = value;
            }
        }
        internal ushort AllocateAssembly
        {
            get
            {
                return versionID;
            }
            set
            {
                versionID = value;
            }
        }
        internal ushort LoadSolution
        {
            get
            {
                return addressMap;
            }
            set
            {
                addressMap = value;
            }
        }
        internal short InsertDirectory
        {
            get
            {
                return valuesInitialized;
            }
            set
            {
                valuesInitialized = value;
            }
        }
        internal short RemoveMenu
        {
            get
            {
                return propStoreList;
            }
            set
            {
                propStoreList = value;
            }
        }
        internal short ShowTemplate
        {
            get
            {
                return versionAvailable;
            }
            set
            {
                versionAvailable = value;
            }
        }
        /// <summary>
        /// Reads the record from the current position. ConnectNode follows the same size and
        /// overrun rule as CommandSet.UpdateXmlFile, and then every field is read in stream order
        /// with no seeking.
        /// </summary>
        internal static OptionsFactory UpdateXmlFile(Stream keywordsID, uint windowAvailable)
        {
            long a = keywordsID.Position;
            OptionsFactory b = new OptionsFactory();
            if (windowAvailable > (uint)QueueHelper.SearchFile(1662222))
            {
                b.ConnectNode = (a + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1662226);
            }
            // The order of these reads is the layout of the record. Each helper is called with
            // b.logToken by ref, so reordering lines changes which bytes each field gets.
            b.keywordsID = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.windowAvailable = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.filterCollection = ViewFactory.BuildNetwork(keywordsID, ref b.logToken);
            b.lastAddress = ViewFactory.UnregisterAction(keywordsID, ref b.logToken);
            b.nextFont = ViewFactory.UnregisterAction(keywordsID, ref b.logToken);
            b.categoryCount = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.nodeCollection = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            // These four values are read and thrown away. The reads still have to happen so that
            // activeOutput and the fields after it are taken from the right place.
            uint bw = ViewFactory.UnregisterAction(keywordsID, ref b.logToken);
            uint bx = ViewFactory.UnregisterAction(keywordsID, ref b.logToken);
            uint by = ViewFactory.UnregisterAction(keywordsID, ref b.logToken);
            uint bz = ViewFactory.UnregisterAction(keywordsID, ref b.logToken);
            // From here on the record alternates between groups read with BatchBuildDomain and
            // with AllocateOptions, matching the short and ushort fields they fill.
            b.activeOutput = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.colorID = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.namesID = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.lineInitialized = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.versionID = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.addressMap = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.valuesInitialized = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.propStoreList = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.versionAvailable = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            return b;
        }
    }
    /// <summary>
    /// A record of mostly short fields. Several of them also have a scaled form, computed as the
    /// raw value times a SearchFile multiplier divided by the divisor passed to the constructor.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ComponentType : ViewFactory
    {
        /// <summary>
        /// The divisor shared by all the scaled properties; it is set once in the constructor.
        /// </summary>
        private int nodeCollection;
        private ushort keywordsID;
        private ushort windowAvailable;
        private short windowMap;
        private short rootReason;
        private short handlerHeader;
        private ushort namesHandle;
        private short rootWindow;
        private short fontCollection;
        private short parentKeywords;
        private short parentVariable;
        private short cancelCollection;
        private short captionPosition;
        private short firstCaption;
        private short filterPosition;
        private short uriHandle;
        private short generatorID;
        private short pathHeader;
        private ushort firstAddress;
        /// <summary>
        /// keywordsID becomes the divisor for the scaled properties. Zero makes every scaled
        /// property throw DivideByZeroException, because the division is integer division.
        /// </summary>
        internal ComponentType(int keywordsID)
        {
            keywordsCount = QueueHelper.SearchFile(1662270);
            nodeCollection = keywordsID;
       }
        internal ushort PublishToolbox
        {
            get
            {
                return keywordsID;
            }
            set
            {
                keywordsID = value;
            }
        }
        internal ushort DeployToolbox
        {
            get
            {
                return windowAvailable;
            }
            set
            {
                windowAvailable = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short CheckProcess
        {
            get
            {
                return windowMap;
            }
            set
            {
                windowMap = value;
            }
        }
        /// <summary>
        /// Uses integer arithmetic that truncates toward zero. For example, windowMap = -300,
        /// multiplier M and divisor 1000 give (-300·M)/1000, where a fractional result is rounded
        /// toward zero, not down.
        /// </summary>
        internal int ClearIcon
        {
            get
            {
                return windowMap * QueueHelper.SearchFile(1662234) / nodeCollection;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short ProcessDialog
        {
            get
            {
                return rootReason;
            }
            set
            {
                rootReason = value;
            }
        }
        /// <summary>
        /// Scales rootReason the same way ClearIcon scales windowMap.
        /// </summary>
        internal int DisposeDomain
        {
            get
            {
                return rootReason * QueueHelper.SearchFile(1662238) / nodeCollection;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short ReplaceXmlFile
        {
            get
            {
                return handlerHeader;
            }
            set
            {
                handlerHeader = value;
            }
        }
        /// <summary>
        /// Scales handlerHeader the same way ClearIcon scales windowMap.
        /// </summary>
        internal int DeploySymbol
        {
            get
            {
                return handlerHeader * QueueHelper.SearchFile(1662242) / nodeCollection;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ushort ResolveTemplate
        {
            get
            {
                return namesHandle;
            }
            set
            {
                namesHandle = value;
            }
        }
        /// <summary>
        /// The raw namesHandle is unsigned, so this scaled value is never negative as long as the
        /// multiplier and divisor are both positive.
        /// </summary>
        internal int DetachImage
        {
            get
            {
                return namesHandle * QueueHelper.SearchFile(1662246) / nodeCollection;
            }
        }
        internal short GenerateBuilder
        {
            get
            {
                return rootWindow;
            }
            set
            {
                rootWindow = value;
            }
        }
        /// <summary>
        /// Scales rootWindow the same way ClearIcon scales windowMap.
        /// </summary>
        internal int PrintComponent
        {
            get
            {
                return rootWindow * QueueHelper.SearchFile(1662250) / nodeCollection;
            }
        }
        internal short AddPciture
        {
            get
            {
                return fontCollection;
            }
            set
            {
                fontCollection = value;
            }
        }
        /// <summary>
        /// Scales fontCollection the same way ClearIcon scales windowMap.
        /// </summary>
        internal int ShowSolution
        {
            get
            {
                return fontCollection * QueueHelper.SearchFile(1662254) / nodeCollection;
            }
        }
        internal short EnableFile
        {
            get
            {
                return parentKeywords;
            }
            set
            {
                parentKeywords = value;
            }
        }
        /// <summary>
        /// Scales parentKeywords the same way ClearIcon scales windowMap.
        /// </summary>
        internal int OrderAddin
        {
            get
            {
                return parentKeywords * QueueHelper.SearchFile(1662258) / nodeCollection;
            }
        }
        internal short ClearAction
        {
            get
            {
                return parentVariable;
            }
            set
            {
                parentVariable = value;
            }
        }
        internal short LoadPath
        {
            get
            {
                return cancelCollection;
            }
            set
            {
                cancelCollection = value;
            }
        }
        internal short DetachDrive
        {
            get
            {
                return captionPosition;
            }
            set
            {
                captionPosition = value;
            }
        }
        internal short EnableNetwork
        {
            get
            {
                return firstCaption;
            }
            set
            {
                firstCaption = value;
            }
        }
        internal short SavePartition
        {
            get
            {
                return filterPosition;
            }
            set
            {
                filterPosition = value;
            }
        }
        internal short PrintLine
        {
            get
            {
                return uriHandle;
            }
            set
            {
                uriHandle = value;
            }
        }
        internal short DisconnectTemplate
        {
            get
            {
                return generatorID;
            }
            set
            {
                generatorID = value;
            }
        }
        internal short OrderFile
        {
            get
            {
                return pathHeader;
            }
            set
            {
                pathHeader = value;
            }
        }
        internal ushort UncheckDeployment
        {
            get
            {
                return firstAddress;
            }
            set
            {
                firstAddress = value;
            }
        }
        /// <summary>
        /// firstCategory is passed to the constructor as the divisor for the scaled properties. The
        /// fields are then read in stream order, with the ushort fields (the first two, namesHandle
        /// and the last) read by AllocateOptions and every short field read by BatchBuildDomain.
        /// </summary>
        internal static ComponentType UpdateXmlFile(Stream keywordsID, uint windowAvailable, int firstCategory)
        {
            long a = keywordsID.Position;
            ComponentType b = new ComponentType(firstCategory);
            if (windowAvailable > (uint)QueueHelper.SearchFile(1662262))
            {
                b.ConnectNode = (a + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1662266);
            }
            b.keywordsID = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.windowAvailable = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.windowMap = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.rootReason = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.handlerHeader = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.namesHandle = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.rootWindow = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.fontCollection = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.parentKeywords = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.parentVariable = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.cancelCollection = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.captionPosition = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.firstCaption = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.filterPosition = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.uriHandle = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.generatorID = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.pathHeader = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            b.firstAddress = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            return b;
        }
    }
    /// <summary>
    /// Two parallel arrays of the same length. ChangeForm holds the raw values read from the
    /// stream, and ClearAspect holds each value after scaling.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BookmarkTable : ViewFactory
    {
        private ushort[] currentFont;
        private ushort[] reasonToken;
        internal BookmarkTable()
        {
            keywordsCount = QueueHelper.SearchFile(1662306);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ushort[] ClearAspect
        {
            get
            {
                return currentFont;
            }
            set
            {
                currentFont = value;
            }
        }
        internal ushort[] ChangeForm
        {
            get
            {
                return reasonToken;
            }
            set
            {
                reasonToken = value;
            }
        }
        /// <summary>
        /// firstCategory is the number of entries and sets the length of both arrays, so a negative
        /// count makes the allocation throw. lastHandler is the divisor used when scaling each raw
        /// value.
        /// </summary>
        internal static BookmarkTable UpdateXmlFile(Stream keywordsID, uint windowAvailable, int firstCategory, int lastHandler)
        {
            long a = keywordsID.Position;
            BookmarkTable b = new BookmarkTable();
            if (windowAvailable > (uint)QueueHelper.SearchFile(1662274))
            {
                b.ConnectNode = (a + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1662278);
            }
            b.currentFont = new ushort[firstCategory];
            b.reasonToken = new ushort[firstCategory];
            // Each entry in the stream is a ushort read by AllocateOptions followed by a value
            // read by BatchBuildDomain. Only the first is kept.
            for (int m = QueueHelper.SearchFile(1662282); m < firstCategory; m += QueueHelper.SearchFile(1662302))
            {
                b.reasonToken[m] = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
                // The scaled value is the raw value times one ToggleAssistant factor, divided by
                // lastHandler, plus a second ToggleAssistant term, then cast to ushort.
                b.currentFont[m] = (ushort)(b.reasonToken[m] * QueueHelper.ToggleAssistant(1662286) / lastHandler + QueueHelper.ToggleAssistant(1662294));
                // The second value of each entry is read and discarded, so the next iteration
                // starts at the next entry's first value.
                ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
            }
            return b;
        }
    }
    /// <summary>
    /// A count-prefixed list of AddinInvoker records. Each record is parsed in turn and moves the
    /// stream to its own end before the next one is read.
    /// </summary>
    internal class GroupSerializer : ViewFactory
    {
        private ushort lockAvailable;
        private AddinInvoker[] optionsDisposed;
        internal GroupSerializer()
        {
            keywordsCount = QueueHelper.SearchFile(1662350);
        }
        /// <summary>
        /// Returns the internal array itself, not a copy, so changes made through it also change
        /// this instance. It is null until UpdateXmlFile has run.
        /// </summary>
        internal AddinInvoker[] ReplaceOptions
        {
            get
            {
                return optionsDisposed;
            }
        }
        /// <summary>
        /// Scans the records in order and returns as soon as it finds one with DisconnectPath set;
        /// if none has it, it returns a second SearchFile-derived value. Every record must be
        /// non-null when this is read.
        /// </summary>
        internal bool SortXmlFile
        {
            get
            {
                for (int a = QueueHelper.SearchFile(1662310); a < optionsDisposed.Length; a += QueueHelper.SearchFile(1662318))
                {
                    if (optionsDisposed[a].DisconnectPath == true)
                    {
                        return QueueHelper.SearchFile(1662314) != 0;
                    }
                }
                return QueueHelper.SearchFile(1662322) != 0;
            }
        }
        internal bool RemoveNetwork
        {
            get
            {
                return QueueHelper.SearchFile(1662326) != 0;
            }
        }
        /// <summary>
        /// firstCategory is not used here directly. It is passed to every AddinInvoker as the
        /// divisor for its scaled values.
        /// </summary>
        internal static GroupSerializer UpdateXmlFile(Stream keywordsID, uint windowAvailable, ushort firstCategory)
        {
            long a = keywordsID.Position;
            GroupSerializer b = new GroupSerializer();
            if (windowAvailable > (uint)QueueHelper.SearchFile(1662330))
            {
                b.ConnectNode = (a + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1662334);
            }
            // The first ushort is stored, and the second is the record count. The count sets the
            // array length, so zero gives an empty array and skips the loop.
            b.lockAvailable = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            ushort e = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.optionsDisposed = new AddinInvoker[e];
            for (int x = QueueHelper.SearchFile(1662338); x < e; x += QueueHelper.SearchFile(1662346))
            {
                // Each record is parsed with a fixed size from SearchFile.
                // AddinInvoker.UpdateXmlFile ends by seeking past its own declared length, which
                // places the stream at the next record.
                b.optionsDisposed[x] = AddinInvoker.UpdateXmlFile(keywordsID, (uint)QueueHelper.SearchFile(1662342), firstCategory);
            }
            return b;
        }
    }
    /// <summary>
    /// One record holding a flags word and a dictionary that maps a combined pair of 16-bit values
    /// to a scaled short.
    /// </summary>
    internal class AddinInvoker : ViewFactory
    {
        private ushort lockAvailable;
        private ushort variableAvailable;
        /// <summary>
        /// Flags word. RegisterNode, ResolveBitmap, DisconnectPath and ViewPackage each test it
        /// against a mask, and OrderControl takes its high bits.
        /// </summary>
        private ushort filterEnabled;
        private Dictionary<int, short> captionInstance;
        internal AddinInvoker()
        {
            captionInstance = new Dictionary<int, short>();
        }
        internal ushort DisposeStream
        {
            get
            {
                return filterEnabled;
            }
        }
        /// <summary>
        /// Each flag property is true only when the masked bits equal the expected pattern exactly.
        /// When the mask and the expected value differ, this can test for a bit being clear as well
        /// as set.
        /// </summary>
        internal bool RegisterNode
        {
            get
            {
                return (filterEnabled & QueueHelper.SearchFile(1662354)) == QueueHelper.SearchFile(1662358);
            }
        }
        internal bool ResolveBitmap
        {
            get
            {
                return (filterEnabled & QueueHelper.SearchFile(1662362)) == QueueHelper.SearchFile(1662366);
            }
        }
        internal bool DisconnectPath
        {
            get
            {
                return (filterEnabled & QueueHelper.SearchFile(1662370)) == QueueHelper.SearchFile(1662374);
            }
        }
        internal bool ViewPackage
        {
            get
            {
                return (filterEnabled & QueueHelper.SearchFile(1662378)) == QueueHelper.SearchFile(1662382);
            }
        }
        internal bool ResolvePciture
        {
            get
            {
                return QueueHelper.SearchFile(1662386) != 0;
            }
        }
        internal bool ShowContext
        {
            get
            {
                return QueueHelper.SearchFile(1662390) != 0;
            }
        }
        /// <summary>
        /// The right shift keeps the high part of filterEnabled, and the byte cast keeps its low 8
        /// bits. UpdateXmlFile uses this value to decide whether the record has dictionary entries.
        /// </summary>
        internal byte OrderControl
        {
            get
            {
                return (byte)(filterEnabled >> QueueHelper.SearchFile(1662394));
            }
        }
        internal Dictionary<int, short> TestProcess
        {
            get
            {
                return captionInstance;
            }
            set
            {
                captionInstance = value;
            }
        }
        /// <summary>
        /// Looks up the value stored for a pair of values. The key is built by shifting the first
        /// value and OR-ing in the masked second. It has to match the key built in UpdateXmlFile,
        /// (first &lt;&lt; shift) + second, or lookups will never hit.
        /// </summary>
        internal short InsertComponent(int keywordsID, int windowAvailable)
        {
            int a = keywordsID << QueueHelper.SearchFile(1662398) | windowAvailable & QueueHelper.SearchFile(1662402);
            // A missing pair is not an error: the fallback value from SearchFile is returned
            // instead.
            if (captionInstance.ContainsKey(a) == true)
            {
                return captionInstance[a];
            }
            else
            {
                return (short)QueueHelper.SearchFile(1662406);
            }
        }
        /// <summary>
        /// Reads the record from the current position. firstCategory is the divisor used to scale
        /// each stored value, and the final seek moves the stream to a + variableAvailable whatever
        /// was read in between.
        /// </summary>
        internal static AddinInvoker UpdateXmlFile(Stream keywordsID, uint windowAvailable, ushort firstCategory)
        {
            long a = keywordsID.Position;
            AddinInvoker b = new AddinInvoker();
            if (windowAvailable > (uint)QueueHelper.SearchFile(1662410))
            {
                b.ConnectNode = (a + (long)windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1662414);
            }
            b.lockAvailable = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.variableAvailable = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            b.filterEnabled = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
            // Only records whose OrderControl matches this value carry dictionary entries. For any
            // other record, only the three header fields are read.
            if (b.OrderControl == QueueHelper.SearchFile(1662418))
            {
                // x is the largest number of entries that fit in the declared length: the header
                // bytes are subtracted and the rest is divided by the entry size.
                ushort x = (ushort)((b.variableAvailable - QueueHelper.SearchFile(1662422) - QueueHelper.SearchFile(1662426)) / QueueHelper.SearchFile(1662430));
                ushort y = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
                // Limits the stored entry count y to x, so a count that is too large cannot make
                // the loop read past the record.
                if (y > x)
                {
                    y = x;
                }
                // The stream is repositioned before the entry loop, using an offset and origin
                // that both come from SearchFile.
                keywordsID.Seek((long)QueueHelper.SearchFile(1662434), (SeekOrigin)QueueHelper.SearchFile(1662438));
                ushort @as, bm;
                short bn;
                int bp = QueueHelper.SearchFile(1662442);
                // Each entry is two ushort keys followed by a short value, read in that order.
                for (; bp < y; bp += QueueHelper.SearchFile(1662466))
                {
                    @as = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
                    bm = ViewFactory.AllocateOptions(keywordsID, ref b.logToken);
                    bn = ViewFactory.BatchBuildDomain(keywordsID, ref b.logToken);
                    // The value is scaled like BookmarkTable's: the raw short times a
                    // ToggleAssistant factor, divided by firstCategory, plus a second term, then
                    // cast back to short.
                    bn = (short)(bn * QueueHelper.ToggleAssistant(1662446) / firstCategory + QueueHelper.ToggleAssistant(1662454));
                    // Writing through the indexer means a repeated key replaces the earlier value
                    // instead of throwing.
                    b.TestProcess[(@as << QueueHelper.SearchFile(1662462)) + bm] = bn;
                }
            }
            // Jumps to the saved start plus the declared length, measured from the beginning of
            // the stream. GroupSerializer relies on this, because entries that were skipped or
            // clamped would otherwise leave the stream in the middle of this record.
            keywordsID.Seek(a + b.variableAvailable, SeekOrigin.Begin);
            return b;
        }
    }
}
