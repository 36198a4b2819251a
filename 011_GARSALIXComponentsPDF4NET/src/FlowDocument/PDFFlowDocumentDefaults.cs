using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
    /*! \cond PRIVATE */
    /// <summary>
    /// Defines default values for PDFFlowDocument objects.
    /// </summary>
    public class PDFFlowDocumentDefaults 
    {
        private PDFFlowPageDefaults pageDefaults;
        /// <summary>
        /// Automatic tagging is off by default.
        /// </summary>
        private bool enableAutomaticTagging;

        /// <summary>
        /// Creates a new object of the PDFFlowDocumentDefaults class.
        /// </summary>
        public PDFFlowDocumentDefaults()
        {
            // The page defaults object is created once and exposed read-only, so callers change
            // its members rather than replace it.
            pageDefaults = new PDFFlowPageDefaults();
        }

        /// <summary>
        ///  Gets the default values for PDFFlowPage objects.
        /// </summary>
        public PDFFlowPageDefaults PageDefaults
        {
            get { return pageDefaults; }
        }

        /// <summary>
        /// Gets or sets a value specifying whether automatic tagging will be performed.
        /// </summary>
        public bool EnableAutomaticTagging
        {
            get { return enableAutomaticTagging; }
            set { enableAutomaticTagging = value; }
        }
    }

    /// <summary>
    /// Represents the footer applied to each page on a PDFFlowDocument.
    /// </summary>
    public class PDFFlowDocumentFooter
    {
        private PDFFlowContentCollection content;
        private double bottomMargin;

        /// <summary>
        /// The extensions default to 0 and accept any value, including negative ones.
        /// </summary>
        private double extendLeft;
        private double extendRight;

        /// <summary>
        /// Creates a new object of the PDFFlowDocumentFooter class.
        /// </summary>
        public PDFFlowDocumentFooter()
        {
            // The content collection is created here and has no setter, so it is never null and
            // callers add items to it.
            content = new PDFFlowContentCollection();
        }

        /// <summary>
        /// Gets the footer content.
        /// </summary>
        public PDFFlowContentCollection Content
        {
            get { return content; }
        }

        /// <summary>
        /// Gets or sets the bottom margin of the footer.
        /// </summary>
        /// <remarks>
        /// This is the distance between the bottom edge of the footer and the bottom of the text body area. 
        /// This property must be a value greater than 0.
        /// </remarks>
        public double BottomMargin
        {
            get { return bottomMargin; }
            // The documented requirement that this be greater than 0 is not enforced here, and the
            // default is 0.
            set { bottomMargin = value; }
        }

        /// <summary>
        /// Gets or sets an extension to the left side of the footer.
        /// </summary>
        public double ExtendLeft
        {
            get { return extendLeft; }
            set { extendLeft = value; }
        }

        /// <summary>
        /// Gets or sets an extension to the right side of the footer.
        /// </summary>
        public double ExtendRight
        {
            get { return extendRight; }
            set { extendRight = value; }
        }
    }

    /// <summary>
    /// Represents the header applied to each page on a PDFFlowDocument.
    /// </summary>
    public class PDFFlowDocumentHeader
    {
        private PDFFlowContentCollection content;
        private double topMargin;

        /// <summary>
        /// The extensions default to 0 and accept any value, including negative ones.
        /// </summary>
        private double extendLeft;
        private double extendRight;

        /// <summary>
        /// Creates a new object of the PDFFlowDocumentHeader class.
        /// </summary>
        public PDFFlowDocumentHeader()
        {
            // The content collection is created here and has no setter, so it is never null and
            // callers add items to it.
            content = new PDFFlowContentCollection();
        }

        /// <summary>
        /// Gets the header content.
        /// </summary>
        public PDFFlowContentCollection Content
        {
            get { return content; }
        }

        /// <summary>
        /// Gets or sets the top margin of the header.
        /// </summary>
        /// <remarks>
        /// This is the distance between the top edge of the text body and the bottom of the header area. 
        /// This property must be a value greater than 0. 
        /// </remarks>
        public double TopMargin
        {
            get { return topMargin; }
            // The documented requirement that this be greater than 0 is not enforced here, and the
            // default is 0.
            set { topMargin = value; }
        }

        /// <summary>
        /// Gets or sets an extension to the left side of the header.
        /// </summary>
        public double ExtendLeft
        {
            get { return extendLeft; }
            set { extendLeft = value; }
        }

        /// <summary>
        /// Gets or sets an extension to the right side of the header.
        /// </summary>
        public double ExtendRight
        {
            get { return extendRight; }
            set { extendRight = value; }
        }
    }

    /// <summary>
    /// Represents the headers and footers applied to a PDFFlowDocument.
    /// </summary>
    public class PDFFlowDocumentHeadersFooters
    {
        private PDFFlowDocumentHeader mainHeader;
        private PDFFlowDocumentHeader evenPagesHeader;
        private PDFFlowDocumentHeader firstPageHeader;
        private PDFFlowDocumentFooter mainFooter;
        private PDFFlowDocumentFooter evenPagesFooter;
        private PDFFlowDocumentFooter firstPageFooter;

        /// <summary>
        /// Creates a new object of the PDFFlowDocumentHeadersFooters class.
        /// </summary>
        public PDFFlowDocumentHeadersFooters()
        {
        }

        /// <summary>
        /// Gets or sets the main header.
        /// </summary>
        public PDFFlowDocumentHeader MainHeader
        {
            get { return mainHeader; }
            // Setting the main header also overwrites the even-page and first-page headers with
            // the same instance, so EvenPagesHeader and FirstPageHeader must be assigned after
            // MainHeader. Otherwise they are reset to the main header.
            set { mainHeader = evenPagesHeader = firstPageHeader = value; }
        }

        /// <summary>
        /// Gets or sets the headers applied to the even pages of the document.
        /// </summary>
        public PDFFlowDocumentHeader EvenPagesHeader
        {
            get { return evenPagesHeader; }
            set { evenPagesHeader = value; }
        }

        /// <summary>
        /// Gets or sets the header applied to the first page of the document.
        /// </summary>
        public PDFFlowDocumentHeader FirstPageHeader
        {
            get { return firstPageHeader; }
            set { firstPageHeader = value; }
        }

        /// <summary>
        /// Gets or sets the main footer.
        /// </summary>
        public PDFFlowDocumentFooter MainFooter
        {
            get { return mainFooter; }
            // Setting the main footer also overwrites the even-page and first-page footers with
            // the same instance, so set EvenPagesFooter and FirstPageFooter after MainFooter or
            // the specific footers are lost.
            set { mainFooter = evenPagesFooter = firstPageFooter = value; }
        }

        /// <summary>
        /// Gets or sets the footers applied to the even pages of the document.
        /// </summary>
        public PDFFlowDocumentFooter EvenPagesFooter
        {
            get { return evenPagesFooter; }
            set { evenPagesFooter = value; }
        }

        /// <summary>
        /// Gets or sets the footer applied to the first page of the document.
        /// </summary>
        public PDFFlowDocumentFooter FirstPageFooter
        {
            get { return firstPageFooter; }
            set { firstPageFooter = value; }
        }

        /*! \cond PRIVATE */
        internal PDFFlowDocumentHeader GetHeader(bool isFirstPage, bool isEvenPage)
        {
            // Odd pages other than the first, or any page with both flags false, use the main
            // header. This is null until MainHeader is set.
            PDFFlowDocumentHeader headerForBlock = this.mainHeader;

            // The first page takes priority over the even-page check, so a first page that is also
            // even gets the first-page header. A null first-page header is returned as is and does
            // not fall back to the main header.
            if (isFirstPage)
            {
                headerForBlock = firstPageHeader;
            }
            else if (isEvenPage)
            {
                headerForBlock = evenPagesHeader;
            }

            return headerForBlock;
        }

        internal PDFFlowDocumentFooter GetFooter(bool isFirstPage, bool isEvenPage)
        {
            // Pages that are neither first nor even use the main footer, which is null until
            // MainFooter is set.
            PDFFlowDocumentFooter footerForBlock = this.mainFooter;

            // The same precedence as GetHeader applies: the first page wins over even pages, and a
            // null specific footer is returned without falling back to the main footer.
            if (isFirstPage)
            {
                footerForBlock = firstPageFooter;
            }
            else if (isEvenPage)
            {
                footerForBlock = evenPagesFooter;
            }

            return footerForBlock;
        }
        /*! \endcond */
    }

    /// <summary>
    /// Contains the tableof contents settings for a PDFFlowDocument object.
    /// </summary>
    public class PDFFlowDocumentTOCSettings
    {
        private bool generateDocumentOutline;
        private uint maxHeadingLevelForDocumentOutline;

        private bool generateContentsPage;
        private uint maxHeadingLevelForContentsPage;
        /// <summary>
        /// This defaults to 0 and is not validated by the setter.
        /// </summary>
        private int contentsPagePosition;
        /// <summary>
        /// This is not created by the constructor and stays null until it is assigned. Keys are PDF
        /// pages and values are the page-number text shown for them.
        /// </summary>
        private Dictionary<PDFPage, string> contentsPageNumbers;
        private PDFFont contentsTextFont;
        private PDFBrush contentsTextBrush;
        private double contentsHeadingIndent;
        private char contentsEntryFiller;
        private double contentsEntrySpacingBefore;
        private double contentsEntrySpacingAfter;
        /// <summary>
        /// The title and the parent structure element have no default and remain null unless set.
        /// </summary>
        private PDFFlowContent contentsTitle;
        private PDFStructureElement parentStructureElementForTableOfContents;

        /// <summary>
        /// Creates a new object of the PDFFlowDocumentTOCSettings class.
        /// </summary>
        public PDFFlowDocumentTOCSettings()
        {
            generateDocumentOutline = true;
            // Zero is the default level, and the setter does not enforce the documented range of 0
            // to 6, so values outside it are stored unchanged.
            maxHeadingLevelForDocumentOutline = 0;

            generateContentsPage = false;
            // The contents page is off by default, while the outline is on. Zero is also the
            // default heading level here, and it is not range-checked by the setter.
            maxHeadingLevelForContentsPage = 0;

            // Entries use 10-point Helvetica in black unless they are changed. The same font and
            // brush instances are returned by the getters, so changes to them affect the settings.
            contentsTextFont = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10);
            contentsTextBrush = new PDFBrush(PDFRgbColor.Black);

            contentsHeadingIndent = 0.0;
            // A null character is the default filler. Set a printable character here to draw a
            // filler between an entry and its page number.
            contentsEntryFiller = '\0';
            contentsEntrySpacingBefore = 0.0;
            // By default there is no space before each entry and 3 units after it, so consecutive
            // entries are separated by 3 units. Neither spacing setter rejects negative values.
            contentsEntrySpacingAfter = 3.0;
        }

        /// <summary>
        /// Gets or sets a value specifying if document outline should be automatically generated based on headings.
        /// </summary>
        public bool GenerateDocumentOutline
        {
            get { return generateDocumentOutline; }
            set { generateDocumentOutline = value; }
        }

        /// <summary>
        /// Gets or sets the maximum heading level for the document outline.
        /// </summary>
        /// <remarks>
        /// The value of this property must be an integer between 0 and 6.
        /// </remarks>
        public uint MaxHeadingLevelForDocumentOutline
        {
            get { return maxHeadingLevelForDocumentOutline; }
            set { maxHeadingLevelForDocumentOutline = value; }
        }

        /// <summary>
        /// Gets or sets a value specifying if contents page should be automatically generated based on headings.
        /// </summary>
        public bool GenerateContentsPage
        {
            get { return generateContentsPage; }
            set { generateContentsPage = value; }
        }

        /// <summary>
        /// Gets or sets the maximum heading level for the contents page.
        /// </summary>
        /// <remarks>
        /// The value of this property must be an integer between 0 and 6.
        /// </remarks>
        public uint MaxHeadingLevelForContentsPage
        {
            get { return maxHeadingLevelForContentsPage; }
            set { maxHeadingLevelForContentsPage = value; }
        }

        /// <summary>
        /// Gets or sets the position in the PDFFlowDocument where the contents page should be inserted.
        /// </summary>
        public int ContentsPagePosition
        {
            get { return contentsPagePosition; }
            set { contentsPagePosition = value; }
        }

        /// <summary>
        /// Gets or sets a dictionary containing the PDF pages formatted by the PDFFlowDocument mapped to their corresponding page numbers.
        /// </summary>
        public Dictionary<PDFPage, string> ContentsPageNumbers
        {
            get { return contentsPageNumbers; }
            set { contentsPageNumbers = value; }
        }

        /// <summary>
        /// Gets or sets a value specifying the default font to use for table of contents entries.
        /// </summary>
        public PDFFont ContentsTextFont
        {
            get { return contentsTextFont; }
            set { contentsTextFont = value; }
        }

        /// <summary>
        /// Gets or sets a value specifying the default brush to use for table of contents entries.
        /// </summary>
        public PDFBrush ContentsTextColor
        {
            get { return contentsTextBrush; }
            set { contentsTextBrush = value; }
        }

        /// <summary>
        /// Gets or sets a value specifying the default amount of indent to use for table of contents 
        /// entries with a higher heading level than those of the lowest level entries.
        /// </summary>
        public double ContentsHeadingIndent
        {
            get { return contentsHeadingIndent; }
            set
            {
                // Only negative values are rejected, and zero is allowed. The message text goes
                // into the exception's paramName argument, because this constructor overload takes
                // the parameter name.
                if (value < 0)
                    throw new ArgumentOutOfRangeException("A heading indent cannot be lower than zero.");

                contentsHeadingIndent = value;
            }
        }

        /// <summary>
        /// Gets or sets the default character to use as filler between a heading and the page number.
        /// </summary>
        public char ContentsEntryFiller
        {
            get { return contentsEntryFiller; }
            set { contentsEntryFiller = value; }
        }

        /// <summary>
        /// Gets or sets a value specifying the default amount of space that should be added before each table of contents entry.
        /// </summary>
        public double ContentsEntrySpacingBefore
        {
            get { return contentsEntrySpacingBefore; }
            set { contentsEntrySpacingBefore = value; }
        }

        /// <summary>
        /// Gets or sets a value specifying the default amount of space that should be added after each table of contents entry.
        /// </summary>
        public double ContentsEntrySpacingAfter
        {
            get { return contentsEntrySpacingAfter; }
            set { contentsEntrySpacingAfter = value; }
        }

        /// <summary>
        /// Gets or sets the text that should be used as the table of content title.
        /// </summary>
        public PDFFlowContent ContentsTitle
        {
            get { return contentsTitle; }
            set { contentsTitle = value; }
        }

        /// <summary>
        /// Gets or sets the parent structure element of the table of contents structure element.
        /// </summary>
        public PDFStructureElement ParentStructureElementForTableOfContents
        {
            get { return parentStructureElementForTableOfContents; }
            set { parentStructureElementForTableOfContents = value; }
        }
        /*! \endcond */
    }
}
