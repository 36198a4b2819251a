/*
 * Event data carrying the PDF page that a flow-document page event refers to; the page is set once
 * at construction and has no setter.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;


namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	public class PDFFlowPageEventArgs : EventArgs
	{
		private PDFPage page;

		internal PDFFlowPageEventArgs(PDFPage page)
		{
			this.page = page;
		}

		public PDFPage Page
		{
			get
			{
				return this.page;
			}
		}
	}
}
