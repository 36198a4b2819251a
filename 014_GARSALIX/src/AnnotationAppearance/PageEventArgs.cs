/*
 * Carries a page number, message level and message for a page event; Cancel reads a flag that the
 * constructor sets to false and that no member of this class changes.
 */
using System;

namespace AnnotationAppearance
{
	internal class PageEventArgs : EventArgs
	{
		private bool cancel;
		private int pageNumber;
		private MessageLevel level;
		private string message;

		public bool Cancel
		{
			get
			{
				return this.cancel;
			}
		}

		internal int PageNumber
		{
			set
			{
				this.pageNumber = value;
			}
		}

		public PageEventArgs(int pageNumber, MessageLevel level, string message)
		{
			this.pageNumber = pageNumber;
			this.level = level;
			this.cancel = false;
			this.message = message;
		}
	}
}
