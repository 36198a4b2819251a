namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Settings for the Reference store.
    /// </summary>
    internal class ReferenceEventArgs : PageResolver
    {
        #region PRIVATE FIELDS
        protected PartitionList urlLength;
        #endregion

        #region PUBLIC CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the ReferenceEventArgs class.
        /// </summary>
        internal ReferenceEventArgs()
            : this(new ReferenceManager())
        {
            // These defaults are applied after the chained constructor has run, so they override
            // whatever that constructor stored.
            this.ToggleBitmap[AspectSettings.dataCount] = AspectSettings.idEnabled;
            this.ToggleBitmap[AspectSettings.managerHeader] = AspectSettings.currentGenerator;
            this.IncreaseForm = new PartitionList();
            this.NavigateAssembly = QueueHelper.SearchFile(48557);
            // wrapperSet is explicitly cleared so a new instance starts without a result stream.
            this.ToggleBitmap[AspectSettings.wrapperSet] = null;
        }

        /// <summary>
        /// Initializes a new instance of the ReferenceEventArgs class.
        /// </summary>
        internal ReferenceEventArgs(PdfDictionary keywordsID)
            : base((DriveStack)QueueHelper.SearchFile(48561), keywordsID)
        {
            // IncreaseForm is rebuilt only when querySet holds a ReferenceManager; otherwise the
            // field stays null.
            ReferenceManager urlResult = keywordsID[AspectSettings.querySet] as ReferenceManager;
            if (urlResult != null)
            {
                this.urlLength = new PartitionList(urlResult);
            }
        }

        #endregion

        #region INTERNAL PROPERTIES

        /// <summary>
        /// Gets current and bookkeeping information.
        /// </summary>
        /// <value>
        /// Reference info.
        /// </value>
        internal PartitionList IncreaseForm
        {
            get
            {
                return this.urlLength;
            }
            // The field and the store stay in step, and assigning null removes the stored querySet
            // entry.
            set
            {
                this.urlLength = value;
                if (this.urlLength != null)
                {
                    this.ToggleBitmap[AspectSettings.querySet] = this.urlLength.SearchFile;
                }
                else
                {
                    this.ToggleBitmap[AspectSettings.querySet] = null;
                }
            }
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Sets the result message stream.
        /// </summary>
        internal StreamScope SaveComponent
        {
            // This property has only a setter; it stores BuildAssistant from the value, so a null
            // value throws before anything is stored.
            set
            {
                this.ToggleBitmap[AspectSettings.childColor] = value.BuildAssistant;
            }
        }

        /// <summary>
        /// Gets or sets the update Reference state.
        /// </summary>
        internal int NavigateAssembly
        {
            get
            {
                return this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341042), QueueHelper.SearchFile(48553));
            }
            set
            {
                // The integer is stored as a double, and the getter reads it back through
                // ToggleMemory.
                this.ToggleBitmap[AspectSettings.queryHandle] = new PdfNumber((double)value);
            }
        }

        #endregion
    }
}
