namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>The two names ContentStreamParser gives a MethodConverter (ExitMenuItem, DeleteCondition).</summary>
	internal static class ConfigEditor
	{
		// Its value is only in the hidden tables, which are absent.
		internal static readonly string STR_EXPORT_POSTSCRIPT;

		// Its value is only in the hidden tables, which are absent.
		internal static readonly string STR_EXPORT_PDF;
	}
}
