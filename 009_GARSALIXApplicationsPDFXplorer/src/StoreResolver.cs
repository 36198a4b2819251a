namespace GARSALIX.Applications.PDFXplorer;

public class StoreResolver : TemplateTable
{
	public StoreResolver()
	{
	}

	public StoreResolver(string keywordsID)
		: base(keywordsID)
	{
	}

	protected override void ToggleXmlFile()
	{
		base.ToggleXmlFile();
		int[] versions = new int[QueueHelper.SearchFile(1328708)];
		versions[QueueHelper.SearchFile(1328712)] = QueueHelper.SearchFile(1328716);
		versionSet = versions;
		timerMap = QueueHelper.SearchFile(1328720) != 0;
	}

	protected internal override char[] DeleteProject()
	{
		char[] result = new char[QueueHelper.SearchFile(1328724)];
		int sum = QueueHelper.SearchFile(1328728);
		int[] weights = new int[QueueHelper.SearchFile(1328732)];
		weights[QueueHelper.SearchFile(1328736)] = QueueHelper.SearchFile(1328740);
		weights[QueueHelper.SearchFile(1328744)] = QueueHelper.SearchFile(1328748);
		// The step and starting index are both looked up; when sessionCount is empty, sum stays at
		// its initial value.
		for (int i = QueueHelper.SearchFile(1328752); i < sessionCount.Length; i += QueueHelper.SearchFile(1328764))
		{
			sum += (sessionCount[i] - QueueHelper.SearchFile(1328756)) * weights[i % QueueHelper.SearchFile(1328760)];
		}
		// The remainder is complemented against a looked-up constant and reduced again, keeping
		// the result below the modulus.
		sum %= QueueHelper.SearchFile(1328768);
		// The complement is reduced by the modulus again, so a zero remainder gives 0 and the
		// result stays a single digit.
		sum = (QueueHelper.SearchFile(1328772) - sum) % QueueHelper.SearchFile(1328768);
		result[QueueHelper.SearchFile(1328776)] = (char)(QueueHelper.SearchFile(1328780) + sum);
		return result;
	}

	protected override string AllocateCondition()
	{
		string text = base.AllocateCondition();
		// Every Substring range must fit inside the base caption, otherwise
		// ArgumentOutOfRangeException is thrown.
		return text.Substring(QueueHelper.SearchFile(1328792), QueueHelper.SearchFile(1328796)) + LineManager.ExtractControl(26623) + text.Substring(QueueHelper.SearchFile(1328808), QueueHelper.SearchFile(1328812)) + LineManager.ExtractControl(1317) + text.Substring(QueueHelper.SearchFile(1328824), QueueHelper.SearchFile(1328828)) + LineManager.ExtractControl(26623) + text.Substring(QueueHelper.SearchFile(1328840), QueueHelper.SearchFile(1328844)) + LineManager.ExtractControl(1317) + text.Substring(QueueHelper.SearchFile(1328856), QueueHelper.SearchFile(1328860));
	}
}
