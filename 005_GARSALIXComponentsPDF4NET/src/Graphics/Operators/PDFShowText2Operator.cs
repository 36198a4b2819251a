using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Show text (TJ).
    /// </summary>
    public class PDFShowText2Operator : PDFContentStreamOperator
    {
        // Text with glyph positioning.
        private PDFCosArray _text;

        /// <summary>
        /// Constructor 
        /// </summary>
        public PDFShowText2Operator()
            : base(PDFContentStreamOperatorType.ShowText2)
        {
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="text">
        /// The text objects consist of one or more strings, each shown 
        /// individually, with provision for positioning each string.
        /// </param>
        public PDFShowText2Operator(PDFCosArray text)
            : base(PDFContentStreamOperatorType.ShowText2)
        {
            _text = text;
        }

        /// <summary>
        /// Gets or sets the text with glyph positioning.
        /// </summary>
        public PDFCosArray Text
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
            // With a null array nothing is written, including the operator.
            if (_text != null)
            {
                dest.WriteByte((byte)'[');
                for (int i = 0; i < _text.Length; i++)
                {
                    // Only numbers and strings are written; any other element type in the array is
                    // skipped silently.
                    if (_text[i].Type == PDFCosObjectType.Number)
                    {
                        PDFSyntax.SaveReal(dest, new double[] { (_text[i] as PDFCosNumber).Value });
                    }
                    else if (_text[i].Type == PDFCosObjectType.String)
                    {
                        PDFCosString text1 = (_text[i] as PDFCosString);
                        // Raw bytes take precedence over the text value; text is encoded only when
                        // no bytes are set.
                        byte[] bytes = text1.BinaryValue != null ? text1.BinaryValue
                            : PDFTextEncoding.GetBytes(text1.Value);
                        text1.Save(dest, bytes);
                    }
                }
                // An empty array still produces "[]" followed by the operator.
                dest.WriteByte((byte)']');
                base.WriteOperator(dest);
            }
        }
    }
}
