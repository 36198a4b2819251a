/*
 * Builds a numeric mapping object from a PDF dictionary and evaluates it. SaveComponent creates an
 * instance through the constructor, which allocates default arrays, and then overwrites fields
 * from dictionary entries: a BitmapInvoker, two optional double arrays, one or more
 * VectorDictionary objects, and two flags stored in BatchBuildToolbar. NavigateAssembly then
 * passes an input array through the collected VectorDictionary objects. When there are several, it
 * uses ResolvePane to size the result. An instance made by the constructor alone has no
 * VectorDictionary array, so IncreaseForm must be set, or the instance must come from
 * SaveComponent, before NavigateAssembly is called.
 */
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerType
    {

        private PdfDictionary keywordsID;
        private int windowAvailable;
        internal const int firstCategory = 32;
        private double[] lastHandler;
        private BitmapInvoker previousLock;
        private AffineTransform uriSet;
        private AffineTransform urlCollection;
        private bool urlLength;
        private double[] firstPropStore;
        private bool linePosition;
        /// <summary>
        /// Jagged array whose rows are allocated by the constructor's loop; the loop's start, its
        /// step and the row length all come from QueueHelper.SearchFile lookups.
        /// </summary>
        private double[][] managerCache;
        private bool[] activeWrapper;
        private System.Collections.Generic.List<double> nextUrl;
        /// <summary>
        /// Set only by SaveComponent or through IncreaseForm; NavigateAssembly reads its Length
        /// directly, so it must be non-null before any evaluation.
        /// </summary>
        private VectorDictionary[] activePropStore;


        /// <summary>
        /// Allocates defaults only: array sizes, the two flags and the starting ExitProject value
        /// all come from lookups, while ResolvePane, OpenOutline, JoinStub and IncreaseForm stay
        /// null.
        /// </summary>
        internal ServerType(PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
            double[] values = new double[QueueHelper.SearchFile(91145)];
            // BuildFile receives the freshly sized array before it becomes CheckBookmark;
            // SaveComponent replaces it only when the sessionHandle entry is an array.
            QueueHelper.BuildFile(values, 91149);
            lastHandler = values;
            urlLength = QueueHelper.SearchFile(91182) != 0;
            firstPropStore = new double[QueueHelper.SearchFile(91186)];
            linePosition = QueueHelper.SearchFile(91190) != 0;
            managerCache = new double[QueueHelper.SearchFile(91194)][];
            for (int i = QueueHelper.SearchFile(91198); i < managerCache.Length; i += QueueHelper.SearchFile(91206))
                managerCache[i] = new double[QueueHelper.SearchFile(91202)];
            activeWrapper = new bool[QueueHelper.SearchFile(91210)];
            windowAvailable = QueueHelper.SearchFile(91214);
            // Starts empty, and nothing in this file adds to it.
            nextUrl = new System.Collections.Generic.List<double>();
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfDictionary AttachView
        {
            get { return keywordsID; }
            set { keywordsID = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public int ExitProject
        {
            get { return windowAvailable; }
            set { windowAvailable = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public double[] CheckBookmark
        {
            get { return lastHandler; }
            set { lastHandler = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public BitmapInvoker ResolvePane
        {
            get { return previousLock; }
            set { previousLock = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public AffineTransform OpenOutline
        {
            get { return uriSet; }
            set { uriSet = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public AffineTransform JoinStub
        {
            get { return urlCollection; }
            set { urlCollection = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool FormatTextFile
        {
            get { return urlLength; }
            set { urlLength = value; }
        }

        public double[] DisableOutline
        {
            get { return firstPropStore; }
            set { firstPropStore = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool SortEmulator
        {
            get { return linePosition; }
            set { linePosition = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public double[][] PublishReference
        {
            get { return managerCache; }
            set { managerCache = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool[] BatchBuildToolbar
        {
            get { return activeWrapper; }
            set { activeWrapper = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Collections.Generic.List<double> BuildDevice
        {
            get { return nextUrl; }
            set { nextUrl = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public VectorDictionary[] IncreaseForm
        {
            get { return activePropStore; }
            set { activePropStore = value; }
        }


        /// <summary>
        /// Returns null when the childPath entry is missing or when the nodeMap array fails its
        /// length check; otherwise it returns the filled instance. The windowAvailable argument
        /// goes only to BitmapInvoker.DeleteEditor and is not stored in ExitProject.
        /// </summary>
        internal static ServerType SaveComponent(PdfDictionary keywordsID, int windowAvailable)
        {
            System.Collections.Generic.List<VectorDictionary> list = new System.Collections.Generic.List<VectorDictionary>();
            ServerType scope = new ServerType(keywordsID);
            int count = (int)keywordsID.LoadDeployment(AspectSettings.parentSyncObject, QueueHelper.ToggleAssistant(91065));
            if (keywordsID[AspectSettings.childPath] == null)
                return null;

            // ResolvePane has to be set before the nodeMap array check below, because that check
            // compares against its FormatTextFile.
            scope.ResolvePane = BitmapInvoker.DeleteEditor(keywordsID[AspectSettings.childPath], windowAvailable);

            PdfArray values = keywordsID[AspectSettings.activeCategory] as PdfArray;
            if (values != null)
            {
                // FormatTextFile and DisableOutline change only when activeCategory is an array;
                // otherwise the constructor's defaults remain.
                scope.FormatTextFile = QueueHelper.SearchFile(91073) != 0;
                scope.DisableOutline = values.IncreaseDomain();
            }
            PdfArray optionElem = keywordsID[AspectSettings.sessionHandle] as PdfArray;
            if (optionElem != null)
                scope.CheckBookmark = optionElem.IncreaseDomain();
            // nodeMap may be a single dictionary, which gives one VectorDictionary, or an array of
            // them; any other type leaves the list empty, so IncreaseForm becomes an empty array.
            PdfDictionary node = keywordsID[AspectSettings.nodeMap] as PdfDictionary;
            if (node != null)
                list.Add(VectorDictionary.ExitProject(node));
            else
            {
                PdfArray nodeList = keywordsID[AspectSettings.nodeMap] as PdfArray;
                if (nodeList != null)
                {
                    // Whether the array length equals ResolvePane.FormatTextFile becomes 1 or 0,
                    // and a match with the looked-up value aborts with null.
                    if ((nodeList.JoinTextFile == scope.ResolvePane.FormatTextFile ? 1 : 0) == QueueHelper.SearchFile(91077))
                        return null;
                    // Each element is cast with as, so an element that is not a dictionary reaches
                    // VectorDictionary.ExitProject as null.
                    for (int i = QueueHelper.SearchFile(91081); i < nodeList.JoinTextFile; i += QueueHelper.SearchFile(91085))
                        list.Add(VectorDictionary.ExitProject(nodeList[i] as PdfDictionary));
                }
            }
            scope.IncreaseForm = list.ToArray();
            scope.SortEmulator = QueueHelper.SearchFile(91089) != 0;
            bool expanded = QueueHelper.SearchFile(91093) != 0;
            bool selected = QueueHelper.SearchFile(91097) != 0;
            PdfArray attributesList = keywordsID[AspectSettings.namesList] as PdfArray;
            // When namesList is missing, the guard depends on a looked-up value alone; when it is
            // present, the array length must equal a looked-up value before the two flags are read
            // from it.
            if ((byte)(attributesList == null ? QueueHelper.SearchFile(91105) : (attributesList.JoinTextFile == QueueHelper.SearchFile(91101) ? 1 : 0)) != 0)
            {
                expanded = attributesList.AttachToolbox(QueueHelper.SearchFile(91109));
                selected = attributesList.AttachToolbox(QueueHelper.SearchFile(91113));
            }
            // Both flags are written at looked-up indices, so BatchBuildToolbar, sized in the
            // constructor, must be long enough for both.
            scope.BatchBuildToolbar[QueueHelper.SearchFile(91117)] = expanded;
            scope.BatchBuildToolbar[QueueHelper.SearchFile(91121)] = selected;
            return scope;
        }


        #region - Processing -


        /// <summary>
        /// When the VectorDictionary count matches a looked-up value, the whole output of the entry
        /// at a looked-up index is returned. Otherwise each slot i visited by the loop takes one
        /// element, at a looked-up position, of entry i's output. That path needs ResolvePane set,
        /// and IncreaseForm needs at least ResolvePane.FormatTextFile entries.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double[] NavigateAssembly(double[] keywordsID)
        {
            double[] doubleArray;
            if (activePropStore.Length == QueueHelper.SearchFile(91125))
                doubleArray = activePropStore[QueueHelper.SearchFile(91129)].BuildFile(keywordsID);
            else
            {
                // The result length comes from ResolvePane, not from the input length, and each
                // entry evaluates the full input even though only one element of its result is
                // kept.
                doubleArray = new double[previousLock.FormatTextFile];
                for (int i = QueueHelper.SearchFile(91133); i < doubleArray.Length; i += QueueHelper.SearchFile(91141))
                    doubleArray[i] = activePropStore[i].BuildFile(keywordsID)[QueueHelper.SearchFile(91137)];
            }
            return doubleArray;
        }

        #endregion

    }
}
