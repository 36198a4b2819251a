namespace GARSALIX.Applications.PDFXplorer
{
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraTreeList.Nodes;

    /// <summary>
    /// Stores a set of boolean flags in a property store.
    /// </summary>
    public class DiskConverter
    {
        private PdfDictionary keywordsID = null;

        /// <summary>
        /// Initializes an instance of DiskConverter.
        /// </summary>
        public DiskConverter()
        {
            // A default instance uses an empty PdfDictionary, so all three flags start as false.
            this.keywordsID = new PdfDictionary();
        }
        /// <summary>
        /// Initializes an instance of DiskConverter.
        /// </summary>
        internal DiskConverter(PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
        }

        /// <summary>
        /// Gets a reference to the properties stored by
        /// this class.
        /// </summary>
        internal PdfDictionary ExtractControl
        {
            get
            {
                return this.keywordsID;
            }
        }
        /// <summary>
        /// Gets or sets the first flag.
        /// </summary>
        public bool SearchFile
        {
            get
            {
                // Each flag reads as false when its key is missing. Setting a flag always writes
                // an explicit value.
                return this.keywordsID.SelectFile(AspectSettings.syncObjectToken, false);
            }
            set
            {
                this.keywordsID[AspectSettings.syncObjectToken] = (PdfObject)new PdfBoolean(value);
            }
        }
        /// <summary>
        /// Gets or sets the second flag.
        /// </summary>
        public bool RebuildToolbar
        {
            get
            {
                return this.keywordsID.SelectFile(AspectSettings.rootUserData, false);
            }
            set
            {
                this.keywordsID[AspectSettings.rootUserData] = (PdfObject)new PdfBoolean(value);
            }
        }
        /// <summary>
        /// Gets or sets the third flag.
        /// </summary>
        public bool ToggleDialog
        {
            get
            {
                return this.keywordsID.SelectFile(AspectSettings.fontCount, false);
            }
            set
            {
                this.keywordsID[AspectSettings.fontCount] = (PdfObject)new PdfBoolean(value);
            }
        }
    }
}
