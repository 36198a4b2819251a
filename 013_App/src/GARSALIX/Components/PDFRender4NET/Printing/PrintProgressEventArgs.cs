/*
 * Carries a page number, a current page and a print page count for one progress notification.
 * Cancel starts false and is the only property with a public setter; the three counters can be set
 * only from inside the assembly.
 */
using System;

namespace GARSALIX.Components.PDFRender4NET.Printing
{
	public class PrintProgressEventArgs : EventArgs
	{
		private bool cancel;

		private int pageNumber;

		private int currentPage;

		private int printPageCount;

		public bool Cancel
		{
			get
			{
				return this.cancel;
			}
			set
			{
				this.cancel = value;
			}
		}

		public int PageNumber
		{
			get
			{
				return this.pageNumber;
			}
			internal set
			{
				this.pageNumber = value;
			}
		}

		public int CurrentPage
		{
			get
			{
				return this.currentPage;
			}
			internal set
			{
				this.currentPage = value;
			}
		}

		public int PrintPageCount
		{
			get
			{
				return this.printPageCount;
			}
			internal set
			{
				this.printPageCount = value;
			}
		}

		public PrintProgressEventArgs(int pageNumber, int currentPage, int printPageCount)
		{
			this.pageNumber = pageNumber;
			this.currentPage = currentPage;
			this.printPageCount = printPageCount;
			this.cancel = false;
		}
	}
}
