/*
 * Represents one formatted line: its blocks, flags for first line, last line and paragraph end,
 * its paragraph and its placement coordinates. Ascent, descent and width are recomputed from the
 * blocks on every access. QuoteSymbol finds the line's left offset inside a given width from the
 * paragraph's indents, bullet and alignment. FreeComponent merges neighbouring blocks that accept
 * each other, and BatchBuildVector trims trailing whitespace from the end of the line.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    class ToolboxInvoker
    {
        PDFFormattedBlockCollection blocks;

        bool isLastLine;
        bool isFirstLine;
        bool isParagraphEnd;

        PDFFormattedParagraph paragraph;

        double verticalPosition;
        double horizontalPosition;

        internal ToolboxInvoker()
        {
            this.blocks = new PDFFormattedBlockCollection();
        }

        internal PDFFormattedBlockCollection PrintQueue
        {
            get
            {
                return this.blocks;
            }
        }

        /// <summary>
        /// The largest ExtractPackage among the blocks; starting from 0 keeps an empty line at 0
        /// and the result never negative.
        /// </summary>
        internal double ConnectTemplate
        {
            get
            {
                double subAscent = 0;
                for (int i = 0; i < this.blocks.Count; i++)
                {
                    subAscent = Math.Max(subAscent, this.blocks[i].ExtractPackage);
                }
                return subAscent;
            }
        }

        /// <summary>
        /// The same maximum, taken over each block's ViewRegistry.
        /// </summary>
        internal double ConnectForm
        {
            get
            {
                double subDescent = 0;
                for (int i = 0; i < this.blocks.Count; i++)
                {
                    subDescent = Math.Max(subDescent, this.blocks[i].ViewRegistry);
                }
                return subDescent;
            }
        }

        /// <summary>
        /// Width is the plain sum of the block widths, with no spacing added between blocks.
        /// </summary>
        internal double ExtractPackage
        {
            get
            {
                double actualWidth = 0;
                for (int i = 0; i < this.blocks.Count; i++)
                {
                    actualWidth += this.blocks[i].ListPciture;
                }

                return actualWidth;
            }
        }

        internal bool ViewRegistry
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

        internal bool ListPciture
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

        internal bool LoadBookmark
        {
            get
            {
                return this.isParagraphEnd;
            }
            set
            {
                this.isParagraphEnd = value;
            }
        }

        internal PDFFormattedParagraph CleanDrive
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

        internal double AddAspect
        {
            get
            {
                return this.verticalPosition;
            }
            set
            {
                this.verticalPosition = value;
            }
        }

        internal double ReduceAction
        {
            get
            {
                return this.horizontalPosition;
            }
            set
            {
                this.horizontalPosition = value;
            }
        }

        /// <summary>
        /// Requires the line's paragraph to be set. The bullet width is counted only on lines that
        /// are not the first. A positive first-line indent shifts only the first line, while a
        /// negative one shifts every later line right by its size. Example: width 500, left 20,
        /// right 10, no bullet, a later line, indent -15, centred, line width 300: baseline 470,
        /// left 35, result 35 + 85 = 120.
        /// </summary>
        internal static double QuoteSymbol(ToolboxInvoker line, double width)
        {
            double actualBulletWidth = line.CleanDrive.Bullet == null
                    || line.ListPciture == true ?
                     0 : line.CleanDrive.Bullet.ListPciture;

            double baselineWidth = width - line.CleanDrive.LeftIndentation
                - line.CleanDrive.RightIndentation - actualBulletWidth;
            double left = line.CleanDrive.LeftIndentation + actualBulletWidth;

            if (line.ListPciture)//if is first line.
            {
                if (line.CleanDrive.FirstLineIndent >= 0)
                {
                    left += line.CleanDrive.FirstLineIndent;
                }
            }
            if (!line.ListPciture)//if is not first line
            {
                if (line.CleanDrive.FirstLineIndent < 0)
                {
                    left -= line.CleanDrive.FirstLineIndent;
                }
            }

            switch (line.CleanDrive.HorizontalAlign)
            {
                case PDFStringHorizontalAlign.Center:
                    left += (baselineWidth - line.ExtractPackage) / 2;
                    break;
                case PDFStringHorizontalAlign.Right:
                    left += baselineWidth - line.ExtractPackage;
                    break;
                // Any other alignment leaves the line at its indented left edge.
                default:
                    break;
            }

            return left;
        }

        /// <summary>
        /// i stays on the same block after a merge, so a run of mergeable blocks collapses into
        /// one; only a refusal moves i forward. Example: A, B, C where A accepts B but AB refuses C
        /// ends as AB, C.
        /// </summary>
        internal void FreeComponent()
        {
            for (int i = 0, n = 1; n < this.blocks.Count; )
            {
                if (this.blocks[i].AddAspect(this.blocks[n]))
                {
                    this.blocks[i].ReduceAction(this.blocks[n]);
                    this.blocks.RemoveAt(n);
                }
                else
                {
                    i++; n = i + 1;
                }
            }
        }

        /// <summary>
        /// Walks backwards. Text blocks that are blank after trimming are removed, except block 0,
        /// which stays as it is. The first non-blank text block is trimmed and ends the walk.
        /// Non-text blocks are skipped without stopping it, so blank text before a trailing
        /// non-text block is also removed.
        /// </summary>
        internal void BatchBuildVector()
        {
            for (int i = this.blocks.Count - 1; i >= 0; i--)
            {
                PDFFormattedTextBlock xTextBlock
                    = this.blocks[i] as PDFFormattedTextBlock;
                if (xTextBlock != null)
                {
                    string subText
                        = xTextBlock.Text.TrimEnd(new char[] { ' ', '\r', '\n', '\t' });
                    if (subText == "")//if blank
                    {
                        if (i > 0)
                        {
                            this.blocks.RemoveAt(i);
                        }
                    }
                    else
                    {
                        xTextBlock.Text = subText;
                        break;
                    }
                }
            }
        }
    }
}
