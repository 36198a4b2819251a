namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Page layout
	/// </summary>
	public enum PageLayout
	{
		/// <summary>
		/// Display one page at a time
		/// </summary>
		SinglePage	= 0,

		/// <summary>
		/// Display the pages in one column
		/// </summary>
		OneColumn	= 1,

		/// <summary>
		/// Display the pages in two columns, with odd-numbered pages on the left
		/// </summary>
		TwoColumnLeft = 2,

		/// <summary>
		/// Display the pages in two columns, with odd-numbered pages on the right
		/// </summary>
		TwoColumnRight = 3,

		/// <summary>
		/// Display the pages two at a time, with odd-numbered pages on the left
		/// </summary>
		TwoPageLeft = 4,

		/// <summary>
		/// Display the pages two at a time, with odd-numbered pages on the right
		/// </summary>
		TwoPageRight = 5		
	}
}
