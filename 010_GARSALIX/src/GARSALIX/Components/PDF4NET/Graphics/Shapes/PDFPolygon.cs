using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Graphics.Shapes
{
    /// <summary>
    /// Defines a graphic polygon shape.
    /// </summary>
    public sealed class PDFPolygon : PDFGraphic
    {
        #region Fields

        // Private fields.
        private FillMode fillMode = FillMode.NonZeroWinding;
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new object of <c>PDFPolygon</c> class without points.
        /// </summary>
        public PDFPolygon()
        {
            // With no points, WriteObjectToStream must not be reached, because it reads the first
            // vertex unconditionally.
            pointsCount = 0;
            pointsList = null;
        }

        /// <summary>
        /// Creates a new object of <c>PDFPolygon</c> class with the vertices
        /// specified by the Points parameter.
        /// </summary>
        /// <param name="pen">Pen which defines the polygon shape outline.</param>
        /// <param name="brush">Brush which defines the polygon shape background.</param>
        /// <param name="points">Polygon vertices which will be added.</param>
        /// <exception cref="ArgumentNullException">The <c>Points</c> array can not be <c>null</c>.</exception>
        /// <exception cref="ArgumentException">The <c>Points</c> array can not contain less than 3 values.</exception>
        public PDFPolygon(PDFPen pen, PDFBrush brush, PointF[] points)
        {
            // Fewer than three vertices cannot enclose an area, so two or fewer are rejected
            // before anything is allocated.
            if (points == null) throw new ArgumentNullException("Points", "When creating a PDFPolygon object, Points array can not be null.");
            if (points.Length < 3) throw new ArgumentException("When creating a PDFPolygon object, Points array must have at least 3 values.", "Points");

            pointsCount = points.Length;
            pointsList = new PDFPoint[pointsCount];

            // Each PointF is wrapped in a new PDFPoint, so later changes to the caller's array do
            // not reach the polygon.
            for (int i = 0; i < pointsCount; i++)
                pointsList[i] = new PDFPoint(points[i]);

            Pen = pen;
            Brush = brush;
        }

        /// <summary>
        /// Creates a new object of <c>PDFPolygon</c> class with the vertices
        /// specified by the Points parameter.
        /// </summary>
        /// <param name="pen">Pen which defines the polygon shape outline.</param>
        /// <param name="brush">Brush which defines the polygon shape background.</param>
        /// <param name="points">Point array which defines the polygon vertices which will be added.</param>
        /// <exception cref="ArgumentNullException">The <c>Points</c> array can not be <c>null</c>.</exception>
        /// <exception cref="ArgumentException">The <c>Points</c> array can not contain less than 3 values.</exception>
        public PDFPolygon(PDFPen pen, PDFBrush brush, PDFPoint[] points)
        {
            if (points == null) throw new ArgumentNullException("Points", "When creating a PDFPolygon object, Points array can not be null.");
            if (points.Length < 3) throw new ArgumentException("When creating a PDFPolygon object, Points array must have at least 3 values.", "Points");

            pointsCount = points.Length;
            pointsList = new PDFPoint[pointsCount];

            // CopyTo copies only the array slots, so the PDFPoint elements here are the caller's
            // own objects.
            points.CopyTo(pointsList, 0);

            Pen = pen;
            Brush = brush;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the polygon fill mode.
        /// </summary>
        public FillMode FillMode
        {
            get { return fillMode; }
            set { fillMode = value; }
        }

        /// <summary>
        /// Gets or sets the point at a given index.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The point index is out of range.</exception>
        public PointF this[int Index]
        {
            get
            {
                // Only indexes from 0 to pointsCount minus 1 are valid, because the point count is
                // fixed at construction.
                if (Index < 0 || Index >= pointsCount) throw new ArgumentOutOfRangeException("Index", Index, "The index for the point you are trying to access is out of range.");
                // A new PointF is built from X and Y on each read, so the caller never holds a
                // reference into pointsList.
                return new PointF(pointsList[Index].X, pointsList[Index].Y);
            }
            set
            {
                if (Index < 0 || Index >= pointsCount) throw new ArgumentOutOfRangeException("Index", Index, "The index for the point you are trying to access is out of range.");
                pointsList[Index] = new PDFPoint(value);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Saves the current object into the specified stream.
        /// </summary>
        /// <param name="objectOut">Output stream in which current
        /// object must be saved.</param>
        internal override void WriteObjectToStream(Stream objectOut, ref int linePosition)
        {
            string drawingOperator; // Determine drawing operator.
            // An empty suffix selects the nonzero winding rule, while "*" selects even-odd, giving
            // "f*" or "B*".
            string fillOperator = fillMode == FillMode.NonZeroWinding ? "" : "*";
            // With neither pen nor brush there is nothing to paint, so no drawing commands are
            // emitted at all.
            if (Pen == null && Brush == null) return;
            else if (Pen == null) drawingOperator = "f" + fillOperator;
            else if (Brush == null) drawingOperator = "S";
            else drawingOperator = "B" + fillOperator;

            // The base writer gets its own throwaway position counter, so the caller's
            // linePosition is left unchanged here.
            int lp = 0;
            base.WriteObjectToStream(objectOut, ref lp);
            StringBuilder objRep = new StringBuilder(64);
            // Each coordinate is converted into PDF units and then scaled. For example, ScaleX 2
            // and a converted X of 10 write "20 ... m".
            objRep.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m\n", ownerCanvas.ScaleX * ownerCanvas.MeasurementUnit.ToPDFUnitX(pointsList[0].X), ownerCanvas.ScaleY * ownerCanvas.MeasurementUnit.ToPDFUnitY(pointsList[0].Y));
            for (int i = 1; i < pointsCount; i++)
                objRep.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} l\n", ownerCanvas.ScaleX * ownerCanvas.MeasurementUnit.ToPDFUnitX(pointsList[i].X), ownerCanvas.ScaleY * ownerCanvas.MeasurementUnit.ToPDFUnitY(pointsList[i].Y));

            // "h" closes the path back to the first vertex, so the closing edge is never listed as
            // a point.
            objRep.AppendFormat("h\n{0}\n", drawingOperator);
            writeStringToStream(objectOut, objRep.ToString());
        }
        #endregion
    }
}
