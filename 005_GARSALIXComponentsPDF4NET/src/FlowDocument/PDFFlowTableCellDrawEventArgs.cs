using System;

using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
  /// <summary>
  /// Passed to cell draw handlers. CellBounds is filled after construction by the library.
  /// </summary>
  public class PDFFlowTableCellDrawEventArgs : EventArgs
  {
    private PDFPage m_coPage;
    private PDFFlowTableCell m_coCell;
    private PDFDisplayRectangle m_cellBounds;

    internal PDFFlowTableCellDrawEventArgs (PDFPage page, PDFFlowTableCell cell)
    {
      this.m_coPage = page;
      this.m_coCell = cell;
    }

    ///<summary>
    ///Page on which the cell is drawn.
    ///</summary>
    ///
    ///<returns>The <see cref="PDFPage">PDFPage</see></returns>
    public PDFPage Page
    {
      get { return m_coPage; }
    }

    ///<returns>The <see cref="PDFFlowTableCell">PDFFlowTableCell</see></returns>
    public PDFFlowTableCell Cell
    {
      get { return m_coCell; }
    }

    ///<summary>
    ///Bounds in which the cell is drawn.
    ///</summary>
    ///
    ///<returns>The <see cref="PDFDisplayRectangle">PDFDisplayRectangle</see></returns>
    public PDFDisplayRectangle CellBounds
    {
      get { return m_cellBounds; }
      internal set
      {
        m_cellBounds = value;
      }
    }
  }
}
