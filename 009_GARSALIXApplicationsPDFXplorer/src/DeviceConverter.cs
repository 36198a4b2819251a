using System.Text;

namespace GARSALIX.Applications.PDFXplorer;

public class DeviceConverter : ProjectAttribute
{
  public DeviceConverter() { }
	public DeviceConverter(string wrapperSet)
		: base(wrapperSet) { }

  protected override void EnableMemory()
  {
    // EnableMemory loads the opening and closing marks, their repeat counts and the character
    // table from stored data; the marks must be set before RemoveDialog runs.
    generatorAvailable = (char)FileStream.ProcessOutline(1294529);
    lineAvailable = (char)FileStream.ProcessOutline(1294533);
    categorySet = DeploymentProvider.FindCondition(363606);
    pathAvailable = FileStream.AllocateMenu(1294537);
    lockSet = FileStream.AllocateMenu(1294545);
    // Each call reads one self-contained record; the tokens must point at record starts, so moving
    // one shifts what every field of that record reads.
    AddMapping(1294553);
    AddMapping(1294580);
    AddMapping(1294607);
    AddMapping(1294634);
    AddMapping(1294661);
    AddMapping(1294688);
    AddMapping(1294715);
    AddMapping(1294742);
    AddMapping(1294769);
    AddMapping(1294796);
    AddMapping(1294823);
    AddMapping(1294850);
    AddMapping(1294877);
    AddMapping(1294904);
    AddMapping(1294931);
    AddMapping(1294958);
    AddMapping(1294985);
    AddMapping(1295012);
    AddMapping(1295039);
    AddMapping(1295066);
    AddMapping(1295093);
    AddMapping(1295120);
    AddMapping(1295147);
    AddMapping(1295174);
    AddMapping(1295201);
    AddMapping(1295228);
    AddMapping(1295255);
    AddMapping(1295282);
    AddMapping(1295309);
    AddMapping(1295336);
    AddMapping(1295363);
    AddMapping(1295390);
    AddMapping(1295417);
    AddMapping(1295444);
    AddMapping(1295471);
    AddMapping(1295498);
    AddMapping(1295525);
    AddMapping(1295552);
    AddMapping(1295579);
    AddMapping(1295606);
    AddMapping(1295633);
    AddMapping(1295660);
    AddMapping(1295687);
    AddMapping(1295714);
    AddMapping(1295741);
    AddMapping(1295768);
    AddMapping(1295795);
    AddMapping(1295822);
    AddMapping(1295849);
    AddMapping(1295876);
    AddMapping(1295903);
    AddMapping(1295930);
    AddMapping(1295957);
    AddMapping(1295984);
    AddMapping(1296011);
    AddMapping(1296038);
    AddMapping(1296065);
    AddMapping(1296092);
    AddMapping(1296119);
    AddMapping(1296146);
    AddMapping(1296173);
    AddMapping(1296200);
    AddMapping(1296227);
    AddMapping(1296254);
    AddMapping(1296281);
    AddMapping(1296308);
    AddMapping(1296335);
    AddMapping(1296362);
    AddMapping(1296389);
    AddMapping(1296416);
    AddMapping(1296443);
    AddMapping(1296470);
    AddMapping(1296497);
    AddMapping(1296524);
    AddMapping(1296551);
    AddMapping(1296578);
    AddMapping(1296605);
    AddMapping(1296632);
    AddMapping(1296659);
    AddMapping(1296686);
    AddMapping(1296713);
    AddMapping(1296740);
    AddMapping(1296767);
    AddMapping(1296794);
    AddMapping(1296821);
    AddMapping(1296848);
    AddMapping(1296875);
    AddMapping(1296902);
    AddMapping(1296929);
    AddMapping(1296956);
    AddMapping(1296983);
    AddMapping(1297010);
    AddMapping(1297037);
    AddMapping(1297064);
    AddMapping(1297091);
    AddMapping(1297118);
    AddMapping(1297145);
    AddMapping(1297172);
    AddMapping(1297199);
    AddMapping(1297226);
    AddMapping(1297253);
    AddMapping(1297274);
  }

  /// <summary>
  /// A record is a 16-byte header (key, mapped char, offset, data length) followed by that many
  /// data bytes.
  /// </summary>
  void AddMapping(int token)
  {
    int key = FileStream.ProcessOutline(token);
    int mapped = FileStream.ProcessOutline(token + 4);
    int offset = FileStream.ProcessOutline(token + 8);
    // The stored length sizes the buffer, so a corrupt length either fails the allocation or reads
    // past the record.
    byte[] data = new byte[FileStream.ProcessOutline(token + 12)];
    FileStream.GenerateLine(data, token + 16);
    nameInstance[(char)key] = new EditorHelper((char)mapped, offset, data);
  }

  protected override string RemoveDialog()
  {
    // A mark is emitted only when its char is non-zero and windowSet is on; otherwise it becomes
    // an empty string, not a missing one.
    string text = generatorAvailable == '\0' || !windowSet ? "" : new string(generatorAvailable, FileStream.ProcessOutline(1297294));
    string text2 = lineAvailable == '\0' || !windowSet ? "" : new string(lineAvailable, FileStream.ProcessOutline(1297298));
    char[] array = null;
    string text3 = "";
    array = DisconnectForm();
    string result;
    if (array != null)
    {
      // Start index and stride come from stored data, so only every n-th char of the array is
      // kept.
      for (int i = FileStream.ProcessOutline(1297302); i < array.Length; i += FileStream.ProcessOutline(1297306))
      {
        text3 = text3 + array[i];
      }
    }

    // The collected chars are appended to firstOptions before decoding, so both must form one
    // unbroken digit string.
    result = text + ExitAssistant(firstOptions + text3) + text2;
    return result;
  }

  protected override string ExitAssistant(string wrapperSet)
  {
    StringBuilder stringBuilder = new StringBuilder();
    string text = wrapperSet;
    // A prefix is added when the length leaves the stored remainder, so the string splits into
    // whole chunks.
    if (text.Length % FileStream.ProcessOutline(1297310) == FileStream.ProcessOutline(1297314))
    {
      text = DeploymentProvider.FindCondition(1305) + text;
    }

    for (int i = FileStream.ProcessOutline(1297318); i < text.Length; i += FileStream.ProcessOutline(1297326))
    {
      // Substring throws if the last chunk is short, and int.Parse throws on any non-digit chunk.
      string value = text.Substring(i, FileStream.ProcessOutline(1297322));
      // Each chunk is a decimal code cast straight to a UTF-16 char; values above 65535 wrap
      // silently.
      char value2 = (char)int.Parse(value);
      stringBuilder.Append(value2);
    }

    return stringBuilder.ToString();
  }
}
