namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	/// <summary>
	/// Provides data for events that occur when a flow document is processed
	/// </summary>
	public class PDFFlowPageEventArgs : System.EventArgs
	{
		/// <summary>
		/// The page passed in at construction is kept unchanged and is only ever read back through
		/// Page.
		/// </summary>
		private PDFPage page;
		
		internal PDFFlowPageEventArgs(PDFPage page)
		{
			this.page = page;
		}
		
		/// <summary>
		/// Gets the page that is being added to the docuemnt
		/// </summary>
		public PDFPage Page
		{
			get
			{
				return page;
			}
		}
	}
}
