namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A kid of a structure node: one element (ConnectionContext), a list of them
	/// (ConnectionHelper) or a list of content items (IconEditor). Callers only hold and test it.
	/// </summary>
	public interface PcitureDesigner
	{
	}
}
