namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Settings for the directory harvester.
    /// </summary>
    public class DirectoryInvoker : PageResolver
    {
        #region PRIVATE FIELDS
        protected System.Collections.Generic.List<string> firstPropStore = null;
        #endregion

        #region PUBLIC CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the DirectoryInvoker class.
        /// </summary>
        public DirectoryInvoker()
            : base((DriveStack)QueueHelper.SearchFile(48597))
        {
            // Make sure the default is correct.
            this.ToggleBitmap[AspectSettings.managerHeader] = AspectSettings.activeReason;
            this.firstPropStore = new System.Collections.Generic.List<string>();
        }

        /// <summary>
        /// Initializes a new instance of the DirectoryInvoker class.
        /// </summary>
        internal DirectoryInvoker(PdfDictionary keywordsID, System.Collections.Generic.Dictionary<PdfDictionary, PageResolver> windowAvailable)
            : base((DriveStack)QueueHelper.SearchFile(48601), keywordsID, windowAvailable)
        {
            // The list is always created, so UncheckTextFile is never null after construction,
            // even when no file list is stored.
            this.firstPropStore = new System.Collections.Generic.List<string>();
            PdfArray checkSite = keywordsID.InsertActivity(LineManager.ExtractControl(341062), null);
            if (checkSite != null)
            {
                // Only string entries are copied into the list; entries of any other type are
                // skipped.
                for (int Xml = QueueHelper.SearchFile(48605); Xml < checkSite.JoinTextFile; Xml += QueueHelper.SearchFile(48609))
                {
                    SolutionService p = checkSite.QuoteAssembly(Xml) as SolutionService;
                    if (p != null)
                    {
                        firstPropStore.Add(p.EditPage);
                    }
                }
            }
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Gets or sets the file list.
        /// </summary>
        public System.Collections.Generic.List<string> UncheckTextFile
        {
            get
            {
                return this.firstPropStore;
            }
            // The setter keeps the incoming list and rebuilds the stored entries from its
            // contents, clearing them first.
            set
            {
                if (value == null)
                {
                    this.ToggleBitmap[AspectSettings.categoryCache] = null;
                }
                else
                {
                    this.firstPropStore = value;
                    // If no stored list exists yet, nothing is written, so the change is not
                    // persisted until that entry exists.
                    PdfArray reasonMaster = this.ToggleBitmap[AspectSettings.categoryCache] as PdfArray;
                    if (reasonMaster != null)
                    {
                        reasonMaster.SearchNode();
                        for (int i = QueueHelper.SearchFile(48565); i < this.firstPropStore.Count; i += QueueHelper.SearchFile(48569))
                        {
                            SolutionService p = new SolutionService(this.firstPropStore[i]);
                            reasonMaster.CheckDeployment(p);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a flag kept in the option bits.
        /// </summary>
        public bool AllocateNode
        {
            get
            {
                // The flag lives in a shared bit field whose default comes from a numeric lookup
                // when the key is absent.
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48573));
                return ((n & QueueHelper.SearchFile(48577)) == QueueHelper.SearchFile(48581) ? 1 : 0) == QueueHelper.SearchFile(48585);
            }
            set
            {
                // The setter writes one of two whole constants instead of masking, so other bits
                // in the field are overwritten.
                int n = value ? QueueHelper.SearchFile(48593) : QueueHelper.SearchFile(48589);
                this.ToggleBitmap[AspectSettings.namesEnabled] = new PdfNumber((double)n);
            }
        }

        #endregion
    }
}
