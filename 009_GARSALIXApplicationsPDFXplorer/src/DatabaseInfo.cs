namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents an item in a selection list.
    /// </summary>
    public class DatabaseInfo
    {
        private string keywordsID;
        private string windowAvailable;

        /// <summary>
        /// The name is required and the description defaults to "". The constructor accepts an
        /// empty name, though the ToggleDialog setter rejects one.
        /// </summary>
        public DatabaseInfo(string keywordsID, string windowAvailable)
        {
            if (windowAvailable == null)
            {
                throw new System.ArgumentNullException(LineManager.ExtractControl(0x65A4));
            }

            this.keywordsID = keywordsID == null ? "" : keywordsID;
            this.windowAvailable = windowAvailable;
        }

        internal static DatabaseInfo SearchFile(string keywordsID, string windowAvailable)
        {
            return new DatabaseInfo(keywordsID, windowAvailable);
        }

        /// <summary>
        /// Gets or sets descriptive comment text.
        /// </summary>
        /// <value>
        /// The descriptive comment text; or an empty <see cref="string"/> if no comments
        /// have been defined. The default is an empty <see cref="string"/>.
        /// </value>
        public string RebuildToolbar
        {
            get
            {
                return this.keywordsID;
            }
            set
            {
                // Null is stored as "", so readers never get null.
                this.keywordsID = value != null ? value : "";
            }
        }

        /// <summary>
        /// Gets or sets the name to use for the selection item.
        /// </summary>
        /// <value>
        /// The item text. This cannot be null or an empty <see cref="string"/>.
        /// </value>
        public string ToggleDialog
        {
            get
            {
                return this.windowAvailable;
            }
            set
            {
                // Empty names are rejected along with null, since items are matched by name.
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentNullException(LineManager.ExtractControl(0x7C2E),
                        LineManager.ExtractControl(0x7C39));
                }
                this.windowAvailable = value;
            }
        }
    }
}
