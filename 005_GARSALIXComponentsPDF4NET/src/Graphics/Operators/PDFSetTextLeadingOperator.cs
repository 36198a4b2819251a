using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Set the text leading (TL), which is a text space-unit.
    /// </summary>
    public class PDFSetTextLeadingOperator : PDFContentStreamOperator
    {
        // The text leading.
        private double _textLeading;

        /// <summary>
        /// Constructor 
        /// </summary>
        public PDFSetTextLeadingOperator()
            : base(PDFContentStreamOperatorType.SetTextLeading)
        {
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="textLeading"> The text leading.</param>
        public PDFSetTextLeadingOperator(double textLeading)
            : base(PDFContentStreamOperatorType.SetTextLeading)
        {
            // The value is not scaled by the font size.
            _textLeading = textLeading;
        }

        /// <summary>
        /// Gets or sets the text leading in the an unscalled 
        /// text space-unit.
        /// </summary>
        public double TextLeading
        {
            get
            {
                return this._textLeading;
            }
            set
            {
                this._textLeading = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dest"></param>
        internal override void WriteOperator(System.IO.Stream dest)
        {
            // The single operand is followed by the operator keyword from base.Save.
            PDFSyntax.SaveReal(dest, new double[] { _textLeading });
            base.WriteOperator(dest);
        }
    }
}
