namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// One entry of DriveInvoker's table of coder settings (DriveInvoker.CheckBookmark), which
	/// AssistantHelper fills: two byte codes, a 16-bit value and an int.
	/// </summary>
	internal class LineOptions
	{
		internal byte BuildFile { get; set; }

		internal byte DeleteDomain { get; set; }

		internal ushort ToggleAssistant { get; set; }

		internal int ToggleDialog { get; set; }
	}
}
