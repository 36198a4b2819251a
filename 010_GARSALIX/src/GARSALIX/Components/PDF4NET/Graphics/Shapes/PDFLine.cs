/*
 * Represents a straight line between two points that is only stroked and never filled. Each
 * constructor fills a two-entry point array, and X1, Y1, X2 and Y2 read and write that array. The
 * write method turns the two points into PDF path operators after converting and scaling them
 * through the owner canvas.
 */
namespace GARSALIX.Components.PDF4NET.Graphics.Shapes
{
  using System.Drawing;
  using System.IO;
  using System.Text;

  public sealed class PDFLine : PDFGraphic
  {
    // Methods
    public PDFLine(PDFPen pen, float x1, float y1, float x2, float y2)
    {
      this.pointsCount = 2;
      this.pointsList = new PDFPoint[this.pointsCount];
      this.pointsList[0] = new PDFPoint(x1, y1);
      this.pointsList[1] = new PDFPoint(x2, y2);
      base.Pen = pen;
      // A line has no interior, so no fill brush is kept.
      base.fillBrush = null;
    }

    /// <summary>
    /// No pen is set here, so writing produces nothing until Pen is assigned.
    /// </summary>
    public PDFLine()
    {
      this.pointsCount = 2;
      this.pointsList = new PDFPoint[this.pointsCount];
      this.pointsList[0] = new PDFPoint();
      this.pointsList[1] = new PDFPoint();
      base.fillBrush = null;
    }

    public PDFLine(PDFPen pen, PointF pt1, PointF pt2)
    {
      this.pointsCount = 2;
      this.pointsList = new PDFPoint[this.pointsCount];
      this.pointsList[0] = new PDFPoint(pt1);
      this.pointsList[1] = new PDFPoint(pt2);
      base.Pen = pen;
      base.fillBrush = null;
    }

    public PDFLine(PDFPen pen, PDFPoint pt1, PDFPoint pt2)
    {
      this.pointsCount = 2;
      this.pointsList = new PDFPoint[this.pointsCount];
      this.pointsList[0] = pt1;
      this.pointsList[1] = pt2;
      base.Pen = pen;
      base.fillBrush = null;
    }

    /// <summary>
    /// Inside this class, Brush resolves to this private property, which returns null and ignores
    /// any value set.
    /// </summary>
    private new PDFBrush Brush
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    // Properties
    public float X1
    {
      get
      {
        return this.pointsList[0].X;
      }
      set
      {
        this.pointsList[0].X = value;
      }
    }

    public float X2
    {
      get
      {
        return this.pointsList[1].X;
      }
      set
      {
        this.pointsList[1].X = value;
      }
    }

    public float Y1
    {
      get
      {
        return this.pointsList[0].Y;
      }
      set
      {
        this.pointsList[0].Y = value;
      }
    }

    public float Y2
    {
      get
      {
        return this.pointsList[1].Y;
      }
      set
      {
        this.pointsList[1].Y = value;
      }
    }

    internal override void pdf4net_symbol00003(Stream pdfStream, ref int objectCount)
    {
      // Without a pen there is nothing to stroke, so nothing is written at all.
      if (base.Pen == null)
      {
        return;
      }
      // The base write receives a local counter, so any change it makes to the count is not passed
      // back through objectCount.
      int baseCount = 0;
      base.pdf4net_symbol00003(pdfStream, ref baseCount);
      StringBuilder builder = new StringBuilder(0x40);
      object[] coordinates = new object[] 
         { base.ownerCanvas.pdf4net_symbol00008() * base.ownerCanvas.pdf4net_symbol00001().ToPDFUnitX(this.pointsList[0].X), base.ownerCanvas.pdf4net_symbol00009() * base.ownerCanvas.pdf4net_symbol00001().ToPDFUnitY(this.pointsList[0].Y), base.ownerCanvas.pdf4net_symbol00008() * base.ownerCanvas.pdf4net_symbol00001().ToPDFUnitX(this.pointsList[1].X), base.ownerCanvas.pdf4net_symbol00009() * base.ownerCanvas.pdf4net_symbol00001().ToPDFUnitY(this.pointsList[1].Y) };
      // Emits move-to (m), line-to (l) and stroke (S) with four decimals, each ended by a carriage
      // return. For points (0, 0) and (10, 20), with conversions and factors that leave values
      // unchanged, it writes "0.0000 0.0000 m", "10.0000 20.0000 l" and "S".
      builder.AppendFormat("{0:0.0000} {1:0.0000} m\r{2:0.0000} {3:0.0000} l\rS\r", coordinates);
      base.writeStringToStream(pdfStream, builder.ToString());
    }
  }
}
