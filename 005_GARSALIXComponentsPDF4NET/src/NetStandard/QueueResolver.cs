/*
 * Loads a table holding a version, an offset to a document list, and that list's records, then
 * hands out the document bytes for a glyph on request.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class QueueResolver : OtfTable
	{
		private QueueQueue[] documentRecords;

		internal QueueResolver()
		{
			tag = OtfTableTag.Svg;
		}

		internal static QueueResolver Read(System.IO.Stream stream, uint length)
		{
			long offset = stream.Position;
			var table = new QueueResolver();

			if (length > 0)
				table.IsValid = ((offset + length) <= stream.Length);
			ushort version = OtfTable.QuoteComponent(stream, ref table.isValid);
			uint documentListOffset = OtfTable.SaveFunction(stream, ref table.isValid);

			// The list offset is relative to the start of the table, and each record's document
			// offset is relative to the start of the list.
			stream.Seek(offset + documentListOffset, System.IO.SeekOrigin.Begin);
			ushort numEntries = OtfTable.QuoteComponent(stream, ref table.isValid);

			table.documentRecords = new QueueQueue[numEntries];
			for (int i = 0; i < numEntries; i++)
				table.documentRecords[i] = QueueQueue.Read(stream, 0, (uint)(offset + documentListOffset));

			return table;
		}

		internal byte[] DeleteToolbox(ushort glyphId)
		{
			// The first record whose inclusive range holds glyphId wins, and null is returned if
			// none does.
			for (int i = 0; i < documentRecords.Length; i++)
			{
				if ((glyphId >= documentRecords[i].BatchBuildPlugin) &&
				    (glyphId <= documentRecords[i].DeleteEmulator))
				{
					byte[] data = documentRecords[i].FindTextFile;
					// Data starting with the gzip header 1f 8b 08 goes through Filter.AddProcess,
					// and the result is stored back into the record, so later calls return it
					// directly.
					if (data != null && data.Length > 3 && data[0] == 0x1f && data[1] == 0x8b
					    && data[2] == 0x08)
					{
						data = Filter.AddProcess(new System.IO.MemoryStream(data)).ToArray();
						documentRecords[i].FindTextFile = data;
					}

					return data;
				}
			}

			return null;
		}
	}
}
