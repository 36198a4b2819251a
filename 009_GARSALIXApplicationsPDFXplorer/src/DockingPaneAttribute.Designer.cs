namespace GARSALIX.Applications.PDFXplorer
{
    internal class DockingPaneAttribute
    {
        internal double[] keywordsID;
        internal double[] windowAvailable;
        internal double[] firstCategory;
        internal double[] lastHandler;
        internal double previousLock;
        internal int uriSet;
        internal int urlCollection;
        internal int urlLength;
        internal int firstPropStore;
        internal double[] linePosition;
        internal double[] managerCache;
        internal double activeWrapper;
        internal int rootVariable;
        internal double versionMap;
        internal int pathCollection;
        internal uint reasonList;
        internal int logCount;
        internal int nodeInitialized;
        internal double nextUrl = QueueHelper.ToggleAssistant(102461);
        internal int activePropStore = QueueHelper.SearchFile(102469);

        internal DockingPaneAttribute()
        {
        }
    }
}
