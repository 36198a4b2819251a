/*
 * Event data that hands subscribers the PDF bookmark the event concerns.
 */
using System;

namespace GARSALIX.Components.EvmeLix
{
	public class BookmarkEventArgs : EventArgs
	{
		private PDFBookmark bookmark;

		public PDFBookmark Bookmark
		{
			get
			{
				return this.bookmark;
			}
		}

		internal BookmarkEventArgs(PDFBookmark bookmark)
		{
			this.bookmark = bookmark;
		}
	}
}
