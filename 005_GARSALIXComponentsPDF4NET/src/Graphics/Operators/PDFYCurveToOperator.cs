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
    public class PDFYCurveToOperator : PDFContentStreamOperator
    {
        // x1
        private double _x1;
        // y1
        private double _y1;
        // x3
        private double _x3;
        // y3
        private double _y3;

        /// <summary>
        /// 
        /// </summary>
        public PDFYCurveToOperator()
            : base(PDFContentStreamOperatorType.YCurveTo)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="x1">The x coordinate of the end point.</param>
        /// <param name="y1">The y coordinate of the end point.</param>
        /// <param name="x3">The x coordinate of the third control point</param>
        /// <param name="y3">The y coordinate of the third control point</param>
        public PDFYCurveToOperator(double x1, double y1, double x3, double y3)
            : base(PDFContentStreamOperatorType.YCurveTo)
        {
            // The end point also serves as the second control point, so only the first control
            // point and the end point are stored.
            _x1 = x1;
            _y1 = y1;
            _x3 = x3;
            _y3 = y3;
        }

        /// <summary>
        /// Gets or sets the x coordinate of the End of the curve.
        /// </summary>
        public double X1
        {
            get
            {
                return _x1;
            }
            set
            {
                _x1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the y coordinate of the End of the curve.
        /// </summary>
        public double Y1
        {
            get
            {
                return _y1;
            }
            set
            {
                _y1 = value;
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
            // The operands are written in the order x1 y1 x3 y3.
            PDFSyntax.SaveReal(dest, new double[] { _x1, _y1, _x3, _y3 });

            base.WriteOperator(dest);
        }
    }
}
