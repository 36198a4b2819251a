using System;

using System.Drawing;

namespace GARSALIX.Components.EvmeLix
{
    using Point = System.Drawing.Point; // the renderer declares a global Point
    /// <summary>
    ///  Event arguments class for the PageContextMenu event.
    /// </summary>
    public class PageContextMenuEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// Holds the page under the mouse when the context menu was requested.
        /// </summary>
        private int pageNumber;
        /// <summary>
        /// The mouse position as a Point, recorded when the event was created.
        /// </summary>
        private Point point;

        #endregion // Fields

        #region Constructor

        /// <summary>
        /// PageContextMenuEventArgs constructor
        /// </summary>
        /// <param name="pageNumber">The page number.</param>
        /// <param name="mousePosition">The mouse position.</param>
        internal PageContextMenuEventArgs(int pageNumber, Point mousePosition)
            : base()
        {
            this.pageNumber = pageNumber;
            // Stored unchanged, so handlers see the position as the caller supplied it.
            this.point = mousePosition;
        }

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Gets the PDFPage number.
        /// </summary>
        public int PageNumber
        {
            get { return this.pageNumber; }
        }
        /// <summary>
        /// Returns the mouse position.
        /// </summary>
        public Point MousePosition
        {
            get { return this.point; }
        }

        #endregion // Properties
    }
}
