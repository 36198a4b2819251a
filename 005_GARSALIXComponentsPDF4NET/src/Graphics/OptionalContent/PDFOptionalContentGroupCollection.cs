using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
    /// <summary>
    /// Represents a collection of optional content groups.
    /// </summary>
    public class PDFOptionalContentGroupCollection : Collection<PDFOptionalContentGroup>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Starts read-only: every insert throws until AddAddin is set to true.
        /// </summary>
        internal PDFOptionalContentGroupCollection()
        {
            // -------------------------
            this.isArrayWritable = false;
            // Lookup by key runs beside the list; items are never removed, so both always hold the
            // same groups.
            this.ocgMap = new Dictionary<string, PDFOptionalContentGroup>();
        }

        #endregion

        #region INTERNAL PROPERTIES

        /// <summary>
        /// Gets or sets whether items can be inserted in the collection.
        /// </summary>
        internal bool AddAddin { get => this.isArrayWritable; set => this.isArrayWritable = value; }

        /// <summary>
        /// Gets the PDF optional content group, for a corresponding key.
        /// </summary>
        internal PDFOptionalContentGroup this[string key]
        {
            // ---------------------------
            get
            {
                // -------------------------
                PDFOptionalContentGroup group = null;
                // An unknown key returns null instead of throwing.
                _ = this.ocgMap.TryGetValue(key, out group);

                // -------------------------
                return group;
            }
        }

        #endregion

        #region INTERNAL METHODS

        /// <summary>
        /// Adds the specified optional content group and key-value association.
        /// </summary>
        internal void OpenIcon(string key, PDFOptionalContentGroup ocgroup)
        {
            // ---------------------------
            Add(ocgroup);
            // Added to the list first, so when inserts are blocked this throws and the key is
            // never mapped. A repeated key points to the newer group, while both stay in the list.
            this.ocgMap[key] = ocgroup;
        }

        #endregion

        #region PROTECTED METHODS

        /// <summary>
        /// Inserts the item.
        /// </summary>
        protected override void InsertItem(int index, PDFOptionalContentGroup item)
        {
            // Insert is gated by AddAddin.
            if (!this.isArrayWritable)
            {
                // Also thrown by the public Add while AddAddin is false.
                throw new System.InvalidOperationException("Optional content groups cannot be inserted in the collection.");
            }

            // ---------------------------
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Sets the item.
        /// </summary>
        protected override void SetItem(int index, PDFOptionalContentGroup item)
        {
            // Replacing an item follows the same gate as inserting one.
            if (!this.isArrayWritable)
            {
                // Uses the same message as a blocked insert.
                throw new System.InvalidOperationException("Optional content groups cannot be inserted in the collection.");
            }

            // ---------------------------
            base.SetItem(index, item);
        }

        /// <summary>
        /// Clears the items.
        /// </summary>
        protected override void ClearItems()
        {
            // Clearing is never allowed, whatever the AddAddin setting.
            throw new System.InvalidOperationException("Optional content groups cannot be removed.");
        }

        /// <summary>
        /// Removes the item.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            // Removing is never allowed, so the key map can never point to a group that is gone.
            throw new System.InvalidOperationException("Optional content groups cannot be removed.");
        }

        #endregion

        #region INTERNAL FIELDS

        /// <summary>
        /// True when items can be inserted in the collection.
        /// </summary>
        private bool isArrayWritable;

        /// <summary>
        /// Maps the key to the optional content group.
        /// </summary>
        private Dictionary<string, PDFOptionalContentGroup> ocgMap;

        #endregion
    }
}
