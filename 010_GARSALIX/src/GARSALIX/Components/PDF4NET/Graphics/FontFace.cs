namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Font type
	/// </summary>
	public enum FontFace
	{
		/// <summary>
		/// Sans-serif font
		/// </summary>
		Helvetica = 0,

		/// <summary>
		/// Serif font
		/// </summary>
		TimesRoman = 1,

		/// <summary>
		/// Monospace font
		/// </summary>
		Courier = 2,

		/// <summary>
		/// Symbol font
		/// </summary>
		Symbol = 3,

		/// <summary>
		/// ZapfDingbats font
		/// </summary>
		ZapfDingbats = 4
	}
}
