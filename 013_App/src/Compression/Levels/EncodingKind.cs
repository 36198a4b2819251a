namespace Compression.Levels
{
	/// <summary>
	/// The encoding of a font: a named simple-font encoding or a CMap name.
	/// </summary>
	internal enum EncodingKind
	{
		Default,
		Standard,
		WinAnsi,
		MacRoman,
		MacExpert,
		Symbolic,
		IdentityH,
		IdentityV,
		ShiftJis,
		Ucs2,
		UniGbUcs2H,
		UniGbUcs2V
	}
}
