/*
 * Wraps an attribute dictionary whose O entry the constructor sets to the List name. It exposes
 * list numbering, a continued-list flag and the identifier of the list it continues as typed
 * properties that read and write entries of the inherited CosDictionary.
 */
namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	public class PDFStandardListAttribute : PDFStructureElementAttribute
	{
		public PDFStandardListAttribute()
			: base()
		{
			this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.O] = GARSALIX.Components.PDF4NET.Core.PDFNames.List;
		}

		public global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardListNumbering ListNumbering
		{
			get
			{
				// Passes the stored string (an empty string when the entry is absent) to
				// DirectoryLoader.BuildTextFile, typed as PDFStandardListNumbering, with None as
				// the fallback.
				return global::GARSALIX.Components.PDF4NET.NetStandard.DirectoryLoader.BuildTextFile<GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardListNumbering>(this.CosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.ListNumbering, ""), global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardListNumbering.None);
			}
			set
			{
				// Writes the enum member name behind a slash, so None is stored as the name /None.
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.ListNumbering] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName("/" + value.ToString());
			}
		}

		public bool IsContinuedList
		{
			get
			{
				return this.CosDictionary.GetKeyValueAsBool(GARSALIX.Components.PDF4NET.Core.PDFNames.ContinuedList, false);
			}
			set
			{
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.ContinuedList] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosBoolean(value);
			}
		}

		public global::System.String ContinuedFrom
		{
			get
			{
				return this.CosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.ContinuedFrom, null);
			}
			set
			{
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.ContinuedFrom] = (value == null ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(value));
			}
		}
	}
}
