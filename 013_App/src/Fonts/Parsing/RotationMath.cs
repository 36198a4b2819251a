/*
 * Finds the rotation and per-axis scale held in an affine matrix, and rotates points about a
 * center. ComputeAngle maps the x-axis through the matrix to get radians. ComputeScale converts
 * that angle to degrees and uses it to separate scale from rotation.
 */
using CMapCodespace;
using App.Primitives;
using System;

namespace Fonts.Parsing
{
	internal class RotationMath
	{
		internal static double ComputeAngle(AffineMatrix matrix)
		{
			double result = 0.0;
			PdfPoint[] array = new PdfPoint[]
			{
				new PdfPoint(10.0, 0.0)
			};
			// The mapped point includes translation, so every test below measures it from TX and
			// TY.
			matrix.TransformPoints(array);
			// The quadrant branches give a result in [0, 2π). When Y equals TY with X at or right
			// of TX, no branch matches and the angle stays 0.
			if (array[0].X >= matrix.TX && array[0].Y > matrix.TY)
			{
				result = Math.Atan((array[0].Y - matrix.TY) / (array[0].X - matrix.TX));
			}
			if (array[0].X < matrix.TX && array[0].Y >= matrix.TY)
			{
				if (array[0].Y > matrix.TY)
				{
					result = 1.5707963267948966 + Math.Atan((matrix.TX - array[0].X) / (array[0].Y - matrix.TY));
				}
				else
				{
					result = 3.141592653589793;
				}
			}
			if (array[0].X < matrix.TX && array[0].Y < matrix.TY)
			{
				result = 3.141592653589793 + Math.Atan((matrix.TY - array[0].Y) / (matrix.TX - array[0].X));
			}
			if (array[0].X >= matrix.TX && array[0].Y < matrix.TY)
			{
				result = 4.71238898038469 + Math.Atan((array[0].X - matrix.TX) / (matrix.TY - array[0].Y));
			}
			return result;
		}

		internal static PdfPoint ComputeScale(AffineMatrix matrix)
		{
			PdfPoint[] array = new PdfPoint[]
			{
				new PdfPoint(1.0, 1.0)
			};
			PdfPoint[] array2 = new PdfPoint[]
			{
				new PdfPoint(1.0, 1.0)
			};
			PdfPoint result = new PdfPoint(1.0, 1.0);
			double num = RotationMath.ComputeAngle(matrix) * 180.0 / 3.141592653589793;
			if (num == 0.0)
			{
				result.X = matrix.M11;
				result.Y = matrix.M22;
			}
			else
			{
				AffineMatrix rotation = new AffineMatrix();
				rotation.Rotate(num);
				rotation.TransformVectors(array);
				matrix.TransformVectors(array2);
				// A zero component in the rotated vector would divide by zero, so the scale falls
				// back to 1.
				result.X = ((array[0].X != 0.0) ? Math.Abs(array2[0].X / array[0].X) : 1.0);
				result.Y = ((array[0].Y != 0.0) ? Math.Abs(array2[0].Y / array[0].Y) : 1.0);
			}
			return result;
		}

		internal static void ProjectPoint(double centerX, double centerY, double x, double y, double angle, out double resultX, out double resultY)
		{
			resultX = x;
			resultY = y;
			double num = Math.Sqrt((x - centerX) * (x - centerX) + (y - centerY) * (y - centerY));
			// The sign of y is flipped, so y grows downward. With center (0,0), point (1,0) and
			// angle 90, the result is (0, -1).
			double num2 = Math.Atan2(centerY - y, x - centerX) * 180.0 / 3.141592653589793;
			num2 += angle;
			resultX = centerX + num * Math.Cos(num2 * 3.141592653589793 / 180.0);
			resultY = centerY - num * Math.Sin(num2 * 3.141592653589793 / 180.0);
		}

		internal static double Distance(double x1, double y1, double x2, double y2)
		{
			return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
		}
	}
}
