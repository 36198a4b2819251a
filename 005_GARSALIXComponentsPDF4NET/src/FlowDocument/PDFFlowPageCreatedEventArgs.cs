/*
 * Event data for a newly created flow page: the page from the base class plus the page defaults
 * passed in, exposed by reference with no setter.
 */
using GARSALIX.Components.PDF4NET.FlowDocument;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	public class PDFFlowPageCreatedEventArgs : PDFFlowPageEventArgs
	{
		private PDFFlowPageDefaults pageDefaults;

		internal PDFFlowPageCreatedEventArgs(PDFPage page, PDFFlowPageDefaults pageDefaults) : base(page)
		{
			this.pageDefaults = pageDefaults;
		}

		public PDFFlowPageDefaults PageDefaults
		{
			get
			{
				return this.pageDefaults;
			}
		}
	}
}
