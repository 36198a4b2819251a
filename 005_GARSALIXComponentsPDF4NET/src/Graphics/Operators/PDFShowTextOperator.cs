using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Show text (Tj).
    /// </summary>
    public class PDFShowTextOperator : PDFContentStreamOperator
    {
        // Text to show.
        private PDFCosString _text;

        /// <summary>
        /// Constructor 
        /// </summary>
        public PDFShowTextOperator()
            : base(PDFContentStreamOperatorType.ShowText)
        {
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="text"></param>
        public PDFShowTextOperator(PDFCosString text)
            : base(PDFContentStreamOperatorType.ShowText)
        {
            _text = text;
        }

        /// <summary>
        /// Gets or sets the Text to show.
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
            // With null text, nothing is written.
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
