using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
using GARSALIX.Components.PDF4NET.Graphics.Svg;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// A canvas to draw vector graphics/text.
    /// </summary>
    public class PDFCanvas
    {
        /// <summary>
        /// Sets up the canvas over a content stream container, with a base graphics state at the
        /// bottom of the stack that RestoreGraphicsState never pops.
        /// </summary>
        internal PDFCanvas(PDFContentStreamContainer container)
        {
            // The graphics container
            this.graphicsContainer = container;

            // Create the graphics state stack
            this.graphicsState = new Stack<PDFGraphicsState>();

            // Fake graphics state allows us not to set to null the current pen/brush
            var gs = new PDFGraphicsState();

            // The base state carries dash, cap and join values far outside the ones a pen normally
            // uses, so the stack always holds a state to compare against and no current pen or
            // brush has to be set to null.
            gs.DashPhase = 99999999;
            gs.DashPattern = new double[0];
            gs.LineCap = (PDFLineCap)99999;
            gs.LineJoin = (PDFLineJoin)99999;

            // Marked content identifiers start at zero for each canvas and grow by one per
            // structure element begun here.
            this.mcidCount = 0;

            this.graphicsState.Push(gs);

            // The content stream starts empty in an uncompressed block stream; CompressAndClose
            // later swaps in a filtered stream.
            this.contentStream = new PDFCosStream();
            this.contentStream.InternalStream = new PDFBlockStream();

            // Printable resource 
            this.contentStream.PrintRegistry = true;
        }

        
        /// <summary>
        /// Next marked content identifier (MCID) to hand out; BeginStructureElement writes it and
        /// then increments it.
        /// </summary>
        protected int mcidCount;

        /// <summary>
        /// Exposes the MCID counter so callers can read or carry it over; setting it to a value
        /// already used on the page would repeat identifiers in the content.
        /// </summary>
        internal int OpenIcon
        {
            get
            {
                return this.mcidCount;
            }

            set
            {
                this.mcidCount = value;
            }
        }

        // The graphics container
        protected PDFContentStreamContainer graphicsContainer;

        /// <summary>
        /// The page or form whose resources receive the fonts, images, shadings and graphic states
        /// named in this stream.
        /// </summary>
        internal PDFContentStreamContainer ResolveDisk
        {
            get { return this.graphicsContainer; }
        }

        private PDFCosStream contentStream;
        // The same stream under the names the content writer and widgets use.
        protected PDFCosStream transitionExecutor { get { return this.contentStream; } set { this.contentStream = value; } }
        internal PDFCanvasResourceManager ResourceManager { get { return new PDFCanvasResourceManager(this); } }
        internal void ClearContent() { ResolvePartition(); }
        internal PDFContentStreamContainer Surface { get { return this.graphicsContainer; } }
        internal void ShowPane() { ResolvePartition(); }
        internal void Init() { ResolvePartition(); }
        internal PDFCosStream Writer { get { return this.contentStream; } }
        internal PDFCosStream ToggleFunction { get { return this.contentStream; } }
        internal PDFCosStream CurrentContent { get { return this.contentStream; } }
        internal PDFCosStream ContentStream { get { return this.contentStream; } }

        /// <summary>
        /// Content stream container
        /// </summary>
        internal PDFCosStream ClearEditor
        {
            get { return this.contentStream; }

            set { this.contentStream = value; }
        }

        protected Stack<PDFGraphicsState> graphicsState;

        /// <summary>
        /// The active graphics state is always the top of the stack; the stack is never left empty
        /// by the code shown, so Peek does not throw.
        /// </summary>
        internal PDFGraphicsState UncheckForm
        {
            get
            {
                return this.graphicsState.Peek();
            }
        }

        /// <summary>
        /// Resets the canvas so its content can be written again from scratch.
        /// </summary>
        internal virtual void ResolvePartition()
        {
            // Remove the Filter so we can set the contents now
            this.contentStream[PDFNames.Filter] = null;

            // Reuses the existing stream buffer by truncating it, or creates one when a previous
            // step left none.
            if (this.contentStream.InternalStream != null)
            {
                this.contentStream.InternalStream.SetLength(0);
            }
            else
            {
                this.contentStream.InternalStream = new PDFBlockStream();
            }

            // The stack is rebuilt with a plain default state, not the out-of-range base state the
            // constructor pushes.
            this.graphicsState.Clear();
            this.graphicsState.Push(new PDFGraphicsState());
        }

        /// <summary>
        /// Creates a new line and draws it by using the specified pen and starting and ending points.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the line..</param>
        /// <param name="x1">x-coordinate of the first point.</param>
        /// <param name="y1">y-coordinate of the first point.</param>
        /// <param name="x2">x-coordinate of the second point.</param>
        /// <param name="y2">y-coordinate of the second point.</param>
        /// <remarks>No exception will be thrown for coordinates out of boundaries/drawing area if PDF writer/reader accepts these coordinates</remarks>
        public void DrawLine(PDFPen pen, double x1, double y1, double x2, double y2)
        {
            // A null pen draws nothing and writes nothing to the stream, since a line has no fill.
            if (pen != null)
            {
                // Set the pen first
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, pen, this.graphicsContainer);

                // Moves to the first point and adds a line segment to the second; the stroke
                // follows right after.
                this.contentStream.InternalStream.PublishDatabase(x1, y1, x2, y2);
                this.contentStream.InternalStream.CleanConnection();
            }
        }

        /// <summary>
        /// Creates a new line and draws it by using the specified pen and starting and ending points.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the line..</param>
        /// <param name="pt1">Point that represents the starting position for the line..</param>
        /// <param name="pt2">Point that represents the ending position for the line..</param>
        /// <remarks>No exception will be thrown for coordinates out of boundaries/drawing area if PDF writer/reader accepts these coordinates</remarks>
        public void DrawLine(PDFPen pen, PDFPoint pt1, PDFPoint pt2)
        {
            this.DrawLine(pen, pt1.X, pt1.Y, pt2.X, pt2.Y);
        }

        /// <summary>
        /// Creates a new PDFRectangle and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the rectangle..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="width">The width of the rectangle..</param>
        /// <param name="height">The height of the rectangle..</param>
        /// <remarks>No exception will be thrown for coordinates out of boundaries/drawing area if PDF writer/reader accepts these coordinates.
        /// Rectangle will be drawn according to pen settings only.</remarks>
        public void DrawRectangle(PDFPen pen, double x, double y, double width, double height)
        {
            // Rectangle is drawn according to pen settings only.
            this.DrawRectangle(pen, null, x, y, width, height, 0);
        }

        /// <summary>
        /// Creates a new PDFRectangle and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the rectangle..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="width">The width of the rectangle..</param>
        /// <param name="height">The height of the rectangle..</param>
        /// <param name="rotation">The rotation angle of the rectangle.</param>
        /// <remarks>No exception will be thrown for coordinates out of boundaries/drawing area if PDF writer/reader accepts these coordinates</remarks>
        public void DrawRectangle(PDFPen pen, double x, double y, double width, double height, double rotation)
        {
            this.DrawRectangle(pen, null, x, y, width, height, rotation);
        }

        /// <summary>
        /// Creates a new PDFRectangle and draws it by using the specified brush and parameters.
        /// </summary>
        /// <param name="brush">brush to be used for drawing the rectangle..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="width">The width of the rectangle..</param>
        /// <param name="height">The height of the rectangle..</param>
        /// <remarks>No exception will be thrown for coordinates out of boundaries/drawing area if PDF writer/reader accepts these coordinates</remarks>
        public void DrawRectangle(PDFBrush brush, double x, double y, double width, double height)
        {
            this.DrawRectangle(null, brush, x, y, width, height, 0);
        }

        /// <summary>
        /// Creates a new PDFRectangle and draws it by using the specified brush and parameters.
        /// </summary>
        /// <param name="brush">brush to be used for drawing the rectangle..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="width">The width of the rectangle..</param>
        /// <param name="height">The height of the rectangle..</param>
        /// <param name="rotation">The rotation angle of the rectangle.</param>
        /// <remarks>No exception will be thrown for coordinates out of boundaries/drawing area if PDF writer/reader accepts these coordinates</remarks>
        public void DrawRectangle(PDFBrush brush, double x, double y, double width, double height, double rotation)
        {
            this.DrawRectangle(null, brush, x, y, width, height, rotation);
        }

        /// <summary>
        /// Creates a new PDFRectangle and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the rectangle..</param>
        /// <param name="brush">brush to be used for drawing the rectangle..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="width">The width of the rectangle..</param>
        /// <param name="height">The height of the rectangle..</param>
        /// <remarks>No exception will be thrown for coordinates out of boundaries/drawing area if PDF writer/reader accepts these coordinates</remarks>
        public void DrawRectangle(PDFPen pen, PDFBrush brush, double x, double y, double width, double height)
        {
            this.DrawRectangle(pen, brush, x, y, width, height, 0);
        }

        /// <summary>
        /// Creates a new PDFRectangle and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the rectangle..</param>
        /// <param name="brush">brush to be used for drawing the rectangle..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="width">The width of the rectangle..</param>
        /// <param name="height">The height of the rectangle..</param>
        /// <param name="rotation">The rotation angle of the rectangle.</param>
        /// <remarks>No exception will be thrown for coordinates out of boundaries/drawing area if PDF writer/reader accepts these coordinates</remarks>
        public void DrawRectangle(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double rotation)
        {
            // With both pen and brush null the call is a no-op; nothing is written and no
            // exception is thrown.
            if (pen != null || brush != null)
            {
                // Set the pen first
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, pen, this.graphicsContainer);
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, brush, this.graphicsContainer);

                // Writes the rectangle path, rotated by the given angle, before choosing the
                // painting operator.
                this.contentStream.InternalStream.DisableCondition(x, y, width, height, rotation);

                // Pen and brush give fill-and-stroke, pen alone gives stroke only, brush alone
                // gives fill only; the same three-way choice ends every shape method here.
                if (pen != null && brush != null)
                {
                    this.contentStream.InternalStream.SortCommand();
                }
                else if (pen != null)
                {
                    this.contentStream.InternalStream.CleanConnection();
                }
                else
                {
                    this.contentStream.InternalStream.CloseNode();
                }
            }

        }

        /// <summary>
        /// Creates a new PDFRectangle with Round corner and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the rectangle..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="width">The width of the rectangle..</param>
        /// <param name="height">The height of the rectangle..</param>
        /// <param name="ellipseWidth">The width of the ellipse used to draw the rectangle corners..</param>
        /// <param name="ellipseHeight">The height of the ellipse used to draw the rectangle corners..</param>
        public void DrawRoundRectangle(PDFPen pen, double x, double y, double width, double height, double ellipseWidth, double ellipseHeight)
        {
            this.DrawRoundRectangle(pen, null, x, y, width, height, ellipseWidth, ellipseHeight, 0);
        }

        /// <summary>
        /// Creates a new PDFRectangle with Round corner and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the rectangle..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="width">The width of the rectangle..</param>
        /// <param name="height">The height of the rectangle..</param>
        /// <param name="ellipseWidth">The width of the ellipse used to draw the rectangle corners..</param>
        /// <param name="ellipseHeight">The height of the ellipse used to draw the rectangle corners..</param>
        /// <param name="rotation">The rotation angle of the rectangle.</param>
        public void DrawRoundRectangle(PDFPen pen, double x, double y, double width, double height, double ellipseWidth, double ellipseHeight, double rotation)
        {
            this.DrawRoundRectangle(pen, null, x, y, width, height, ellipseWidth, ellipseHeight, rotation);
        }

        /// <summary>
        /// Creates a new PDFRectangle with Round corner and draws it by using the specified brush and parameters.
        /// </summary>
        /// <param name="brush">brush to be used for drawing the rectangle..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="width">The width of the rectangle..</param>
        /// <param name="height">The height of the rectangle..</param>
        /// <param name="ellipseWidth">The width of the ellipse used to draw the rectangle corners..</param>
        /// <param name="ellipseHeight">The height of the ellipse used to draw the rectangle corners..</param>
        public void DrawRoundRectangle(PDFBrush brush, double x, double y, double width, double height, double ellipseWidth, double ellipseHeight)
        {
            this.DrawRoundRectangle(null, brush, x, y, width, height, ellipseWidth, ellipseHeight, 0);
        }

        /// <summary>
        /// Creates a new PDFRectangle with Round corner and draws it by using the specified brush and parameters.
        /// </summary>
        /// <param name="brush">brush to be used for drawing the rectangle..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="width">The width of the rectangle..</param>
        /// <param name="height">The height of the rectangle..</param>
        /// <param name="ellipseWidth">The width of the ellipse used to draw the rectangle corners..</param>
        /// <param name="ellipseHeight">The height of the ellipse used to draw the rectangle corners..</param>
        /// <param name="rotation">The rotation angle of the rectangle.</param>
        public void DrawRoundRectangle(PDFBrush brush, double x, double y, double width, double height, double ellipseWidth, double ellipseHeight, double rotation)
        {
            this.DrawRoundRectangle(null, brush, x, y, width, height, ellipseWidth, ellipseHeight, rotation);
        }

        /// <summary>
        /// Creates a new PDFRectangle with Round corner and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the rectangle..</param>
        /// <param name="brush">brush to be used for drawing the rectangle..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="width">The width of the rectangle..</param>
        /// <param name="height">The height of the rectangle..</param>
        /// <param name="ellipseWidth">The width of the ellipse used to draw the rectangle corners..</param>
        /// <param name="ellipseHeight">The height of the ellipse used to draw the rectangle corners..</param>
        public void DrawRoundRectangle(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double ellipseWidth, double ellipseHeight)
        {
            this.DrawRoundRectangle(pen, brush, x, y, width, height, ellipseWidth, ellipseHeight, 0);
        }

        /// <summary>
        /// Creates a new PDFRectangle with Round corner and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the rectangle..</param>
        /// <param name="brush">brush to be used for drawing the rectangle..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the rectangle..</param>
        /// <param name="width">The width of the rectangle..</param>
        /// <param name="height">The height of the rectangle..</param>
        /// <param name="ellipseWidth">The width of the ellipse used to draw the rectangle corners..</param>
        /// <param name="ellipseHeight">The height of the ellipse used to draw the rectangle corners..</param>
        /// <param name="rotation">The rotation angle of the rectangle.</param>
        public void DrawRoundRectangle(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double ellipseWidth, double ellipseHeight, double rotation)
        {
            // Same painting rules as DrawRectangle; only the path written differs, with corners
            // drawn from the given ellipse size.
            if (pen != null || brush != null)
            {
                // Set the pen first
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, pen, this.graphicsContainer);
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, brush, this.graphicsContainer);

                this.contentStream.InternalStream.CloneMethod(x, y, width, height, ellipseWidth, ellipseHeight, rotation);

                if (pen != null && brush != null)
                {
                    this.contentStream.InternalStream.SortCommand();
                }
                else if (pen != null)
                {
                    this.contentStream.InternalStream.CleanConnection();
                }
                else
                {
                    this.contentStream.InternalStream.CloseNode();
                }
            }
        }

        /// <summary>
        /// Draws a path
        /// </summary>
        /// <param name="pen">pen to be used for drawing</param>
        /// <param name="path">path to draw</param>
        public void DrawPath(PDFPen pen, PDFPath path)
        {
            this.DrawPath(pen, null, path);
        }

        /// <summary>
        /// Draws a path
        /// </summary>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="path">path to draw</param>
        public void DrawPath(PDFBrush brush, PDFPath path)
        {
            this.DrawPath(null, brush, path);
        }

        /// <summary>
        /// Draws a path
        /// </summary>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="path">path to draw</param>
        /// <param name="fillMode">Path filling mode</param>
        public void DrawPath(PDFBrush brush, PDFPath path, PDFFillMode fillMode)
        {
            this.DrawPath(null, brush, path, fillMode);
        }

        /// <summary>
        /// Draws a path
        /// </summary>
        /// <param name="pen">pen to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="path">path to draw</param>
        public void DrawPath(PDFPen pen, PDFBrush brush, PDFPath path)
        {
            this.DrawPath(pen, brush, path, PDFFillMode.NonZeroWinding);
        }

        /// <summary>
        /// Draws a path
        /// </summary>
        /// <param name="pen">pen to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="path">path to draw</param>
        /// <param name="fillMode">Path filling mode</param>
        public void DrawPath(PDFPen pen, PDFBrush brush, PDFPath path, PDFFillMode fillMode)
        {
            // Path is the only argument that throws on null; pen and brush may both be null, which
            // draws nothing.
            if (path == null)
            {
                throw new ArgumentNullException("path", "path cannot be null.");
            }

            if (pen != null || brush != null)
            {
                // Set the pen first
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, pen, this.graphicsContainer);
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, brush, this.graphicsContainer);

                // The path's recorded operators are copied into the stream as they stand, so the
                // path can be drawn again later.
                path.AddProcess.WriteTo(this.contentStream.InternalStream);

                // The fill mode matters only when there is a brush; a pen-only path is stroked the
                // same way under either rule.
                if (pen != null && brush != null)
                {
                    // NonZeroWinding uses the plain fill operators; any other mode uses the
                    // even-odd variants.
                    if (fillMode == PDFFillMode.NonZeroWinding)
                    {
                        this.contentStream.InternalStream.SortCommand();
                    }
                    else
                    {
                        this.contentStream.InternalStream.AddConnection();
                    }
                }
                else if (pen != null)
                {
                    this.contentStream.InternalStream.CleanConnection();
                }
                else
                {
                    if (fillMode == PDFFillMode.NonZeroWinding)
                    {
                        this.contentStream.InternalStream.CloseNode();
                    }
                    else
                    {
                        this.contentStream.InternalStream.RemoveMenu();
                    }
                }
            }
        }

        /// <summary>
        /// Draws a cloud: a closed polygon whose edges are drawn as a row of circular bumps, as the
        /// cloudy border effect (/BE /S /C) of square and polygon annotations shows it.
        /// </summary>
        /// <param name="pen">pen to be used for the outline (may be null)</param>
        /// <param name="brush">brush to be used for the inside (may be null)</param>
        /// <param name="points">the polygon's vertices; the bumps' centres lie on its edges</param>
        /// <param name="radius">the bump radius; 0 or less draws the plain polygon</param>
        /// <param name="angle">angle in degrees (0 to 90), seen from a bump's centre, between its edge and the
        /// point where it meets the next bump: centres are at most 2 * radius * cos(angle) apart</param>
        /// <param name="outward">true turns the bumps away from the polygon's inside, false towards it</param>
        public void DrawCloud(PDFPen pen, PDFBrush brush, PDFPoint[] points, double radius, double angle, bool outward)
        {
            if (points == null || points.Length == 0)
                throw new ArgumentNullException("points", "points cannot be null or empty.");
            if (angle <= 0 || angle >= 90)
                throw new ArgumentOutOfRangeException("angle");

            int n = points.Length;
            double area = 0;
            for (int i = 0; i < n; i++)
                area += points[i].X * points[(i + 1) % n].Y - points[(i + 1) % n].X * points[i].Y;
            // +1 puts the bumps right of each edge's direction, -1 left of it; with a positive area
            // the inside lies on the left.
            double side = (area >= 0) == outward ? 1 : -1;

            // Each edge gets evenly spaced bump centres, starting at its first vertex.
            List<PDFPoint> centres = new List<PDFPoint>();
            double spacing = 2 * radius * Math.Cos(angle * Math.PI / 180);
            for (int i = 0; i < n && radius > 0; i++)
            {
                PDFPoint p = points[i], q = points[(i + 1) % n];
                int count = (int)Math.Ceiling(Math.Sqrt((q.X - p.X) * (q.X - p.X) + (q.Y - p.Y) * (q.Y - p.Y)) / spacing);
                for (int k = 0; k < count; k++)
                    centres.Add(new PDFPoint(p.X + (q.X - p.X) * k / count, p.Y + (q.Y - p.Y) * k / count));
            }

            PDFPath path = new PDFPath();
            int m = centres.Count;
            if (m < 2)
            {
                path.AddPolygon(points);
                this.DrawPath(pen, brush, path);
                return;
            }

            // cusps[i] is where bump i meets bump i + 1: the crossing of their circles on the bumps' side.
            PDFPoint[] cusps = new PDFPoint[m];
            for (int i = 0; i < m; i++)
            {
                PDFPoint a = centres[i], b = centres[(i + 1) % m];
                double dx = b.X - a.X, dy = b.Y - a.Y, d = Math.Sqrt(dx * dx + dy * dy);
                double h = Math.Sqrt(Math.Max(0, radius * radius - d * d / 4));
                cusps[i] = new PDFPoint((a.X + b.X) / 2 + side * h * dy / d, (a.Y + b.Y) / 2 - side * h * dx / d);
            }

            path.StartSubpath(cusps[m - 1].X, cusps[m - 1].Y);
            double maxSweep = 2 * Math.PI - 2 * angle * Math.PI / 180;
            for (int i = 0; i < m; i++)
            {
                PDFPoint c = centres[i], from = cusps[(i + m - 1) % m], to = cusps[i];
                double start = Math.Atan2(from.Y - c.Y, from.X - c.X);
                double sweep = Math.Atan2(to.Y - c.Y, to.X - c.X) - start;
                // The bump turns the same way round as its side: positive sweeps for the right side.
                while (side * sweep <= 0)
                    sweep += side * 2 * Math.PI;
                while (side * sweep > 2 * Math.PI)
                    sweep -= side * 2 * Math.PI;
                // At a corner turned towards the bumps the circle's outer arc vanishes: join the cusps.
                if (Math.Abs(sweep) > maxSweep)
                {
                    path.AddLineTo(to.X, to.Y);
                    continue;
                }
                // Arcs of at most 90 degrees, each as a cubic Bezier curve.
                int parts = (int)Math.Ceiling(Math.Abs(sweep) / (Math.PI / 2));
                double step = sweep / parts, k = 4.0 / 3 * Math.Tan(step / 4);
                for (int j = 0; j < parts; j++)
                {
                    double s = start + j * step, e = s + step;
                    path.AddBezierTo(c.X + radius * (Math.Cos(s) - k * Math.Sin(s)), c.Y + radius * (Math.Sin(s) + k * Math.Cos(s)),
                        c.X + radius * (Math.Cos(e) + k * Math.Sin(e)), c.Y + radius * (Math.Sin(e) - k * Math.Cos(e)),
                        c.X + radius * Math.Cos(e), c.Y + radius * Math.Sin(e));
                }
            }
            path.CloseSubpath();
            this.DrawPath(pen, brush, path);
        }

        /// <summary>
        /// Creates a new ellipse and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the ellipse..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the ellipse..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the ellipse..</param>
        /// <param name="width">The width of the ellipse..</param>
        /// <param name="height">The height of the ellipse..</param>
        public void DrawEllipse(PDFPen pen, double x, double y, double width, double height)
        {
            this.DrawEllipse(pen, null, x, y, width, height, 0);
        }

        /// <summary>
        /// Creates a new ellipse and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the ellipse..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the ellipse..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the ellipse..</param>
        /// <param name="width">The width of the ellipse..</param>
        /// <param name="height">The height of the ellipse..</param>
        /// <param name="rotation">The rotation angle of the ellipse.</param>
        public void DrawEllipse(PDFPen pen, double x, double y, double width, double height, double rotation)
        {
            this.DrawEllipse(pen, null, x, y, width, height, rotation);
        }

        /// <summary>
        /// Creates a new ellipse and draws it by using the specified brush and parameters.
        /// </summary>
        /// <param name="brush">brush to be used for drawing the ellipse..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the ellipse..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the ellipse..</param>
        /// <param name="width">The width of the ellipse..</param>
        /// <param name="height">The height of the ellipse..</param>
        public void DrawEllipse(PDFBrush brush, double x, double y, double width, double height)
        {
            this.DrawEllipse(null, brush, x, y, width, height, 0);
        }

        /// <summary>
        /// Creates a new ellipse and draws it by using the specified brush and parameters.
        /// </summary>
        /// <param name="brush">brush to be used for drawing the ellipse..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the ellipse..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the ellipse..</param>
        /// <param name="width">The width of the ellipse..</param>
        /// <param name="height">The height of the ellipse..</param>
        /// <param name="rotation">The rotation angle of the ellipse.</param>
        public void DrawEllipse(PDFBrush brush, double x, double y, double width, double height, double rotation)
        {
            this.DrawEllipse(null, brush, x, y, width, height, rotation);
        }


        /// <summary>
        /// Creates a new ellipse and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the ellipse..</param>
        /// <param name="brush">brush to be used for drawing the ellipse..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the ellipse..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the ellipse..</param>
        /// <param name="width">The width of the ellipse..</param>
        /// <param name="height">The height of the ellipse..</param>
        public void DrawEllipse(PDFPen pen, PDFBrush brush, double x, double y, double width, double height)
        {
            this.DrawEllipse(pen, brush, x, y, width, height, 0);
        }

        /// <summary>
        /// Creates a new ellipse and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the ellipse..</param>
        /// <param name="brush">brush to be used for drawing the ellipse..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the ellipse..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the ellipse..</param>
        /// <param name="width">The width of the ellipse..</param>
        /// <param name="height">the height of the ellipse..</param>
        /// <param name="rotation">The rotation angle of the ellipse.</param>
        public void DrawEllipse(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double rotation)
        {
            // Same painting rules as DrawRectangle; the ellipse path is written inside the given
            // box and then rotated.
            if (pen != null || brush != null)
            {
                // Set the pen first
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, pen, this.graphicsContainer);
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, brush, this.graphicsContainer);

                this.contentStream.InternalStream.ReduceIcon(x, y, width, height, rotation);

                if (pen != null && brush != null)
                {
                    this.contentStream.InternalStream.SortCommand();
                }
                else if (pen != null)
                {
                    this.contentStream.InternalStream.CleanConnection();
                }
                else
                {
                    this.contentStream.InternalStream.CloseNode();
                }
            }
        }

        /// <summary>
        /// Creates a new arc and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the arc..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the arc..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the arc..</param>
        /// <param name="width">The width of the arc..</param>
        /// <param name="height">The height of the arc..</param>
        /// <param name="startAngle">The angle that defines the start of the arc.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the arc.</param>
        public void DrawArc(PDFPen pen, double x, double y, double width, double height, double startAngle, double sweepAngle)
        {
            this.DrawArc(pen, null, x, y, width, height, startAngle, sweepAngle, 0);
        }

        /// <summary>
        /// Creates a new arc and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the arc..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the arc..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the arc..</param>
        /// <param name="width">The width of the arc..</param>
        /// <param name="height">The height of the arc..</param>
        /// <param name="startAngle">The angle that defines the start of the arc.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the arc.</param>
        /// <param name="rotation">The rotation angle of the arc.</param>
        public void DrawArc(PDFPen pen, double x, double y, double width, double height, double startAngle, double sweepAngle, double rotation)
        {
            this.DrawArc(pen, null, x, y, width, height, startAngle, sweepAngle, rotation);
        }

        /// <summary>
        /// Creates a new arc and draws it by using the specified brush and parameters.
        /// </summary>
        /// <param name="brush">brush to be used for drawing the arc..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the arc..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the arc..</param>
        /// <param name="width">The width of the arc..</param>
        /// <param name="height">The height of the arc..</param>
        /// <param name="startAngle">The angle that defines the start of the arc.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the arc.</param>
        public void DrawArc(PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle)
        {
            this.DrawArc(null, brush, x, y, width, height, startAngle, sweepAngle, 0);
        }

        /// <summary>
        /// Creates a new arc and draws it by using the specified brush and parameters.
        /// </summary>
        /// <param name="brush">brush to be used for drawing the arc..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the arc..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the arc..</param>
        /// <param name="width">The width of the arc..</param>
        /// <param name="height">The height of the arc..</param>
        /// <param name="startAngle">The angle that defines the start of the arc.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the arc.</param>
        /// <param name="rotation">The rotation angle of the arc.</param>
        public void DrawArc(PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle, double rotation)
        {
            this.DrawArc(null, brush, x, y, width, height, startAngle, sweepAngle, rotation);
        }

        /// <summary>
        /// Creates a new arc and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the arc..</param>
        /// <param name="brush">brush to be used for drawing the arc..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the arc..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the arc..</param>
        /// <param name="width">The width of the arc..</param>
        /// <param name="height">The height of the arc..</param>
        /// <param name="startAngle">The angle that defines the start of the arc.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the arc.</param>
        public void DrawArc(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle)
        {
            this.DrawArc(pen, brush, x, y, width, height, startAngle, sweepAngle, 0);

        }

        /// <summary>
        /// Creates a new arc and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the arc..</param>
        /// <param name="brush">brush to be used for drawing the arc..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the arc..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the arc..</param>
        /// <param name="width">The width of the arc..</param>
        /// <param name="height">The height of the arc..</param>
        /// <param name="startAngle">The angle that defines the start of the arc.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the arc.</param>
        /// <param name="rotation">The rotation angle of the arc.</param>
        public void DrawArc(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle, double rotation)
        {
            // Arc, pie, chord and donut share one path writer; the shape code passed after the
            // rotation picks the kind (0 arc, 1 pie, 2 chord, 3 donut).
            if (pen != null || brush != null)
            {
                // Set the pen first
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, pen, this.graphicsContainer);
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, brush, this.graphicsContainer);

                // An arc path is not closed back to the centre, so a brush fills the area between
                // the curve and its chord.
                this.contentStream.InternalStream.ToggleDrive(x, y, width, height, startAngle, sweepAngle, rotation, 0 /* arc */, false /* open path */);

                if (pen != null && brush != null)
                {
                    this.contentStream.InternalStream.SortCommand();
                }
                else if (pen != null)
                {
                    this.contentStream.InternalStream.CleanConnection();
                }
                else
                {
                    this.contentStream.InternalStream.CloseNode();
                }
            }
        }

        /// <summary>
        /// Creates a new pie and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the pie..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the pie..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the pie..</param>
        /// <param name="width">The width of the pie..</param>
        /// <param name="height">The height of the pie..</param>
        /// <param name="startAngle">The angle that defines the start of the pie.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the pie.</param>
        public void DrawPie(PDFPen pen, double x, double y, double width, double height, double startAngle, double sweepAngle)
        {
            // Forwards to the pen-and-rotation overload, which passes a null brush on to the full
            // method.
            this.DrawPie(pen, x, y, width, height, startAngle, sweepAngle, 0);
        }

        /// <summary>
        /// Creates a new pie and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the pie..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the pie..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the pie..</param>
        /// <param name="width">The width of the pie..</param>
        /// <param name="height">The height of the pie..</param>
        /// <param name="startAngle">The angle that defines the start of the pie.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the pie.</param>
        /// <param name="rotation">The rotation angle of the pie.</param>
        public void DrawPie(PDFPen pen, double x, double y, double width, double height, double startAngle, double sweepAngle, double rotation)
        {
            this.DrawPie(pen, null, x, y, width, height, startAngle, sweepAngle, rotation);
        }

        /// <summary>
        /// Creates a new pie and draws it by using the specified brush and parameters.
        /// </summary>
        /// <param name="brush">brush to be used for drawing the pie..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the pie..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the pie..</param>
        /// <param name="width">The width of the pie..</param>
        /// <param name="height">The height of the pie..</param>
        /// <param name="startAngle">The angle that defines the start of the pie.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the pie.</param>
        public void DrawPie(PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle)
        {
            // Forwards to the brush-and-rotation overload, which passes a null pen on to the full
            // method.
            this.DrawPie(brush, x, y, width, height, startAngle, sweepAngle, 0);
        }

        /// <summary>
        /// Creates a new pie and draws it by using the specified brush and parameters.
        /// </summary>
        /// <param name="brush">brush to be used for drawing the pie..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the pie..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the pie..</param>
        /// <param name="width">The width of the pie..</param>
        /// <param name="height">The height of the pie..</param>
        /// <param name="startAngle">The angle that defines the start of the pie.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the pie.</param>
        /// <param name="rotation">The rotation angle of the pie.</param>
        public void DrawPie(PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle, double rotation)
        {
            this.DrawPie(null, brush, x, y, width, height, startAngle, sweepAngle, rotation);
        }

        /// <summary>
        /// Creates a new pie and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the pie..</param>
        /// <param name="brush">brush to be used for drawing the pie..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the pie..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the pie..</param>
        /// <param name="width">The width of the pie..</param>
        /// <param name="height">The height of the pie..</param>
        /// <param name="startAngle">The angle that defines the start of the pie.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the pie.</param>
        public void DrawPie(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle)
        {
            this.DrawPie(pen, brush, x, y, width, height, startAngle, sweepAngle, 0);
        }


        /// <summary>
        /// Creates a new pie and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the pie..</param>
        /// <param name="brush">brush to be used for drawing the pie..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the pie..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the pie..</param>
        /// <param name="width">The width of the pie..</param>
        /// <param name="height">The height of the pie..</param>
        /// <param name="startAngle">The angle that defines the start of the pie.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the pie.</param>
        /// <param name="rotation">The rotation angle of the pie.</param>
        public void DrawPie(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle, double rotation)
        {
            if (pen != null || brush != null)
            {
                // Set the pen first
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, pen, this.graphicsContainer);
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, brush, this.graphicsContainer);

                // Shape code 1 makes a pie: the curve plus two radii back to the centre.
                this.contentStream.InternalStream.ToggleDrive(x, y, width, height, startAngle, sweepAngle, rotation, 1 /* pie */, false /* open path */);

                if (pen != null && brush != null)
                {
                    this.contentStream.InternalStream.SortCommand();
                }
                else if (pen != null)
                {
                    this.contentStream.InternalStream.CleanConnection();
                }
                else
                {
                    this.contentStream.InternalStream.CloseNode();
                }
            }
        }

        /// <summary>
        /// Creates a new donut and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the donut..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the donut..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the donut..</param>
        /// <param name="width">The width of the donut..</param>
        /// <param name="height">The height of the donut..</param>
        /// <param name="startAngle">The angle that defines the start of the donut.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the donut.</param>
        /// <param name="donutHeight">The height of the donut.</param>
        public void DrawDonut(PDFPen pen, double x, double y, double width, double height, double startAngle, double sweepAngle, double donutHeight)
        {
            // Forwards with zero rotation to the pen overload, which then forwards with a null
            // brush.
            this.DrawDonut(pen, x, y, width, height, startAngle, sweepAngle, donutHeight, 0);
        }

        /// <summary>
        /// Creates a new donut and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the donut..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the donut..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the donut..</param>
        /// <param name="width">The width of the donut..</param>
        /// <param name="height">The height of the donut..</param>
        /// <param name="startAngle">The angle that defines the start of the donut.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the donut.</param>
        /// <param name="donutHeight">The height of the donut.</param>
        /// <param name="rotation">The rotation angle of the donut.</param>
        public void DrawDonut(PDFPen pen, double x, double y, double width, double height, double startAngle, double sweepAngle, double donutHeight, double rotation)
        {
            this.DrawDonut(pen, null, x, y, width, height, startAngle, sweepAngle, donutHeight, rotation);
        }

        /// <summary>
        /// Creates a new donut and draws it by using the specified brush and parameters.
        /// </summary>
        /// <param name="brush">brush to be used for drawing the donut..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the donut..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the donut..</param>
        /// <param name="width">The width of the donut..</param>
        /// <param name="height">The height of the donut..</param>
        /// <param name="startAngle">The angle that defines the start of the donut.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the donut.</param>
        /// <param name="donutHeight">The height of the donut.</param>
        public void DrawDonut(PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle, double donutHeight)
        {
            // Forwards with zero rotation to the brush overload, which then forwards with a null
            // pen.
            this.DrawDonut(brush, x, y, width, height, startAngle, sweepAngle, donutHeight, 0);
        }

        /// <summary>
        /// Creates a new donut and draws it by using the specified brush and parameters.
        /// </summary>
        /// <param name="brush">brush to be used for drawing the donut..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the donut..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the donut..</param>
        /// <param name="width">The width of the donut..</param>
        /// <param name="height">The height of the donut..</param>
        /// <param name="startAngle">The angle that defines the start of the donut.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the donut.</param>
        /// <param name="donutHeight">The height of the donut.</param>
        /// <param name="rotation">The rotation angle of the donut.</param>
        public void DrawDonut(PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle, double donutHeight, double rotation)
        {
            this.DrawDonut(null, brush, x, y, width, height, startAngle, sweepAngle, donutHeight, rotation);

        }

        /// <summary>
        /// Creates a new donut and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the donut..</param>
        /// <param name="brush">brush to be used for drawing the donut..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the donut..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the donut..</param>
        /// <param name="width">The width of the donut..</param>
        /// <param name="height">The height of the donut..</param>
        /// <param name="startAngle">The angle that defines the start of the donut.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the donut.</param>
        /// <param name="donutHeight">The height of the donut.</param>
        public void DrawDonut(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle, double donutHeight)
        {
            this.DrawDonut(pen, brush, x, y, width, height, startAngle, sweepAngle, donutHeight, 0);
        }

        /// <summary>
        /// Creates a new donut and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the donut..</param>
        /// <param name="brush">brush to be used for drawing the donut..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the donut..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the donut..</param>
        /// <param name="width">The width of the donut..</param>
        /// <param name="height">The height of the donut..</param>
        /// <param name="startAngle">The angle that defines the start of the donut.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the donut.</param>
        /// <param name="donutHeight">The height of the donut.</param>
        /// <param name="rotation">The rotation angle of the donut.</param>
        public void DrawDonut(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle, double donutHeight, double rotation)
        {
            // A non-positive ring thickness leaves no ring, so only the outer arc is drawn and
            // only with the pen; the brush is ignored on this branch.
            if (donutHeight <= 0)
            {
                this.DrawArc(pen, null, x, y, width, height, startAngle, sweepAngle, rotation);
            }
            else if (donutHeight >= (height / 2))
            {
                this.DrawPie(pen, brush, x, y, width, height, startAngle, sweepAngle, rotation);
            }
            else if (pen != null || brush != null)
            {
                // Set the pen first
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, pen, this.graphicsContainer);
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, brush, this.graphicsContainer);

                // Outer curve first, opening a new path at startAngle and sweeping sweepAngle.
                this.contentStream.InternalStream.ToggleDrive(x, y, width, height, startAngle, sweepAngle, rotation, 3 /* donut */, false /* open path */);
                // Inner curve is inset by the ring thickness on every side and swept back from the
                // end angle, so the path returns to where it began. For x=0, y=0, width=100,
                // height=60, thickness 10 the inner box is 10, 10, 80 by 40.
                this.contentStream.InternalStream.ToggleDrive(x + donutHeight, y + donutHeight, width - (2 * donutHeight), height - (2 * donutHeight), startAngle + sweepAngle, -sweepAngle, rotation, 3 /* donut */, true /* continue path */ );

                if (pen != null && brush != null)
                {
                    this.contentStream.InternalStream.SortCommand();
                }
                else if (pen != null)
                {
                    this.contentStream.InternalStream.CleanConnection();
                }
                else
                {
                    this.contentStream.InternalStream.CloseNode();
                }
            }
        }

        /// <summary>
        /// Creates a new chord and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the chord..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the chord..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the chord..</param>
        /// <param name="width">The width of the chord..</param>
        /// <param name="height">The height of the chord..</param>
        /// <param name="startAngle">The angle that defines the start of the chord.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the chord.</param>
        public void DrawChord(PDFPen pen, double x, double y, double width, double height, double startAngle, double sweepAngle)
        {
            // Forwards with zero rotation to the pen overload, which then adds a null brush.
            this.DrawChord(pen, x, y, width, height, startAngle, sweepAngle, 0);
        }

        /// <summary>
        /// Creates a new chord and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the chord..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the chord..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the chord..</param>
        /// <param name="width">The width of the chord..</param>
        /// <param name="height">The height of the chord..</param>
        /// <param name="startAngle">The angle that defines the start of the chord.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the chord.</param>
        /// <param name="rotation">The rotation angle of the chord.</param>
        public void DrawChord(PDFPen pen, double x, double y, double width, double height, double startAngle, double sweepAngle, double rotation)
        {
            this.DrawChord(pen, null, x, y, width, height, startAngle, sweepAngle, rotation);
        }

        /// <summary>
        /// Creates a new chord and draws it by using the specified brush and parameters.
        /// </summary>
        /// <param name="brush">brush to be used for drawing the chord..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the chord..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the chord..</param>
        /// <param name="width">The width of the chord..</param>
        /// <param name="height">The height of the chord..</param>
        /// <param name="startAngle">The angle that defines the start of the chord.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the chord.</param>
        public void DrawChord(PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle)
        {
            // Forwards with zero rotation to the brush overload, which then adds a null pen.
            this.DrawChord(brush, x, y, width, height, startAngle, sweepAngle, 0);



        }

        /// <summary>
        /// Creates a new chord and draws it by using the specified brush and parameters.
        /// </summary>
        /// <param name="brush">brush to be used for drawing the chord..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the chord..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the chord..</param>
        /// <param name="width">The width of the chord..</param>
        /// <param name="height">The height of the chord..</param>
        /// <param name="startAngle">The angle that defines the start of the chord.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the chord.</param>
        /// <param name="rotation">The rotation angle of the chord.</param>
        public void DrawChord(PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle, double rotation)
        {
            this.DrawChord(null, brush, x, y, width, height, startAngle, sweepAngle, rotation);

        }

        /// <summary>
        /// Creates a new chord and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the chord..</param>
        /// <param name="brush">brush to be used for drawing the chord..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the chord..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the chord..</param>
        /// <param name="width">The width of the chord..</param>
        /// <param name="height">The height of the chord..</param>
        /// <param name="startAngle">The angle that defines the start of the chord.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the chord.</param>
        public void DrawChord(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle)
        {
            this.DrawChord(pen, brush, x, y, width, height, startAngle, sweepAngle, 0);

        }

        /// <summary>
        /// Creates a new chord and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the chord..</param>
        /// <param name="brush">brush to be used for drawing the chord..</param>
        /// <param name="x">The x-coordinate of the upper-left corner of the chord..</param>
        /// <param name="y">The y-coordinate of the upper-left corner of the chord..</param>
        /// <param name="width">The width of the chord..</param>
        /// <param name="height">The height of the chord..</param>
        /// <param name="startAngle">The angle that defines the start of the chord.</param>
        /// <param name="sweepAngle">The angle that is measured clockwise to define the extent of the chord.</param>
        /// <param name="rotation">The rotation angle of the chord.</param>
        public void DrawChord(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle, double rotation)
        {
            if (pen != null || brush != null)
            {
                // Set the pen first
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, pen, this.graphicsContainer);
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, brush, this.graphicsContainer);

                // Shape code 2 makes a chord: the curve closed by a straight line between its
                // ends.
                this.contentStream.InternalStream.ToggleDrive(x, y, width, height, startAngle, sweepAngle, rotation, 2 /* chord */, false /* open path */);

                if (pen != null && brush != null)
                {
                    this.contentStream.InternalStream.SortCommand();
                }
                else if (pen != null)
                {
                    this.contentStream.InternalStream.CleanConnection();
                }
                else
                {
                    this.contentStream.InternalStream.CloseNode();
                }
            }
        }

        /// <summary> 
        /// Creates a new bezier and draws it by using the specified pen and parameters.
        /// </summary> 
        /// <param name="pen">Pen to be used for drawing the bezier.</param>
        /// <param name="pt1">Point that represents the starting position for the bezier..</param>
        /// <param name="pt2">Point that represents the first control point for the bezier..</param>
        /// <param name="pt3">Point that represents the second control point for the bezier..</param>
        /// <param name="pt4">Point that represents the ending position for the bezier..</param>
        /// <remarks>No exception will be thrown for coordinates out of boundaries/drawing area if PDF writer/reader accepts these coordinates</remarks>
        public void DrawBezier(PDFPen pen, PDFPoint pt1, PDFPoint pt2, PDFPoint pt3, PDFPoint pt4)
        {
            this.DrawBezier(pen, pt1.X, pt1.Y, pt2.X, pt2.Y, pt3.X, pt3.Y, pt4.X, pt4.Y);
        }

        /// <summary>
        /// Creates a new bezier and draws it by using the specified pen and parameters.
        /// </summary>
        /// <param name="pen">Pen to be used for drawing the bezier.</param>
        /// <param name="x1">x-coordinate of the starting point.</param>
        /// <param name="y1">y-coordinate of the starting point.</param>
        /// <param name="x2">x-coordinate of the first control point.</param>
        /// <param name="y2">y-coordinate of the first control point.</param>
        /// <param name="x3">x-coordinate of the second control point.</param>
        /// <param name="y3">y-coordinate of the second control point.</param>
        /// <param name="x4">x-coordinate of the end point.</param>
        /// <param name="y4">y-coordinate of the end point.</param>
        /// <remarks>No exception will be thrown for coordinates out of boundaries/drawing area if PDF writer/reader accepts these coordinates</remarks>
        public void DrawBezier(PDFPen pen, double x1, double y1, double x2, double y2,
            double x3, double y3, double x4, double y4)
        {
            // A bezier is only stroked, so a null pen draws nothing.
            if (pen != null)
            {
                // Set the pen first
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, pen, this.graphicsContainer);

                // Writes a move to the start point followed by one cubic curve through the two
                // control points to the end point.
                this.contentStream.InternalStream.JoinDockingPane(x1, y1, x2, y2, x3, y3, x4, y4);
                this.contentStream.InternalStream.CleanConnection();
            }
        }

        /// <summary>
        /// Draws an image 
        /// </summary>
        /// <param name="image">image to draw</param>
        /// <param name="x">The x-coordinate of the upper-left corner of destination rectangle.</param>
        /// <param name="y">The y-coordinate of the upper-left corner of destination rectangle.</param>
        /// <param name="width">The width of destination rectangle.</param>
        /// <param name="height">The height of destination rectangle.</param>
        public PDFSize DrawImage(PDFImage image, double x, double y, double width, double height)
        {
            return this.DrawImage(image, x, y, width, height, 0);
        }

        /// <summary>
        /// Draws an image 
        /// </summary>
        /// <param name="image">image to draw</param>
        /// <param name="x">The x-coordinate of the upper-left corner of destination rectangle.</param>
        /// <param name="y">The y-coordinate of the upper-left corner of destination rectangle.</param>
        /// <param name="width">The width of destination rectangle.</param>
        /// <param name="height">The height of destination rectangle.</param>
        /// <param name="rotation">The rotation angle of the image.</param>
        public PDFSize DrawImage(PDFImage image, double x, double y, double width, double height, double rotation)
        {
            return this.DrawImage(image, x, y, width, height, rotation, PDFFlipDirection.NoFlip);
        }

        /// <summary>
        /// Draws an image 
        /// </summary>
        /// <param name="image">image to draw</param>
        /// <param name="x">The x-coordinate of the upper-left corner of destination rectangle.</param>
        /// <param name="y">The y-coordinate of the upper-left corner of destination rectangle.</param>
        /// <param name="width">if set to 0, width will be scaled using height.</param>
        /// <param name="height">if set to 0, height will be scaled using width.</param>
        /// <param name="rotation">The rotation angle of the image.</param>
        /// <param name="flipDirection">The flip direction of the image.</param>
        public PDFSize DrawImage(PDFImage image, double x, double y, double width, double height, double rotation, PDFFlipDirection flipDirection)
        {
            // Image is required; the width and height rules follow.
            if (image == null)
            {
                throw new ArgumentNullException("image", "image cannot be null");
            }

            // At least one dimension must be given, because the other is derived from the image's
            // aspect ratio.
            if (width == 0 && height == 0)
            {
                throw new ArgumentOutOfRangeException("Image width and image height cannot be both zero");
            }

            // The returned size reports the dimensions actually used after any aspect-ratio
            // fitting below.
            PDFSize size = new PDFSize(width, height);
            // Aspect ratio from the image's logical size; a 200 by 100 image gives a ratio of 2.
            var imageRatio = (double)image.LogicalWidth / image.LogicalHeight;

            // Both dimensions negative means fit inside a box of their absolute size while keeping
            // the ratio. With ratio 2 and -100, -80 the box is 100 by 80; 100 / 2 = 50 fits under
            // 80, so the result is 100 by 50.
            if (width < 0 && height < 0)
            {
                width = -width;
                height = -height;

                size.Width = width;
                size.Height = height;

                var heightTestWidth = width / imageRatio;
                // If the height derived from the width overflows the box, the height limits
                // instead. With ratio 2 and -300, -80 the derived height is 150, so the width
                // becomes 80 * 2 = 160.
                if (heightTestWidth > height)
                {
                    width = height * imageRatio;
                    size.Width = width;
                }
                else
                {
                    height = heightTestWidth;
                    size.Height = height;
                }
            }
            else if (height <= 0)
            {
                height = width / imageRatio;

                size.Height = height;
            }
            else if (width <= 0)
            {
                width = height * imageRatio;

                size.Width = width;
            }

            // The image's structure element is opened here only when it has no children yet;
            // otherwise the image draws untagged by this method.
            var isStructureElementOpened = false;
            if (image.StructureElement != null)
            {
                if (image.StructureElement.Children == null)
                {
                    this.BeginStructureElement(image.StructureElement);
                    isStructureElementOpened = true;
                }
            }

            // Images stored top-left can be placed directly; other orientations go through a form
            // XObject that corrects them.
            if (image.Orientation == PDFImageOrientation.TopLeft)
            {
                // If image is stored with its origin in 
                // the top-left corner of the image, then it is not 
                // upside down and there is no need to dive into the
                // Form XObject complexities to get it the right way
                var formName = this.graphicsContainer.ViewContext(image.HideActivator);

                // Flip the image if needed
                int deltaY = (flipDirection & PDFFlipDirection.VerticalFlip) == PDFFlipDirection.VerticalFlip ? -1 : 1;
                // Each flip is a sign, -1 or 1, passed to the placement so the image is mirrored
                // around its box.
                int deltaX = (flipDirection & PDFFlipDirection.HorizontalFlip) == PDFFlipDirection.HorizontalFlip ? -1 : 1;

                // Scale factors equal the target width and height because an image XObject
                // occupies a unit square.
                contentStream.InternalStream.AllocateBuilder(formName, x, y, width, height, rotation, width, height, deltaY, deltaX, false);

            }
            else
            {
                // The form wraps the image and DrawFormXObject applies the same placement, flip
                // and tagging rules.
                PDFFormXObject form = new PDFFormXObject(image);
                this.DrawFormXObject(form, x, y, width, height, rotation, flipDirection);

            }

            // Closes only what this call opened, so marked content stays balanced.
            if (isStructureElementOpened)
            {
                this.EndStructureElement();
            }

            // Returns the fitted size, which may differ from the requested width and height.
            return size;
        }

        ///<summary>
        /// Draws a stencil mask
        ///</summary>
        ///<param name="stencilMask">
        /// Te <see cref="PDFStencilMask"/> to draw
        /// </param>
        ///<param name="brush">
        /// Brush used to paint the stencil 
        /// </param>
        ///<param name="x">The x-coordinate of the upper-left corner of destination rectangle.</param>
        ///<param name="y">The y-coordinate of the upper-left corner of destination rectangle.</param>
        ///<param name="width">if set to 0, width will be scaled using height.</param>
        ///<param name="height">if set to 0, height will be scaled using width.</param>
        public PDFSize DrawStencilMask(PDFStencilMask stencilMask, PDFBrush brush, double x, double y, double width, double height)
        {
            return DrawStencilMask(stencilMask, brush, x, y, width, height, 0);
        }

        ///<summary>
        /// Draws a stencil mask
        ///</summary>
        ///<param name="stencilMask">
        /// Te <see cref="PDFStencilMask"/> to draw
        /// </param>
        ///<param name="brush">
        /// Brush used to paint the stencil 
        /// </param>
        ///<param name="x">The x-coordinate of the upper-left corner of destination rectangle.</param>
        ///<param name="y">The y-coordinate of the upper-left corner of destination rectangle.</param>
        ///<param name="width">The width of destination rectangle.</param>
        ///<param name="height">The height of destination rectangle.</param>
        ///<param name="rotation">The rotation angle of the stencil mask.</param>
        public PDFSize DrawStencilMask(PDFStencilMask stencilMask, PDFBrush brush, double x, double y, double width, double height, double rotation)
        {
            return DrawStencilMask(stencilMask, brush, x, y, width, height, rotation, PDFFlipDirection.NoFlip);
        }

        ///<summary>
        /// Draws a stencil mask
        ///</summary>
        ///<param name="stencilMask">
        /// Te <see cref="PDFStencilMask"/> to draw
        /// </param>
        ///<param name="brush">
        /// Brush used to paint the stencil 
        /// </param>
        ///<param name="x">The x-coordinate of the upper-left corner of destination rectangle.</param>
        ///<param name="y">The y-coordinate of the upper-left corner of destination rectangle.</param>
        ///<param name="width">if set to 0, width will be scaled using height.</param>
        ///<param name="height">if set to 0, height will be scaled using width.</param>
        ///<param name="rotation">The rotation angle of the stencil mask.</param>
        ///<param name="flipDirection">The flip direction of the stencil mask.</param>
        public PDFSize DrawStencilMask(PDFStencilMask stencilMask, PDFBrush brush, double x, double y, double width, double height, double rotation, PDFFlipDirection flipDirection)
        {
            if (stencilMask == null)
            {
                throw new ArgumentNullException("stencilMask", "stencilMask cannot be null");
            }

            // The brush supplies the paint for the mask's set bits, so both the brush and its
            // colour are required.
            if (brush == null || brush.Color == null)
            {
                throw new ArgumentNullException("brush", "brush cannot be null");
            }

            // As with images, one dimension may be derived, but not both.
            if (width == 0 && height == 0)
            {
                throw new ArgumentOutOfRangeException("Stencil mask width and stencil mask heigt cannot be both zero");
            }

            // The mask's stream is registered as a page resource before it can be placed by name.
            var form = stencilMask.AddAddin() as PDFCosStream;
            string formName = this.graphicsContainer.ViewContext(form);

            // Get the grown graphics
            double grownWidth = form.ProcessStub("/Width", 0);
            double grownHeight = form.ProcessStub("/Height", 0);

            PDFSize size = new PDFSize(width, height);
            // The sizing rules below are the same as DrawImage: negative pair means fit in a box,
            // a non-positive single side is derived.
            var imageRatio = grownWidth / grownHeight;

            if (width < 0 && height < 0)
            {
                width = -width;
                height = -height;

                size.Width = width;
                size.Height = height;

                var heightTestWidth = width / imageRatio;
                if (heightTestWidth > height)
                {
                    width = height * imageRatio;
                    size.Width = width;
                }
                else
                {
                    height = heightTestWidth;
                    size.Height = height;
                }
            }
            else if (height <= 0)
            {
                height = width / imageRatio;

                size.Height = height;
            }
            else if (width <= 0)
            {
                width = height * imageRatio;

                size.Width = width;
            }

            // Flip the image if needed
            int deltaY = (flipDirection & PDFFlipDirection.VerticalFlip) == PDFFlipDirection.VerticalFlip ? -1 : 1;
            int deltaX = (flipDirection & PDFFlipDirection.HorizontalFlip) == PDFFlipDirection.HorizontalFlip ? -1 : 1;

            // Set the brush
            this.UncheckForm.DisableCondition(this.contentStream.InternalStream, brush, this.graphicsContainer);

            // Scales equal width and height because the mask, like an image, maps to a unit
            // square.
            this.contentStream.InternalStream.AllocateBuilder(formName, x, y, width, height, rotation, width, height, deltaY, deltaX, false);

            return size;
        }

        /// <summary>
        /// Draws a text
        /// </summary>
        /// <param name="s">Text to draw</param>
        /// <param name="font">font to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="x">x-coordinate of the left baseline of the text</param>
        /// <param name="y">y-coordinate of the left baseline of the text</param>
        public void DrawString(string s, PDFFont font, PDFBrush brush, double x, double y)
        {
            this.DrawString(s, font, brush, x, y, null);
        }

        /// <summary>
        /// Draws a text
        /// </summary>
        /// <param name="s">Text to draw</param>
        /// <param name="font">font to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="x">x-coordinate of the left baseline of the text</param>
        /// <param name="y">y-coordinate of the left baseline of the text</param>
        /// <param name="structureElement">structure element for tagged pdfs</param>
        public void DrawString(string s, PDFFont font, PDFBrush brush, double x, double y, PDFStructureElement structureElement)
        {
            // No pen is passed, so this overload only fills glyphs with the brush.
            var options = new PDFStringAppearanceOptions(font, null, brush);
            var layoutOptions = new PDFStringLayoutOptions();
            layoutOptions.X = x;
            layoutOptions.Y = y;
            this.DrawString(s, options, layoutOptions, structureElement);
        }

        /// <summary>
        /// Draws a text inside a bounding box
        /// </summary>
        /// <param name="s">Text to draw</param>
        /// <param name="font">font to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="rectangle">bounding rectangle</param>
        public void DrawString(string s, PDFFont font, PDFBrush brush, PDFDisplayRectangle rectangle)
        {
            this.DrawString(s, font, brush, rectangle, null);
        }

        /// <summary>
        /// Draws a text inside a bounding box
        /// </summary>
        /// <param name="s">Text to draw</param>
        /// <param name="font">font to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="rectangle">bounding rectangle</param>
        /// <param name="structureElement">structure element for tagged pdfs</param>
        public void DrawString(string s, PDFFont font, PDFBrush brush, PDFDisplayRectangle rectangle, PDFStructureElement structureElement)
        {
            // A null rectangle throws; the rectangle's left and top become the layout origin.
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }

            var options = new PDFStringAppearanceOptions(font, null, brush);
            var layoutOptions = new PDFStringLayoutOptions();
            layoutOptions.X = rectangle.Left;
            layoutOptions.Y = rectangle.Top;
            layoutOptions.Width = rectangle.Width;
            layoutOptions.Height = rectangle.Height;
            this.DrawString(s, options, layoutOptions, structureElement);
        }

        /// <summary>
        /// Draws a text
        /// </summary>
        /// <param name="s">Text to draw</param>
        /// <param name="stringAppearanceOptions">The string appearance options: font to be used for drawing, pen to be used for drawing, brush to be used for drawing.</param>
        /// <param name="stringLayoutOptions">If both width and height are 0, x and y parameters are used as the upper-left corner of the text, else the bounding box will be used, 
        /// horizontal and vertical align options, rotation of the final result</param>
        public void DrawString(string s, PDFStringAppearanceOptions stringAppearanceOptions, PDFStringLayoutOptions stringLayoutOptions)
        {
            this.DrawString(s, stringAppearanceOptions, stringLayoutOptions, null);
        }

        /// <summary>
        /// Draws a text
        /// </summary>
        /// <param name="s">Text to draw</param>
        /// <param name="stringAppearanceOptions">The string appearance options: font to be used for drawing, pen to be used for drawing, brush to be used for drawing.</param>
        /// <param name="stringLayoutOptions">If both width and height are 0, x and y parameters are used as the upper-left corner of the text, else the bounding box will be used, 
        /// horizontal and vertical align options, rotation of the final result</param>
        /// <param name="structureElement">structure element for tagged pdfs</param>
        public void DrawString(string s, PDFStringAppearanceOptions stringAppearanceOptions, PDFStringLayoutOptions stringLayoutOptions, PDFStructureElement structureElement)
        {
            if (s == null)
            {
                throw new ArgumentNullException("s");
            }

            if (stringAppearanceOptions == null)
            {
                throw new ArgumentNullException("stringAppearanceOptions");
            }

            if (stringLayoutOptions == null)
            {
                throw new ArgumentNullException("stringlayoutOptions");
            }

            // A zero or negative layout width draws one line at a point; any positive width wraps
            // the text inside the box.
            if (stringLayoutOptions.Width <= 0)
            {
                this.DrawStringAtPoint(s, stringAppearanceOptions.Font, stringAppearanceOptions.Pen, stringAppearanceOptions.Brush, stringLayoutOptions.X, stringLayoutOptions.Y, stringLayoutOptions.Rotation, stringLayoutOptions.HorizontalAlign, stringLayoutOptions.VerticalAlign, structureElement);
            }
            else
            {
                this.DrawStringInRectangle(s, stringAppearanceOptions, stringLayoutOptions, structureElement);
            }
        }

        ///<summary>
        /// Draws a text
        ///</summary>
        private void DrawStringAtPoint(string text, PDFFont font, PDFPen pen, PDFBrush brush, double x, double y, double rotation, PDFStringHorizontalAlign horizontalAlign, PDFStringVerticalAlign verticalAlign, PDFStructureElement structureElement)
        {
            // A null font, null text or empty text returns quietly without writing anything.
            if (font == null || text == null || text == "")
            {
                return;
            }

            // Set the pen and the brush first
            if (pen != null || brush != null)
            {
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, pen, this.graphicsContainer);
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, brush, this.graphicsContainer);
            }

            // Set the font then
            var fontName = this.graphicsContainer.BuildEmulator(font);

            var trueTypeFont = font as PDFTrueTypeFont;
            if (trueTypeFont != null)
            {
                // A font-specific option object, when present, supplies the OpenType data used for
                // this text.
                ResourceOptions options = font.PublishDatabase[ProcessService.currentHandler] as ResourceOptions;
                if (options != null)
                {
                    trueTypeFont.RemoveMenu = options.UncheckAddin as OtfFont;
                }
                // The TrueType font records the characters used here, so its subset can cover
                // them.
                trueTypeFont.BuildWindow(text);
            }
            // A rendering mode of -1 means automatic: it is chosen from which of pen and brush are
            // present.
            var newRenderingMode = (int)font.TextRenderingMode;
            if (newRenderingMode == -1)
            {
                newRenderingMode = DatabaseList.CloneServer(pen, brush);
            }

            // Text is encoded once; the underline and strikethrough below measure the original
            // string instead.
            var encoded = font.RegisterMethod(text, font.TestTextFile);

            // Shifts x and y so the alignment and rotation are measured from the given anchor
            // point.
            DatabaseList.AddAddin(text, font, horizontalAlign, verticalAlign, ref x, ref y, rotation);

            if (structureElement != null)
            {
                this.BeginStructureElement(structureElement);
            }

            // The text itself is tagged; underline and strikethrough are drawn after the structure
            // element closes.
            this.contentStream.InternalStream.UncheckAddin(encoded, fontName, font.Size, newRenderingMode, font.CharacterSpacing, x, y, rotation);

            if (structureElement != null)
            {
                this.EndStructureElement();
            }

            // Manage underline and strikethrough properties
            if (font.Underline || font.Strikethrough)
            {
                // Decoration lines are marked as artifacts so assistive tools do not read them as
                // content.
                if (structureElement != null)
                {
                    this.BeginArtifactMarkedContent();
                }

                // For the underline and/or the strikethrough, the line size
                // is derived from the width of the 'i' glyph; when 'i' and 'm'
                // have the same width (monospaced font) a thinner ratio is used.
                double innerSize = font.DisposeReference("i");
                double hashSize = font.DisposeReference("m");

                // With an 'i' 3 wide and an 'm' 8 wide the line size is 1; if both measured 6 the
                // font is treated as monospaced and the size is 0.6.
                double lineSize = (innerSize == hashSize) ? innerSize / 10 : innerSize / 3;

                // The brush colour paints the decoration, or the pen colour when there is no brush;
                // the stroke is three quarters of the line size.
                var stroke = new PDFPen(brush != null ? brush.Color : pen.Color, lineSize * 3 / 4);

                if (font.Underline)
                {
                    // Manage the underline
                    double startPointX = x;
                    // The underline sits one line size below the baseline and is as long as the
                    // measured text.
                    double startPointY = y + lineSize;

                    double lineWidth = x + font.DisposeReference(text);
                    double lineHeight = y + lineSize;


                    // Both ends are rotated around the text anchor so the line follows rotated
                    // text.
                    SelectionLoader.GenerateContext(x, y, startPointX, startPointY, rotation, out startPointX, out startPointY);

                    SelectionLoader.GenerateContext(x, y, lineWidth, lineHeight, rotation, out lineWidth, out lineHeight);

                    this.DrawLine(stroke, startPointX, startPointY, lineWidth, lineHeight);
                }

                if (font.Strikethrough)
                {
                    // Manage the strikethrough
                    double startPointX = x;
                    double lineWidth = startPointX + font.DisposeReference(text);
                    double startPointY = y;
                    double lineHeight = y;

                    // A strikethrough offset of zero means none was set, so the line is placed
                    // from half the font's DisableLine value plus one line size.
                    if (font.StrikethroughOffset == 0)
                    {
                        startPointY = startPointY - font.DisableLine / 2 + lineSize;
                        lineHeight = lineHeight - font.DisableLine / 2 + lineSize;
                    }
                    else
                    {
                        startPointY -= font.StrikethroughOffset;
                        lineHeight -= font.StrikethroughOffset;
                    }


                    SelectionLoader.GenerateContext(x, y, startPointX, startPointY, rotation, out startPointX, out startPointY);

                    SelectionLoader.GenerateContext(x, y, lineWidth, lineHeight, rotation, out lineWidth, out lineHeight);

                    this.DrawLine(stroke, startPointX, startPointY, lineWidth, lineHeight);
                }

                if (structureElement != null)
                {
                    this.EndMarkedContent();
                }
            }
        }

        ///<summary>
        /// Draws a text inside a bounding box
        ///</summary>
        private void DrawStringInRectangle(string text, PDFStringAppearanceOptions appearanceOptions, PDFStringLayoutOptions layoutOptions, PDFStructureElement structureElement)
        {

            // Set the pen and the brush first
            if ((appearanceOptions.Pen != null && appearanceOptions.Pen.Color != null) || (appearanceOptions.Brush != null && appearanceOptions.Brush.Color != null))
            {
                // Colours are written only when the pen or brush actually carries a colour.
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, appearanceOptions.Pen, this.graphicsContainer);
                this.UncheckForm.DisableCondition(this.contentStream.InternalStream, appearanceOptions.Brush, this.graphicsContainer);
            }

            // Set the font then
            var fontName = this.graphicsContainer.BuildEmulator(appearanceOptions.Font);

            var trueTypeFont = appearanceOptions.Font as PDFTrueTypeFont;
            if (trueTypeFont != null)
            {
                ResourceOptions options = appearanceOptions.Font.PublishDatabase[ProcessService.currentHandler] as ResourceOptions;
                if (options != null)
                {
                    trueTypeFont.RemoveMenu = options.UncheckAddin as OtfFont;
                }
                trueTypeFont.BuildWindow(text);
            }
            var newRenderingMode = (int)appearanceOptions.Font.TextRenderingMode;
            if (newRenderingMode == -1)
            {
                newRenderingMode = DatabaseList.CloneServer(appearanceOptions.Pen, appearanceOptions.Brush);
            }

            // explode text to fit bounds and get width height of final text
            var lines = DatabaseList.OpenIcon(text, appearanceOptions.Font, layoutOptions);
            double height = 0;

            lines = DatabaseList.ResolveDisk(lines, appearanceOptions, layoutOptions, out height);

            // When no line fits, nothing is written, not even the tagging.
            if (lines.Count <= 0)
            {
                return;
            }

            double boundingBoxL = layoutOptions.X;
            double boundingBoxT = layoutOptions.Y;

            // Holds three numbers per line: left x, baseline y and measured width, used later for
            // underline and strikethrough.
            var lineCoordinates = new List<double>();
            var x = layoutOptions.X;
            var y = layoutOptions.Y;
            // Moves the start point for vertical alignment and rotation using the total text
            // height.
            DatabaseList.ResolvePartition(ref x, ref y, 0, height, layoutOptions.Rotation);

            if (structureElement != null)
            {
                this.BeginStructureElement(structureElement);
            }

            double lastX = 0;
            double lastY = 0;

            var acc = height;
            // One text object holds all lines; each line is positioned relative to the previous
            // one.
            this.contentStream.InternalStream.DetachResource(newRenderingMode, appearanceOptions.Font.CharacterSpacing, x, y, layoutOptions.Rotation);
            this.contentStream.InternalStream.PublishStore(fontName, appearanceOptions.Font.Size);
            for (int i = 0; i < lines.Count; i++)
            {
                // A line that ended with a hard break is never stretched when justified.
                bool isEndLine = lines[i].EndsWith("\r") || lines[i].EndsWith("\n");
                string l = lines[i].TrimEnd(' ', '\r', '\n');

                double offsetX = 0;

                double overLineSize = appearanceOptions.Font.DisposeReference(l);
                // Left and justified lines start at the box edge; center and right use the
                // leftover width.
                if ((layoutOptions.HorizontalAlign == PDFStringHorizontalAlign.Left) || (layoutOptions.HorizontalAlign == PDFStringHorizontalAlign.Justified))
                {
                    offsetX = 0;
                }

                if (layoutOptions.HorizontalAlign == PDFStringHorizontalAlign.Center)
                {
                    offsetX = (layoutOptions.Width - overLineSize) / 2;
                }

                if (layoutOptions.HorizontalAlign == PDFStringHorizontalAlign.Right)
                {
                    offsetX = layoutOptions.Width - overLineSize;
                }

                // Positions are relative: undo the previous line's horizontal offset, apply this
                // one's, and move down by the previous line's spacing. Centering a 60 wide line in
                // a 100 wide box gives offset 20.
                this.contentStream.InternalStream.HideRegistry(offsetX - lastX, lastY);

                byte[] encoded;

                // Justification spreads only lines that are neither hard-broken nor the last line,
                // so a paragraph's last line stays left-aligned.
                if (layoutOptions.HorizontalAlign == PDFStringHorizontalAlign.Justified && !isEndLine && (i != lines.Count - 1))
                {
                    encoded = appearanceOptions.Font.DisposeVector(l, layoutOptions.Width, appearanceOptions.Font.TestTextFile);
                }
                else
                {
                    encoded = appearanceOptions.Font.RegisterMethod(l, appearanceOptions.Font.TestTextFile);
                }

                this.contentStream.InternalStream.PrintProject(encoded);

                lineCoordinates.Add(boundingBoxL + offsetX);
                lineCoordinates.Add(boundingBoxT + acc);
                lineCoordinates.Add(overLineSize);

                // Next line moves down by the font's line height plus the layout's spacing
                // adjustment; with 12 and 2 the step is -14 and acc grows by 14.
                lastY = -(appearanceOptions.Font.RemoveCondition + layoutOptions.LineSpacingAdjustment);
                lastX = offsetX;
                acc -= lastY;
            }

            // Closes the text object before any decoration lines, which are path operations.
            this.contentStream.InternalStream.DisconnectGroup();
            if (structureElement != null)
            {
                this.EndStructureElement();
            }

            if (appearanceOptions.Font.Underline || appearanceOptions.Font.Strikethrough)
            {
                if (structureElement != null)
                {
                    this.BeginArtifactMarkedContent();
                }

                // For the underline and/or the strikethrough, the line size
                // is derived from the width of the 'i' glyph; when 'i' and 'm'
                // have the same width (monospaced font) a thinner ratio is used.
                var innerSize = appearanceOptions.Font.DisposeReference("i");
                var outerSize = appearanceOptions.Font.DisposeReference("m");

                double lineSize = (innerSize == outerSize) ? innerSize / 10 : innerSize / 3;

                // Here the stroke width is the full line size, not three quarters of it as in the
                // single-line path.
                var stroke = new PDFPen(appearanceOptions.Brush != null ? appearanceOptions.Brush.Color : appearanceOptions.Pen.Color, lineSize);

                // Walks the saved triplets, one per drawn line.
                for (int i = 0; i < lineCoordinates.Count; i += 3)
                {
                    if (appearanceOptions.Font.Underline)
                    {
                        // Manage the underline
                        double startPointX = lineCoordinates[i];
                        var startPointY = lineCoordinates[i + 1] + lineSize;

                        var lineWidth = lineCoordinates[i] + lineCoordinates[i + 2];
                        var lineHeight = lineCoordinates[i + 1] + lineSize;

                        SelectionLoader.GenerateContext(boundingBoxL, boundingBoxT, startPointX, startPointY, layoutOptions.Rotation, out startPointX, out startPointY);

                        SelectionLoader.GenerateContext(boundingBoxL, boundingBoxT, lineWidth, lineHeight, layoutOptions.Rotation, out lineWidth, out lineHeight);

                        this.DrawLine(stroke, startPointX, startPointY, lineWidth, lineHeight);
                    }

                    if (appearanceOptions.Font.Strikethrough)
                    {
                        // Manage the strikethrough
                        double startPointX = lineCoordinates[i];
                        // In boxed text the strikethrough always sits at half the DisableLine
                        // value above the line's baseline, with no offset option.
                        var startPointY = lineCoordinates[i + 1] - appearanceOptions.Font.DisableLine / 2;

                        var lineWidth = lineCoordinates[i] + lineCoordinates[i + 2];
                        var lineHeight = lineCoordinates[i + 1] - appearanceOptions.Font.DisableLine / 2;

                        SelectionLoader.GenerateContext(boundingBoxL, boundingBoxT, startPointX, startPointY, layoutOptions.Rotation, out startPointX, out startPointY);

                        SelectionLoader.GenerateContext(boundingBoxL, boundingBoxT, lineWidth, lineHeight, layoutOptions.Rotation, out lineWidth, out lineHeight);


                        this.DrawLine(stroke, startPointX, startPointY, lineWidth, lineHeight);
                    }
                }

                if (structureElement != null)
                {
                    this.EndMarkedContent();
                }
            }
        }

        /// <summary>
        /// Draws a formatted content
        /// </summary>
        /// <param name="formattedContent">formatted content to draw</param>
        /// <param name="x">x-coordinate of the left baseline of the formatted content</param>
        /// <param name="y">y-coordinate of the left baseline of the formatted content</param>
        public void DrawFormattedContent(PDFFormattedContent formattedContent, double x, double y)
        {
            this.DrawFormattedContent(formattedContent, x, y, 0);
        }

        /// <summary>
        /// Draws a formatted content
        /// </summary>
        /// <param name="formattedContent">formatted content to draw</param>
        /// <param name="x">x-coordinate of the left baseline of the formatted content</param>
        /// <param name="y">y-coordinate of the left baseline of the formatted content</param>
        /// <param name="rotation">rotation angle of the formatted content in degree</param>
        public void DrawFormattedContent(PDFFormattedContent formattedContent, double x, double y, double rotation)
        {
            this.DrawFormattedContent(formattedContent, x, y, 0, 0, rotation);
        }

        /// <summary>
        /// Draws a formatted content
        /// </summary>
        /// <param name="formattedContent">formatted content to draw</param>
        /// <param name="x">x-coordinate of the upper-left corner of the formatted content</param>
        /// <param name="y">y-coordinate of the upper-left corner of the formatted content</param>
        /// <param name="width">width of the rectangle</param>
        /// <param name="height">height of the rectangle</param>
        public void DrawFormattedContent(PDFFormattedContent formattedContent, double x, double y, double width, double height)
        {
            this.DrawFormattedContent(formattedContent, x, y, width, height, 0);
        }

        /// <summary>
        /// Draws a formatted content
        /// </summary>
        /// <param name="formattedContent">formatted content to draw</param>
        /// <param name="x">x-coordinate of the upper-left corner of the formatted content</param>
        /// <param name="y">y-coordinate of the upper-left corner of the formatted content</param>
        /// <param name="width">width of the rectangle, use 0 to ignore it</param>
        /// <param name="height">height of the rectangle, use 0 to ignore it</param>
        /// <param name="rotation">rotation angle of the formatted content in degree</param>
        public void DrawFormattedContent(PDFFormattedContent formattedContent, double x, double y, double width, double height, double rotation)
        {
            if (formattedContent == null)
            {
                throw new ArgumentNullException("formattedContent");
            }

            // Negative sizes throw; zero means unbounded.
            if (width < 0)
            {
                throw new ArgumentOutOfRangeException("width");
            }

            if (height < 0)
            {
                throw new ArgumentOutOfRangeException("height");
            }

            // Bounding box is set to 0, so use the max size
            if (height == 0)
            {
                height = 9999999;
            }

            this.RenderFormattedContent(formattedContent, x, y, width, height, rotation);
        }
        /// <summary>
        /// Draws formatted content inside a saved graphics state: backgrounds first, then text,
        /// then decorations, then link annotations.
        /// </summary>
        private void RenderFormattedContent(PDFFormattedContent formattedContent, double x, double y, double width, double height, double rotation)
        {
            // Lines are laid out for the given width; an empty layout writes nothing at all.
            WrappedLineCollection lines = formattedContent.BuildTextFile(width);
            if (lines.GenerateContext <= 0)
            {
                return;
            }

            // The first line's leading shifts the origin, so coordinates refer to the first
            // baseline rather than the top.
            double groupLeading = lines[0].ConnectQueue;

            // Makes sure the container has Resources and Font dictionaries before any font name is
            // written.
            PDFCosDictionary localResources = this.graphicsContainer.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
            if (localResources == null)
            {
                localResources = new PDFCosDictionary();
                this.graphicsContainer.ContentStreamContainer[PDFNames.Resources] = localResources;
            }

            PDFCosDictionary localFonts = localResources[PDFNames.Font] as PDFCosDictionary;
            if (localFonts == null)
            {
                localFonts = new PDFCosDictionary();
                localResources[PDFNames.Font] = localFonts;
            }

            // The pushed state is popped before the link annotations are added, pairing with the
            // save and restore operators around the drawing.
            PDFGraphicsState state = new PDFGraphicsState(this.UncheckForm);
            this.graphicsState.Push(state);

            this.contentStream.InternalStream.RemoveCondition();

            // Translate to x, y then rotate around that point, so rotation pivots on the content's
            // origin.
            PDFMatrix matrix = new PDFMatrix(1, 0, 0, 1, x, y);
            matrix.Rotate(rotation);

            this.contentStream.InternalStream.SaveEditor(matrix.M11, matrix.M12, matrix.M21, matrix.M22, matrix.TX, matrix.TY);

            this.contentStream.InternalStream.SaveEditor(1, 0, 0, 1, 0, groupLeading);

            // Counts how many laid-out lines fit in the height; only those are drawn, decorated or
            // linked.
            var groupContentLines = formattedContent.ConnectResource(height);

            // Backgrounds are painted before the text so the text stays on top; they are tagged as
            // artifacts.
            this.BeginArtifactMarkedContent();
            DrawParagraphBackgrounds(lines, groupContentLines, width);
            DrawBlockBackgrounds(lines, groupContentLines);
            this.EndMarkedContent();

            if (formattedContent.StructureElement != null)
            {
                this.BeginStructureElement(formattedContent.StructureElement);
            }
            DrawFormattedLines(lines, groupContentLines, formattedContent.ClearEditor);
            if (formattedContent.StructureElement != null)
            {
                this.EndStructureElement();
            }

            // Decorations are drawn after the text so they lie over it.
            this.BeginArtifactMarkedContent();
            DrawTextDecorations(lines, groupContentLines);
            this.EndMarkedContent();

            this.contentStream.InternalStream.SplitSymbol();

            PDFGraphicsState old = this.graphicsState.Pop();

            // Link rectangles are in page coordinates, so they start from the untransformed x and
            // y shifted by the leading; rotation is not applied to them.
            AddLinkAnnotations(lines, x, y + groupLeading, groupContentLines, formattedContent.ClearEditor, formattedContent.StructureElement);
        }

        /// <summary>
        /// Write paragraph backgrounds
        /// </summary>
        /// <param name="lines"></param>
        /// <param name="lineCount"></param>
        /// <param name="width"></param>
        private void DrawParagraphBackgrounds(WrappedLineCollection lines, int lineCount, double width)
        {
            double lastX = 0;
            double currentX = 0;
            double lastWidth = 0;
            for (int i = 0; i < lineCount; i++)
            {
                // A paragraph's first line adds its spacing before; the first line of the whole
                // content also records its height for the band.
                if (lines[i].HideActivator)
                {
                    currentX += lines[i].ChangeMemory.SpacingBefore;
                    lastWidth = i == 0 ? lines[i].AddProcess : 0;
                }

                // The last line of a paragraph closes the band from the previous paragraph end to
                // here.
                if (lines[i].ResolveContext)
                {
                    currentX += lines[i].ChangeMemory.SpacingAfter;
                    if (lines[i].ChangeMemory.BackgroundColor != null)
                    {
                        if (lines[i].ChangeMemory.BackgroundColor.Color != null)
                        {
                            this.UncheckForm.DisableCondition(this.contentStream.InternalStream, lines[i].ChangeMemory.BackgroundColor, this.graphicsContainer);
                            // The band runs full width from the previous paragraph end to here,
                            // drawn upward by its negative height and moved by the baseline
                            // offset.
                            this.contentStream.InternalStream.DisableCondition(0, currentX - lines[i].ChangeMemory.BackgroundBaselineOffset, width, -(currentX - lastX + lastWidth), 0);
                            this.contentStream.InternalStream.CloseNode();
                        }
                    }

                    lastX = currentX;
                }

                // Advance by one line height at paragraph ends, otherwise by the paragraph's
                // spacing mode: Single adds the line height, Exact the spacing value, Multiple the
                // height times the spacing.
                if (lines[i].ResolveContext)
                {
                    currentX += lines[i].AddProcess;
                }
                else
                {
                    switch (lines[i].ChangeMemory.LineSpacingMode)
                    {
                        case PDFFormattedParagraphLineSpacing.Single:
                            currentX += lines[i].AddProcess;
                            break;
                        case PDFFormattedParagraphLineSpacing.Exact:
                            currentX += lines[i].ChangeMemory.LineSpacing;
                            break;
                        case PDFFormattedParagraphLineSpacing.Multiple:
                            currentX += lines[i].AddProcess * lines[i].ChangeMemory.LineSpacing;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Write block backgrounds
        /// </summary>
        /// <param name="lines"></param>
        /// <param name="lineCount"></param>
        private void DrawBlockBackgrounds(WrappedLineCollection lines, int lineCount)
        {
            PDFFormattedTextBlock lastBlock = null;
            PDFFormattedBlockCollection blckLine = null;

            double lastLineSupX = 0;
            double currentY = 0;
            for (int i = 0; i < lineCount; i++)
            {
                blckLine = lines[i].UncheckForm;
                lastLineSupX = lines[i].UnregisterDisk;

                if (lines[i].HideActivator)
                {
                    currentY += lines[i].ChangeMemory.SpacingBefore;
                }

                for (int j = 0; j < blckLine.Count; j++)
                {
                    lastBlock = (PDFFormattedTextBlock)blckLine[j];
                    double lastXPos;
                    // Justified lines use the stretched block width, except on a paragraph's last
                    // line or lines flagged by ConnectResource.
                    if ((lines[i].ChangeMemory.HorizontalAlign == PDFStringHorizontalAlign.Justified) && (!lines[i].ResolveContext && !lines[i].ConnectResource))
                    {
                        lastXPos = lastBlock.ChangeMemory;
                    }
                    else
                    {
                        lastXPos = lastBlock.ResolveContext;
                    }

                    double xPos = lastXPos;
                    // The trailing spacing is kept out of the background width and then added back
                    // to advance x.
                    double lastHSpacing = Math.Max(lastBlock.RemoveCondition, lastBlock.RegisterMethod);
                    //Avoid extra spacing if at end of line is a space
                    xPos -= lastHSpacing;
                    if (lastBlock.BackgroundColor != null)
                    {
                        if (lastBlock.BackgroundColor.Color != null)
                        {
                            this.UncheckForm.DisableCondition(this.contentStream.InternalStream, lastBlock.BackgroundColor, this.graphicsContainer);
                            this.contentStream.InternalStream.DisableCondition(lastLineSupX, currentY - lastBlock.BackgroundBaselineOffset, xPos, -lines[i].AddProcess, 0);
                            this.contentStream.InternalStream.CloseNode();
                        }
                    }

                    lastLineSupX += xPos;

                    // Pass 0 walks superscripts and pass 1 subscripts, each at its own vertical
                    // offset.
                    for (int m = 0; m < 2; m++)
                    {
                        double verticalSupSubOffset = 0;
                        List<PDFFormattedTextBlock> superscript = null;
                        if (m == 0)
                        {
                            superscript = lastBlock.Superscript;
                            verticalSupSubOffset = lastBlock.SplitSymbol;
                        }
                        else
                        {
                            superscript = lastBlock.Subscript;
                            verticalSupSubOffset = lastBlock.DisposeVector;
                        }

                        var supsubX = lastLineSupX;
                        for (int k = 0; k < superscript.Count; k++)
                        {
                            PDFFormattedTextBlock blockSupSub = superscript[k];
                            var suspersubContentWidth = blockSupSub.ResolveContext;

                            if (blockSupSub.BackgroundColor != null)
                            {
                                if (blockSupSub.BackgroundColor.Color != null)
                                {
                                    this.UncheckForm.DisableCondition(this.contentStream.InternalStream, blockSupSub.BackgroundColor, this.graphicsContainer);
                                    this.contentStream.InternalStream.DisableCondition(supsubX, -verticalSupSubOffset + currentY, suspersubContentWidth, -blockSupSub.HideActivator, 0);
                                    this.contentStream.InternalStream.CloseNode();
                                }
                            }

                            supsubX += suspersubContentWidth;
                        }
                    }

                    lastLineSupX += lastHSpacing;
                }

                //check y delta for blocks
                if (i < lines.Count - 1)
                {
                    if (lines[i].ResolveContext)
                    {
                        currentY += lines[i].ChangeMemory.SpacingAfter;
                        currentY += lines[i + 1].AddProcess;
                    }
                    else
                    {
                        switch (lines[i + 1].ChangeMemory.LineSpacingMode)
                        {
                            case PDFFormattedParagraphLineSpacing.Single:
                                currentY += lines[i + 1].AddProcess;
                                break;
                            case PDFFormattedParagraphLineSpacing.Exact:
                                currentY += lines[i + 1].ChangeMemory.LineSpacing;
                                break;
                            case PDFFormattedParagraphLineSpacing.Multiple:
                                currentY += lines[i + 1].AddProcess * lines[i + 1].ChangeMemory.LineSpacing;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Write text lines
        /// </summary>
        /// <param name="lines"></param>
        /// <param name="lineCount"></param>
        /// <param name="width"></param>
        void DrawFormattedLines(WrappedLineCollection lines, int lineCount, double width)
        {
            PDFFormattedTextBlock block = null;
            string blockText = "";

            PDFFormattedBlockCollection blckLine = null;

            double lastLineSupX = 0;

            var lastRenderingMode = 2;

            // Text starts in rendering mode 2 with zero spacing and origin; each block then sets
            // its own mode.
            this.contentStream.InternalStream.DetachResource(2, 0, 0, 0, 0);

            for (int i = 0; i < lineCount; i++)
            {
                if (lines[i].HideActivator)
                {
                    // When the paragraph's first block does not open the paragraph's structure
                    // element itself, it is opened here, before the spacing move.
                    if (lines[i].UncheckForm.Count <= 0 || !lines[i].UncheckForm[0].SaveEditor)
                    {
                        if (lines[i].ChangeMemory.StructureElement != null)
                        {
                            if (lines[i].ChangeMemory.StructureElement.GenerateMarkedContentSequence)
                            {
                                this.BeginStructureElement(lines[i].ChangeMemory.StructureElement);
                            }
                        }
                    }

                    this.contentStream.InternalStream.HideRegistry(0, -lines[i].ChangeMemory.SpacingBefore);
                }

                blckLine = lines[i].UncheckForm;
                lastLineSupX = lines[i].UnregisterDisk;

                if (lastLineSupX != 0)
                {
                    this.contentStream.InternalStream.HideRegistry(lastLineSupX, 0);
                }

                for (int j = 0; j < blckLine.Count; j++)
                {
                    block = (PDFFormattedTextBlock)blckLine[j];

                    blockText = block.Text;
                    // TRIM ONLY LAST BLOCK
                    if (j == blckLine.Count - 1)
                    {
                        blockText = blockText.TrimEnd(' ');
                    }

                    if (block.TextColor != null)
                    {
                        if (block.TextColor.Color != null)
                        {
                            this.UncheckForm.DisableCondition(this.contentStream.InternalStream, block.TextColor, this.graphicsContainer);
                        }
                    }

                    lastRenderingMode = (int)block.Font.TextRenderingMode;
                    if (lastRenderingMode == -1)
                    {
                        lastRenderingMode = DatabaseList.CloneServer(null, block.TextColor);
                    }

                    this.contentStream.InternalStream.ReplaceAction(lastRenderingMode);

                    this.contentStream.InternalStream.ProcessStub(block.Font.CharacterSpacing);

                    var fontName = this.graphicsContainer.BuildEmulator(block.Font);

                    var trueTypeFont = block.Font as PDFTrueTypeFont;
                    if (trueTypeFont != null)
                    {
                        ResourceOptions options = block.Font.PublishDatabase[ProcessService.currentHandler] as ResourceOptions;
                        if (options != null)
                        {
                            trueTypeFont.RemoveMenu = options.UncheckAddin as OtfFont;
                        }
                        trueTypeFont.BuildWindow(blockText);
                    }
                    this.contentStream.InternalStream.PublishStore(fontName, block.Font.Size);

                    byte[] encodeString = null;
                    double blockWidth = 0;
                    // The larger of the two trailing spacing values is kept out of the block width
                    // and moved separately after superscripts and subscripts.
                    var heightBlock = Math.Max(block.RegisterMethod, block.RemoveCondition);
                    // Same justification rule as the backgrounds, so text and backgrounds line up.
                    if ((lines[i].ChangeMemory.HorizontalAlign == PDFStringHorizontalAlign.Justified) && (!lines[i].ResolveContext && !lines[i].ConnectResource))
                    {
                        blockWidth = block.ChangeMemory;
                        encodeString = block.Font.DisposeVector(blockText, blockWidth, block.Font.TestTextFile);
                    }
                    else
                    {
                        blockWidth = block.ResolveContext;
                        encodeString = block.Font.RegisterMethod(blockText, block.Font.TestTextFile);
                    }

                    blockWidth -= heightBlock;

                    // A bookmark block fills the gap up to the right edge, optionally with a
                    // repeated leader character.
                    var trueTypeBookMarkFont = block as BookmarkSite;
                    if (trueTypeBookMarkFont != null)
                    {
                        // Gap = width minus drawn x minus block width; with 300, 100 and 20 the
                        // gap is 180.
                        double contentWidth = width - lastLineSupX - blockWidth;
                        if (trueTypeBookMarkFont.DisableLine != 0)
                        {
                            double dotWidth = block.Font.DisposeReference(trueTypeBookMarkFont.DisableLine.ToString());
                            // With a 7 wide leader character the gap holds 25 whole characters
                            // (175), so the leaders start after a 5 unit shift and end flush with
                            // the block.
                            var dotCount = (int)(contentWidth / dotWidth);


                            if (dotCount > 0)
                            {
                                this.contentStream.InternalStream.HideRegistry(contentWidth - (dotCount * dotWidth), 0);
                                string pad = "".PadLeft(dotCount, trueTypeBookMarkFont.DisableLine);

                                trueTypeBookMarkFont.Font.RegisterGlyphs(pad);
                                var encodePad = trueTypeBookMarkFont.Font.RegisterMethod(pad, false);
                                // Leader characters are tagged as artifacts so they are not read
                                // aloud.
                                this.BeginArtifactMarkedContent();
                                this.contentStream.InternalStream.PrintProject(encodePad);
                                this.EndMarkedContent();

                                contentWidth = dotCount * dotWidth;
                            }
                        }

                        this.contentStream.InternalStream.HideRegistry(contentWidth, 0);

                        // After a bookmark fill the block ends at the right edge, so the line's x
                        // is set from the width.
                        lastLineSupX = width - blockWidth;

                    }

                    if (block.StructureElement != null)
                    {
                        if (block.StructureElement.GenerateMarkedContentSequence)
                        {
                            this.BeginStructureElement(block.StructureElement);
                        }
                    }


                    this.contentStream.InternalStream.PrintProject(encodeString);
                    if (block.StructureElement != null)
                    {
                        if (block.StructureElement.GenerateMarkedContentSequence)
                        {
                            this.EndStructureElement();
                        }
                    }

                    // Moves past the block's text so superscripts and subscripts start at its end.
                    this.contentStream.InternalStream.HideRegistry(blockWidth, 0);

                    this.DrawSuperscriptsAndSubscripts(block);
                    this.contentStream.InternalStream.HideRegistry(heightBlock, 0);

                    lastLineSupX += blockWidth + heightBlock;

                    // When the block is flagged by SaveEditor, the paragraph's structure element
                    // opens after it, not at the line start.
                    if (block.SaveEditor)
                    {
                        if (lines[i].ChangeMemory.StructureElement != null)
                        {
                            if (lines[i].ChangeMemory.StructureElement.GenerateMarkedContentSequence)
                            {
                                this.BeginStructureElement(lines[i].ChangeMemory.StructureElement);
                            }
                        }
                    }


                }

                //check y delta for blocks
                if (i < lines.Count - 1)
                {
                    if (lines[i].ResolveContext)
                    {
                        this.contentStream.InternalStream.HideRegistry(0, -lines[i].ChangeMemory.SpacingAfter);
                        this.contentStream.InternalStream.HideRegistry(-lastLineSupX, -lines[i + 1].AddProcess);
                    }
                    else
                    {
                        switch (lines[i + 1].ChangeMemory.LineSpacingMode)
                        {
                            case PDFFormattedParagraphLineSpacing.Single:
                                this.contentStream.InternalStream.HideRegistry(-lastLineSupX, -lines[i + 1].AddProcess);
                                break;
                            case PDFFormattedParagraphLineSpacing.Exact:
                                this.contentStream.InternalStream.HideRegistry(-lastLineSupX, -lines[i + 1].ChangeMemory.LineSpacing);
                                break;
                            case PDFFormattedParagraphLineSpacing.Multiple:
                                this.contentStream.InternalStream.HideRegistry(-lastLineSupX, -lines[i + 1].AddProcess * lines[i + 1].ChangeMemory.LineSpacing);
                                break;
                        }
                    }
                }

                // A paragraph's structure element closes after its last line.
                if (lines[i].ResolveContext)
                {
                    if (lines[i].ChangeMemory.StructureElement != null)
                    {
                        if (lines[i].ChangeMemory.StructureElement.GenerateMarkedContentSequence)
                        {
                            this.EndStructureElement();
                        }
                    }
                }
            }

            this.contentStream.InternalStream.DisconnectGroup();
        }

        /// <summary>
        /// Writes a block's superscripts and then its subscripts, each as a run shifted by its
        /// vertical offset, and returns to the block end.
        /// </summary>
        private void DrawSuperscriptsAndSubscripts(PDFFormattedTextBlock block)
        {
            PDFFormattedTextBlock superSubBlock = null;

            int lastRenderingMode = 0;
            double lastX = 0;
            double verticalSupSubOffset = 0;
            PDFStructureElement parentElement = null;

            for (int i = 0; i < 2; i++)
            {
                List<PDFFormattedTextBlock> superscript = null;
                if (i == 0)
                {
                    superscript = block.Superscript;
                    verticalSupSubOffset = block.SplitSymbol;
                }
                else
                {
                    superscript = block.Subscript;
                    verticalSupSubOffset = block.DisposeVector;
                }
                lastX = 0;

                // Raises or lowers the text position by the run's offset; the move at the end of
                // the pass undoes it.
                this.contentStream.InternalStream.HideRegistry(lastX, verticalSupSubOffset);

                for (int j = 0; j < superscript.Count; j++)
                {
                    superSubBlock = superscript[j];

                    if (superSubBlock.TextColor != null)
                    {
                        if (superSubBlock.TextColor.Color != null)
                        {
                            this.UncheckForm.DisableCondition(this.contentStream.InternalStream, superSubBlock.TextColor, this.graphicsContainer);
                        }
                    }

                    lastRenderingMode = (int)superSubBlock.Font.TextRenderingMode;
                    if (lastRenderingMode == -1)
                    {
                        lastRenderingMode = DatabaseList.CloneServer(null, superSubBlock.TextColor);
                    }
                    this.contentStream.InternalStream.ReplaceAction(lastRenderingMode);

                    this.contentStream.InternalStream.ProcessStub(superSubBlock.Font.CharacterSpacing);

                    var fontName = this.graphicsContainer.BuildEmulator(superSubBlock.Font);

                    var trueTypeFont = superSubBlock.Font as PDFTrueTypeFont;
                    if (trueTypeFont != null)
                    {
                        ResourceOptions options = superSubBlock.Font.PublishDatabase[ProcessService.currentHandler] as ResourceOptions;
                        if (options != null)
                        {
                            trueTypeFont.RemoveMenu = options.UncheckAddin as OtfFont;
                        }
                        trueTypeFont.BuildWindow(superSubBlock.Text);
                    }
                    this.contentStream.InternalStream.PublishStore(fontName, superSubBlock.Font.Size);
                    byte[] encodeString = null;
                    double superSubWidth = 0;
                    var heightBlock = Math.Max(superSubBlock.RegisterMethod, superSubBlock.RemoveCondition);

                    superSubWidth = superSubBlock.ResolveContext;
                    encodeString = superSubBlock.Font.RegisterMethod(superSubBlock.Text, superSubBlock.Font.TestTextFile);

                    superSubWidth -= heightBlock;

                    // A superscript or subscript without its own structure element is tagged with
                    // its parent block's.
                    if (superSubBlock.StructureElement != null)
                    {
                        parentElement = superSubBlock.StructureElement;
                    }
                    else
                    {
                        parentElement = block.StructureElement;
                    }

                    if (parentElement != null)
                    {
                        if (parentElement.GenerateMarkedContentSequence)
                        {
                            this.BeginStructureElement(parentElement);
                        }
                    }

                    this.contentStream.InternalStream.PrintProject(encodeString);
                    if (parentElement != null && parentElement.GenerateMarkedContentSequence)
                    {
                        this.EndStructureElement();
                    }

                    this.contentStream.InternalStream.HideRegistry(superSubWidth, 0);
                    lastX += (superSubWidth + heightBlock);
                }

                // Undo the run's horizontal advance and vertical offset so the next pass and the
                // next block start where this block ended.
                this.contentStream.InternalStream.HideRegistry(-lastX, -verticalSupSubOffset);
            }
        }

        /// <summary>
        /// Strokes underline and strikethrough for blocks and their superscripts and subscripts,
        /// following the same x and y walk as the backgrounds.
        /// </summary>
        private void DrawTextDecorations(WrappedLineCollection lines, int lineCount)
        {
            PDFFormattedTextBlock lastBlock = null;
            PDFFormattedBlockCollection blckLine = null;

            double lastLineSupX = 0;
            double currentY = 0;
            for (int i = 0; i < lineCount; i++)
            {
                blckLine = lines[i].UncheckForm;
                lastLineSupX = lines[i].UnregisterDisk;

                if (lines[i].HideActivator)
                {
                    currentY += lines[i].ChangeMemory.SpacingBefore;
                }

                for (int j = 0; j < blckLine.Count; j++)
                {
                    lastBlock = (PDFFormattedTextBlock)blckLine[j];
                    double lastXPos;
                    if ((lines[i].ChangeMemory.HorizontalAlign == PDFStringHorizontalAlign.Justified) && (!lines[i].ResolveContext && !lines[i].ConnectResource))
                    {
                        lastXPos = lastBlock.ChangeMemory;
                    }
                    else
                    {
                        lastXPos = lastBlock.ResolveContext;
                    }

                    double xPos = lastXPos;
                    double lastHSpacing = Math.Max(lastBlock.RemoveCondition, lastBlock.RegisterMethod);
                    //Avoid extra spacing if at end of line is a space
                    xPos -= lastHSpacing;
                    // A block is decorated only when it has a text colour, since that colour
                    // paints the stroke.
                    if (lastBlock.TextColor != null && lastBlock.TextColor.Color != null)
                    {
                        if (lastBlock.Font.Underline || lastBlock.Font.Strikethrough)
                        {
                            var innerSize = lastBlock.Font.DisposeReference("i");
                            var outerSize = lastBlock.Font.DisposeReference("m");

                            double lineSize = (innerSize == outerSize) ? innerSize / 10 : innerSize / 3;

                            var stroke = new PDFPen(lastBlock.TextColor.Color, lineSize * 3 / 4);
                            this.UncheckForm.DisableCondition(this.contentStream.InternalStream, stroke, this.graphicsContainer);
                            if (lastBlock.Font.Underline)
                            {
                                // Underline runs one and a half line sizes below the baseline,
                                // across the block width without its trailing spacing.
                                this.contentStream.InternalStream.InsertTreeNode(lastLineSupX, currentY + lineSize * 1.5);
                                this.contentStream.InternalStream.EnablePciture(lastLineSupX + xPos, currentY + lineSize * 1.5);
                            }

                            if (lastBlock.Font.Strikethrough)
                            {
                                // A zero strikethrough offset falls back to half the font's
                                // DisableLine value.
                                double offset = lastBlock.Font.StrikethroughOffset == 0
                                                   ? lastBlock.Font.DisableLine / 2
                                                   : lastBlock.Font.StrikethroughOffset;

                                this.contentStream.InternalStream.InsertTreeNode(lastLineSupX, currentY - offset);
                                this.contentStream.InternalStream.EnablePciture(lastLineSupX + xPos, currentY - offset);
                            }

                            this.contentStream.InternalStream.CleanConnection();
                        }
                    }

                    lastLineSupX += xPos;

                    for (int m = 0; m < 2; m++)
                    {
                        double verticalSupSubOffset = 0;
                        List<PDFFormattedTextBlock> superscript = null;
                        if (m == 0)
                        {
                            superscript = lastBlock.Superscript;
                            verticalSupSubOffset = lastBlock.SplitSymbol;
                        }
                        else
                        {
                            superscript = lastBlock.Subscript;
                            verticalSupSubOffset = lastBlock.DisposeVector;
                        }

                        var supsubX = lastLineSupX;
                        for (int k = 0; k < superscript.Count; k++)
                        {
                            PDFFormattedTextBlock blockSupSub = superscript[k];
                            var suspersubContentWidth = blockSupSub.ResolveContext;

                            if (blockSupSub.TextColor != null && blockSupSub.TextColor.Color != null)
                            {
                                if (blockSupSub.Font.Underline || blockSupSub.Font.Strikethrough)
                                {
                                    var innerSize = blockSupSub.Font.DisposeReference("i");
                                    var outerSize = blockSupSub.Font.DisposeReference("m");

                                    double lineSize = (innerSize == outerSize) ? innerSize / 10 : innerSize / 3;

                                    var stroke = new PDFPen(blockSupSub.TextColor.Color, lineSize * 3 / 4);
                                    this.UncheckForm.DisableCondition(this.contentStream.InternalStream, stroke, this.graphicsContainer);
                                    if (blockSupSub.Font.Underline)
                                    {
                                        this.contentStream.InternalStream.InsertTreeNode(supsubX, -verticalSupSubOffset + currentY + lineSize * 1.5);
                                        this.contentStream.InternalStream.EnablePciture(supsubX + suspersubContentWidth, -verticalSupSubOffset + currentY + lineSize * 1.5);
                                    }

                                    if (blockSupSub.Font.Strikethrough)
                                    {
                                        // Superscripts and subscripts always use half the
                                        // DisableLine value, not the strikethrough offset.
                                        this.contentStream.InternalStream.InsertTreeNode(supsubX, -verticalSupSubOffset + currentY - blockSupSub.Font.DisableLine / 2);
                                        this.contentStream.InternalStream.EnablePciture(supsubX + suspersubContentWidth, -verticalSupSubOffset + currentY - blockSupSub.Font.DisableLine / 2);
                                    }

                                    this.contentStream.InternalStream.CleanConnection();
                                }
                            }

                            supsubX += suspersubContentWidth;
                        }
                    }

                    lastLineSupX += lastHSpacing;
                }

                //check y delta for blocks
                if (i < lines.Count - 1)
                {
                    if (lines[i].ResolveContext)
                    {
                        currentY += lines[i].ChangeMemory.SpacingAfter;
                        currentY += lines[i + 1].AddProcess;
                    }
                    else
                    {
                        switch (lines[i + 1].ChangeMemory.LineSpacingMode)
                        {
                            case PDFFormattedParagraphLineSpacing.Single:
                                currentY += lines[i + 1].AddProcess;
                                break;
                            case PDFFormattedParagraphLineSpacing.Exact:
                                currentY += lines[i + 1].ChangeMemory.LineSpacing;
                                break;
                            case PDFFormattedParagraphLineSpacing.Multiple:
                                currentY += lines[i + 1].AddProcess * lines[i + 1].ChangeMemory.LineSpacing;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a link annotation over every block or superscript or subscript that has an action,
        /// but only when the container is a page.
        /// </summary>
        private void AddLinkAnnotations(WrappedLineCollection lines, double x, double y, int lineCount, double width, PDFStructureElement parentElement)
        {
            PDFFormattedTextBlock lastBlock = null;
            PDFFormattedBlockCollection blckLine = null;

            double lastLineSupX = 0;
            double currentY = 0;
            for (int i = 0; i < lineCount; i++)
            {
                blckLine = lines[i].UncheckForm;
                lastLineSupX = lines[i].UnregisterDisk;

                if (lines[i].HideActivator)
                {
                    currentY += lines[i].ChangeMemory.SpacingBefore;
                }

                for (int j = 0; j < blckLine.Count; j++)
                {
                    lastBlock = (PDFFormattedTextBlock)blckLine[j];
                    double lastXPos;
                    if ((lines[i].ChangeMemory.HorizontalAlign == PDFStringHorizontalAlign.Justified) && (!lines[i].ResolveContext && !lines[i].ConnectResource))
                    {
                        lastXPos = lastBlock.ChangeMemory;
                    }
                    else
                    {
                        lastXPos = lastBlock.ResolveContext;
                    }

                    double xPos = lastXPos;
                    double lastHSpacing = Math.Max(lastBlock.RemoveCondition, lastBlock.RegisterMethod);
                    //Avoid extra spacing if at end of line is a space
                    xPos -= lastHSpacing;
                    if (lastBlock.Action != null)
                    {
                        // A bookmark link stretches to the right edge of the content width so its
                        // leader fill is clickable too.
                        if (lastBlock is BookmarkSite)
                        {
                            xPos = width - lastLineSupX;
                        }

                        var page = this.graphicsContainer as PDFPage;
                        if (page != null)
                        {
                            PDFLinkAnnotation link = new PDFLinkAnnotation();
                            page.Annotations.Add(link);

                            link.BorderWidth = 0;
                            link.BorderColor = null;

                            link.Action = lastBlock.Action;
                            link.HighlightStyle = PDFLinkAnnotationHighlightMode.None;
                            // The rectangle spans the line height above the baseline at the
                            // block's position.
                            link.DisplayRectangle = new PDFDisplayRectangle(x + lastLineSupX, y + currentY - lines[i].AddProcess, xPos, lines[i].AddProcess);
                            link.Contents = lastBlock.Text;

                            // Tag order: the block's own element, then the paragraph's, then the
                            // content's.
                            var structureElement = lastBlock.StructureElement;
                            if (structureElement == null)
                            {
                                structureElement = lines[i].ChangeMemory.StructureElement;

                                if (structureElement == null)
                                {
                                    structureElement = parentElement;
                                }
                            }

                            if (structureElement != null)
                            {
                                // An object reference ties the annotation into the structure tree
                                // so tagged readers find the link.
                                var reference = new PDFObjectReference();
                                reference.Page = page;
                                reference.Stream = link.CosDictionary as PDFCosDictionaryContainer;

                                structureElement.AppendChild(reference);

                                if (page.Document != null)
                                {
                                    if (page.Document.StructureTree != null)
                                    {
                                        page.Document.StructureTree.MapObjectReference(link, structureElement);
                                    }
                                }
                            }
                        }
                    }

                    lastLineSupX += xPos;

                    for (int m = 0; m < 2; m++)
                    {
                        double verticalSupSubOffset = 0;
                        List<PDFFormattedTextBlock> superscript = null;
                        if (m == 0)
                        {
                            superscript = lastBlock.Superscript;
                            verticalSupSubOffset = lastBlock.SplitSymbol;
                        }
                        else
                        {
                            superscript = lastBlock.Subscript;
                            verticalSupSubOffset = lastBlock.DisposeVector;
                        }

                        var supsubX = lastLineSupX;
                        for (int k = 0; k < superscript.Count; k++)
                        {
                            PDFFormattedTextBlock blockSupSub = superscript[k];
                            var suspersubContentWidth = blockSupSub.ResolveContext;
                            if (blockSupSub.Action != null)
                            {
                                var page = this.graphicsContainer as PDFPage;
                                if (page != null)
                                {
                                    PDFLinkAnnotation link = new PDFLinkAnnotation();
                                    page.Annotations.Add(link);

                                    link.BorderWidth = 0;
                                    link.BorderColor = null;

                                    link.Action = blockSupSub.Action;
                                    link.HighlightStyle = PDFLinkAnnotationHighlightMode.None;
                                    link.DisplayRectangle = new PDFDisplayRectangle(x + supsubX,
                                                                                    -verticalSupSubOffset + y + currentY - blockSupSub.HideActivator,
                                                                                    suspersubContentWidth, blockSupSub.HideActivator);
                                    link.Contents = blockSupSub.Text;

                                    // Tag order for superscripts and subscripts: their own, the
                                    // parent block's, the paragraph's, then the content's.
                                    var structureElement = blockSupSub.StructureElement;
                                    if (structureElement == null)
                                    {
                                        structureElement = lastBlock.StructureElement;
                                        if (structureElement == null)
                                        {
                                            structureElement = lines[i].ChangeMemory.StructureElement;
                                            if (structureElement == null)
                                            {
                                                structureElement = parentElement;
                                            }
                                        }
                                    }

                                    if (structureElement != null)
                                    {
                                        var reference = new PDFObjectReference();
                                        reference.Page = page;
                                        reference.Stream = link.CosDictionary as PDFCosDictionaryContainer;

                                        structureElement.AppendChild(reference);

                                        if (page.Document != null)
                                        {
                                            if (page.Document.StructureTree != null)
                                            {
                                                page.Document.StructureTree.MapObjectReference(link, structureElement);
                                            }
                                        }
                                    }
                                }
                            }

                            supsubX += suspersubContentWidth;
                        }
                    }

                    lastLineSupX += lastHSpacing;
                }

                //check y delta for blocks
                if (i < lines.Count - 1)
                {
                    if (lines[i].ResolveContext)
                    {
                        currentY += lines[i].ChangeMemory.SpacingAfter;
                        currentY += lines[i + 1].AddProcess;
                    }
                    else
                    {
                        switch (lines[i + 1].ChangeMemory.LineSpacingMode)
                        {
                            case PDFFormattedParagraphLineSpacing.Single:
                                currentY += lines[i + 1].AddProcess;
                                break;
                            case PDFFormattedParagraphLineSpacing.Exact:
                                currentY += lines[i + 1].ChangeMemory.LineSpacing;
                                break;
                            case PDFFormattedParagraphLineSpacing.Multiple:
                                currentY += lines[i + 1].AddProcess * lines[i + 1].ChangeMemory.LineSpacing;
                                break;
                        }
                    }
                }
            }
        }

        ///<summary>
        /// Draws a shading
        ///</summary>
        public void DrawShading(PDFShading shading)
        {
            if (shading == null)
            {
                throw new ArgumentNullException("shading", "shading cannot be null.");
            }

            // The shading is registered as a resource and painted over the current clipping area.
            var shadingName = this.graphicsContainer.DisconnectConfig(shading);

            this.contentStream.InternalStream.HideFile(shadingName);
        }

        /// <summary>
        /// Sets the clipping path boundary to the intersection of the existing
        /// clipping path boundary and a specified path (NonZeroWinding fill rule).
        /// </summary>
        /// <param name="path"></param>
        public void SetClip(PDFPath path)
        {
            this.SetClip(path, PDFFillMode.NonZeroWinding);
        }

        /// <summary>
        /// Sets the clipping path boundary to the intersection of the existing
        /// clipping path boundary and a specified path, using the specified fill rule.
        /// </summary>
        /// <param name="path"></param>
        public void SetClip(PDFPath path, PDFFillMode fillMode)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path", "path cannot be null.");
            }

            // Add the specified path
            path.AddProcess.WriteTo(this.contentStream.InternalStream);

            // Clip the path
            if (fillMode == PDFFillMode.NonZeroWinding)
            {
                this.contentStream.InternalStream.RegisterMethod();
            }
            else
            {
                this.contentStream.InternalStream.DisposeVector();
            }
        }

        /// <summary>
        /// Saves the current state of this graphics context to a stack.
        /// </summary>
        public void SaveGraphicsState()
        {
            // Create a "copy" of active graphics state
            PDFGraphicsState cloneGraphicsState = new PDFGraphicsState(this.UncheckForm);
            // Push it on state stack
            this.graphicsState.Push(cloneGraphicsState);
            // Write the "SaveState" (q) Postscript instruction to active stream
            this.contentStream.InternalStream.RemoveCondition();
        }

        /// <summary>
        /// Restore graphics state.
        /// </summary>
        public void RestoreGraphicsState()
        {
            // Keep at least one graphics state
            if (this.graphicsState.Count == 1)
            {
                throw new InvalidOperationException("Invalid graphics state restore.");
            }

            // Write the "RestoreState" (Q) Postscript instruction to active stream
            this.contentStream.InternalStream.SplitSymbol();

            // Pop the last state "copy"
            var dummy = this.graphicsState.Pop();
        }

        /// <summary>
        /// Compress and close graphics.
        /// </summary>
        public void CompressAndClose()
        {
            // The stream is flate compressed and labelled with that filter; drawing after this
            // call is not supported by the code shown, and ResolvePartition removes the filter
            // again.
            this.contentStream[PDFNames.Filter] = PDFNames.FlateDecode;
            this.contentStream.InternalStream = Filter.ConnectQueue(this.contentStream.InternalStream);
        }

        /// <summary>
        /// Sets the extended graphic state.
        /// </summary>
        /// <param name="extendedGraphicState">The extended graphic state.</param>
        public void SetExtendedGraphicState(PDFExtendedGraphicState extendedGraphicState)
        {
            // Add and get the resource identifier for extended graphic state
            string extendedGraphicsStateId = this.graphicsContainer.PublishDatabase(extendedGraphicState);

            // Write the "SetExtendedGraphicState" (gs) Postscript instruction to active stream
            this.contentStream.InternalStream.DisableLine(extendedGraphicsStateId);
        }

        /// <summary>
        /// Multiplies given matrix with the transform matrix of the
        /// current position of Content stream.
        /// </summary>
        public void MultiplyTransform(double m11, double m12, double m21, double m22, double tx, double ty)
        {
            // Set the transformation matrix
            this.contentStream.InternalStream.SaveEditor(m11, m12, m21, m22, tx, ty);
        }

        /// <summary>
        /// Moves this PDFGraphics object's origin in the
        /// x and y directions.
        /// </summary>
        public void TranslateTransform(double tx, double ty)
        {
            this.MultiplyTransform(1, 0, 0, 1, tx, ty);
        }

        /// <summary>
        /// Sets the scaling for this PDFGraphics object.
        /// </summary>
        public void ScaleTransform(double sx, double sy)
        {
            this.MultiplyTransform(sx, 0, 0, sy, 0, 0);
        }

        /// <summary>
        /// Sets the rotation angle for this PDFGraphics object.
        /// </summary>
        /// <param name="rotate">Rotation angle to be used (in degrees).</param>
        public void RotateTransform(double rotate)
        {
            // The angle is negated, so positive degrees turn clockwise in the page's coordinate
            // system; float rounding limits precision.
            float sin = (float)Math.Sin(-rotate * Math.PI / 180);
            float cos = (float)Math.Cos(-rotate * Math.PI / 180);

            this.MultiplyTransform(cos, sin, -sin, cos, 0, 0);
        }

        /// <summary>
        /// Prints a barcode
        /// </summary>
        /// <param name="barcode">Barcode to be printed.</param>
        /// <param name="x">x-coordinate of the upper-left corner of the BarCode.</param>
        /// <param name="y">y-coordinate of the upper-left corner of the BarCode.</param>
        public void DrawBarcode(PDFBarcode barcode, double x, double y)
        {
            // The barcode draws itself back onto this canvas at the given point.
            barcode.Allocate = x;
            barcode.TestPane = y;
            barcode.ExitRegistry = this;
            barcode.Render();
        }

        /// <summary>
        /// Draws a <see cref="PDFFormXObject"/> (Vectorial images)
        /// </summary>
        /// <param name="formXObject"><see cref="PDFFormXObject"/> (Vectorial image) to draw</param>
        /// <param name="x">The x-coordinate of the upper-left corner of destination rectangle.</param>
        /// <param name="y">The y-coordinate of the upper-left corner of destination rectangle.</param>
        /// <param name="width">if set to 0, width will be scaled using height.</param>
        /// <param name="height">if set to 0, height will be scaled using width.</param>
        public void DrawFormXObject(PDFFormXObject formXObject, double x, double y, double width, double height)
        {
            this.DrawFormXObject(formXObject, x, y, width, height, 0, PDFFlipDirection.NoFlip);
        }

        /// <summary>
        /// Draws a <see cref="PDFFormXObject"/> (Vectorial images)
        /// </summary>
        /// <param name="formXObject"><see cref="PDFFormXObject"/> (Vectorial image) to draw</param>
        /// <param name="x">The x-coordinate of the upper-left corner of destination rectangle.</param>
        /// <param name="y">The y-coordinate of the upper-left corner of destination rectangle.</param>
        /// <param name="width">The width of destination rectangle.</param>
        /// <param name="height">The height of destination rectangle.</param>
        /// <param name="rotation">The rotation angle of the image.</param>
        public void DrawFormXObject(PDFFormXObject formXObject, double x, double y, double width, double height, double rotation)
        {
            this.DrawFormXObject(formXObject, x, y, width, height, rotation, PDFFlipDirection.NoFlip);
        }

        /// <summary>
        /// Draws a <see cref="PDFFormXObject"/> (Vectorial images)
        /// </summary>
        /// <param name="formXObject"><see cref="PDFFormXObject"/> (Vectorial image) to draw</param>
        /// <param name="x">The x-coordinate of the upper-left corner of destination rectangle.</param>
        /// <param name="y">The y-coordinate of the upper-left corner of destination rectangle.</param>
        /// <param name="width">The width of destination rectangle.</param>
        /// <param name="height">The height of destination rectangle.</param>
        /// <param name="flipDirection">The flip direction of the form.</param>
        public void DrawFormXObject(PDFFormXObject formXObject, double x, double y, double width, double height, PDFFlipDirection flipDirection)
        {
            this.DrawFormXObject(formXObject, x, y, width, height, 0, flipDirection);
        }

        /// <summary>
        /// Draws a <see cref="PDFFormXObject"/> (Vectorial images)
        /// </summary>
        /// <param name="formXObject"><see cref="PDFFormXObject"/> (Vectorial image) to draw</param>
        /// <param name="x">The x-coordinate of the upper-left corner of destination rectangle.</param>
        /// <param name="y">The y-coordinate of the upper-left corner of destination rectangle.</param>
        /// <param name="width">The width of destination rectangle.</param>
        /// <param name="height">The height of destination rectangle.</param>
        /// <param name="rotation">The rotation angle of the form.</param>
        /// <param name="flipDirection">The flip direction of the form.</param>
        public void DrawFormXObject(PDFFormXObject formXObject, double x, double y, double width, double height, double rotation, PDFFlipDirection flipDirection)
        {
            if (formXObject == null)
            {
                throw new ArgumentNullException("formXObject", "formXObject cannot be null");
            }

            // Zero sizes throw here; negative sizes are passed on and mirror the form.
            if (width == 0)
            {
                throw new ArgumentOutOfRangeException("width", "Form XObject width cannot be zero");
            }

            if (height == 0)
            {
                throw new ArgumentOutOfRangeException("height", "Form XObject height cannot be zero");
            }

            var drawing = formXObject as PDFSvgDrawing;
            if (drawing != null)
            {
                // An SVG drawing is turned into content on first use only.
                if (!drawing.SvgDrawn)
                {
                    drawing.RenderSvgDrawing();
                }
            }

            string formName = this.graphicsContainer.ViewContext(formXObject.ContentStreamContainer);


            // Flip the image if needed
            int deltaY = (flipDirection & PDFFlipDirection.VerticalFlip) == PDFFlipDirection.VerticalFlip ? -1 : 1;
            int deltaX = (flipDirection & PDFFlipDirection.HorizontalFlip) == PDFFlipDirection.HorizontalFlip ? -1 : 1;

            var isStructureElementOpened = false;
            // As with images, the form's structure element opens only when it has no children yet.
            if (formXObject.StructureElement != null)
            {
                if (formXObject.StructureElement.Children == null)
                {
                    this.BeginStructureElement(formXObject.StructureElement);
                    isStructureElementOpened = true;
                }
            }

            // Scale is target size over the form's own size: a 200 wide form drawn 100 wide gets
            // 0.5. Page content forms are flagged for separate handling.
            this.contentStream.InternalStream.AllocateBuilder(formName, x, y, width, height, rotation, width / formXObject.Width, height / formXObject.Height, deltaY, deltaX, formXObject is PDFPageContent);

            if (isStructureElementOpened)
            {
                this.EndStructureElement();
            }
        }

        public void BeginMarkedContent(string tag)
        {
            this.contentStream.InternalStream.QuoteContext(tag);
        }

        public void BeginMarkedContent(string tag, PDFCosDictionary inlineDictionary)
        {
            this.contentStream.InternalStream.QuoteContext(tag, inlineDictionary);
        }

        /// <summary>
        /// Artifact marked content with Type Layout keeps decorative content out of the reading
        /// order.
        /// </summary>
        public void BeginArtifactMarkedContent()
        {
            var inlineDictionary = new PDFCosDictionary();
            inlineDictionary[PDFNames.Type] = PDFNames.Layout;

            this.BeginMarkedContent("/Artifact", inlineDictionary);
        }

        /// <summary>
        /// Ends the innermost marked content sequence; every begin needs exactly one end.
        /// </summary>
        public void EndMarkedContent()
        {
            this.contentStream.InternalStream.LoadNetwork();
        }

        /// <summary>
        /// Begins a structure element
        /// </summary>
        /// <param name="structureElement">A <see cref="PDFStructureElement"/></param>
        /// <example>
        /// The sample code can be used to tag drawn content with structure elements:
        /// <code>
        ///// Begin the structure element
        /// canvas.BeginStructureElement(this.legendElement);
        ///
        /// canvas.DrawString("Z:", this.font, this.brush, 38.43, 0.0);
        ///
        /// // Begin a nested structure element
        /// canvas.BeginStructureElement(this.stIndexElement);
        /// canvas.DrawString("Z index", this.font, this.brush, 84.80, 0.0);
        /// canvas.EndStructureElement(); // close the last inner structure element
        ///
        /// canvas.DrawString("value", this.font, this.brush, 35.10, -17.0);
        ///
        /// canvas.EndStructureElement();  // close the legendElement structure element
        /// </code>        
        /// </example>
        public void BeginStructureElement(PDFStructureElement structureElement)
        {
            if (structureElement == null)
            {
                throw new ArgumentNullException("structureElement cannot be null.");
            }

            if (string.IsNullOrEmpty(structureElement.Type))
            {
                throw new ArgumentException("PDFStructureElement.Type property must be set before calling this method.");
            }

            // Content on the element's own page gets an MCID child; content drawn on another
            // container gets a reference that names the page.
            if (structureElement.Page == null || structureElement.Page == graphicsContainer)
            {
                structureElement.Page = this.graphicsContainer as PDFPage;
                structureElement.AppendChild(new PDFMarkedContentSequenceIdentifier(this.mcidCount));
            }
            else
            {
                var reference = new PDFMarkedContentReference();
                reference.Page = this.graphicsContainer as PDFPage;
                reference.Identifier = this.mcidCount;
                structureElement.AppendChild(reference);
            }

            var properties = new PDFCosDictionary();
            properties[PDFNames.MCID] = new PDFCosNumber(this.mcidCount);
            // The MCID in the properties ties this sequence to the structure element.
            this.BeginMarkedContent("/" + structureElement.Type, properties);

            // The container keeps the MCID to element mapping used for its parent tree.
            this.graphicsContainer.MapMarkedContentIdentifierToStructureElement(this.mcidCount, structureElement);

            this.mcidCount++;
        }

        public PDFMarkedContentSequenceIdentifier BeginStructureElement(string structureElementType, PDFCosDictionary properties)
        {
            if (string.IsNullOrEmpty(structureElementType))
            {
                throw new ArgumentNullException("structureElementType cannot be null.");
            }

            if (properties == null)
            {
                properties = new PDFCosDictionary();
            }

            // An MCID already in the properties is used as given and the counter is untouched;
            // otherwise the next one is taken.
            int mcid = properties.RegisterWindow(PDFNames.MCID, -1);
            if (mcid == -1)
            {
                mcid = this.mcidCount++;
                properties[PDFNames.MCID] = new PDFCosNumber(mcid);
            }

            // A missing leading slash is added so the tag is written as a name.
            if (!structureElementType.StartsWith("/"))
            {
                structureElementType = "/" + structureElementType;
            }

            this.BeginMarkedContent(structureElementType, properties);
            return new PDFMarkedContentSequenceIdentifier(mcid);
        }

        /// <summary>
        /// Ends the last structure element
        /// </summary>
        public void EndStructureElement()
        {
            this.EndMarkedContent();
        }

        /// <summary>
        /// Draws a text
        /// </summary>
        /// <param name="text">Text to draw</param>
        /// <param name="font">font to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="x">x-coordinate of the left baseline of the text</param>
        /// <param name="y">y-coordinate of the left baseline of the text</param>
        [Obsolete("Use DrawString instead")]
        public void DrawText(string text, PDFFont font, PDFBrush brush, double x, double y)
        {
            this.DrawText(text, font, null, brush, x, y);
        }

        /// <summary>
        /// Draws a text
        /// </summary>
        /// <param name="text">Text to draw</param>
        /// <param name="font">font to be used for drawing</param>
        /// <param name="pen">pen to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="x">x-coordinate of the left baseline of the text</param>
        /// <param name="y">y-coordinate of the left baseline of the text</param>
        [Obsolete("Use DrawString instead")]
        public void DrawText(string text, PDFFont font, PDFPen pen, PDFBrush brush, double x, double y)
        {
            this.DrawText(text, font, pen, brush, x, y, 0);
        }

        /// <summary>
        /// Draws a text
        /// </summary>
        /// <param name="text">Text to draw</param>
        /// <param name="font">font to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="x">x-coordinate of the left baseline of the text</param>
        /// <param name="y">y-coordinate of the left baseline of the text</param>
        /// <param name="orientation">orientation of the text in degree</param>
        [Obsolete("Use DrawString instead")]
        public void DrawText(string text, PDFFont font, PDFBrush brush, double x, double y, double orientation)
        {
            this.DrawText(text, font, null, brush, x, y, orientation, PDFTextAlign.TopLeft);
        }

        /// <summary>
        /// Draws a text
        /// </summary>
        /// <param name="text">Text to draw</param>
        /// <param name="font">font to be used for drawing</param>
        /// <param name="pen">pen to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="x">x-coordinate of the left baseline of the text</param>
        /// <param name="y">y-coordinate of the left baseline of the text</param>
        /// <param name="orientation">orientation of the text in degree</param>
        [Obsolete("Use DrawString instead")]
        public void DrawText(string text, PDFFont font, PDFPen pen, PDFBrush brush, double x, double y, double orientation)
        {
            this.DrawText(text, font, pen, brush, x, y, orientation, PDFTextAlign.TopLeft);
        }

        /// <summary>
        /// Draws a text
        /// </summary>
        /// <param name="text">Text to draw</param>
        /// <param name="font">font to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="x">x-coordinate of the left baseline of the text</param>
        /// <param name="y">y-coordinate of the left baseline of the text</param>
        /// <param name="orientation">orientation of the text in degree</param>
        /// <param name="align">alignment of text relative to coordinate reference x and y</param>
        [Obsolete("Use DrawString instead")]
        public void DrawText(string text, PDFFont font, PDFBrush brush, double x, double y, double orientation, PDFTextAlign align)
        {
            this.DrawText(text, font, null, brush, x, y, orientation, align);
        }

        /// <summary>
        /// Draws a text
        /// </summary>
        /// <param name="text">Text to draw</param>
        /// <param name="font">font to be used for drawing</param>
        /// <param name="pen">pen to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="x">x-coordinate of the left baseline of the text</param>
        /// <param name="y">y-coordinate of the left baseline of the text</param>
        /// <param name="orientation">orientation of the text in degree</param>
        /// <param name="align">alignment of text relative to coordinate reference x and y</param>
        [Obsolete("Use DrawString instead")]
        public void DrawText(string text, PDFFont font, PDFPen pen, PDFBrush brush, double x, double y, double orientation, PDFTextAlign align)
        {
            var verticalAlign = PDFStringVerticalAlign.Top;
            var horizontalAlign = PDFStringHorizontalAlign.Left;

            // Maps the single text align value onto separate horizontal and vertical aligns.
            FormResolver.GenerateContext(align, out horizontalAlign, out verticalAlign);

            var layoutOptions = new PDFStringLayoutOptions();
            layoutOptions.X = x;
            layoutOptions.Y = y;
            layoutOptions.HorizontalAlign = horizontalAlign;
            layoutOptions.VerticalAlign = verticalAlign;
            layoutOptions.Rotation = orientation;

            var options = new PDFStringAppearanceOptions();
            options.Font = font;
            options.Pen = pen;
            options.Brush = brush;

            this.DrawString(text, options, layoutOptions);
        }

        /// <summary>
        /// Draws a text inside a bounding box
        /// </summary>
        /// <param name="text">Text to draw</param>
        /// <param name="font">font to be used for drawing</param>
        /// <param name="pen">pen to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="left">the x-coordinate of the left edge of the bounding rectangle</param>
        /// <param name="top">the y-coordinate of the top of the bounding rectangle</param>
        /// <param name="width">the width of the bounding rectangle</param>
        /// <param name="height">The minimum height of the bounding rectangle</param>
        [Obsolete("Use DrawString instead")]
        public void DrawTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, double left, double top, double width, double height)
        {
            this.DrawTextBox(text, font, pen, brush, left, top, width, height, 0);
        }

        /// <summary>
        /// Draws a text inside a bounding box
        /// </summary>
        /// <param name="text">Text to draw</param>
        /// <param name="font">font to be used for drawing</param>
        /// <param name="pen">pen to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="left">the x-coordinate of the left edge of the bounding rectangle</param>
        /// <param name="top">the y-coordinate of the top of the bounding rectangle</param>
        /// <param name="width">the width of the bounding rectangle</param>
        /// <param name="height">The minimum height of the bounding rectangle</param>
        /// <param name="orientation">The Rotation angle of the text</param>
        [Obsolete("Use DrawString instead")]
        public void DrawTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, double left, double top, double width, double height, double orientation)
        {
            this.DrawTextBox(text, font, pen, brush, left, top, width, height, orientation, PDFTextAlign.TopLeft);
        }

        /// <summary>
        /// Draws a text inside a bounding box
        /// </summary>
        /// <param name="text">Text to draw</param>
        /// <param name="font">font to be used for drawing</param>
        /// <param name="pen">pen to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="left">the x-coordinate of the left edge of the bounding rectangle</param>
        /// <param name="top">the y-coordinate of the top of the bounding rectangle</param>
        /// <param name="width">the width of the bounding rectangle</param>
        /// <param name="height">The minimum height of the bounding rectangle</param>
        /// <param name="orientation">The Rotation angle of the rectangle</param>
        /// <param name="align">alignment of text relative to coordinate reference x and y</param>
        [Obsolete("Use DrawString instead")]
        public void DrawTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, double left, double top, double width, double height, double orientation, PDFTextAlign align)
        {
            var verticalAlign = PDFStringVerticalAlign.Top;
            var horizontalAlign = PDFStringHorizontalAlign.Left;

            FormResolver.GenerateContext(align, out horizontalAlign, out verticalAlign);

            var layoutOptions = new PDFStringLayoutOptions();
            layoutOptions.X = left;
            layoutOptions.Y = top;
            layoutOptions.HorizontalAlign = horizontalAlign;
            layoutOptions.VerticalAlign = verticalAlign;
            layoutOptions.Rotation = orientation;
            this.DrawTextBox(text, font, pen, brush, left, top, width, height, layoutOptions);
        }

        /// <summary>
        /// Draws a text inside a bounding box
        /// </summary>
        /// <param name="text">Text to draw</param>
        /// <param name="font">font to be used for drawing</param>
        /// <param name="pen">pen to be used for drawing</param>
        /// <param name="brush">brush to be used for drawing</param>
        /// <param name="left">the x-coordinate of the left edge of the bounding rectangle</param>
        /// <param name="top">the y-coordinate of the top of the bounding rectangle</param>
        /// <param name="width">the width of the bounding rectangle</param>
        /// <param name="height">The minimum height of the bounding rectangle</param>
        /// <param name="textFormatOptions">other format options</param>
        [Obsolete("Use DrawString instead")]
        public void DrawTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, double left, double top, double width, double height, PDFStringLayoutOptions textFormatOptions)
        {
            if (textFormatOptions == null)
            {
                throw new ArgumentNullException("textFormatOptions");
            }

            // Copies the given options so setting the box does not change the caller's object.
            var layoutOptions = new PDFStringLayoutOptions(textFormatOptions);
            layoutOptions.X = left;
            layoutOptions.Y = top;
            layoutOptions.Width = width;
            layoutOptions.Height = height;

            var options = new PDFStringAppearanceOptions();
            options.Font = font;
            options.Pen = pen;
            options.Brush = brush;

            this.DrawString(text, options, layoutOptions);
        }
    }
}
