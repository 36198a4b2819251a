/*
 * Lists the standard structure type names as string constants, each value being the bare name
 * without a slash. PDFStructureElement's Type setter adds the slash, so passing Paragraph stores
 * the name /P. Several constants carry short values that differ from their member names, such as
 * Art, Sect, TOCI, Lbl and Annot.
 */
namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	public class PDFStandardStructureTypes
	{
		public const global::System.String Document = "Document";

		public const global::System.String DocumentFragment = "DocumentFragment";

		public const global::System.String Part = "Part";
		
		public const global::System.String Article = "Art";

		public const global::System.String Section = "Sect";

		public const global::System.String BlockQuote = "BlockQuote";

		public const global::System.String Quote = "Quote";

		public const global::System.String TableOfContents = "TOC";

		public const global::System.String TableOfContentsItem = "TOCI";

		public const global::System.String Reference = "Reference";

		public const global::System.String Index = "Index";

		public const global::System.String NonStructuralElement = "NonStruct";

		public const global::System.String Div = "Div";

		public const global::System.String Aside = "Aside";

		public const global::System.String Paragraph = "P";

		/// <summary>
		/// H1 to H6 are the numbered heading names; Heading holds the plain H name.
		/// </summary>
		public const global::System.String Heading1 = "H1";

		public const global::System.String Heading2 = "H2";

		public const global::System.String Heading3 = "H3";

		public const global::System.String Heading4 = "H4";

		public const global::System.String Heading5 = "H5";

		public const global::System.String Heading6 = "H6";

		public const global::System.String Heading = "H";
		
		public const global::System.String Title = "Title";

		public const global::System.String FENote = "FENote";

		public const global::System.String Subdivision = "Sub";

		public const global::System.String Label = "Lbl";

        public const global::System.String Emphasis = "Em";
        
        public const global::System.String Strong = "Strong";

        public const global::System.String Span = "Span";

		public const global::System.String Note = "Note";

		public const global::System.String Code = "Code";

		public const global::System.String Link = "Link";

		public const global::System.String Annotation = "Annot";

		public const global::System.String Form = "Form";

		public const global::System.String Ruby = "Ruby";

		/// <summary>
		/// The RB, RT and RP values pair with Ruby above, just as WT and WP below pair with
		/// Warichu.
		/// </summary>
		public const global::System.String RubyBaseText = "RB";

		public const global::System.String RubyAnnotationText = "RT";

		public const global::System.String RubyPunctuation = "RP";

		public const global::System.String Warichu = "Warichu";

		public const global::System.String WarichuText = "WT";

		public const global::System.String WarichuPunctuation = "WP";

		/// <summary>
		/// The list names L, LI and LBody are short forms, so code comparing a Type it has read
		/// must use these values, not the member names.
		/// </summary>
		public const global::System.String List = "L";

		public const global::System.String ListItem = "LI";

		public const global::System.String ListItemBody = "LBody";

		public const global::System.String Table = "Table";

		/// <summary>
		/// Rows and cells are TR, TH and TD, and the row groups are THead, TBody and TFoot.
		/// </summary>
		public const global::System.String TableRow = "TR";

		public const global::System.String TableHeaderCell = "TH";

		public const global::System.String TableDataCell = "TD";

		public const global::System.String TableHeader = "THead";

		public const global::System.String TableBody = "TBody";

		public const global::System.String TableFooter = "TFoot";

		public const global::System.String Caption = "Caption";

		public const global::System.String Figure = "Figure";

		public const global::System.String Formula = "Formula";

		/// <summary>
		/// Artifact is a plain constant like the rest; nothing in this class restricts which names
		/// may be assigned to Type.
		/// </summary>
		public const global::System.String Artifact = "Artifact";
	}

}
