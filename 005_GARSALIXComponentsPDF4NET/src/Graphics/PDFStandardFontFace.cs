namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFStandardFontFace
	{
		Helvetica,
		HelveticaBold,
		HelveticaItalic,
		HelveticaBoldItalic,
		TimesRoman,
		TimesRomanBold,
		TimesRomanItalic,
		TimesRomanBoldItalic,
		Courier,
		CourierBold,
		CourierItalic,
		CourierBoldItalic,
		Symbol,
		ZapfDingbats
	}
}
