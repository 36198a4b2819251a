/*
 * Holds a 2D affine transform as six doubles in the order m11 m12 m21 m22 tx ty, mapping a point
 * by x' = m11·x + m21·y + tx and y' = m12·x + m22·y + ty. Instances are mutable: Invert, Multiply,
 * Translate, Rotate and Scale overwrite the fields in place, while the static Create methods build
 * fresh matrices. The point and vector helpers return new PdfPoint objects, and the vector forms
 * ignore translation. The query methods build on those helpers to derive bounding boxes, rotation
 * angles and axis scales. ToGdiMatrix and the Matrix constructor convert to and from
 * System.Drawing matrices.
 */
using System;
using System.Drawing.Drawing2D;
using System.Globalization;
using CMapCodespace;


namespace App.Primitives
{
    internal class AffineMatrix
    {
        #region Fields (6)

        /// <summary>
        /// (m11, m12) is where the x unit vector lands and (m21, m22) is where the y unit vector
        /// lands.
        /// </summary>
        private double m11;
        private double m12;
        private double m21;
        private double m22;
        /// <summary>
        /// Translation added after the linear part; it is where the origin lands.
        /// </summary>
        private double tx;
        private double ty;

        #endregion

        #region Constructors (5)

        public AffineMatrix()
        {
            this.m11 = 1.0;
            this.m12 = 0.0;
            this.m21 = 0.0;
            this.m22 = 1.0;
            this.tx = 0.0;
            this.ty = 0.0;
        }

        public AffineMatrix(double m11, double m12, double m21, double m22, double tx, double ty)
        {
            this.m11 = m11;
            this.m12 = m12;
            this.m21 = m21;
            this.m22 = m22;
            this.tx = tx;
            this.ty = ty;
        }

        /// <summary>
        /// Reads the first six elements in field order; an array with fewer than six elements
        /// throws.
        /// </summary>
        internal AffineMatrix(double[] values)
        {
            this.m11 = values[0];
            this.m12 = values[1];
            this.m21 = values[2];
            this.m22 = values[3];
            this.tx = values[4];
            this.ty = values[5];
        }

        internal AffineMatrix(AffineMatrix source)
        {
            this.m11 = source.M11;
            this.m12 = source.M12;
            this.m21 = source.M21;
            this.m22 = source.M22;
            this.tx = source.TX;
            this.ty = source.TY;
        }

        /// <summary>
        /// Copies the six GDI+ elements, widening them from float to double.
        /// </summary>
        internal AffineMatrix(System.Drawing.Drawing2D.Matrix matrix)
        {
            this.m11 = matrix.Elements[0];
            this.m12 = matrix.Elements[1];
            this.m21 = matrix.Elements[2];
            this.m22 = matrix.Elements[3];
            this.tx = matrix.Elements[4];
            this.ty = matrix.Elements[5];
        }
        #endregion

        #region Methods (20)

        public override string ToString()
        {
            return ("[" + this.FormatValues() + "]");
        }

        public void Invert()
        {
            // Uses the closed-form 2x2 inverse; a zero determinant gives infinite or NaN entries
            // rather than an exception. Example: [2 0 0 2 4 6] inverts to [0.5 0 0 0.5 -2 -3].
            double inverseDeterminant = 1.0 / ((this.m11 * this.m22) - (this.m12 * this.m21));
            double newM11 = this.m22 * inverseDeterminant;
            double newM12 = -this.m12 * inverseDeterminant;
            double newM21 = -this.m21 * inverseDeterminant;
            double newM22 = this.m11 * inverseDeterminant;
            // The new translation is the old one mapped through the inverted linear part and
            // negated, so it must read the new values, not the fields.
            double newTx = (-this.tx * newM11) - (this.ty * newM21);
            double newTy = (-this.tx * newM12) - (this.ty * newM22);
            this.m11 = newM11;
            this.m12 = newM12;
            this.m21 = newM21;
            this.m22 = newM22;
            this.tx = newTx;
            this.ty = newTy;
        }

        public void Multiply(AffineMatrix matrix)
        {
            // Multiplies without the prepend flag, so the argument's transform acts on points
            // before this one does.
            this.Multiply(matrix, false);
        }

        public PdfPoint TransformVector(PdfPoint point)
        {
            return this.TransformVector(point.X, point.Y);
        }

        public PdfPoint TransformPoint(double x, double y)
        {
            PdfPoint point = new PdfPoint();
            point.X = (this.m11 * x) + (this.m21 * y) + this.tx;
            point.Y = (this.m12 * x) + (this.m22 * y) + this.ty;
            return point;
        }

        public void TransformPoint(ref double x, ref double y)
        {
            double newX = (this.m11 * x) + (this.m21 * y) + this.tx;
            double newY = (this.m12 * x) + (this.m22 * y) + this.ty;
            x = newX;
            y = newY;
        }

        /// <summary>
        /// Applies only the linear part, for directions and distances that must not be shifted.
        /// </summary>
        public PdfPoint TransformVector(double x, double y)
        {
            PdfPoint point = new PdfPoint();
            point.X = (this.m11 * x) + (this.m21 * y);
            point.Y = (this.m12 * x) + (this.m22 * y);
            return point;
        }

        internal bool IsUnrotated()
        {
            // True when each off-diagonal term is more than 1000 times smaller than its diagonal
            // partner; for example m11 = 1 and m12 = 0.0005 pass, since 0.5 < 1.
            return ((Math.Abs((double)(this.M12 * 1000.0)) < Math.Abs(this.M11)) && (Math.Abs((double)(this.M21 * 1000.0)) < Math.Abs(this.M22)));
        }

        internal bool IsQuarterTurned()
        {
            // The mirror test: the diagonal terms are negligible next to the off-diagonal ones, as
            // for a rotation of 90 or 270 degrees.
            return ((Math.Abs((double)(this.M11 * 1000.0)) < Math.Abs(this.M12)) && (Math.Abs((double)(this.M22 * 1000.0)) < Math.Abs(this.M21)));
        }

        internal double[] GetBoundingBox(double x1, double y1, double x2, double y2)
        {
            double[] bounds = new double[] { x1, y1, x2, y2 };
            // A box with x1 greater than x2 is returned untransformed; y1 and y2 are not checked.
            if (x1 > x2)
            {
                return bounds;
            }
            // All four corners are mapped because a rotation or shear can move any of them to an
            // extreme. Example: a 90-degree rotation maps (0, 0, 10, 20) to (-20, 0, 0, 10).
            PdfPoint p1 = this.TransformPoint(x1, y1);
            PdfPoint p2 = this.TransformPoint(x1, y2);
            PdfPoint p3 = this.TransformPoint(x2, y2);
            PdfPoint p4 = this.TransformPoint(x2, y1);
            bounds[0] = Math.Min(Math.Min(p1.X, p2.X), Math.Min(p3.X, p4.X));
            bounds[1] = Math.Min(Math.Min(p1.Y, p2.Y), Math.Min(p3.Y, p4.Y));
            bounds[2] = Math.Max(Math.Max(p1.X, p2.X), Math.Max(p3.X, p4.X));
            bounds[3] = Math.Max(Math.Max(p1.Y, p2.Y), Math.Max(p3.Y, p4.Y));
            return bounds;
        }

        internal double GetRotationAngle()
        {
            double angle = 0.0;
            // Maps a point on the x axis and measures its direction from (tx, ty), where the
            // origin lands; the result is in radians, from 0 up to but not including 2π.
            PdfPoint point = this.TransformPoint(10.0, 0.0);
            // Splitting by quadrant keeps every atan argument non-negative. A direction exactly
            // along the positive x axis matches none of the tests and keeps 0, as does a zero
            // linear part.
            if ((point.X >= this.tx) && (point.Y > this.ty))
            {
                angle = Math.Atan((point.Y - this.ty) / (point.X - this.tx));
            }
            if ((point.X < this.tx) && (point.Y >= this.ty))
            {
                if (point.Y > this.ty)
                {
                    angle = 1.5707963267948966 + Math.Atan((this.tx - point.X) / (point.Y - this.ty));
                }
                else
                {
                    // A direction exactly along the negative x axis gives π.
                    angle = 3.1415926535897931;
                }
            }
            if ((point.X < this.tx) && (point.Y < this.ty))
            {
                angle = 3.1415926535897931 + Math.Atan((this.ty - point.Y) / (this.tx - point.X));
            }
            if ((point.X >= this.tx) && (point.Y < this.ty))
            {
                angle = 4.7123889803846897 + Math.Atan((point.X - this.tx) / (this.ty - point.Y));
            }
            return angle;
        }

        internal PdfPoint GetScaleFactors()
        {
            // The axis scales are the lengths of the mapped unit vectors: [3 4 0 2 0 0] gives (5,
            // 2).
            PdfPoint[] unitX = new PdfPoint[] { new PdfPoint(1.0, 0.0) };
            this.TransformVectors(unitX);
            double x = Math.Sqrt(unitX[0].X * unitX[0].X + unitX[0].Y * unitX[0].Y);
            // A length within 1E-07 of 1 snaps to exactly 1 to absorb rounding.
            if (Math.Abs(1 - x) < 1E-07)
            {
                x = 1.0;
            }
            PdfPoint[] unitY = new PdfPoint[] { new PdfPoint(0.0, 1.0) };
            this.TransformVectors(unitY);
            double y = Math.Sqrt(unitY[0].X * unitY[0].X + unitY[0].Y * unitY[0].Y);
            if (Math.Abs(1 - y) < 1E-07)
            {
                y = 1.0;
            }
            return new PdfPoint(x, y);
        }

        internal string FormatValues()
        {
            // Invariant culture with at most six decimals makes the text independent of locale;
            // 0.5 prints as 0.5 and 1/3 as 0.333333.
            return string.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######}", new object[] { this.m11, this.m12, this.m21, this.m22, this.tx, this.ty });
        }

        public void Multiply(AffineMatrix matrix, bool prepend)
        {
            double newM11;
            double newM12;
            double newM21;
            double newM22;
            double newTx;
            double newTy;
            // Without prepend the argument acts on points first and this matrix second; with
            // prepend this matrix acts first. Example: identity, then Translate(5, 0), then
            // Scale(2, 2) gives [2 0 0 2 5 0], so (1, 0) maps to (7, 0).
            if (!prepend)
            {
                newM11 = (this.m11 * matrix.m11) + (this.m21 * matrix.m12);
                newM12 = (this.m12 * matrix.m11) + (this.m22 * matrix.m12);
                newTx = ((this.m11 * matrix.tx) + (this.m21 * matrix.ty)) + this.tx;
                newM21 = (this.m11 * matrix.m21) + (this.m21 * matrix.m22);
                newM22 = (this.m12 * matrix.m21) + (this.m22 * matrix.m22);
                newTy = ((this.m12 * matrix.tx) + (this.m22 * matrix.ty)) + this.ty;
            }
            else
            {
                newM11 = (this.m11 * matrix.m11) + (this.m12 * matrix.m21);
                newM12 = (this.m11 * matrix.m12) + (this.m12 * matrix.m22);
                newM21 = (this.m21 * matrix.m11) + (this.m22 * matrix.m21);
                newM22 = (this.m21 * matrix.m12) + (this.m22 * matrix.m22);
                newTx = ((this.tx * matrix.m11) + (this.ty * matrix.m21)) + matrix.tx;
                newTy = ((this.tx * matrix.m12) + (this.ty * matrix.m22)) + matrix.ty;
            }
            // All six values are computed before any field is written, because each new value
            // reads the old ones.
            this.m11 = newM11;
            this.m12 = newM12;
            this.m21 = newM21;
            this.m22 = newM22;
            this.tx = newTx;
            this.ty = newTy;
        }

        public void Translate(double offsetX, double offsetY)
        {
            AffineMatrix translation = new AffineMatrix(1.0, 0.0, 0.0, 1.0, offsetX, offsetY);
            this.Multiply(translation);
        }

        public void Rotate(double angle)
        {
            // The angle is in degrees; a positive angle turns the x axis toward the y axis.
            double cos = Math.Cos((3.1415926535897931 * angle) / 180.0);
            double sin = Math.Sin((3.1415926535897931 * angle) / 180.0);
            AffineMatrix rotation = new AffineMatrix(cos, sin, -sin, cos, 0.0, 0.0);
            this.Multiply(rotation);
        }

        public void Scale(double scaleX, double scaleY)
        {
            AffineMatrix scaling = new AffineMatrix(scaleX, 0.0, 0.0, scaleY, 0.0, 0.0);
            this.Multiply(scaling);
        }

        internal Matrix ToGdiMatrix()
        {
            float m11 = (float)this.m11;
            float m12 = (float)this.m12;
            float m21 = (float)this.m21;
            float m22 = (float)this.m22;
            // A linear part that is zero after float conversion is replaced with identity scaling,
            // and the translation is kept.
            if (((m11 == 0f) && (m12 == 0f)) && ((m21 == 0f) && (m22 == 0f)))
            {
                m11 = 1f;
                m22 = 1f;
            }
            return new Matrix(m11, m12, m21, m22, (float)this.tx, (float)this.ty);
        }

        public void TransformPoints(PdfPoint[] points)
        {
            for (int i = 0; i < points.Length; i++)
            {
                // Replaces each array element with a new point, so the original PdfPoint objects
                // are left unchanged.
                points[i] = this.TransformPoint(points[i]);
            }
        }

        public void TransformVectors(PdfPoint[] points)
        {
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = this.TransformVector(points[i]);
            }
        }

        public PdfPoint TransformPoint(PdfPoint point)
        {
            return this.TransformPoint(point.X, point.Y);
        }

        #endregion

        #region Properties (7)

        public double M11
        {
            get
            {
                return this.m11;
            }
            set
            {
                this.m11 = value;
            }
        }

        public double M12
        {
            get
            {
                return this.m12;
            }
            set
            {
                this.m12 = value;
            }
        }

        public double M21
        {
            get
            {
                return this.m21;
            }
            set
            {
                this.m21 = value;
            }
        }

        public double M22
        {
            get
            {
                return this.m22;
            }
            set
            {
                this.m22 = value;
            }
        }

        public double TX
        {
            get
            {
                return this.tx;
            }
            set
            {
                this.tx = value;
            }
        }

        public double TY
        {
            get
            {
                return this.ty;
            }
            set
            {
                this.ty = value;
            }
        }

        internal bool IsIdentity
        {
            get
            {
                // Exact comparison, so any rounding leftover makes this false.
                return (((((this.m11 == 1.0) && (this.m12 == 0.0)) && ((this.m21 == 0.0) && (this.m22 == 1.0))) && (this.tx == 0.0)) && (this.ty == 0.0));
            }
        }
        #endregion 

        // Static Methods (3) 

        public static AffineMatrix CreateTranslation(double offsetX, double offsetY)
        {
            // These fresh matrices equal the ones that Translate, Rotate and Scale multiply into
            // an existing matrix.
            return new AffineMatrix(1.0, 0.0, 0.0, 1.0, offsetX, offsetY);
        }

        public static AffineMatrix CreateRotation(double angle)
        {
            double cos = Math.Cos((3.1415926535897931 * angle) / 180.0);
            double sin = Math.Sin((3.1415926535897931 * angle) / 180.0);
            return new AffineMatrix(cos, sin, -sin, cos, 0.0, 0.0);
        }

        public static AffineMatrix CreateScale(double scaleX, double scaleY)
        {
            return new AffineMatrix(scaleX, 0.0, 0.0, scaleY, 0.0, 0.0);
        }
    }
}
