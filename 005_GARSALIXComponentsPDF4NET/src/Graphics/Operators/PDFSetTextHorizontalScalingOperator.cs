using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Set horizontal scaling (Tz).
    /// </summary>
    public class PDFSetTextHorizontalScalingOperator : PDFContentStreamOperator
    {
        // Horizontal scaling factor.
        private double _horizontalScaling;

        /// <summary>
        /// Constructor
        /// </summary>
        public PDFSetTextHorizontalScalingOperator()
            : base(PDFContentStreamOperatorType.SetTextHorizontalScaling)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="horizontalScaling"> 
        /// Horizontal scaling factor, where 100 denotes normal scaling,
        /// larger values expand the character width and smaller values 
        /// compress it.
        /// </param>
        public PDFSetTextHorizontalScalingOperator(double horizontalScaling)
            : base(PDFContentStreamOperatorType.SetTextHorizontalScaling)
        {
            // 100 is normal width; for example 50 draws glyphs at half width and 200 at double
            // width.
            _horizontalScaling = horizontalScaling;
        }

        /// <summary>
        /// Gets or sets the horizontal scaling factor, where 100 denotes normal scaling,
        /// larger values expand the character width and smaller values 
        /// compress it.
        /// </summary>
        public double HorizontalScaling
        {
            get
            {
                return this._horizontalScaling;
            }
            set
            {
                this._horizontalScaling = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dest"></param>
        internal override void WriteOperator(System.IO.Stream dest)
        {
            // The operand is written before the operator keyword appended by base.Save.
            PDFSyntax.SaveReal(dest, new double[] { _horizontalScaling });
            base.WriteOperator(dest);
        }
    }
}
