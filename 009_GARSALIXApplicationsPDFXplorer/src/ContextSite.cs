/*
 * Subclass of TemplateTable that overrides setup, check-character computation and caption
 * formatting, with every size, weight and offset read through QueueHelper.SearchFile.
 * ToggleXmlFile runs the base setup first and then replaces versionSet and timerMap. DeleteProject
 * derives a check character from a weighted sum over sessionCount. AllocateCondition cuts the base
 * caption into five substrings and joins them with two alternating separator strings.
 */
namespace GARSALIX.Applications.PDFXplorer;

public class ContextSite : TemplateTable
{
	public ContextSite()
	{
	}

	public ContextSite(string keywordsID)
		: base(keywordsID)
	{
	}

	protected override void ToggleXmlFile()
	{
		base.ToggleXmlFile();
		// versionSet gets a fresh array with one slot set; any other slots stay 0.
		int[] versions = new int[QueueHelper.SearchFile(1328432)];
		versions[QueueHelper.SearchFile(1328436)] = QueueHelper.SearchFile(1328440);
		versionSet = versions;
		timerMap = QueueHelper.SearchFile(1328444) != 0;
	}

	protected internal override char[] DeleteProject()
	{
		char[] result = new char[QueueHelper.SearchFile(1328448)];
		int sum = QueueHelper.SearchFile(1328452);
		int[] weights = new int[QueueHelper.SearchFile(1328456)];
		weights[QueueHelper.SearchFile(1328460)] = QueueHelper.SearchFile(1328464);
		weights[QueueHelper.SearchFile(1328468)] = QueueHelper.SearchFile(1328472);
		// An empty sessionCount skips the loop, so sum keeps its looked-up starting value.
		for (int i = QueueHelper.SearchFile(1328476); i < sessionCount.Length; i += QueueHelper.SearchFile(1328488))
		{
			// The weight is chosen by position modulo a looked-up count, so characters cycle
			// through the two set entries of weights.
			sum += (sessionCount[i] - QueueHelper.SearchFile(1328480)) * weights[i % QueueHelper.SearchFile(1328484)];
		}
		sum %= QueueHelper.SearchFile(1328492);
		// The complement is reduced by the modulus again, so a zero remainder gives 0 and the
		// result stays a single digit.
		sum = (QueueHelper.SearchFile(1328496) - sum) % QueueHelper.SearchFile(1328492);
		// The digit becomes a character by adding a looked-up base; any other slots of result keep
		// '\0'.
		result[QueueHelper.SearchFile(1328500)] = (char)(QueueHelper.SearchFile(1328504) + sum);
		return result;
	}

	protected override string AllocateCondition()
	{
		string text = base.AllocateCondition();
		// The base caption must be long enough for every Substring range, or
		// ArgumentOutOfRangeException is thrown.
		return text.Substring(QueueHelper.SearchFile(1328516), QueueHelper.SearchFile(1328520)) + LineManager.ExtractControl(26623) + text.Substring(QueueHelper.SearchFile(1328532), QueueHelper.SearchFile(1328536)) + LineManager.ExtractControl(1317) + text.Substring(QueueHelper.SearchFile(1328548), QueueHelper.SearchFile(1328552)) + LineManager.ExtractControl(26623) + text.Substring(QueueHelper.SearchFile(1328564), QueueHelper.SearchFile(1328568)) + LineManager.ExtractControl(1317) + text.Substring(QueueHelper.SearchFile(1328580), QueueHelper.SearchFile(1328584));
	}
}
