using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARSALIX.Components.EvmeLix
{
    using Point = System.Drawing.Point; // the renderer declares a global Point
    /// <summary>
    /// Provides data for bookmark click events.
    /// </summary>
    public class BookmarkClickEventArgs : EventArgs
    {
        PDFBookmark bookmark;
        MouseButtons mouse_button;
        /// <summary>
        /// Stored exactly as passed in.
        /// </summary>
        Point location;

        internal BookmarkClickEventArgs(PDFBookmark bookmark, MouseButtons mouse_button, Point location)
        {
            this.bookmark = bookmark;
            this.mouse_button = mouse_button;
            this.location = location;
        }

        /// <summary>
        /// Gets the bookmark object whose text was clicked.
        /// </summary>
        public PDFBookmark Bookmark
        {
            get
            {
                return bookmark;
            }
        }

        /// <summary>
        /// Gets the mouse button that caused the event.
        /// </summary>
        public MouseButtons MouseButton
        {
            get
            {
                return mouse_button;
            }
        }
        /// <summary>
        /// Gets the location from which the click occured.
        /// </summary>
        public Point Location
        {
            get
            {
                return location;
            }
        }
    }
}
