using System;

using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
  ///<summary>
  ///Represents a table column.
  ///</summary>
  public class PDFFlowTableColumn
  {
    /// <summary>
    /// Width is absolute unless m_WidthIsRelativeToTable is set. Then it is a percentage of the
    /// table width, so 25 means a quarter.
    /// </summary>
    private double m_nWidth = 0;
    private bool m_WidthIsRelativeToTable = false;
    private PDFGraphicAlign m_HorizontalAlign = PDFGraphicAlign.Near,
          m_VerticalAlign = PDFGraphicAlign.Near;
    private PDFBrush m_coBackground = null;

    public PDFFlowTableColumn ()
      : this (0)
    {
    }
    /// <summary>
    /// Copy constructor. The background brush is shared by reference, not duplicated.
    /// </summary>
    public PDFFlowTableColumn (PDFFlowTableColumn source)
    {
      this.m_nWidth = source.m_nWidth;
      this.m_WidthIsRelativeToTable = source.m_WidthIsRelativeToTable;
      this.m_HorizontalAlign = source.m_HorizontalAlign;
      this.m_VerticalAlign = source.m_VerticalAlign;
      this.m_coBackground = source.m_coBackground;
    }

    public PDFFlowTableColumn (double width)
      : this (width, false)
    {
    }
    /// <summary>
    /// The chained constructor sets the relative flag to false, so it must be assigned after that
    /// call.
    /// </summary>
    public PDFFlowTableColumn (double width, bool widthIsRelativeToTable)
      : this (width, PDFGraphicAlign.Near, PDFGraphicAlign.Near, null)
    {
      this.m_WidthIsRelativeToTable = widthIsRelativeToTable;
    }

    public PDFFlowTableColumn (double width, PDFGraphicAlign horizontalAlign,
          PDFGraphicAlign verticalAlign, PDFBrush background)
    {
      this.m_nWidth = width;
      this.m_WidthIsRelativeToTable = false;
      this.m_HorizontalAlign = horizontalAlign;
      this.m_VerticalAlign = verticalAlign;
      this.m_coBackground = background;
    }

    ///<summary>
    ///Width of the column. units are used for all widths.
    ///You can also specify a percentage of the total table width.
    ///</summary>
    public double Width
    {
      get { return m_nWidth; }
      set { m_nWidth = value; }
    }

    ///<summary>
    ///If true, Width is the percentage of the table width,
    ///otherwise Width is the absolute width
    ///in production units.
    ///</summary>
    ///
    ///<returns>Boolean</returns>
    public bool WidthIsRelativeToTable
    {
      get { return m_WidthIsRelativeToTable; }
      set { m_WidthIsRelativeToTable = value; }
    }

    ///<summary>
    ///Horizontal text alignment for the cells in this column.
    ///</summary>
    /// 
    ///<returns>The <see cref="PDFGraphicAlign">Text alignment</see></returns>
    public PDFGraphicAlign HorizontalAlign
    {
      get { return m_HorizontalAlign; }
      set { m_HorizontalAlign = value; }
    }

    ///<summary>
    ///Vertical text alignment for the cells in this column.
    ///</summary>
    /// 
    ///<returns>The <see cref="PDFGraphicAlign">Text alignment</see></returns>
    public PDFGraphicAlign VerticalAlign
    {
      get { return m_VerticalAlign; }
      set { m_VerticalAlign = value; }
    }

    ///<summary>
    ///Gets or sets the background of the column.
    ///NULL if not have one.
    ///</summary>
    ///
    ///<returns>The <see cref="PDFBrush">background brush</see></returns>
    public PDFBrush Background
    {
      get { return m_coBackground; }
      set { m_coBackground = value; }
    }
  }
}
