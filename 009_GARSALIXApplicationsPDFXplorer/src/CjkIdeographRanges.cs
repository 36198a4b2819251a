/*
 * Holds inclusive lower and upper code point bounds for the CJK Unified Ideographs block and its
 * lettered extensions, as one Min/Max constant pair per block, so a caller can test a code point
 * against each pair.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal class CjkIdeographRanges
	{
		/// <summary>
		/// Each pair is inclusive at both ends, so a code point c belongs to a block when Min &lt;=
		/// c &amp;&amp; c &lt;= Max.
		/// </summary>
		internal const int cMinCJKUnifiedIdeographs = 0x00004E00;
		internal const int cMaxCJKUnifiedIdeographs = 0x00009FFF;
		/// <summary>
		/// Extension A lies below the base block, so it cannot be folded into one combined range
		/// with it.
		/// </summary>
		internal const int cMinCJKUnifiedExtensionA = 0x00003400;
		internal const int cMaxCJKUnifiedExtensionA = 0x00004DBF;
		/// <summary>
		/// Extensions B onward lie above 0xFFFF, so a UTF-16 string holds each of them as a
		/// surrogate pair, and a single char can never fall in them.
		/// </summary>
		internal const int cMinCJKUnifiedExtensionB = 0x00020000;
		internal const int cMaxCJKUnifiedExtensionB = 0x0002A6DF;
		internal const int cMinCJKUnifiedExtensionC = 0x0002A700;
		internal const int cMaxCJKUnifiedExtensionC = 0x0002B739;
		internal const int cMinCJKUnifiedExtensionD = 0x0002B740;
		internal const int cMaxCJKUnifiedExtensionD = 0x0002B81D;
		internal const int cMinCJKUnifiedExtensionE = 0x0002B820;
		internal const int cMaxCJKUnifiedExtensionE = 0x0002CEA1;
		internal const int cMinCJKUnifiedExtensionF = 0x0002CEB0;
		internal const int cMaxCJKUnifiedExtensionF = 0x0002EBE0;
		internal const int cMinCJKUnifiedExtensionI = 0x0002EBF0;
		internal const int cMaxCJKUnifiedExtensionI = 0x0002EE5D;
		internal const int cMinCJKUnifiedExtensionG = 0x00030000;
		internal const int cMaxCJKUnifiedExtensionG = 0x0003134A;
		internal const int cMinCJKUnifiedExtensionH = 0x00031350;
		internal const int cMaxCJKUnifiedExtensionH = 0x000323AF;

		public CjkIdeographRanges()
		{
		}
	}
}
