namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a preferences instance.
    /// </summary>
    internal class ActivatorSettings
    {
        private PdfDictionary workspace;
        private EditorInfo key;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ActivatorSettings"/> class.
        /// </summary>
        internal ActivatorSettings()
        {
            // A new instance gets an empty store and no view until one is assigned.
            this.workspace = new PdfDictionary();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ActivatorSettings"/> class,
        /// using a specific store.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        internal ActivatorSettings(PdfDictionary preferences)
        {
            this.workspace = preferences;

            // A view is only wrapped when the store already holds one of the expected type.
            ViewEditor dataCache = 
                preferences[AspectSettings.previousVersion] 
                    as ViewEditor;
            if (dataCache != null)
            {
                this.key = new EditorInfo(dataCache);
            }
        }

        /// <summary>
        /// Gets the stored preferences.
        /// </summary>
        /// <value>The stored preferences.</value>
        internal PdfDictionary SearchFile
        {
            get { return this.workspace; }
        }

        /// <summary>
        /// Gets or sets the view preferences.
        /// </summary>
        internal EditorInfo RebuildToolbar
        {
            get
            {
                return this.key;
            }

            set
            {
                // The view object and the store are updated together; null removes the view entry
                // from the store.
                this.key = value;
                if (this.key != null)
                {
                    this.workspace[AspectSettings.previousVersion] =
                        this.key.ExtractControl;
                }
                else
                {
                    this.workspace[AspectSettings.previousVersion] = null;
                }
            }
        }
    }
}
