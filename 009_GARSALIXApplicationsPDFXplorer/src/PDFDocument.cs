/*
 * Decodes a header from a byte buffer into small holder objects, then builds a grid-like structure
 * of MenuDictionary entries from it. RegistryCollection.RebuildToolbar reads fields into a
 * ConditionInfo and passes them to SearchFile. SearchFile fills a BitmapProvider and sends the
 * data to one of two decoders, chosen by a flag. It then calls ExtractControl, which builds an
 * OutlineManager holding one MenuDictionary per row. ToggleAssistant unpacks a second layout into
 * a LineEventArgs, but its final ToggleDialog step ignores that data and returns a fixed value.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{


    /// <summary>
    /// Result of ExtractControl: keywordsID is the entry count and the length of windowAvailable,
    /// and firstCategory and lastHandler are the two sizes every entry was created with.
    /// </summary>
    internal class OutlineManager
    {
        internal int keywordsID; internal MenuDictionary[] windowAvailable; internal int firstCategory; internal int lastHandler; public OutlineManager()
        { }
    }
    /// <summary>
    /// Filled by RebuildToolbar: keywordsID picks the decoder in SearchFile, previousLock sizes the
    /// optional buffer, and the three UInt32 fields give the sizes and count.
    /// </summary>
    internal class ConditionInfo
    {
        internal bool keywordsID; internal UInt32 windowAvailable; internal UInt32 firstCategory; internal UInt32 lastHandler; internal int previousLock; public ConditionInfo()
        { }
    }
    /// <summary>
    /// Filled only by ToggleAssistant; the flags, DomainQueue and sizes all come from bit fields of
    /// a single byte or from multi-byte reads.
    /// </summary>
    internal class LineEventArgs
    {
        internal Byte keywordsID; internal UInt32 windowAvailable; internal UInt32 firstCategory; internal Int32 lastHandler; internal int previousLock; internal UInt32 uriSet; internal UInt32 urlCollection; internal bool urlLength; internal Int32 firstPropStore; internal bool linePosition; internal DomainQueue managerCache; internal bool activeWrapper; public LineEventArgs()
        { }
    }
    class RegistryCollection
    {
        public RegistryCollection() { }

        /// <summary>
        /// Builds the entry array; its length comes from windowAvailable.lastHandler plus a
        /// constant. Each entry is created with the same two sizes and passed to DeleteDomain with
        /// an offset of -index * previousLock, so each entry starts previousLock units further
        /// back. For example, with previousLock 10, index 2 gets -20. The value DeleteDomain
        /// returns is discarded.
        /// </summary>
        internal static OutlineManager ExtractControl(DatabaseType keywordsID, ConditionInfo windowAvailable, MenuDictionary firstCategory)
        {
            UInt32 lastHandler = windowAvailable.lastHandler + (UInt32)QueueHelper.SearchFile(1860120), previousLock = windowAvailable.windowAvailable, uriSet = windowAvailable.firstCategory; int urlCollection; OutlineManager urlLength = new OutlineManager(); urlLength.windowAvailable = new MenuDictionary[(Int32)lastHandler]; urlLength.keywordsID = (Int32)lastHandler; urlLength.firstCategory = (Int32)previousLock; urlLength.lastHandler = (Int32)uriSet; for (urlCollection = QueueHelper.SearchFile(1860124); urlCollection < (Int64)lastHandler; urlCollection += QueueHelper.SearchFile(1860136)) { urlLength.windowAvailable[urlCollection] = MenuDictionary.ToggleDialog(keywordsID, (Int32)previousLock, (Int32)uriSet); Int32 firstPropStore = MenuDictionary.DeleteDomain(keywordsID, urlLength.windowAvailable[urlCollection], firstCategory, -urlCollection * (Int32)previousLock, QueueHelper.SearchFile(1860128), (DomainQueue)QueueHelper.SearchFile(1860132)); } return urlLength;
        }
        /// <summary>
        /// linePosition's first size is windowAvailable * (lastHandler + constant), so it grows
        /// with both header fields. The eight previousLock slots are written by index, so
        /// BitmapProvider must already hold an array large enough for them. The results of both
        /// branch calls are discarded; only their effects on linePosition and managerCache reach
        /// ExtractControl, which runs after either branch.
        /// </summary>
        internal static OutlineManager SearchFile(DatabaseType keywordsID, ConditionTable windowAvailable, ConditionInfo firstCategory, byte[] lastHandler, int previousLock, int uriSet, byte[] urlCollection)
        {
            OutlineManager urlLength = null; MenuDictionary linePosition; BitmapProvider managerCache = new BitmapProvider(); linePosition = MenuDictionary.ToggleDialog(keywordsID, (Int32)firstCategory.windowAvailable * ((Int32)firstCategory.lastHandler + QueueHelper.SearchFile(1860140)), (Int32)firstCategory.firstCategory); managerCache.keywordsID = firstCategory.keywordsID; managerCache.windowAvailable = firstCategory.previousLock; managerCache.firstCategory = QueueHelper.SearchFile(1860144) != 0; managerCache.lastHandler = QueueHelper.SearchFile(1860148) != 0; managerCache.previousLock[QueueHelper.SearchFile(1860152)] = (byte)firstCategory.windowAvailable; managerCache.previousLock[QueueHelper.SearchFile(1860156)] = (byte)QueueHelper.SearchFile(1860160); managerCache.previousLock[QueueHelper.SearchFile(1860164)] = (byte)QueueHelper.SearchFile(1860168); managerCache.previousLock[QueueHelper.SearchFile(1860172)] = (byte)QueueHelper.SearchFile(1860176); managerCache.previousLock[QueueHelper.SearchFile(1860180)] = (byte)QueueHelper.SearchFile(1860184); managerCache.previousLock[QueueHelper.SearchFile(1860188)] = (byte)QueueHelper.SearchFile(1860192); managerCache.previousLock[QueueHelper.SearchFile(1860196)] = (byte)QueueHelper.SearchFile(1860200); managerCache.previousLock[QueueHelper.SearchFile(1860204)] = (byte)QueueHelper.SearchFile(1860208); if (firstCategory.keywordsID) { Int32 activeWrapper = AssistantCollection.OpenNetwork(keywordsID, windowAvailable, managerCache, lastHandler, previousLock, uriSet, linePosition); } else { ActivatorQueue uriSet1 = RegistryManager.SearchFile(lastHandler, previousLock); Int32 propertyDelegate = ComponentEventArgs.ExitProject(keywordsID, windowAvailable, managerCache, uriSet1, linePosition, urlCollection); } urlLength = ExtractControl(keywordsID, firstCategory, linePosition); return urlLength;
        }
        /// <summary>
        /// Throws AssemblyService, with a message that includes windowAvailable.keywordsID, when
        /// the declared length is below the header minimum. This check runs before any index is
        /// read from firstCategory. One byte is unpacked into a flag and a masked, shifted field by
        /// AND and shift, and further fields are read from fixed offsets. The payload starts at
        /// urlCollection, and its length is windowAvailable.lastHandler minus that offset.
        /// </summary>
        internal static int RebuildToolbar(DatabaseType keywordsID, ConditionTable windowAvailable, byte[] firstCategory)
        {
            ConditionInfo lastHandler = new ConditionInfo(); byte[] previousLock = null; byte uriSet; Int32 urlCollection = QueueHelper.SearchFile(1860212); if (windowAvailable.lastHandler < (UInt32)QueueHelper.SearchFile(1860216)) { throw new AssemblyService(string.Format(LineManager.ExtractControl(527207), windowAvailable.keywordsID)); } uriSet = firstCategory[QueueHelper.SearchFile(1860220)]; lastHandler.keywordsID = (UInt32)(uriSet & QueueHelper.SearchFile(1860224)) > (UInt32)QueueHelper.SearchFile(1860228); lastHandler.previousLock = (uriSet & QueueHelper.SearchFile(1860232)) >> QueueHelper.SearchFile(1860236); lastHandler.windowAvailable = firstCategory[QueueHelper.SearchFile(1860240)]; lastHandler.firstCategory = firstCategory[QueueHelper.SearchFile(1860244)]; lastHandler.lastHandler = (UInt32)ActivityStream.SearchFile(firstCategory, QueueHelper.SearchFile(1860248)); urlCollection += QueueHelper.SearchFile(1860252); if ((lastHandler.keywordsID ? 1 : 0) == QueueHelper.SearchFile(1860256)) { Int32 urlLength = ComponentEventArgs.ExtractControl(lastHandler.previousLock); previousLock = new byte[urlLength]; } windowAvailable.urlCollection = SearchFile(keywordsID, windowAvailable, lastHandler, firstCategory, urlCollection, (Int32)((UInt32)windowAvailable.lastHandler - urlCollection), previousLock); return windowAvailable.urlCollection != null ? QueueHelper.SearchFile(1860264) : QueueHelper.SearchFile(1860260);
        }
        /// <summary>
        /// Returns a constant whatever it is given; none of the parameters are read.
        /// </summary>
        internal static int ToggleDialog(DatabaseType keywordsID, ConditionTable windowAvailable, LineEventArgs firstCategory, byte[] lastHandler, int previousLock, int uriSet, MenuDictionary urlCollection, byte[] urlLength)
        {
            Int32 firstPropStore = QueueHelper.SearchFile(1860268); return firstPropStore;
        }
        /// <summary>
        /// Parsing starts at offset lastHandler, and previousLock moves forward through the buffer.
        /// Before each group of reads, a length check throws AssemblyService. In the later checks,
        /// uint minus int is evaluated as long, so an offset past the declared length gives a
        /// negative remainder and throws rather than wrapping.
        /// </summary>
        internal static int ToggleAssistant(DatabaseType keywordsID, ConditionTable windowAvailable, byte[] firstCategory, int lastHandler)
        {
            // The single flag byte is split into five fields by mask-and-shift pairs. The
            // DomainQueue value is cast from its bits without a range check. The buffer in
            // linePosition is allocated only when the flag test matches. The sizes of the
            // MenuDictionary come from the ReferenceLayout that LoadOutline filled, not from msg.
            Int32 previousLock = lastHandler; ReferenceLayout urlCollection = new ReferenceLayout(); LineEventArgs msg = new LineEventArgs(); MenuDictionary urlLength = null; byte[] linePosition = null; if (windowAvailable.lastHandler < (UInt32)QueueHelper.SearchFile(1860272)) { throw new AssemblyService(string.Format(LineManager.ExtractControl(527207), windowAvailable.keywordsID)); } ConditionTable.LoadOutline(urlCollection, firstCategory, lastHandler); previousLock += QueueHelper.SearchFile(1860276); if (windowAvailable.lastHandler < (UInt32)QueueHelper.SearchFile(1860280)) { throw new AssemblyService(string.Format(LineManager.ExtractControl(527207), windowAvailable.keywordsID)); } msg.keywordsID = firstCategory[previousLock]; msg.urlLength = (UInt32)(msg.keywordsID & QueueHelper.SearchFile(1860284)) > (UInt32)QueueHelper.SearchFile(1860288); msg.firstPropStore = (msg.keywordsID & QueueHelper.SearchFile(1860292)) >> QueueHelper.SearchFile(1860296); msg.linePosition = (UInt32)((msg.keywordsID & QueueHelper.SearchFile(1860300)) >> QueueHelper.SearchFile(1860304)) > (UInt32)QueueHelper.SearchFile(1860308); msg.managerCache = (DomainQueue)((msg.keywordsID & QueueHelper.SearchFile(1860312)) >> QueueHelper.SearchFile(1860316)); msg.activeWrapper = (UInt32)((msg.keywordsID & QueueHelper.SearchFile(1860320)) >> QueueHelper.SearchFile(1860324)) > (UInt32)(QueueHelper.SearchFile(1860328)); previousLock += QueueHelper.SearchFile(1860332); if ((UInt32)windowAvailable.lastHandler - previousLock < QueueHelper.SearchFile(1860336)) { throw new AssemblyService(string.Format(LineManager.ExtractControl(527207), windowAvailable.keywordsID)); } msg.windowAvailable = (UInt32)ActivityStream.SearchFile(firstCategory, previousLock); msg.firstCategory = (UInt32)ActivityStream.SearchFile(firstCategory, previousLock + QueueHelper.SearchFile(1860340)); msg.lastHandler = ActivityStream.SearchFile(firstCategory, previousLock + QueueHelper.SearchFile(1860344)); msg.previousLock = ActivityStream.SearchFile(firstCategory, previousLock + QueueHelper.SearchFile(1860348)); previousLock += QueueHelper.SearchFile(1860352); if ((UInt32)windowAvailable.lastHandler - previousLock < QueueHelper.SearchFile(1860356)) { throw new AssemblyService(string.Format(LineManager.ExtractControl(527207), windowAvailable.keywordsID)); } msg.uriSet = (UInt32)ActivityStream.RebuildToolbar(firstCategory, previousLock); msg.urlCollection = (UInt32)ActivityStream.RebuildToolbar(firstCategory, previousLock + QueueHelper.SearchFile(1860360)); previousLock += QueueHelper.SearchFile(1860364); if ((msg.urlLength ? 1 : 0) == QueueHelper.SearchFile(1860368)) { Int32 uriSet = ComponentEventArgs.ExtractControl(msg.firstPropStore); linePosition = new byte[uriSet]; } urlLength = MenuDictionary.ToggleDialog(keywordsID, urlCollection.keywordsID, urlCollection.windowAvailable); Int32 urlCollection1 = ToggleDialog(keywordsID, windowAvailable, msg, firstCategory, previousLock, (Int32)((UInt32)windowAvailable.lastHandler - previousLock), urlLength, linePosition); return urlCollection1;
        }
    }
    internal class SelectionFactory
    {
        /// <summary>
        /// The three constants are distinct single bits (1, 2, 4), so they can be OR-combined into
        /// one mask and tested separately.
        /// </summary>
        internal UInt32 keywordsID; internal UInt32 windowAvailable; internal Int32 firstCategory; internal Int32 lastHandler; internal byte[] previousLock; internal const int uriSet = 1; internal const int urlCollection = 2; internal const int urlLength = 4;
        public SelectionFactory()
        { }
    }
    /// <summary>
    /// windowAvailable may point to a CommandManager, which in turn holds a DriveScope array, so
    /// the two types can form nested levels. It starts as null.
    /// </summary>
    internal class DriveScope
    {
        internal Int32 keywordsID; internal byte firstCategory; internal byte lastHandler; internal byte previousLock; internal CommandManager windowAvailable = null; public DriveScope()
        { }
    }
    class CommandManager
    {
        /// <summary>
        /// keywordsID stores its own value and is not derived from the length of windowAvailable,
        /// so any code that sets one must keep the other consistent.
        /// </summary>
        internal Int32 keywordsID; internal DriveScope[] windowAvailable;
        public CommandManager() { }
    }
    class OptionsSettings
    {
        internal int keywordsID; internal int windowAvailable; internal int firstCategory;

        internal OptionsSettings() { }
        /// <summary>
        /// Stores the three values as given, without validation.
        /// </summary>
        internal OptionsSettings(int keywordsID, int windowAvailable, int firstCategory)
        {
            this.keywordsID = keywordsID; this.windowAvailable = windowAvailable; this.firstCategory = firstCategory;
        }
    }
    class ViewStream
    {
        internal bool keywordsID; internal int windowAvailable; internal List<OptionsSettings> firstCategory;

        internal ViewStream() { }
        /// <summary>
        /// Copies the array into a new List, so later changes to the caller's array do not reach
        /// firstCategory; a null array throws ArgumentNullException from the List constructor.
        /// </summary>
        internal ViewStream(bool keywordsID, int windowAvailable, OptionsSettings[] firstCategory)
        {
            this.keywordsID = keywordsID; this.windowAvailable = windowAvailable; this.firstCategory = new List<OptionsSettings>(firstCategory);
        }
    }
}
