namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Data export format
	/// </summary>
	public enum DataFormat
	{
		/// <summary>
		/// Acrobat Forms Data Format
		/// </summary>
		FDF = 0,

		/// <summary>
		/// XML based FDF
		/// </summary>
		XFDF = 1,

		/// <summary>
		/// Unknown XML format
		/// </summary>
		XML = 2
	}
}
