namespace GARSALIX.Applications.PDFXplorer;

public class MethodInfo : OutlineConverter
{
	public MethodInfo()
	{
	}

	public MethodInfo(string keywordsID)
		: base(keywordsID)
	{
	}

	protected override void ToggleXmlFile()
	{
		base.ToggleXmlFile();
		childNode = LineManager.ExtractControl(369883);
		int[] versions = new int[QueueHelper.SearchFile(1327728)];
		versions[QueueHelper.SearchFile(1327732)] = QueueHelper.SearchFile(1327736);
		versionSet = versions;
		timerMap = QueueHelper.SearchFile(1327740) != 0;
		captionDisposed = QueueHelper.SearchFile(1327744) != 0;
	}

	protected override string AllocateCondition()
	{
		// The caption comes from the checked text, not from the base caption, so it includes the
		// appended check character.
		string text = UnregisterActivator();
		return LineManager.ExtractControl(370314) + text.Substring(QueueHelper.SearchFile(1327760), QueueHelper.SearchFile(1327764)) + LineManager.ExtractControl(370648) + text.Substring(QueueHelper.SearchFile(1327776), QueueHelper.SearchFile(1327780)) + LineManager.ExtractControl(1317) + text.Substring(QueueHelper.SearchFile(1327792));
	}

	protected internal override string UnregisterActivator()
	{
		// Only a leading slice of sessionCount is weighed, but the check character is appended to
		// the whole sessionCount.
		string digits = sessionCount.Substring(QueueHelper.SearchFile(1327796), QueueHelper.SearchFile(1327800));
		int firstSum = QueueHelper.SearchFile(1327804);
		int secondSum = QueueHelper.SearchFile(1327808);
		for (int i = QueueHelper.SearchFile(1327812); i < digits.Length; i += QueueHelper.SearchFile(1327836))
		{
			// Positions whose remainder matches the looked-up value add their value once; every
			// other position adds it times a looked-up multiplier.
			if (i % QueueHelper.SearchFile(1327816) == QueueHelper.SearchFile(1327820))
			{
				firstSum += digits[i] - QueueHelper.SearchFile(1327824);
			}
			else
			{
				secondSum += QueueHelper.SearchFile(1327828) * (digits[i] - QueueHelper.SearchFile(1327832));
			}
		}
		int checkDigit = (firstSum + secondSum) % QueueHelper.SearchFile(1327840);
		// Subtracting the remainder from a constant gives the complement, reduced again by the
		// modulus so that it stays a single digit.
		checkDigit = (QueueHelper.SearchFile(1327844) - checkDigit) % QueueHelper.SearchFile(1327840);
		// The digit is turned into a character by adding a looked-up base before it is appended.
		return sessionCount + (char)(checkDigit + QueueHelper.SearchFile(1327848));
	}

	protected override string OpenVector()
	{
		// Each guard string is empty unless its character is nonzero and syncObjectCache is set.
		string text = ((previousQuery != 0 && syncObjectCache) ? new string(previousQuery, QueueHelper.SearchFile(1327852)) : "");
		string text2 = ((timerInstance != 0 && syncObjectCache) ? new string(timerInstance, QueueHelper.SearchFile(1327856)) : "");
		string text3 = new string((char)QueueHelper.SearchFile(1327860), QueueHelper.SearchFile(1327864));
		char[] array = DeleteProject();
		string text4 = UnregisterActivator();
		// A null array from DeleteProject drops that character instead of throwing.
		text4 = text + text3 + ExtractOptions(text4) + (array == null ? "" : array[QueueHelper.SearchFile(1327888)].ToString()) + text2;
		return text4;
	}
}
