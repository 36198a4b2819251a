namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Form field text align
	/// </summary>
	public enum FieldTextAlign
	{
		/// <summary>
		/// Text is left aligned
		/// </summary>
		Left = 0,

		/// <summary>
		/// Text is centered
		/// </summary>
		Center = 1,

		/// <summary>
		/// Text is right aligned
		/// </summary>
		Right = 2
	}
}
