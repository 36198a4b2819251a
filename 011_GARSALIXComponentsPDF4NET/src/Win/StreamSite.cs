/*
 * A formatted text block carrying one extra character value, which copies and the sub-blocks from
 * SearchAssembly keep.
 */
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class StreamSite : PDFFormattedTextBlock
    {
        char fAction;

        internal StreamSite()
            : base("")
        {
        }

        internal StreamSite(string s) : base(s)
        {
        }

        internal StreamSite(string s, PDFFont font) : base(s, font)
        {
        }

        internal StreamSite(StreamSite odt)
            : base(odt)
        {
            // Copied here so a cloned block keeps its source's character.
            fAction = odt.fAction;
        }

        internal char FormatActivity
        {
            get { return fAction; }
            set { fAction = value; }
        }

        internal override PDFFormattedTextBlock SearchAssembly(int index, int len)
        {
            // Cloning first keeps the source's settings, and only the text is then cut: index 2,
            // len 3 on "abcdefg" gives "cde".
            StreamSite result = new StreamSite(this);
            result.Text = Text.Substring(index, len);
            return result;
        }
    }
}
