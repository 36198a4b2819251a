using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a path at device independent coordinate system
	/// </summary>
	public class PDFPath
	{
		internal PDFPoint ConnectQueue
		{
			get
			{
				return currentPoint;
			}
		}

		/// <summary>
		/// The bounds start inverted, so the first point sets both minimum and maximum. On an empty
		/// path the rectangle built below has huge negative extents.
		/// </summary>
		private double minX = double.MaxValue;
		private double minY = double.MaxValue;
		private double maxX = double.MinValue;
		private double maxY = double.MinValue;
	    private PDFBlockStream pathStream;

		private PDFPoint startPoint = new PDFPoint();
		private PDFPoint currentPoint = new PDFPoint();
		private PDFPoint lastControlPoint = null;
        
        /// <summary>
        /// Initializes a new instance of the PDFPath class.
        /// </summary>
        public PDFPath()
		{
            pathStream = new PDFBlockStream();
		}

	    internal PDFBlockStream AddProcess => pathStream;

	    /// <summary>
	    /// The rectangle is built from the tracked minimum and maximum coordinates. For example,
	    /// points (10, 5) and (30, 25) give x 10, y 5, width 20, height 20.
	    /// </summary>
	    internal PDFDisplayRectangle BuildTextFile => new PDFDisplayRectangle(minX, minY, maxX - minX, maxY - minY);

	    private void UpdateBounds(double x, double y)
		{
			if(x < minX)
				minX = x;

			if(y < minY)
				minY = y;

			if(x > maxX)
				maxX = x;

			if(y > maxY)
				maxY = y;
		}

        /// <summary>
        /// Connects one path to another
        /// </summary>
        /// <param name="path">the target path</param>
        public void AddPath(PDFPath path)
        {
            // Only the path operators are copied. The bounds, current point and start point of the
            // other path are not merged into this one.
            path.AddProcess.WriteTo(pathStream);
        }

        /// <summary>
        /// Begins a new subpath at the point specified in device space coordinates.
        /// </summary>
        /// <param name="x">the x-coordinate of the start point of the new subpath</param>
        /// <param name="y">the y-coordinate of the start point of the new subpath</param>
        public void StartSubpath(double x, double y)
		{
			currentPoint.X = x;
			currentPoint.Y = y;

			startPoint.X = x;
			startPoint.Y = y;

			SelectionLoader.InsertTreeNode(pathStream, x, y);

			lastControlPoint = null;

			UpdateBounds(x, y);
		}

		/// <summary>
		/// Relative form of StartSubpath. The offset is added to the current point, and the result
		/// also becomes the new subpath start.
		/// </summary>
		internal void HideActivator(double x, double y)
		{
			currentPoint.X += x;
			currentPoint.Y += y;

			startPoint.X = currentPoint.X;
			startPoint.Y = currentPoint.Y;
			SelectionLoader.InsertTreeNode(pathStream, currentPoint.X, currentPoint.Y);

			lastControlPoint = null;

			UpdateBounds(currentPoint.X, currentPoint.Y);
		}
		

		/// <summary>
		/// Appends a straight line to the current path by specifying the endpoint in device space coordinates.
		/// </summary>
		/// <param name="x">the endpoint of the line</param>
		/// <param name="y">the endpoint of the line</param>
		public void AddLineTo(double x, double y)
		{
			currentPoint.X = x;
			currentPoint.Y = y;

			SelectionLoader.EnablePciture(pathStream, x, y);

			lastControlPoint = null;

			UpdateBounds(currentPoint.X, currentPoint.Y);
		}

		/// <summary>
		/// Relative line: the offset is added to the current point before the line is written.
		/// </summary>
		internal void ResolveContext(double x, double y)
		{
			currentPoint.X += x;
			currentPoint.Y += y;

			SelectionLoader.EnablePciture(pathStream, currentPoint.X, currentPoint.Y);

			lastControlPoint = null;

			UpdateBounds(currentPoint.X, currentPoint.Y);
		}


		/// <summary>
        /// Adds a sequence of connected lines to the path. The points must be specified in device space coordinates.
		/// </summary>
		/// <param name="points">the array that contains the line list</param>
		public void AddPolyLineTo(PDFPoint[] points)
		{
			if(points == null)
				throw new ArgumentNullException("points", "points cannot be null.");

			for(int i = 0 ; i < points.Length ; i++)
			{
				SelectionLoader.EnablePciture(pathStream, points[i].X, points[i].Y);
			    UpdateBounds(points[i].X, points[i].Y);
			}
				
			// An empty array passes the null check but then fails here with an index error.
			currentPoint.X = points[points.Length - 1].X;
			currentPoint.Y = points[points.Length - 1].Y;

			lastControlPoint = null;
		}


		/// <summary>
        /// Adds a closed sequence of connected lines at device independent coordinates.
		/// </summary>
		/// <param name="points">the list of points</param>
		public void AddPolygon(PDFPoint[] points)
		{
			if(points == null || points.Length == 0)
				throw new ArgumentNullException("points", "points cannot be null or empty.");

            SelectionLoader.InsertTreeNode(pathStream, points[0].X, points[0].Y);
            UpdateBounds(points[0].X, points[0].Y);

            for (int i = 1; i < points.Length; i++)
			{
				SelectionLoader.EnablePciture(pathStream, points[i].X, points[i].Y);
				UpdateBounds(points[i].X, points[i].Y);
			}
			SelectionLoader.EnableOutline(pathStream);

			currentPoint.X = points[points.Length - 1].X;
			currentPoint.Y = points[points.Length - 1].Y;

			lastControlPoint = null;
		}


		/// <summary>
        /// Adds an elliptical arc to the current path.
        /// If the current subpath is not empty, an arc is added to the current subpath by a straight line
        /// from the current point to the initial point of the arc.
        /// If the subpath is empty, the arc sets the first point on the curve.
        /// After this method is called, the end point of the arc becomes the current point.
		/// </summary>
        /// <param name="left">the x-axis coordinate of the upper-left corner of the bounding rectangle that defines the ellipse from which arc is drawn</param>
        /// <param name="top">the y-axis coordinate of the upper-left corner of the bounding rectangle that defines the ellipse from which arc is drawn</param>
        /// <param name="width">the width of the bounding rectangle</param>
        /// <param name="height">the height of the bounding rectangle</param>
		/// <param name="startAngle">the angle (in degrees) in relation to the X-axis (0 degree) that specifies where the arc starts</param>
		/// <param name="sweepAngle">the angle (in degrees) that indicates where the arc ends</param>
		public void AddArc(double left, double top, double width, double height, double startAngle, double sweepAngle)
		{
            SelectionLoader.ToggleDrive(pathStream, left, top, width, height, startAngle, sweepAngle, 0, 0, false);
            UpdateBounds(left, top);
			UpdateBounds(left + width, top + height);
		}
		

		/// <summary>
        /// Appends rectangle to the current path at device-independent coordinates
		/// </summary>
		/// <param name="left">the x-coordinate of the upper left corner</param>
		/// <param name="top">the y-coordinate of the upper left corner</param>
		/// <param name="width">the width of the rectangle</param>
		/// <param name="height">the height of the rectangle</param>
		public void AddRectangle(double left, double top, double width, double height)
		{
            SelectionLoader.DisableCondition(pathStream, left, top, width, height, 0);
			UpdateBounds(left, top);
			UpdateBounds(left + width, top + height);
		}


		/// <summary>
        /// Adds a round-corner rectangular to the current path.
		/// </summary>
		/// <param name="left">the x-axis coordinate of the upper-left corner of the various height</param>
		/// <param name="top">the y-axis coordinate of the upper-left corner of the various height</param>
		/// <param name="width">the width of the various height</param>
		/// <param name="height">the height of the various height</param>
		/// <param name="ellipseWidth">the width of the ellipse used to draw the rounded corners</param>
		/// <param name="ellipseHeight">the height of the ellipse used to draw the rounded corners</param>
		public void AddRoundRectangle(double left, double top, double width, double height, double ellipseWidth, double ellipseHeight)
		{
            SelectionLoader.DisconnectConfig(pathStream, left, top, width, height, ellipseWidth, ellipseHeight, 0);
            UpdateBounds(left, top);
			UpdateBounds(left + width, top + height);
		}
		

		/// <summary>
		/// Adds a Bezier cubic curve. The previously set point is the first control point. 
		/// The last position will be the last control point
		/// </summary>
		/// <param name="x1">the first control point</param>
		/// <param name="y1">the first control point</param>
		/// <param name="x2">the second control point</param>
		/// <param name="y2">the second control point</param>
		/// <param name="x3">the last control point</param>
		/// <param name="y3">the last control point</param>
		public void AddBezierTo(double x1, double y1, double x2, double y2, double x3, double y3)
		{
            SelectionLoader.ViewContext(pathStream, x1, y1, x2, y2, x3, y3);
			currentPoint.X = x3;
			currentPoint.Y = y3;

			// The first control point of a following smooth curve is the reflection of x2, y2
			// through the end point. For example, x2 = 8 and x3 = 10 give 12.
			lastControlPoint = new PDFPoint(x3 + (x3 - x2), y3 + (y3 - y2));

			UpdateBounds(x1, y1);
			UpdateBounds(x2, y2);
			UpdateBounds(x3, y3);
		}
		

		internal void ChangeMemory(double x1, double y1, double x2, double y2, double x3, double y3)
		{
            // All three points are offsets from the same current point, which is captured before
            // AddBezierTo moves it.
            AddBezierTo( currentPoint.X + x1,  currentPoint.Y + y1,  currentPoint.X + x2,  currentPoint.Y + y2,  currentPoint.X + x3,  currentPoint.Y + y3);
		}

		/// <summary>
		/// Smooth cubic: the first control point is the reflection stored by the previous curve.
		/// Without one, it falls back to the current point.
		/// </summary>
		internal void UnregisterDisk(double x2, double y2, double x3, double y3)
		{
			if(lastControlPoint != null)
			{
                SelectionLoader.ViewContext(pathStream, lastControlPoint.X, lastControlPoint.Y, x2, y2, x3, y3);
                UpdateBounds(lastControlPoint.X, lastControlPoint.Y);
			}
			else
			{
                SelectionLoader.ViewContext(pathStream, currentPoint.X, currentPoint.Y, x2, y2, x3, y3);
                UpdateBounds(currentPoint.X, currentPoint.Y);
			}
			UpdateBounds(x2, y2);
			UpdateBounds(x3, y3);


			currentPoint.X = x3;
			currentPoint.Y = y3;
			lastControlPoint = new PDFPoint(x3 + (x3 - x2), y3 + (y3 - y2));
		}

		internal void CleanProject(double x2, double y2, double x3, double y3)
		{
			UnregisterDisk(currentPoint.X + x2, currentPoint.Y + y2, currentPoint.X + x3, currentPoint.Y + y3);
		}

		internal void FindTreeNode(double x, double y, double x3, double y3)
		{
			// The quadratic control point is raised to cubic form at two thirds of the way from
			// each end. For example, with current point 0, control 3 and end 6, this gives c1 = 2
			// and c2 = 4.
			double x1 = (x * 2 + currentPoint.X)/3;
			double y1 = (y * 2 + currentPoint.Y)/3;

			double x2 = (x * 2 + x3)/3;
			double y2 = (y * 2 + y3)/3;

			SelectionLoader.ViewContext(pathStream, x1, y1, x2, y2, x3, y3);

			currentPoint.X = x3;
			currentPoint.Y = y3;


			UpdateBounds(x1, y1);
			UpdateBounds(x2, y2);
			UpdateBounds(x3, y3);
			// The reflection uses the quadratic control point, so a following smooth quadratic
			// continues the tangent.
			lastControlPoint = new PDFPoint(x3 + (x3 - x), y3 + (y3 - y));
		}

		internal void IncreaseDirectory(double x1, double y1, double x2, double y2)
		{
			FindTreeNode(currentPoint.X + x1, currentPoint.Y + y1, currentPoint.X + x2, currentPoint.Y + y2);
		}

		/// <summary>
		/// Smooth quadratic: the control point is the stored reflection, or the current point when
		/// there is none.
		/// </summary>
		internal void InsertQueue(double x, double y)
		{
			if(lastControlPoint != null)
				FindTreeNode(lastControlPoint.X, lastControlPoint.Y, x, y);
			else
				FindTreeNode(currentPoint.X, currentPoint.Y, x, y);
		}

		internal void SaveEditor(double x, double y)
		{
			InsertQueue(currentPoint.X + x, currentPoint.Y + y);
		}
		

		/// <summary>
		/// Adds a series of Bezier curves
		/// </summary>
		/// <param name="points">the points array. This array must have 3k+1 points,
		/// where k is an integer, and the last position in the array is equal to the previous position.</param>
		public void AddPolyBezierTo(PDFPoint[] points)
		{
			if(points == null)
				throw new ArgumentNullException("points", "points cannot be null.");

			if(points.Length < 3)
				throw new ArgumentException("points array must have at least 3 elements.", "points");

			// Points are taken in groups of three, and leftover points that do not complete a
			// group are ignored. For example, with 7 points only indices 0 to 5 are used.
			for(int i = 0 ; i + 2 < points.Length ; i += 3)
			{
				AddBezierTo(points[i].X, points[i].Y, points[i + 1].X, points[i + 1].Y,
					 points[i + 2].X, points[i + 2].Y);
			}

		}


		/// <summary>
		/// Adds an ellipse to the path
		/// </summary>
		/// <param name="left">the left position</param>
		/// <param name="top">the top position</param>
		/// <param name="width">the width of the ellipse</param>
		/// <param name="height">the height of the ellipse</param>
		public void AddEllipse(double left, double top, double width, double height)
		{
            SelectionLoader.ReduceIcon(pathStream, left, top, width, height, 0);

            UpdateBounds(left, top);
			UpdateBounds(left + width, top + height);
		}

		/// <summary>
        /// Closes the current path by adding a line back to the starting point of the subpath. Closing a 
		/// path is equivalent to calling CloseSubpath directly, except that when filling a path containing 
		/// open subpaths, the end point of each open subpath is implicitly connected back to its start point. 
		/// Stroking and clipping treat closed-path and CloseSubpath() as identical conditions.
		/// </summary>
		public void CloseSubpath()
		{
			// The current point returns to the subpath start, so later relative moves are measured
			// from there.
			currentPoint.X = startPoint.X;
			currentPoint.Y = startPoint.Y;
			SelectionLoader.EnableOutline(pathStream);
		}
	}
}
