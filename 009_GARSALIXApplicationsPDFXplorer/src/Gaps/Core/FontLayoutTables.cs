using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Font lookup header, the base of SelectionEventArgs: the lookup kind (valuesHeader), its flag
	/// and the offsets of its sub-tables (urlHeader), read by ShowToolbox. Written from its caller
	/// in NetworkProvider.cs.
	/// </summary>
	internal class ActivityQueue : NetworkProvider
	{
		protected ushort valuesHeader;
		protected ushort lookupFlag;
		protected ushort[] urlHeader;

		internal static void ShowToolbox(ActivityQueue lookup, Stream stream)
		{
			lookup.valuesHeader = PcitureCollection.ExitNetwork(stream, ref lookup.lockLength);
			lookup.lookupFlag = PcitureCollection.ExitNetwork(stream, ref lookup.lockLength);
			ushort count = PcitureCollection.ExitNetwork(stream, ref lookup.lockLength);
			lookup.urlHeader = new ushort[count];
			PcitureCollection.FormatStore(stream, lookup.urlHeader, ref lookup.lockLength);
		}
	}

	/// <summary>
	/// Font lookup list of ToolboxStream: the lookups (ExtractNode), each read at its offset from
	/// the list's start. Written from its callers in ToolboxStream and
	/// GARSALIX.Applications.PDFXplorer.2.2.cs.
	/// </summary>
	internal class ControlContext : PcitureCollection
	{
		internal NetworkProvider[] ExtractNode { get; private set; }

		/// <summary>The one caller passes null for the last argument; it is not read.</summary>
		internal static ControlContext ToggleDirectory(Stream stream, int length, ToolboxStream table, object unused)
		{
			long start = stream.Position;
			ControlContext list = new ControlContext();
			ushort count = PcitureCollection.ExitNetwork(stream, ref list.lockLength);
			ushort[] offsets = new ushort[count];
			PcitureCollection.FormatStore(stream, offsets, ref list.lockLength);
			list.ExtractNode = new NetworkProvider[count];
			for (int i = 0; i < count; i++)
			{
				stream.Seek(start + offsets[i], SeekOrigin.Begin);
				list.ExtractNode[i] = SelectionEventArgs.ToggleDirectory(stream, length, table);
			}
			return list;
		}
	}

	/// <summary>
	/// Script table that a DriveSet record of Resources7 points at: the offset of the default
	/// language system and the language-system records (tag and offset), kept as read; the length is not read.
	/// Written from its caller in Resources7.cs.
	/// </summary>
	internal class CommandSite : PcitureCollection
	{
		private ushort defaultLanguage;
		private uint[] languageTags;
		private ushort[] languageOffsets;

		internal static CommandSite ToggleDirectory(Stream stream, int length)
		{
			CommandSite script = new CommandSite();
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
