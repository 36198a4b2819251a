namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Holds a collection of named entries.
    /// </summary>
    public class ControlOptions
    {
        /// <summary>
        /// Both the entry map and the backing store are indexed by the same name and are updated
        /// together.
        /// </summary>
        private Dictionary<string, ConnectionContext> keywordsID = null;
        private StubFactory windowAvailable = null;

        /// <summary>
        /// Initializes an instance of ControlOptions.
        /// </summary>
        public ControlOptions()
        {
            this.windowAvailable = new StubFactory();
            this.keywordsID = new Dictionary<string, ConnectionContext>();
        }
        /// <summary>
        /// Initializes an instance of ControlOptions from a property store.
        /// </summary>
        internal ControlOptions(PdfDictionary keywordsID)
        {
            // The map starts empty here; entries are added through the indexer.
            this.windowAvailable = new StubFactory(keywordsID);
            this.keywordsID = new Dictionary<string, ConnectionContext>();
        }

        /// <summary>
        /// Gets the property store for this ControlOptions.
        /// </summary>
        internal PdfObject SearchFile
        {
            get
            {
                return this.windowAvailable.ExtractControl;
            }
        }

        /// <summary>
        /// Gets or sets the entry with the specified name.
        /// </summary>
        /// <param name="bitmapName">The entry name.</param>
        /// <returns>The entry with the specified name, or null.</returns>
        [System.Runtime.CompilerServices.IndexerName("RebuildToolbar")]
        public ConnectionContext this[string bitmapName]
        {
            get
            {
                if (bitmapName == null)
                {
                    // A null name is rejected. A name that is not present reads as null rather
                    // than throwing.
                    throw new System.ArgumentNullException("ControlCollection.Item.Get");
                }
                ConnectionContext toolbarIcon = null;
                if (this.keywordsID.ContainsKey(bitmapName))
                {
                    toolbarIcon = this.keywordsID[bitmapName];
                }
                return toolbarIcon;
            }
            set
            {
                if (bitmapName == null)
                {
                    throw new System.ArgumentNullException("ControlCollection.Item.Get");
                }
                if (value != null)
                {
                    this.keywordsID[bitmapName] = value;
                    // The same name is also registered in the backing store, which normalises it
                    // with an ampersand prefix.
                    this.windowAvailable.SearchFile(bitmapName, value.JoinStub);
                }
                else
                {
                    // Assigning null removes the entry from both the map and the backing store.
                    bool removed = this.keywordsID.Remove(bitmapName);
                    this.windowAvailable.RebuildToolbar(bitmapName);
                }
            }
        }
    }
}
