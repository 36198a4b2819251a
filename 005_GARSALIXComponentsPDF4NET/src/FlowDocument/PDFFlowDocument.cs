/*
 * Lays out flowing content (text, headings and other flow blocks) onto the pages of a wrapped
 * PDFFixedDocument and starts a new page whenever content does not fit. Most document-level
 * properties simply forward to that fixed document. AddContent lazily opens the first page,
 * records headings in contentIndex, and repeatedly paints and draws each piece until it reports
 * completion, closing the page and inserting the next one as it goes. Every new page first gets
 * its footer and then its header, drawn through the same AddContent path with the margins
 * temporarily changed. The recorded headings later drive GenerateTableOfContents, so only headings
 * added before that call appear. Save closes a still-open page before writing.
 */
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Destinations;
using GARSALIX.Components.PDF4NET.FlowDocument;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.NetStandard;
using System;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
    public class PDFFlowDocument : PDFDocument
    {
        /// <summary>
        /// The document that receives every page, named destination, outline item and structure
        /// element; most public properties read and write straight through to it.
        /// </summary>
        private PDFFixedDocument fixedDocument;

        /// <summary>
        /// Never null, because the constructor rejects null. Its PageDefaults are copied into a
        /// fresh pageDefaults each time a page is appended.
        /// </summary>
        private PDFFlowDocumentDefaults documentDefaults;

        /// <summary>
        /// Working copy of the page settings for the active page. AppendPage replaces it, so edits
        /// made by PageCreated handlers, or the temporary margin changes in AddPageArtifacts, only
        /// affect the current page.
        /// </summary>
        private PDFFlowPageDefaults pageDefaults;

        /// <summary>
        /// Page currently receiving content. It is null before the first AddContent or StartNewPage
        /// and after CloseCurrentPage; AddContent opens a page when it finds null.
        /// </summary>
        private PDFPage activePage;

        /// <summary>
        /// Set by ClosePage and cleared by AppendPage. The public close paths check it so
        /// PageCompleted is not raised twice for the same page.
        /// </summary>
        private bool pageClosed;

        /// <summary>
        /// Vertical offset from the top of the active page where the next content starts. It begins
        /// at the top margin (or below the header) and grows by the height each Paint call reports.
        /// </summary>
        private double currentContentPositionY;

        /// <summary>
        /// Every heading passed to AddContent, in insertion order. It is used to find parents,
        /// compute auto-numbering, build the outline and build the contents page, and its count
        /// supplies the heading destination names.
        /// </summary>
        private List<PDFFlowHeadingContent> contentIndex;

        /// <summary>
        /// Occurs when a new page is created. You can modify the settings of the page.
        /// </summary>
        public event EventHandler<PDFFlowPageCreatedEventArgs> PageCreated;

        /// <summary>
        /// Occurs when a page is completed.
        /// You can use this event for example to add headers and footers to the page.
        /// </summary>
        public event EventHandler<PDFFlowPageEventArgs> PageCompleted;

        /// <summary>
        /// Occurs before a PDFFlowContent is drawn.
        /// You can use this event to do accurate content bounds checking and for debugging.
        /// </summary>
        public event EventHandler<PDFFlowContentDrawEventArgs> BeforeContentDraw;

        /// <summary>
        /// Occurs after a PDFFlowContent is drawn.
        /// You can use this event to do accurate content bounds checking and for debugging.
        /// </summary>
        public event EventHandler<PDFFlowContentDrawEventArgs> AfterContentDraw;

        /// <summary>
        /// Header and footer definitions, consulted only when a page is appended.
        /// </summary>
        private PDFFlowDocumentHeadersFooters headersFooters;

        /// <summary>
        /// With automatic tagging this is the "Part" element created in the constructor; otherwise
        /// it stays null until the property setter assigns one.
        /// </summary>
        PDFStructureElement parentStructureElementForContent;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFFlowDocument"/> class.
        /// </summary>
        public PDFFlowDocument()
            : this(new PDFFlowDocumentDefaults())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFFlowDocument"/> class.
        /// </summary>
        /// <param name="documentDefaults">The <see cref="PDFFlowDocumentDefaults"/> which specifies the default settings for the instance of the document.</param>
        public PDFFlowDocument(PDFFlowDocumentDefaults documentDefaults)
        {
            // The null check happens before any state is built, so a failed construction leaves
            // nothing half-initialised.
            if (documentDefaults == null)
                throw new ArgumentNullException("documentDefaults cannot be null");

            this.documentDefaults = documentDefaults;

            // All flow output goes into this fixed document; GetFixedDocument exposes the same
            // instance.
            fixedDocument = new PDFFixedDocument();

            // With tagging on, the structure tree becomes Document > Part, and flow content is
            // later attached under the Part element.
            if (documentDefaults.EnableAutomaticTagging)
            {
                //Enable tagging, see PDF 32000-1:2008  14.7 Logical Structure 
                fixedDocument.MarkInformation = new PDFMarkInformation();
                fixedDocument.MarkInformation.IsTaggedPDF = true;

                //Create the core structure tree. See PDF 32000-1:2008  14.7.2 Structure Hierarchy 
                fixedDocument.StructureTree = new PDFStructureTree();
                fixedDocument.StructureTree.StructureElements = new PDFStructureElement("Document");

                parentStructureElementForContent = new PDFStructureElement("Part");
                ((PDFStructureElement)fixedDocument.StructureTree.StructureElements).Children = parentStructureElementForContent;
            }
 
            // Copies the defaults instead of sharing them, so per-page changes never reach
            // documentDefaults.PageDefaults.
            this.pageDefaults = new PDFFlowPageDefaults(documentDefaults.PageDefaults);
            contentIndex = new List<PDFFlowHeadingContent>();
            headersFooters = new PDFFlowDocumentHeadersFooters();
        }

        /// <summary>
        /// Gets or sets the PDF <see cref="PDFStructureElement"/> to which the flow document content is added. 
        /// </summary>
        public PDFStructureElement ParentStructureElementForContent
        {
            // May return null when tagging is disabled and nothing has been assigned.
            get
            {
                return parentStructureElementForContent;
            }
            set
            {
                // Null is rejected, because AddContent passes this value to each content item when
                // tagging is requested.
                if (value == null)
                    throw new ArgumentNullException("ParentStructureElementForContent");
                else
                    parentStructureElementForContent = value;
            }
        }

        /// <summary>
        /// Width between the left and right margins of the active page. For example, 612 wide with
        /// 72 margins on each side gives 468. It reads activePage, so a page must be open.
        /// </summary>
        private double AvailableContentWidth
        {
            get
            {
                return activePage.Width - pageDefaults.Margins.Left - pageDefaults.Margins.Right;
            }
        }

        /// <summary>
        /// Space left below the current position, down to the bottom margin. For example, height
        /// 792 with Y at 100 and bottom margin 72 gives 620. The value reaches zero or goes
        /// negative once content passes the bottom margin, and AddContent treats that as a full
        /// page.
        /// </summary>
        private double AvailableContentHeight
        {
            get
            {
                return activePage.Height - currentContentPositionY - pageDefaults.Margins.Bottom;
            }
        }

        /// <summary>
        /// Gets the PDF version
        /// </summary>
        public PDFVersion PDFVersion
        {
            // Reads and writes go straight to the wrapped fixed document; the same pass-through
            // pattern is used by the properties that follow.
            get
            {
                return fixedDocument.PDFVersion;
            }
            set
            {
                fixedDocument.PDFVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the PDF version extension
        /// </summary>
        public PDFVersionExtension VersionExtension
        {
            get
            {
                return fixedDocument.VersionExtension;
            }
            set
            {
                fixedDocument.VersionExtension = value;
            }
        }

        /// <summary>
        /// Gets the outline (bookmarks) of this PDF document
        /// </summary>
        public PDFOutlineItemCollection Outline
        {
            get
            {
                return fixedDocument.Outline;
            }
        }

        /// <summary>
        /// Gets the javascript blocks of this PDF document
        /// </summary>
        public PDFJavaScriptBlockCollection JavaScriptBlocks
        {
            get
            {
                return fixedDocument.JavaScriptBlocks;
            }
        }

        /// <summary>
        /// Gets the file attachments of this PDF document
        /// </summary>
        public PDFDocumentFileAttachmentCollection FileAttachments
        {
            get
            {
                return fixedDocument.FileAttachments;
            }
        }

        /// <summary>
        /// Gets or sets the output intents of this PDF document
        /// </summary>
        public PDFOutputIntentCollection OutputIntents
        {
            get
            {
                return fixedDocument.OutputIntents;
            }
            set
            {
                fixedDocument.OutputIntents = value;
            }
        }

        /// <summary>
        /// Gets the page labeling ranges of this PDF document
        /// </summary>
        public PDFPageLabelingRangeCollection PageLabelingRanges
        {
            get
            {
                return fixedDocument.PageLabelingRanges;
            }
        }

        /// <summary>
        /// Gets or sets the XMP metadata of this PDF document
        /// </summary>
        public PDFXmpMetadata XmpMetadata
        {
            get
            {
                return fixedDocument.XmpMetadata;
            }
            set
            {
                fixedDocument.XmpMetadata = value;
            }
        }

        /// <summary>
        /// Gets or sets the open action of this PDF document
        /// </summary>
        public PDFAction OpenAction
        {
            get
            {
                return fixedDocument.OpenAction;
            }
            set
            {
                fixedDocument.OpenAction = value;
            }
        }

        /// <summary>
        /// Gets or sets the before close action of this PDF document
        /// </summary>
        public PDFJavaScriptAction BeforeCloseAction
        {
            get
            {
                return fixedDocument.BeforeCloseAction;
            }
            set
            {
                fixedDocument.BeforeCloseAction = value;
            }
        }

        /// <summary>
        /// Gets or sets the before save action of this PDF document
        /// </summary>
        public PDFJavaScriptAction BeforeSaveAction
        {
            get
            {
                return fixedDocument.BeforeSaveAction;
            }
            set
            {
                fixedDocument.BeforeSaveAction = value;
            }
        }

        /// <summary>
        /// Gets or sets the after save action of this PDF document
        /// </summary>
        public PDFJavaScriptAction AfterSaveAction
        {
            get
            {
                return fixedDocument.AfterSaveAction;
            }
            set
            {
                fixedDocument.AfterSaveAction = value;
            }
        }

        /// <summary>
        /// Gets or sets the before print action of this PDF document
        /// </summary>
        public PDFJavaScriptAction BeforePrintAction
        {
            get
            {
                return fixedDocument.BeforePrintAction;
            }
            set
            {
                fixedDocument.BeforePrintAction = value;
            }
        }

        /// <summary>
        /// Gets or sets the after print action of this PDF document
        /// </summary>
        public PDFJavaScriptAction AfterPrintAction
        {
            get
            {
                return fixedDocument.AfterPrintAction;
            }
            set
            {
                fixedDocument.AfterPrintAction = value;
            }
        }

        /// <summary>
        /// Gets or sets the document information of this PDF document
        /// </summary>
        public PDFDocumentInformation DocumentInformation
        {
            get
            {
                return fixedDocument.DocumentInformation;
            }
            set
            {
                fixedDocument.DocumentInformation = value;
            }
        }

        /// <summary>
        /// Gets or sets the viewer preferences of this PDF document
        /// </summary>
        public PDFViewerPreferences ViewerPreferences
        {
            get
            {
                return fixedDocument.ViewerPreferences;
            }
            set
            {
                fixedDocument.ViewerPreferences = value;
            }
        }

        /// <summary>
        /// Gets or sets the display mode of this PDF document
        /// </summary>
        public PDFDisplayMode DisplayMode
        {
            get
            {
                return fixedDocument.DisplayMode;
            }
            set
            {
                fixedDocument.DisplayMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the page layout of this PDF document
        /// </summary>
        public PDFPageLayout PageLayout
        {
            get
            {
                return fixedDocument.PageLayout;
            }
            set
            {
                fixedDocument.PageLayout = value;
            }
        }

        /// <summary>
        /// These definitions are read only when AppendPage creates a page, so changing them does
        /// not redraw pages that already exist.
        /// </summary>
        public PDFFlowDocumentHeadersFooters HeadersFooters
        {
            get
            {
                return headersFooters;
            }
        }

        public override string Language
        {
            get
            {
                return fixedDocument.Language;
            }
            set
            {
                fixedDocument.Language = value;
            }
        }

        /// <summary>
        /// Replacing this or StructureTree does not change parentStructureElementForContent, which
        /// keeps pointing at the element assigned earlier.
        /// </summary>
        public PDFMarkInformation MarkInformation
        {
            get
            {
                return fixedDocument.MarkInformation;
            }
            set
            {
                fixedDocument.MarkInformation = value;
            }
        }

        public PDFStructureTree StructureTree
        {
            get
            {
                return fixedDocument.StructureTree;
            }
            set
            {
                fixedDocument.StructureTree = value;
            }
        }

        /// <summary>
        /// Inserts a new page at activeIndex, which is not always the end: the contents page and
        /// overflow pages are inserted in the middle. It then sizes the page, raises PageCreated,
        /// and draws the footer and header before any body content.
        /// </summary>
        private void AppendPage(int activeIndex)
        {
            // Fresh defaults for every page, so margins or sizes changed for one page do not carry
            // over to the next.
            pageDefaults = new PDFFlowPageDefaults(documentDefaults.PageDefaults);

            activePage = new PDFPage();
            fixedDocument.Pages.Insert(activeIndex, activePage);
            activePage.Width = pageDefaults.Width;
            activePage.Height = pageDefaults.Height;
            activePage.Rotation = pageDefaults.Rotation;
            // Structure tab order is set so that annotations added later by other code follow the
            // tagged structure.
            if (documentDefaults.EnableAutomaticTagging)
            {
                //Set this, so that content which is not added by the PDFDocument class is tagged the correct way 
                activePage.TabOrder = PDFPageTabOrder.Structure;
            }

            // The size and rotation are snapshotted so the code can tell which route the handler
            // used. If the handler left a page value untouched, the value from pageDefaults is
            // applied; for example, setting only pageDefaults.Width = 842 gives an 842-wide page.
            // A value set directly on the page wins.
            if (PageCreated != null)
            {
                double width = activePage.Width;
                double height = activePage.Height;
                int rotation = activePage.Rotation;

                PDFFlowPageCreatedEventArgs e = new PDFFlowPageCreatedEventArgs(activePage, pageDefaults);
                PageCreated(this, e);

                if (width == activePage.Width)
                    activePage.Width = pageDefaults.Width;
                if (height == activePage.Height)
                    activePage.Height = pageDefaults.Height;
                if (rotation == activePage.Rotation)
                    activePage.Rotation = pageDefaults.Rotation;
            }

            // The position is reset to the top margin before artifacts are drawn; AddPageArtifacts
            // then either restores this value or moves it below the header.
            currentContentPositionY = pageDefaults.Margins.Top;
            pageClosed = false;

            AddPageArtifacts(activePage);
        }

        /// <summary>
        /// Marks the page closed, lets PageCompleted handlers draw on it, and then compresses its
        /// canvas. It does not check pageClosed itself; AddContent and GenerateTocPage call it
        /// directly, while the public methods check the flag first.
        /// </summary>
        private void ClosePage()
        {
            pageClosed = true;

            if (PageCompleted != null)
            {
                PDFFlowPageEventArgs e = new PDFFlowPageEventArgs(activePage);
                PageCompleted(this, e);
            }
 
            activePage.Canvas.Compress();
        }

        /// <summary>
        /// Draws the footer first and the header last, because the header's final position becomes
        /// the start position for body content. Both are drawn with tagging turned off for their
        /// content.
        /// </summary>
        private void AddPageArtifacts(PDFPage page)
        {
            // Both flags come from the page's position in the page list, so a page inserted
            // mid-document is treated according to where it lands. oddPage is true for zero-based
            // odd indexes: index 1, the second page, counts as odd.
            bool firstPage = fixedDocument.Pages.IndexOf(page) == 0;
            bool oddPage = fixedDocument.Pages.IndexOf(page) % 2 == 1;

            Core.Cos.PDFCosDictionary artifactDictionary;

            // With tagging, the footer is wrapped in an /Artifact marked-content sequence of type
            // Pagination, so it is not part of the logical structure.
            if (documentDefaults.EnableAutomaticTagging)
            {
                artifactDictionary = new PDFCosDictionary();
                artifactDictionary[PDFNames.Type] = PDFNames.Pagination;
                artifactDictionary[PDFNames.Subtype] = PDFNames.Footer;

                page.Canvas.BeginMarkedContent("/Artifact", artifactDictionary);
            }

            PDFFlowDocumentFooter footer = headersFooters.GetFooter(firstPage, oddPage);
            if (footer != null)
            {
                // The margins are saved and then changed so the footer uses its own bottom margin
                // and can reach into the side margins. For example, a left margin of 72 with
                // ExtendLeft 20 gives 52.
                double sourceMarginBottom = pageDefaults.Margins.Bottom;
                double sourceMarginLeft = pageDefaults.Margins.Left;
                double sourceMarginRight = pageDefaults.Margins.Right;
                pageDefaults.Margins.Bottom = footer.BottomMargin;
                pageDefaults.Margins.Left = sourceMarginLeft - footer.ExtendLeft;
                pageDefaults.Margins.Right = sourceMarginRight - footer.ExtendRight;

                // The total height is measured at the widened width so the footer can be placed to
                // end exactly at its bottom margin.
                double footerHeight = 0;
                for (int i = 0; i < footer.Content.Count; i++)
                {
                    footerHeight += footer.Content[i].GetContentHeight(AvailableContentWidth);
                }

                // Start Y is the page height minus the footer margin, minus the footer height,
                // minus 0.2. For example, 792 - 30 - 40 - 0.2 = 721.8, which leaves 40.2 of
                // available height, just above the measured 40.
                currentContentPositionY = page.Height - footer.BottomMargin - footerHeight - 0.2;
                for (int i = 0; i < footer.Content.Count; i++)
                {
                    AddContent(footer.Content[i], false);
                }

                // The page margins are restored and the position returns to the top margin, so the
                // footer does not affect body layout.
                pageDefaults.Margins.Bottom = sourceMarginBottom;
                pageDefaults.Margins.Left = sourceMarginLeft;
                pageDefaults.Margins.Right = sourceMarginRight;
                currentContentPositionY = pageDefaults.Margins.Top;
            }

            // Closes the marked-content sequence only when it was opened under the same tagging
            // condition.
            if (documentDefaults.EnableAutomaticTagging)
            {
                page.Canvas.EndMarkedContent();
            }

            if (documentDefaults.EnableAutomaticTagging)
            {
                artifactDictionary = new PDFCosDictionary();
                artifactDictionary[PDFNames.Type] = PDFNames.Pagination;
                artifactDictionary[PDFNames.Subtype] = PDFNames.Header;

                page.Canvas.BeginMarkedContent("/Artifact", artifactDictionary);
            }

            PDFFlowDocumentHeader header = headersFooters.GetHeader(firstPage, oddPage);
            if (header != null)
            {
                // The header starts at its own TopMargin, not at the page's top margin.
                currentContentPositionY = header.TopMargin;

                double sourceMarginLeft = pageDefaults.Margins.Left;
                double sourceMarginRight = pageDefaults.Margins.Right;
                // Only the side margins are widened for the header; the bottom margin stays as it
                // is.
                pageDefaults.Margins.Left = sourceMarginLeft - header.ExtendLeft;
                pageDefaults.Margins.Right = sourceMarginRight - header.ExtendRight;

                for (int i = 0; i < header.Content.Count; i++)
                {
                    AddContent(header.Content[i], false);
                }

                pageDefaults.Margins.Left = sourceMarginLeft;
                pageDefaults.Margins.Right = sourceMarginRight;

                // Body content starts at the lower of the header end and the top margin. A header
                // ending at 90 with a 72 margin gives 90; a header ending at 50 gives 72.
                if (currentContentPositionY < pageDefaults.Margins.Top)
                    currentContentPositionY = pageDefaults.Margins.Top;
            }

            if (documentDefaults.EnableAutomaticTagging)
            {
                page.Canvas.EndMarkedContent();
            }
        }

        /// <summary>
        /// Assigns an auto-numbered heading its ContentHierarchy counters and prepends the number
        /// text to its first paragraph. It runs after the heading has been added to contentIndex,
        /// so the search starts at Count - 2 to skip the heading itself.
        /// </summary>
        private void CheckCorrectHeadingLevelOrder(PDFFlowHeadingContent heading)
        {
            int i = 0;

            // Build hierarchical content
            bool sameLevelFound = false;
            bool lessDepthFound = false;
            // Walks backwards until it finds either the nearest earlier auto-numbered heading of
            // the same level or the nearest shallower heading. Deeper headings, and same-level
            // headings without auto-numbering, are skipped.
            for (i = contentIndex.Count - 2; i >= 0; i--)
            {
                if (contentIndex[i].Level == heading.Level)
                {
                    if (contentIndex[i].AutoNumber)
                    {
                        sameLevelFound = true;
                        break;
                    }
                }
                else if (contentIndex[i].Level < heading.Level)
                {
                    lessDepthFound = true;
                    break;
                }
            }

            // One counter per level, so a level-3 heading gets three counters.
            heading.ContentHierarchy = new int[heading.Level];
            if (lessDepthFound || sameLevelFound)
            {
                // Starts from the predecessor's counters. Under a shallower parent the missing
                // levels become 1: a parent at [2] followed by a level-3 heading gives [2,1,1]. A
                // same-level predecessor has its last counter incremented: [2,3] becomes [2,4].
                Array.Copy(contentIndex[i].ContentHierarchy, heading.ContentHierarchy, contentIndex[i].ContentHierarchy.Length);
                if (lessDepthFound)
                {
                    for (i = contentIndex[i].ContentHierarchy.Length; i < heading.ContentHierarchy.Length; i++)
                    {
                        heading.ContentHierarchy[i] = 1;
                    }
                }
                else
                {
                    heading.ContentHierarchy[heading.Level - 1] += 1;
                }
            }
            else
            {
                // With no usable predecessor every counter is 1; for example, a first level-2
                // heading gets [1,1].
                for (i = 0; i < heading.ContentHierarchy.Length; i++)
                {
                    heading.ContentHierarchy[i] = 1;
                }
            }

            // The formatting of the first block of the first paragraph is copied, so the heading
            // text needs at least one paragraph whose first block is a PDFFormattedTextBlock. The
            // inserted block stays in the caller's heading object, so adding the same object again
            // inserts a second number.
            PDFFormattedTextBlock headingHierarchy = new PDFFormattedTextBlock((PDFFormattedTextBlock)heading.HeadingText.Paragraphs[0].Blocks[0]);
            headingHierarchy.Text = heading.HierarchyText + " ";
            heading.HeadingText.Paragraphs[0].Blocks.Insert(0, headingHierarchy);
        }

        /// <summary>
        /// Appends one bookmark per heading to the fixed document's outline, nesting each under its
        /// parent's bookmark. A maximum level of 0 means no limit. Bookmarks point at named
        /// destinations rather than page numbers, so pages inserted later do not break them.
        /// </summary>
        private void GenerateOutline(PDFFlowDocumentTOCSettings tocSettings)
        {
            Dictionary<PDFFlowHeadingContent, PDFOutlineItem> headingOutlineItem = new Dictionary<PDFFlowHeadingContent, PDFOutlineItem>();
            PDFOutlineItemCollection currentOutlineItemCollection = null;
            for (int i = 0; i < contentIndex.Count; i++)
            {
                if ((contentIndex[i].Level <= tocSettings.MaxHeadingLevelForDocumentOutline) || (tocSettings.MaxHeadingLevelForDocumentOutline == 0))
                {
                    currentOutlineItemCollection = fixedDocument.Outline;

                    PDFOutlineItem outlineItem = new PDFOutlineItem();
                    outlineItem.Title = contentIndex[i].ToString();
                    PDFNamedDestination destination = new PDFNamedDestination();
                    destination.Name = contentIndex[i].HeadingDestinationName;

                    outlineItem.Destination = destination;

                    // The parent always has a smaller level and appears earlier in contentIndex.
                    // So if a child passes the level filter, its parent did too, and its bookmark
                    // is already in the dictionary.
                    if (contentIndex[i].Parent != null)
                    {
                        currentOutlineItemCollection = headingOutlineItem[contentIndex[i].Parent].Items;
                    }
                    currentOutlineItemCollection.Add(outlineItem);
                    headingOutlineItem[contentIndex[i]] = outlineItem;
                }
            }
            headingOutlineItem.Clear();
        }

        /// <summary>
        /// Builds the contents page in two passes. First it lays the entries out on temporary pages
        /// at the end to count how many pages they need, and removes those pages. Then it inserts
        /// the real contents at the requested position, with page numbers shifted by that count.
        /// The layout state is saved and restored, so later AddContent calls continue where they
        /// were.
        /// </summary>
        private void GenerateTocPage(PDFFlowDocumentTOCSettings tocSettings)
        {
            PDFPage activePageBackup = activePage;
            PDFFlowPageDefaults pageDefaultsBackup = pageDefaults;
            double currentContentPositionYBackup = currentContentPositionY;
            bool pageClosedBackup = pageClosed;

            // With no headings, no pages are generated at all.
            if (contentIndex.Count > 0)
            {
                // The contents structure goes under the content parent unless the settings supply
                // their own parent.
                PDFStructureElement tocParentStructureElement = tocSettings.ParentStructureElementForTableOfContents;
                if (tocParentStructureElement == null)
                {
                    tocParentStructureElement = parentStructureElementForContent;
                }

                int startPageCount = fixedDocument.Pages.Count;

                //Generate temporary page(s), used to measure how many pages the toc needs
                AppendPage(fixedDocument.Pages.Count);

                PDFFormattedContent tocContent = new PDFFormattedContent();
                for (int i = 0; i < contentIndex.Count; i++)
                {
                    // A maximum contents level of 0 means every heading is listed; otherwise
                    // deeper headings are skipped. The same filter is used in both passes, so the
                    // measured and real layouts match.
                    if ((contentIndex[i].Level > tocSettings.MaxHeadingLevelForContentsPage) && (tocSettings.MaxHeadingLevelForContentsPage != 0))
                    {
                        continue;
                    }


                    PDFFormattedTextBlock leftPart = new PDFFormattedTextBlock(contentIndex[i].HeadingText.ToString(), tocSettings.ContentsTextFont);
                    leftPart.TextColor = tocSettings.ContentsTextColor;

                    // These page numbers are provisional and only affect the measured width; they
                    // are 1-based indexes from the current page list.
                    string pageNumberText = (fixedDocument.Pages.IndexOf(contentIndex[i].DestinationPage) + 1).ToString();
                    // A custom label keyed by the destination page replaces the numeric text.
                    if (tocSettings.ContentsPageNumbers != null)
                    {
                        if (tocSettings.ContentsPageNumbers.ContainsKey(contentIndex[i].DestinationPage))
                        {
                            pageNumberText = tocSettings.ContentsPageNumbers[contentIndex[i].DestinationPage];
                        }
                    }

                    BookmarkSite rightPart = new BookmarkSite(pageNumberText, tocSettings.ContentsTextFont);
                    rightPart.TextColor = tocSettings.ContentsTextColor;
                    rightPart.DisableLine = tocSettings.ContentsEntryFiller;

                    PDFFormattedParagraph tableOfContentParagraph = new PDFFormattedParagraph();
                    tableOfContentParagraph.Blocks.Add(leftPart);
                    tableOfContentParagraph.Blocks.Add(rightPart);
                    // The entries are indented by level; for example, level 3 with an indent of 10
                    // gives 20.
                    tableOfContentParagraph.LeftIndentation = (contentIndex[i].Level - 1) * tocSettings.ContentsHeadingIndent;
                    tableOfContentParagraph.SpacingBefore = tocSettings.ContentsEntrySpacingBefore;
                    tableOfContentParagraph.SpacingAfter = tocSettings.ContentsEntrySpacingAfter;

                    tocContent.Paragraphs.Add(tableOfContentParagraph);
                }

                if (tocSettings.ContentsTitle != null)
                {
                    AddContent(tocSettings.ContentsTitle, false);
                }

                PDFFlowTextContent tocTextContent = new PDFFlowTextContent(tocContent);

                // Added without tagging, because this pass only measures. Overflow may append
                // further temporary pages, and PageCompleted is raised for them even though they
                // are removed.
                AddContent(tocTextContent, false);

                ClosePage();

                // Number of pages the contents need, including overflow pages added during
                // measurement.
                int tocPageCount = fixedDocument.Pages.Count - startPageCount;

                //Remove the temporary pages
                while (startPageCount < fixedDocument.Pages.Count)
                {
                    fixedDocument.Pages.RemoveAt(startPageCount);
                }

                // A negative position, or one past the last page, appends the contents at the end.
                // Otherwise, with 5 pages and a position of 1, the contents are inserted at index
                // 1 and become page 2.
                int contentsPageOffset = tocSettings.ContentsPagePosition;
                if ((tocSettings.ContentsPagePosition < 0) || (tocSettings.ContentsPagePosition >= fixedDocument.Pages.Count))
                {
                    contentsPageOffset = fixedDocument.Pages.Count;
                }

                //Generate the toc page at the requested position
                AppendPage(contentsPageOffset);

                // tocHierarchyStack always holds the root TOC element plus one nested TOC per
                // level opened. tocLevelStack holds the level of the entry that opened each nested
                // TOC, so it is always one shorter.
                PDFStructureElement tocContainerStructureElement = new PDFStructureElement("TOC");
                Stack<PDFStructureElement> tocHierarchyStack = new Stack<PDFStructureElement>();
                Stack<int> tocLevelStack = new Stack<int>();
                tocHierarchyStack.Push(tocContainerStructureElement);

                tocContent = new PDFFormattedContent();
                for (int i = 0; i < contentIndex.Count; i++)
                {
                    if ((contentIndex[i].Level > tocSettings.MaxHeadingLevelForContentsPage) && (tocSettings.MaxHeadingLevelForContentsPage != 0))
                    {
                        continue;
                    }

                    PDFStructureElement linkStructureElement = null;
                    // Each entry becomes TOCI > P > Reference > Link. When the following heading
                    // is deeper, a nested TOC is opened inside this TOCI. For example, levels
                    // 1,2,2,1 open one nested TOC at the first entry, place both level-2 entries
                    // in it, and pop back to the root for the last entry.
                    if (documentDefaults.EnableAutomaticTagging)
                    {
                        // Each nested TOC element opened by an entry of the same or a deeper level
                        // is closed, so the entry goes into the list of its own level.
                        while (tocHierarchyStack.Count > 1 && tocLevelStack.Peek() >= contentIndex[i].Level)
                        {
                            tocHierarchyStack.Pop();
                            tocLevelStack.Pop();
                        }

                        PDFStructureElement currentTocHierarchyParent = tocHierarchyStack.Peek();

                        PDFStructureElement tocEntryStructureElement = new PDFStructureElement("TOCI");
                        currentTocHierarchyParent.AppendChild(tocEntryStructureElement);

                        PDFStructureElement labelEntryStructureElement = new PDFStructureElement("P");
                        tocEntryStructureElement.AppendChild(labelEntryStructureElement);

                        PDFStructureElement referenceStructureElement = new PDFStructureElement("Reference");
                        labelEntryStructureElement.AppendChild(referenceStructureElement);

                        linkStructureElement = new PDFStructureElement("Link");
                        referenceStructureElement.AppendChild(linkStructureElement);

                        if ((i + 1) < contentIndex.Count)
                        {
                            if (contentIndex[i + 1].Level > contentIndex[i].Level)
                            {
                                //add a nested toc element and push it onto the stack
                                PDFStructureElement newTocHierarchyParent = new PDFStructureElement("TOC");
                                tocHierarchyStack.Push(newTocHierarchyParent);
                                tocLevelStack.Push(contentIndex[i].Level);

                                tocEntryStructureElement.AppendChild(newTocHierarchyParent);
                            }
                        }
                    }

                    //add link to destination

                    // create a local PDF destination 
                    PDFNamedDestination destination = new PDFNamedDestination();
                    // The link targets the named destination registered for the heading when it
                    // was drawn.
                    destination.Name = contentIndex[i].HeadingDestinationName;

                    // create a PDF action for the destination
                    PDFGoToAction action = new PDFGoToAction();
                    action.Destination = destination;

                    //Use a PDFFormattedTextBlock, which has an action assigned
                    PDFFormattedTextBlock leftPart = new PDFFormattedTextBlock(contentIndex[i].HeadingText.ToString(), tocSettings.ContentsTextFont);
                    leftPart.TextColor = tocSettings.ContentsTextColor;

                    // The title part and the page number part share the action and the Link
                    // element, so both are clickable and tagged as one link.
                    leftPart.Action = action;

                    leftPart.StructureElement = linkStructureElement;

                    // IndexOf already sees the first contents page inserted at contentsPageOffset,
                    // so pages at or after it are one index higher. Such a page gets index +
                    // tocPageCount, and earlier pages get index + 1. For example, with offset 0
                    // and 2 contents pages, a heading on the original first page (now index 1) is
                    // shown as 3.
                    int pageIndex = fixedDocument.Pages.IndexOf(contentIndex[i].DestinationPage);
                    if (pageIndex > contentsPageOffset)
                        pageIndex += tocPageCount;
                    else
                        pageIndex += 1;

                    string pageNumberText = pageIndex.ToString();
                    if (tocSettings.ContentsPageNumbers != null)
                    {
                        if (tocSettings.ContentsPageNumbers.ContainsKey(contentIndex[i].DestinationPage))
                        {
                            pageNumberText = tocSettings.ContentsPageNumbers[contentIndex[i].DestinationPage];
                        }
                    }

                    BookmarkSite rightPart = new BookmarkSite(pageNumberText, tocSettings.ContentsTextFont);
                    rightPart.TextColor = tocSettings.ContentsTextColor;
                    rightPart.DisableLine = tocSettings.ContentsEntryFiller;
                    rightPart.Action = action;
                    rightPart.StructureElement = linkStructureElement;

                    PDFFormattedParagraph tableOfContentParagraph = new PDFFormattedParagraph();
                    tableOfContentParagraph.Blocks.Add(leftPart);
                    tableOfContentParagraph.Blocks.Add(rightPart);
                    tableOfContentParagraph.LeftIndentation = (contentIndex[i].Level - 1) * tocSettings.ContentsHeadingIndent;
                    tableOfContentParagraph.SpacingBefore = tocSettings.ContentsEntrySpacingBefore;
                    tableOfContentParagraph.SpacingAfter = tocSettings.ContentsEntrySpacingAfter;

                    tocContent.Paragraphs.Add(tableOfContentParagraph);
                }

                if (tocSettings.ContentsTitle != null)
                {
                    if (documentDefaults.EnableAutomaticTagging)
                    {
                        tocSettings.ContentsTitle.SetParentStructureElement(tocParentStructureElement);

                        double desiredTitleHeight = tocSettings.ContentsTitle.GetContentHeight(999999, true);
                    }


                    // Added with tagging off here, because the title's parent was set just above
                    // when tagging is enabled.
                    AddContent(tocSettings.ContentsTitle, false);
                }

                // Attaches the whole TOC element, with all its TOCI entries, under the chosen
                // parent.
                if (documentDefaults.EnableAutomaticTagging)
                {
                    tocParentStructureElement.AppendChild(tocContainerStructureElement);
                }

                tocTextContent = new PDFFlowTextContent(tocContent);

                // Overflow pages are inserted right after the current page, so a multi-page
                // contents section stays contiguous from contentsPageOffset onward.
                AddContent(tocTextContent, false);

                ClosePage();
            }

            //Restore variables, to prevent exception
            activePage = activePageBackup;
            // The previous page becomes active again even though contents pages may now sit before
            // it. If no page was active before, activePage returns to null and the next AddContent
            // appends at the end.
            pageDefaults = pageDefaultsBackup;
            currentContentPositionY = currentContentPositionYBackup;
            pageClosed = pageClosedBackup;
        }

        /// <summary>
        /// Reads through activePage, so a page must be open: after AddContent or StartNewPage, and
        /// before CloseCurrentPage.
        /// </summary>
        public PDFSize GetAvailableSpace()
        {
            return new PDFSize(AvailableContentWidth, AvailableContentHeight);
        }

        public void AddContent(PDFFlowContent flowContent)
        {
            // Content is attached to the structure tree only when automatic tagging is enabled.
            AddContent(flowContent, documentDefaults.EnableAutomaticTagging);
        }

        /// <summary>
        /// Places one content item, spreading it over as many pages as needed. It registers
        /// destinations once, raises the draw events, and advances the vertical position. Headers,
        /// footers and contents pages reuse it with tagging off.
        /// </summary>
        private void AddContent(PDFFlowContent flowContent, bool setParentStructureElement)
        {
            if (flowContent == null)
                throw new ArgumentNullException("flowContent");

            // The first page is created lazily, at the end of the page list.
            if (activePage == null)
            {
                AppendPage(fixedDocument.Pages.Count);
            }

            PDFFlowContent content = flowContent;
            PDFFlowHeadingContent headingContent = content as PDFFlowHeadingContent;
            // A heading's parent is the nearest earlier heading with a smaller level; for levels
            // 1,2,3,2 the last heading's parent is the first. The destination name comes from the
            // new count, so the third heading gets "HC3".
            if (headingContent != null)
            {
                for (int i = contentIndex.Count - 1; i >= 0; i--)
                {
                    if (contentIndex[i].Level < headingContent.Level)
                    {
                        headingContent.Parent = contentIndex[i];
                        break;
                    }
                }
                contentIndex.Add(headingContent);

                headingContent.HeadingDestinationName = "HC" + contentIndex.Count.ToString();
                if (headingContent.AutoNumber)
                {
                    CheckCorrectHeadingLevelOrder(headingContent);
                }

                // A copy is drawn, taken after numbering so it includes the number block; the
                // original stays in contentIndex and later receives DestinationPage.
                content = new PDFFlowHeadingContent(headingContent);
            }

            if (setParentStructureElement)
            {
                content.SetParentStructureElement(parentStructureElementForContent);
            }

            // Each flag makes its destination register only once, at the first page where part of
            // the content is placed, even if the content spans several pages.
            bool registeredName = false;
            bool registeredHeading = false;

            // Paint returns 1 when the content finished on this page, 0 when part was placed and
            // the rest must continue, and -1 when nothing was placed. States 0 and 1 are drawn;
            // states 0 and -1 move to a new page; the loop ends on 1.
            int contentState = 0;
            double addedContentHeight = 0;

            // Filled by Paint and Draw with, in order, the content bounds, inner bounds and outer
            // bounds that the draw events report.
            PDFDisplayRectangle[] contentBounds = new PDFDisplayRectangle[] { new PDFDisplayRectangle(), new PDFDisplayRectangle(), new PDFDisplayRectangle() };

            content.PreparePaint();

            do
            {
                // With no room left, Paint is not called and the page is treated as full.
                if (AvailableContentHeight > 0)
                {
                    contentState = content.Paint(pageDefaults.Margins.Left, currentContentPositionY, AvailableContentWidth, AvailableContentHeight, contentBounds, ref addedContentHeight);
                }
                else
                {
                    contentState = -1;
                }
                if (contentState == 0 || contentState == 1)
                {
                    // A blank or whitespace-only DestinationName is ignored. A non-empty one
                    // points at the left edge of the page, at the Y where this part starts.
                    if (!(registeredName) && content.DestinationName != null)
                    {
                        if (content.DestinationName.Trim() != "")
                        {
                            registeredName = true;

                            PDFPageDirectDestination destinationSettings = new PDFPageDirectDestination();
                            destinationSettings.Page = activePage;
                            destinationSettings.ZoomMode = PDFDestinationZoomMode.XYZ;
                            destinationSettings.Left = 0;
                            destinationSettings.Top = currentContentPositionY;
                            destinationSettings.Zoom = 0;

                            PDFNamedDestination namedDestination = new PDFNamedDestination();
                            namedDestination.Name = content.DestinationName;
                            namedDestination.Destination = destinationSettings;

                            fixedDocument.NamedDestinations.Add(namedDestination);
                        }
                    }

                    if (!(registeredHeading) && headingContent != null)
                    {
                        registeredHeading = true;

                        headingContent.DestinationPage = activePage;

                        PDFPageDirectDestination destinationSettings = new PDFPageDirectDestination();
                        destinationSettings.Page = activePage;
                        destinationSettings.ZoomMode = PDFDestinationZoomMode.XYZ;
                        destinationSettings.Left = 0;
                        destinationSettings.Top = currentContentPositionY;
                        destinationSettings.Zoom = 0;

                        PDFNamedDestination namedDestination = new PDFNamedDestination();
                        namedDestination.Name = headingContent.HeadingDestinationName;
                        namedDestination.Destination = destinationSettings;

                        fixedDocument.NamedDestinations.Add(namedDestination);
                    }

                    // BeforeContentDraw receives new rectangles built from the computed bounds,
                    // while AfterContentDraw receives the rectangles that Draw itself used.
                    if (BeforeContentDraw != null)
                    {
                        PDFFlowContentDrawEventArgs e = new PDFFlowContentDrawEventArgs(activePage, content);
                        e.ContentBounds = new PDFDisplayRectangle(contentBounds[0]);
                        e.ContentInnerBounds = new PDFDisplayRectangle(contentBounds[1]);
                        e.ContentOuterBounds = new PDFDisplayRectangle(contentBounds[2]);
                        BeforeContentDraw(this, e);
                    }
                    // Draw uses the same position and size that Paint was given, so it renders
                    // exactly the part Paint laid out.
                    content.Draw(activePage.Canvas, pageDefaults.Margins.Left, currentContentPositionY, AvailableContentWidth, AvailableContentHeight, contentBounds);

                    if (AfterContentDraw != null)
                    {
                        PDFFlowContentDrawEventArgs e = new PDFFlowContentDrawEventArgs(activePage, content);
                        e.ContentBounds = contentBounds[0];
                        e.ContentInnerBounds = contentBounds[1];
                        e.ContentOuterBounds = contentBounds[2];
                        AfterContentDraw(this, e);
                    }

                    // Advances by the height Paint reported for the part placed on this page.
                    currentContentPositionY += addedContentHeight;
                }

                // The next page is inserted right after the active one rather than at the end,
                // which keeps overflow contiguous when the active page sits mid-document, as it
                // does for contents pages.
                if (contentState == -1 || contentState == 0)
                {
                    ClosePage();
                    AppendPage(fixedDocument.Pages.IndexOf(activePage) + 1);
                }
                
            } while (contentState != 1);
        }

        /// <summary>
        /// After this, activePage is null, so the next AddContent or StartNewPage opens a new page
        /// at the end.
        /// </summary>
        public void CloseCurrentPage()
        {
            if (!(pageClosed))
            {
                ClosePage();
            }

            activePage = null;
        }

        /// <summary>
        /// Closes the open page if there is one, then always appends at the end of the document,
        /// even when the active page is not the last.
        /// </summary>
        public void StartNewPage()
        {
            if (!(pageClosed))
            {
                if (activePage != null)
                {
                    ClosePage();
                }
            }
            AppendPage(fixedDocument.Pages.Count);
        }

        /// <summary>
        /// This is the live wrapped document, so changes made to it go directly into the output.
        /// </summary>
        public PDFFixedDocument GetFixedDocument()
        {
            return fixedDocument;
        }

        public void GenerateTableOfContents()
        {
            GenerateTableOfContents(new PDFFlowDocumentTOCSettings());
        }
        /// <summary>
        /// Both parts read data recorded when the headings were drawn, so headings added after this
        /// call are not included. The outline is built before the contents pages are inserted; it
        /// relies on names rather than page positions, so the insertion does not affect it.
        /// </summary>
        public void GenerateTableOfContents(PDFFlowDocumentTOCSettings tocSettings)
        {
            if (tocSettings == null)
                throw new ArgumentNullException("tocSettings");

            if (tocSettings.GenerateDocumentOutline)
            {
                GenerateOutline(tocSettings);
            }

            if (tocSettings.GenerateContentsPage)
            {
                GenerateTocPage(tocSettings);
            }
        }

        public override void Save(Stream stream, PDFSecurityHandler securityHandler, bool enableObjectCompression)
        {
            // Closing here raises PageCompleted and compresses the last page before the fixed
            // document is written.
            if (!(pageClosed) && activePage != null)
            {
                ClosePage();
            }

            fixedDocument.Save(stream, securityHandler, enableObjectCompression);
        }
    }
}
