/*
 * Keeps the headers and footers chosen per page and the settings for a generated table of
 * contents. Headers and footers each have three slots: main, even pages and first page. Setting
 * the main one fills all three, so the specific slots must be assigned after it. Lookups pick a
 * slot from first-page and even-page flags. The table-of-contents settings class only stores
 * options with their starting values, and only the heading indent is checked when set.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.FlowDocument;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	public class PDFFlowDocumentHeadersFooters
	{
		private PDFFlowDocumentHeader mainHeader;

		private PDFFlowDocumentHeader evenPagesHeader;

		private PDFFlowDocumentHeader firstPageHeader;

		private PDFFlowDocumentFooter mainFooter;

		private PDFFlowDocumentFooter evenPagesFooter;

		private PDFFlowDocumentFooter firstPageFooter;

		/// <summary>
		/// Assigns the same object to the main, even-page and first-page slots. Setting MainHeader
		/// after EvenPagesHeader or FirstPageHeader therefore overwrites them, so set the main
		/// header first and then any override.
		/// </summary>
		public PDFFlowDocumentHeader MainHeader
		{
			get
			{
				return this.mainHeader;
			}
			set
			{
				this.mainHeader = value;
				this.evenPagesHeader = value;
				this.firstPageHeader = value;
			}
		}

		/// <summary>
		/// Unless set on its own after MainHeader, this slot holds the main header.
		/// </summary>
		public PDFFlowDocumentHeader EvenPagesHeader
		{
			get
			{
				return this.evenPagesHeader;
			}
			set
			{
				this.evenPagesHeader = value;
			}
		}

		public PDFFlowDocumentHeader FirstPageHeader
		{
			get
			{
				return this.firstPageHeader;
			}
			set
			{
				this.firstPageHeader = value;
			}
		}

		/// <summary>
		/// Like MainHeader, this fills all three footer slots, so specific footers must be assigned
		/// afterwards.
		/// </summary>
		public PDFFlowDocumentFooter MainFooter
		{
			get
			{
				return this.mainFooter;
			}
			set
			{
				this.mainFooter = value;
				this.evenPagesFooter = value;
				this.firstPageFooter = value;
			}
		}

		public PDFFlowDocumentFooter EvenPagesFooter
		{
			get
			{
				return this.evenPagesFooter;
			}
			set
			{
				this.evenPagesFooter = value;
			}
		}

		public PDFFlowDocumentFooter FirstPageFooter
		{
			get
			{
				return this.firstPageFooter;
			}
			set
			{
				this.firstPageFooter = value;
			}
		}

		/// <summary>
		/// Both lookups forward to ClearEditor and UncheckForm, which hold the selection logic.
		/// </summary>
		internal PDFFlowDocumentHeader GetHeader(bool isFirstPage, bool isEvenPage) { return ClearEditor(isFirstPage, isEvenPage); }
		internal PDFFlowDocumentFooter GetFooter(bool isFirstPage, bool isEvenPage) { return UncheckForm(isFirstPage, isEvenPage); }
		/// <summary>
		/// Starts from the main header, and the first-page flag wins over the even-page flag.
		/// (true, true) gives the first-page header, (false, true) the even-page header and (false,
		/// false) the main one. A slot that was never assigned yields null.
		/// </summary>
		internal PDFFlowDocumentHeader ClearEditor(bool isFirstPage, bool isEvenPage)
		{
			PDFFlowDocumentHeader result = this.mainHeader;
			if (isFirstPage)
			{
				result = this.firstPageHeader;
			}
			else if (isEvenPage)
			{
				result = this.evenPagesHeader;
			}
			return result;
		}

		/// <summary>
		/// Makes the same choice as ClearEditor, for footers. With only MainFooter set, every flag
		/// combination returns that one footer.
		/// </summary>
		internal PDFFlowDocumentFooter UncheckForm(bool isFirstPage, bool isEvenPage)
		{
			PDFFlowDocumentFooter result = this.mainFooter;
			if (isFirstPage)
			{
				result = this.firstPageFooter;
			}
			else if (isEvenPage)
			{
				result = this.evenPagesFooter;
			}
			return result;
		}
	}

	public class PDFFlowDocumentTOCSettings
	{
		private bool generateDocumentOutline;

		private uint maxHeadingLevelForDocumentOutline;

		private bool generateContentsPage;

		private uint maxHeadingLevelForContentsPage;

		private int contentsPagePosition;

		/// <summary>
		/// Not created in the constructor, so it stays null until assigned.
		/// </summary>
		private Dictionary<PDFPage, string> contentsPageNumbers;

		private GARSALIX.Components.PDF4NET.Graphics.PDFFont contentsTextFont;

		private GARSALIX.Components.PDF4NET.Graphics.PDFBrush contentsTextColor;

		private double contentsHeadingIndent;

		private char contentsEntryFiller;

		private double contentsEntrySpacingBefore;

		private double contentsEntrySpacingAfter;

		private PDFFlowContent contentsTitle;

		private GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement parentStructureElement;

		/// <summary>
		/// Starting values: the outline is on with heading limit 0, the contents page is off with
		/// limit 0, and text is Helvetica 10 in black. There is no indent, 3.0 spacing after each
		/// entry and none before. The title, page-number map and parent structure element stay
		/// null, and the position stays 0.
		/// </summary>
		public PDFFlowDocumentTOCSettings()
		{
			this.generateDocumentOutline = true;
			this.maxHeadingLevelForDocumentOutline = 0u;
			this.generateContentsPage = false;
			this.maxHeadingLevelForContentsPage = 0u;
			this.contentsTextFont = new GARSALIX.Components.PDF4NET.Graphics.PDFStandardFont(GARSALIX.Components.PDF4NET.Graphics.PDFStandardFontFace.Helvetica, 10.0);
			this.contentsTextColor = new GARSALIX.Components.PDF4NET.Graphics.PDFBrush(GARSALIX.Components.PDF4NET.Graphics.PDFRgbColor.Black);
			this.contentsHeadingIndent = 0.0;
			this.contentsEntryFiller = '\0';
			this.contentsEntrySpacingAfter = 3.0;
			this.contentsEntrySpacingBefore = 0.0;
		}

		public bool GenerateDocumentOutline
		{
			get
			{
				return this.generateDocumentOutline;
			}
			set
			{
				this.generateDocumentOutline = value;
			}
		}

		public uint MaxHeadingLevelForDocumentOutline
		{
			get
			{
				return this.maxHeadingLevelForDocumentOutline;
			}
			set
			{
				this.maxHeadingLevelForDocumentOutline = value;
			}
		}

		public bool GenerateContentsPage
		{
			get
			{
				return this.generateContentsPage;
			}
			set
			{
				this.generateContentsPage = value;
			}
		}

		public uint MaxHeadingLevelForContentsPage
		{
			get
			{
				return this.maxHeadingLevelForContentsPage;
			}
			set
			{
				this.maxHeadingLevelForContentsPage = value;
			}
		}

		public int ContentsPagePosition
		{
			get
			{
				return this.contentsPagePosition;
			}
			set
			{
				this.contentsPagePosition = value;
			}
		}

		public Dictionary<PDFPage, string> ContentsPageNumbers
		{
			get
			{
				return this.contentsPageNumbers;
			}
			set
			{
				this.contentsPageNumbers = value;
			}
		}

		public GARSALIX.Components.PDF4NET.Graphics.PDFFont ContentsTextFont
		{
			get
			{
				return this.contentsTextFont;
			}
			set
			{
				this.contentsTextFont = value;
			}
		}

		public GARSALIX.Components.PDF4NET.Graphics.PDFBrush ContentsTextColor
		{
			get
			{
				return this.contentsTextColor;
			}
			set
			{
				this.contentsTextColor = value;
			}
		}

		public double ContentsHeadingIndent
		{
			get
			{
				return this.contentsHeadingIndent;
			}
			// A negative indent throws ArgumentOutOfRangeException and keeps the old value; zero
			// is accepted.
			set
			{
				if (value < 0.0)
				{
					throw new ArgumentOutOfRangeException("HeadingIndent");
				}
				this.contentsHeadingIndent = value;
			}
		}

		public char ContentsEntryFiller
		{
			get
			{
				return this.contentsEntryFiller;
			}
			set
			{
				this.contentsEntryFiller = value;
			}
		}

		/// <summary>
		/// Unlike the indent, neither spacing value is range-checked.
		/// </summary>
		public double ContentsEntrySpacingBefore
		{
			get
			{
				return this.contentsEntrySpacingBefore;
			}
			set
			{
				this.contentsEntrySpacingBefore = value;
			}
		}

		public double ContentsEntrySpacingAfter
		{
			get
			{
				return this.contentsEntrySpacingAfter;
			}
			set
			{
				this.contentsEntrySpacingAfter = value;
			}
		}

		public PDFFlowContent ContentsTitle
		{
			get
			{
				return this.contentsTitle;
			}
			set
			{
				this.contentsTitle = value;
			}
		}

		public GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement ParentStructureElementForTableOfContents
		{
			get
			{
				return this.parentStructureElement;
			}
			set
			{
				this.parentStructureElement = value;
			}
		}
	}
}
