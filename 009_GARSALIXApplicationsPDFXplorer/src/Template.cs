/*
 * Creates a Template from a PDF dictionary whose messageInstance entry must be a ViewEditor;
 * otherwise the result is null. OpenOutline wraps that controller in a RegistryType and takes its
 * InsertPath as the BookmarkType. It sizes two empty arrays from the caller's count and fills
 * OpenNetwork, IncreaseXmlFile and ResolvePane from further dictionary entries. ExitProject and
 * CheckBookmark are left unset here.
 */
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Template
    {

        private RegistryType keywordsID;
        private BookmarkType windowAvailable;
        private bool firstCategory;
        private double[] lastHandler;
        private ActivatorFactory[] previousLock;
        private ReferenceInfo[] uriSet;
        private object urlCollection;
        private int[] urlLength;
        private VectorDictionary firstPropStore;


        #region - Accessors -


        [EditorBrowsable(EditorBrowsableState.Never)]
        public RegistryType LoadOutline
        {
            get { return keywordsID; }
            set { keywordsID = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public BookmarkType ToggleBitmap
        {
            get { return windowAvailable; }
            set { windowAvailable = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IncreaseXmlFile
        {
            get { return firstCategory; }
            set { firstCategory = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public double[] OpenNetwork
        {
            get { return lastHandler; }
            set { lastHandler = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public ActivatorFactory[] ListActivity
        {
            get { return previousLock; }
            set { previousLock = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public ReferenceInfo[] AttachView
        {
            get { return uriSet; }
            set { uriSet = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public object ExitProject
        {
            get { return urlCollection; }
            set { urlCollection = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public int[] CheckBookmark
        {
            get { return urlLength; }
            set { urlLength = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public VectorDictionary ResolvePane
        {
            get { return firstPropStore; }
            set { firstPropStore = value; }
        }


        #endregion



        /// <summary>
        /// windowAvailable only sizes ListActivity and AttachView; their slots stay null, and a
        /// negative value makes the array allocation throw.
        /// </summary>
        internal static Template OpenOutline(PdfDictionary keywordsID, int windowAvailable)
        {
            Template template = null;

            ViewEditor controller = keywordsID[AspectSettings.messageInstance] as ViewEditor;
            if (controller != null)
            {
                template = new Template();
                template.ListActivity = new ActivatorFactory[windowAvailable];
                template.AttachView = new ReferenceInfo[windowAvailable];
                template.LoadOutline = new RegistryType(controller);

                // The as cast yields null when InsertPath is some other type, and ToggleBitmap
                // then stays null.
                BookmarkType bookmark = template.LoadOutline.InsertPath as BookmarkType;
                template.ToggleBitmap = bookmark;
                // GrayColorSpace is the fallback when there is no BookmarkType or it has no
                // ToggleDialog. It only affects the size of the default OpenNetwork array below.
                BitmapInvoker appData = new GrayColorSpace();
                // When a bookmark exists, its ToggleDialog replaces the fallback only if it is
                // non-null; when there is no bookmark, the choice rests on a looked-up value.
                if ((byte)(bookmark == null ? QueueHelper.SearchFile(91218) : (bookmark.ToggleDialog != null ? 1 : 0)) != 0)
                    appData = bookmark.ToggleDialog;

                // An explicit timerCollection array takes precedence; otherwise OpenNetwork is a
                // zero-filled array with one slot for each unit of appData.FormatTextFile.
                PdfArray pageElem = keywordsID[AspectSettings.timerCollection] as PdfArray;
                if (pageElem != null)
                    template.OpenNetwork = pageElem.IncreaseDomain();
                else
                    template.OpenNetwork = new double[appData.FormatTextFile];

                // BuildEmulator is given an empty default, and IncreaseXmlFile is true only when
                // the returned text equals the string from LineManager.ExtractControl.
                template.IncreaseXmlFile = keywordsID.BuildEmulator(AspectSettings.managerHeader, "") == LineManager.ExtractControl(350922);

                // When valuesPosition is not a PdfDictionary, ResolvePane stays null.
                PdfDictionary param = keywordsID[AspectSettings.valuesPosition] as PdfDictionary;
                if (param != null)
                    template.firstPropStore = VectorDictionary.ExitProject(param);
            }
            return template;
        }
    }
}
