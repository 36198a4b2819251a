/*
 * An abstract table cell that stores its own row link, background, margins, spans, alignment,
 * borders and logical-structure element. It also works out the effective background, pens and
 * alignment by falling back from the cell to its row, table or column. Background and borders are
 * drawn inside artifact marked content whenever the cell has a structure element. Subclasses
 * override EnableFunction (copy), CleanConnection (empty copy), CloseNode (height), RemoveMenu
 * (split) and SortCommand (draw). The cell collection sets each cell's Row on insert or set and
 * clears it on remove, and every fallback to the table or column depends on that Row.
 */
using System;
using System.Collections.ObjectModel;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{

  public abstract class PDFFlowTableCell
  {
    /// <summary>
    /// Set only through the cell collection; while it is null, the border, background and alignment
    /// lookups skip the row, table and column fallbacks.
    /// </summary>
    private PDFFlowTableRow m_Row;
    private PDFBrush m_coBackground = null;

    /// <summary>
    /// Never null, because the setter rejects null.
    /// </summary>
    private PDFFlowContentMargins m_coInnerMargins = new PDFFlowContentMargins();
    /// <summary>
    /// Both spans start at 1; since they are uint, 0 is the only value the setters reject.
    /// </summary>
    private uint m_nRowSpan = 1, m_nColSpan = 1;
    private PDFGraphicAlign m_horizontalAlign = PDFGraphicAlign.Near;
    private PDFGraphicAlign m_verticalAlign = PDFGraphicAlign.Near;
    /// <summary>
    /// These flags record that an alignment was set explicitly. UpdateTemplate and UnregisterPlugin
    /// use the cell's own value only while its flag is true and otherwise use the column's.
    /// </summary>
    private bool m_bHorizontalAlign = false, m_bVerticalAlign = false;
    private PDFFlowContentBorders m_coBorders = null;
    /// <summary>
    /// Becomes true on any Borders assignment, including null. When Borders is null and this flag
    /// is true, every pen lookup returns null instead of the table border.
    /// </summary>
    private bool m_bOutline = false;
    protected PDFStructureElement structureElement = null;

    private object m_coTag = null;

    /// <summary>
    /// True unless the cell is flagged InsertTreeNode, which the composite cell sets on the empty
    /// first half it creates when no content fits.
    /// </summary>
    internal virtual bool DeployAction {
      get { return !m_bInsertTreeNode; }
    }

    /// <summary>
    /// A widthForCellHeight of -1 means no width has been measured yet. An overriding CloseNode
    /// recomputes cellHeight only when asked for a different width.
    /// </summary>
    protected double widthForCellHeight = -1, cellHeight = 0;
    private bool m_bInsertTreeNode = false;

    public PDFFlowTableCell ()
    {
      m_coBackground = null;
    }

    ///<summary>Row this cell belong to.</summary>
    public PDFFlowTableRow Row
    {
      get { return m_Row; }
      internal set { m_Row = value; }
    }

    ///<summary>
    ///Gets or sets the background of the cell.
    ///NULL if not have one.
    ///</summary>
    public PDFBrush Background
    {
      get { return m_coBackground; }
      set { m_coBackground = value; }
    }

    ///<summary>
    ///Gets or sets InnerMargins of the cell.
    ///Specifying ContentMargins with a top of 5pt will generate a whitespace
    ///of 5 units between the content and the border of the cell
    ///</summary>
    public PDFFlowContentMargins InnerMargins
    {
      get { return m_coInnerMargins; }
      set
      {
        if (value == null)
          throw new ArgumentNullException ("InnerMargins");
        m_coInnerMargins = value;
      }
    }

    public uint RowSpan
    {
      get { return m_nRowSpan; }
      set
      {
        if (value < 1)
          throw new ArgumentOutOfRangeException (
                "RowSpan cannot be less than 1.");
        m_nRowSpan = value;
      }
    }

    public uint ColSpan
    {
      get { return m_nColSpan; }
      set
      {
        if (value < 1)
          throw new ArgumentOutOfRangeException (
                "ColSpan cannot be less than 1.");
        m_nColSpan = value;
      }
    }

    public PDFGraphicAlign HorizontalAlign
    {
      get { return m_horizontalAlign; }
      // Setting the value also sets the explicit flag, so even Near then overrides the column
      // alignment.
      set
      {
        m_horizontalAlign = value;
        m_bHorizontalAlign = true;
      }
    }

    public PDFGraphicAlign VerticalAlign
    {
      get { return m_verticalAlign; }
      set
      {
        m_verticalAlign = value;
        m_bVerticalAlign = true;
      }
    }

    /// <summary>
    /// Exposes the explicit horizontal-alignment flag, which the composite copy constructor resets
    /// to false after copying the alignment value.
    /// </summary>
    internal bool CopyCondition
    {
      get { return m_bHorizontalAlign; }
      set { m_bHorizontalAlign = value; }
    }
    /// <summary>
    /// Exposes the explicit vertical-alignment flag in the same way as CopyCondition.
    /// </summary>
    internal bool HideFile
    {
      get { return m_bVerticalAlign; }
      set { m_bVerticalAlign = value; }
    }

    public PDFFlowContentBorders Borders
    {
      get { return m_coBorders; }
      // Assigning any value, even null, turns on m_bOutline, which changes how the pen lookups
      // fall back to the table border.
      set
      {
        m_coBorders = value;
        m_bOutline = true;
      }
    }

    public PDFStructureElement StructureElement
    {
      get { return structureElement; }
      set { structureElement = value; }
    }

    public Object Tag
    {
      get { return this.m_coTag; }
      set { this.m_coTag = value; }
    }

    internal bool EnableOutline
    {
      get { return m_bOutline; }
      set { m_bOutline = value; }
    }

    internal bool InsertTreeNode
    {
      get { return m_bInsertTreeNode; }
      set { m_bInsertTreeNode = value; }
    }

    // Alignment, background and border helpers under the names the cell subclasses call.
    internal bool HorizontalAlignSpecified { get { return CopyCondition; } set { CopyCondition = value; } }
    internal bool VerticalAlignSpecified { get { return HideFile; } set { HideFile = value; } }
    /// <summary>
    /// The Get and GetActual forms resolve alignment the same way.
    /// </summary>
    internal PDFGraphicAlign GetHorizontalAlign (int nColIndex) { return UpdateTemplate (nColIndex); }
    internal PDFGraphicAlign GetVerticalAlign (int nColIndex) { return UnregisterPlugin (nColIndex); }
    internal PDFGraphicAlign GetActualHorizontalAlign (int nColIndex) { return UpdateTemplate (nColIndex); }
    internal PDFGraphicAlign GetActualVerticalAlign (int nColIndex) { return UnregisterPlugin (nColIndex); }
    internal void BackgroundDraw (PDFCanvas canvas, int nColIndex, double left, double top, double width, double height) { EnablePciture (canvas, nColIndex, left, top, width, height); }
    internal void BorderDraw (PDFCanvas canvas, PDFPen top, PDFPen right, PDFPen bottom, PDFPen left, double x, double y, double width, double height) { ViewContext (canvas, top, right, bottom, left, x, y, width, height); }
    internal void DrawBorders (PDFCanvas canvas, PDFPen top, PDFPen right, PDFPen bottom, PDFPen left, double x, double y, double width, double height) { ViewContext (canvas, top, right, bottom, left, x, y, width, height); }
    internal PDFFlowTableCell Clone () { return EnableFunction (); }
    internal double GetHeight (double width) { return CloseNode (width); }
    /// <summary>
    /// The base returns null; subclasses return a copy, and Clone forwards here.
    /// </summary>
    internal virtual PDFFlowTableCell EnableFunction ()
    {
      return null;
    }

    /// <summary>
    /// The base returns null; subclasses return a copy without content, used when splitting.
    /// </summary>
    internal virtual PDFFlowTableCell CleanConnection ()
    {
      return null;
    }

    /// <summary>
    /// The base returns the stored cellHeight, which is 0 unless a subclass sets it.
    /// </summary>
    internal virtual double CloseNode (double width)
    {
      return cellHeight;
    }

    /// <summary>
    /// Splits the cell at maxHeight into two cells; the base returns null.
    /// </summary>
    internal virtual PDFFlowTableCell[] RemoveMenu (double width,
          double maxHeight)
    {
      return null;
    }

    internal void Draw (PDFCanvas canvas, int nColIndex, double left, double top, double width, double height) { SortCommand (canvas, nColIndex, left, top, width, height); }
    /// <summary>
    /// The base draws nothing; subclasses draw background, borders and content here.
    /// </summary>
    internal virtual void SortCommand (PDFCanvas canvas, int nColIndex,
          double left, double top, double width, double height)
    {
    }

    /// <summary>
    /// The brush comes from CloneMethod, so the row or column background shows through when the
    /// cell has none. Wrapping it as an artifact keeps the fill out of the tagged content when the
    /// cell has a structure element.
    /// </summary>
    internal void EnablePciture (PDFCanvas canvas, int nColIndex,
          double left, double top, double width, double height)
    {
      PDFBrush coBackground = CloneMethod (nColIndex);
      if (coBackground != null) {
        if (structureElement != null)
          canvas.BeginArtifactMarkedContent ();

        canvas.DrawRectangle (coBackground, left, top, width,
              height);

        if (structureElement != null)
          canvas.EndMarkedContent ();
      }
    }

    /// <summary>
    /// Resolves the four pens with the fallback rules and hands them to the pen overload; the half
    /// widths it computes are not used.
    /// </summary>
    internal void ViewContext (PDFCanvas canvas, double left, double top,
          double width, double height)
    {
      PDFPen coTopPen = BuildEmulator ();
      double halfTopBorderWidth = (coTopPen == null) ? 0 : coTopPen.Width / 2;

      PDFPen coRightPen = PublishDatabase ();
      double halfRightBorderWidth = (coRightPen == null) ? 0 : coRightPen.Width / 2;

      PDFPen coBottomPen = DisableCondition ();
      double halfBottomBorderWidth = (coBottomPen == null) ? 0 : coBottomPen.Width / 2;

      PDFPen coLeftPen = DisconnectConfig ();
      double halfLeftBorderWidth = (coLeftPen == null) ? 0 : coLeftPen.Width / 2;

      ViewContext (canvas, coTopPen, coRightPen, coBottomPen, coLeftPen,
            left, top, width, height);
    }

    internal void ViewContext (PDFCanvas canvas, PDFPen coTopPen, PDFPen coRightPen,
          PDFPen coBottomPen, PDFPen coLeftPen, double left, double top,
          double width, double height)
    {
      // Checks for reference equality: only when all four sides use the same pen object is one
      // rectangle stroked.
      if (coTopPen != null && coTopPen == coRightPen &&
            coRightPen == coBottomPen && coBottomPen == coLeftPen &&
            coLeftPen == coTopPen) {
        if (structureElement != null)
          canvas.BeginArtifactMarkedContent ();

        canvas.DrawRectangle (coTopPen, left, top, width, height);

        if (structureElement != null)
          canvas.EndMarkedContent ();
        return;
      }

      // The marked-content sequence is opened only when at least one line will be drawn, so the
      // Begin and End calls stay paired.
      bool bNeedToCreateMarkedContent = (coTopPen != null || coBottomPen != null ||
                        coRightPen != null || coLeftPen != null);

      if (structureElement != null && bNeedToCreateMarkedContent)
        canvas.BeginArtifactMarkedContent ();

      double deltaHalfTopBorderWidth = 0;
      if (coTopPen != null) {
        canvas.DrawLine (coTopPen, left, top, left + width, top);
        deltaHalfTopBorderWidth = coTopPen.Width / 2;
      }

      double deltaHalfBottomBorderWidth = 0;
      if (coBottomPen != null) {
        canvas.DrawLine (coBottomPen, left + width, top + height, left,
              top + height);
        deltaHalfBottomBorderWidth = coBottomPen.Width / 2;
      }

      // With a flat cap, the vertical line is lengthened by half of the top and bottom pen widths
      // so the corners are filled. For example, a top pen of width 2 and a bottom pen of width 4
      // give a line from top-1 to top+height+2. With any other cap, no lengthening is applied.
      if (coRightPen != null) {
        double deltaHalfTopAngleCorrection = deltaHalfTopBorderWidth;
        double deltaHalfBottomAngleCorrection = deltaHalfBottomBorderWidth;
        if (coRightPen.LineCap != PDFLineCap.Flat) {
          deltaHalfTopAngleCorrection = 0;
          deltaHalfBottomAngleCorrection = 0;
        }
        canvas.DrawLine (coRightPen, left + width, top - deltaHalfTopAngleCorrection,
              left + width, top + height + deltaHalfBottomAngleCorrection);
      }

      // Same corner rule as the right side; the left line runs from bottom to top.
      if (coLeftPen != null) {
        double deltaHalfTopAngleCorrection = deltaHalfTopBorderWidth;
        double deltaHalfBottomAngleCorrection = deltaHalfBottomBorderWidth;
        if (coLeftPen.LineCap != PDFLineCap.Flat) {
          deltaHalfTopAngleCorrection = 0;
          deltaHalfBottomAngleCorrection = 0;
        }

        canvas.DrawLine (coLeftPen, left, top + height + deltaHalfBottomAngleCorrection,
              left, top - deltaHalfTopAngleCorrection);
      }

      if (structureElement != null && bNeedToCreateMarkedContent)
        canvas.EndMarkedContent ();
    }

    /// <summary>
    /// Returns whatever the table's ClearConnection gives for this cell, and needs Row to be set.
    /// </summary>
    internal int OpenAspect ()
    {
      return m_Row.Table.ClearConnection (this);
    }

    // Border pens under the names the cell subclasses call.
    internal PDFPen GetTopPen () { return BuildEmulator (); }
    internal PDFPen GetRightPen () { return PublishDatabase (); }
    internal PDFPen GetBottomPen () { return DisableCondition (); }
    internal PDFPen GetLeftPen () { return DisconnectConfig (); }
    internal PDFPen GetTopBorderPen () { return BuildEmulator (); }
    internal PDFPen GetRightBorderPen () { return PublishDatabase (); }
    internal PDFPen GetBottomBorderPen () { return DisableCondition (); }
    internal PDFPen GetLeftBorderPen () { return DisconnectConfig (); }
    /// <summary>
    /// Resolution order: an explicit Top pen wins. The table border is used when Borders was never
    /// assigned, or when Borders exists with Top null and AddProcess false. Otherwise the result is
    /// null, so no top line is drawn.
    /// </summary>
    internal PDFPen BuildEmulator ()
    {
      PDFPen topPen = null;
      if (m_coBorders != null && m_coBorders.Top != null) {
        topPen = m_coBorders.Top;
      } else if (m_coBorders == null && !m_bOutline ||
            (m_coBorders != null && m_coBorders.Top == null && !m_coBorders.AddProcess)) {
        if (m_Row != null && m_Row.Table != null) {
          topPen = m_Row.Table.Border;
        }
      }

      return topPen;
    }

    /// <summary>
    /// Same resolution as BuildEmulator for the right side, with ConnectQueue deciding whether a
    /// missing Right pen falls back to the table border.
    /// </summary>
    internal PDFPen PublishDatabase ()
    {
      PDFPen rigthPen = null;
      if (m_coBorders != null && m_coBorders.Right != null) {
        rigthPen = m_coBorders.Right;
      } else if (m_coBorders == null && !m_bOutline ||
            (m_coBorders != null && m_coBorders.Right == null && !m_coBorders.ConnectQueue)) {
        if (m_Row != null && m_Row.Table != null) {
          rigthPen = m_Row.Table.Border;
        }
      }

      return rigthPen;
    }

    /// <summary>
    /// Same resolution for the bottom side, with BuildTextFile as the deciding flag.
    /// </summary>
    internal PDFPen DisableCondition ()
    {
      PDFPen bottomPen = null;
      if (m_coBorders != null && m_coBorders.Bottom != null) {
        bottomPen = m_coBorders.Bottom;
      } else if (m_coBorders == null && !m_bOutline ||
            (m_coBorders != null && m_coBorders.Bottom == null && !m_coBorders.BuildTextFile)) {
        if (m_Row != null && m_Row.Table != null) {
          bottomPen = m_Row.Table.Border;
        }
      }

      return bottomPen;
    }

    /// <summary>
    /// Same resolution for the left side, with ConnectResource as the deciding flag.
    /// </summary>
    internal PDFPen DisconnectConfig ()
    {
      PDFPen leftPen = null;
      if (m_coBorders != null && m_coBorders.Left != null) {
        leftPen = m_coBorders.Left;
      } else if (m_coBorders == null && !m_bOutline ||
            (m_coBorders != null && m_coBorders.Left == null && !m_coBorders.ConnectResource)) {
        if (m_Row != null && m_Row.Table != null) {
          leftPen = m_Row.Table.Border;
        }
      }

      return leftPen;
    }

    /// <summary>
    /// Fallback order is the cell's brush, then the row's brush, then the brush of column
    /// nColIndex; null means no fill.
    /// </summary>
    internal PDFBrush CloneMethod (int nColIndex)
    {
      PDFBrush coBackground = m_coBackground;
      if (coBackground == null) {
        if (m_Row != null) {
          coBackground = m_Row.Background;
          if (coBackground == null)
            coBackground = m_Row.Table.Columns[nColIndex].Background;
        }
      }

      return coBackground;
    }

    /// <summary>
    /// Uses the cell's value only if it was set explicitly; otherwise it uses column nColIndex, and
    /// Near when the cell has no table.
    /// </summary>
    internal PDFGraphicAlign UpdateTemplate (int nColIndex)
    {
      PDFGraphicAlign horizontalAlign = PDFGraphicAlign.Near;
      if (m_bHorizontalAlign) {
        horizontalAlign = m_horizontalAlign;
      } else if (m_Row != null && m_Row.Table != null) {
        horizontalAlign = m_Row.Table.Columns[nColIndex].HorizontalAlign;
      }

      return horizontalAlign;
    }

    /// <summary>
    /// Same rule as UpdateTemplate, applied to vertical alignment.
    /// </summary>
    internal PDFGraphicAlign UnregisterPlugin (int nColIndex)
    {
      PDFGraphicAlign verticalAlign = PDFGraphicAlign.Near;
      if (m_bVerticalAlign) {
        verticalAlign = m_verticalAlign;
      } else if (m_Row != null) {
        if (m_Row.Table != null) {
          verticalAlign = m_Row.Table.Columns[nColIndex].VerticalAlign;
        }
      }

      return verticalAlign;
    }

    /// <summary>
    /// An existing structure element is kept and currentSE is adopted only when none is set. Each
    /// call appends the element to parentElement.
    /// </summary>
    internal virtual void AddConnection (PDFStructureElement parentElement,
          PDFStructureElement currentSE)
    {
      if (structureElement == null)
        structureElement = currentSE;
      parentElement.AppendChild (structureElement);
    }
  }

  ///<summary>
  ///PDFFlowTableCell are the components of table row and equal the
  /// entries in that row.
  ///</summary>
  public class PDFFlowTableCellCollection : Collection<PDFFlowTableCell>
  {
    private PDFFlowTableRow m_coRow;

    internal PDFFlowTableCellCollection (PDFFlowTableRow coRow)
    {
      this.m_coRow = coRow;
    }

    /// <summary>
    /// A null item is stored without a Row assignment.
    /// </summary>
    protected override void InsertItem (int index, PDFFlowTableCell newItem)
    {
      if (newItem != null)
        newItem.Row = m_coRow;
      base.InsertItem (index, newItem);
    }

    protected override void SetItem (int index, PDFFlowTableCell item)
    {
      item.Row = m_coRow;
      base.SetItem (index, item);
    }

    /// <summary>
    /// Clears the cell's Row before removing it, so a detached cell no longer falls back to the old
    /// table.
    /// </summary>
    protected override void RemoveItem (int index)
    {
      base[index].Row = null;
      base.RemoveItem (index);
    }

    protected override void ClearItems ()
    {
      base.ClearItems ();
    }
  }
}
