using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Appends a curve to the current path. The first point of the curve is 
    /// the current point. 
    /// </summary>
    /// <remarks>
    /// The second and third points are (x2, y2) and (x3, y3), respectively. 
    /// After the curve has been applied the current point is (x3, y3).
    /// </remarks>
    public class PDFVCurveToOperator : PDFContentStreamOperator
    {
        // x2
        private double _x2;
        // y2
        private double _y2;
        // x3
        private double _x3;
        // y3
        private double _y3;

        /// <summary>
        /// Constructor 
        /// </summary>
        public PDFVCurveToOperator()
            : base(PDFContentStreamOperatorType.VCurveTo)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="x2">The x coordinate of the end point.</param>
        /// <param name="y2">The y coordinate of the end point.</param>
        /// <param name="x3">The x coordinate of the third control point</param>
        /// <param name="y3">The y coordinate of the third control point</param>
        public PDFVCurveToOperator(double x2, double y2, double x3, double y3)
            : base(PDFContentStreamOperatorType.VCurveTo)
        {
            // The first control point is the current point, so only the second control point and
            // the end point are stored.
            _x2 = x2;
            _y2 = y2;
            _x3 = x3;
            _y3 = y3;
        }

        /// <summary>
        /// Gets or sets the x coordinate of the End of the curve.
        /// </summary>
        public double X2
        {
            get
            {
                return _x2;
            }
            set
            {
                _x2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the y coordinate of the End of the curve.
        /// </summary>
        public double Y2
        {
            get
            {
                return _y2;
            }
            set
            {
                _y2 = value;
            }
        }
        /// <summary>
        /// Gets or sets the x coordinate of the End of the curve.
        /// </summary>
        public double X3
        {
            get
            {
                return _x3;
            }
            set
            {
                _x3 = value;
            }
        }

        /// <summary>
        /// Gets or sets the y coordinate of the End of the curve.
        /// </summary>
        public double Y3
        {
            get
            {
                return _y3;
            }
            set
            {
                _y3 = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dest"></param>
        internal override void WriteOperator(System.IO.Stream dest)
        {
            // The operands are written in the order x2 y2 x3 y3; swapping the pairs would change
            // the curve's shape.
            PDFSyntax.SaveReal(dest, new double[] { _x2, _y2, _x3, _y3 });

            base.WriteOperator(dest);
        }
    }
}
