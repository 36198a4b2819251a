/*
 * Font encodings numbered 0 to 13; None is zero, so an unset value reads as None.
 */
namespace Mivoza.Pdf.Core.Encodings
{
	/// <summary>
	/// Represents supported font encodings.
	/// </summary>
	public enum PdfFontEncoding
	{
		/// <summary>
		/// Each value is explicit, so adding a member does not shift the others.
		/// </summary>
		None = 0,
		MicrosoftSymbol = 1,
		Unicode = 2,
		ShiftJis = 3,
		GB2312 = 4,
		Big5 = 5,
		Wansung = 6,
		Johab = 7,
		AdobeStandard = 8,
		AdobeExpert = 9,
		AdobeCustom = 10,
		AdobeLatin1 = 11,
		AdobeLatin2 = 12,
		MacRoman = 13
	}
}
