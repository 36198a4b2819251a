namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Wait form shown by the main window's splash screen manager while a page is rendered.
	/// </summary>
	public class CommandHelper : DevExpress.XtraWaitForm.WaitForm
	{
		public CommandHelper()
		{
			Text = System.Windows.Forms.Application.ProductName;
		}
	}
}
