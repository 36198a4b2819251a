using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// The table attribute stores information about a table cell or table row.
    /// </summary>
    /// <remarks>
    /// The <see cref="PDFStandardTableAttribute"/> implements the <see cref="PDFStructureElementAttribute"/> described in the PDF specification.
    /// </remarks>
    public class PDFStandardTableAttribute : PDFStructureElementAttribute
    {
        /// <summary>
        /// This collection backs the Headers property and stays the same instance for the lifetime
        /// of the attribute.
        /// </summary>
        private PDFStringCollection listMapper;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PDFStandardTableAttribute()
        {
            CosDictionary[PDFNames.O] = PDFNames.Table;
            listMapper = new PDFStringCollection();
            // The Headers entry is linked to the collection's own array at construction, so later
            // edits to Headers reach the dictionary without any setter.
            CosDictionary[PDFNames.Headers] = listMapper.SortEmulator;
        }

        /// <summary>
        /// The number of rows spanned by a cell. Default value: 0.
        /// </summary>
        public int RowSpan
        {
            // A missing span reads as 0, which a caller should treat as "not set" rather than as a
            // span of zero cells.
            get { return CosDictionary.PrintSolution(PDFNames.RowSpan, 0); }
            // Zero or negative values remove the entry, so RowSpan can never be stored as 0.
            set { CosDictionary[PDFNames.RowSpan] = (value > 0) ? new PDFCosNumber(value) : null; }
        }

        /// <summary>
        /// The number of columns spanned by a cell. Default value: 0.
        /// </summary>
        public int ColSpan
        {
            get { return CosDictionary.PrintSolution(PDFNames.ColSpan, 0); }
            // Same rule as RowSpan: only positive counts are written, and anything else removes
            // the entry.
            set { CosDictionary[PDFNames.ColSpan] = (value > 0) ? new PDFCosNumber(value) : null; }
        }

        /// <summary>
        /// The list of ID strings representing table header cells that apply to this cell.
        /// </summary>
        public PDFStringCollection Headers
        {
            get { return listMapper; }
        }

        /// <summary>
        /// The scope of header cells represented by a TD element. Default value: <see cref="PDFStandardTableScope.Both"/>. 
        /// </summary>
        public PDFStandardTableScope Scope
        {
            // A missing or unknown scope name reads as Both.
            get { return ReferenceSettings.CleanProcess<PDFStandardTableScope>(CosDictionary.GetKeyValueAsString(PDFNames.Scope, ""), PDFStandardTableScope.Both); }
            set { CosDictionary[PDFNames.Scope] = new PDFCosName(PDFNames.SlashSeparator + value.ToString()); }
        }

        /// <summary>
        /// The abbreviation of a TH cell. Default value: an empty string.
        /// </summary>
        public string Short
        {
            get { return CosDictionary.GetKeyValueAsString(PDFNames.Short, ""); }
            // Null removes the entry, and the getter then returns an empty string.
            set { CosDictionary[PDFNames.Short] = (value != null) ? new PDFCosString(value) : null; }
        }
    }
}
