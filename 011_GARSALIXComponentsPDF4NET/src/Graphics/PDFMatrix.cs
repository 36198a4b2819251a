using System;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents transformation matrix.
	/// </summary>
	public class PDFMatrix
	{
		#region Constructors
		/// <summary>
		///  Initializes a new instance of the <see cref="PDFMatrix"/> class.
		/// </summary>
		public PDFMatrix()
		{
			// The identity matrix, so a new matrix leaves points unchanged until transforms are
			// applied.
			m_m11 = 1;
			m_m12 = 0;
			m_m21 = 0;
			m_m22 = 1;
			m_tx = 0;
			m_ty = 0;
		}
 

		/// <summary>
		///  Initializes a new instance of the <see cref="PDFMatrix"/> class.
		/// </summary>
		/// <param name="m11"> Value for M11 matrix element. </param>
		/// <param name="m12"> Value for M12 matrix element. </param>
		/// <param name="m21"> Value for M21 matrix element. </param>
		/// <param name="m22"> Value for M22 matrix element. </param>
		/// <param name="tx"> Value for TX matrix element. </param>
		/// <param name="ty"> Value for TY matrix element. </param>
		public PDFMatrix(double m11, double m12, double m21, double m22, double tx, double ty)
		{
			m_m11 = m11;
			m_m12 = m12;
			m_m21 = m21;
			m_m22 = m22;
			m_tx = tx;
			m_ty = ty;
		}


		/// <summary>
		///  Initializes a new instance of the <see cref="PDFMatrix"/> class.
		/// </summary>
		/// <param name="matrix"> The matrix that represents geometric transform. </param>
		internal PDFMatrix(double[] matrix)
		{
			// The array must hold at least six values in the order m11, m12, m21, m22, tx, ty; a
			// shorter array throws IndexOutOfRangeException.
			m_m11 = matrix[0];
			m_m12 = matrix[1];
			m_m21 = matrix[2];
			m_m22 = matrix[3];
			m_tx = matrix[4];
			m_ty = matrix[5];
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="PDFMatrix"/> class from another matrix.
		/// </summary>
		/// <param name="matrix"> The matrix to initialize from. </param>
		public PDFMatrix(PDFMatrix matrix)
			: this()
		{
			// A null source leaves the identity set by the chained default constructor rather than
			// throwing.
			if (matrix != null)
			{
				m_m11 = matrix.M11;
				m_m12 = matrix.M12;
				m_m21 = matrix.M21;
				m_m22 = matrix.M22;
				m_tx = matrix.TX;
				m_ty = matrix.TY;
			}
		}

		#endregion // Constructors

		#region Public Properties
		/// <summary>
		/// Gets or sets value of M11 matrix element.
		/// </summary>
		public double M11
		{
			get
			{
				return m_m11;
			}

			set
			{
				m_m11 = value;
			}
		}


		/// <summary>
		/// Gets or sets value of M12 matrix element.
		/// </summary>
		public double M12
		{
			get
			{
				return m_m12;
			}

			set
			{
				m_m12 = value;
			}
		}


		/// <summary>
		/// Gets or sets value of M21 matrix element.
		/// </summary>
		public double M21
		{
			get
			{
				return m_m21;
			}

			set
			{
				m_m21 = value;
			}
		}


		/// <summary>
		/// Gets or sets value of M22 matrix element.
		/// </summary>
		public double M22
		{
			get
			{
				return m_m22;
			}

			set
			{
				m_m22 = value;
			}
		}


		/// <summary>
		/// Gets or sets value of TX matrix element.
		/// </summary>
		public double TX
		{
			get
			{
				return m_tx;
			}

			set
			{
				m_tx = value;
			}
		}


		/// <summary>
		/// Gets or sets value of TY matrix element.
		/// </summary>
		public double TY
		{
			get
			{
				return m_ty;
			}

			set
			{
				m_ty = value;
			}
		}

		/// <summary>
		/// Gets X scale of matrix.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double XScale
		{
			get
			{
				// Shortcuts skip the square root when one element is zero; the result equals the
				// full formula, e.g. m11 = -3, m12 = 0 gives 3.
				if (m_m12 == 0)
					return m_m11 > 0 ? m_m11 : -m_m11;

				if (m_m11 == 0)
					return m_m12 > 0 ? m_m12 : -m_m12;

				// Length of the transformed unit x vector, e.g. m11 = 3, m12 = 4 gives 5.
				return Math.Sqrt(m_m11 * m_m11 + m_m12 * m_m12);
			}
		}
 

		/// <summary>
		/// Gets Y scale of matrix.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double YScale
		{
			get
			{
				if (m_m21 == 0)
					return m_m22 > 0 ? m_m22 : -m_m22;

				if (m_m22 == 0)
					return m_m21 > 0 ? m_m21 : -m_m21;

				// Length of the transformed unit y vector, computed the same way as XScale.
				return Math.Sqrt(m_m21 * m_m21 + m_m22 * m_m22);
			}
		}

		/// <summary>
		/// Gets a number, which shows area expansion of transformation.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double Expansion
		{
			get
			{
				// Square root of the absolute determinant, so a uniform scale by 2 gives 2 even
				// though the area grows by 4.
				return Math.Sqrt(Math.Abs(m_m11 * m_m22 - m_m12 * m_m21));
			}
		}
		#endregion // Public Properties

		#region Internal Properties
		internal bool CleanMemory
		{
			get
			{
				// True when the matrix is diagonal or anti-diagonal within double epsilon, that
				// is, pure scale or a quarter-turn with scale and no skew.
				if ((Math.Abs(m_m12) < 2.220446049250313e-16 && Math.Abs(m_m21) < 2.220446049250313e-16) ||
					(Math.Abs(m_m11) < 2.220446049250313e-16 && Math.Abs(m_m22) < 2.220446049250313e-16))
				{
					return true;
				}

				return false;
			}
		}
		#endregion // Internal Properties

		#region Public Methods
		/// <summary>
		/// Inverts this matrix.
		/// </summary>
		public void Invert()
		{
			// This is the reciprocal of the determinant; a singular matrix gives an infinite value
			// and fills the matrix with infinities or NaN without throwing.
			double det = 1 / (m_m11 * m_m22 - m_m12 * m_m21);

			double m11New = m_m22 * det;
			double m12New = -m_m12 * det;
			double m21New = -m_m21 * det;
			double m22New = m_m11 * det;
			// The new translation is minus the old translation mapped by the inverted linear part,
			// so inverse(M) applied to M(p) returns p.
			double txNew = -m_tx * m11New - m_ty * m21New;
			double tyNew = -m_tx * m12New - m_ty * m22New;

			m_m11 = m11New;
			m_m12 = m12New;
			m_m21 = m21New;
			m_m22 = m22New;
			m_tx = txNew;
			m_ty = tyNew;
		}

		/// <summary>
		/// Multiplies given matrix to the start of the current one.
		/// </summary>
		/// <param name="matrix"> The matrix to multiply. </param>
		public void Multiply(PDFMatrix matrix)
		{
			Multiply(matrix, false);
		}


		/// <summary>
		/// Multiplies given matrix to the start of the current one.
		/// </summary>
		/// <param name="matrix"> The matrix to multiply. </param>
		/// <param name="append"> True if need to append matrix, False otherwise. </param>
		public void Multiply(PDFMatrix matrix, bool append)
		{
			double m11, m21;
			double m12, m22;
			double tx, ty;

			// Prepend order: the given matrix acts on points first and this matrix after, so
			// Translate, Rotate and Scale work in the current local space.
			if (append == false)
			{
				m11 = m_m11 * matrix.m_m11 + m_m21 * matrix.m_m12;
				m12 = m_m12 * matrix.m_m11 + m_m22 * matrix.m_m12;
				tx = m_m11 * matrix.m_tx + m_m21 * matrix.m_ty + m_tx;

				m21 = m_m11 * matrix.m_m21 + m_m21 * matrix.m_m22;
				m22 = m_m12 * matrix.m_m21 + m_m22 * matrix.m_m22;
				ty = m_m12 * matrix.m_tx + m_m22 * matrix.m_ty + m_ty;
			}
			else
			{
				// Append order: this matrix acts first and the given matrix after.
				m11 = m_m11 * matrix.m_m11 + m_m12 * matrix.m_m21;
				m12 = m_m11 * matrix.m_m12 + m_m12 * matrix.m_m22;

				m21 = m_m21 * matrix.m_m11 + m_m22 * matrix.m_m21;
				m22 = m_m21 * matrix.m_m12 + m_m22 * matrix.m_m22;

				tx = m_tx * matrix.m_m11 + m_ty * matrix.m_m21 + matrix.m_tx;
				ty = m_tx * matrix.m_m12 + m_ty * matrix.m_m22 + matrix.m_ty;
			}

			// The results are held in locals until every element is computed, because each formula
			// reads the old values.
			m_m11 = m11;
			m_m12 = m12;
			m_m21 = m21;
			m_m22 = m22;
			m_tx = tx;
			m_ty = ty;
		}
 

		/// <summary>
		/// Translates the transformation by the specified vector.
		/// </summary>
		/// <param name="tx"> The x coordinate of translation vector. </param>
		/// <param name="ty"> The y coordinate of translation vector. </param>
		public void Translate(double tx, double ty)
		{
			PDFMatrix matrix = new PDFMatrix(1, 0, 0, 1, tx, ty);
			Multiply(matrix);
		}


		/// <summary>
		/// Applies a rotation transformation by the specified angle, which is measured in degrees.
		/// </summary>
		/// <param name="angle"> The angle in degrees. </param>
		public void Rotate(double angle)
		{
			// Degrees are converted to radians; positive angles turn x towards y.
			double cosAngle = Math.Cos(Math.PI * angle / 180);
			double sinAngle = Math.Sin(Math.PI * angle / 180);

			PDFMatrix matrix = new PDFMatrix(cosAngle, sinAngle, -sinAngle, cosAngle, 0, 0);

			Multiply(matrix);
		}


		/// <summary>
		/// Applies a scaling transformation by the specified factors.
		/// </summary>
		/// <param name="sx"> The x coordinate of scale factor. </param>
		/// <param name="sy"> The y coordinate of scale factor. </param>
		public void Scale(double sx, double sy)
		{
			PDFMatrix matrix = new PDFMatrix(sx, 0, 0, sy, 0, 0);

			Multiply(matrix);
		}


		/// <summary>
		/// Transforms a collection of points by this matrix.
		/// </summary>
		/// <param name="points"> An array of points to transform. </param>
		public void TransformPoints(PDFPoint[] points)
		{
			// Points are changed in place; no new objects are made.
			for (int i = 0; i < points.Length; i++)
				UncheckAspect(points[i]);
		}


		/// <summary>
		/// Transforms a collection of points by this matrix.
		/// </summary>
		/// <param name="points"> An array of points to transform. </param>
		public void TransformPoints(double[] points)
		{
			// The array is read as x, y pairs; an odd trailing value is left unchanged.
			for (int i = 0; i < points.Length - 1; i += 2)
			{
				double x = m_m11 * points[i] + m_m21 * points[i + 1] + m_tx;
				double y = m_m12 * points[i] + m_m22 * points[i + 1] + m_ty;

				points[i] = x;
				points[i + 1] = y;
			}
		}
		

		/// <summary>
		/// Transforms a collection of vectors (points without translation part) by this matrix.
		/// </summary>
		/// <param name="points"> An array of vector to transform. </param>
		public void TransformVectors(PDFPoint[] points)
		{
			for (int i = 0; i < points.Length; i++)
				points[i] = TransformVector(points[i]);
		}
 

		/// <summary>
		/// Transforms point.
		/// </summary>
		/// <param name="x"> X coordinate of point to transform. </param>
		/// <param name="y"> Y coordinate of point to transform. </param>
		/// <returns> Returns a new PDFPoint with transformation applied. </returns>
		public PDFPoint TransformPoint(double x, double y)
		{
			PDFPoint point = new PDFPoint(x, y);
			UncheckAspect(point);

			return point;
		}


		/// <summary>
		/// Transforms point.
		/// </summary>
		/// <param name="x"> X coordinate of point to transform. </param>
		/// <param name="y"> Y coordinate of point to transform. </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void TransformPoint(ref float x, ref float y)
		{
			// Computed in double and then narrowed to float, so large or precise values may lose
			// digits.
			double xd = m_m11 * x + m_m21 * y + m_tx;
			double yd = m_m12 * x + m_m22 * y + m_ty;

			x = (float)xd;
			y = (float)yd;
		}


		/// <summary>
		/// Transforms point.
		/// </summary>
		/// <param name="x"> X coordinate of point to transform. </param>
		/// <param name="y"> Y coordinate of point to transform. </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void TransformPoint(ref double x, ref double y)
		{
			double xd = m_m11 * x + m_m21 * y + m_tx;
			double yd = m_m12 * x + m_m22 * y + m_ty;

			x = xd;
			y = yd;
		}

		/// <summary>
		/// Detects if the current matrix contains scaling transformation.
		/// </summary>
		/// <returns> true if matrix has scaling transformation, false otherwise. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsScaled()
		{
			// Counts as scaled only when each off-diagonal element is under one thousandth of its
			// diagonal partner, so small rotations still count.
			if (Math.Abs(M12 * 1000) < Math.Abs(M11) && Math.Abs(M21 * 1000) < Math.Abs(M22))
			{
				return true;
			}
			return false;
		}
 

		/// <summary>
	    /// Detects if the matrix is rotated 90 degrees clockwise.
	    /// </summary>
		/// <returns> true if matrix is rotated 90 degrees clockwise, false otherwise. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Is90Rotated()
		{
			// The mirror test of IsScaled: the diagonal must be under one thousandth of the
			// off-diagonal.
			if (Math.Abs(M11 * 1000) < Math.Abs(M12) && Math.Abs(M22 * 1000) < Math.Abs(M21))
			{
				return true;
			}
			return false;
		}
 

		/// <summary>
		/// Transforms point.
		/// </summary>
		/// <param name="point"> Point to transform. </param>
		/// <returns> Returns a new PDFPoint with transformation applied. </returns>
		public PDFPoint TransformPoint(PDFPoint point)
		{
			return TransformPoint(point.X, point.Y);
		}

		/// <summary>
		/// Transforms a vector (point without translation part) by this matrix.
		/// </summary>
		/// <param name="x"> X coordinate of vector to transform. </param>
		/// <param name="y"> Y coordinate of vector to transform. </param>
		/// <returns> Returns a new PDFPoint with transformation applied. </returns>
		public PDFPoint TransformVector(double x, double y)
		{
			// Translation is left out, so directions and lengths are mapped without moving the
			// origin.
			double xt = m_m11 * x + m_m21 * y;
			double yt = m_m12 * x + m_m22 * y;

			return new PDFPoint(xt, yt);
		}
 

		/// <summary>
		/// Transforms vector (point without translation part).
		/// </summary>
		/// <param name="point"> Vector to transform. </param>
		/// <returns> Returns a new PDFPoint with transformation applied. </returns>
		public PDFPoint TransformVector(PDFPoint point)
		{
			return TransformVector(point.X, point.Y);
		}


		/// <summary>
		/// Transforms points by matrix obtained from inverting this matrix.
		/// </summary>
		/// <param name="point"> The point to transform. </param>
		/// <returns> Transformed point. </returns>
		public PDFPoint InverseTransformPoint(PDFPoint point)
		{
			return InverseTransformPoint(point.X, point.Y);
		}
 

		/// <summary>
		/// Transforms points by matrix obtained from inverting this matrix.
		/// </summary>
		/// <param name="x"> The x point coordinate to transform. </param>
		/// <param name="y"> The y point coordinate to transform. </param>
		/// <returns> Transformed point. </returns>
		public PDFPoint InverseTransformPoint(double x, double y)
		{
			PDFPoint point = new PDFPoint();

			// Cramer's rule for x; the denominator is the determinant, so a singular matrix gives
			// an infinite value or NaN.
			point.X = (m_m22 * (x - m_tx) - m_m21 * (y - m_ty)) /
				(m_m22 * m_m11 - m_m21 * m_m12);

			// Y is found by back-substitution from the equation whose divisor is not zero.
			if (m_m21 != 0)
			{
				// This uses the x equation, which holds when x and y were mapped by the same
				// matrix.
				point.Y = (x - m_tx - m_m11 * point.X) / m_m21;
			}
			else
			{
				point.Y = (y - m_ty - m_m12 * point.X) / m_m22;
			}

			return point;
		}
 

		/// <summary>
		/// Transforms given points by given matrix, obtained from inverting this matrix.
		/// </summary>
		/// <param name="points"> The points to transform. </param>
		public void InverseTransformPoints(PDFPoint[] points)
		{
			for (int i = 0; i < points.Length; ++i)
				points[i] = InverseTransformPoint(points[i]);
		}
 

		/// <summary>
		/// Returns translate transformation matrix.
		/// </summary>
		/// <param name="tx"> The x coordinate of translation vector. </param>
		/// <param name="ty"> The y coordinate of translation vector. </param>
		/// <returns> Translated matrix. </returns>
		public static PDFMatrix TranslatedMatrix(double tx, double ty)
		{
			return new PDFMatrix(1, 0, 0, 1, tx, ty);
		}
 

		/// <summary>
		/// Returns rotated matrix.
		/// </summary>
		/// <param name="angle"> The angle in degrees. </param>
		/// <returns> Rotated matrix. </returns>
		public static PDFMatrix RotatedMatrix(double angle)
		{
			double cosAngle = Math.Cos(Math.PI * angle / 180);
			double sinAngle = Math.Sin(Math.PI * angle / 180);

			return new PDFMatrix(cosAngle, sinAngle, -sinAngle, cosAngle, 0, 0);
		}


		/// <summary>
		/// Returns scaled matrix.
		/// </summary>
		/// <param name="sx"> The x coordinate of scale factor. </param>
		/// <param name="sy"> The y coordinate of scale factor. </param>
		/// <returns> Scaled matrix. </returns>
		public static PDFMatrix ScaledMatrix(double sx, double sy)
		{			
			return new PDFMatrix(sx, 0, 0, sy, 0, 0);
		}
 

	    /// <summary>
	    /// Transforms the specified rectangle.
		/// </summary>
		/// <param name="x1"> The x coordinate of the first point of the rectangle. </param>
		/// <param name="y1"> The y coordinate of the first point of the rectangle. </param>
		/// <param name="x2"> The x coordinate of the second point of the rectangle. </param>
		/// <param name="y2"> The y coordinate of the second point of the rectangle. </param>
		/// <returns> Transformed rectangle coordiantes.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double[] TransformRectangle(double x1, double y1, double x2, double y2)
		{
			double[] points = new double[] { x1, y1, x2, y2 };

			// A rectangle with x1 greater than x2 is returned as given, untransformed.
			if (x1 > x2)
				return points;
			
			PDFPoint p11 = TransformPoint(x1, y1);
			PDFPoint p12 = TransformPoint(x1, y2);
			PDFPoint p22 = TransformPoint(x2, y2);
			PDFPoint p21 = TransformPoint(x2, y1);

			// The result is the axis-aligned box around all four transformed corners, e.g. a 90
			// degree rotation of (0,0)-(2,1) gives (-1,0)-(0,2).
			points[0] = Math.Min(Math.Min(p11.X, p12.X), Math.Min(p22.X, p21.X));
			points[1] = Math.Min(Math.Min(p11.Y, p12.Y), Math.Min(p22.Y, p21.Y));
			points[2] = Math.Max(Math.Max(p11.X, p12.X), Math.Max(p22.X, p21.X));
			points[3] = Math.Max(Math.Max(p11.Y, p12.Y), Math.Max(p22.Y, p21.Y));

			return points;
		}
	
		#endregion // Public Methods

		#region Internal Methods
		internal double ReduceFunction()
		{
			// The angle of the transformed x axis, in radians.
			return Math.Atan2(m_m12, m_m11);
		}


		internal PDFPoint EditPath()
		{
			PDFPoint[] v = new PDFPoint[] { new PDFPoint(1, 1) };
			PDFPoint[] v1 = new PDFPoint[] { new PDFPoint(1, 1) };

			// The rotation is taken out by comparing this matrix with a pure rotation of the same
			// angle, leaving only the per-axis scale.
			double angle = ReduceFunction() * 180 / Math.PI;

			PDFMatrix matrix = new PDFMatrix();
			matrix.Rotate((float)angle);
			matrix.TransformVectors(v);

			TransformVectors(v1);

			PDFPoint scale = new PDFPoint(1, 1);
			// A zero rotated component would divide by zero, so the factor falls back to 1.
			scale.X = v[0].X != 0 ? Math.Abs(v1[0].X / v[0].X) : 1.0;
			scale.Y = v[0].Y != 0 ? Math.Abs(v1[0].Y / v[0].Y) : 1.0;
			
			// A zero factor on one axis takes the other axis's value, so the caller never scales
			// by zero.
			if (scale.Y == 0)
			{
				scale.Y = scale.X;
			}
			if (scale.X == 0)
			{
				scale.X = scale.Y;
			}

			return scale;
		}
        #endregion // Internal Methods

        #region Private Methods

        [EditorBrowsable(EditorBrowsableState.Never)]
		public PDFPoint GetScaleFactor()
		{
			// The lengths of the mapped unit vectors give the x and y scale.
			PDFPoint[] toBeTransformed = { new PDFPoint(1, 0) };

			TransformVectors(toBeTransformed);
			double lengthX = Math.Sqrt(toBeTransformed[0].X * toBeTransformed[0].X +
										toBeTransformed[0].Y * toBeTransformed[0].Y);

			// Values within 1e-7 of 1 are snapped to 1, so rounding noise does not count as
			// scaling.
			if (Math.Abs(1 - lengthX) < 0.0000001)
			{
				lengthX = 1;
			}

			PDFPoint[] toBeTransformedY = { new PDFPoint(0, 1) };

			TransformVectors(toBeTransformedY);
			double lengthY = Math.Sqrt(toBeTransformedY[0].X * toBeTransformedY[0].X +
										toBeTransformedY[0].Y * toBeTransformedY[0].Y);

			if (Math.Abs(1 - lengthY) < 0.0000001)
			{
				lengthY = 1;
			}

			return new PDFPoint(lengthX, lengthY);
		}


		/// <summary>
		/// Maps the point in place with translation, changing the caller's object.
		/// </summary>
		internal void UncheckAspect(PDFPoint point)
		{
			double x = m_m11 * point.X + m_m21 * point.Y + m_tx;
			double y = m_m12 * point.X + m_m22 * point.Y + m_ty;

			point.X = x;
			point.Y = y;
		}
        #endregion // Private Methods

        #region Private Members		

        private double	m_m11;
		private double	m_m12;
		private double	m_m21;
		private double	m_m22;
		private double	m_tx;
		private double	m_ty;

		#endregion // Private Members
	}
}
