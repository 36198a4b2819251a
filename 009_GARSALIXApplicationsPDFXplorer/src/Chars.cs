namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Character constants as DeviceType names them: the underbar it puts before a stored name.
	/// Written from that caller.
	/// </summary>
	internal static class Chars
	{
		internal const char Underbar = '_';
	}
}
