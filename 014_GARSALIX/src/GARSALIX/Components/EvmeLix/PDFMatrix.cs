using System;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// An affine transform [M11 M12 M21 M22 TX TY] in PDF order. Translate, Rotate and Scale
	/// prepend, so the new step acts on points before the existing transform.
	/// </summary>
	public class PDFMatrix
	{
		private double m11 = 1.0;
		private double m12;
		private double m21;
		private double m22 = 1.0;
		private double tx;
		private double ty;

		public PDFMatrix()
		{
		}

		public PDFMatrix(double m11, double m12, double m21, double m22, double tx, double ty)
		{
			this.m11 = m11;
			this.m12 = m12;
			this.m21 = m21;
			this.m22 = m22;
			this.tx = tx;
			this.ty = ty;
		}

		internal PDFMatrix(double[] elements)
			: this(elements[0], elements[1], elements[2], elements[3], elements[4], elements[5])
		{
		}

		internal PDFMatrix(System.Drawing.Drawing2D.Matrix matrix)
			: this(matrix.Elements[0], matrix.Elements[1], matrix.Elements[2], matrix.Elements[3], matrix.Elements[4], matrix.Elements[5])
		{
		}

		public PDFMatrix(PDFMatrix matrix)
		{
			if (matrix != null)
			{
				this.m11 = matrix.m11;
				this.m12 = matrix.m12;
				this.m21 = matrix.m21;
				this.m22 = matrix.m22;
				this.tx = matrix.tx;
				this.ty = matrix.ty;
			}
		}

		public double M11 { get { return this.m11; } set { this.m11 = value; } }
		public double M12 { get { return this.m12; } set { this.m12 = value; } }
		public double M21 { get { return this.m21; } set { this.m21 = value; } }
		public double M22 { get { return this.m22; } set { this.m22 = value; } }
		public double TX { get { return this.tx; } set { this.tx = value; } }
		public double TY { get { return this.ty; } set { this.ty = value; } }

		public bool IsIdentity()
		{
			return this.m11 == 1.0 && this.m12 == 0.0 && this.m21 == 0.0 && this.m22 == 1.0 && this.tx == 0.0 && this.ty == 0.0;
		}

		public void Multiply(PDFMatrix matrix)
		{
			this.Multiply(matrix, false);
		}

		/// <summary>
		/// Without append the argument is applied first and this matrix after (prepend).
		/// </summary>
		public void Multiply(PDFMatrix matrix, bool append)
		{
			PDFMatrix first = append ? this : matrix;
			PDFMatrix second = append ? matrix : this;
			double a = first.m11 * second.m11 + first.m12 * second.m21;
			double b = first.m11 * second.m12 + first.m12 * second.m22;
			double c = first.m21 * second.m11 + first.m22 * second.m21;
			double d = first.m21 * second.m12 + first.m22 * second.m22;
			double e = first.tx * second.m11 + first.ty * second.m21 + second.tx;
			double f = first.tx * second.m12 + first.ty * second.m22 + second.ty;
			this.m11 = a;
			this.m12 = b;
			this.m21 = c;
			this.m22 = d;
			this.tx = e;
			this.ty = f;
		}

		public void Translate(double x, double y)
		{
			this.Multiply(new PDFMatrix(1.0, 0.0, 0.0, 1.0, x, y));
		}

		/// <summary>
		/// Angle in degrees, counterclockwise in a y-up space.
		/// </summary>
		public void Rotate(double angle)
		{
			double cos = Math.Cos(Math.PI * angle / 180.0);
			double sin = Math.Sin(Math.PI * angle / 180.0);
			this.Multiply(new PDFMatrix(cos, sin, -sin, cos, 0.0, 0.0));
		}

		public void Scale(double sx, double sy)
		{
			this.Multiply(new PDFMatrix(sx, 0.0, 0.0, sy, 0.0, 0.0));
		}

		public void Invert()
		{
			double det = 1.0 / (this.m11 * this.m22 - this.m12 * this.m21);
			PDFMatrix r = new PDFMatrix(this.m22 * det, -this.m12 * det, -this.m21 * det, this.m11 * det, 0.0, 0.0);
			r.tx = -this.tx * r.m11 - this.ty * r.m21;
			r.ty = -this.tx * r.m12 - this.ty * r.m22;
			this.m11 = r.m11;
			this.m12 = r.m12;
			this.m21 = r.m21;
			this.m22 = r.m22;
			this.tx = r.tx;
			this.ty = r.ty;
		}

		public PDFPoint TransformPoint(double x, double y)
		{
			return new PDFPoint(x * this.m11 + y * this.m21 + this.tx, x * this.m12 + y * this.m22 + this.ty);
		}

		public PDFPoint TransformPoint(PDFPoint point)
		{
			return this.TransformPoint(point.X, point.Y);
		}

		public void TransformPoints(PDFPoint[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				PDFPoint p = this.TransformPoint(points[i]);
				points[i].X = p.X;
				points[i].Y = p.Y;
			}
		}

		/// <summary>
		/// Points as x0, y0, x1, y1, ...
		/// </summary>
		public void TransformPoints(double[] points)
		{
			for (int i = 0; i + 1 < points.Length; i += 2)
			{
				PDFPoint p = this.TransformPoint(points[i], points[i + 1]);
				points[i] = p.X;
				points[i + 1] = p.Y;
			}
		}

		/// <summary>
		/// Vectors ignore the translation.
		/// </summary>
		public void TransformVectors(PDFPoint[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				double x = points[i].X;
				double y = points[i].Y;
				points[i].X = x * this.m11 + y * this.m21;
				points[i].Y = x * this.m12 + y * this.m22;
			}
		}

		public PDFMatrix Clone()
		{
			return new PDFMatrix(this);
		}

		/// <summary>The same transform as a GDI+ matrix; the caller disposes it.</summary>
		internal System.Drawing.Drawing2D.Matrix ToGdiMatrix()
		{
			return new System.Drawing.Drawing2D.Matrix((float)this.m11, (float)this.m12, (float)this.m21, (float)this.m22, (float)this.tx, (float)this.ty);
		}

		/// <summary>The rotation of the x axis, in degrees (0 to 360), as Rotate takes it.</summary>
		internal double GetRotationDegrees()
		{
			double angle = Math.Atan2(this.m12, this.m11) * 180.0 / Math.PI;
			return angle < 0.0 ? angle + 360.0 : angle;
		}

		public double[] ToRawDoubleArray()
		{
			return new double[] { this.m11, this.m12, this.m21, this.m22, this.tx, this.ty };
		}
	}
}
