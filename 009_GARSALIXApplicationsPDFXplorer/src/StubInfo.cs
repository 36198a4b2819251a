namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// List of caption strings.
    /// </summary>
    public class StubInfo : Collection<string>
    {
        /// <summary>
        /// Only one of the two fields is used at a time: a list of captions, or a single stored
        /// caption. Any change to the items switches from the single caption to a list.
        /// </summary>
        private PdfArray keywordsID = null;
        private GroupEditor windowAvailable = null;

        /// <summary>
        /// Initializes an instance of StubInfo.
        /// </summary>
        public StubInfo()
        {
            this.keywordsID = new PdfArray();
        }
        /// <summary>
        /// Initializes an instance of StubInfo from a stored list of captions.
        /// </summary>
        internal StubInfo(PdfArray keywordsID)
        {
            this.keywordsID = keywordsID;
            for (int i = 0; i < keywordsID.JoinTextFile; i++)
            {
                GroupEditor column = keywordsID[i]
                    as GroupEditor;
                if (column != null)
                {
                    // The base insert is called directly. The override would add a second stored
                    // copy of items that are already stored.
                    base.InsertItem(i, column.EditPage);
                }
                else
                {
                    // A non-caption entry keeps its position as null, so list indices stay aligned
                    // with the store.
                    base.InsertItem(i, null);
                }
            }
        }
        /// <summary>
        /// Initializes an instance of StubInfo from a single stored caption.
        /// </summary>
        internal StubInfo(GroupEditor keywordsID)
        {
            this.windowAvailable = keywordsID;
            // A single stored caption becomes item 0.
            base.InsertItem(0, keywordsID.EditPage);
        }

        /// <summary>
        /// Gets the stored items for this StubInfo.
        /// </summary>
        internal PdfObject SearchFile
        {
            get
            {
                // Returns whichever form is current: the single caption until the items are
                // changed, and the list afterwards.
                return this.keywordsID == null ? (PdfObject)this.windowAvailable :
                    (PdfObject)this.keywordsID;
            }
        }

        /// <summary>
        /// Inserts a caption in the list and stores it with a preceding ampersand.
        /// </summary>
        protected override void InsertItem(int index, string newItem)
        {
            if (string.IsNullOrEmpty(newItem))
            {
                throw new System.ArgumentNullException(
                    "StatusBarColumnCollection.AddNewItem");
            }
            // On the first insert after loading a single caption, that caption becomes the first
            // element of a new list.
            this.EnsureList();
            newItem = newItem.Trim();
            // The visible list holds the trimmed text without the ampersand prefix. Only the
            // stored copy gets the prefix.
            base.InsertItem(index, newItem);
            if (newItem.StartsWith("&") == false)
            {
                newItem = "&" + newItem;
            }
            newItem = ToolboxSettings.ToggleAssistant(newItem, true);
            this.keywordsID.TestCondition(index, new GroupEditor(newItem));
        }
        /// <summary>
        /// Replaces the item at the specified index in the
        /// StatusBarColumnCollection.
        /// </summary>
        protected override void SetItem(int index, string newItem)
        {
            if (string.IsNullOrEmpty(newItem))
            {
                throw new System.ArgumentNullException(
                    "StatusBarColumnCollection.AddNewItem");
            }
            this.EnsureList();
            newItem = newItem.Trim();
            base.SetItem(index, newItem);
            if (newItem.StartsWith("&") == false)
            {
                newItem = "&" + newItem;
            }
            newItem = ToolboxSettings.ToggleAssistant(newItem, true);
            this.keywordsID[index] = new GroupEditor(newItem);
        }
        /// <summary>
        /// Removes the item at the specified index from the
        /// StatusBarColumnCollection.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            this.EnsureList();
            base.RemoveItem(index);
            // Removes the matching stored entry so the two lists stay aligned. EnsureList has
            // already switched a single caption to the list form.
            this.keywordsID.DisposeDockingPane(index);
        }
        /// <summary>
        /// Removes all of the caption items in the list.
        /// </summary>
        protected override void ClearItems()
        {
            this.EnsureList();
            base.ClearItems();
            this.keywordsID.SearchNode();
        }
        private void EnsureList()
        {
            if ((this.keywordsID == null)&&(this.windowAvailable != null))
            {
                this.keywordsID = new PdfArray();
                this.keywordsID.CheckDeployment(this.windowAvailable);
                this.windowAvailable = null;
            }
        }
    }
}
