using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Defines the glyph width, vertical metrics and bounding box for a Type 3 font.
    /// </summary>
    public class PDFSetType3GlyphWidthAndBoundingBoxOperator : PDFContentStreamOperator
    {
        // WX	
        private double _wx;
        // WY	
        private double _wy;

        // LLX	
        private double _llx;
        // LLY	
        private double _lly;
        // URX	
        private double _urx;
        // URY	
        private double _ury;

        /// <summary>
        /// Constructor
        /// </summary>
        public PDFSetType3GlyphWidthAndBoundingBoxOperator()
            : base(PDFContentStreamOperatorType.SetType3GlyphWidthAndBoundingBox)
        {
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        public PDFSetType3GlyphWidthAndBoundingBoxOperator(double wx, double wy, double llx, double lly, double urx, double ury)
            : base(PDFContentStreamOperatorType.SetType3GlyphWidthAndBoundingBox)
        {
            // The width is (wx, wy) in glyph space, followed by the bounding box corners (llx,
            // lly) and (urx, ury).
            _wx = wx;
            _wy = wy;

            _llx = llx;
            _lly = lly;
            _urx = urx;
            _ury = ury;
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
        /// Gets or sets the vertical component of the glyph (wy)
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
        /// Gets or sets the x coordinate of the lower-left corner of the glyph bonding box. 
        /// </summary>
        public double LLX
        {
            get
            {
                return _llx;
            }
            set
            {
                _llx = value;
            }
        }

        /// <summary>
        /// Gets or sets the y coordinate of the lower-left corner of the glyph bonding box.
        /// </summary>
        public double LLY
        {
            get
            {
                return _lly;
            }
            set
            {
                _lly = value;
            }
        }

        /// <summary>
        /// Gets or sets the x coordinate of the upper-right corner of the glyph bonding box.
        /// </summary>
        public double URX
        {
            get
            {
                return _urx;
            }
            set
            {
                _urx = value;
            }
        }

        /// <summary>
        /// Gets or sets the y coordinate of the upper-right corner of the glyph bonding box 
        /// </summary>
        public double URY
        {
            get
            {
                return _ury;
            }
            set
            {
                _ury = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dest"></param>
        internal override void WriteOperator(System.IO.Stream dest)
        {
            // The operands must be written in the order wx wy llx lly urx ury.
            PDFSyntax.SaveReal(dest, new double[] { _wx, _wy, _llx, _lly, _urx, _ury });

            base.WriteOperator(dest);
        }
    }
}
