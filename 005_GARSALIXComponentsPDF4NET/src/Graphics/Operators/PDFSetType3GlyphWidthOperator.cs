using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Used within the content stream of a Type 3 font program
    /// immediately after the d0 operator to specify the glyph's horizontal displacement (in glyph space).
    /// </summary>
    public class PDFSetType3GlyphWidthOperator : PDFContentStreamOperator
    {
        // WX
        private double _wx;
        // WY
        private double _wy;

        /// <summary>
        /// Constructor 
        /// </summary>
        public PDFSetType3GlyphWidthOperator()
            : base(PDFContentStreamOperatorType.SetType3GlyphWidth)
        {
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wx"></param>
        /// <param name="wy"></param>
        public PDFSetType3GlyphWidthOperator(double wx, double wy)
            : base(PDFContentStreamOperatorType.SetType3GlyphWidth)
        {
            // The width is a displacement in glyph space, given as (wx, wy).
            _wx = wx;
            _wy = wy;
        }

        /// <summary>
        /// Gets or sets the horizontal component of the glyph wx
        /// </summary>
        public double WX
        {
            get
            {
                return _wx;
            }
            set
            {
                _wx = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical component of the glyph.
        /// </summary>
        public double WY
        {
            get
            {
                return _wy;
            }
            set
            {
                _wy = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dest"></param>
        internal override void WriteOperator(System.IO.Stream dest)
        {
            // Both width components are written before the operator keyword.
            PDFSyntax.SaveReal(dest, new double[] { _wx, _wy });

            base.WriteOperator(dest);
        }
    }
}
