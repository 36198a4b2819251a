namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The number table of FileStream, under the class name some callers use.
	/// </summary>
	internal static class AboutBox
	{
		internal static int ProcessOutline(int offset) => FileStream.ProcessOutline(offset);

		internal static double AllocateMenu(int offset) => FileStream.AllocateMenu(offset);

		internal static void GenerateLine(System.Array array, int offset) => FileStream.GenerateLine(array, offset);
	}
}
