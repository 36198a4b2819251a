namespace GARSALIX.Applications.PDFXplorer;

public class ControlHelper : ComponentCollection
{
	public ControlHelper()
	{
	}

	public ControlHelper(string keywordsID)
		: base(keywordsID)
	{
	}

	/// <summary>
	/// Runs the base setup first, then sets this variant's flags, version table and two integer
	/// parameters.
	/// </summary>
	protected override void ToggleXmlFile()
	{
		base.ToggleXmlFile();
		propStoreSet = QueueHelper.SearchFile(1328644) != 0;
		addressList = QueueHelper.SearchFile(1328648) != 0;
		int[] versions = new int[QueueHelper.SearchFile(1328652)];
		versions[QueueHelper.SearchFile(1328656)] = QueueHelper.SearchFile(1328660);
		versionSet = versions;
		childId = QueueHelper.SearchFile(1328664);
		activeLock = QueueHelper.SearchFile(1328668);
	}

	protected override string GenerateDatabase()
	{
		// This string is what distinguishes this variant from its sibling classes.
		return LineManager.ExtractControl(370667);
	}
}
