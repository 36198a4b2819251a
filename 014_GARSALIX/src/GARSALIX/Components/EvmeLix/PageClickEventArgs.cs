using System;

using System.Drawing;
using System.Windows.Forms;

namespace GARSALIX.Components.EvmeLix
{
    using Point = System.Drawing.Point; // the renderer declares a global Point
    /// <summary>
    ///  Event arguments class for the PageClick event.
    /// </summary>
    public class PageClickEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// Holds the page number reported by the viewer when the event was raised.
        /// </summary>
        private int pageNumber;
        private MouseButtons mouseButton;
        /// <summary>
        /// The click position in PDF page coordinates, independent of zoom and scrolling.
        /// </summary>
        private PDFPoint location;
        /// <summary>
        /// The same click in control pixels; it differs from location whenever the view is zoomed
        /// or scrolled.
        /// </summary>
        private Point controlPoint;

        #endregion // Fields

        #region Constructor

        /// <summary>
        /// PageClickEventArgs constructor
        /// </summary>
        /// <param name="pageNumber">The page number.</param>
        /// <param name="mouseButton">The mouse button which is click on the page.</param>
        /// <param name="pdfPoint">The clicked PDF point in the PDF page coordinate system.</param>
        /// <param name="controlPoint">The clicked control point in the PageView control coordinate system.</param>
        internal PageClickEventArgs(int pageNumber, MouseButtons mouseButton, PDFPoint pdfPoint, Point controlPoint)
            : base()
        {
            // All values are fixed here, because the event arguments are read-only to handlers.
            this.pageNumber = pageNumber;
            this.mouseButton = mouseButton;
            this.location = pdfPoint;
            this.controlPoint = controlPoint;
        }

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Gets the page number.
        /// </summary>
        public int PageNumber
        {
            get { return this.pageNumber; }
        }
        /// <summary>
        /// Gets the mouse click button
        /// </summary>
        public MouseButtons MouseButton
        {
            get { return this.mouseButton; }
        }
        /// <summary>
        /// Returns clicked point in the PDF text layer coordinate system.
        /// </summary>
        public PDFPoint PDFPoint
        {
            // Despite the wording above, this returns the point passed as pdfPoint, which is in
            // page coordinates.
            get { return this.location; }
        }
        /// <summary>
        /// Returns clicked point in the PageView control coordinate system.
        /// </summary>
        public Point ControlPoint
        {
            get { return this.controlPoint; }
        }

        #endregion // Properties
    }
}
