namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Inclusive code point bounds for CJK unified ideograph blocks; each min and max pair marks
	/// one block.
	/// </summary>
	internal class CjkIdeographRanges
	{
		internal const int cMinCJKUnifiedIdeographs = (int)0x00004E00;
		internal const int cMaxCJKUnifiedIdeographs = (int)0x00009FFF;
		internal const int cMinCJKUnifiedExtensionA = (int)0x00003400;
		internal const int cMaxCJKUnifiedExtensionA = (int)0x00004DBF;
		/// <summary>
		/// Extension B and later lie above 0xFFFF, so a single UTF-16 char cannot reach them; test
		/// against full code points such as those from char.ConvertToUtf32.
		/// </summary>
		internal const int cMinCJKUnifiedExtensionB = (int)0x00020000;
		internal const int cMaxCJKUnifiedExtensionB = (int)0x0002A6DF;
		internal const int cMinCJKUnifiedExtensionC = (int)0x0002A700;
		internal const int cMaxCJKUnifiedExtensionC = (int)0x0002B739;
		internal const int cMinCJKUnifiedExtensionD = (int)0x0002B740;
		internal const int cMaxCJKUnifiedExtensionD = (int)0x0002B81D;
		internal const int cMinCJKUnifiedExtensionE = (int)0x0002B820;
		internal const int cMaxCJKUnifiedExtensionE = (int)0x0002CEA1;
		internal const int cMinCJKUnifiedExtensionF = (int)0x0002CEB0;
		internal const int cMaxCJKUnifiedExtensionF = (int)0x0002EBE0;
		internal const int cMinCJKUnifiedExtensionI = (int)0x0002EBF0;
		internal const int cMaxCJKUnifiedExtensionI = (int)0x0002EE5D;
		internal const int cMinCJKUnifiedExtensionG = (int)0x00030000;
		internal const int cMaxCJKUnifiedExtensionG = (int)0x0003134A;
		internal const int cMinCJKUnifiedExtensionH = (int)0x00031350;
		internal const int cMaxCJKUnifiedExtensionH = (int)0x000323AF;

		public CjkIdeographRanges()
		{
		}
	}
}
