namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The column in the status bar.
    /// </summary>
    public class TreeNodeOptions : DeploymentQueue
    {
        private PdfDictionary previousLock = null;
        /// <summary>
        /// This field is only set through the property. The internal constructor does not restore
        /// it from the store.
        /// </summary>
        private FileLayout firstCategory = null;

        /// <summary>
        /// Initializes an instance of TreeNodeOptions.
        /// </summary>
        public TreeNodeOptions()
        {
            this.previousLock = new ReferenceManager();
            // A new instance starts with a default entry under dataCount.
            this.previousLock[AspectSettings.dataCount] =
                (PdfObject)AspectSettings.pathSet;
        }
        /// <summary>
        /// Initializes an instance of TreeNodeOptions.
        /// </summary>
        internal TreeNodeOptions(PdfDictionary keywordsID)
        {
            this.previousLock = keywordsID;
        }

        /// <summary>
        /// Gets the PropertyStore for this TreeNodeOptions.
        /// </summary>
        public PdfObject ExitProject
        {
            get
            {
                return this.previousLock;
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
                this.previousLock[AspectSettings.currentLock] =
                    (PdfObject)(this.firstCategory == null ? null :
                    this.firstCategory.HideNode);
            }
        }
        /// <summary>
        /// Gets or sets the converter to use.
        /// </summary>
        public ReferenceManager OpenOutline
        {
            get
            {
                // Reads as null when the stored entry is missing or is not a ReferenceManager.
                return this.previousLock[AspectSettings.namesMap] as ReferenceManager;
            }
            set
            {
                this.previousLock[AspectSettings.namesMap] = (PdfObject)value;
            }
        }
    }
}
