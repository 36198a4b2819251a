/*
 * Holds a set of values in one object: two strings, a string array, six long fields and a
 * PdfArray. Each is read and written through an internal property with no checks. The long fields
 * start from QueueHelper.RebuildToolbar values rather than zero. m_MapToken has no initializer and
 * starts as null.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class ViewAttribute
    {
        // Fields
        private string m_MapToken;
        private string m_OrderMap = null;
        private string[] m_Overrides = null;
        /// <summary>
        /// Each long field gets its own QueueHelper.RebuildToolbar value when the object is built,
        /// so a freshly built instance does not start at zero.
        /// </summary>
        private long m_PageIndex = QueueHelper.RebuildToolbar(16849);
        private long m_RefCache = QueueHelper.RebuildToolbar(16857);
        private long m_RefCount = QueueHelper.RebuildToolbar(16865);
        private long m_RefStub = QueueHelper.RebuildToolbar(16873);
        private long m_RefText = QueueHelper.RebuildToolbar(16881);
        private long m_RefVersion = QueueHelper.RebuildToolbar(16889);
        /// <summary>
        /// The getter and setter pass the PdfArray reference through. A caller that changes the
        /// returned array changes the one held here.
        /// </summary>
        private PdfArray m_TypeToken = null;

        // Methods
        internal ViewAttribute()
        {
        }

        // Properties
        internal string ToggleBitmap
        {
            get
            {
                return this.m_MapToken;
            }
            set
            {
                this.m_MapToken = value;
            }
        }

        internal string IncreaseXmlFile
        {
            get
            {
                return this.m_OrderMap;
            }
            set
            {
                this.m_OrderMap = value;
            }
        }

        internal string[] OpenNetwork
        {
            get
            {
                return this.m_Overrides;
            }
            set
            {
                this.m_Overrides = value;
            }
        }

        internal long ListActivity
        {
            get
            {
                return this.m_PageIndex;
            }
            set
            {
                this.m_PageIndex = value;
            }
        }

        internal long AttachView
        {
            get
            {
                return this.m_RefCache;
            }
            set
            {
                this.m_RefCache = value;
            }
        }

        internal long ExitProject
        {
            get
            {
                return this.m_RefCount;
            }
            set
            {
                this.m_RefCount = value;
            }
        }

        internal long CheckBookmark
        {
            get
            {
                return this.m_RefStub;
            }
            set
            {
                this.m_RefStub = value;
            }
        }

        internal long ResolvePane
        {
            get
            {
                return this.m_RefText;
            }
            set
            {
                this.m_RefText = value;
            }
        }

        internal long OpenOutline
        {
            get
            {
                return this.m_RefVersion;
            }
            set
            {
                this.m_RefVersion = value;
            }
        }

        internal PdfArray JoinStub
        {
            get
            {
                return this.m_TypeToken;
            }
            // Stores the reference as given, null included.
            set
            {
                this.m_TypeToken = value;
            }
        }
    }
}
