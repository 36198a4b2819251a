using System;

namespace GARSALIX.Components.EvmeLix
{
    /// <summary>
    /// Event arguments class for the AfterPageReorder event.
    /// </summary>
    public class AfterPageReorderEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// Holds the resulting page order, shared with the caller rather than copied.
        /// </summary>
        private int[] pages;

        #endregion // Fields
        #region Constructor
        
        /// <summary>
        /// AfterPageReorderEventArgs constructor
        /// </summary>
        /// <param name="pages">The new page order.</param>
        internal AfterPageReorderEventArgs(int[] pages)
            : base()
        {
            this.pages = pages;
        }

        #endregion // Constructor

        #region Properties
        /// <summary>
        /// Returns the new page order.
        /// </summary>
        public int[] Pages
        {
            // Returns the stored array itself, so elements can be changed through this property.
            get { return this.pages; }
        }

        #endregion // Properties
    }
}
