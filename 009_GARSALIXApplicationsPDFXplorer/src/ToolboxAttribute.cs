/*
 * Parses a table of entries from a stream and then looks up, by a ushort key, the byte payload of
 * the first entry whose bounds test passes, decoding that payload on demand. ToggleDirectory must
 * run first, because it fills the entry array that DisposeEmulator scans.
 */
namespace GARSALIX.Applications.PDFXplorer {
	#pragma warning disable CS1591
	internal class ToolboxAttribute : PcitureCollection {
		private BookmarkDictionary[] nameInitialized;
		internal ToolboxAttribute() {
			containerCache = FileStream.ProcessOutline(1436156);
		}
		internal static ToolboxAttribute ToggleDirectory(System.IO.Stream wrapperSet, uint colorInitialized) {
			long startPosition = wrapperSet.Position;
			ToolboxAttribute result = new ToolboxAttribute();
			if (colorInitialized > (uint)FileStream.ProcessOutline(1436084)) {
				result.HideImage = (startPosition + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1436088);
			}
			// Read to move the stream past this value before the table offset.
			ushort header = PcitureCollection.ExitNetwork(wrapperSet, ref result.lockLength);
			uint tableOffset = PcitureCollection.DisposeCondition(wrapperSet, ref result.lockLength);
			// startPosition + tableOffset is also passed to every BookmarkDictionary as its base.
			// The stream is not moved back afterwards, so it is left wherever the last entry parse
			// stops.
			wrapperSet.Seek(startPosition + tableOffset, (System.IO.SeekOrigin)FileStream.ProcessOutline(1436092));
			ushort entryCount = PcitureCollection.ExitNetwork(wrapperSet, ref result.lockLength);
			result.nameInitialized = new BookmarkDictionary[(int)entryCount];
			for (int index = FileStream.ProcessOutline(1436096); index < entryCount; index += FileStream.ProcessOutline(1436104)) {
				result.nameInitialized[index] = BookmarkDictionary.ToggleDirectory(wrapperSet, (uint)FileStream.ProcessOutline(1436100), (uint)(startPosition + tableOffset));
			}
			return result;
		}
		internal byte[] DisposeEmulator(ushort wrapperSet) {
			for (int index = FileStream.ProcessOutline(1436108); index < nameInitialized.Length; index += FileStream.ProcessOutline(1436152)) {
				if ((byte)(nameInitialized[index].ReduceAddin > wrapperSet ? FileStream.ProcessOutline(1436116) : (wrapperSet > nameInitialized[index].ShowStream ? 1 : 0) == FileStream.ProcessOutline(1436112) ? 1 : 0) != 0) {
					byte[] data = nameInitialized[index].ProcessPartition;
					if ((byte)(!(data != null && data.Length > FileStream.ProcessOutline(1436120) && data[FileStream.ProcessOutline(1436124)] == FileStream.ProcessOutline(1436128) && data[FileStream.ProcessOutline(1436132)] == FileStream.ProcessOutline(1436136)) ? FileStream.ProcessOutline(1436148) : data[FileStream.ProcessOutline(1436140)] == FileStream.ProcessOutline(1436144) ? 1 : 0) != 0) {
						// Payloads whose leading bytes pass this header check go through the
						// PathEditor decoder, and the decoded bytes are written back to the entry
						// so later lookups start from them.
						DiskContext decoder = PathEditor.ResolveControl(new System.IO.MemoryStream(data));
						data = decoder.InsertGroup();
						nameInitialized[index].ProcessPartition = data;
					}
					return data;
				}
			}
			// Null means no entry passed the bounds test for this key.
			return null;
		}
	}
	#pragma warning restore CS1591
}
