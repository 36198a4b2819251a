namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// The border style of a form field
	/// </summary>
	public enum FieldBorderStyle
	{
		/// <summary>
		/// Dashed is 4 here but 1 in Annotations.BorderStyle, so do not cast between the two enums.
		/// </summary>
		Solid = 0,
		Beveled = 1,
		Inset = 2,
		Underlined = 3,
		Dashed = 4
	}
}
