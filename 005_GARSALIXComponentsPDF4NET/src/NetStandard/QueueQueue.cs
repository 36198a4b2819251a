/*
 * Reads one record of a glyph-range document list: two 16-bit glyph IDs, a 32-bit offset and a
 * 32-bit length, then the document bytes they point to. Afterwards the stream returns to just past
 * those fields, so a caller can read records one after another in a loop.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class QueueQueue : GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable
	{
		private ushort startGlyphId;
		private ushort endGlyphId;
		private byte[] documentData;

		internal QueueQueue()
		{
			tag = GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTableTag.Svg;
		}

		internal ushort BatchBuildPlugin
		{
			get { return startGlyphId; }
		}

		internal ushort DeleteEmulator
		{
			get { return endGlyphId; }
		}

		internal byte[] FindTextFile
		{
			get { return documentData; }
			set { documentData = value; }
		}

		internal static QueueQueue Read(System.IO.Stream stream, uint length, uint baseOffset)
		{
			long offset = stream.Position;
			var record = new QueueQueue();

			if (length > 0)
				record.IsValid = ((offset + length) <= stream.Length);
			record.startGlyphId = OtfTable.QuoteComponent(stream, ref record.isValid);
			record.endGlyphId = OtfTable.QuoteComponent(stream, ref record.isValid);
			uint startOffset = SaveFunction(stream, ref record.isValid);
			uint documentLength = SaveFunction(stream, ref record.isValid);
			// The offset is relative to baseOffset; for example, base 100 plus startOffset 20 puts
			// the document at position 120.
			long documentStart = (long)baseOffset + startOffset;
			// A document that runs past the end of the stream marks the record invalid and leaves
			// an empty array.
			if (documentStart + documentLength > stream.Length)
			{
				record.IsValid = false;
				documentLength = 0;
			}
			record.documentData = new byte[documentLength];
			long oldOffset = stream.Position;
			stream.Seek(documentStart, System.IO.SeekOrigin.Begin);
			int bytesRead = stream.Read(record.documentData, 0, (int)documentLength);
			stream.Position = oldOffset;
			return record;
		}
	}
}
