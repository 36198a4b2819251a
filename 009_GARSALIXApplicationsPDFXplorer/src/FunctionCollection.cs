/*
 * Bundles one entry's state: a link to another FunctionCollection, two DirectorySettings
 * references, three ints, two DirectoryManager values and a DialogOptions array, each exposed
 * through a read-write property. The constructor builds a single DirectorySettings that wraps the
 * given LineProvider and uses it for both ToggleBitmap and IncreaseXmlFile, so the two start out
 * as the same object until one of them is reassigned.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    class FunctionCollection
    {
        private FunctionCollection keywordsID;
        private DirectorySettings windowAvailable;
        private DirectorySettings firstCategory;
        private int lastHandler;
        private int previousLock;
        private int uriSet;
        private DirectoryManager urlCollection;
        private DirectoryManager urlLength;
        private DialogOptions[] firstPropStore;
        /// <summary>
        /// ListActivity takes the integer argument, and AttachView copies the provider's
        /// FormatTextFile once into an int field, so later changes to the provider are not
        /// reflected. OpenNetwork stays at zero, and LoadOutline and ResolvePane start null, so
        /// callers must check them before use.
        /// </summary>
        internal FunctionCollection(int keywordsID, LineProvider windowAvailable)
        {
            DirectorySettings settings = new DirectorySettings();
            settings.RebuildToolbar = windowAvailable;
            previousLock = keywordsID;
            uriSet = windowAvailable.FormatTextFile;
            this.windowAvailable = settings;
            firstCategory = settings;
            // Both DirectoryManager defaults come from QueueHelper lookups cast directly to that
            // type.
            urlCollection = (DirectoryManager)QueueHelper.SearchFile(1642744);
            urlLength = (DirectoryManager)QueueHelper.SearchFile(1642748);
            firstPropStore = null;
            this.keywordsID = null;
        }
        internal FunctionCollection LoadOutline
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
        internal DirectorySettings ToggleBitmap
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
        internal DirectorySettings IncreaseXmlFile
        {
            get
            {
                return firstCategory;
            }
            set
            {
                firstCategory = value;
            }
        }
        internal int OpenNetwork
        {
            get
            {
                return lastHandler;
            }
            set
            {
                lastHandler = value;
            }
        }
        internal int ListActivity
        {
            get
            {
                return previousLock;
            }
            set
            {
                previousLock = value;
            }
        }
        internal int AttachView
        {
            get
            {
                return uriSet;
            }
            set
            {
                uriSet = value;
            }
        }
        internal DirectoryManager ExitProject
        {
            get
            {
                return urlCollection;
            }
            set
            {
                urlCollection = value;
            }
        }
        internal DirectoryManager CheckBookmark
        {
            get
            {
                return urlLength;
            }
            set
            {
                urlLength = value;
            }
        }
        internal DialogOptions[] ResolvePane
        {
            get
            {
                return firstPropStore;
            }
            set
            {
                firstPropStore = value;
            }
        }
    }
}
