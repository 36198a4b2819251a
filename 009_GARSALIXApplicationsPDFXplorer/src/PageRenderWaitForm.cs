namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Wait form shown by the main window's splash screen manager while a page is rendered.
	/// </summary>
	public class PageRenderWaitForm : DevExpress.XtraWaitForm.WaitForm
	{
		public PageRenderWaitForm()
		{
			Text = System.Windows.Forms.Application.ProductName;
		}
	}
}
