using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// The list attribute describes the numbering of a list's items when needed.
    /// </summary>
    /// <remarks>
    /// The <see cref="PDFStandardListAttribute"/> implements the <see cref="PDFStructureElementAttribute"/> described in the PDF specification.
    /// </remarks>
    public class PDFStandardListAttribute : PDFStructureElementAttribute
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public PDFStandardListAttribute()
        {
            // The owner entry is set once here, so a list attribute always carries the List owner
            // even if no other property is ever assigned.
            CosDictionary[PDFNames.O] = PDFNames.List;
        }

        /// <summary>
        /// The numbering of the list. Default value: <see cref="PDFStandardListNumbering.None"/>.
        /// </summary>
        public PDFStandardListNumbering ListNumbering
        {
            // An absent or unrecognised numbering name falls back to None rather than failing.
            get { return ReferenceSettings.CleanProcess<PDFStandardListNumbering>(CosDictionary.GetKeyValueAsString(PDFNames.ListNumbering, ""), PDFStandardListNumbering.None); }
            // The enum member name is written as a PDF name, so renaming a member changes what is
            // stored in the file.
            set { CosDictionary[PDFNames.ListNumbering] = new PDFCosName(PDFNames.SlashSeparator + value.ToString()); }
        }

        /// <summary>
        /// A flag specifying whether the list following page/column break is a continuation of the list before the break. Default value: false.
        /// </summary>
        public bool IsContinuedList
        {
            get { return CosDictionary.GetKeyValueAsBool(PDFNames.ContinuedList, false); }
            set { CosDictionary[PDFNames.ContinuedList] = new PDFCosBoolean(value); }
        }

        /// <summary>
        /// Attribute to identify the list that is continued.
        /// </summary>
        public string ContinuedFrom
        {
            get { return CosDictionary.GetKeyValueAsString(PDFNames.ContinuedFrom, null); }
            // Assigning null removes the entry, so the getter returns null again.
            set { CosDictionary[PDFNames.ContinuedFrom] = (value != null) ? new PDFCosString(value) : null; }
        }
    }
}
