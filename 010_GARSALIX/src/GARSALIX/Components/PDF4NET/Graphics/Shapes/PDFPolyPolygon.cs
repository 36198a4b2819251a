using System;
using System.Text;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Graphics.Shapes
{
    /// <summary>
    /// PDFPolyPolygon represents a polygon with more than one polygonal boundaries.
    /// </summary>
    public sealed class PDFPolyPolygon : PDFGraphic
    {
        /// <summary>
        /// One array per closed boundary; each inner array is the vertex list of that boundary.
        /// </summary>
        private PDFPoint[][] _points;
        /// <summary>
        /// Non-zero winding is the default; even-odd adds "*" to the fill operators.
        /// </summary>
        private FillMode fillMode = FillMode.NonZeroWinding;
        /// <summary>
        /// Initializes a new instance of the PDFPolyPolygon class.
        /// </summary>
        public PDFPolyPolygon()
        {
            // Left null by this constructor; painting then draws nothing, so
            // points must be supplied elsewhere.
            pointsCount = 0;
            _points = null;
        }

        /// <summary>
        /// Initializes a new instance of the PDFPolyPolygon class.
        /// </summary>
        /// <param name="pen">
        /// The default Pen used for painting the polyline.
        /// </param>
        /// <param name="brush">
        /// The default Brush used for filling the object.
        /// </param>
        /// <param name="points">
        /// PointF array that represents the points of the polygon.
        /// </param>
        public PDFPolyPolygon(PDFPen pen, PDFBrush brush, System.Drawing.PointF[][] points)
        {
            if (points == null)
                throw new ArgumentNullException("points", "points array can not be null.");

            // Only the first boundary is checked for three vertices; later boundaries may have
            // fewer, and an empty outer array fails here on index 0.
            if (points[0].Length < 3)
                throw new ArgumentException("points array must have at an array with 3 values.", "points");

            int cnt2 = points.Length;

            _points = new PDFPoint[cnt2][];
            for (int i=0; i<cnt2; i++)
            {
                // Points are copied into new PDFPoint objects, so later changes to the caller's
                // array do not affect the shape.
                _points[i] = new PDFPoint[points[i].Length];
                for (int j = 0; j < _points[i].Length; j++)
                {
                    _points[i][j] = new PDFPoint(points[i][j]);
                }
            }
            this.Pen = pen;
            this.Brush = brush;
        }

        /// <summary>
        /// Initializes a new instance of the PDFPolyPolygon class.
        /// </summary>
        /// <param name="pen">
        /// The default Pen used for painting the polyline.
        /// </param>
        /// <param name="brush">
        /// The default Brush used for filling the object.
        /// </param>
        /// <param name="points">
        /// PointF array that represents the points of the polygon in PDF coordinates.
        /// </param>
        public PDFPolyPolygon(PDFPen pen, PDFBrush brush, PDFPoint[][] points)
        {
            if (points == null)
                throw new ArgumentNullException("points", "points array can not be null.");
            if (points[0].Length < 3)
                throw new ArgumentException("points array must have at an array with 3 values.", "points");

            int cnt2 = points.Length;

            _points = new PDFPoint[cnt2][];
            for (int i = 0; i < cnt2; i++)
            {
                _points[i] = new PDFPoint[points[i].Length];
                for (int j = 0; j < _points[i].Length; j++)
                {
                    // Copies X and Y into new points instead of keeping the caller's objects.
                    _points[i][j] = new PDFPoint(points[i][j].X, points[i][j].Y);
                }
            }
            this.Pen = pen;
            this.Brush = brush;

        }


        /// <summary>
        /// Return the fill mode for this polypolygon.
        /// </summary>
        public FillMode FillMode
        {
            get
            {
                return fillMode;
            }
            set
            {
                fillMode = value;
            }
        }


        /// <summary>
        /// Creates polypolygon object instructions and stores them in pdf content stream.
        /// </summary>
        /// <param name="stream">
        /// Represents the stream the object should be stored in.
        /// </param>
        internal override void pdf4net_symbol00003(System.IO.Stream stream, ref int objectNumber)
        {
            string paintMode;
            // Suffix for the fill operators: "" for non-zero winding, "*" for even-odd, giving
            // f/f* and B/B*.
            string header = (fillMode == FillMode.NonZeroWinding) ? String.Empty : "*";

            // Nothing is drawn with neither pen nor brush or without points, and no graphics
            // state is written either.
            if ((Pen == null && Brush == null) || _points == null)
                return;

            // Pen only strokes with S; brush only fills; both fill and stroke with B. Stroke
            // ignores the fill rule.
            if (Pen == null)
                paintMode = "f" + header;

            else if (Brush == null)
                paintMode = "S";

            else
                paintMode = "B" + header;

            int i = 0;
            // A local counter is passed, so the base call cannot change the caller's object
            // number.
            base.pdf4net_symbol00003(stream, ref i);

            StringBuilder bld = new StringBuilder(64);
            int cnt2 = _points.Length;
            for (int j = 0; j < cnt2; j++)
            {
                // Each boundary starts a new subpath; x and y are converted to PDF units and then
                // multiplied by the canvas factors. For example, a factor of -1 and a unit value
                // of 50 give -50.
                bld.AppendFormat("{0:0.####} {1:0.####} m\n",
                    ownerCanvas.pdf4net_symbol00008() * ownerCanvas.pdf4net_symbol00001().ToPDFUnitX(_points[j][0].X),
                    ownerCanvas.pdf4net_symbol00009() * ownerCanvas.pdf4net_symbol00001().ToPDFUnitY(_points[j][0].Y));

                for (int p = 1; p < _points[j].Length; p++)
                {
                    bld.AppendFormat("{0:0.####} {1:0.####} l\n",
                        ownerCanvas.pdf4net_symbol00008() * ownerCanvas.pdf4net_symbol00001().ToPDFUnitX(_points[j][p].X),
                        ownerCanvas.pdf4net_symbol00009() * ownerCanvas.pdf4net_symbol00001().ToPDFUnitY(_points[j][p].Y));
                }
                // The first vertex is repeated so each boundary ends where it began, even for
                // strokes.
                bld.AppendFormat("{0:0.####} {1:0.####} l\n",
                    ownerCanvas.pdf4net_symbol00008() * ownerCanvas.pdf4net_symbol00001().ToPDFUnitX(_points[j][0].X),
                    ownerCanvas.pdf4net_symbol00009() * ownerCanvas.pdf4net_symbol00001().ToPDFUnitY(_points[j][0].Y));
            }
            // One paint operator covers every subpath, so the fill rule decides how overlapping
            // boundaries and holes fill.
            bld.AppendFormat("{0}\n", paintMode);
            writeStringToStream(stream, bld.ToString());
        }
    }
}
