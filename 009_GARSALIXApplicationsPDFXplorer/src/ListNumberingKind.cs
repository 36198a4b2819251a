namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>Kind read by name in ConditionQueue.DeleteEditor (256_to_3840.cs), cast from hidden numbers; no caller names a member.</summary>
	public enum ListNumberingKind
	{
	}
}
