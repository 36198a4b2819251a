using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using PdfViewer.Rendering;

namespace PdfViewer.Utils
{
	/// <summary>
	/// One little class for all common purposes.
	/// </summary>
	internal class GeometryHelper
	{
		/// <summary>
		/// Get the angle to OX axis of the start point
		/// </summary>
		internal static double GetRotationAngle(Matrix matrix)
		{
			double angle = 0.0;
			PointF[] points = new PointF[1] { new PointF(10, 0) };
			matrix.TransformPoints(points);

			// Subtracting the offset cancels translation, so only the linear part picks the
			// quadrant. The result lies in [0, 2π) and stays 0 when the point maps onto the
			// offset.
			if (points[0].X >= matrix.OffsetX && points[0].Y > matrix.OffsetY)
			{
				angle = Math.Atan((points[0].Y - matrix.OffsetY) / (points[0].X - matrix.OffsetX));
			}

			if (points[0].X < matrix.OffsetX && points[0].Y >= matrix.OffsetY)
			{
				if (points[0].Y > matrix.OffsetY)
				{
					angle = Math.PI / 2.0 + Math.Atan((matrix.OffsetX - points[0].X) / (points[0].Y - matrix.OffsetY));
				}
				else
				{
					angle = Math.PI;
				}
			}

			if (points[0].X < matrix.OffsetX && points[0].Y < matrix.OffsetY)
			{
				angle = Math.PI + Math.Atan((matrix.OffsetY - points[0].Y) / (matrix.OffsetX - points[0].X));
			}

			if (points[0].X >= matrix.OffsetX && points[0].Y < matrix.OffsetY)
			{
				angle = Math.PI * 1.5 + Math.Atan((points[0].X - matrix.OffsetX) / (matrix.OffsetY - points[0].Y));
			}

			return angle;
		}

		internal static ZoomInfo GetZoom(Matrix matrix)
		{
			PointF[] rotatedVectors = new PointF[1] { new PointF(1, 1) };
			PointF[] transformedVectors = new PointF[1] { new PointF(1, 1) };

			double angle = (GetRotationAngle(matrix) * 180 / Math.PI);

			Matrix rotation = new Matrix();
			rotation.Rotate((float)angle);
			rotation.TransformVectors(rotatedVectors);
			rotation.Dispose();
			matrix.TransformVectors(transformedVectors);

			ZoomInfo zoom = new ZoomInfo(1, 1);
			// Each zoom is the length of the image of a unit axis vector, which rotation does not
			// change. A pure 2x scale gives angle 0 and zoom (2,2).
			float[] elements = matrix.Elements;
			zoom.X = (float)Math.Sqrt(elements[0] * elements[0] + elements[1] * elements[1]);
			zoom.Y = (float)Math.Sqrt(elements[2] * elements[2] + elements[3] * elements[3]);

			return zoom;
		}

        /// <summary>
        /// Rotation. http://ru.wikipedia.org/wiki/%D0%9F%D0%BE%D0%B2%D0%BE%D1%80%D0%BE%D1%82
        /// </summary>
		internal static void RotatePoint(double ax, double ay, double bx, double by, double angle, out double cx, out double cy)
		{
			cx = bx;
			cy = by;
			double distance = Math.Sqrt((bx - ax) * (bx - ax) + (by - ay) * (by - ay));
			// Y is negated for a Y-down screen. With a=(0,0), b=(1,0) and angle 90 degrees, c is
			// (0,-1).
			double degrees = Math.Atan2(ay - by, bx - ax) * 180 / Math.PI;
			degrees += angle;

			cx = ax + distance * Math.Cos(degrees * Math.PI / 180.0);

			cy = ay - distance * Math.Sin(degrees * Math.PI / 180.0);
		}
	}
}
