using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
    /// <summary>
    /// Provides data for CellDrawStarted and CellDrawFinished events of PDFFlowTable and PDFFlowTableRow
    /// </summary>
    public class PDFFlowTableCellDrawEventArgs : System.EventArgs
    {
        private PDFPage page;
        private PDFFlowTableCell cell;
        /// <summary>
        /// This stays at its default until the internal setter assigns it during building.
        /// </summary>
        private PDFDisplayRectangle cellBounds;

        internal PDFFlowTableCellDrawEventArgs(PDFPage page, PDFFlowTableCell cell)
        {
            this.page = page;
            this.cell = cell;
        }

        /// <summary>
        /// Gets the page that is being built
        /// </summary>
        public PDFPage Page
        {
            get
            {
                return page;
            }
        }

        /// <summary>
        /// Gets the cell that is being painted
        /// </summary>
        public PDFFlowTableCell Cell
        {
            get
            {
                return cell;
            }
        }

        /// <summary>
        /// Gets the position and the size of the cell (in points) when the PDF document was built.
        /// This property is updated every time the cell is built     
        /// </summary>
        /// <remarks>
        /// The values of the properties refer to the coordinate system of the document.
        /// The cell spans only one page. If the document has multiple pages and each page is rendered with the GetImage() and/or GetThumbnail() methods,
        /// the drawing coordinates of the cell in each render are different.
        /// </remarks>
        public GARSALIX.Components.PDF4NET.Graphics.PDFDisplayRectangle CellBounds
        {
            get
            {
                return this.cellBounds;
            }
            internal set
            {
                // This is reassigned on each build, so the value describes only the most recent
                // layout of the cell.
                this.cellBounds = value;
            }
        }
    }
}
