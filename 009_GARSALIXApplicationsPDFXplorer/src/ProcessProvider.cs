namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Base of a lookup table's provider (ToolboxList, DatabaseEventArgs): the index and flag that
	/// each constructor sets, read back by the appliers, and the applier for a lookup index.
	/// </summary>
	public abstract class ProcessProvider
	{
		protected int lastHandler;

		protected bool firstCategory;

		internal int BuildFile
		{
			get { return lastHandler; }
		}

		internal bool ToggleAssistant
		{
			get { return firstCategory; }
		}

		internal abstract NetworkSettings ToggleDialog(int keywordsID);
	}
}
