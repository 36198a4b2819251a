/*
 * Represents one laid-out row: its blocks, the paragraph that owns it, flags for paragraph start
 * and end, its left offset and the width it may fill. PDFFormattedContent creates rows while
 * wrapping, calls MergeBlocks and TrimTrailingWhitespace on each, sets X from ComputeX and then
 * shares AvailableWidth among the blocks. Height, Ascent and Width are computed from the blocks on
 * every read.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using System;
    using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;

    internal class FormattedLine
    {
        private bool endsWithSeparator;
        private bool isLastLine;
        private bool isFirstLine;
        private GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedBlockCollection blocks;
        private GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraph paragraph;
        private double x;
        private double availableWidth;

        internal FormattedLine()
        {
            this.blocks = new GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedBlockCollection();
        }

        internal GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedBlockCollection Blocks
        {
            get
            {
                return this.blocks;
            }
        }

        /// <summary>
        /// Largest CleanProcess among the blocks, 0 for a row with no blocks.
        /// </summary>
        internal double Height
        {
            get
            {
                double height = 0.0;
                for (int i = 0; i < this.blocks.Count; i++)
                {
                    height = Math.Max(height, this.blocks[i].CleanProcess);
                }
                return height;
            }
        }

        /// <summary>
        /// Largest InsertDisk among the blocks, 0 for a row with no blocks.
        /// </summary>
        internal double Ascent
        {
            get
            {
                double ascent = 0.0;
                for (int i = 0; i < this.blocks.Count; i++)
                {
                    ascent = Math.Max(ascent, this.blocks[i].InsertDisk);
                }
                return ascent;
            }
        }

        /// <summary>
        /// Sum of the blocks' TestPartition, including the bullet block on a paragraph's first row.
        /// </summary>
        internal double Width
        {
            get
            {
                double width = 0.0;
                for (int i = 0; i < this.blocks.Count; i++)
                {
                    width += this.blocks[i].TestPartition;
                }
                return width;
            }
        }

        /// <summary>
        /// True when the last group placed on the row ended with the text that forces a new row.
        /// </summary>
        internal bool EndsWithSeparator
        {
            get
            {
                return this.endsWithSeparator;
            }
            set
            {
                this.endsWithSeparator = value;
            }
        }

        internal bool IsFirstLine
        {
            get
            {
                return this.isFirstLine;
            }
            set
            {
                this.isFirstLine = value;
            }
        }

        internal bool IsLastLine
        {
            get
            {
                return this.isLastLine;
            }
            set
            {
                this.isLastLine = value;
            }
        }

        internal GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraph Paragraph
        {
            get
            {
                return this.paragraph;
            }
            set
            {
                this.paragraph = value;
            }
        }

        internal double X
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }

        /// <summary>
        /// Width left for the blocks after indents, the bullet and the first-line indent rule, as
        /// set by the wrapper.
        /// </summary>
        internal double AvailableWidth
        {
            get
            {
                return this.availableWidth;
            }
            set
            {
                this.availableWidth = value;
            }
        }

        /// <summary>
        /// Starts at the left indent. On rows after the first it adds the bullet width, since a
        /// first row carries the bullet as one of its blocks. It then applies the first-line indent
        /// rule and shifts the row for center or right alignment; left-aligned and justified rows
        /// keep the indented start.
        /// </summary>
        internal static double ComputeX(FormattedLine line, double wrapWidth)
        {
            double bulletWidth = 0.0;
            if ((line.Paragraph.Bullet != null) && !line.IsFirstLine)
            {
                bulletWidth = line.Paragraph.Bullet.TestPartition;
            }
            double lineWidth = ((wrapWidth - line.Paragraph.LeftIndentation) - line.Paragraph.RightIndentation) - bulletWidth;
            double x = line.Paragraph.LeftIndentation + bulletWidth;
            if (line.IsFirstLine && (line.Paragraph.FirstLineIndent >= 0.0))
            {
                x += line.Paragraph.FirstLineIndent;
            }
            if (!line.IsFirstLine && (line.Paragraph.FirstLineIndent < 0.0))
            {
                x -= line.Paragraph.FirstLineIndent;
            }
            // Take wrapWidth 500, indents 20 and 10, a bullet of TestPartition 15 and a later row
            // of Width 200. Then lineWidth is 455 and x is 35, so a centered row gets 162.5 and a
            // right-aligned row gets 290.
            if (line.Paragraph.HorizontalAlign == GARSALIX.Components.PDF4NET.Graphics.PDFStringHorizontalAlign.Center)
            {
                x += (lineWidth - line.Width) / 2.0;
            }
            else if (line.Paragraph.HorizontalAlign == GARSALIX.Components.PDF4NET.Graphics.PDFStringHorizontalAlign.Right)
            {
                x = (x + lineWidth) - line.Width;
            }
            return x;
        }

        /// <summary>
        /// While DeleteToolbar on the current block returns true for the next block, OrderNetwork
        /// is called with that block and it is removed. The same current block is then tested again
        /// against its new neighbour, so A, B, C, where A accepts B but not C, ends as A, C.
        /// </summary>
        internal void MergeBlocks()
        {
            int index = 0;
            for (int i = 1; i < this.blocks.Count; i = index + 1)
            {
                if (this.blocks[index].DeleteToolbar(this.blocks[i]))
                {
                    this.blocks[index].OrderNetwork(this.blocks[i]);
                    this.blocks.RemoveAt(i);
                }
                else
                {
                    index++;
                    i = index;
                }
            }
        }

        internal void TrimTrailingWhitespace()
        {
            // Walks back from the last block, trims the nearest text block that has non-whitespace
            // content, and stops there. Whitespace-only text blocks after it are removed, except
            // the block at index 0, which keeps its text unchanged. Blocks that are not text
            // blocks are passed over.
            for (int i = this.blocks.Count - 1; i >= 0; i--)
            {
                GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock block = this.blocks[i] as GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock;
                if (block != null)
                {
                    string str = block.Text.TrimEnd(new char[] { ' ', '\r', '\n', '\t' });
                    if (str != "")
                    {
                        block.Text = str;
                        break;
                    }
                    if (i > 0)
                    {
                        this.blocks.RemoveAt(i);
                    }
                }
            }
        }
    }
}
