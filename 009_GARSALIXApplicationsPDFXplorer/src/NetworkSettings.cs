namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Base of a lookup's applier: it keeps the lookup it was built for (Node keeps its
	/// NetworkQueue here), applies it at a glyph site (DiskSite or MemorySerializer) and answers whether a glyph is covered.
	/// </summary>
	internal abstract class NetworkSettings
	{
		protected WindowResolver windowAvailable;

		internal WindowResolver ToggleAssistant
		{
			get { return windowAvailable; }
		}

		internal abstract bool SearchFile(DiskSite keywordsID);

		internal abstract bool RebuildToolbar(int keywordsID);

		internal abstract bool ToggleDialog(MemorySerializer keywordsID);
	}
}
