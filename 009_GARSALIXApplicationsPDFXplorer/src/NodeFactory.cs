namespace GARSALIX.Applications.PDFXplorer;

public class NodeFactory : ComponentCollection
{
	public NodeFactory()
	{
	}

	public NodeFactory(string keywordsID)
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
		propStoreSet = QueueHelper.SearchFile(1328672) != 0;
		addressList = QueueHelper.SearchFile(1328676) != 0;
		int[] versions = new int[QueueHelper.SearchFile(1328680)];
		versions[QueueHelper.SearchFile(1328684)] = QueueHelper.SearchFile(1328688);
		versionSet = versions;
		childId = QueueHelper.SearchFile(1328692);
		activeLock = QueueHelper.SearchFile(1328696);
	}

	protected override string GenerateDatabase()
	{
		// This string is what distinguishes this variant from its sibling classes.
		return LineManager.ExtractControl(370674);
	}
}
