using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// The most commons structure types.
    /// </summary>
    public class PDFStandardStructureTypes
    {
        /// <summary>
        /// Use grouping element for entire document.
        /// </summary>
        public const string Document = "Document";
        /// <summary>
        /// Use a grouping element for a collection of structure elements in a single document.
        /// </summary>
        public const string DocumentFragment = "DocumentFragment";
        /// <summary>
        /// Use a grouping element for groups of material in the document.
        /// </summary>
        public const string Part = "Part";
        /// <summary>
        /// Use a grouping element for an article.
        /// </summary>
        public const string Article = "Art";
        /// <summary>
        /// Use a grouping element for generic sections.
        /// </summary>
        public const string Section = "Sect";
        /// <summary>
        /// Use a grouping element to mark indented sections of quoted text.
        /// </summary>
        public const string BlockQuote = "BlockQuote";
        /// <summary>
        /// Use a grouping element for a short quotation.
        /// </summary>
        public const string Quote = "Quote";
        /// <summary>
        /// Use a grouping element for a table of contents composed of table of contents items.
        /// </summary>
        public const string TableOfContents = "TOC";
        /// <summary>
        /// Use a Table of Contents Item (TOCI for short) element to identify items that make up a table of contents.
        /// </summary>
        public const string TableOfContentsItem = "TOCI";
        /// <summary>
        /// Use a grouping element for bibliographic or similar content intended to be read as a unit.
        /// </summary>
        public const string Reference = "Reference";
        /// <summary>
        /// Use a grouping element for an index.
        /// </summary>
        public const string Index = "Index";
        /// <summary>
        /// Use to mark content with no specific structural function that might be identified in future revisions. 
        /// </summary>
        public const string NonStructuralElement = "NonStruct";
        /// <summary>
        /// Use a Generic element to define content structure whose semantics are the same as Span (see Span).
        /// </summary>
        public const string Div = "Div";
        /// <summary>
        /// Use an element for content that is parenthetical, that is, comments to be skipped if the text is being re-flowed or the content is being spoken through a screen reader.
        /// </summary>
        public const string Aside = "Aside";
        /// <summary>
        /// Use paragraph elements to indicate the beginning of a new thought or for basic text grouping when no other grouping element is required by the document's logical structure.
        /// </summary>
        public const string Paragraph = "P";
        /// <summary>
        /// Use the heading elements to identify which ones provide significant section headers and headers are meant for. 
        /// </summary>
        public const string Heading1 = "H1";
        /// <summary>
        /// Use the heading elements to identify which ones provide significant section headers and headers are meant for. 
        /// </summary>
        public const string Heading2 = "H2";
        /// <summary>
        /// Use the heading elements to identify which ones provide significant section headers and headers are meant for. 
        /// </summary>
        public const string Heading3 = "H3";
        /// <summary>
        /// Use the heading elements to identify which ones provide significant section headers and headers are meant for. 
        /// </summary>
        public const string Heading4 = "H4";
        /// <summary>
        /// Use the heading elements to identify which ones provide significant section headers and headers are meant for. 
        /// </summary>
        public const string Heading5 = "H5";
        /// <summary>
        /// Use the heading elements to identify which ones provide significant section headers and headers are meant for. 
        /// </summary>
        public const string Heading6 = "H6";
        /// <summary>
        /// Use the heading elements to identify which ones provide significant section headers and headers are meant for. 
        /// </summary>
        public const string Heading = "H";
        /// <summary>
        /// Use an element to mark the title of a document.
        /// </summary>
        public const string Title = "Title";
        /// <summary>
        /// Use an element for text known as Footnote/Endnote, or a note containing information is anchored to another portion of the document, like reference notes at the end of a twenties source, or additional commentary text about another portion of a document.
        /// </summary>
        public const string FENote = "FENote";
        /// <summary>
        /// Use an element to construct a structurally meaningful sub-part of a part of the document.
        /// </summary>
        public const string Subdivision = "Sub";
        /// <summary>
        /// Use a label element to identify text associated with a numbered list item.
        /// </summary>
        public const string Label = "Lbl";
        /// <summary>
        /// Use em (for "emphasis") to identify inline text to be represented differently (for example italicized), or to be articulated with a vocal inflection, as having semantically significance.Emphasized text is, after "strong emphasis" if nested within that element.
        /// </summary>
        public const string Emphasis = "Em";
        /// <summary>
        /// Use strong emphasis to identify inline text to be represented differently (for example boldface), or to be articulated with a vocal inflection, as having more importance than text that is just emphasized.
        /// </summary>
        public const string Strong = "Strong";
        /// <summary>
        /// Use generic or "inline" elements to identify compact or inline spans of document content sharing some uniform characteristic.
        /// </summary>
        public const string Span = "Span";
        /// <summary>
        /// Use a note element to identify text containing information anchored to another portion of the document, like reference notes at the end of an article, or commentary text about another portion of a document.
        /// </summary>
        public const string Note = "Note";
        /// <summary>
        /// Use the code element to mark a block of programming source code.
        /// </summary>
        public const string Code = "Code";
        /// <summary>
        /// Use an annotation reference anchor to identify uninterpreted text in the page content stream with which an annotation is associated.
        /// </summary>
        public const string Link = "Link";
        /// <summary>
        /// Use an element to mark an annotation for which there is no specifically defined annotation structure element type.
        /// </summary>
        public const string Annotation = "Annot";
        /// <summary>
        /// Use a Form element to identify a section associated with an PDF AcroForm object.
        /// </summary>
        public const string Form = "Form";
        /// <summary>
        /// Use a grouping element for a Ruby, which is a short annotation associated with a sequence of text of a specific length, for example kana for Chinese characters.
        /// </summary>
        public const string Ruby = "Ruby";
        /// <summary>
        /// Use a RubyBaseText element to identify a the main text (not a Ruby annotation) to which a Rubby annotation is attached.
        /// </summary>
        public const string RubyBaseText = "RB";
        /// <summary>
        /// Use a RubyAnnotationText element to identify the Ruby annotation text.
        /// </summary>
        public const string RubyAnnotationText = "RT";
        /// <summary>
        /// Use a RubyPunctuation to identify the Ruby annotation punctuation.
        /// </summary>
        public const string RubyPunctuation = "RP";
        /// <summary>
        /// Use a grouping element for Warichu, an explanatory comment or lower-level message associated with another part of text.
        /// </summary>
        public const string Warichu = "Warichu";
        /// <summary>
        /// Use a WarichuText element to identify the text of a Warichu comment.
        /// </summary>
        public const string WarichuText = "WT";
        /// <summary>
        /// Use a WarichuPunctuation element to identify the enclosing punctuation of a Warichu comment.
        /// </summary>
        public const string WarichuPunctuation = "WP";
        /// <summary>
        /// Use a List element for lists of items, whether or not the items are sequentially numbered.
        /// </summary>
        public const string List = "L";
        /// <summary>
        /// Use a ListItem element for the basic unit of the list. Each ListItem is a member of the overall designated list .
        /// </summary>
        public const string ListItem = "LI";
        /// <summary>
        /// Use to identify the text that describes the item.
        /// </summary>
        public const string ListItemBody = "LBody";
        /// <summary>
        /// Use the table element for simple xy tables.The data has a row and column structure. More complex tables, like a table which can't be linearized using the simple XY model, should use the TableRow element type. 
        /// </summary>
        public const string Table = "Table";
        /// <summary>
        /// Use a TableRow Table Row (TR) element type to identify a table row, and to enclose all of the cells that constitute the row.
        /// </summary>
        public const string TableRow = "TR";
        /// <summary>
        /// Use a TableHeaderCell (TH) to contain text that describes the column. This is often more important than items that contain the actual data.
        /// </summary>
        public const string TableHeaderCell = "TH";
        /// <summary>
        /// Use a TableDataCell (TD) to contain cell data text.
        /// </summary>
        public const string TableDataCell = "TD";
        /// <summary>
        /// Use a table head element to identify which rows of a table are part of the header, which is the part of the table that contains the column labels.
        /// </summary>
        public const string TableHeader = "THead";
        /// <summary>
        /// Use a table body element to identify which rows of a table are part of the body, or the main part of the table rows.
        /// </summary>
        public const string TableBody = "TBody";
        /// <summary>
        /// Use a table footer element to identify which rows of a table are part of the footer section of a table.
        /// </summary>
        public const string TableFooter = "TFoot";
        /// <summary>
        /// Use a caption element to identify a short description for the page.
        /// </summary>
        public const string Caption = "Caption";
        /// <summary>
        /// Use the illustration structure element to identify an inline element that is part of the text flow called "in-line non-text element" or a block element called "block-level graphic item".
        /// </summary>
        public const string Figure = "Figure";
        /// <summary>
        /// Use a formula element to contain text content described by a formula.
        /// </summary>
        public const string Formula = "Formula";
        /// <summary>
        /// Define decorative elements like background imagery, embellishments, etc. that should be ignored by ATs as well as for repagination purposes.
        /// </summary>
        public const string Artifact = "Artifact";
    }
}
