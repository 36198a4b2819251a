/*
 * Holds a width and a height as two integers. WindowSite uses it as the size part of a rectangle.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Summary description for MenuTree.
	/// </summary>
	internal struct MenuTree
	{
		/// <summary>
		/// The backing fields are hidden from the debugger, so only the Width and Height properties
		/// show there.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int width;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int height;

		public MenuTree(int keywordID, int windowAvailable)
		{
			this.Width = keywordID;
			this.Height = windowAvailable;
		}

		internal int Width
		{
			get => width;
			set => width = value;
		}

		internal int Height
		{
			get => height;
			set => height = value;
		}
	}
}
