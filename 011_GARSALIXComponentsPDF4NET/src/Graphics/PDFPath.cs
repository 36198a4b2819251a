using System;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a path that can be filled or stroked by PDFCanvas class.
    /// </summary>
    /// <seealso cref="PDFCanvas"></seealso>
    public class PDFPath
    {
        /// <summary>
        /// The bounds start inverted so the first point passed to UpdateBounds sets every edge; on
        /// an empty path Bounds has a negative width and height.
        /// </summary>
        double left = Double.MaxValue;
        double top = Double.MaxValue;
        double right = Double.MinValue;
        double bottom = Double.MinValue;
        Core.PDFBlockStream pathData = new Core.PDFBlockStream();
        PDFPoint lastPoint = new PDFPoint();
        PDFPoint lastActualPoint = new PDFPoint();
        /// <summary>
        /// Reflected control point for a smooth curve; null means the previous segment was not a
        /// curve, so a smooth curve falls back to the current point.
        /// </summary>
        PDFPoint nextBezierPoint1 = null;

        /// <summary>
        /// Initializes a new instance of the PDFPath class.
        /// </summary>
        public PDFPath()
        {
        }

        internal PDFBlockStream PathData
        {
            get
            {
                return pathData;
            }
        }

        internal PDFPoint LastPoint
        {
            get
            {
                return lastPoint;
            }
        }

        internal PDFDisplayRectangle Bounds
        {
            get
            {
                // Width and height come from the extremes, e.g. points (2,5) and (8,1) give left
                // 2, top 1, width 6, height 4.
                return new PDFDisplayRectangle(left, top, right - left, bottom - top);
            }
        }


        /// <summary>
        /// Grows the box so that it always covers every point seen, including control points, which
        /// may lie outside the drawn curve.
        /// </summary>
        void UpdateBounds(double x, double y)
        {
            if (x < this.left)
            {
                this.left = x;
            }
            
            if (y < this.top)
            {
                this.top = y;
            }
            
            if (x > this.right)
            {
                this.right = x;
            }

            if (y > this.bottom)
            {
                this.bottom = y;
            }
        }



        /// <summary>
        /// Appends the geometric outline of another PDFPath object to the current PDFPath object. 
        /// </summary>
        /// <param name="path">
        /// Another PDFPath object to add to the current path. 
        ///</param>
        public void AddPath(PDFPath path)
        {
            // Only the path data is copied; this path's bounds and current point stay as they
            // were.
            path.PathData.WriteTo(this.pathData);
        }


        /// <summary>
        /// Begins a new figure without closing the current figure.
        /// </summary>
        /// <param name="x">The x-coordinate of the start of a new figure.</param>
        /// <param name="y">The y-coordinate of the start of a new figure.</param>
        public void StartSubpath(double x, double y)
        {
            // The subpath start is kept in lastActualPoint so that CloseSubpath can return the
            // current point to it.
            this.lastPoint.X = x;
            this.lastPoint.Y = y;
            this.lastActualPoint.X = x;
            this.lastActualPoint.Y = y;

            PageHelper.RemoveWindow(pathData, x, y);
            // A new figure breaks curve continuity, so no reflected control point carries over.
            this.nextBezierPoint1 = null;

            UpdateBounds(x, y);
        }

        /// <summary>
        /// Offsets are relative to the current point, e.g. a current point of (10,10) with (5,-2)
        /// moves to (15,8), which also becomes the new subpath start.
        /// </summary>
        internal void MoveToRelative(double dx, double dy)
        {
            this.lastPoint.X += dx;
            this.lastPoint.Y += dy;
            this.lastActualPoint.X = this.lastPoint.X;
            this.lastActualPoint.Y = this.lastPoint.Y;

            PageHelper.RemoveWindow(pathData, this.lastPoint.X, this.lastPoint.Y);
            this.nextBezierPoint1 = null;

            UpdateBounds(this.lastPoint.X, this.lastPoint.Y);
        }

        /// <summary>
        /// Appends a line segment from the current point to the specified point. 
        /// </summary>
        /// <param name="x">The x-coordinate of the end point of the line segment.</param>
        /// <param name="y">The y-coordinate of the end point of the line segment.</param>
        public void AddLineTo(double x, double y)
        {
            this.lastPoint.X = x;
            this.lastPoint.Y = y;

            PageHelper.SaveDirectory(pathData, x, y);
            this.nextBezierPoint1 = null;

            UpdateBounds(this.lastPoint.X, this.lastPoint.Y);
        }

        internal void AddLineToRelative(double dx, double dy)
        {
            this.lastPoint.X += dx;
            this.lastPoint.Y += dy;

            PageHelper.SaveDirectory(pathData, this.lastPoint.X, this.lastPoint.Y);
            this.nextBezierPoint1 = null;

            UpdateBounds(this.lastPoint.X, this.lastPoint.Y);
        }

        /// <summary>
        /// Appends a series of connected line segments to the end of PDFPath. 
        /// </summary>
        /// <param name="points">
        /// <para>An array that specifies the points to append to path.</para>
        /// </param>
        public void AddPolyLineTo(PDFPoint[] points)
        {
            if (points == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(76019),TreeNodeStack.SortEmulator(76032));                
            }
            
            // The segments begin at the current point, so every array element is an end point and
            // none starts a new figure.
            for (int i = 0; i < points.Length; i++)
            {
                PageHelper.SaveDirectory(pathData, points[i].X, points[i].Y);

                UpdateBounds(points[i].X, points[i].Y);
            }

            // An empty array passes the null check but fails here, because index -1 is out of
            // range.
            this.lastPoint.X = points[points.Length - 1].X;

            this.lastPoint.Y = points[points.Length - 1].Y;
            
            this.nextBezierPoint1 = null;
        }

        /// <summary>
        /// Appends a polygon to PDFPath. 
        /// </summary>
        /// <param name="points">
        /// <para>An array that specifies the points of the polygon to append to PDFPath.</para>
        /// <para>
        /// This version of AddPolyLine closes the subpath that appended points could initiate.
        /// </para>
        /// </param>
        public void AddPolygon(PDFPoint[] points)
        {
            // An empty array is rejected here, because points[0] must exist to begin the figure.
            if ((points == null) || (points.Length == 0))
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(76019),TreeNodeStack.SortEmulator(76077));
            }

            // The first vertex starts a new figure instead of joining the current point, and the
            // figure is closed after the loop.
            PageHelper.RemoveWindow(this.pathData, points[0].X, points[0].Y);
            UpdateBounds(points[0].X, points[0].Y);
            for (int i = 1; i < points.Length; i++)
            {
                PageHelper.SaveDirectory(pathData, points[i].X, points[i].Y);

                UpdateBounds(points[i].X, points[i].Y);
            }

            PageHelper.BatchBuildMenu(this.pathData);

            // lastActualPoint is left unchanged, so a later CloseSubpath goes back to the previous
            // subpath start and not to points[0].
            this.lastPoint.X = points[points.Length - 1].X;

            this.lastPoint.Y = points[points.Length - 1].Y;
            
            this.nextBezierPoint1 = null;
        }

        /// <summary>
        /// Appends an arc to the PDFPath object.
        /// </summary>
        /// <param name="left">The x-coordinate of the left side of the bounding rectangle that defines the ellipse from which the arc is taken.</param>
        /// <param name="top">The y-coordinate of the top of the bounding rectangle that defines the ellipse from which the arc is taken.</param>
        /// <param name="width">The width of the bounding rectangle that defines the ellipse from which the arc is taken.</param>
        /// <param name="height">The height of the bounding rectangle that defines the ellipse from which the arc is taken.</param>
        /// <param name="startAngle">The starting angle of the arc, measured in degrees clockwise from the x-axis.</param>
        /// <param name="sweepAngle">The angle between startAngle and the end of the arc.</param>
        public void AddArc(double left, double top, double width, double height, double startAngle, double sweepAngle)
        {
            // Bounds take the whole ellipse rectangle, not only the swept part, so they may be
            // larger than the arc.
            PageHelper.HidePage(pathData, left, top, width, height, startAngle, sweepAngle, 0, 0, false);

            // lastPoint is not moved by arcs, rectangles or ellipses, so relative moves that
            // follow them start from the earlier point.
            UpdateBounds(left, top);
            UpdateBounds(left + width, top + height);
        }


        /// <summary>
        /// Appends an arc to the PDFPath object.
        /// </summary>
        /// <param name="left">The x-coordinate of the left side of the bounding rectangle that defines the ellipse from which the arc is taken.</param>
        /// <param name="top">The y-coordinate of the top of the bounding rectangle that defines the ellipse from which the arc is taken.</param>
        /// <param name="width">The width of the bounding rectangle that defines the ellipse from which the arc is taken.</param>
        /// <param name="height">The height of the bounding rectangle that defines the ellipse from which the arc is taken.</param>
        /// <param name="startAngle">The starting angle of the arc, measured in degrees clockwise from the x-axis.</param>
        /// <param name="sweepAngle">The angle between startAngle and the end of the arc.</param>
        /// <param name="fromCurrentPoint">
        /// Indicates whether the arc should start from current point.  
        /// Otherwise, if the arc isn't connected a line is drawn between the current position and the first point of the arc.
        /// </param>
        public void AddArcFromCurrentPoint(double left, double top, double width, double height, double startAngle, double sweepAngle, bool fromCurrentPoint)
        {
            PageHelper.SelectMenuItem(pathData, left, top, width, height, startAngle, sweepAngle, 0, fromCurrentPoint);

            UpdateBounds(left, top);
            UpdateBounds(left + width, top + height);
        }


        /// <summary>
        ///Appends a rectangle to the PDFPath object.
        /// </summary>
        /// <param name="left">The x-coordinate of the left side of the rectangle.</param>
        /// <param name="top">The y-coordinate of the top of the rectangle.</param>
        /// <param name="width">The width of the rectangle.</param>
        /// <param name="height">The height of the rectangle.</param>
        public void AddRectangle(double left, double top, double width, double height)
        {
            PageHelper.FreeEditor(pathData, left, top, width, height, 0);

            UpdateBounds(left, top);
            UpdateBounds(left + width, top + height);
        }

        /// <summary>
        /// Appends a rounded rectangle to PDFPath.
        /// </summary>
        /// <param name="left">The x-coordinate of the left side of the rounded rectangle. </param>
        /// <param name="top">The y-coordinate of the top of the rounded rectangle.</param>
        /// <param name="width">The width of the rounded rectangle.</param>
        /// <param name="height">The height of the rounded rectangle.</param>
        /// <param name="ellipseWidth">The width of the ellipse used to create the rounded corners.</param>
        /// <param name="ellipseHeight">The height of the ellipse used to create the rounded corners.</param>
        public void AddRoundRectangle(double left, double top, double width, double height, double ellipseWidth, double ellipseHeight)
        {
            PageHelper.ConnectStub(pathData, left, top, width, height, ellipseWidth, ellipseHeight, 0);

            UpdateBounds(left, top);
            UpdateBounds(left + width, top + height);
        }

        /// <summary>
        /// Appends a cubic Bézier curve from the current point to (x3, y3) using (x1, y1) and (x2, y2) as the control points.
        /// </summary>
        /// <param name="x1">The x-coordinate of the first control point for the Bézier curve.  </param>
        /// <param name="y1">The y-coordinate of the first control point for the Bézier curve.  </param>
        /// <param name="x2">The x-coordinate of the second control point for the Bézier curve.  </param>
        /// <param name="y2">The y-coordinate of the second control point for the Bézier curve.  </param>
        /// <param name="x3">The x-coordinate of the end point of the Bézier curve.  </param>
        /// <param name="y3">The y-coordinate of the end point of the Bézier curve.  </param>
        public void AddBezierTo(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            PageHelper.TestBookmark(pathData, x1, y1, x2, y2, x3, y3);

            this.lastPoint.X = x3;

            this.lastPoint.Y = y3;


            // The second control point is mirrored through the end point, e.g. end (10,10) with
            // control (8,6) gives (12,14) for the next smooth curve.
            this.nextBezierPoint1 = new PDFPoint(x3 + (x3 - x2), y3 + (y3 - y2));

            UpdateBounds(x1, y1);
            UpdateBounds(x2, y2);
            UpdateBounds(x3, y3);
        }

        internal void AddBezierToRelative(double p1x, double p1y, double p2x, double p2y, double p3x, double p3y)
        {
            // All three points are taken relative to the same starting point, not chained from one
            // to the next.
            AddBezierTo(this.lastPoint.X + p1x, this.lastPoint.Y + p1y, this.lastPoint.X + p2x, this.lastPoint.Y + p2y, this.lastPoint.X + p3x, this.lastPoint.Y + p3y);
        }

        /// <summary>
        /// The first control point is inferred: the reflection of the previous curve, or else the
        /// current point itself.
        /// </summary>
        internal void AddSmoothBezierTo(double p2x, double p2y, double p3x, double p3y)
        {
            if (this.nextBezierPoint1 != null)
            {
                PageHelper.TestBookmark(pathData, this.nextBezierPoint1.X, this.nextBezierPoint1.Y, p2x, p2y, p3x, p3y);
                UpdateBounds(this.nextBezierPoint1.X, this.nextBezierPoint1.Y);
            }
            else
            {
                PageHelper.TestBookmark(pathData, this.lastPoint.X, this.lastPoint.Y, p2x, p2y, p3x, p3y);
                UpdateBounds(this.lastPoint.X, this.lastPoint.Y);
            }

            UpdateBounds(p2x, p2y);
            UpdateBounds(p3x, p3y);

            this.lastPoint.X = p3x;

            this.lastPoint.Y = p3y;

            this.nextBezierPoint1 = new PDFPoint(p3x + (p3x - p2x), p3y + (p3y - p2y));
        }

        internal void AddSmoothBezierToRelative(double p2x, double p2y, double p3x, double p3y)
        {
            AddSmoothBezierTo(this.lastPoint.X + p2x, this.lastPoint.Y + p2y, this.lastPoint.X + p3x, this.lastPoint.Y + p3y);
        }

        internal void AddQuadraticBezierTo(double p2x, double p2y, double p3x, double p3y)
        {
            // A quadratic curve is raised to a cubic one, e.g. start 0, control 3, end 6 gives
            // cubic controls 2 and 4.
            double p1x = (p2x * 2 + this.lastPoint.X) / 3;
            double p1y = (p2y * 2 + this.lastPoint.Y) / 3;

            double p2 = (p2x * 2 + p3x) / 3;
            double p2y1 = (p2y * 2 + p3y) / 3;                       
            
            PageHelper.TestBookmark(pathData, p1x, p1y, p2, p2y1, p3x, p3y);

            this.lastPoint.X = p3x;

            this.lastPoint.Y = p3y;

            UpdateBounds(p1x, p1y);
            UpdateBounds(p2, p2y1);
            UpdateBounds(p3x, p3y);

            // The reflection uses the quadratic control point, not the cubic one, so a following
            // smooth quadratic curve stays tangent.
            this.nextBezierPoint1 = new PDFPoint(p3x + (p3x - p2x), p3y + (p3y - p2y));
        }


        internal void AddQuadraticBezierToRelative(double p1x, double p1y, double p2x, double p2y)
        {
            AddQuadraticBezierTo(this.lastPoint.X + p1x, this.lastPoint.Y + p1y, this.lastPoint.X + p2x, this.lastPoint.Y + p2y);
        }

        internal void AddSmoothQuadraticBezierTo(double p2x, double p2y)
        {
            if (this.nextBezierPoint1 != null)
            {
                AddQuadraticBezierTo(this.nextBezierPoint1.X, this.nextBezierPoint1.Y, p2x, p2y);                
            }
            else
            {
                // With no previous curve the control point is the current point, which gives a
                // straight segment.
                AddQuadraticBezierTo(this.lastPoint.X, this.lastPoint.Y, p2x, p2y);
            }
        }

        internal void AddSmoothQuadraticBezierToRelative(double p1x, double p1y)
        {
            AddSmoothQuadraticBezierTo(this.lastPoint.X + p1x, this.lastPoint.Y + p1y);
        }


        /// <summary>
        /// Appends cubic Bézier curves to the current path. 
        /// The starting point of the first Bézier curve is the current position.
        /// Each subsequent curve uses the ending point of the previous curve as its starting point.
        /// </summary>
        /// <param name="points">An array of Bézier points.  
        /// The first Bézier curve is drawn using the current point as the starting point 
        /// and points[0] and points[1] as the control points.  
        /// The end point is points[2].     
        /// The second Bézier curve is drawn using the end point of the previous curve as its starting point 
        /// and points[3] and points[4] as its control points.  
        /// The end point is points[5].  
        /// The third Bézier curve is drawn with... and so forth.
        /// </param>
        public void AddPolyBezierTo(PDFPoint[] points)
        {
            if (points == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(76019),TreeNodeStack.SortEmulator(76032));
            }

            // At least one full curve is required; extra points that do not make up a group of
            // three throw IndexOutOfRange in the loop.
            if (points.Length < 3)
            {
                throw new ArgumentException(TreeNodeStack.SortEmulator(76019),TreeNodeStack.SortEmulator(76140));
            }

            for (int i = 0; i < points.Length; i += 3)
            {
                AddBezierTo(points[i].X, points[i].Y, points[i + 1].X, points[i + 1].Y, points[i + 2].X, points[i + 2].Y);
            }
        }

        /// <summary>
        ///Appends an ellipse to the PDFPath object.
        /// </summary>
        /// <param name="left">The x-coordinate of the upper-left corner of the bounding rectangle that defines the ellipse.</param>
        /// <param name="top">The y-coordinate of the upper-left corner of the bounding rectangle that defines the ellipse.</param>
        /// <param name="width">The width of the bounding rectangle that defines the ellipse. </param>
        /// <param name="height">The height of the bounding rectangle that defines the ellipse.</param>
        public void AddEllipse(double left, double top, double width, double height)
        {
            PageHelper.HideNetwork(pathData, left, top, width, height, 0);

            UpdateBounds(left, top);
            UpdateBounds(left + width, top + height);
        }

        /// <summary>
        /// Closes the current figure and starts a new figure.
        /// </summary>
        /// <remarks>
        /// <para>
        /// If the current figure contains a sequence of connected lines, the last point of the last line gets connected by a straight line to the first.
        /// </para>
        /// </remarks>
        public void CloseSubpath()
        {
            // The closing segment ends at the subpath start, so relative commands that follow are
            // measured from there.
            this.lastPoint.X = this.lastActualPoint.X;

            this.lastPoint.Y = this.lastActualPoint.Y;

            PageHelper.BatchBuildMenu(this.pathData);
        }
    }
}
