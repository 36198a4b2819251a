/*
 * Holds a list of paragraphs, lays them out into FormattedLine rows for a given wrap width, and
 * then measures or splits those rows by height. WrapLines turns each paragraph's word groups into
 * rows and caches them together with the width in wrapWidth; a later call at the same width
 * returns the cache. A negative wrapWidth means no layout exists, and Width, Height and
 * ParagraphHeights throw until Wrap, SplitByBox or SetLines has run. SplitByBox moves the rows
 * that fit a box height, as counted by CountFittingLines, into a new content object and leaves the
 * rest cached here. Repeated calls at the same width therefore walk through the content box by
 * box, and UpdateParagraphs can optionally rebuild the paragraph list to match what remains.
 */
namespace GARSALIX.Components.PDF4NET.Graphics.FormattedContent
{
    using System;
    using System.Collections.Generic;
    using GARSALIX.Components.PDF4NET.LogicalStructure;
    using GARSALIX.Components.PDF4NET.Win;

    public class PDFFormattedContent
    {
        /// <summary>
        /// Width of the cached layout in wrappedRows, or -1 when there is none. WrapLines compares
        /// it exactly to decide whether the cache can be reused.
        /// </summary>
        private double wrapWidth;
        /// <summary>
        /// Set only on objects returned by SplitByBox.
        /// </summary>
        private bool isSplit;
        private GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphCollection managedParagraphs;
        private GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement structureElement;
        /// <summary>
        /// Rows of the current layout, null until the first wrap. After SplitByBox it holds only
        /// the rows not yet taken.
        /// </summary>
        private GARSALIX.Components.PDF4NET.Win.FormattedLineCollection wrappedRows;

        public PDFFormattedContent()
        {
            // -1 marks the content as not yet wrapped.
            this.managedParagraphs = new GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphCollection();
            this.wrapWidth = -1.0;
        }

        public PDFFormattedContent(string text) : this()
        {
            // A null text throws ArgumentNullException; any other string becomes a single
            // paragraph.
            if (text == null)
            {
                throw new ArgumentNullException(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(70356));
            }
            this.managedParagraphs.Add(new GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraph(text));
        }

        public PDFFormattedContent(GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedContent source)
        {
            // Each paragraph is rebuilt through PDFFormattedParagraph's copy constructor, so the
            // paragraph objects are new but their blocks are the source's own. The layout, the
            // split flag and StructureElement are not carried over.
            this.managedParagraphs = new GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphCollection();
            for (int i = 0; i < source.managedParagraphs.Count; i++)
            {
                this.managedParagraphs.Add(new GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraph(source.managedParagraphs[i]));
            }
            this.wrapWidth = -1.0;
        }

        /// <summary>
        /// Returns the live collection. Editing it does not drop the cached layout, so call
        /// ClearWordWrapState before wrapping again at the same width.
        /// </summary>
        public GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphCollection Paragraphs
        {
            get
            {
                return this.managedParagraphs;
            }
        }

        public GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement StructureElement
        {
            get
            {
                return this.structureElement;
            }
            set
            {
                this.structureElement = value;
            }
        }

        /// <summary>
        /// Gets (calculated) the width of the longest line of the content. Lines of paragraphs with 
        /// HorizontalAlign == PDFStringHorizontalAlign.Justified count with the full wrap width.
        /// </summary>
        public double Width
        {
            get
            {
                if (this.wrapWidth < 0.0)
                {
                    throw new InvalidOperationException(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(80401));
                }
                // Indentation is added back because a row's Width counts only its blocks. A
                // justified row counts as the full wrapWidth whatever its content, so wrapWidth
                // 400 with one justified row gives at least 400. No rows gives 0.
                double maxWidth = 0.0;
                for (int i = 0; i < this.wrappedRows.Count; i++)
                {
                    double leftIndentation = this.wrappedRows[i].Paragraph.LeftIndentation;
                    double rightIndentation = this.wrappedRows[i].Paragraph.RightIndentation;
                    if (this.wrappedRows[i].Paragraph.HorizontalAlign == GARSALIX.Components.PDF4NET.Graphics.PDFStringHorizontalAlign.Justified)
                    {
                        maxWidth = Math.Max(this.wrapWidth, maxWidth);
                    }
                    else
                    {
                        maxWidth = Math.Max((this.wrappedRows[i].Width + leftIndentation) + rightIndentation, maxWidth);
                    }
                }
                return maxWidth;
            }
        }

        /// <summary>
        /// Gets the (calculated) total height of all lines.
        /// </summary>
        public double Height
        {
            get
            {
                if (this.wrapWidth < 0.0)
                {
                    throw new InvalidOperationException(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(80585));
                }
                // Each row adds the same amount CountFittingLines charges for it, plus
                // SpacingAfter on a paragraph's last row. The row at index 0 always uses its plain
                // Height, even when it continues a paragraph split off an earlier box.
                double totalHeight = 0.0;
                for (int i = 0; i < this.wrappedRows.Count; i++)
                {
                    if (this.wrappedRows[i].IsFirstLine)
                    {
                        totalHeight += this.wrappedRows[i].Paragraph.SpacingBefore;
                    }
                    if (((i == 0) || this.wrappedRows[i].IsFirstLine))
                    {
                        totalHeight += this.wrappedRows[i].Height;
                    }
                    else
                    {
                        // Single adds the row's own Height, Exact adds the paragraph's LineSpacing
                        // as a fixed height, and Multiple scales Height by LineSpacing (Height 12
                        // with LineSpacing 1.5 adds 18). A mode outside these three adds nothing.
                        switch (this.wrappedRows[i].Paragraph.LineSpacingMode)
                        {
                            case GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphLineSpacing.Single:
                                totalHeight += this.wrappedRows[i].Height;
                                break;

                            case GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphLineSpacing.Exact:
                                totalHeight += this.wrappedRows[i].Paragraph.LineSpacing;
                                break;

                            case GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphLineSpacing.Multiple:
                                totalHeight += this.wrappedRows[i].Height * this.wrappedRows[i].Paragraph.LineSpacing;
                                break;
                        }
                    }
                    if (this.wrappedRows[i].IsLastLine)
                    {
                        totalHeight += this.wrappedRows[i].Paragraph.SpacingAfter;
                    }
                }
                return totalHeight;
            }
        }

        /// <summary>
        /// Gets an array containing the actual heights of each paragraph
        /// </summary>
        public double[] ParagraphHeights
        {
            get
            {
                if (this.wrapWidth < 0.0)
                {
                    throw new InvalidOperationException(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(80771));
                }
                // The array has one slot per paragraph, or per paragraph start in the lines when
                // there are more of those, matched to lines by counting first lines in order.
                // After a split, the lines no longer start at the first paragraph, so slots at
                // the end stay 0.
                int slotCount = 0;
                for (int i = 0; i < this.wrappedRows.Count; i++)
                {
                    if (this.wrappedRows[i].IsFirstLine || i == 0)
                    {
                        slotCount++;
                    }
                }
                double[] heights = new double[Math.Max(this.managedParagraphs.Count, slotCount)];
                // Starts at -1 so that the first row, always treated as a start, moves it to slot
                // 0.
                int paragraphIndex = -1;
                for (int i = 0; i < this.wrappedRows.Count; i++)
                {
                    // Because of the i == 0 test, the first row also adds SpacingBefore when it
                    // continues a paragraph; Height does not do this.
                    if (this.wrappedRows[i].IsFirstLine || i == 0)
                    {
                        paragraphIndex++;
                        heights[paragraphIndex] += this.wrappedRows[i].Paragraph.SpacingBefore;
                    }
                    if (this.wrappedRows[i].IsFirstLine || i == 0)
                    {
                        heights[paragraphIndex] += this.wrappedRows[i].Height;
                    }
                    else
                    {
                        // Uses the same line-spacing rules as Height, charged to the slot of the
                        // current paragraph.
                        switch (this.wrappedRows[i].Paragraph.LineSpacingMode)
                        {
                            case GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphLineSpacing.Single:
                                heights[paragraphIndex] += this.wrappedRows[i].Height;
                                break;

                            case GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphLineSpacing.Exact:
                                heights[paragraphIndex] += this.wrappedRows[i].Paragraph.LineSpacing;
                                break;

                            case GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphLineSpacing.Multiple:
                                heights[paragraphIndex] += this.wrappedRows[i].Height * this.wrappedRows[i].Paragraph.LineSpacing;
                                break;
                        }
                    }
                    if (this.wrappedRows[i].IsLastLine)
                    {
                        heights[paragraphIndex] += this.wrappedRows[i].Paragraph.SpacingAfter;
                    }
                }
                return heights;
            }
        }

        /// <summary>
        /// Exposes the cached rows themselves, not a copy. It is null before the first wrap.
        /// </summary>
        internal GARSALIX.Components.PDF4NET.Win.FormattedLineCollection Lines
        {
            get
            {
                return this.wrappedRows;
            }
        }

        internal double WrapWidth
        {
            get
            {
                return this.wrapWidth;
            }
        }

        internal bool IsSplit
        {
            get
            {
                return this.isSplit;
            }
        }
        /// <summary>
        /// Same as the three-argument overload with updateParagraphs false, so the paragraph list
        /// keeps every paragraph.
        /// </summary>
        public PDFFormattedContent SplitByBox(double width, double height)
        {
            return this.SplitByBox(width, height, false);
        }

        /// <summary>
        /// Returns null when no rows are left, either because there are no paragraphs or because
        /// earlier splits at the same width took them all. Otherwise the returned content holds the
        /// fitting rows, possibly none, already laid out at width, and this object keeps the rest.
        /// </summary>
        public PDFFormattedContent SplitByBox(double width, double height, bool updateParagraphs)
        {
            // At an unchanged width this returns the remainder left by the previous split instead
            // of laying out the paragraphs again.
            this.wrappedRows = this.WrapLines(width);
            if (this.wrappedRows.Count == 0)
            {
                return null;
            }
            GARSALIX.Components.PDF4NET.Win.FormattedLineCollection fittingLines = new GARSALIX.Components.PDF4NET.Win.FormattedLineCollection();
            // Rows move from the front in order. With three rows of 12 and box height 30, two rows
            // move and the third stays here.
            int lineCount = this.CountFittingLines(height);
            for (int i = 0; i < lineCount; i++)
            {
                fittingLines.Add(this.wrappedRows[0]);
                this.wrappedRows.RemoveAt(0);
            }
            // Without this step managedParagraphs still holds every paragraph, so a later wrap at
            // a different width lays out the whole text again.
            if (updateParagraphs)
            {
                this.UpdateParagraphs();
            }
            GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedContent splitContent = new GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedContent();
            // SetLines gives the new object the same wrapWidth, so its Width, Height and
            // CountFittingLines work without wrapping it again.
            splitContent.SetLines(fittingLines, width);
            splitContent.isSplit = true;
            return splitContent;
        }

        /// <summary>
        /// Lays out again only when width differs from the cached width. Inside WrapLines a width
        /// of 0 reuses the cached width or falls back to 999999.
        /// </summary>
        public void Wrap(double width)
        {
            if (this.wrapWidth != width)
            {
                this.wrappedRows = this.WrapLines(width);
            }
        }

        /// <summary>
        /// Forces the next wrap at any width to rebuild rows from the paragraphs. The row
        /// collection is emptied in place, so anything holding it through Lines sees it empty as
        /// well.
        /// </summary>
        public void ClearWordWrapState()
        {
            this.wrapWidth = -1.0;
            if (this.wrappedRows != null)
            {
                this.wrappedRows.Clear();
            }
        }

        /// <summary>
        /// Installs rows built elsewhere without checking them against the paragraphs. Later
        /// WrapLines calls at this width return these rows.
        /// </summary>
        internal void SetLines(GARSALIX.Components.PDF4NET.Win.FormattedLineCollection lines, double width)
        {
            this.wrappedRows = lines;
            this.wrapWidth = width;
        }

        /// <summary>
        /// Makes managedParagraphs start with the paragraph that owns the first remaining row, so
        /// that a fresh layout continues where the split stopped.
        /// </summary>
        private void UpdateParagraphs()
        {
            if (this.wrappedRows.Count == 0)
            {
                // No rows left means every row was taken, so no paragraphs remain.
                this.managedParagraphs.Clear();
                return;
            }
            else
            {
                // Drops the paragraphs whose rows were all moved out. If the owner is never found,
                // this loop empties the list.
                while (this.managedParagraphs.Count > 0)
                {
                    if (this.managedParagraphs[0] == this.wrappedRows[0].Paragraph)
                    {
                        break;
                    }
                    this.managedParagraphs.RemoveAt(0);
                }
            }
            // When the first remaining row lies in the middle of a paragraph, that paragraph is
            // replaced by a new one built only from its remaining rows.
            if (!this.wrappedRows[0].IsFirstLine)
            {
                GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraph paragraph = new GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraph();
                GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraph sourceParagraph = this.wrappedRows[0].Paragraph;
                for (int i = 0; i < this.wrappedRows.Count; i++)
                {
                    // Stops at the first row owned by another paragraph. Each row of the same
                    // source is re-pointed at the new paragraph, and its blocks are added to it.
                    if (this.wrappedRows[i].Paragraph != sourceParagraph)
                    {
                        break;
                    }
                    this.wrappedRows[i].Paragraph = paragraph;
                    for (int j = 0; j < this.wrappedRows[i].Blocks.Count; j++)
                    {
                        paragraph.Blocks.Add(this.wrappedRows[i].Blocks[j]);
                        GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock block = this.wrappedRows[i].Blocks[j] as GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock;
                        if (block != null)
                        {
                            // Text blocks lacking the SortEmulator(17285) text get it appended,
                            // and the SortEmulator(80977) text follows the last block of a row
                            // flagged EndsWithSeparator. These are the same block objects the rows
                            // hold, so the appended text shows in the rows as well.
                            if (!block.Text.EndsWith(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(17285)))
                            {
                                block.Text = block.Text + GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(17285);
                            }
                            if ((j == (this.wrappedRows[i].Blocks.Count - 1)) && this.wrappedRows[i].EndsWithSeparator)
                            {
                                block.Text = block.Text + GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(80977);
                            }
                        }
                    }
                }
                // The continuation gets no bullet, first-line indent or spacing before, because
                // its start is not a paragraph start. Its other settings are copied from the
                // source.
                paragraph.FirstLineIndent = 0.0;
                paragraph.Bullet = null;
                paragraph.SpacingBefore = 0.0;
                paragraph.LineSpacing = sourceParagraph.LineSpacing;
                paragraph.LineSpacingMode = sourceParagraph.LineSpacingMode;
                paragraph.SpacingAfter = sourceParagraph.SpacingAfter;
                paragraph.LeftIndentation = sourceParagraph.LeftIndentation;
                paragraph.RightIndentation = sourceParagraph.RightIndentation;
                paragraph.HorizontalAlign = sourceParagraph.HorizontalAlign;
                paragraph.StructureElement = sourceParagraph.StructureElement;
                // Adds the bullet's HideReference, which WrapLines set to the bullet's
                // TestPartition on the first row. This keeps the offset that the source's later
                // rows got from the bullet in ComputeX.
                if (sourceParagraph.Bullet != null)
                {
                    paragraph.LeftIndentation += sourceParagraph.Bullet.HideReference;
                }
                // The owner is at index 0 here, or the list is empty, so the owner is replaced in
                // place.
                if (this.managedParagraphs.Count > 0)
                {
                    this.managedParagraphs.RemoveAt(0);
                }
                this.managedParagraphs.Insert(0, paragraph);
            }
        }

        /// <summary>
        /// Lays out every paragraph at width and caches the rows. A width of 0 means the cached
        /// width or, with none, 999999; the reuse test is exact equality.
        /// </summary>
        internal GARSALIX.Components.PDF4NET.Win.FormattedLineCollection WrapLines(double width)
        {
            if (width == 0.0)
            {
                if (this.wrapWidth > 0.0)
                {
                    width = this.wrapWidth;
                }
                else
                {
                    width = 999999.0;
                }
            }
            if (this.wrapWidth == width)
            {
                return this.wrappedRows;
            }
            // wrapWidth is set before the rows are built, so it matches the rows this call
            // returns.
            this.wrapWidth = width;
            int groupIndex = 0;
            double paragraphWidth = width;
            double remainingWidth = paragraphWidth;
            this.wrappedRows = new GARSALIX.Components.PDF4NET.Win.FormattedLineCollection();
            bool isFirstGroup = true;
            List<GARSALIX.Components.PDF4NET.Win.EmulatorStack> groups = null;
            GARSALIX.Components.PDF4NET.Win.EmulatorStack group = null;
            PDFStringLayoutOptions options = new PDFStringLayoutOptions();
            for (int i = 0; i < this.managedParagraphs.Count; i++)
            {
                // Every paragraph opens a row flagged as first, so even a paragraph without text
                // yields one row.
                this.wrappedRows.Add(new GARSALIX.Components.PDF4NET.Win.FormattedLine());
                this.wrappedRows[this.wrappedRows.Count - 1].Paragraph = this.managedParagraphs[i];
                this.wrappedRows[this.wrappedRows.Count - 1].IsFirstLine = true;
                // Width 500 with LeftIndentation 20, RightIndentation 10 and a bullet of
                // TestPartition 15 gives paragraphWidth 455. The bullet sits as the first block of
                // the first row.
                paragraphWidth = (width - this.managedParagraphs[i].LeftIndentation) - this.managedParagraphs[i].RightIndentation;
                if (this.managedParagraphs[i].Bullet != null)
                {
                    paragraphWidth -= this.managedParagraphs[i].Bullet.TestPartition;
                    this.wrappedRows[this.wrappedRows.Count - 1].Blocks.Add(this.managedParagraphs[i].Bullet);
                }
                remainingWidth = paragraphWidth;
                // A positive FirstLineIndent narrows only the first row, and a negative one
                // narrows the later rows instead. With 455 available, 30 gives a first row of 425
                // and later rows of 455; -30 gives 455 and then 425.
                if (this.managedParagraphs[i].FirstLineIndent >= 0.0)
                {
                    remainingWidth -= this.managedParagraphs[i].FirstLineIndent;
                }
                this.wrappedRows[this.wrappedRows.Count - 1].AvailableWidth = remainingWidth;
                isFirstGroup = true;
                options.HorizontalAlign = this.managedParagraphs[i].HorizontalAlign;
                groups = this.managedParagraphs[i].WordGroups;
                // A paragraph with no word groups gets its first block, or a new text block
                // holding the SortEmulator(17285) text, as its only row.
                if (groups.Count == 0)
                {
                    GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock block;
                    if (this.managedParagraphs[i].Blocks.Count > 0)
                    {
                        block = (GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock) this.managedParagraphs[i].Blocks[0];
                    }
                    else
                    {
                        block = new GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(17285));
                    }
                    this.wrappedRows[this.wrappedRows.Count - 1].Blocks.Add(block);
                    this.wrappedRows[this.wrappedRows.Count - 1].IsLastLine = true;
                    continue;
                }
                bool endsWithSeparator = false;
                groupIndex = 0;
                // Groups are never split. A group wider than the space left starts a new row but
                // is placed even if it still does not fit, and the first group of a paragraph
                // always stays on the opening row.
                while (groupIndex < groups.Count)
                {
                    group = groups[groupIndex];
                    // A row also ends after a group whose last block ends with the
                    // SortEmulator(22935) text.
                    if (((group.TestPartition > remainingWidth) && (groupIndex > 0)) || endsWithSeparator)
                    {
                        this.wrappedRows.Add(new GARSALIX.Components.PDF4NET.Win.FormattedLine());
                        this.wrappedRows[this.wrappedRows.Count - 1].Paragraph = this.managedParagraphs[i];
                        remainingWidth = paragraphWidth;
                        if (this.managedParagraphs[i].FirstLineIndent < 0.0)
                        {
                            remainingWidth += this.managedParagraphs[i].FirstLineIndent;
                        }
                        this.wrappedRows[this.wrappedRows.Count - 1].AvailableWidth = remainingWidth;
                    }
                    GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock firstBlock = group.RebuildCommand[0];
                    GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock lastBlock = group.RebuildCommand[group.RebuildCommand.Count - 1];
                    endsWithSeparator = lastBlock.Text.EndsWith(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(22935));
                    // Only whitespace at the very end and the very start of the paragraph is
                    // trimmed here; the ends of rows are trimmed in the pass below.
                    if (groupIndex == (groups.Count - 1))
                    {
                        lastBlock.Text = lastBlock.Text.TrimEnd(new char[] { ' ', '\r', '\n', '\t' });
                    }
                    if (isFirstGroup)
                    {
                        firstBlock.Text = firstBlock.Text.TrimStart(new char[] { ' ', '\r', '\n', '\t' });
                    }
                    remainingWidth -= group.TestPartition;
                    isFirstGroup = false;
                    GARSALIX.Components.PDF4NET.Win.FormattedLine currentLine = this.wrappedRows[this.wrappedRows.Count - 1];
                    currentLine.Paragraph = this.managedParagraphs[i];
                    for (int j = 0; j < group.RebuildCommand.Count; j++)
                    {
                        currentLine.Blocks.Add(group.RebuildCommand[j]);
                    }
                    // Records whether the row's latest group ended with that text;
                    // UpdateParagraphs reads this when it rebuilds a split paragraph.
                    currentLine.EndsWithSeparator = endsWithSeparator;
                    groupIndex++;
                }
                this.wrappedRows[this.wrappedRows.Count - 1].IsLastLine = true;
            }
            GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedBlockCollection blocks = null;
            // Second pass over every row: merge neighbouring blocks, trim trailing whitespace,
            // place the row with ComputeX, then share out the row's free width among blocks whose
            // DetachQueue is true.
            for (int k = 0; k < this.wrappedRows.Count; k++)
            {
                this.wrappedRows[k].MergeBlocks();
                this.wrappedRows[k].TrimTrailingWhitespace();
                this.wrappedRows[k].X = GARSALIX.Components.PDF4NET.Win.FormattedLine.ComputeX(this.wrappedRows[k], width);
                remainingWidth = this.wrappedRows[k].AvailableWidth;
                blocks = this.wrappedRows[k].Blocks;
                ((GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock) blocks[blocks.Count - 1]).Text = ((GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock) blocks[blocks.Count - 1]).Text.TrimEnd(new char[] { ' ', '\r', '\n', '\t' });
                bool[] stretchable = new bool[blocks.Count];
                double stretchableWidth = 0.0;
                int startIndex = 0;
                // The bullet block on a first row is left out of the sharing and keeps
                // HideReference equal to its TestPartition. Its width already lies outside
                // AvailableWidth.
                if (this.wrappedRows[k].IsFirstLine && (this.wrappedRows[k].Paragraph.Bullet != null))
                {
                    startIndex = 1;
                    this.wrappedRows[k].Blocks[0].HideReference = this.wrappedRows[k].Blocks[0].TestPartition;
                }
                // remainingWidth ends as AvailableWidth minus the TestPartition of every block
                // whose DetachQueue is false.
                for (int m = startIndex; m < blocks.Count; m++)
                {
                    stretchable[m] = blocks[m].DetachQueue;
                    if (!stretchable[m])
                    {
                        remainingWidth -= blocks[m].TestPartition;
                    }
                    else
                    {
                        stretchableWidth += blocks[m].TestPartition;
                    }
                }
                // With AvailableWidth 300, other blocks totalling 100 and two DetachQueue blocks
                // of TestPartition 20 and 60, the remaining 200 is shared as 50 and 150. Every
                // other block gets HideReference equal to its TestPartition.
                for (int n = startIndex; n < blocks.Count; n++)
                {
                    if (stretchable[n])
                    {
                        blocks[n].HideReference = remainingWidth * (blocks[n].TestPartition / stretchableWidth);
                    }
                    else
                    {
                        blocks[n].HideReference = blocks[n].TestPartition;
                    }
                }
            }
            return this.wrappedRows;
        }

        /// <summary>
        /// Counts the leading rows that fit height and discards the height used.
        /// </summary>
        internal int CountFittingLines(double height)
        {
            double usedHeight;
            return this.CountFittingLines(height, out usedHeight);
        }

        /// <summary>
        /// Charges each row its SpacingBefore if it opens a paragraph, plus its height under the
        /// line-spacing rules. It stops at the first row whose charge would pass height, and rows
        /// after it are not tried even if they are smaller.
        /// </summary>
        internal int CountFittingLines(double height, out double usedHeight)
        {
            int count = 0;
            usedHeight = 0.0;
            double lineHeight = 0.0;
            double totalHeight = 0.0;
            for (int i = 0; i < this.wrappedRows.Count; i++)
            {
                lineHeight = 0.0;
                if (this.wrappedRows[i].IsFirstLine)
                {
                    lineHeight += this.wrappedRows[i].Paragraph.SpacingBefore;
                }
                if (((i == 0) || this.wrappedRows[i].IsFirstLine))
                {
                    lineHeight += this.wrappedRows[i].Height;
                }
                else
                {
                    switch (this.wrappedRows[i].Paragraph.LineSpacingMode)
                    {
                        case GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphLineSpacing.Single:
                            lineHeight += this.wrappedRows[i].Height;
                            break;

                        case GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphLineSpacing.Exact:
                            lineHeight += this.wrappedRows[i].Paragraph.LineSpacing;
                            break;

                        case GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphLineSpacing.Multiple:
                            lineHeight += this.wrappedRows[i].Height * this.wrappedRows[i].Paragraph.LineSpacing;
                            break;
                    }
                }
                // For height 30 and three single-spaced rows of 12, running totals 12 and 24 fit
                // and 36 does not, so 2 is returned with usedHeight 24.
                if ((totalHeight + lineHeight) > height)
                {
                    return count;
                }
                usedHeight = totalHeight + lineHeight;
                count++;
                // SpacingAfter is added after the fit test, so it may overrun the box on the last
                // fitting row. It only counts against the next row and is left out of usedHeight.
                if (this.wrappedRows[i].IsLastLine)
                {
                    lineHeight += this.wrappedRows[i].Paragraph.SpacingAfter;
                }
                totalHeight += lineHeight;
            }
            return count;
        }

        public override string ToString()
        {
            // Joins the paragraph texts with the SortEmulator(80977) text between them; no
            // paragraphs gives an empty string.
            string text = "";
            for (int i = 0; i < this.managedParagraphs.Count; i++)
            {
                if (i > 0)
                {
                    text = text + GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(80977);
                }
                text = text + this.managedParagraphs[i].ToString();
            }
            return text;
        }
    }
}
