/*
 * Stores seven independent boolean settings, each read and written through its own public
 * property. There is no validation and no interaction between fields, except that ListActivity and
 * AttachView share one field.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public partial class ConfigSite
    {
        private bool keywordsID;
        private bool windowAvailable;
        private bool firstCategory;
        private bool lastHandler;
        private bool previousLock;
        private bool uriSet;
        private bool urlCollection;

        /// <summary>
        /// Every flag starts false, the default for bool fields, because the constructor assigns
        /// nothing.
        /// </summary>
        public ConfigSite()
        {
        }

        public bool DeleteDomain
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

        public bool DeployEditor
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

        public bool LoadOutline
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

        public bool ToggleBitmap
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

        public bool IncreaseXmlFile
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

        public bool OpenNetwork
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

        public bool ListActivity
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

        /// <summary>
        /// Internal read-only view of the same field that ListActivity uses. Setting ListActivity
        /// therefore changes what AttachView returns, and there is no separate setter.
        /// </summary>
        internal bool AttachView
        {
            get
            {
                return urlCollection;
            }
        }
    }
}
