/*
 * Holds one paragraph's blocks and its layout settings, which PDFFormattedContent reads when it
 * wraps, measures and splits rows. WordGroups cuts the blocks into groups that the wrapper keeps
 * whole on one row, joining a block's first part onto the previous group when neither side of the
 * join carries one of the listed texts. The wrapper places the bullet as the first block of the
 * paragraph's first row and takes its TestPartition off the width of every row.
 */
namespace GARSALIX.Components.PDF4NET.Graphics.FormattedContent
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using GARSALIX.Components.PDF4NET.LogicalStructure;
    using GARSALIX.Components.PDF4NET.Win;

    public class PDFFormattedParagraph
    {
        private GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedBlockCollection blocks;
        private GARSALIX.Components.PDF4NET.Graphics.PDFStringHorizontalAlign horizontalAlign;
        private GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphLineSpacing lineSpacingMode;
        /// <summary>
        /// Its meaning depends on lineSpacingMode. Exact uses it as the height of each later row,
        /// Multiple multiplies each later row's Height by it, and Single ignores it.
        /// </summary>
        private double lineSpacing;
        /// <summary>
        /// Added above the paragraph's first row in every height calculation.
        /// </summary>
        private double spacingBefore;
        /// <summary>
        /// Added below the paragraph's last row; CountFittingLines charges it only against the
        /// following row.
        /// </summary>
        private double spacingAfter;
        /// <summary>
        /// A positive value indents the first row; a negative value indents the later rows by its
        /// magnitude, giving a hanging indent.
        /// </summary>
        private double firstLineIndent;
        private double leftIndentation;
        private double rightIndentation;
        private GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedBlock bullet;
        private GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement structureElement;
        private PDFBrush backgroundColor;
        private double backgroundBaselineOffset;

        /// <summary>
        /// Defaults are left alignment and single line spacing, with every spacing and indent at 0.
        /// </summary>
        public PDFFormattedParagraph()
        {
            this.blocks = new GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedBlockCollection();
            this.horizontalAlign = GARSALIX.Components.PDF4NET.Graphics.PDFStringHorizontalAlign.Left;
            this.lineSpacingMode = GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphLineSpacing.Single;
        }

        public PDFFormattedParagraph(string text) : this()
        {
            this.blocks.Add(new GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock(text));
        }

        public PDFFormattedParagraph(string text, GARSALIX.Components.PDF4NET.Graphics.Fonts.PDFFont font) : this()
        {
            this.blocks.Add(new GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock(text, font));
        }

        public PDFFormattedParagraph(params GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedBlock[] blocks) : this()
        {
            // A null array throws ArgumentNullException, while null entries in it are skipped.
            if (blocks == null)
            {
                throw new ArgumentNullException(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(80982));
            }
            for (int i = 0; i < blocks.Length; i++)
            {
                if (blocks[i] != null)
                {
                    this.blocks.Add(blocks[i]);
                }
            }
        }

        public PDFFormattedParagraph(GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraph source) : this()
        {
            // Copies the formatting, the bullet reference and each non-null block reference.
            // StructureElement, BackgroundColor and BackgroundBaselineOffset stay at their
            // defaults.
            if (source == null)
            {
                throw new ArgumentNullException(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(79072));
            }
            this.horizontalAlign = source.horizontalAlign;
            this.lineSpacingMode = source.lineSpacingMode;
            this.lineSpacing = source.lineSpacing;
            this.spacingBefore = source.spacingBefore;
            this.spacingAfter = source.spacingAfter;
            this.firstLineIndent = source.firstLineIndent;
            this.leftIndentation = source.leftIndentation;
            this.rightIndentation = source.rightIndentation;
            this.bullet = source.bullet;
            for (int i = 0; i < source.Blocks.Count; i++)
            {
                if (source.Blocks[i] != null)
                {
                    this.blocks.Add(source.Blocks[i]);
                }
            }
        }

        /// <summary>
        /// Live collection that WordGroups reads afresh on each use.
        /// </summary>
        public GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedBlockCollection Blocks
        {
            get
            {
                return this.blocks;
            }
        }

        public GARSALIX.Components.PDF4NET.Graphics.PDFStringHorizontalAlign HorizontalAlign
        {
            get
            {
                return this.horizontalAlign;
            }
            set
            {
                this.horizontalAlign = value;
            }
        }

        public GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedParagraphLineSpacing LineSpacingMode
        {
            get
            {
                return this.lineSpacingMode;
            }
            set
            {
                this.lineSpacingMode = value;
            }
        }

        public double LineSpacing
        {
            get
            {
                return this.lineSpacing;
            }
            set
            {
                this.lineSpacing = value;
            }
        }

        public double SpacingBefore
        {
            get
            {
                return this.spacingBefore;
            }
            set
            {
                this.spacingBefore = value;
            }
        }

        public double SpacingAfter
        {
            get
            {
                return this.spacingAfter;
            }
            set
            {
                this.spacingAfter = value;
            }
        }

        public double FirstLineIndent
        {
            get
            {
                return this.firstLineIndent;
            }
            set
            {
                this.firstLineIndent = value;
            }
        }

        public double LeftIndentation
        {
            get
            {
                return this.leftIndentation;
            }
            set
            {
                this.leftIndentation = value;
            }
        }

        public double RightIndentation
        {
            get
            {
                return this.rightIndentation;
            }
            set
            {
                this.rightIndentation = value;
            }
        }

        public GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedBlock Bullet
        {
            get
            {
                return this.bullet;
            }
            set
            {
                // Whatever the previous value, a non-null bullet ends with BuildForm set to true.
                // The old bullet is not touched.
                if (value != null)
                {
                    value.BuildForm = false;
                }
                this.bullet = value;
                if (this.bullet != null)
                {
                    this.bullet.BuildForm = true;
                }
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

        public PDFBrush BackgroundColor
        {
            get
            {
                return this.backgroundColor;
            }
            set
            {
                this.backgroundColor = value;
            }
        }

        public double BackgroundBaselineOffset
        {
            get
            {
                return this.backgroundBaselineOffset;
            }
            set
            {
                this.backgroundBaselineOffset = value;
            }
        }

        public override string ToString()
        {
            // Concatenates the blocks' strings with nothing between them.
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < this.blocks.Count; i++)
            {
                builder.Append(this.blocks[i].ToString());
            }
            return builder.ToString();
        }

        /// <summary>
        /// Built anew from the blocks' ReplaceStub parts on each read, so changes to the blocks
        /// show up at the next layout.
        /// </summary>
        internal List<GARSALIX.Components.PDF4NET.Win.EmulatorStack> WordGroups
        {
            get
            {
                List<GARSALIX.Components.PDF4NET.Win.EmulatorStack> groups = new List<GARSALIX.Components.PDF4NET.Win.EmulatorStack>();
                if (this.blocks.Count > 0)
                {
                    for (int j = 0; j < this.blocks.Count; j++)
                    {
                        System.Collections.Generic.List<GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock> parts = (this.blocks[j] as GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedTextBlock).ReplaceStub();
                        if (parts.Count > 0)
                        {
                            int index = 0;
                            // Suppose the previous group's last text and this part both end and
                            // start with ordinary text. The part then joins that group, and the
                            // two stay on one row. If the previous text ends with the
                            // SortEmulator(17285) or SortEmulator(22935) text, or the part starts
                            // with one of those or the SortEmulator(70451) text, the part opens
                            // its own group.
                            if (groups.Count > 0)
                            {
                                string previousText = groups[groups.Count - 1].RebuildCommand[groups[groups.Count - 1].RebuildCommand.Count - 1].Text;
                                bool previousEndsWithSeparator = previousText.EndsWith(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(17285)) || previousText.EndsWith(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(22935));
                                string firstText = parts[0].Text;
                                bool startsWithSeparator = firstText.StartsWith(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(17285)) || firstText.StartsWith(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(22935)) || firstText.StartsWith(GARSALIX.Components.PDF4NET.Win.TreeNodeStack.SortEmulator(70451));
                                if (!previousEndsWithSeparator && !startsWithSeparator)
                                {
                                    groups[groups.Count - 1].RebuildCommand.Add(parts[0]);
                                    index++;
                                }
                            }
                            // Every remaining part of the block opens its own group.
                            while (index < parts.Count)
                            {
                                GARSALIX.Components.PDF4NET.Win.EmulatorStack group = new GARSALIX.Components.PDF4NET.Win.EmulatorStack();
                                groups.Add(group);
                                group.RebuildCommand.Add(parts[index]);
                                index++;
                            }
                        }
                    }
                }
                return groups;
            }
        }

        /// <summary>
        /// True as soon as one block has a non-null Action; a paragraph without blocks gives false.
        /// </summary>
        internal bool HasActions
        {
            get
            {
                for (int i = 0; i < this.blocks.Count; i++)
                {
                    if (this.blocks[i].Action != null)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
