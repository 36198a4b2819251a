/*
 * Derives the rotation angle and per-axis scale of a pdfrender4net_symbol02.pdfrender4net_symbol03
 * matrix from sample points mapped through it, and rotates a point about a center. GetScale calls
 * GetRotationAngle: at angle zero it reads the scale from the matrix directly, otherwise it
 * compares a unit point mapped through a rotation by that angle with one mapped through the
 * matrix.
 */
using System;
using System.Drawing.Drawing2D;

namespace GARSALIX.Components.PDFRender4NET
{
	internal class TransformHelper
	{
		#region Internal Methods

		internal static double GetRotationAngle(pdfrender4net_symbol02.pdfrender4net_symbol03 matrix)
		{
			double angle = 0;

			// The mapped (10, 0) is compared with the matrix's pdfrender4net_symbol04() and
			// pdfrender4net_symbol05() to pick one of four quadrants, giving radians from 0 up to
			// 2π.
			global::pdfrender4net_symbol011.pdfrender4net_symbol01[] points = { new global::pdfrender4net_symbol011.pdfrender4net_symbol01(10, 0) };

			matrix.pdfrender4net_symbol00(points);

			if (points[0].pdfrender4net_symbol00() >= matrix.pdfrender4net_symbol04() && points[0].bqg() > matrix.pdfrender4net_symbol05())
			{
				angle = System.Math.Atan((points[0].bqg() - matrix.pdfrender4net_symbol05()) / (points[0].pdfrender4net_symbol00() - matrix.pdfrender4net_symbol04()));
			}

			if (points[0].pdfrender4net_symbol00() < matrix.pdfrender4net_symbol04() && points[0].bqg() >= matrix.pdfrender4net_symbol05())
			{
				if (points[0].bqg() > matrix.pdfrender4net_symbol05())
				{
					angle = System.Math.PI / 2 + System.Math.Atan((matrix.pdfrender4net_symbol04() - points[0].pdfrender4net_symbol00()) / (points[0].bqg() - matrix.pdfrender4net_symbol05()));
				}
				else
				{
					// Equal bqg() with a smaller pdfrender4net_symbol00() is exactly a half turn.
					angle = System.Math.PI;
				}
			}

			if (points[0].pdfrender4net_symbol00() < matrix.pdfrender4net_symbol04() && points[0].bqg() < matrix.pdfrender4net_symbol05())
			{
				angle = System.Math.PI + System.Math.Atan((matrix.pdfrender4net_symbol05() - points[0].bqg()) / (matrix.pdfrender4net_symbol04() - points[0].pdfrender4net_symbol00()));
			}

			if (points[0].pdfrender4net_symbol00() >= matrix.pdfrender4net_symbol04() && points[0].bqg() < matrix.pdfrender4net_symbol05())
			{
				angle = 3 * System.Math.PI / 2 + System.Math.Atan((points[0].pdfrender4net_symbol00() - matrix.pdfrender4net_symbol04()) / (matrix.pdfrender4net_symbol05() - points[0].bqg()));
			}

			return angle;
		}

		internal static global::pdfrender4net_symbol011.pdfrender4net_symbol01 GetScale(pdfrender4net_symbol02.pdfrender4net_symbol03 matrix)
		{
			global::pdfrender4net_symbol011.pdfrender4net_symbol01[] unitPoints = { new global::pdfrender4net_symbol011.pdfrender4net_symbol01(1, 1) };
			global::pdfrender4net_symbol011.pdfrender4net_symbol01[] scaledPoints = { new global::pdfrender4net_symbol011.pdfrender4net_symbol01(1, 1) };

			global::pdfrender4net_symbol011.pdfrender4net_symbol01 scale = new global::pdfrender4net_symbol011.pdfrender4net_symbol01(1, 1);

			// Converted to degrees for pdfrender4net_symbol06; a zero angle returns the matrix's
			// pdfrender4net_symbol00() and bqd() unchanged.
			double angle = (GetRotationAngle(matrix) * 180 / System.Math.PI);
			if (angle == 0)
			{
				scale.pdfrender4net_symbol00(matrix.pdfrender4net_symbol00());
				scale.bqg(matrix.bqd());
				return scale;
			}

			pdfrender4net_symbol02.pdfrender4net_symbol03 rotation = new pdfrender4net_symbol02.pdfrender4net_symbol03();
			rotation.pdfrender4net_symbol06(angle);
			rotation.pdfrender4net_symbol01(unitPoints);
			matrix.pdfrender4net_symbol01(scaledPoints);

			// Each axis is the absolute ratio of the two mapped points, or 1 when the rotated
			// value is zero.
			scale.pdfrender4net_symbol00((unitPoints[0].pdfrender4net_symbol00() != 0) ? System.Math.Abs(scaledPoints[0].pdfrender4net_symbol00() / unitPoints[0].pdfrender4net_symbol00()) : 1);
			scale.bqg((unitPoints[0].bqg() != 0) ? System.Math.Abs(scaledPoints[0].bqg() / unitPoints[0].bqg()) : 1);
			return scale;
		}

		internal static void RotatePoint(double centerX, double centerY, double x, double y, double degrees, out double rotatedX, out double rotatedY)
		{
			rotatedX = x; rotatedY = y;

			double radius = System.Math.Sqrt((x - centerX) * (x - centerX) + (y - centerY) * (y - centerY));
			// Using centerY - y flips the vertical axis, so positive degrees turn the point
			// counterclockwise on a y-down surface.
			double angle = System.Math.Atan2(centerY - y, x - centerX) * 180 / System.Math.PI;
			angle = angle + degrees;

			rotatedX = centerX + radius * System.Math.Cos(angle * System.Math.PI / 180);
			// Example: center (0, 0), point (10, 0) and 90 degrees give radius 10, angle 90 and a
			// result of about (0, -10).
			rotatedY = centerY - radius * System.Math.Sin(angle * System.Math.PI / 180);
		}

		#endregion
	}
}
