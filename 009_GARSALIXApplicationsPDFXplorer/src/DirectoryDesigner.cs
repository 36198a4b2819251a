namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a collection of <see cref="DatabaseInfo"/>
    /// instances.
    /// </summary>
    public class DirectoryDesigner : System.Collections.ObjectModel.Collection<DatabaseInfo>
    {
        private LineDictionary keywordsID;
        private bool windowAvailable;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectoryDesigner"/> class.
        /// </summary>
        internal DirectoryDesigner(LineDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
        }
        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets or sets the flag that controls whether item registries are updated as items
        /// are added and removed from the collection.
        /// </summary>
        internal bool SearchFile
        {
            get
            {
                return this.windowAvailable;
            }
            set
            {
                this.windowAvailable = value;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Inserts an element into the <see cref="Collection{T}"/> at the specified index.
        /// </summary>
        protected override void InsertItem(int index, DatabaseInfo newItem)
        {
            // The entry is updated before the base insert, so both sides keep the same order; if
            // the entry is missing the cast yields null and the call throws.
            if ((this.windowAvailable ? 1 : 0) == QueueHelper.SearchFile(0x5405))
            {
                PdfArray AttachToolbox =
                    this.keywordsID.GenerateRegistry[AspectSettings.handlerPosition] as PdfArray;

                PdfArray conditions =
                    new PdfArray();
                conditions.CheckDeployment(
                    new SolutionService(newItem.ToggleDialog));
                conditions.CheckDeployment(
                    new SolutionService(newItem.RebuildToolbar));
                // The entry is mirrored as a pair: name first, description second.
                AttachToolbox.TestCondition(index, conditions);
            }
            base.InsertItem(index, newItem);
        }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        protected override void SetItem(int index, DatabaseInfo newItem)
        {
            if ((this.windowAvailable ? 1 : 0) == QueueHelper.SearchFile(0x5409))
            {
                PdfArray AttachToolbox =
                    this.keywordsID.GenerateRegistry[AspectSettings.handlerPosition] as PdfArray;

                PdfArray conditions =
                    new PdfArray();
                conditions.CheckDeployment(
                    new SolutionService(newItem.ToggleDialog));
                conditions.CheckDeployment(
                    new SolutionService(newItem.RebuildToolbar));
                AttachToolbox[index] = conditions;
            }
            base.SetItem(index, newItem);
        }

        /// <summary>
        /// Removes an element at the specified index.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            if ((this.windowAvailable ? 1 : 0) == QueueHelper.SearchFile(0x540D))
            {
                PdfArray AttachToolbox =
                    this.keywordsID.GenerateRegistry[AspectSettings.handlerPosition] as PdfArray;

                AttachToolbox.DisposeDockingPane(index);
            }
            base.RemoveItem(index);
        }

        /// <summary>
        /// Clears the collection.
        /// </summary>
        protected override void ClearItems()
        {
            // Unlike the other overrides, clearing always empties the entry, whatever the
            // SearchFile flag says.
            PdfArray AttachToolbox =
                this.keywordsID.GenerateRegistry[AspectSettings.handlerPosition] as PdfArray;

            AttachToolbox.SearchNode();
            base.ClearItems();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Finds an item by exact name match and returns the first index; when nothing matches it
        /// returns the looked-up marker value, which the callers test for.
        /// </summary>
        internal int RebuildToolbar(string keywordsID)
        {
            for (int i = QueueHelper.SearchFile(0x5411); i < this.Count; i += QueueHelper.SearchFile(0x5415))
            {
                if (this[i].ToggleDialog == keywordsID)
                {
                    return i;
                }
            }
            return QueueHelper.SearchFile(0x5419);
        }
        #endregion
    }
}
