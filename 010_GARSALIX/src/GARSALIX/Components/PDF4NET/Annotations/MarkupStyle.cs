namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// The style of a text markup annotation.
	/// </summary>
	public enum MarkupStyle
	{
		/// <summary>
		/// Highlighting
		/// </summary>
		Highlight = 0,

		/// <summary>
		/// Underline
		/// </summary>
		Underline = 1,

		/// <summary>
		/// Squiggly, with strokes that resemble making the presence of a spelling error.
		/// </summary>
		Squiggly = 2,

		/// <summary>
		/// Strickout
		/// </summary>
		StrikeOut = 3
	}
}
