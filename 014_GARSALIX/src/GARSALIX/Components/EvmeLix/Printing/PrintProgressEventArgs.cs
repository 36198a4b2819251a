/*
 * Carries a page's number, its position in the print run and the number of pages being printed to
 * progress handlers, and lets a handler ask to stop by setting Cancel, which starts false.
 */
namespace GARSALIX.Components.EvmeLix.Printing
{
	using System;
	using System.Runtime.CompilerServices;

	public class PrintProgressEventArgs : EventArgs
	{
		public PrintProgressEventArgs(int pageNumber, int currentPage, int printPageCount)
		{
			this.pageNumber = pageNumber;
			this.currentPage = currentPage;
			this.printPageCount = printPageCount;
			this.cancel = false;
		}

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
			// The page fields have internal setters, so handlers outside this assembly can change
			// only Cancel.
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

		private bool cancel;

		private int pageNumber;

		private int currentPage;

		private int printPageCount;
	}
}
