using System;
using System.Linq;
using System.Drawing.Drawing2D;

namespace evmelix_symbol06
{
    /// <summary>
    /// Describes PDF transformation matrix.
    /// </summary>
    internal class evmelix_symbol051
    {
        /// <summary>
        /// M11 component.
        /// </summary>
        private double _m11;
        /// <summary>
        /// M12 component.
        /// </summary>
        private double _m12;
        /// <summary>
        /// M21 component.
        /// </summary>
        private double _m21;
        /// <summary>
        /// M22 component.
        /// </summary>
        private double _m22;
        /// <summary>
        /// TX component.
        /// </summary>
        private double _tx;
        /// <summary>
        /// TY component.
        /// </summary>
        private double _ty;

        /// <summary>
        /// Initializes a new instance of the Matrix class.
        /// </summary>
        internal evmelix_symbol051()
        {
            // initialize to identity matrix
            _m11 = 1.0F;
            // The fields are doubles; the float literals convert exactly, so this is still the
            // identity.
            _m12 = 0.0F;
            _m21 = 0.0F;
            _m22 = 1.0F;
            _tx = 0.0F;
            _ty = 0.0F;
        }

        /// <summary>
        /// Initializes a new instance of the Matrix class.
        /// </summary>
        /// <param name="m11">M11 component.</param>
        /// <param name="m12">M12 component.</param>
        /// <param name="m21">M21 component.</param>
        /// <param name="m22">M22 component.</param>
        /// <param name="tx">TX component.</param>
        /// <param name="ty">TY component.</param>
        internal evmelix_symbol051(double m11, double m12, double m21, double m22, double tx, double ty)
        {
            _m11 = m11;
            _m12 = m12;
            _m21 = m21;
            _m22 = m22;
            _tx = tx;
            _ty = ty;
        }

        /// <summary>
        /// Initializes a new instance of the Matrix class.
        /// </summary>
        /// <param name="elements">
        /// Array of 6 elements correspoding to matrix values.
        /// </param>
        internal evmelix_symbol051(double[] elements)
        {
            // Needs at least six elements, in PDF order a b c d e f; a shorter array throws
            // IndexOutOfRangeException, and extra elements are ignored.
            _m11 = elements[0];
            _m12 = elements[1];
            _m21 = elements[2];
            _m22 = elements[3];
            _tx = elements[4];
            _ty = elements[5];
        }

        /// <summary>
        /// Initializes a new instance of the Matrix class.
        /// </summary>
        /// <param name="matrix">
        /// PDF matrix object.
        /// </param>
        internal evmelix_symbol051(evmelix_symbol051 matrix)
        {
            // Copies the values, so later changes to either matrix do not affect the other.
            _m11 = matrix.M11;
            _m12 = matrix.M12;
            _m21 = matrix.M21;
            _m22 = matrix.M22;
            _tx = matrix.TX;
            _ty = matrix.TY;
        }

        /// <summary>
        /// Initializes a new instance of the Matrix class.
        /// </summary>
        /// <param name="matrix">
        /// GDI+ matrix object.
        /// </param>
        internal evmelix_symbol051(System.Drawing.Drawing2D.Matrix matrix)
        {
            // Elements is a float array (the GDI+ order m11 m12 m21 m22 dx dy), widened here to
            // double.
            _m11 = matrix.Elements[0];
            _m12 = matrix.Elements[1];
            _m21 = matrix.Elements[2];
            _m22 = matrix.Elements[3];
            _tx = matrix.Elements[4];
            _ty = matrix.Elements[5];
        }

        /// <summary>
        /// Gets or sets M11 component.
        /// </summary>
        internal double M11
        {
            get
            {
                return _m11;
            }
            set
            {
                _m11 = value;
            }
        }

        /// <summary>
        /// Gets or sets M12 component.
        /// </summary>
        internal double M12
        {
            get
            {
                return _m12;
            }
            set
            {
                _m12 = value;
            }
        }

        /// <summary>
        /// Gets or sets M21 component.
        /// </summary>
        internal double M21
        {
            get
            {
                return _m21;
            }
            set
            {
                _m21 = value;
            }
        }

        /// <summary>
        /// Gets or sets M22 component.
        /// </summary>
        internal double M22
        {
            get
            {
                return _m22;
            }
            set
            {
                _m22 = value;
            }
        }

        /// <summary>
        /// Gets or sets TX component.
        /// </summary>
        internal double TX
        {
            get
            {
                return _tx;
            }
            set
            {
                _tx = value;
            }
        }

        /// <summary>
        /// Gets or sets TY component.
        /// </summary>
        internal double TY
        {
            get
            {
                return _ty;
            }
            set
            {
                _ty = value;
            }
        }
        /// <summary>
        /// Multiplies this m by b matrix.
        /// </summary>
        /// <param name="b">
        /// Mutiplication item.
        /// </param>
        internal void evmelix_symbol00(evmelix_symbol051 b)
        {
            // Product this × b in the column-vector sense, so b is applied first and this second.
            // For example, this = scale(2,2) and b = translate(5,0) give tx = 10.
            double num1 = (_m11 * b._m11) + (_m21 * b._m12);
            double num2 = (_m12 * b._m11) + (_m22 * b._m12);
            // The translation of b passes through this matrix's linear part before this matrix's
            // own translation is added.
            double num3 = (_m11 * b._tx) + (_m21 * b._ty) + _tx;
            double num4 = (_m11 * b._m21) + (_m21 * b._m22);
            double num5 = (_m12 * b._m21) + (_m22 * b._m22);
            double num6 = (_m12 * b._tx) + (_m22 * b._ty) + _ty;

            // The results are built in temporaries first because every new value depends on the
            // old values of several fields.
            _m11 = num1;
            _m12 = num2;
            _m21 = num4;
            _m22 = num5;
            _tx = num3;
            _ty = num6;
        }

        /// <summary>
        /// Translate current matrix.
        /// </summary>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        internal void evmelix_symbol00(double x, double y)
        {
            // Because multiplication applies the new matrix first, the translation happens in the
            // current local coordinates. For example, on scale(2,2), translating by (1,0) moves
            // the origin by 2 units.
            evmelix_symbol051 translateMatrix = new evmelix_symbol051(1, 0, 0, 1, x, y);
            this.evmelix_symbol00(translateMatrix);
        }

        /// <summary>
        /// Rotate matrix by angle.
        /// </summary>
        /// <param name="angle">
        /// Angle value.
        /// </param>
        internal void evmelix_symbol06(double angle)
        {
            // The angle is in degrees. For example, 90 gives cos 0 and sin 1, which maps (1,0) to
            // (0,1).
            double cosAngle = Math.Cos(Math.PI * angle / 180); // radians multiplier
            double sinAngle = Math.Sin(Math.PI * angle / 180); // radians multiplier

            evmelix_symbol051 rotateMatrix = new evmelix_symbol051(cosAngle, sinAngle, -sinAngle, cosAngle, 0, 0);
            this.evmelix_symbol00(rotateMatrix);
        }

        /// <summary>
        /// Scales current matrix with xScale and yScale.
        /// </summary>
        /// <param name="xScale">
        /// X scale dimension.
        /// </param>
        /// <param name="yScale">
        /// Y scale dimension.
        /// </param>
        internal void evmelix_symbol01(double xScale, double yScale)
        {
            // A zero scale makes the matrix singular, and every point then collapses onto a line
            // or a single point.
            evmelix_symbol051 scaleMatrix = new evmelix_symbol051(xScale, 0, 0, yScale, 0, 0);
            this.evmelix_symbol00(scaleMatrix);
        }

        /// <summary>
        /// Get GDI+ matrix from current.
        /// </summary>
        /// <returns>
        /// GDI+ matrix.
        /// </returns>
        internal System.Drawing.Drawing2D.Matrix dgx()
        {
            // Converts to float, so precision beyond single precision is lost.
            return new System.Drawing.Drawing2D.Matrix((float)_m11, (float)_m12, (float)_m21, (float)_m22, (float)_tx, (float)_ty);
        }

        /// <summary>
        /// Get matrix string representation.
        /// </summary>
        /// <returns>
        /// String.
        /// </returns>
        public override string ToString()
        {
            // Prints at most six decimals with no trailing zeros, using the current culture's
            // decimal separator. For example, the identity prints as [1 0 0 1 0 0].
            return string.Format("[{0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######}]", _m11, _m12, _m21, _m22, _tx, _ty);
        }
    }
}
