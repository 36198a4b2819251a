namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Base of the subtable handlers that Node keeps in its GroupCollection array and asks in
	/// order; each kind overrides the form it handles, and a form it does not handle answers false.
	/// </summary>
	public abstract class StoreManager : GroupCollection
	{
		public virtual bool ToggleDialog(DiskSite keywordsID)
		{
			return false;
		}

		public virtual bool ToggleAssistant(MemorySerializer keywordsID)
		{
			return false;
		}
	}
}
