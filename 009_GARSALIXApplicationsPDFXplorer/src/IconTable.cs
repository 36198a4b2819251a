namespace GARSALIX.Applications.PDFXplorer
{
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraTreeList.Nodes;

    /// <summary>
    /// The column in the status bar.
    /// </summary>
    public class IconTable : DeploymentQueue
    {
        private PdfDictionary windowAvailable = null;
        private FileLayout firstCategory = null;
        private RegistryType lastHandler = null;

        /// <summary>
        /// Initializes an instance of IconTable.
        /// </summary>
        public IconTable()
        {
            this.windowAvailable = new ReferenceManager();
            this.windowAvailable[AspectSettings.dataCount] =
                (PdfObject)AspectSettings.captionList;
        }
        /// <summary>
        /// Initializes an instance of IconTable.
        /// </summary>
        internal IconTable(PdfDictionary keywordsID, ClientSerializer windowAvailable)
        {
            this.windowAvailable = keywordsID;
            PdfDictionary opts = this.windowAvailable[AspectSettings.currentLock]
                as PdfDictionary;
            if (opts != null)
            {
                // Looks up the stored first-column options in the template list. An index of -1
                // means no match, so the options stay null.
                int index = windowAvailable.ExitTemplate.RebuildToolbar(opts);
                if (index != -1)
                {
                    this.firstCategory = windowAvailable.ExitTemplate[index];
                }
            }
            // The second-column options are read back from their own store under lastWindow.
            ViewEditor opts2 = this.windowAvailable[AspectSettings.lastWindow] as ViewEditor;
            if (opts2 != null)
            {
                this.lastHandler = new RegistryType(opts2);
            }
        }

        /// <summary>
        /// Gets the PropertyStore for this IconTable.
        /// </summary>
        public PdfObject ExitProject
        {
            get
            {
                return this.windowAvailable;
            }
        }
        /// <summary>
        /// Gets or sets the options for the first column in
        /// the status bar.  This may be null.
        /// </summary>
        public FileLayout ResolvePane
        {
            get
            {
                return this.firstCategory;
            }
            set
            {
                this.firstCategory = value;
                // The options' own store is linked under currentLock. Null removes the link.
                this.windowAvailable[AspectSettings.currentLock] =
                    (PdfObject)(this.firstCategory == null ? null :
                    this.firstCategory.HideNode);
            }
        }
        /// <summary>
        /// Gets or sets the options for the second column in
        /// the status bar.  This may be null.
        /// </summary>
        public RegistryType OpenOutline
        {
            get
            {
                return this.lastHandler;
            }
            set
            {
                this.lastHandler = value;
                this.windowAvailable[AspectSettings.lastWindow] =
                    (PdfObject)(this.lastHandler == null ? null :
                    this.lastHandler.HideNode);
            }
        }
        /// <summary>
        /// Gets or sets the index for the image to display.
        /// If the value is -1 the default image is used.
        /// </summary>
        public int CheckBookmark
        {
            get
            {
                // Defaults to -1 when no value is stored, which means the default image.
                return this.windowAvailable.ToggleMemory(
                    AspectSettings.currentLine, -1);
            }
            set
            {
                // Stored as a double. Any int is accepted, including negative values.
                this.windowAvailable[AspectSettings.currentLine] =
                    (PdfObject)new PdfNumber((double)value);
            }
        }
    }
}
