using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The PDF names that the built code reads under this class (names are file-format values),
	/// taken from the PDF creation library's name table as its callers use them: the Matrix and
	/// BBox that DirectoryConverter reads and writes.
	/// </summary>
	public partial class ActivitySite
	{
		internal static readonly GroupEditor lastFont = Name(PDFNames.Matrix);
		internal static readonly GroupEditor logAvailable = Name(PDFNames.BBox);

		/// <summary>The library's names keep their leading slash; this engine's names are stored without it.</summary>
		private static GroupEditor Name(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName name)
		{
			return new GroupEditor(name.Value.Substring(1));
		}
	}
}
