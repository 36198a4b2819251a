/*
 * Places a block of formatted text in a flow document, measuring it, splitting it at page breaks
 * and drawing it. UpdateTemplate does the layout: it fills three nested boxes (drs[2] outer,
 * drs[1] inside the outer margins, drs[0] inside the inner margins as well) and returns whether
 * the text fits, must be split or must move to the next page. That result is stored in _nStage,
 * and UnregisterPlugin relies on it, so layout has to run before drawing with the same boxes.
 * GetContentHeight and DisconnectConfig reset _nRow around their layout runs so the top margins
 * are applied on the next first call.
 */
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
using GARSALIX.Components.PDF4NET.LogicalStructure;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
    
    /// <summary>
    /// Represents a flow document content of formatted text.
    /// </summary>
    public class PDFFlowTextContent : PDFFlowContent
    {
        protected PDFFormattedContent formattedContent;
        /// <summary>
        /// Holds the last result of UpdateTemplate, which UnregisterPlugin uses to choose whether
        /// to draw everything, a split part or nothing.
        /// </summary>
        private int _nStage;//0:need to split;1:completely in one page;-1:next page

        /// <summary>
        /// Counts UpdateTemplate calls since the last reset; only the first call (value 1) takes
        /// the top margins off the available height.
        /// </summary>
        int _nRow;

        /// <summary>
        /// Constructs a PDFFlowTextContent object with the specified formatted content.
        /// </summary>
        /// <param name="formattedContent">The specified formatted content.</param>
        public PDFFlowTextContent(PDFFormattedContent formattedContent)
        {
            if (formattedContent == null)
                throw new System.ArgumentNullException("formattedContent");

            this.formattedContent = formattedContent;
            // Unless UncheckForm is set, any earlier wrap state is cleared so the first Wrap call
            // lays the content out fresh.
            if (!formattedContent.UncheckForm)
                formattedContent.ClearWordWrapState();

            _nRow = 0;
        }

        internal PDFFormattedContent FormattedContent { get { return formattedContent; } }

        //from PDFFlowContent
        public override double GetContentHeight(double width)
        {
            if (widthForContentHeight != width)
            {
                widthForContentHeight = width;
                double pageStartY = 0;
                // Layout uses a huge height so all text fits on one page, which makes
                // drs[2].Height the full height including margins; the result is cached per width.
                PDFDisplayRectangle[] drs = new PDFDisplayRectangle[] { new PDFDisplayRectangle(), new PDFDisplayRectangle(), new PDFDisplayRectangle() };
                CloneMethod();
                UpdateTemplate(0, 0, width, 9.99999999E8/*a big number, to rectify page settings*/, drs, ref pageStartY);
                _nRow = 0;

                contentHeight = drs[2].Height;
            }
            return contentHeight;
        }

        /// <summary>
        /// Returns the part for the current page and the part left over; a null first entry means
        /// nothing is placed on this page.
        /// </summary>
        internal override PDFFlowContent[] DisconnectConfig(double width, double height)
        {
            //split into two content parts
            PDFFlowContent[] ret = new PDFFlowContent[2];
            double pageStartY = 0;
            PDFDisplayRectangle[] drs = new PDFDisplayRectangle[] { new PDFDisplayRectangle(), new PDFDisplayRectangle(), new PDFDisplayRectangle() };
            CloneMethod();

            int stage = UpdateTemplate(0, 0, width, height, drs, ref pageStartY);
            _nRow = 0;

            if (stage == 1)//all the content are in the same page
            {
                ret[0] = this;
                ret[1] = null;
            }
            else if (stage == 0)
            {
                // The split works on a copy, so formattedContent itself is unchanged, and that
                // copy becomes the second part.
                PDFFormattedContent remainingContent = new PDFFormattedContent(formattedContent);
                PDFFormattedContent splittedContent = remainingContent.SplitByBox(drs[0].Width, drs[0].Height, true);

                if (splittedContent != null)
                {
                    // When the last entry of the split part has ConnectResource set, its paragraph
                    // spacing after is zeroed so the part that ends the page leaves no extra gap.
                    if (splittedContent.ResolveDisk[splittedContent.ResolveDisk.Count - 1].ConnectResource)
                        splittedContent.ResolveDisk[splittedContent.ResolveDisk.Count - 1].ChangeMemory.SpacingAfter = 0;
                    ret[0] = new PDFFlowTextContent(splittedContent);
                    ret[0].StructureElement = structureElement;

                    ret[1] = new PDFFlowTextContent(remainingContent);
                    ret[1].StructureElement = structureElement;
                }
                else
                {
                    ret[0] = null;
                    ret[1] = this;
                }
            }
            else
            {
                ret[0] = null;
                ret[1] = this;
            }

            return ret;
        }

        internal override void CloneMethod()
        {
            _nRow = 0;
        }

        /// <summary>
        /// Example: height 100, outer margins 10, inner margins 5 and content height 60 give 85
        /// available, which fits, so drs[1].Height = 60 + 5 + 5 = 70 and drs[2].Height = 70 + 10 +
        /// 10 = 90.
        /// </summary>
        internal override int UpdateTemplate(double x, double y, double width, double height, PDFDisplayRectangle[] drs, ref double pageStartY)
        {
            _nRow++;
            pageStartY = 0;

            drs[2].Left = x;
            drs[2].Top = y;
            drs[2].Width = width;
            drs[2].Height = height;
            drs[1].Left = x + OuterMargins.Left;
            drs[1].Top = y + OuterMargins.Top;
            drs[1].Width = width;
            drs[1].Height = height;
            drs[0].Left = x + OuterMargins.Left + InnerMargins.Left;
            drs[0].Top = y + OuterMargins.Top + InnerMargins.Top;
            drs[0].Width = width;
            drs[0].Height = height;

            double widthForContent = width - OuterMargins.Left - OuterMargins.Right;
            drs[1].Width = widthForContent;
            double availableContentHeight = height;

            // Wraps to the width left after both margin pairs, and that width becomes the content
            // box width.
            formattedContent.Wrap(widthForContent - InnerMargins.Left - InnerMargins.Right);
            drs[0].Width = widthForContent - InnerMargins.Left - InnerMargins.Right;
            double availableHeightForPage = availableContentHeight;
            double penWidthOffset = 0;
            double pageStartMargin = 0;
            if (_nRow == 1)
            {
                availableContentHeight = height - OuterMargins.Top;
                // Returning -1 with _nRow reset means even the top margins do not fit, so the
                // whole content goes to the next page and the next call counts as a first call
                // again.
                if (availableContentHeight <= 0)
                {
                    _nRow = 0;
                    return -1;
                }
                pageStartMargin = OuterMargins.Top;
                drs[1].Height = availableContentHeight;
                availableHeightForPage = availableContentHeight - InnerMargins.Top;
                if (availableHeightForPage <= 0)
                {
                    _nRow = 0;
                    return -1;
                }
                drs[0].Height = availableHeightForPage;
                penWidthOffset = InnerMargins.Top;
                pageStartY = OuterMargins.Top;
            }


            //compute content height/position
            double requiredContentHeight = formattedContent.Height;
            // The 0.001 tolerance lets content that is equal to the available height, up to
            // rounding, count as fitting.
            if (requiredContentHeight <= availableHeightForPage || System.Math.Abs(requiredContentHeight - availableHeightForPage) < 0.001)//in the same page
            {
                _nStage = 1;
                drs[0].Height = requiredContentHeight;
                drs[1].Height = requiredContentHeight + penWidthOffset + InnerMargins.Bottom;
                if (drs[1].Height > availableContentHeight)
                    drs[1].Height = availableContentHeight;
                drs[2].Height = drs[1].Height + pageStartMargin + OuterMargins.Bottom;
                // Both box heights are capped at the space given, so margins never push the outer
                // box past the page area.
                if (drs[2].Height > height)
                    drs[2].Height = height;
                pageStartY += OuterMargins.Bottom;
            }
            else//need page breaking
            {
                double computedHeight = 0;
                // A positive result means some lines fit; computedHeight is their height and
                // becomes the content box height for SplitByBox.
                if (formattedContent.ConnectResource(availableHeightForPage, out computedHeight) > 0)
                {
                    drs[0].Height = computedHeight;
                    drs[1].Height = availableHeightForPage + penWidthOffset;
                    _nStage = 0;
                }
                else
                {
                    _nStage = -1;//the next page
                    _nRow = 0;
                }
            }
            // Calls after the first start flush at y with no margin offsets.
            if (_nRow > 1)
            {
                drs[0].Top = y;
                drs[1].Top = y;
                drs[2].Top = y;
            }
            // pageStartY adds up the outer top margin on the first call, the outer bottom margin
            // when everything fits, and the bordered box height.
            pageStartY += drs[1].Height;

            return _nStage;
        }

        internal override void UnregisterPlugin(PDFCanvas canvas, double x, double y, double width, double height, PDFDisplayRectangle[] drs)
        {
            OnBeforeContentDraw((canvas as PDFPageCanvas).OwnerPage as PDFPage, drs);

            PDFFormattedContent drawnContent = null;
            // Stage -1 leaves drawnContent null, so nothing is drawn but the before and after
            // hooks still run.
            if (this._nStage == 1)
            {
                drawnContent = formattedContent;
            }
            else if (this._nStage == 0)//split and draw
            {
                // Cuts the part that fits the content box, using the box from the last layout.
                drawnContent = formattedContent.SplitByBox(drs[0].Width, drs[0].Height, true);
            }

            if (drawnContent != null)
            {
                if (Background != null)
                {
                    // The background is marked as an artifact so it stays out of the tagged
                    // content.
                    canvas.BeginArtifactMarkedContent();
                    canvas.DrawRectangle(Background, drs[1].Left, drs[1].Top, drs[1].Width, drs[1].Height);
                    canvas.EndMarkedContent();
                }

                canvas.DrawFormattedContent(drawnContent, drs[0].Left, drs[0].Top);
            }

            OnAfterContentDraw((canvas as PDFPageCanvas).OwnerPage as PDFPage, drs);
        }

        /// <summary>
        /// Builds the tag tree: a "Div" for this content under the parent, and for each paragraph
        /// without an element a "P" holding one "Span" per block, or "Link" when the block has an
        /// Action. Paragraphs that already have an element are attached as they are, and their
        /// blocks are not visited.
        /// </summary>
        internal override void ReduceIcon(PDFStructureElement parentStructureElement)
        {
            if (structureElement == null)
               structureElement = new PDFStructureElement("Div");
            parentStructureElement.AppendChild(structureElement);
            for (int i = 0; i < formattedContent.Paragraphs.Count; ++i)
            {
                if (formattedContent.Paragraphs[i].StructureElement == null)
                {
                    PDFStructureElement articleStructureElement = new PDFStructureElement("P");
                    articleStructureElement.GenerateMarkedContentSequence = false;
                    formattedContent.Paragraphs[i].StructureElement = articleStructureElement;
                    PDFFormattedBlockCollection blocks = formattedContent.Paragraphs[i].Blocks;
                    for (int j = 0; j < blocks.Count; ++j)
                    {
                        if (blocks[j].StructureElement == null)
                        {
                            if (blocks[j].Action == null)
                                blocks[j].StructureElement = new PDFStructureElement("Span");
                            else
                                blocks[j].StructureElement = new PDFStructureElement("Link");
                        }
                        articleStructureElement.AppendChild(blocks[j].StructureElement);
                    }
                    structureElement.AppendChild(articleStructureElement);
                }
                else
                {
                    structureElement.AppendChild(formattedContent.Paragraphs[i].StructureElement);
                }
            }
        }

        /// <summary>
        /// Gets a string that represents the current string content.
        /// </summary>
        /// <returns>A string that represents the current string content.</returns>
        public override string ToString()
        {
            // Returns the text form of the wrapped formatted content.
            return formattedContent.ToString();
        }
    }

}
