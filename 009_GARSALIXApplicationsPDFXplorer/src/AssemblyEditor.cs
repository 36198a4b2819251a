/*
 * Holds a flat record of flags, counters, doubles and two object references. The internal
 * constructor fills the first group of fields from QueueHelper.SearchFile lookups, with integer
 * keys that rise by 4 per field, and leaves the rest at their defaults.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class AssemblyEditor
    {
        internal bool activePropStore;
        internal uint rootVariable;
        internal PartitionCollection versionMap;
        internal uint address;
        internal AffineTransform nextUrl;
        internal int activeWrapper;
        internal uint handlerEnabled;
        internal uint keywordsID;
        internal uint windowAvailable;
        internal uint firstCategory;
        internal uint lastHandler;
        internal uint previousLock;
        internal uint uriSet;
        internal uint wrapperInitialized;
        internal uint lineID;
        internal uint keywordsList;
        internal uint lineCache;
        internal uint captionCache;
        internal uint nodeHeader;
        internal bool urlCollection;
        internal double urlLength;
        internal double firstPropStore;
        internal double linePosition;
        internal int managerCache;
        internal uint pathCollection;
        internal double[] reasonList;
        internal double logCount;
        internal uint nodeInitialized;
        internal uint firstValues;
        internal uint categoryCount;
        internal uint cancelAvailable;
        internal uint windowMap;
        internal int rootReason;
        internal int captionPosition;
        internal int propStoreInitialized;
        internal int dataMap;
        internal int activeLog;

        /// <summary>
        /// Only code in the same assembly can construct this. Fields from captionCache onward are
        /// not assigned here, so they stay 0, false or null until other code sets them.
        /// </summary>
        internal AssemblyEditor()
        {
            // Any nonzero lookup result counts as true, so both 1 and -1 give true.
            this.activePropStore = QueueHelper.SearchFile(99837) != 0;
            // The cast to uint reinterprets the signed result, so in an unchecked context a result
            // of -1 becomes 4294967295; the same holds for each uint cast below.
            this.rootVariable = (uint)QueueHelper.SearchFile(99841);
            this.versionMap = null;
            this.address = (uint)QueueHelper.SearchFile(99845);
            this.nextUrl = null;
            // activeWrapper keeps the result signed, with no cast.
            this.activeWrapper = QueueHelper.SearchFile(99849);
            this.handlerEnabled = (uint)QueueHelper.SearchFile(99853);
            this.keywordsID = (uint)QueueHelper.SearchFile(99857);
            this.windowAvailable = (uint)QueueHelper.SearchFile(99861);
            this.firstCategory = (uint)QueueHelper.SearchFile(99865);
            this.lastHandler = (uint)QueueHelper.SearchFile(99869);
            this.previousLock = (uint)QueueHelper.SearchFile(99873);
            this.uriSet = (uint)QueueHelper.SearchFile(99877);
            this.wrapperInitialized = (uint)QueueHelper.SearchFile(99881);
            this.lineID = (uint)QueueHelper.SearchFile(99885);
            this.keywordsList = (uint)QueueHelper.SearchFile(99889);
            this.lineCache = (uint)QueueHelper.SearchFile(99893);
        }
    }
}
