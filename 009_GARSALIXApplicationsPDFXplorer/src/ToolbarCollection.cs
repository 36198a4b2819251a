namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Holds alternate captions for the status bar columns, accessed by name.
    /// </summary>
    public class ToolbarCollection
    {
        private PdfDictionary keywordsID = null;

        /// <summary>
        /// Initializes an instance of ToolbarCollection.
        /// </summary>
        public ToolbarCollection()
        {
            this.keywordsID = new ReferenceManager();
        }
        /// <summary>
        /// Initializes an instance of ToolbarCollection.
        /// </summary>
        internal ToolbarCollection(PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
        }

        /// <summary>
        /// Gets the PropertyStore for this ToolbarCollection.
        /// </summary>
        internal PdfDictionary ExtractControl
        {
            get
            {
                return this.keywordsID;
            }
        }
        /// <summary>
        /// Gets or sets an alternate caption for the specified status
        /// bar column.
        /// </summary>
        /// <param name="columnIndex">The name of the column.</param>
        /// <returns>
        /// The column caption for the specified name or null if the
        /// caption is not present.
        /// </returns>
        [System.Runtime.CompilerServices.IndexerName("SearchFile")]
        public string this[string columnIndex]
        {
            get
            {
                if (columnIndex == null)
                {
                    throw new System.ArgumentNullException(
                        "ToolbarCollection.Item.Get");
                }
                // Stored keys and values both start with "&". The key is prefixed for lookup, and
                // the value's first character is dropped before conversion.
                string caption = this.keywordsID.BuildEmulator("&" +
                    columnIndex, null);
                if (caption != null)
                {
                    caption = ToolboxSettings.BuildFile(caption.Substring(1));
                }
                return caption;
            }
            set
            {
                if (columnIndex == null)
                {
                    throw new System.ArgumentNullException(
                        "ToolbarCollection.Item.Get");
                }
                // The key is prefixed only if it lacks an ampersand, while the getter always adds
                // one. A name passed with "&" to the getter becomes "&&name".
                if (columnIndex.StartsWith("&") == false)
                {
                    columnIndex = "&" + columnIndex;
                }
                string prefix = "&";
                bool addAmpersand = true;
                // A value that already starts with "&" is stored as given, apart from conversion.
                // This avoids a double prefix.
                if (value != null && value.StartsWith("&"))
                {
                    prefix = "";
                    addAmpersand = false;
                }
                if (value != null)
                {
                    this.keywordsID[columnIndex] = (PdfObject)new GroupEditor(prefix +
                        ToolboxSettings.ToggleAssistant(value, addAmpersand));
                }
                else
                {
                    // Null removes the caption, so the getter then returns null.
                    this.keywordsID[columnIndex] = null;
                }
            }
        }
        /// <summary>
        /// Gets an array of the column names that have alternate captions.
        /// </summary>
        public string[] RebuildToolbar
        {
            get
            {
                string[] captions = this.keywordsID.HideNode;
                for (int i = 0; i < captions.Length; i++)
                {
                    // Removes the key's leading ampersand. This assumes every stored key has one.
                    captions[i] = captions[i].Substring(1);
                }
                return captions;
            }
        }
    }
}
