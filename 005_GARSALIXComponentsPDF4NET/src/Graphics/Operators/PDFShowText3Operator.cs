using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Show text ('"').
    /// </summary>
    public class PDFShowText3Operator : PDFContentStreamOperator
    {
        // Text to show.
        private PDFCosString _text;

        /// <summary>
        /// Constructor 
        /// </summary>
        public PDFShowText3Operator()
            : base(PDFContentStreamOperatorType.ShowText3)
        {
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="text">A string representing the text to show.</param>
        public PDFShowText3Operator(PDFCosString text)
            : base(PDFContentStreamOperatorType.ShowText3)
        {
            _text = text;
        }

        /// <summary>
        /// Gets or sets the text to show..
        /// </summary>
        public PDFCosString Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="dest"></param>
        internal override void WriteOperator(System.IO.Stream dest)
        {
            // With null text, neither the string nor the operator is written.
            if (_text != null)
            {
                // Raw bytes take precedence; the text value is encoded only when no binary value
                // is present.
                byte[] bytes = _text.BinaryValue != null ? _text.BinaryValue
                    : PDFTextEncoding.GetBytes(_text.Value);
                _text.Save(dest, bytes);
                base.WriteOperator(dest);
            }
        }
    }
}
