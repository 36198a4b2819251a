using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Script table that a DriveSet record (DeploymentService.cs) points at: the offset of the default
	/// language system and the language-system records (tag and offset), kept as read; the length is not read.
	/// Written from its caller in DeploymentService.cs.
	/// </summary>
	internal class ScriptTable : PcitureCollection
	{
		private ushort defaultLanguage;
		private uint[] languageTags;
		private ushort[] languageOffsets;

		internal static ScriptTable ToggleDirectory(Stream stream, int length)
		{
			ScriptTable script = new ScriptTable();
			script.defaultLanguage = PcitureCollection.ExitNetwork(stream, ref script.lockLength);
			ushort count = PcitureCollection.ExitNetwork(stream, ref script.lockLength);
			script.languageTags = new uint[count];
			script.languageOffsets = new ushort[count];
			for (int i = 0; i < count; i++)
			{
				script.languageTags[i] = PcitureCollection.DisposeCondition(stream, ref script.lockLength);
				script.languageOffsets[i] = PcitureCollection.ExitNetwork(stream, ref script.lockLength);
			}
			return script;
		}
	}
}
