/*
 * DeviceManager adds constructor overloads and two properties on top of MemoryLoader. Each
 * constructor passes its source (a string, a Stream, a Font, a PdfDictionary or another
 * DeviceManager) straight to a base constructor. Most overloads fill the arguments the caller
 * leaves out with values from QueueHelper.SearchFile, and pass a null ConfigSite when none is
 * given. Both properties work on fields kept by the base class.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public partial class DeviceManager : MemoryLoader
    {
        /// <summary>
        /// Internal, so only this assembly can build one from a PdfDictionary.
        /// </summary>
        internal DeviceManager(PdfDictionary keywordsID, bool windowAvailable) : base(keywordsID, windowAvailable)
        {
        }
        /// <summary>
        /// The second base argument is a looked-up value, and the flag before the ConfigSite is
        /// true only when a second lookup returns nonzero.
        /// </summary>
        public DeviceManager(string keywordsID, double windowAvailable, bool firstCategory) : base(keywordsID, QueueHelper.SearchFile(1385162), windowAvailable, firstCategory, QueueHelper.SearchFile(1385166) != 0, (ConfigSite)null)
        {
        }
        public DeviceManager(string keywordsID, double windowAvailable, bool firstCategory, ConfigSite lastHandler) : base(keywordsID, QueueHelper.SearchFile(1385170), windowAvailable, firstCategory, QueueHelper.SearchFile(1385174) != 0, lastHandler)
        {
        }
        /// <summary>
        /// In the int overloads the caller supplies that second argument, so only the flag comes
        /// from a lookup.
        /// </summary>
        public DeviceManager(string keywordsID, int windowAvailable, double firstCategory, bool lastHandler) : base(keywordsID, windowAvailable, firstCategory, lastHandler, QueueHelper.SearchFile(1385178) != 0, (ConfigSite)null)
        {
        }
        public DeviceManager(string keywordsID, int windowAvailable, double firstCategory, bool lastHandler, ConfigSite previousLock) : base(keywordsID, windowAvailable, firstCategory, lastHandler, QueueHelper.SearchFile(1385182) != 0, previousLock)
        {
        }
        /// <summary>
        /// The Stream overloads follow the same pattern as the string ones, with their own lookup
        /// keys.
        /// </summary>
        public DeviceManager(System.IO.Stream keywordsID, double windowAvailable, bool firstCategory) : base(keywordsID, QueueHelper.SearchFile(1385186), windowAvailable, firstCategory, QueueHelper.SearchFile(1385190) != 0, (ConfigSite)null)
        {
        }
        public DeviceManager(System.IO.Stream keywordsID, double windowAvailable, bool firstCategory, ConfigSite lastHandler) : base(keywordsID, QueueHelper.SearchFile(1385194), windowAvailable, firstCategory, QueueHelper.SearchFile(1385198) != 0, lastHandler)
        {
        }
        public DeviceManager(System.IO.Stream keywordsID, int windowAvailable, double firstCategory, bool lastHandler) : base(keywordsID, windowAvailable, firstCategory, lastHandler, QueueHelper.SearchFile(1385202) != 0, (ConfigSite)null)
        {
        }
        public DeviceManager(System.IO.Stream keywordsID, int windowAvailable, double firstCategory, bool lastHandler, ConfigSite previousLock) : base(keywordsID, windowAvailable, firstCategory, lastHandler, QueueHelper.SearchFile(1385206) != 0, previousLock)
        {
        }
        public DeviceManager(DeviceManager keywordsID) : base((MemoryLoader)keywordsID)
        {
        }
        /// <summary>
        /// Chaining to the copy constructor runs the base copy first, so this SaveConnection value
        /// replaces whatever was copied.
        /// </summary>
        public DeviceManager(DeviceManager keywordsID, double windowAvailable) : this(keywordsID)
        {
            SaveConnection = windowAvailable;
        }
        /// <summary>
        /// The Font overloads take no size argument, and the flag is again looked up.
        /// </summary>
        public DeviceManager(System.Drawing.Font keywordsID, bool windowAvailable) : base(keywordsID, windowAvailable, QueueHelper.SearchFile(1385210) != 0, (ConfigSite)null)
        {
        }
        public DeviceManager(System.Drawing.Font keywordsID, bool windowAvailable, ConfigSite firstCategory) : base(keywordsID, windowAvailable, QueueHelper.SearchFile(1385214) != 0, firstCategory)
        {
        }
        /// <summary>
        /// Reads and writes the previousLock field directly, with no checks.
        /// </summary>
        public bool ExitIcon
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
        /// <summary>
        /// Read-only view of the ConfigSite kept in firstCategory.
        /// </summary>
        public ConfigSite ConnectAction
        {
            get { return firstCategory; }
        }
    }
}
