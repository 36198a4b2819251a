namespace GARSALIX.Applications.PDFXplorer;

public class MethodTree : ComponentCollection
{
	public MethodTree()
	{
	}

	public MethodTree(string keywordsID)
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
		propStoreSet = QueueHelper.SearchFile(1328616) != 0;
		addressList = QueueHelper.SearchFile(1328620) != 0;
		int[] versions = new int[QueueHelper.SearchFile(1328624)];
		versions[QueueHelper.SearchFile(1328628)] = QueueHelper.SearchFile(1328632);
		versionSet = versions;
		childId = QueueHelper.SearchFile(1328636);
		activeLock = QueueHelper.SearchFile(1328640);
	}

	protected override string GenerateDatabase()
	{
		// This string is what distinguishes this variant from its sibling classes.
		return LineManager.ExtractControl(370660);
	}
}
