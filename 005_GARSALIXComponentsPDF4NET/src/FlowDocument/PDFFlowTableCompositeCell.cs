/*
 * A table cell whose content is a list of flow contents. It computes its height for a given width
 * and caches that height per width. It can split itself at a target height into two cells, for
 * tables that continue on another page. It draws the background, borders and contents with
 * vertical alignment, and horizontal alignment for images. Copies share the same content objects,
 * because contents are added by reference rather than duplicated.
 */
using System;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
  public class PDFFlowTableCompositeCell : PDFFlowTableCell
  {
    private PDFFlowContentCollection m_contents;

    public PDFFlowTableCompositeCell ()
    {
      this.m_contents = new PDFFlowContentCollection ();
    }

    /// <summary>
    /// Margins and borders are deep-copied through their copy constructors, while contents are
    /// added by reference. The alignment setters turn on the explicit flags, so the flags are reset
    /// to false afterwards and the copy falls back to the column alignment. Structure element and
    /// Tag are not copied.
    /// </summary>
    public PDFFlowTableCompositeCell (PDFFlowTableCompositeCell source)
      : this ()
    {
      this.Background = source.Background;
      this.InnerMargins = new PDFFlowContentMargins (source.InnerMargins);
      if (source.Borders != null) {
        this.Borders = new PDFFlowContentBorders (source.Borders);
        this.EnableOutline = source.EnableOutline;
      }
      this.HorizontalAlign = source.HorizontalAlign;
      this.CopyCondition = false;
      this.VerticalAlign = source.VerticalAlign;
      this.HideFile = false;
      this.ColSpan = source.ColSpan;
      this.RowSpan = source.RowSpan;

      for (int i = 0; i < source.m_contents.Count; i++)
        this.m_contents.Add (source.m_contents[i]);
    }

    ///<summary>
    ///Content of the cell.
    ///</summary>
    public PDFFlowContentCollection Content
    {
      get { return m_contents; }
    }

    internal override PDFFlowTableCell EnableFunction ()
    {
      return new PDFFlowTableCompositeCell (this);
    }

    /// <summary>
    /// Keeps margins, borders, spans and alignment but empties the content list; split halves are
    /// filled from this.
    /// </summary>
    internal override PDFFlowTableCell CleanConnection ()
    {
      PDFFlowTableCompositeCell holder = EnableFunction () as PDFFlowTableCompositeCell;
      holder.m_contents.Clear ();
      return holder;
    }

    /// <summary>
    /// Recomputes only for a new width. Height = top and bottom margins + half top and bottom pen
    /// widths + each content's height at the inner width. For example, margins 2 and 3 with pens 1
    /// and 2 give 6.5 before content.
    /// </summary>
    internal override double CloseNode (double nWidth)
    {
      if (widthForCellHeight != nWidth) {
        widthForCellHeight = nWidth;
        //This member will be recalculated in this method
        cellHeight = 0;

        PDFPen topPen = BuildEmulator ();
        double halfTopBorderWidth = (topPen == null) ? 0 : topPen.Width / 2;

        PDFPen rightPen = PublishDatabase ();
        double halfRightBorderWidth = (rightPen == null) ? 0 : rightPen.Width / 2;

        PDFPen bottomPen = DisableCondition ();
        double halfBottomBorderWidth = (bottomPen == null) ? 0 : bottomPen.Width / 2;

        PDFPen leftPen = DisconnectConfig ();
        double halfLeftBorderWidth = (leftPen == null) ? 0 : leftPen.Width / 2;

        cellHeight = InnerMargins.Top + InnerMargins.Bottom + halfTopBorderWidth + halfBottomBorderWidth;
        double contentWidth = nWidth - InnerMargins.Left - InnerMargins.Right - halfLeftBorderWidth - halfRightBorderWidth;

        for (int i = 0; i < m_contents.Count; i++) {
          m_contents[i].CloneMethod ();
          cellHeight += m_contents[i].GetContentHeight (contentWidth);
        }
      }
      return cellHeight;
    }

    /// <summary>
    /// Walks the contents in order until one no longer fits and returns a two-element array of the
    /// fitting part and the remainder. The available height subtracts the top margin and half the
    /// border widths but not the bottom margin.
    /// </summary>
    internal override PDFFlowTableCell[] RemoveMenu (double nWidth, double targetHeight)
    {
      PDFFlowTableCompositeCell firstCell = null, secondCell = this;

      PDFPen topPen = BuildEmulator ();
      double halfTopBorderWidth = (topPen == null) ? 0 : topPen.Width / 2;

      PDFPen bottomPen = DisableCondition ();
      double halfBottomBorderWidth = (bottomPen == null) ? 0 : bottomPen.Width / 2;

      PDFPen leftPen = DisconnectConfig ();
      double halfLeftBorderWidth = (leftPen == null) ? 0 : leftPen.Width / 2;

      PDFPen rightPen = PublishDatabase ();
      double halfRightBorderWidth = (rightPen == null) ? 0 : rightPen.Width / 2;

      double contentWidth = nWidth - InnerMargins.Left - InnerMargins.Right - halfLeftBorderWidth - halfRightBorderWidth;
      double contentHeight = targetHeight - InnerMargins.Top - halfTopBorderWidth - halfBottomBorderWidth;

      double fitHeight = 0;
      double contentBoxHeight = 0;
      int i = 0;
      for (i = 0; i < m_contents.Count; i++) {
        contentBoxHeight = m_contents[i].GetContentHeight (contentWidth);
        if (fitHeight + contentBoxHeight > contentHeight)
          break;

        fitHeight += contentBoxHeight;
      }

      // A negative contentHeight means nothing fits. The first half is an empty placeholder
      // flagged InsertTreeNode, and this unchanged cell becomes the remainder.
      if (contentHeight < 0) {
        firstCell = (PDFFlowTableCompositeCell) CleanConnection ();
        firstCell.InsertTreeNode = true;
        secondCell = this;
      } else if (i < m_contents.Count) {
        //draw partial
        PDFFlowContent[] splitResult = m_contents[i].DisconnectConfig (contentWidth,
              contentHeight - fitHeight);

        // splitResult[0] is the part of content i that fits and splitResult[1] is the rest. If not
        // even part of the first content fits, the cell is handled like the no-room case.
        if (splitResult[0] == null && i == 0) {
          //First object could not be drawn including splitting
          firstCell = (PDFFlowTableCompositeCell) CleanConnection ();
          firstCell.InsertTreeNode = true;
          secondCell = this;
        } else {
          // The first half gets contents before i plus the fitting piece, and the second gets the
          // remainder and all later contents. Zeroing the inner bottom and top margins keeps
          // margin space only at the outer edges of the split cell.
          firstCell = (PDFFlowTableCompositeCell) CleanConnection ();
          firstCell.InnerMargins.Bottom = 0;
          secondCell = (PDFFlowTableCompositeCell) CleanConnection ();
          secondCell.InnerMargins.Top = 0;

          for (int j = 0; j < i; j++)
            firstCell.Content.Add (m_contents[j]);

          if (splitResult[0] != null)
            firstCell.Content.Add (splitResult[0]);
          if (splitResult[1] != null)
            secondCell.Content.Add (splitResult[1]);
          for (int j = i + 1; j < m_contents.Count; j++)
            secondCell.Content.Add (m_contents[j]);
        }
      } else {
        //By accident all content was displayed
        firstCell = (PDFFlowTableCompositeCell) EnableFunction ();
        // Every content fits, so the first half is a full copy without a bottom margin and the
        // second half is empty.
        firstCell.InnerMargins.Bottom = 0;
        secondCell = (PDFFlowTableCompositeCell) CleanConnection ();
      }

      // Both halves reuse this cell's structure element, so the two parts are tagged as one
      // element.
      if (firstCell != null)
        firstCell.StructureElement = structureElement;
      if (secondCell != null)
        secondCell.StructureElement = structureElement;

      return new PDFFlowTableCell[] { firstCell, secondCell };
    }

    internal override void SortCommand (PDFCanvas canvas, int nColIndex,
          double left, double top, double nWidth, double height)
    {
      //Draw background and borders
      EnablePciture (canvas, nColIndex, left, top, nWidth, height);

      // The pens resolve the same way as in CloseNode, so the content box here matches the width
      // that was measured.
      PDFPen topPen = BuildEmulator ();
      double halfTopBorderWidth = (topPen == null) ? 0 : topPen.Width / 2;

      PDFPen rightPen = PublishDatabase ();
      double halfRightBorderWidth = (rightPen == null) ? 0 : rightPen.Width / 2;

      PDFPen bottomPen = DisableCondition ();
      double halfBottomBorderWidth = (bottomPen == null) ? 0 : bottomPen.Width / 2;

      PDFPen leftPen = DisconnectConfig ();
      double halfLeftBorderWidth = (leftPen == null) ? 0 : leftPen.Width / 2;

      double contentWidth = nWidth - InnerMargins.Left - InnerMargins.Right - halfLeftBorderWidth - halfRightBorderWidth;
      double contentHeight = height - InnerMargins.Top - InnerMargins.Bottom - halfTopBorderWidth - halfBottomBorderWidth;

      ViewContext (canvas, topPen, rightPen, bottomPen, leftPen,
            left, top, nWidth, height);

      //Draw content, with respect to cell background size and borders

      //Calculate content left position
      double contentLeft = left + InnerMargins.Left + halfLeftBorderWidth;

      //Calculate content top position related to vertical alignment
      double contentTop = top + InnerMargins.Top + halfTopBorderWidth;
      // Reads the cell's own VerticalAlign value, not the column fallback. Center example: height
      // 100, a measured height of 40, top margin 2 and half top pen 0.5 give top + 32.5.
      switch (this.VerticalAlign) {
      case PDFGraphicAlign.Center:
        contentTop = top + (height - CloseNode (nWidth)) / 2 + InnerMargins.Top + halfTopBorderWidth;
        break;
      case PDFGraphicAlign.Far:
        contentTop = top + height - CloseNode (nWidth) + InnerMargins.Top + halfTopBorderWidth;
        break;
      }

      //Draw content
      double hightTotal = 0.0;
      // Three rectangles passed to every content's UpdateTemplate and filled by it; entry 2
      // supplies the block width used to align images.
      PDFDisplayRectangle[] sizes = new PDFDisplayRectangle[] {
                new PDFDisplayRectangle(left,top,0,0),
                new PDFDisplayRectangle(),
                new PDFDisplayRectangle()
            };
      for (int i = 0; i < m_contents.Count; i++) {
        contentLeft = left + InnerMargins.Left + halfLeftBorderWidth;
        m_contents[i].CloneMethod ();
        m_contents[i].UpdateTemplate (
              contentLeft, contentTop, contentWidth, contentHeight,
              sizes, ref hightTotal);
        // Horizontal alignment is applied only to image contents. Center example: nWidth 200 and
        // sizes[2].Width 80 give left + 60, and the margin-adjusted lefts are then rewritten.
        if (m_contents[i] is PDFFlowImageContent) {
          //Determine horizontal alignment of the block
          switch (this.HorizontalAlign) {
          case PDFGraphicAlign.Center:
            contentLeft = left + (nWidth - sizes[2].Width) / 2;
            break;
          case PDFGraphicAlign.Far:
            contentLeft = left + nWidth - sizes[2].Width;
            break;
          }
          sizes[0].Left = contentLeft + m_contents[i].OuterMargins.Left;
          sizes[1].Left = contentLeft + m_contents[i].OuterMargins.Left + m_contents[i].InnerMargins.Left;
          sizes[2].Left = contentLeft;
        }
        m_contents[i].UnregisterPlugin (canvas, contentLeft, contentTop,
              contentWidth, contentHeight, sizes);
        // hightTotal, filled by UpdateTemplate, moves the next content down by the height just
        // laid out.
        contentTop += hightTotal;
      }
    }

    /// <summary>
    /// After the cell element is attached, each content is tagged beneath it.
    /// </summary>
    internal override void AddConnection (PDFStructureElement parentElement,
          PDFStructureElement currentSE)
    {
      if (structureElement == null)
        structureElement = currentSE;
      parentElement.AppendChild (structureElement);

      for (int i = 0; i < m_contents.Count; i++)
        m_contents[i].ReduceIcon (structureElement);
    }
  }
}
