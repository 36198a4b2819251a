/*
 * Holds a two-dimensional affine transform as six doubles and maps a point (x, y) to (m11*x +
 * m21*y + dx, m12*x + m22*y + dy). Translate, Rotate and Scale each build a small matrix and fold
 * it in through Multiply with append false, so the newest operation acts on points before the
 * transforms already stored. Points are rewritten through TransformPointInPlace, vectors leave out
 * dx and dy, and the inverse and scale helpers read the same six fields without keeping any other
 * state.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFMatrix
	{
		/// <summary>
		/// The linear part is m11, m12, m21 and m22, and the translation is dx and dy; the default
		/// constructor sets the identity.
		/// </summary>
		private double m11;

		private double m12;

		private double m21;

		private double m22;

		private double dx;

		private double dy;

		public double M11
		{
			get
			{
				return m11;
			}
			set
			{
				m11 = value;
			}
		}

		public double M12
		{
			get
			{
				return m12;
			}
			set
			{
				m12 = value;
			}
		}

		public double M21
		{
			get
			{
				return m21;
			}
			set
			{
				m21 = value;
			}
		}

		public double M22
		{
			get
			{
				return m22;
			}
			set
			{
				m22 = value;
			}
		}

		public double TX
		{
			get
			{
				return dx;
			}
			set
			{
				dx = value;
			}
		}

		public double TY
		{
			get
			{
				return dy;
			}
			set
			{
				dy = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double XScale
		{
			get
			{
				// Gives the length of the image of the unit x vector. When one component is zero
				// the branches return the other's absolute value and skip the square root, so (3,
				// 4) gives 5 and (-2, 0) gives 2.
				if (m12 == 0.0)
				{
					if (!(m11 > 0.0))
					{
						return 0.0 - m11;
					}
					return m11;
				}
				if (m11 == 0.0)
				{
					if (!(m12 > 0.0))
					{
						return 0.0 - m12;
					}
					return m12;
				}
				return Math.Sqrt(m11 * m11 + m12 * m12);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double YScale
		{
			// Same as XScale, for the unit y vector, using m21 and m22.
			get
			{
				if (m21 == 0.0)
				{
					if (!(m22 > 0.0))
					{
						return 0.0 - m22;
					}
					return m22;
				}
				if (m22 == 0.0)
				{
					if (!(m21 > 0.0))
					{
						return 0.0 - m21;
					}
					return m21;
				}
				return Math.Sqrt(m21 * m21 + m22 * m22);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double Expansion
		{
			get
			{
				// Square root of the absolute determinant, the linear factor by which areas scale:
				// Scale(2, 8) gives sqrt(16) = 4.
				return Math.Sqrt(Math.Abs(m11 * m22 - m12 * m21));
			}
		}

		internal bool IsScaleMatrix
		{
			get
			{
				// True when both off-diagonal elements are within the tolerance of zero. Failing
				// that, it is true when both diagonal elements are, which covers a quarter-turn
				// with scaling.
				if (!(Math.Abs(m12) < 2.220446049250313E-16) || !(Math.Abs(m21) < 2.220446049250313E-16))
				{
					if (Math.Abs(m11) < 2.220446049250313E-16)
					{
						return Math.Abs(m22) < 2.220446049250313E-16;
					}
					return false;
				}
				return true;
			}
		}

		public PDFMatrix()
		{
			m11 = 1.0;
			m12 = 0.0;
			m21 = 0.0;
			m22 = 1.0;
			dx = 0.0;
			dy = 0.0;
		}

		public PDFMatrix(double m11, double m12, double m21, double m22, double tx, double ty)
		{
			this.m11 = m11;
			this.m12 = m12;
			this.m21 = m21;
			this.m22 = m22;
			dx = tx;
			dy = ty;
		}

		internal PDFMatrix(double[] elements)
		{
			m11 = elements[0];
			m12 = elements[1];
			m21 = elements[2];
			m22 = elements[3];
			dx = elements[4];
			dy = elements[5];
		}

		public PDFMatrix(PDFMatrix matrix)
			: this()
		{
			if (matrix != null)
			{
				m11 = matrix.M11;
				m12 = matrix.M12;
				m21 = matrix.M21;
				m22 = matrix.M22;
				dx = matrix.TX;
				dy = matrix.TY;
			}
		}

		public void Invert()
		{
			// Uses the closed-form inverse of the 2x2 part, and maps the translation back through
			// it; a zero determinant yields infinite or NaN elements rather than an exception.
			// Example: (2, 0, 0, 2, 10, 20) becomes (0.5, 0, 0, 0.5, -5, -10), which maps (12, 22)
			// back to (1, 1).
			double num = 1.0 / (m11 * m22 - m12 * m21);
			double num2 = m22 * num;
			double num3 = (0.0 - m12) * num;
			double num4 = (0.0 - m21) * num;
			double num5 = m11 * num;
			double num6 = 0.0 - dx * num2 - dy * num4;
			double num7 = 0.0 - dx * num3 - dy * num5;
			m11 = num2;
			m12 = num3;
			m21 = num4;
			m22 = num5;
			dx = num6;
			dy = num7;
		}

		public void Multiply(PDFMatrix matrix)
		{
			Multiply(matrix, append: false);
		}

		public void Multiply(PDFMatrix matrix, bool append)
		{
			double num;
			double num2;
			double num3;
			double num4;
			double num5;
			double num6;
			// Without append, the argument is applied to points first and this matrix second; with
			// append, this matrix runs first. Example: (1, 0, 0, 1, 10, 20) times (2, 0, 0, 2, 0,
			// 0) without append gives (2, 0, 0, 2, 10, 20), so (1, 1) is scaled to (2, 2) and then
			// moved to (12, 22).
			if (!append)
			{
				num = m11 * matrix.m11 + m21 * matrix.m12;
				num2 = m12 * matrix.m11 + m22 * matrix.m12;
				num3 = m11 * matrix.dx + m21 * matrix.dy + dx;
				num4 = m11 * matrix.m21 + m21 * matrix.m22;
				num5 = m12 * matrix.m21 + m22 * matrix.m22;
				num6 = m12 * matrix.dx + m22 * matrix.dy + dy;
			}
			else
			{
				num = m11 * matrix.m11 + m12 * matrix.m21;
				num2 = m11 * matrix.m12 + m12 * matrix.m22;
				num4 = m21 * matrix.m11 + m22 * matrix.m21;
				num5 = m21 * matrix.m12 + m22 * matrix.m22;
				num3 = dx * matrix.m11 + dy * matrix.m21 + matrix.dx;
				num6 = dx * matrix.m12 + dy * matrix.m22 + matrix.dy;
			}
			// All six results go into locals first because each formula still reads the old
			// fields.
			m11 = num;
			m12 = num2;
			m21 = num4;
			m22 = num5;
			dx = num3;
			dy = num6;
		}

		public void Translate(double tx, double ty)
		{
			PDFMatrix matrix = new PDFMatrix(1.0, 0.0, 0.0, 1.0, tx, ty);
			Multiply(matrix, append: false);
		}

		public void Rotate(double angle)
		{
			// The angle is in degrees; the matrix (cos, sin, -sin, cos) is prepended like the
			// other builders.
			double num = Math.Cos(Math.PI * angle / 180.0);
			double num2 = Math.Sin(Math.PI * angle / 180.0);
			PDFMatrix matrix = new PDFMatrix(num, num2, 0.0 - num2, num, 0.0, 0.0);
			Multiply(matrix, append: false);
		}

		public void Scale(double sx, double sy)
		{
			PDFMatrix matrix = new PDFMatrix(sx, 0.0, 0.0, sy, 0.0, 0.0);
			Multiply(matrix, append: false);
		}

		public void TransformPoints(PDFPoint[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				TransformPointInPlace(points[i]);
			}
		}

		public void TransformPoints(double[] points)
		{
			// Treats the array as x, y pairs; an odd final element is left unchanged.
			for (int i = 0; i < points.Length - 1; i += 2)
			{
				double num = m11 * points[i] + m21 * points[i + 1] + dx;
				double num2 = m12 * points[i] + m22 * points[i + 1] + dy;
				points[i] = num;
				points[i + 1] = num2;
			}
		}

		public void TransformVectors(PDFPoint[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				// TransformPoints rewrites the existing PDFPoint objects, but this stores new
				// ones, so other references to the old points see no change.
				points[i] = TransformVector(points[i]);
			}
		}

		public PDFPoint TransformPoint(double x, double y)
		{
			PDFPoint point = new PDFPoint(x, y);
			TransformPointInPlace(point);
			return point;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void TransformPoint(ref float x, ref float y)
		{
			double num = m11 * x + m21 * y + dx;
			double num2 = m12 * x + m22 * y + dy;
			x = (float)num;
			y = (float)num2;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void TransformPoint(ref double x, ref double y)
		{
			double num = m11 * x + m21 * y + dx;
			double num2 = m12 * x + m22 * y + dy;
			x = num;
			y = num2;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsScaled()
		{
			// True when each off-diagonal element is under a thousandth of the matching diagonal
			// element in magnitude.
			if (Math.Abs(M12 * 1000.0) < Math.Abs(M11))
			{
				return Math.Abs(M21 * 1000.0) < Math.Abs(M22);
			}
			return false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Is90Rotated()
		{
			// This is the reverse test: each diagonal element must be under a thousandth of its
			// off-diagonal partner. A 90 degree rotation passes because its cosine comes out near
			// 6e-17.
			if (Math.Abs(M11 * 1000.0) < Math.Abs(M12))
			{
				return Math.Abs(M22 * 1000.0) < Math.Abs(M21);
			}
			return false;
		}

		public PDFPoint TransformPoint(PDFPoint point)
		{
			return TransformPoint(point.X, point.Y);
		}

		public PDFPoint TransformVector(double x, double y)
		{
			return new PDFPoint
			{
				X = m11 * x + m21 * y,
				Y = m12 * x + m22 * y
			};
		}

		public PDFPoint TransformVector(PDFPoint point)
		{
			return TransformVector(point.X, point.Y);
		}

		public PDFPoint InverseTransformPoint(PDFPoint point)
		{
			return InverseTransformPoint(point.X, point.Y);
		}

		public PDFPoint InverseTransformPoint(double x, double y)
		{
			PDFPoint result = new PDFPoint();
			// Solves the two point equations without changing the matrix. X comes from Cramer's
			// rule, and Y is back-substituted into the x equation when m21 is non-zero, otherwise
			// into the y equation.
			result.X = (m22 * (x - dx) - m21 * (y - dy)) / (m22 * m11 - m21 * m12);
			if (m21 != 0.0)
			{
				result.Y = (x - dx - m11 * result.X) / m21;
			}
			else
			{
				result.Y = (y - dy - m12 * result.X) / m22;
			}
			return result;
		}

		public void InverseTransformPoints(PDFPoint[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = InverseTransformPoint(points[i]);
			}
		}

		public static PDFMatrix TranslatedMatrix(double tx, double ty)
		{
			return new PDFMatrix(1.0, 0.0, 0.0, 1.0, tx, ty);
		}

		public static PDFMatrix RotatedMatrix(double angle)
		{
			double num = Math.Cos(Math.PI * angle / 180.0);
			double num2 = Math.Sin(Math.PI * angle / 180.0);
			return new PDFMatrix(num, num2, 0.0 - num2, num, 0.0, 0.0);
		}

		public static PDFMatrix ScaledMatrix(double sx, double sy)
		{
			return new PDFMatrix(sx, 0.0, 0.0, sy, 0.0, 0.0);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double[] TransformRectangle(double x1, double y1, double x2, double y2)
		{
			double[] array = new double[4]
			{
				x1,
				y1,
				x2,
				y2
			};
			// A rectangle whose x1 exceeds x2 is returned as given, untransformed.
			if (x1 > x2)
			{
				return array;
			}
			// All four corners are mapped because a rotation can move any of them to an extreme;
			// under a 90 degree rotation, (0, 0, 10, 5) comes out close to (-5, 0, 0, 10).
			PDFPoint pDFPoint = TransformPoint(x1, y1);
			PDFPoint pDFPoint2 = TransformPoint(x1, y2);
			PDFPoint pDFPoint3 = TransformPoint(x2, y2);
			PDFPoint pDFPoint4 = TransformPoint(x2, y1);
			array[0] = Math.Min(Math.Min(pDFPoint.X, pDFPoint2.X), Math.Min(pDFPoint3.X, pDFPoint4.X));
			array[1] = Math.Min(Math.Min(pDFPoint.Y, pDFPoint2.Y), Math.Min(pDFPoint3.Y, pDFPoint4.Y));
			array[2] = Math.Max(Math.Max(pDFPoint.X, pDFPoint2.X), Math.Max(pDFPoint3.X, pDFPoint4.X));
			array[3] = Math.Max(Math.Max(pDFPoint.Y, pDFPoint2.Y), Math.Max(pDFPoint3.Y, pDFPoint4.Y));
			return array;
		}

		internal double GetRotationAngle()
		{
			return Math.Atan2(m12, m11);
		}

		internal PDFPoint GetGDIScaleFactor()
		{
			PDFPoint[] array = new PDFPoint[1]
			{
				new PDFPoint(1.0, 1.0)
			};
			PDFPoint[] array2 = new PDFPoint[1]
			{
				new PDFPoint(1.0, 1.0)
			};
			// Transforms the vector (1, 1) both by a pure rotation through this matrix's own angle
			// and by this matrix, then divides per axis; Scale(2, 3) yields (2, 3). A zero rotated
			// component gives a factor of 1, and a zero factor takes the other axis's value.
			double num = GetRotationAngle() * 180.0 / Math.PI;
			PDFMatrix pDFMatrix = new PDFMatrix();
			pDFMatrix.Rotate((float)num);
			pDFMatrix.TransformVectors(array);
			TransformVectors(array2);
			PDFPoint pDFPoint = new PDFPoint(1.0, 1.0);
			PDFPoint pDFPoint2 = pDFPoint;
			double x;
			if (array[0].X == 0.0)
			{
				x = 1.0;
			}
			else
			{
				x = Math.Abs(array2[0].X / array[0].X);
			}
			pDFPoint2.X = x;
			pDFPoint.Y = ((!(array[0].Y == 0.0)) ? Math.Abs(array2[0].Y / array[0].Y) : 1.0);
			if (pDFPoint.Y == 0.0)
			{
				pDFPoint.Y = pDFPoint.X;
			}
			if (pDFPoint.X == 0.0)
			{
				pDFPoint.X = pDFPoint.Y;
			}
			return pDFPoint;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFPoint GetScaleFactor()
		{
			PDFPoint[] array = new PDFPoint[1]
			{
				new PDFPoint(1.0, 0.0)
			};
			TransformVectors(array);
			double num = Math.Sqrt(array[0].X * array[0].X + array[0].Y * array[0].Y);
			// Takes the lengths of the transformed unit x and unit y vectors, snapped to exactly 1
			// when within 1e-7 so that a pure rotation reports (1, 1).
			if (Math.Abs(1.0 - num) < 1E-07)
			{
				num = 1.0;
			}
			PDFPoint[] array2 = new PDFPoint[1]
			{
				new PDFPoint(0.0, 1.0)
			};
			TransformVectors(array2);
			double num2 = Math.Sqrt(array2[0].X * array2[0].X + array2[0].Y * array2[0].Y);
			if (Math.Abs(1.0 - num2) < 1E-07)
			{
				num2 = 1.0;
			}
			return new PDFPoint(num, num2);
		}

		internal void TransformPointInPlace(PDFPoint point)
		{
			// Writes the internal fields directly, so every holder of this PDFPoint sees the new
			// position.
			double num = m11 * point.x + m21 * point.y + dx;
			double num2 = m12 * point.x + m22 * point.y + dy;
			point.x = num;
			point.y = num2;
		}
	}
}
