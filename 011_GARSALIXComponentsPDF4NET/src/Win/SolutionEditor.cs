/*
 * A formatted text block that carries one extra char. The constructors and the substring split
 * both keep that char on any new block.
 */
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class SolutionEditor : PDFFormattedTextBlock
    {
        /// <summary>
        /// Starts as '\0' until the property sets it.
        /// </summary>
        private char character = new char();

        internal SolutionEditor() : base("") { }

        internal SolutionEditor(string text) : base(text) { }

        internal SolutionEditor(string text, PDFFont font) : base(text, font) { }

        /// <summary>
        /// Copies the extra char after the base copy, so clones and split pieces keep it.
        /// </summary>
        internal SolutionEditor(SolutionEditor source) : base(source)
        {
            this.character = source.character;
        }

        internal char BatchBuildVector
        {
            get { return this.character; }
            set { this.character = value; }
        }

        /// <summary>
        /// Clones the block, then replaces its text. For example, "abcdef" with (2, 3) gives "cde".
        /// A range past the end of Text makes Substring throw.
        /// </summary>
        internal override PDFFormattedTextBlock QuoteSymbol(int startIndex, int length)
        {
            SolutionEditor result = new SolutionEditor(this);
            result.Text = Text.Substring(startIndex, length);
            return result;
        }
    }
}
