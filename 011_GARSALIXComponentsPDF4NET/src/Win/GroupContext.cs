/*
 * Extends the formatted text block with one extra char value. The copy constructor carries that
 * value over, so slices made by Change keep it.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
using GARSALIX.Components.PDF4NET.Graphics.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class GroupContext : PDFFormattedTextBlock
	{
		private char recordHelp;

		internal char RebuildProcess
		{
			get
			{
				return recordHelp;
			}
			set
			{
				recordHelp = value;
			}
		}

		internal GroupContext() : base("")
		{
		}

		internal GroupContext(string text) : base(text)
		{
		}

		internal GroupContext(string text, PDFFont font) : base(text, font)
		{
		}

		internal GroupContext(GroupContext textBlock) : base((PDFFormattedTextBlock)textBlock)
		{
			recordHelp = textBlock.recordHelp;
		}

		internal override PDFFormattedTextBlock Change(int from, int to)
		{
			GroupContext groupContext = new GroupContext(this);
			// The second argument of Substring is a length, not an end index, so from 2 and to 3
			// on "abcdefg" gives "cde".
			groupContext.Text = base.Text.Substring(from, to);
			return groupContext;
		}
	}
}
