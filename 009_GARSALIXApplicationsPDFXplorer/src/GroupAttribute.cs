namespace GARSALIX.Applications.PDFXplorer;

public class GroupAttribute : ComponentCollection
{
	public GroupAttribute()
	{
	}

	public GroupAttribute(string keywordsID)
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
		propStoreSet = QueueHelper.SearchFile(1328588) != 0;
		addressList = QueueHelper.SearchFile(1328592) != 0;
		int[] versions = new int[QueueHelper.SearchFile(1328596)];
		versions[QueueHelper.SearchFile(1328600)] = QueueHelper.SearchFile(1328604);
		versionSet = versions;
		childId = QueueHelper.SearchFile(1328608);
		activeLock = QueueHelper.SearchFile(1328612);
	}

	protected override string GenerateDatabase()
	{
		// This string is what distinguishes this variant from its sibling classes.
		return LineManager.ExtractControl(370653);
	}
}
