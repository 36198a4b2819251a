/*
 * Event data for a failed page render: it carries the page number, the kind of error, a message,
 * and a Cancel flag that starts false and that handlers may set.
 */
using System;

namespace GARSALIX.Components.EvmeLix
{
	public class PageRenderingErrorEventArgs : EventArgs
	{
		private bool cancel;

		private int pageNumber;

		private string errorMessage;

		private PDFPageRenderingError pageRenderingError;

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
			// Only code in this assembly can change the page number after construction.
			internal set
			{
				this.pageNumber = value;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return this.errorMessage;
			}
		}

		public PDFPageRenderingError PageRenderingError
		{
			get
			{
				return this.pageRenderingError;
			}
		}

		public PageRenderingErrorEventArgs(int pageNumber, PDFPageRenderingError pageRenderingError, string errorMessage)
		{
			this.pageNumber = pageNumber;
			this.pageRenderingError = pageRenderingError;
			this.cancel = false;
			this.errorMessage = errorMessage;
		}
	}
}
