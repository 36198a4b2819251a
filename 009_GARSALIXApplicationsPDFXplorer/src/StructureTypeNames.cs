/*
 * Holds the standard structure type names used in tagged PDF, such as grouping elements, headings,
 * lists, tables, inline elements and illustrations. The field names bear no relation to the
 * strings they hold, so constants should be chosen by value.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class StructureTypeNames
    {
        /// <summary>
        /// The block from Document to NonStruct lists grouping elements, including
        /// table-of-contents entries and the sectioning types.
        /// </summary>
        public const string wrapperSet = "Document";
        public const string colorInitialized = "DocumentFragment";
        public const string childCaption = "Part";
        public const string idInstance = "Art";
        public const string currentCategory = "Sect";
        public const string containerHandle = "BlockQuote";
        public const string outputInitialized = "Quote";
        public const string rootName = "TOC";
        public const string managerID = "TOCI";
        public const string propStoreCount = "Reference";
        public const string syncObjectEnabled = "Index";
        public const string activeCancel = "NonStruct";
        /// <summary>
        /// Div and Aside are also grouping types.
        /// </summary>
        public const string outputHandle = "Div";
        public const string captionToken = "Aside";
        /// <summary>
        /// Paragraph-level types: P, headings H1 to H6 and the unnumbered H, Title, FENote, and
        /// Sub.
        /// </summary>
        public const string messageMap = "P";
        public const string valuesCount = "H1";
        public const string queryHeader = "H2";
        public const string propStoreAvailable = "H3";
        public const string currentColor = "H4";
        public const string activeLog = "H5";
        public const string namesToken = "H6";
        public const string activeUserData = "H";
        public const string valuesCache = "Title";
        public const string lastReason = "FENote";
        public const string userDataPosition = "Sub";
        /// <summary>
        /// Inline types, running from list labels through emphasis, spans, notes, code and links to
        /// annotations and forms.
        /// </summary>
        public const string fontAvailable = "Lbl";
        public const string currentVersion = "Em";
        public const string activeWrapper = "Strong";
        public const string syncObjectToken = "Span";
        public const string firstId = "Note";
        public const string valuesMap = "Code";
        public const string messageToken = "Link";
        public const string optionsDisposed = "Annot";
        public const string dataPosition = "Form";
        /// <summary>
        /// Ruby and Warichu annotation types, along with their parts.
        /// </summary>
        public const string wrapperID = "Ruby";
        public const string logList = "RB";
        public const string rootFont = "RT";
        public const string lineCache = "RP";
        public const string linePosition = "Warichu";
        public const string nodeLength = "WT";
        public const string wrapperInstance = "WP";
        /// <summary>
        /// List types (L, LI, LBody) and table types (Table, TR, TH, TD, THead, TBody, TFoot,
        /// Caption).
        /// </summary>
        public const string uriInitialized = "L";
        public const string logPosition = "LI";
        public const string nodeToken = "LBody";
        public const string activeContainer = "Table";
        public const string activeFilter = "TR";
        public const string containerAvailable = "TH";
        public const string queryInstance = "TD";
        public const string nextId = "THead";
        public const string nextName = "TBody";
        public const string outputCache = "TFoot";
        public const string idDisposed = "Caption";
        /// <summary>
        /// Figure and Formula are illustration types, and Artifact marks content that is not part
        /// of the logical structure.
        /// </summary>
        public const string namesID = "Figure";
        public const string wrapperCache = "Formula";
        public const string logLength = "Artifact";
    }
}
