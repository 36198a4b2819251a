using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Sets the text rendering mode.
    /// </summary>
    public class PDFSetTextRenderingOperator : PDFContentStreamOperator
    {
        // The kind of rendering.
        private int _textRendering;

        /// <summary>
        /// Constructor 
        /// </summary>
        public PDFSetTextRenderingOperator()
            : base(PDFContentStreamOperatorType.SetTextRendering)
        {
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="textRendering">The text rendering mode.</param>
        public PDFSetTextRenderingOperator(int textRendering)
            : base(PDFContentStreamOperatorType.SetTextRendering)
        {
            // The constructor stores the value as given, while the TextRendering setter clamps it
            // to 0 through 7.
            this._textRendering = textRendering;
        }

        /// <summary>
        /// Gets or sets the number determining which <see cref="PDFTextRenderMode"/> to use. 
        /// </summary>
        /// <seealso cref="PDFTextRenderMode"/>
        public int TextRendering
        {
            get
            {
                return this._textRendering;
            }
            set
            {
                // Out-of-range values are clamped rather than rejected; for example -3 becomes 0
                // and 12 becomes 7.
                this._textRendering = value < 0 ? 0 : (value > 7 ? 7 : value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dest"></param>
        internal override void WriteOperator(System.IO.Stream dest)
        {
            // The mode is written as an integer, not a real.
            PDFSyntax.SaveInteger(dest, new long[] { _textRendering });
            base.WriteOperator(dest);
        }
    }
}
