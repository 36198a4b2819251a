using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Show text ('"').
    /// </summary>
    public class PDFShowText4Operator : PDFContentStreamOperator
    {
        // Text to show.
        private PDFCosString _text;

        // Value for word spacing (acting as T<subscript x>)
        private double _wordSpacing;

        // Value for character spacing (acting as T<subscript c>)
        private double _characterSpacing;

        /// <summary>
        /// Constructor 
        /// </summary>
        public PDFShowText4Operator()
            : base(PDFContentStreamOperatorType.ShowText4)
        {
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="text">A string representing the text to show.</param>
        /// <param name="wordSpacing"></param>
        /// <param name="characterSpacing"></param>
        public PDFShowText4Operator(PDFCosString text, double wordSpacing, double characterSpacing)
            : base(PDFContentStreamOperatorType.ShowText4)
        {
            // The three-operand form writes word spacing, character spacing and the string, in
            // that order.
            _text = text;
            _wordSpacing = wordSpacing;
            _characterSpacing = characterSpacing;
        }

        /// <summary>
        /// Gets or sets the text to show.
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
        /// Gets or sets the  value for word spacing (acting as T<subscript x>).
        /// </summary>
        public double WordSpacing
        {
            get
            {
                return _wordSpacing;
            }
            set
            {
                _wordSpacing = value;
            }
        }

        /// <summary>
        /// Gets or sets the value for character spacing (acting as T<subscript c>).
        /// </summary>
        public double CharacterSpacing
        {
            get
            {
                return _characterSpacing;
            }
            set
            {
                _characterSpacing = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dest"></param>
        internal override void WriteOperator(System.IO.Stream dest)
        {
            if (_text != null)
            {
                // The two spacing values must come before the string in the operand order.
                PDFSyntax.SaveReal(dest, new double[] { _wordSpacing, _characterSpacing });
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
