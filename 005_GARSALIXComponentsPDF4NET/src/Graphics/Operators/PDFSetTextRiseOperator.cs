using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Set the text rise (Ts), which is a text space-unit.
    /// </summary>
    public class PDFSetTextRiseOperator : PDFContentStreamOperator
    {
        // Text rise.
        private double _textRise;

        /// <summary>
        /// Constructor 
        /// </summary>
        public PDFSetTextRiseOperator()
            : base(PDFContentStreamOperatorType.SetTextRise)
        {
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        public PDFSetTextRiseOperator(double textRise)
            : base(PDFContentStreamOperatorType.SetTextRise)
        {
            // A positive rise moves the baseline up and a negative one moves it down.
            _textRise = textRise;
        }

        /// <summary>
        /// Gets or sets the distance to move the baseline up or down, if this value is
        /// positive or negative, respectivelly.
        /// </summary>
        public double TextRendering
        {
            get
            {
                return this._textRise;
            }
            set
            {
                this._textRise = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dest"></param>
        internal override void WriteOperator(System.IO.Stream dest)
        {
            // The single operand is followed by the operator keyword from base.Save.
            PDFSyntax.SaveReal(dest, new double[] { _textRise });
            base.WriteOperator(dest);
        }
    }
}
