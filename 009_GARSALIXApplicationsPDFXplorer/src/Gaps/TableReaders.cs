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

	/// <summary>
	/// The number table of QueueHelper, under the names some callers use.
	/// </summary>
	internal static class EncodedConstants
	{
		internal static int GetInt32(int keywordsID) => QueueHelper.SearchFile(keywordsID);

		internal static double GetDouble(int keywordsID) => QueueHelper.ToggleAssistant(keywordsID);

		internal static void Fill(System.Array array, int keywordsID) => QueueHelper.BuildFile(array, keywordsID);
	}

	/// <summary>
	/// The string table of LineManager, under the name some callers use.
	/// </summary>
	internal static class EncodedStrings
	{
		internal static string Get(int keywordsID) => LineManager.ExtractControl(keywordsID);
	}
}
