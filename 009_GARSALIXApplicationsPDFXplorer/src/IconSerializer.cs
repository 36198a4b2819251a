namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Event data describing the image and the properties about to be applied; setters raise the
    /// recreate flag.
    /// </summary>
    public class IconSerializer : System.EventArgs
    {
        /// <summary>
        /// Current bitmap.
        /// </summary>
        private ImageContext image;

        /// <summary>
        /// Properties collection.
        /// </summary>
        private ActivitySettings properties;

        private bool recreate;

        private SymbolList symbols;

        /// <summary>
        /// Current properties to be set.
        /// </summary>
        private ActivitySettings changedProperties;

        /// <summary>
        /// Initializes an instance of the <see cref="IconSerializer"/> class.
        /// </summary>
        /// <param name="image">Current bitmap.</param>
        /// <param name="properties">Properties list.</param>
        internal IconSerializer(ImageContext image, ActivitySettings properties)
        {
            this.image = image;
            this.properties = properties;
            // Both fields start as the same reference until LoadMenu is assigned.
            this.changedProperties = properties;
            // Starts from a constant; UnregisterPage and LoadMenu each set it again when assigned.
            this.recreate = AspectSettings.DisposeTreeNode(10276) != 0;
        }

        /// <summary>
        /// Gets the current bitmap.
        /// </summary>
        public ImageContext AllocateQueue
        {
            get { return image; }
        }

        /// <summary>
        /// Gets current properties.
        /// </summary>
        public ActivitySettings GenerateOutline
        {
            get { return properties; }
        }

        internal bool PublishPciture
        {
            get
            {
                return this.recreate;
            }

            set
            {
                this.recreate = value;
            }
        }

        public SymbolList UnregisterPage
        {
            get
            {
                return this.symbols;
            }

            set
            {
                this.symbols = value;
                // Assigning symbols resets the recreate flag to a fixed constant.
                this.recreate = AspectSettings.DisposeTreeNode(10268) != 0;
            }
        }

        /// <summary>
        /// Gets or sets the properties to be set.
        /// </summary>
        public ActivitySettings LoadMenu
        {
            get
            {
                return this.changedProperties;
            }

            set
            {
                // Null is rejected, so handlers always read a non-null value from LoadMenu.
                if (value == null)
                {
                    throw new System.ArgumentNullException(TextFileSerializer.ShowBuilder(15567));
                }

                this.changedProperties = value;
                this.recreate = AspectSettings.DisposeTreeNode(10272) != 0;
            }
        }
    }
}
