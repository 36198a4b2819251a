/*
 * Builds a table attribute dictionary whose O entry is Table and exposes row and column spans,
 * header identifiers, scope and a short form; the spans read as 0 when absent.
 */
namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	public class PDFStandardTableAttribute : PDFStructureElementAttribute
	{
		public PDFStandardTableAttribute()
			: base()
		{
			this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.O] = GARSALIX.Components.PDF4NET.Core.PDFNames.Table;
			// The header collection is created here and its CloneServer object is stored under
			// Headers at once; because Headers has no setter, that one collection stays linked to
			// the dictionary for the attribute's lifetime.
			this.headers = new global::GARSALIX.Components.PDF4NET.Core.Cos.PDFStringCollection();
			this.
				CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Headers] = this.headers.CloneServer;
		}

		public global::System.Int32 RowSpan
		{
			get
			{
				return this.CosDictionary.RegisterWindow(GARSALIX.Components.PDF4NET.Core.PDFNames.RowSpan, 0);
			}
			set
			{
				// Zero or negative values store null instead of a number; ColSpan below follows
				// the same rule.
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.RowSpan] = (value <= 0 ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(value));
			}
		}

		public global::System.Int32 ColSpan
		{
			get
			{
				return this.CosDictionary.RegisterWindow(GARSALIX.Components.PDF4NET.Core.PDFNames.ColSpan, 0);
			}
			set
			{
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.ColSpan] = (value <= 0 ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(value));
			}
		}

		private global::GARSALIX.Components.PDF4NET.Core.Cos.PDFStringCollection headers;

		public global::GARSALIX.Components.PDF4NET.Core.Cos.PDFStringCollection Headers
		{
			get { return this.headers; }
		}

		public global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardTableScope Scope
		{
			get
			{
				// Passes the stored string (an empty string when Scope is absent) to
				// BuildTextFile, with Both as the fallback.
				return global::GARSALIX.Components.PDF4NET.NetStandard.DirectoryLoader.BuildTextFile<GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardTableScope>(this.CosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Scope, ""), global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardTableScope.Both);
			}
			set
			{
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Scope] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName("/" + value.ToString());
			}
		}

		public global::System.String Short
		{
			get
			{
				// Reads as an empty string when absent.
				return this.CosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Short, "");
			}
			set
			{
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Short] = (value == null ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(value));
			}
		}
	}
}
