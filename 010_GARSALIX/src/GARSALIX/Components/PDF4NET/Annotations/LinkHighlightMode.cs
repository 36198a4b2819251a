namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// Link highlight mode
	/// </summary>
	public enum LinkHighlightMode
	{
		/// <summary>
		/// None is 0 and is the default. The numbers match Forms.HighlightMode.
		/// </summary>
		None = 0,
		Invert = 1,
		Outline = 2,
		Push = 3
	}
}
