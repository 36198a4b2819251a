namespace GARSALIX.Components.PDF4NET.Core.Encodings
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFFontEncoding
	{
		Unicode,
		MacRoman,
		MicrosoftSymbol,
		ShiftJis,
		GB2312,
		Big5,
		Wansung,
		Johab,
		None
	}
}
