namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// Line ending style
	/// </summary>
	public enum LineEndingStyle
	{
		/// <summary>
		/// Square is 0, not None (5), so an unset field means Square.
		/// </summary>
		Square = 0,

		Circle = 1,

		Diamond = 2,

		OpenArrow = 3,

		ClosedArrow = 4,

		None = 5
	}
}
