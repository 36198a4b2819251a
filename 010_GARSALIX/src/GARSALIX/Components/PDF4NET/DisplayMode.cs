namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Determines how the document should bel displayed
	/// </summary>
	public enum DisplayMode
	{
		/// <summary>
		/// Neither document outline nor thumbnail images visible
		/// </summary>
		DisplayNone = 0,

		/// <summary>
		/// Document outline visible
		/// </summary>
		DisplayOutlines = 1,

		/// <summary>
		/// Thumbnail Images visible
		/// </summary>
		DisplayThumbs = 2,

		/// <summary>
		/// Full-screen mode, with no menu bar, window controls, or any other window visible
		/// </summary>
		DisplayFullScreen = 3,

		/// <summary>
		/// Optional content group panel visible
		/// </summary>
		DisplayOC = 4,

		/// <summary>
		/// Attachment panel visible
		/// </summary>
		DisplayAttachments = 5
	}
}
