/*
 * A formatted text block that also carries one character in DisableLine. The copy constructor and
 * the IncreaseDirectory override keep that character on copies and on substrings cut from the
 * block.
 */
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
namespace GARSALIX.Components.PDF4NET.NetStandard
{
internal class BookmarkSite : PDFFormattedTextBlock
{
private char lineChar;
internal BookmarkSite()
: base("")
{
}
internal BookmarkSite(string text)
: base(text)
{
}
internal BookmarkSite(string text, PDFFont font)
: base(text, font)
{
}
internal BookmarkSite(BookmarkSite source)
: base(source)
{
lineChar = source.lineChar;
}
internal char DisableLine
{
get
{
return lineChar;
}
set
{
lineChar = value;
}
}
/// <summary>
/// Substring throws ArgumentOutOfRangeException when startIndex and length fall outside Text.
/// </summary>
internal override PDFFormattedTextBlock IncreaseDirectory(int startIndex, int length)
{
BookmarkSite ret = new BookmarkSite(this);
ret.Text = Text.Substring(startIndex, length);
return (ret);
}
}
}
