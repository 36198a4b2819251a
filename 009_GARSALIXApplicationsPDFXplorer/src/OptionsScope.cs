namespace GARSALIX.Applications.PDFXplorer;

public class OptionsScope : ResourceType
{
	public OptionsScope()
	{
	}

	public OptionsScope(string keywordsID)
		: base(keywordsID)
	{
	}

	protected override void ToggleXmlFile()
	{
		// A single lookup feeds both previousQuery and timerInstance, so the leading and trailing
		// guards are the same character.
		previousQuery = (timerInstance = (char)QueueHelper.SearchFile(1328864));
		childNode = LineManager.ExtractControl(369883);
		childTimer = QueueHelper.ToggleAssistant(1328868);
		AddPattern(1328876, 1328880, 1328884, 1328888, 1328892);
		AddPattern(1328898, 1328902, 1328906, 1328910, 1328914);
		AddPattern(1328920, 1328924, 1328928, 1328932, 1328936);
		AddPattern(1328942, 1328946, 1328950, 1328954, 1328958);
		AddPattern(1328964, 1328968, 1328972, 1328976, 1328980);
		AddPattern(1328986, 1328990, 1328994, 1328998, 1329002);
		AddPattern(1329008, 1329012, 1329016, 1329020, 1329024);
		AddPattern(1329030, 1329034, 1329038, 1329042, 1329046);
		AddPattern(1329052, 1329056, 1329060, 1329064, 1329068);
		AddPattern(1329074, 1329078, 1329082, 1329086, 1329090);
		AddPattern(1329096, 1329100, 1329104, 1329108, 1329112);
	}

	private void AddPattern(int keyCode, int symbolCode, int valueCode, int lengthCode, int dataCode)
	{
		int key = QueueHelper.SearchFile(keyCode);
		int symbol = QueueHelper.SearchFile(symbolCode);
		int value = QueueHelper.SearchFile(valueCode);
		// The pattern array is sized by its own lookup before QueueHelper.BuildFile fills it from
		// dataCode.
		byte[] pattern = new byte[QueueHelper.SearchFile(lengthCode)];
		QueueHelper.BuildFile(pattern, dataCode);
		variableMap[(char)key] = new ControlAttribute((char)symbol, value, pattern);
	}
}
