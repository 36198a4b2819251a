using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace pdf4net_symbol000031
{
	/// <summary>
	/// Geometric is 0x10000, which lies above the end cap and join bits. Cosmetic is 0.
	/// </summary>
	internal enum PenType
	{
		/// <summary>
		/// Cosmetic pen
		/// </summary>
		Cosmetic = 0,

		/// <summary>
		/// Geometric pen
		/// </summary>
		Geometric = 65536
	}
}
