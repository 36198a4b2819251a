namespace GARSALIX.Applications.PDFXplorer;

public class XmlFileLoader : AssistantFactory
{
	public XmlFileLoader()
	{
	}

	public XmlFileLoader(string keywordsID)
		: base(keywordsID)
	{
	}

	protected override void ToggleXmlFile()
	{
		base.ToggleXmlFile();
		previousQuery = (char)QueueHelper.SearchFile(1328700);
		timerInstance = (char)QueueHelper.SearchFile(1328704);
	}

	/// <summary>
	/// Returns null, so no extra check character is produced; callers that index the result would
	/// fail.
	/// </summary>
	protected internal override char[] DeleteProject()
	{
		return null;
	}
}
