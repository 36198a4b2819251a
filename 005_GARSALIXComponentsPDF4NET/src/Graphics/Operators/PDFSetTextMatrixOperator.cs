using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Set the text line matrix(Tm) and the text matrix .
    /// </summary>
    public class PDFSetTextMatrixOperator : PDFContentStreamOperator
    {
        // Index 0 in the matrix array.
        private double _m11;
        // Index 1 in the matrix array.
        private double _m12;
        // Index 2 in the matrix array.
        private double _m21;
        // Index 3 in the matrix array
        private double _m22;
        // Index 4 in the matrix array
        private double _dx;
        // Index 5 in the matrix array.
        private double _dy;

        /// <summary>
        /// 
        /// </summary>
        public PDFSetTextMatrixOperator()
            : base(PDFContentStreamOperatorType.SetTextMatrix)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="m11"></param>
        /// <param name="m12"></param>
        /// <param name="m21"></param>
        /// <param name="m22"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        public PDFSetTextMatrixOperator(double m11, double m12, double m21, double m22,
            double dx, double dy)
            : base(PDFContentStreamOperatorType.SetTextMatrix)
        {
            // The six values form the array [m11 m12 m21 m22 dx dy]; for example 1 0 0 1 100 700
            // moves text to (100, 700) without scaling.
            _m11 = m11;
            _m12 = m12;
            _m21 = m21;
            _m22 = m22;
            _dx = dx;
            _dy = dy;
        }

        /// <summary>
        /// Gets or sets the Index 0(m11) in the matrix array.
        /// </summary>
        public double M11
        {
            get
            {
                return this._m11;
            }
            set
            {
                this._m11 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Index 1(m12) in the matrix array.
        /// </summary>
        public double M12
        {
            get
            {
                return this._m12;
            }
            set
            {
                this._m12 = value;
            }
        }

        /// <summary>
        /// Gets or sets.the Index 2(m21) in the matrix array.
        /// </summary>
        public double M21
        {
            get
            {
                return this._m21;
            }
            set
            {
                this._m21 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Index 3(m22) in the matrix array.
        /// </summary>
        public double M22
        {
            get
            {
                return this._m22;
            }
            set
            {
                this._m22 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Index 4(dx) in the matrix array.
        /// </summary>
        public double DX
        {
            get
            {
                return this._dx;
            }
            set
            {
                this._dx = value;
            }
        }

        /// <summary>
        /// Gets or sets the Index 5(dy) in the matrix array.
        /// </summary>
        public double DY
        {
            get
            {
                return this._dy;
            }
            set
            {
                this._dy = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dest"></param>
        internal override void WriteOperator(System.IO.Stream dest)
        {
            // The order of the operands must match the matrix array order, indices 0 to 5.
            PDFSyntax.SaveReal(dest, new double[] { _m11, _m12, _m21, _m22, _dx, _dy });
            base.WriteOperator(dest);
        }
    }
}
