using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Set the word spacing (Tw), which is a text space-unit.
    /// </summary>
    public class PDFSetWordSpacingOperator : PDFContentStreamOperator
    {
        // Word spacing.
        private double _wordSpacing;

        /// <summary>
        /// Constructor 
        /// </summary>
        public PDFSetWordSpacingOperator()
            : base(PDFContentStreamOperatorType.SetWordSpacing)
        {
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="wordSpacing"></param>
        public PDFSetWordSpacingOperator(double wordSpacing)
            : base(PDFContentStreamOperatorType.SetWordSpacing)
        {
            // The spacing is in unscaled text space units.
            _wordSpacing = wordSpacing;
        }

        /// <summary>
        /// Gets or sets the word spacing.
        /// </summary>
        public double WordSpacing
        {
            get
            {
                return this._wordSpacing;
            }
            set
            {
                this._wordSpacing = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dest"></param>
        internal override void WriteOperator(System.IO.Stream dest)
        {
            // The single operand is followed by the operator keyword from base.Save.
            PDFSyntax.SaveReal(dest, new double[] { _wordSpacing });
            base.WriteOperator(dest);
        }
    }
}
