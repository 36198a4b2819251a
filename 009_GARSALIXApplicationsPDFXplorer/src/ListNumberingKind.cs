namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>Kind read by name in ConditionQueue.DeleteEditor (DiskLoader.cs), cast from hidden numbers; no caller names a member.</summary>
	public enum ListNumberingKind
	{
	}
}
