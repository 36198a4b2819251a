using System;

namespace GARSALIX.Components.EvmeLix
{
    /// <summary>
    /// Event arguments class for the BeforePageReorder event.
    /// </summary>
    public class BeforePageReorderEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// This is the caller's array, not a copy; a handler that changes it changes the caller's
        /// data.
        /// </summary>
        private int[] pages;
        private int insertPos;

        /// <summary>
        /// Starts as false, so the reorder goes ahead unless a handler sets it.
        /// </summary>
        private bool cancel;

        #endregion // Fields

        #region Constructor
        
        /// <summary>
        /// BeforePageReorderEventArgs constructor
        /// </summary>
        /// <param name="pages">The pages to be reordered.</param>
        /// <param name="insertPosition">Insert position of the new pages.</param>
        internal BeforePageReorderEventArgs(int[] pages, int insertPosition)
            : base()
        {
            this.pages = pages;
            this.insertPos = insertPosition;
            // Explicit reset so that every new argument set begins uncancelled.
            this.cancel = false;
        }

        #endregion // Constructor

        #region Properties
        /// <summary>
        /// Returns the pages to be reordered.
        /// </summary>
        public int[] Pages
        {
            // Returns the stored array itself, so elements can be changed through this property.
            get { return this.pages; }
        }
        /// <summary>
        /// Returns the insert position of the new pages.
        /// </summary>
        public int InsertPosition
        {
            get { return this.insertPos; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the event should be canceled.
        /// </summary>
        public bool Cancel
        {
            get { return this.cancel; }
            set { this.cancel = value; }
        }

        #endregion // Properties
    }
}
