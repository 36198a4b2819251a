/*
 * A formatted text block that adds a single char setting, TextEncoding, which is kept when the
 * block is copied or split into parts.
 */
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ToolbarContext : PDFFormattedTextBlock
    { 
        private char _textEncoding;
            internal ToolbarContext()
            : base("")
        {
        }
        internal ToolbarContext(string text)
            : base(text)
        {
        }
        internal ToolbarContext(string text, PDFFont font)
            : base(text, font)
        {
        }
        internal ToolbarContext(ToolbarContext textBlock)
            : base(textBlock)
        {
            this._textEncoding = textBlock._textEncoding;
        }
        internal char TextEncoding
        {
            get
            {
                return this._textEncoding;
            }
            set
            {
                this._textEncoding = value;
            }
        }
        /// <summary>
        /// Each part is a copy of this block, including TextEncoding, with its text replaced by the
        /// requested range; Substring throws if start and count fall outside Text.
        /// </summary>
        internal override PDFFormattedTextBlock CreateBlockPart(int start, int count)
        {
            ToolbarContext t = new ToolbarContext(this);
            t.Text = base.Text.Substring(start, count);
            return t;
        }
    }
}
