namespace GARSALIX.Applications.PDFXplorer;

public class VectorType : ResourceType
{
	public VectorType()
	{
	}

	public VectorType(string keywordsID)
		: base(keywordsID)
	{
	}

	protected override void ToggleXmlFile()
	{
		// Here previousQuery and timerInstance come from distinct lookups, so the leading and
		// trailing guards may differ.
		previousQuery = (char)QueueHelper.SearchFile(1328116);
		timerInstance = (char)QueueHelper.SearchFile(1328120);
		childNode = LineManager.ExtractControl(369883);
		childTimer = QueueHelper.ToggleAssistant(1328124);
		AddPattern(1328132, 1328136, 1328140, 1328144, 1328148);
		AddPattern(1328158, 1328162, 1328166, 1328170, 1328174);
		AddPattern(1328184, 1328188, 1328192, 1328196, 1328200);
		AddPattern(1328210, 1328214, 1328218, 1328222, 1328226);
		AddPattern(1328236, 1328240, 1328244, 1328248, 1328252);
		AddPattern(1328262, 1328266, 1328270, 1328274, 1328278);
		AddPattern(1328288, 1328292, 1328296, 1328300, 1328304);
		AddPattern(1328314, 1328318, 1328322, 1328326, 1328330);
		AddPattern(1328340, 1328344, 1328348, 1328352, 1328356);
		AddPattern(1328366, 1328370, 1328374, 1328378, 1328382);
		AddPattern(1328392, 1328396, 1328400, 1328404, 1328408);
		AddPattern(1328412, 1328416, 1328420, 1328424, 1328428);
	}

	private void AddPattern(int keyCode, int symbolCode, int valueCode, int lengthCode, int dataCode)
	{
		int key = QueueHelper.SearchFile(keyCode);
		int symbol = QueueHelper.SearchFile(symbolCode);
		int value = QueueHelper.SearchFile(valueCode);
		// The byte array must exist at its looked-up length before BuildFile fills it from
		// dataCode.
		byte[] pattern = new byte[QueueHelper.SearchFile(lengthCode)];
		QueueHelper.BuildFile(pattern, dataCode);
		variableMap[(char)key] = new ControlAttribute((char)symbol, value, pattern);
	}
}
