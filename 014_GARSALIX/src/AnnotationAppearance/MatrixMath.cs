/*
 * Measures the rotation angle and per-axis scale of a PDF transformation matrix, and rotates or
 * measures points in the plane. GetScaleFactors relies on GetRotationAngle, converting its radians
 * to degrees to build a pure rotation for comparison.
 */
using System;
using System.Drawing.Drawing2D;

using GARSALIX.Components.EvmeLix;

namespace AnnotationAppearance
{
	internal class MatrixMath
	{
		/// <summary>
		/// Maps the point (10,0) through the matrix and subtracts the translation, so the angle is
		/// the direction of the transformed x-axis, in radians within [0, 2π).
		/// </summary>
		internal static double GetRotationAngle(PDFMatrix matrix)
		{
			double result = 0;
			PDFPoint[] points = new PDFPoint[1] { new PDFPoint(10, 0) };
			matrix.TransformPoints(points);

			// The four branches split by quadrant. When the result lies straight along +x (Y
			// equals TY, X at least TX), no branch matches and 0 is returned.
			if (points[0].X >= matrix.TX && points[0].Y > matrix.TY)
				result = Math.Atan((points[0].Y - matrix.TY) / (points[0].X - matrix.TX));
			if (points[0].X < matrix.TX && points[0].Y >= matrix.TY)
			{
				if (points[0].Y > matrix.TY)
					result = Math.PI / 2 + Math.Atan((matrix.TX - points[0].X) / (points[0].Y - matrix.TY));
				else
					result = Math.PI;
			}
			if (points[0].X < matrix.TX && points[0].Y < matrix.TY)
				result = Math.PI + Math.Atan((matrix.TY - points[0].Y) / (matrix.TX - points[0].X));
			if (points[0].X >= matrix.TX && points[0].Y < matrix.TY)
				result = 3 * Math.PI / 2 + Math.Atan((points[0].X - matrix.TX) / (matrix.TY - points[0].Y));

			return result;
		}

		internal static PDFPoint GetScaleFactors(PDFMatrix matrix)
		{
			PDFPoint[] rotatedVectors = new PDFPoint[1] { new PDFPoint(1, 1) };
			PDFPoint[] transformedVectors = new PDFPoint[1] { new PDFPoint(1, 1) };
			PDFPoint scale = new PDFPoint(1, 1);
			double RotAngle = GetRotationAngle(matrix) * 180 / Math.PI;

			// With no rotation, the diagonal entries are taken directly as the scales.
			if (RotAngle == 0)
			{
				scale.X = matrix.M11;
				scale.Y = matrix.M22;
			}
			else
			{
				PDFMatrix rotationMatrix = new PDFMatrix();
				rotationMatrix.Rotate(RotAngle);
				rotationMatrix.TransformVectors(rotatedVectors);
				matrix.TransformVectors(transformedVectors);

				// Vectors ignore translation. A zero component in the rotated (1,1) would divide
				// by zero, so that axis falls back to scale 1.
				scale.X = rotatedVectors[0].X != 0 ? Math.Abs(transformedVectors[0].X / rotatedVectors[0].X) : 1;
				scale.Y = rotatedVectors[0].Y != 0 ? Math.Abs(transformedVectors[0].Y / rotatedVectors[0].Y) : 1;
			}
			return scale;
		}

		internal static void RotatePoint(double centerX, double centerY, double x, double y, double angle, out double newX, out double newY)
		{
			newX = x;
			newY = y;
			double R = Math.Sqrt((x - centerX) * (x - centerX) + (y - centerY) * (y - centerY));
			// Y is flipped before Atan2, so angles run counterclockwise with y growing downward.
			// For example, center (0,0), point (1,0), angle 90 gives about (0,-1).
			double ra = Math.Atan2(centerY - y, x - centerX) * 180 / Math.PI;
			ra = ra + angle;
			newX = centerX + R * Math.Cos(ra * Math.PI / 180);
			newY = centerY - R * Math.Sin(ra * Math.PI / 180);
			return;
		}

		/// <summary>
		/// Euclidean distance: (0,0) to (3,4) gives 5.
		/// </summary>
		internal static double GetDistance(double x1, double y1, double x2, double y2)
		{
			return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
		}
	}
}
