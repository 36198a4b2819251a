using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	partial class ToolboxOptions
	{
		/// <summary>
		/// Reads where the image's strips lie: their offsets (tag 273) into preiodEventCounts and
		/// their byte counts (tag 279) into completeWavesHeaderLength. A missing tag leaves null.
		/// </summary>
		private void SaveComponent()
		{
			preiodEventCounts = ReadNumbers(ToolbarType.versionMap);
			completeWavesHeaderLength = ReadNumbers(ToolbarType.nodeInitialized);
		}

		/// <summary>
		/// The numbers of an entry: one number is held in the entry itself, more are read from the
		/// offset it holds, as 16-bit or 32-bit values by the entry's type.
		/// </summary>
		private uint[] ReadNumbers(ToolbarType tag)
		{
			LineTree entry;
			if (!enterTab.TryGetValue(tag, out entry))
				return null;
			if (entry.LoadOutline == 1)
				return new uint[] { entry.DeleteDomain };
			bool isShort = entry.BuildFile == StreamConverter.windowAvailable;
			if (!FitsInStream(catalogContext.DeleteDomain, entry.DeleteDomain, (long)entry.LoadOutline * (isShort ? 2 : 4)))
				return null;
			catalogContext.DeleteDomain.Seek(entry.DeleteDomain, SeekOrigin.Begin);
			uint[] values = new uint[entry.LoadOutline];
			for (int i = 0; i < values.Length; i++)
				values[i] = isShort ? catalogContext.RebuildToolbar() : catalogContext.ToggleAssistant();
			return values;
		}
	}
}
