/*
 * Lays out a sequence of flow contents onto the pages of an internal PDFFixedDocument, keeping a
 * current page and a vertical position that moves down as each item is drawn. AddContent, the
 * header and footer drawing and the contents-page builder all go through AddFlowContent. That
 * method asks each item to measure itself against the space left; when the item does not fit, or
 * fits only in part, it completes the page and inserts the next one after it. Every new page comes
 * from AddPage, which copies the page defaults, raises PageCreated and draws the footer and header
 * before body content starts. Headings are recorded in the order they are added, so
 * GenerateTableOfContents lists only content added before it is called, and Save completes the
 * open page before writing the fixed document.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Destinations;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
    /// <summary>
    /// Represents a high-level class that encapsulates the PDF Fixed document.
    /// </summary>
    /// <remarks>
    /// <para>
    /// 	<b>PDFFlowDocument</b> class internally flows its contents accrording to current PDF document format, including margins, paddings, borders, headers and footers.
    /// It uses <see cref="PDFFixedDocument"/> class, provides more convenient way to add content. It uses rich documents API to add content and provides API to
    /// manage PDF document structure. Headers and footers can be added that will appear on every page.
    /// </para>
    /// <para>
    /// <para>
    /// Here is an example demostrating creation of a multi-paged document:
    /// </para>
    /// <para>
    /// <example>
    /// <para>
    /// [C#]
    /// <code source="..\..\PDF4NET.Sample\FlowDocument\PDFFlowDocumentSample.cs" language="c#" region="Multi-Page" title="Creating multi-paged document" lang="C#" />
    /// </para>
    /// <para>
    /// [Visual Basic]
    /// <code source="..\..\PDF4NET.Sample\FlowDocument\PDFFlowDocumentSample.cs" language="vbnet" region="Multi-Page" title="Creating multi-paged document" lang="vbnet" />
    /// </para>
    /// <para>
    /// [Visual Basic]
    /// <code title="Creating multi-paged document" description="" lang="vbnet">
    /// ' Create a PDF flow document
    /// Dim pdfDocument As New PDFFlowDocument()
    /// 
    /// Dim textContent As New GARSALIX.Components.PDF4NET.Graphics.FormattedContent.PDFFormattedContent()
    /// textContent.Paragraphs.Add(New PDFFormattedParagraph("Hello World!"))
    /// Dim textBlock As New PDFFlowTextContent(textContent)
    /// 
    /// pdfDocument.AddContent( textBlock)
    /// pdfDocument.AddContent( textBlock)
    /// pdfDocument.AddContent( textBlock)
    /// 
    /// pdfDocument.Save("PdfFlowTest2.pdf")
    /// </code>
    /// </example>
    /// </para>
    /// </para>
    /// <para>
    /// At any point in time, you may control the flow of <see cref="PDFFlowContent"/>s by calling <see cref="StartNewPage()"/> method. 
    /// Next contents will be added to the next page returned by <see cref="PDFDocument.Pages"/> collection (PDFFixedDocument.Pages.LastPage).
    /// </para>
    /// </remarks>
	public class PDFFlowDocument : PDFDocument 
    {
        /// <summary>
        /// Underlying document that receives every page and most settings; the flow document only
        /// decides where content goes on it.
        /// </summary>
        private PDFFixedDocument _fixedDocument;

        /// <summary>
        /// Structure element under which tagged content is attached; it is null when automatic
        /// tagging is off, unless a caller sets it.
        /// </summary>
        private PDFStructureElement _parentStructureElement;
        
        #region Private Fields

        /// <summary>
        /// Settings given to the constructor; the reference is kept, and each new page builds its
        /// own settings from its PageDefaults.
        /// </summary>
        private PDFFlowDocumentDefaults _pageDefaults;
        
        /// <summary>
        /// Settings of the current page, rebuilt by every AddPage; header and footer drawing change
        /// its margins for a while and then restore them.
        /// </summary>
        private PDFFlowPageDefaults _curPageInfo;

        /// <summary>
        /// Page that receives content; null before the first content and again after
        /// CloseCurrentPage.
        /// </summary>
        private PDFPage _currentPage;

        /// <summary>
        /// True once the current page has been completed (PageCompleted raised, canvas compressed),
        /// so it is not completed twice; AddPage sets it back to false.
        /// </summary>
        private bool _closeCurPage;

        /// <summary>
        /// Distance from the top edge of the page where the next content starts; it grows downward
        /// as content is placed.
        /// </summary>
        private double _curVerPos;

        /// <summary>
        /// Every heading in the order it was added, read by numbering, the outline and the contents
        /// page.
        /// </summary>
        private List<PDFFlowHeadingContent> _headingFlowContents;
        
        #endregion

        #region Public Constructors (1)

        /// <summary>
        /// Initializes a new instance of <see cref="PDFFlowDocument"/> class with default settings.
        /// </summary>
        public PDFFlowDocument()
            : this(new PDFFlowDocumentDefaults())
        {
        }
        /// <summary>
        /// Initializes a new instance of <see cref="PDFFlowDocument"/> class with specified settings.
        /// </summary>
        /// <param name="documentDefaults">The default settings.</param>
        /// <exception cref="System.ArgumentNullException">
        /// 	<para>
        /// 		<paramref>documentDefaults</paramref> is <b>null</b>.
        /// 	</para>
        /// </exception>
        public PDFFlowDocument(PDFFlowDocumentDefaults documentDefaults)
        {
            if (documentDefaults == null)
            {
                throw new ArgumentNullException("documentDefaults");
            }

            // The defaults object is stored as given, so later changes to it affect pages created
            // afterwards.
            _pageDefaults = documentDefaults;
            _fixedDocument = new PDFFixedDocument();
            // With tagging on, the document is marked as tagged and given a two-level tree: a
            // "Document" element whose child "Root" becomes the default parent for content.
            if (documentDefaults.EnableAutomaticTagging)
            {
                _fixedDocument.MarkInformation = new PDFMarkInformation();
                _fixedDocument.MarkInformation.IsTaggedPDF = true;
                _fixedDocument.StructureTree = new PDFStructureTree();
                _fixedDocument.StructureTree.StructureElements = new PDFStructureElement("Document");
                _parentStructureElement = new PDFStructureElement("Root");
                (_fixedDocument.StructureTree.StructureElements as PDFStructureElement).Children = _parentStructureElement;
            }

            // Gives the field a value before any page exists; AddPage replaces it with a fresh
            // copy for each page.
            this._curPageInfo = new PDFFlowPageDefaults(documentDefaults.PageDefaults);
            this._headingFlowContents = new List<PDFFlowHeadingContent>();
            _headersFooters = new PDFFlowDocumentHeadersFooters();
        }

        #endregion Public Constructors

        /// <summary>
        /// <para>
        /// 	Gets or sets the parent structure element used for <see cref="PDFFlowContent"/>s added using <see cref="AddContent(PDFFlowContent)"/> method
        /// when tagged PDF feature is enabled.
        /// Parent structure element is the parent node under which the current <see cref="PDFFlowContent"/>'s structure element will be created.
        /// </para>
        /// <para>
        /// Default value is a root structure element if any of the <see cref="PDFFlowContent"/>s are not added to any structure element.
        /// </para>
        /// </summary>
        public PDFStructureElement ParentStructureElementForContent
        {
            get { return _parentStructureElement; }
            // Null is rejected, so the getter can return null only when tagging was off and
            // nothing was set. Content is attached under whatever element is current at the moment
            // it is added.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _parentStructureElement = value;
            }
        }

        #region Private Members

        /// <summary>
        /// Width between the side margins of the current page. It reads _currentPage, so it is
        /// valid only while a page exists, and it grows while headers and footers lower the side
        /// margins.
        /// </summary>
        private double _availableWidth
        {
            get { return _currentPage.Width - _curPageInfo.Margins.Left - _curPageInfo.Margins.Right; }
        }

        /// <summary>
        /// Height from the current position down to the bottom margin. Example: a 792-high page
        /// with a 72 bottom margin and the position at 700 leaves 20; at or below zero
        /// AddFlowContent treats the page as full.
        /// </summary>
        private double _availableHeight
        {
            get { return _currentPage.Height - _curVerPos - _curPageInfo.Margins.Bottom; }
        }
        #endregion
        #region Public Events (4)

        /// <summary>
        /// Occurs after a page has been added to the document.
        /// </summary>
        public event EventHandler<PDFFlowPageCreatedEventArgs> PageCreated;
 

        /// <summary>
        /// Occurs after a page has been completed and the content has been finalized for a specific page.
        /// </summary>
        public event EventHandler<PDFFlowPageEventArgs> PageCompleted;

        /// <summary>
        /// Occurs before the content inside the <see cref="PDFFlowDocument"/> has been drawn.
        /// </summary>
        public event EventHandler<PDFFlowContentDrawEventArgs> BeforeContentDraw;

        /// <summary>
        /// Occurs immediately after the content is drawn inside the <see cref="PDFFlowDocument"/>.
        /// </summary>
        public event EventHandler<PDFFlowContentDrawEventArgs> AfterContentDraw;

        #endregion Public Events

        #region PDFFixedDocument Interface

        /// <summary>
        /// Each property in this region forwards to the fixed document, so values set on the flow
        /// document are the ones its Save writes.
        /// </summary>
        public PDFVersion PDFVersion
        {
            get { return _fixedDocument.PDFVersion; }
            set { _fixedDocument.PDFVersion = value; }
        }

        public PDFVersionExtension VersionExtension
        {
            get { return _fixedDocument.VersionExtension; }
            set { _fixedDocument.VersionExtension = value; }
        }

        public PDFOutlineItemCollection Outline
        {
            get { return _fixedDocument.Outline; }
        }

        public PDFJavaScriptBlockCollection JavaScriptBlocks
        {
            get { return _fixedDocument.JavaScriptBlocks; }
        }

        public PDFDocumentFileAttachmentCollection FileAttachments
        {
            get { return _fixedDocument.FileAttachments; }
        }

        public PDFOutputIntentCollection OutputIntents 
        { 
            get { return _fixedDocument.OutputIntents;}
            set { _fixedDocument.OutputIntents = value; }
        }

        public PDFPageLabelingRangeCollection PageLabelingRanges
        {
            get { return _fixedDocument.PageLabelingRanges; }
        }

        public PDFXmpMetadata XmpMetadata
        {
            get { return _fixedDocument.XmpMetadata; }
            set { _fixedDocument.XmpMetadata = value; }
        }

        public PDFAction OpenAction
        {
            get { return _fixedDocument.OpenAction; }
            set { _fixedDocument.OpenAction = value; }
        }

        public PDFJavaScriptAction BeforeCloseAction
        {
            get { return _fixedDocument.BeforeCloseAction; }
            set { _fixedDocument.BeforeCloseAction = value; }
        }

        public PDFJavaScriptAction BeforeSaveAction
        {
            get { return _fixedDocument.BeforeSaveAction; }
            set { _fixedDocument.BeforeSaveAction = value; }
        }

        public PDFJavaScriptAction AfterSaveAction
        {
            get { return _fixedDocument.AfterSaveAction; }
            set { _fixedDocument.AfterSaveAction = value; }
        }

        public PDFJavaScriptAction BeforePrintAction
        {
            get { return _fixedDocument.BeforePrintAction; }
            set { _fixedDocument.BeforePrintAction = value; }
        }

        public PDFJavaScriptAction AfterPrintAction
        {
            get { return _fixedDocument.AfterPrintAction; }
            set { _fixedDocument.AfterPrintAction = value; }
        }

        public PDFDocumentInformation DocumentInformation
        {
            get { return _fixedDocument.DocumentInformation; }
            set { _fixedDocument.DocumentInformation = value; }
        }

        public PDFViewerPreferences ViewerPreferences
        {
            get { return _fixedDocument.ViewerPreferences; }
            set { _fixedDocument.ViewerPreferences = value; }
        }

        public PDFDisplayMode DisplayMode
        {
            get { return _fixedDocument.DisplayMode; }
            set { _fixedDocument.DisplayMode = value; }
        }

        public PDFPageLayout PageLayout
        {
            get { return _fixedDocument.PageLayout; }
            set { _fixedDocument.PageLayout = value; }
        }

        /// <summary>
        /// Unlike its neighbours, this returns the flow document's own collection; headers and
        /// footers are drawn as ordinary content when each page is created.
        /// </summary>
        public PDFFlowDocumentHeadersFooters HeadersFooters
        {
            get { return _headersFooters; }
        }

        public override string Language
        {
            get { return _fixedDocument.Language; }
            set { _fixedDocument.Language = value; }
        }

        /// <summary>
        /// Replacing the mark information or structure tree here does not change
        /// ParentStructureElementForContent, which still points to the element it held before.
        /// </summary>
        public PDFMarkInformation MarkInformation
        {
            get { return _fixedDocument.MarkInformation; }
            set { _fixedDocument.MarkInformation = value; }
        }

        public PDFStructureTree StructureTree
        {
            get { return _fixedDocument.StructureTree; }
            set { _fixedDocument.StructureTree = value; }
        }
        #endregion PDFFixedDocument Interface

        #region Public Methods

        /// <summary>
        /// Gets the available space for new content.
        /// </summary>
        /// <returns>
        /// <b>Size</b>
        /// </returns>
        /// <remarks>
        /// <para>
        /// 	The method gets the available size for new content on current page.
        /// This method can be used to make a decision like, whether to add free-flowing contents to current page or start a new page
        /// using <see cref="StartNewPage()"/> method.
        /// </para></remarks>
        /// <example>
        /// 	<code source="PDF4NET.Samples\PDF4NETSamples\PDF4NET.Sample\FlowDocument\PDFFlowDocumentSample.cs" region="FlowDocument - GetAvailableSpace" lang="C#" title="Acquiring free space available on the current page" />
        /// </example>
        public PDFSize GetAvailableSpace()
        {
            // Before the first page exists the size comes from the defaults minus all four
            // margins: a 612 by 792 page with 72 margins gives 468 by 648. Once a page is open,
            // the height also shrinks by what has already been placed.
            if (_currentPage == null)
            {
                return new PDFSize(this._pageDefaults.PageDefaults.Width - this._pageDefaults.PageDefaults.Margins.Left - this._pageDefaults.PageDefaults.Margins.Right,
                    this._pageDefaults.PageDefaults.Height - this._pageDefaults.PageDefaults.Margins.Top - this._pageDefaults.PageDefaults.Margins.Bottom);
            }
            else
            {
                return new PDFSize(this._availableWidth, this._availableHeight);
            }
        }

		/// <summary>
		/// Adds the content to the document. 
		/// </summary>
		/// <remarks>
		/// <para>
		/// 	This method adds the content to the document and flows down to the next vertical position.
		/// If there is no available space to add content on the available page it creates a new page.
		/// </para>
		/// </remarks>
		/// <example>
		/// Following sample demonstrates <see cref="AddContent( PDFFlowContent )"/> method of <see cref="PDFFlowDocument"/> class:
		/// <code source="PDF4NET.Samples\PDF4NETSamples\PDF4NET.Sample\FlowDocument\PDFFlowDocumentSample.cs" region="FlowDocument - AddContent" lang="C#" title="Overview of PDFFlowDocument" />
		/// </example>
		public void AddContent( PDFFlowContent flowContent )
		{
            AddFlowContent(flowContent, _pageDefaults.EnableAutomaticTagging);
		}

		/// <summary>
		/// Closes the current page.
		/// </summary>
		public void CloseCurrentPage()
		{
			// A page that was already completed is not completed again; clearing the current page
			// makes the next AddContent append a fresh page at the end.
			if (!_closeCurPage && _currentPage != null)
			{
				CloseCurrentPageIfBodyAdded();
			}
            _currentPage = null;
		}

		/// <summary>
		/// Starts the new page.
		/// </summary>
		public void StartNewPage()
		{
			// The open page is completed before a page is appended. A page is appended even when
			// none is open, so two calls in a row leave a page holding only its header and footer.
			if (!_closeCurPage)
			{
				if (_currentPage != null)
				{
					CloseCurrentPageIfBodyAdded();
				}
			}
			AddPage(_fixedDocument.Pages.Count);
		}

        /// <summary>
        /// Gets the <see cref="PDFFixedDocument"/> document with static page contents.
        /// </summary>
        /// <returns></returns>
        public PDFFixedDocument GetFixedDocument()
        {
            // Returns the same instance this document draws into and saves, not a separate one.
            return _fixedDocument;
        }

        public void GenerateTableOfContents()
        {
            GenerateTableOfContents(new PDFFlowDocumentTOCSettings());
        }

        public void GenerateTableOfContents(PDFFlowDocumentTOCSettings tocSettings)
        {
            if (tocSettings == null)
            {
                throw new ArgumentNullException("tocSettings");
            }

            // The outline and the contents page are produced independently, and either may be
            // switched off in the settings.
            if (tocSettings.GenerateDocumentOutline)
            {
                GenerateDocumentOutline(tocSettings);
            }

            if (tocSettings.GenerateContentsPage)
            {
                GenerateContentsPage(tocSettings);
            }
        }

        /// <summary>
        /// Saves this flow document.
        /// </summary>
        /// <param name="stream">Stream.</param>
        /// <param name="securityHandler">The security handler.</param>
        /// <param name="enableObjectCompression">Enable object compression.</param>
        public override void Save(System.IO.Stream stream, PDF4NET.Core.Security.PDFSecurityHandler securityHandler, bool enableObjectCompression)
        {
            // Completing the open page raises PageCompleted and compresses its canvas before the
            // fixed document writes it; the flag keeps a second Save from completing it again.
            if (!_closeCurPage && _currentPage != null)
            {
                CloseCurrentPageIfBodyAdded();
            }

            _fixedDocument.Save(stream, securityHandler, enableObjectCompression);
        }

		#endregion Public Methods

		#region Private Methods

		private void AddPage(int index)
		{
            // Settings are copied fresh from the defaults for every page, so changes a PageCreated
            // handler makes to its page info apply to that page only.
            _curPageInfo = new PDFFlowPageDefaults(_pageDefaults.PageDefaults);

            _currentPage = new PDFPage();
			// Insertion by index lets contents pages and continuation pages go into the middle of
			// the document, not only at the end.
			_fixedDocument.Pages.Insert( index, _currentPage );
			_currentPage.Width = _curPageInfo.Width;
			_currentPage.Height = _curPageInfo.Height;
			_currentPage.Rotation = _curPageInfo.Rotation;
            // With tagging on, the page's tab order follows the structure tree.
            if (_pageDefaults.EnableAutomaticTagging)
            {
                _currentPage.TabOrder = PDFPageTabOrder.Structure;
            }

			if( PageCreated != null )
			{
				// Size and rotation are captured before the handler runs. Afterwards, each value
				// the handler left unchanged on the page is taken from the page info in the event
				// args. A handler can therefore change the page directly or change the page info,
				// and a direct change to the page wins.
				double prevWidth = _currentPage.Width;
				double prevHeight = _currentPage.Height;
				int prevRot = _currentPage.Rotation;

				PDFFlowPageCreatedEventArgs pageCreatedEventArgs = new PDFFlowPageCreatedEventArgs(_currentPage, _curPageInfo);
                PageCreated(this, pageCreatedEventArgs);

				if( prevWidth == _currentPage.Width )
				{
					_currentPage.Width = _curPageInfo.Width;
				}
				if( prevHeight == _currentPage.Height )
				{
					_currentPage.Height = _curPageInfo.Height;
				}
				if( prevRot == _currentPage.Rotation )
				{
					_currentPage.Rotation = _curPageInfo.Rotation;
				}
			}

			// Body content starts at the top margin unless the header drawn next pushes it further
			// down.
			_curVerPos = _curPageInfo.Margins.Top;

			_closeCurPage = false;

			// The footer and header are drawn before any body content, through the same
			// AddFlowContent path.
			AddPageHeaderFooter(_currentPage);
        }

		private void CloseCurrentPageIfBodyAdded()
		{
			// Set first so that CloseCurrentPage, StartNewPage and Save skip a page that is
			// already complete; the page stays current until AddPage or CloseCurrentPage replaces
			// it.
			_closeCurPage = true;

            if (PageCompleted != null)
            {
                PDFFlowPageEventArgs pageCompletedArgs = new PDFFlowPageEventArgs(_currentPage);
                PageCompleted(this, pageCompletedArgs);
            }

            // PageCompleted handlers run before the canvas is compressed.
            _currentPage.Canvas.Compress();
		}

        private void AddPageHeaderFooter(PDFPage page)
        {
            // Index 0 is the first page, and an odd index is an even page number, so index 1 is
            // page 2.
            bool isFirstPage = this._fixedDocument.Pages.IndexOf(page) == 0;
            bool isEvenNumPage = this._fixedDocument.Pages.IndexOf(page) % 2 == 1;

            // When tagging, the footer is wrapped in a marked-content Artifact sequence of type
            // Pagination, subtype Footer; the sequence is opened even when no footer is chosen.
            if (_pageDefaults.EnableAutomaticTagging)
            {
                PDFCosDictionary artifactParameterCos = new PDFCosDictionary();
                artifactParameterCos[PDFNames.Type] = PDFNames.Pagination;
                artifactParameterCos[PDFNames.Subtype] = PDFNames.Footer;
                page.Canvas.BeginMarkedContent( "Artifact", artifactParameterCos);
            }
            // The footer for this kind of page comes from ReduceFunction, and a null result draws
            // no footer.
            PDFFlowDocumentFooter footer = _headersFooters.ReduceFunction(isFirstPage, isEvenNumPage);
            if (footer != null)
            {
                // The margins are replaced by the footer's own bottom margin and widened left and
                // right by its extend values, then restored once the footer is drawn.
                double prevBottomMargin = this._curPageInfo.Margins.Bottom;
                double prevLeftMargin = this._curPageInfo.Margins.Left;
                double prevRightMargin = this._curPageInfo.Margins.Right;
                this._curPageInfo.Margins.Bottom = footer.BottomMargin;
                this._curPageInfo.Margins.Left = prevLeftMargin - footer.ExtendLeft;
                this._curPageInfo.Margins.Right = prevRightMargin - footer.ExtendRight;
                // Footer items are measured at the widened width and stacked so the block ends at
                // the footer's bottom margin. Example: a 792-high page, a bottom margin of 20 and
                // 30 points of content put the start at 792 - 20 - 30 - 0.2 = 741.8.
                double totHeight = 0;
                for (int i = 0; i < footer.Content.Count; i++)
                {
                    totHeight += footer.Content[i].GetContentHeight(_availableWidth);
                }
                _curVerPos = page.Height - footer.BottomMargin - totHeight - 0.2;
                for (int i = 0; i < footer.Content.Count; i++)
                {
                    // Footer items are drawn without automatic tagging; when tagging is on, the
                    // whole block is already marked as an artifact.
                    AddFlowContent(footer.Content[i], false);
                }

                this._curPageInfo.Margins.Bottom = prevBottomMargin;
                this._curPageInfo.Margins.Left = prevLeftMargin;
                this._curPageInfo.Margins.Right = prevRightMargin;
                // The position is reset so the header, and then the body, start from the top
                // again.
                _curVerPos = this._curPageInfo.Margins.Top;
            }
            if (_pageDefaults.EnableAutomaticTagging)
            {
                page.Canvas.EndMarkedContent();
            }

            // The header gets its own Artifact sequence of subtype Header, separate from the
            // footer's.
            if (_pageDefaults.EnableAutomaticTagging)
            {
                PDFCosDictionary artifactParameterCos = new PDFCosDictionary();
                artifactParameterCos[PDFNames.Type] = PDFNames.Pagination;
                artifactParameterCos[PDFNames.Subtype] = PDFNames.Header;
                page.Canvas.BeginMarkedContent("Artifact", artifactParameterCos);
            }

            // The header for this kind of page comes from CleanMemory, and a null result draws no
            // header.
            PDFFlowDocumentHeader header = _headersFooters.CleanMemory(isFirstPage, isEvenNumPage);
            if (header != null)
            {
                // Header items stack downward from the header's top margin, using the same widened
                // side margins as the footer.
                _curVerPos = header.TopMargin;
                double prevLeftMargin = this._curPageInfo.Margins.Left;
                double prevRightMargin = this._curPageInfo.Margins.Right;
                this._curPageInfo.Margins.Left = prevLeftMargin - header.ExtendLeft;
                this._curPageInfo.Margins.Right = prevRightMargin - header.ExtendRight;
                for (int i = 0; i < header.Content.Count; i++)
                {
                    AddFlowContent(header.Content[i], false);
                }
                this._curPageInfo.Margins.Left = prevLeftMargin;
                this._curPageInfo.Margins.Right = prevRightMargin;
                // A header that runs past the top margin moves the body start to just below it;
                // otherwise the body starts at the top margin.
                if (_curVerPos < this._curPageInfo.Margins.Top)
                {
                    _curVerPos = this._curPageInfo.Margins.Top;
                }
            }
            if (_pageDefaults.EnableAutomaticTagging)
            {
                page.Canvas.EndMarkedContent();
            }
        }

		/// <summary>
		/// Computes the number array for an auto-numbered heading that was just appended to the
		/// list, then puts SelectMenuItem and a period in front of its text. HidePage holds one
		/// number per level, from level 1 down to the heading's own level.
		/// </summary>
		private void CheckIfNumbering( PDFFlowHeadingContent pdfFlowHeading )
		{
			int i = 0;
			bool foundSameLevel = false;
			bool foundParent = false;
			// The scan stops at the nearest earlier heading that either has the same level and
			// auto-numbering, or has a lower level; a same-level heading without auto-numbering is
			// passed over.
			for( i = _headingFlowContents.Count-2; i >=0 ; i-- ) // _headingFlowContents.Count-2, last one is pdfFlowHeading
			{
				if( _headingFlowContents[i].Level == pdfFlowHeading.Level ) // same heading level
				{
					if( _headingFlowContents[i].AutoNumber ) // if previous heading has autonumbering
					{
						foundSameLevel = true;
						break;
					}
				}

                if (_headingFlowContents[i].Level < pdfFlowHeading.Level)
				{
					foundParent = true;
					break;
				}
			}

			/////////////////////////////////////////
			// Set new heading number
			pdfFlowHeading.HidePage = new int[pdfFlowHeading.Level];
			// Example: after headings numbered [1] and [1,1], a new level-2 heading finds the
			// [1,1] sibling and becomes [1,2]. A level-3 heading after that finds [1,2] as its
			// parent and becomes [1,2,1]. A later level-1 heading finds [1] and becomes [2].
			if( foundParent | foundSameLevel )
			{
				/////////////////////////////////////////
				// Copy parent or same heading level numbers to current heading
				Array.Copy( _headingFlowContents[i].HidePage, pdfFlowHeading.HidePage, _headingFlowContents[i].HidePage.Length );
				if( foundParent )
				{
					/////////////////////////////////////////
					// Set '1' to new heading level number
					for( i = _headingFlowContents[i].HidePage.Length; i < pdfFlowHeading.HidePage.Length; i++ )
					{
						pdfFlowHeading.HidePage[i] = 1;
					}
				}
				else
				{
					/////////////////////////////////////////
					// Increment current heading level number
					pdfFlowHeading.HidePage[pdfFlowHeading.Level-1]++;
				}
			}
			else
			{
				/////////////////////////////////////////
				// Set heading level number to 1
				for( i = 0; i < pdfFlowHeading.HidePage.Length; i++ )
				{
					pdfFlowHeading.HidePage[i] = 1;
				}
			}

			/////////////////////////////////////////
			// Add heading level number to heading content
			PDFFormattedTextBlock tb = new PDFFormattedTextBlock( pdfFlowHeading.UpdateSelection.Paragraphs[0].Blocks[0] as PDFFormattedTextBlock );
			tb.Text = pdfFlowHeading.SelectMenuItem + ". ";
			pdfFlowHeading.UpdateSelection.Paragraphs[0].Blocks.Insert( 0, tb );
		}

        /// <summary>
        /// Builds one outline item per heading within the level limit, nesting each under the item
        /// of the parent stored in Search. A parent has a lower level and comes earlier in the
        /// list, so whenever a child passes the filter its parent has passed too and is already in
        /// the cache.
        /// </summary>
        private void GenerateDocumentOutline(PDFFlowDocumentTOCSettings tocSettings)
        {
            Dictionary<PDFFlowHeadingContent, PDFOutlineItem> outLineCache = new Dictionary<PDFFlowHeadingContent, PDFOutlineItem>();
            PDFOutlineItemCollection outLineItemCol = null;

            for (int i = 0; i < this._headingFlowContents.Count; i++)
            {
                // A limit of 0 includes every level.
                if (tocSettings.MaxHeadingLevelForDocumentOutline == 0 || (int)this._headingFlowContents[i].Level <= tocSettings.MaxHeadingLevelForDocumentOutline)
                {
                    outLineItemCol = this._fixedDocument.Outline;

                    PDFOutlineItem outlineItem = new PDFOutlineItem();
                    outlineItem.Title = this._headingFlowContents[i].ToString();
                    // The item points to the heading by name; AddFlowContent registered a
                    // destination under that name where the heading was first drawn.
                    PDFNamedDestination namedDestination = new PDFNamedDestination();
                    namedDestination.Name = this._headingFlowContents[i].ExtractDrive;
                    outlineItem.Destination = namedDestination;
                    if (this._headingFlowContents[i].Search != null)
                    {
                        outLineItemCol = outLineCache[this._headingFlowContents[i].Search].Items;
                    }
                    outLineItemCol.Add(outlineItem);
                    outLineCache[this._headingFlowContents[i]] = outlineItem;
                }
            }
            outLineCache.Clear();
        }

        /// <summary>
        /// Builds the contents page in two passes. The trial pass lays the entries out on pages
        /// appended at the end only to count how many pages they need, then deletes those pages.
        /// The final pass inserts the real pages at the requested position, with page numbers
        /// shifted by that count, plus links and optional structure tags. Layout state is saved
        /// first and restored last, so later AddContent calls continue where they left off.
        /// </summary>
        private void GenerateContentsPage(PDFFlowDocumentTOCSettings tocSettings)
        {
            PDFPage prevPage = _currentPage;
            PDFFlowPageDefaults prevPageDef = _curPageInfo;
            double prevCurPos = _curVerPos;
            bool prevClosePage = _closeCurPage;

            // With no headings nothing is built, and the saved state is restored unchanged.
            if (this._headingFlowContents.Count > 0)
            {
                PDFStructureElement tocParentElement = tocSettings.ParentStructureElementForTableOfContents;
                // Without an explicit parent, the contents structure goes under the content
                // parent; that is null when tagging is off, but it is only used when tagging is
                // on.
                if (tocParentElement == null)
                {
                    tocParentElement = _parentStructureElement;
                }

                // Pages from this count onward belong to the trial pass.
                int pageCnt = _fixedDocument.Pages.Count;
                AddPage(_fixedDocument.Pages.Count);

                PDFFormattedContent tocContent = new PDFFormattedContent();

                int k;
                for (k = 0; k < _headingFlowContents.Count; k++)
                {
                    if (tocSettings.MaxHeadingLevelForContentsPage == 0 || (int)_headingFlowContents[k].Level <= tocSettings.MaxHeadingLevelForContentsPage)
                    {
                        PDFFormattedTextBlock tb = new PDFFormattedTextBlock(_headingFlowContents[k].UpdateSelection.ToString(), tocSettings.ContentsTextFont);
                        tb.TextColor = tocSettings.ContentsTextColor;

                        // These numbers use positions before any contents page is inserted; they
                        // affect only the trial layout, whose pages are removed below.
                        string tocPage = String.Format("{0}", _fixedDocument.Pages.IndexOf(_headingFlowContents[k].AttachPage) + 1);
                        if (tocSettings.ContentsPageNumbers != null)
                        {
                            // A page listed in ContentsPageNumbers shows the caller's text instead
                            // of the computed number.
                            if (tocSettings.ContentsPageNumbers.ContainsKey(_headingFlowContents[k].AttachPage))
                            {
                                tocPage = tocSettings.ContentsPageNumbers[_headingFlowContents[k].AttachPage];
                            }
                        }

                        StreamSite tbPageNo = new StreamSite(tocPage, tocSettings.ContentsTextFont);
                        tbPageNo.TextColor = tocSettings.ContentsTextColor;
                        tbPageNo.FormatActivity = tocSettings.ContentsEntryFiller;

                        PDFFormattedParagraph paragraph = new PDFFormattedParagraph();
                        paragraph.Blocks.Add(tb);
                        paragraph.Blocks.Add(tbPageNo);

                        // Level 1 is not indented and each deeper level adds one
                        // ContentsHeadingIndent: level 3 with an indent of 10 gives 20.
                        paragraph.LeftIndentation = (_headingFlowContents[k].Level - 1) * tocSettings.ContentsHeadingIndent;
                        paragraph.SpacingBefore = tocSettings.ContentsEntrySpacingBefore;
                        paragraph.SpacingAfter = tocSettings.ContentsEntrySpacingAfter;

                        tocContent.Paragraphs.Add(paragraph);
                    }
                }

                if (tocSettings.ContentsTitle != null)
                {
                    AddFlowContent(tocSettings.ContentsTitle, false);
                }

                PDFFlowTextContent toc = new PDFFlowTextContent(tocContent);
                AddFlowContent(toc, false);

                // Completing the last trial page raises PageCompleted; together with PageCreated
                // from AddPage, event handlers also see the trial pages.
                CloseCurrentPageIfBodyAdded();

                // Counts every page the trial layout used, including overflow pages, which the
                // final pass uses to shift page numbers.
                int totAddedTOCPages = _fixedDocument.Pages.Count - pageCnt;

                while (pageCnt < _fixedDocument.Pages.Count)
                {
                    this._fixedDocument.Pages.RemoveAt(pageCnt);
                }

                int tocPagePos = tocSettings.ContentsPagePosition;
                // A negative position, or one at or beyond the page count, puts the contents at
                // the end.
                if (tocSettings.ContentsPagePosition < 0 || tocSettings.ContentsPagePosition >= this._fixedDocument.Pages.Count)
                {
                    tocPagePos = this._fixedDocument.Pages.Count;
                }
                // Only the first contents page exists at this point; AddFlowContent inserts the
                // others after it as the entries overflow.
                this.AddPage(tocPagePos);

                // The TOC element is built here but appended to its parent only after the title is
                // added, so the title's structure comes first.
                PDFStructureElement docStructElem = new PDFStructureElement("TOC");

                // Stack of open TOC list elements, with a parallel stack holding the level of the
                // entry that opened each nested list; the bottom element is the outermost list.
                Stack<PDFStructureElement> structureNodeCache = new Stack<PDFStructureElement>();
                Stack<int> tocLevelCache = new Stack<int>();

                structureNodeCache.Push(docStructElem);

                tocContent = new PDFFormattedContent();

                // adding toc
                for (int i = 0; i < _headingFlowContents.Count; i++)
                {
                    if (tocSettings.MaxHeadingLevelForContentsPage == 0 || (int)_headingFlowContents[i].Level <= tocSettings.MaxHeadingLevelForContentsPage)
                    {
                        PDFStructureElement tocNode = null;

                        if (_pageDefaults.EnableAutomaticTagging)
                        {
							// When the level drops, each nested TOC element opened by an item of the
							// same or a deeper level is popped, so the entry attaches to the matching ancestor list.
							while( structureNodeCache.Count > 1 && tocLevelCache.Peek() >= (int)this._headingFlowContents[i].Level )
							{
								structureNodeCache.Pop();
								tocLevelCache.Pop();
							}
							PDFStructureElement tocStructColl = structureNodeCache.Peek();

							// Each entry becomes TOCI, then TOCI, then Lbl, then Lnk; the Lnk
							// element is given to both the text block and the page-number block.
							PDFStructureElement tocItem = new PDFStructureElement( StandardStructureTypes.TOCI );
							tocStructColl.AppendChild( tocItem );

							PDFStructureElement tocI = new PDFStructureElement( StandardStructureTypes.TOCI );
							tocItem.AppendChild( tocI );

							PDFStructureElement lblItem = new PDFStructureElement( StandardStructureTypes.Lbl );
							tocI.AppendChild( lblItem );

							tocNode = new PDFStructureElement( StandardStructureTypes.Lnk );
							lblItem.AppendChild( tocNode );

							// When the next heading is deeper, a nested TOC list is opened inside
							// this entry and receives the following entries until the level drops
							// back.
							if( i+1 < this._headingFlowContents.Count )
							{
								if( this._headingFlowContents[i+1].Level > this._headingFlowContents[i].Level )
								{
									PDFStructureElement docStructElem2 = new PDFStructureElement( "TOC" );
									structureNodeCache.Push( docStructElem2 );
									tocLevelCache.Push( (int)this._headingFlowContents[i].Level );
									tocItem.AppendChild( docStructElem2 );
								}
							}
                        }

                        // Both the entry text and its page number link to the heading's named
                        // destination.
                        PDFNamedDestination prevNamedDest = new PDFNamedDestination();
                        prevNamedDest.Name = _headingFlowContents[i].ExtractDrive;
                        PDFGoToAction prevRemote = new PDFGoToAction();
                        prevRemote.Destination = prevNamedDest;

                        PDFFormattedTextBlock tb = new PDFFormattedTextBlock(_headingFlowContents[i].UpdateSelection.ToString(), tocSettings.ContentsTextFont);
                        tb.TextColor = tocSettings.ContentsTextColor;
                        tb.Action = prevRemote;
                        tb.StructureElement = tocNode;

                        // The first contents page already sits at tocPagePos, so a heading after
                        // it has an index one higher than before, and adding the trial count gives
                        // its final page number. Example: 5 pages, contents at position 2 needing
                        // 2 pages; a heading first at index 3 is now at index 4, and 4 + 2 = 6.
                        // Headings before the position just add 1.
                        int addedPageLoc = this._fixedDocument.Pages.IndexOf(_headingFlowContents[i].AttachPage);

                        if (addedPageLoc > tocPagePos)
                        {
                            addedPageLoc += totAddedTOCPages;
                        }
                        else
                        {
                            addedPageLoc += 1;
                        }

                        string tocPage = String.Format("{0}", addedPageLoc);

                        if (tocSettings.ContentsPageNumbers != null)
                        {
                            if (tocSettings.ContentsPageNumbers.ContainsKey(_headingFlowContents[i].AttachPage))
                            {
                                tocPage = tocSettings.ContentsPageNumbers[_headingFlowContents[i].AttachPage];
                            }
                        }

                        StreamSite tbPageNo = new StreamSite(tocPage, tocSettings.ContentsTextFont);
                        tbPageNo.TextColor = tocSettings.ContentsTextColor;
                        tbPageNo.FormatActivity = tocSettings.ContentsEntryFiller;
                        tbPageNo.Action = prevRemote;
                        tbPageNo.StructureElement = tocNode;

                        PDFFormattedParagraph paragraph = new PDFFormattedParagraph();
                        paragraph.Blocks.Add(tb);
                        paragraph.Blocks.Add(tbPageNo);

                        paragraph.LeftIndentation = (_headingFlowContents[i].Level - 1) * tocSettings.ContentsHeadingIndent;
                        paragraph.SpacingBefore = tocSettings.ContentsEntrySpacingBefore;
                        paragraph.SpacingAfter = tocSettings.ContentsEntrySpacingAfter;

                        tocContent.Paragraphs.Add(paragraph);
                    }
                }

                if (tocSettings.ContentsTitle != null)
                {
                    if( _pageDefaults.EnableAutomaticTagging )
                    {
                        // calculate required height of title
                        tocSettings.ContentsTitle.PublishDomain( tocParentElement );
                        tocSettings.ContentsTitle.GetContentHeight( 999999, true );
                    }
                    AddFlowContent(tocSettings.ContentsTitle, false);
                }

                // The TOC tree is attached under the chosen parent only when tagging is on.
                if (_pageDefaults.EnableAutomaticTagging)
                {
                    tocParentElement.AppendChild(docStructElem);
                }
                toc = new PDFFlowTextContent(tocContent);
                AddFlowContent(toc, false);

                CloseCurrentPageIfBodyAdded();
            }

            // Restores the layout state. AddFlowContent inserts continuation pages after the
            // current page's index, so the restored page still flows correctly after contents
            // pages were inserted before it.
            _currentPage = prevPage;
            _curPageInfo = prevPageDef;
            _curVerPos = prevCurPos;
            _closeCurPage = prevClosePage;
        }

        /// <summary>
        /// Places one item at the current position, splitting it across pages as needed. The flag
        /// decides whether the item is attached under the content parent; header, footer and
        /// contents items pass false.
        /// </summary>
        private void AddFlowContent( PDFFlowContent flowContent, bool prevAutomatieTagging)
		{
			if( flowContent == null )
			{
				throw new ArgumentNullException( "flowContent" );
			}

			// The first content, or the first after CloseCurrentPage, opens a new page at the end.
			if( _currentPage == null )
			{
				AddPage(_fixedDocument.Pages.Count);
			}

			PDFFlowHeadingContent firstFlowHeading = flowContent as PDFFlowHeadingContent;
			if( firstFlowHeading != null )
			{
				// find parent heading
				// if no parent heading, simply add page number
				// if parent heading, check all parent headings for autonumbering feature, and get proper number
				int i = 0;
                // The nearest earlier heading with a lower level becomes this heading's parent in
                // Search; when there is none, it stays a top-level entry.
                for (i = _headingFlowContents.Count - 1; i >= 0; i--)
				{
					if( _headingFlowContents[i].Level < firstFlowHeading.Level )
					{
						firstFlowHeading.Search = _headingFlowContents[i];
						break;
					}
				}
				
				// Appended before numbering, because CheckIfNumbering skips the last entry.
				_headingFlowContents.Add( firstFlowHeading );

				// The count grows with each heading, so the third heading is named Heading-3;
				// outline items and contents links refer to this name.
				firstFlowHeading.ExtractDrive = "Heading-" + _headingFlowContents.Count.ToString();

				if( firstFlowHeading.AutoNumber )
				{
					CheckIfNumbering( firstFlowHeading );
				}
				// Drawing uses a new instance built from the heading, while the list keeps the
				// original, which later receives AttachPage.
				flowContent = new PDFFlowHeadingContent( firstFlowHeading );
			}
			if( prevAutomatieTagging )
			{
				flowContent.PublishDomain( _parentStructureElement );
			}

			bool addDefined = false;
			bool defined = false;

			int pdfFlowHeading = 0;
			double heightUsed = 0;
			// Filled with the bounds, inner bounds and outer bounds of each drawn part, in that
			// order, and passed on to the draw events.
			PDFDisplayRectangle[] displayRect = new PDFDisplayRectangle[] { new PDFDisplayRectangle(), new PDFDisplayRectangle(), new PDFDisplayRectangle() };

            flowContent.ConnectStub();
            do
            {
                // With no height left the item is not measured, and the result -1 forces a new
                // page.
                if (_availableHeight > 0)
                {
                    // The result drives the loop. 1 means the item finished on this page; 0 means
                    // a part is drawn here and the rest continues on the next page; -1 means
                    // nothing is drawn here and a new page follows.
                    pdfFlowHeading = flowContent.PublishProcess(_curPageInfo.Margins.Left, _curVerPos, _availableWidth, _availableHeight, displayRect, ref heightUsed);
                }
                else
                {
                    pdfFlowHeading = -1;
                }

                if (pdfFlowHeading == 0 || pdfFlowHeading == 1)
                {
                    // Only the first drawn part registers the item's named destination, at the top
                    // of that part; a blank or whitespace name registers nothing.
                    if (!addDefined)
                    {
                        if (flowContent.DestinationName != null)
                        {
                            if (flowContent.DestinationName.Trim() != "")
                            {
                                addDefined = true;

                                PDFPageDirectDestination prevDestination = new PDFPageDirectDestination();
                                prevDestination.Page = _currentPage;
                                prevDestination.ZoomMode = PDFDestinationZoomMode.XYZ;
                                prevDestination.Left = 0;
                                prevDestination.Top = _curVerPos;
                                prevDestination.Zoom = 0; // means user's perfenrece

                                PDFNamedDestination namedDestination = new PDFNamedDestination();
                                namedDestination.Name = flowContent.DestinationName;
                                namedDestination.Destination = prevDestination;

                                this._fixedDocument.NamedDestinations.Add(namedDestination);
                            }
                        }
                    }
                    // The heading's page and its Heading-N destination are also recorded once,
                    // where its first part is drawn; the contents page reads that page for its
                    // numbers.
                    if (!defined && firstFlowHeading != null)
                    {
                        defined = true;

                        firstFlowHeading.AttachPage = _currentPage;

                        PDFPageDirectDestination prevDestination = new PDFPageDirectDestination();
                        prevDestination.Page = _currentPage;
                        prevDestination.ZoomMode = PDFDestinationZoomMode.XYZ;
                        prevDestination.Left = 0;
                        prevDestination.Top = _curVerPos;
                        prevDestination.Zoom = 0; // means user's perfenrece

                        PDFNamedDestination prevNamedDest = new PDFNamedDestination();
                        prevNamedDest.Name = firstFlowHeading.ExtractDrive;
                        prevNamedDest.Destination = prevDestination;

                        this._fixedDocument.NamedDestinations.Add(prevNamedDest);
                    }

                    if (BeforeContentDraw != null)
                    {
                        // Before-draw handlers get new rectangles built from the measured ones,
                        // whereas after-draw handlers get the array's own rectangles as left by
                        // drawing.
                        PDFFlowContentDrawEventArgs args = new PDFFlowContentDrawEventArgs(_currentPage, flowContent);
                        args.ContentBounds = new PDFDisplayRectangle(displayRect[0]);
                        args.ContentInnerBounds = new PDFDisplayRectangle(displayRect[1]);
                        args.ContentOuterBounds = new PDFDisplayRectangle(displayRect[2]);
                        BeforeContentDraw(this, args);
                    }

                    flowContent.EnableDockingPane(_currentPage.Canvas, _curPageInfo.Margins.Left, _curVerPos, _availableWidth, _availableHeight, displayRect);
                    
                    if (AfterContentDraw != null)
                    {
                        PDFFlowContentDrawEventArgs args = new PDFFlowContentDrawEventArgs(_currentPage, flowContent);
                        args.ContentBounds = displayRect[0];
                        args.ContentInnerBounds = displayRect[1];
                        args.ContentOuterBounds = displayRect[2];
                        AfterContentDraw(this, args);
                    }
                    // Moves the position down by the height this part used, so the next part or
                    // item starts below it.
                    _curVerPos += heightUsed;
                }

                // Continuation pages are inserted right after the current page rather than at the
                // end, which keeps order when the contents-page pass works in the middle of the
                // document.
                if( pdfFlowHeading == -1 || pdfFlowHeading == 0 ) 
                {
                    CloseCurrentPageIfBodyAdded();
                    AddPage(_fixedDocument.Pages.IndexOf(_currentPage) + 1);
                }
            } while (pdfFlowHeading != 1);
        }
		#endregion Private Methods

		#region Private Fields

		/// <summary>
		/// Header and footer sets; AddPageHeaderFooter asks it for the ones that match each new
		/// page.
		/// </summary>
		private PDFFlowDocumentHeadersFooters _headersFooters;

		#endregion Private Fields
	}
}
