/*
 * Writes an image as a signature followed by chunks, each with a length, type bytes, payload and
 * CRC. ListActivity sets the order: signature, a header chunk from CreateHeader, an optional
 * palette chunk, the compressed pixel chunk from WriteImageData, then an empty closing chunk.
 * CreateHeader must run first because it sets the component count that WriteImageData uses to size
 * each row. Rows come from the bookmark source when one is set, otherwise from sequential reads of
 * bmp, and both paths deflate row by row while keeping a CRC and Adler-style sums. The output
 * stream must be seekable, because the pixel chunk's length is patched in after its data is
 * written.
 */
using System.ComponentModel;
using System.IO;
using System.Drawing.Imaging;
using System.IO.Compression;

namespace GARSALIX.Applications.PDFXplorer
{
	[EditorBrowsable (EditorBrowsableState.Never)]
	public class AssemblyEventArgs : StoreDictionary
	{
		/// <summary>
		/// Byte count of the source data; CreateHeader compares it with products of type and y to
		/// choose the colour type.
		/// </summary>
		private long dataLength;
		/// <summary>
		/// Optional palette payload, exposed through SortEmulator; when set it is written as its
		/// own chunk and takes priority over every other colour-type test in CreateHeader.
		/// </summary>
		private byte[] palette;
		/// <summary>
		/// Exposed through PublishReference; CreateHeader casts it to int and compares it with a
		/// stored value when choosing the colour type.
		/// </summary>
		private StoreStream colorSpace;
		/// <summary>
		/// Signature bytes shared by all instances and written at the start of every output; the
		/// static constructor fills them once.
		/// </summary>
		private static byte[] signature;

		/// <summary>
		/// Records the buffer's own Length as dataLength, while the BookmarkResolver overload needs
		/// the caller to pass the length.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Never)]
		public AssemblyEventArgs (int width, int height, StreamBuffer data) : base (width, height, data)
		{
			this.x = QueueHelper.SearchFile (1117099);
			dataLength = data.Length;
		}

		/// <summary>
		/// Used with a BookmarkResolver source, whose byte count comes from the length argument.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Never)]
		public AssemblyEventArgs (int width, int height, BookmarkResolver data, long length) : base (width, height, data)
		{
			this.x = QueueHelper.SearchFile (1117103);
			dataLength = length;
		}

		/// <summary>
		/// Builds the shared signature once, before any instance can write output.
		/// </summary>
		static AssemblyEventArgs ()
		{
			byte[] signatureBytes = new byte[QueueHelper.SearchFile (1117107)];
			QueueHelper.BuildFile (signatureBytes, 1117111);
			signature = signatureBytes;
		}
		
		internal byte[] SortEmulator {
			get { return palette; }
			set { palette = value; }
		}
		
		[EditorBrowsable (EditorBrowsableState.Never)]
		public StoreStream PublishReference {
			get { return colorSpace; }
			set { colorSpace = value; }
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		public override void ListActivity (Stream stream)
		{
			stream.Write (signature, QueueHelper.SearchFile (1116534), signature.Length);
			
			// Only a starting value: CreateHeader overwrites it through ref, and it has to be
			// final before WriteImageData sizes the rows.
			int componentCount = QueueHelper.SearchFile (1116538);
			byte[] header = CreateHeader (ref componentCount);
			
			WriteChunk (stream, LineManager.ExtractControl (365689), header);
			
			// The palette chunk goes between the header and the pixel data, and it is left out
			// entirely when no palette was assigned.
			if (palette != null) {
				WriteChunk (stream, LineManager.ExtractControl (365698), palette);
			}
			WriteImageData (stream, componentCount);
			// The closing chunk has no payload, so WriteChunk writes the default length and a CRC
			// over the type bytes alone.
			WriteChunk (stream, LineManager.ExtractControl (365707), null);
		}
		
		/// <summary>
		/// Emits one chunk as length, type, payload and CRC. The length is split into four shifted
		/// and masked bytes with the low byte last; null data uses a stored default length and
		/// writes no payload. The CRC covers the type bytes and the payload but not the length
		/// field, and is written in the same four-byte layout.
		/// </summary>
		private void WriteChunk (Stream stream, string chunkType, byte[] data)
		{
			int length = data != null ? data.Length : QueueHelper.SearchFile (1116542);
			stream.WriteByte ((byte)(length >> QueueHelper.SearchFile (1116546) & QueueHelper.SearchFile (1116550)));
			stream.WriteByte ((byte)(length >> QueueHelper.SearchFile (1116554) & QueueHelper.SearchFile (1116558)));
			stream.WriteByte ((byte)(length >> QueueHelper.SearchFile (1116562) & QueueHelper.SearchFile (1116566)));
			stream.WriteByte ((byte)(length & QueueHelper.SearchFile (1116570)));
			// StreamInfo.SortEmulator.ResolvePane converts the chunk name to bytes, and those same
			// bytes feed the CRC, so the written type and the checksummed type always match.
			byte[] typeBytes = StreamInfo.SortEmulator.ResolvePane (chunkType);
			stream.Write (typeBytes, QueueHelper.SearchFile (1116574), typeBytes.Length);
			if (data != null) {
				stream.Write (data, QueueHelper.SearchFile (1116578), data.Length);
			}
			
			CrcRegister crc = new CrcRegister ();
			crc.ToggleBitmap (typeBytes, QueueHelper.SearchFile (1116582), typeBytes.Length);
			if (data != null) {
				crc.ToggleBitmap (data, QueueHelper.SearchFile (1116586), data.Length);
			}

			int crcValue = crc.DeleteDomain;
			stream.WriteByte ((byte)(crcValue >> QueueHelper.SearchFile (1116590) & QueueHelper.SearchFile (1116594)));
			stream.WriteByte ((byte)(crcValue >> QueueHelper.SearchFile (1116598) & QueueHelper.SearchFile (1116602)));
			stream.WriteByte ((byte)(crcValue >> QueueHelper.SearchFile (1116606) & QueueHelper.SearchFile (1116610)));
			stream.WriteByte ((byte)(crcValue & QueueHelper.SearchFile (1116614)));
		}

		/// <summary>
		/// Writes the pixel chunk without knowing its length in advance: a placeholder goes first,
		/// compressed rows stream straight to the output, then the checksum trailer and CRC follow.
		/// Afterwards it seeks back to overwrite the placeholder with the real length and returns
		/// to the end.
		/// </summary>
		private void WriteImageData (Stream stream, int componentCount)
		{
			byte[] lengthPlaceholder = new byte[QueueHelper.SearchFile (1116618)];
			CrcRegister crc = new CrcRegister ();
			
			// Saved so the length bytes can be overwritten once the compressed size is known; this
			// is why the stream's Position must be settable.
			long lengthPosition = stream.Position;
			stream.Write (lengthPlaceholder, QueueHelper.SearchFile (1116622), QueueHelper.SearchFile (1116626));

			long compressedSize = QueueHelper.SearchFile (1116630);

			byte[] chunkType = new byte[QueueHelper.SearchFile (1116634)];
			QueueHelper.BuildFile (chunkType, 1116638);
			stream.Write (chunkType, QueueHelper.SearchFile (1116643), chunkType.Length);
			crc.ToggleBitmap (chunkType, QueueHelper.SearchFile (1116647), chunkType.Length);
			
			// Two fixed bytes written ahead of the deflated rows and also fed into the chunk CRC.
			byte[] streamHeader = new byte[QueueHelper.SearchFile (1116651)];
			streamHeader[QueueHelper.SearchFile (1116655)] = (byte)QueueHelper.SearchFile (1116659);
			streamHeader[QueueHelper.SearchFile (1116663)] = (byte)QueueHelper.SearchFile (1116667);
			stream.Write (streamHeader, QueueHelper.SearchFile (1116671), streamHeader.Length);
			crc.ToggleBitmap (streamHeader, QueueHelper.SearchFile (1116675), streamHeader.Length);

			// Running sums for the trailing checksum; the compress helpers update them per row
			// through ref, and they are written after the deflate output.
			uint adlerA = (uint)QueueHelper.SearchFile (1116679);
			uint adlerB = (uint)QueueHelper.SearchFile (1116683);
			
			// Bytes per row, derived from type, componentCount and x with an offset added before
			// the integer division; rowBuffer adds further bytes on top of this.
			int rowLength = (this.type * componentCount * this.x + QueueHelper.SearchFile (1116687)) / QueueHelper.SearchFile (1116691);
			byte[] rowBuffer = new byte[rowLength + QueueHelper.SearchFile (1116695)];
			// A multiple of the row length with a lower bound. A MemoryStream over a fixed array
			// cannot grow, so this buffer must hold whatever the compressor emits between two
			// per-row drains.
			int outputLength = rowLength * QueueHelper.SearchFile (1116699);
			if (outputLength < QueueHelper.SearchFile (1116703)) {
				outputLength = QueueHelper.SearchFile (1116707);
			}
			byte[] outputBuffer = new byte[outputLength];
			MemoryStream output = new MemoryStream (outputBuffer);
			
			// bookmark selects the row source: when it is set, each row is fetched by index
			// through ActivatorFactory; otherwise rows are read in order from bmp.
			if (bookmark != null) {
				compressedSize = CompressFromSource (stream, rowBuffer, outputBuffer, output, crc, ref adlerA, ref adlerB);
			} else {
				compressedSize = CompressFromStream (stream, rowBuffer, outputBuffer, output, crc, ref adlerA, ref adlerB);
			}

			compressedSize += QueueHelper.SearchFile (1116711);
			
			// After the deflate stream is closed, output.Position marks the tail bytes it flushed
			// into outputBuffer. The checksum bytes are appended right after them, adlerB ahead of
			// adlerA, so a single write sends both.
			long position = output.Position;
			outputBuffer[position] = (byte)(adlerB >> QueueHelper.SearchFile (1116719));
			position += QueueHelper.SearchFile (1116715);
			outputBuffer[position] = (byte)adlerB;
			position += QueueHelper.SearchFile (1116723);
			outputBuffer[position] = (byte)(adlerA >> QueueHelper.SearchFile (1116731));
			position += QueueHelper.SearchFile (1116727);
			outputBuffer[position] = (byte)adlerA;
			position += QueueHelper.SearchFile (1116735);
			stream.Write (outputBuffer, QueueHelper.SearchFile (1116739), (int)position);
			// position now equals the byte count of that final write, so it is added to both the
			// size and the CRC.
			compressedSize += position;
			crc.ToggleBitmap (outputBuffer, QueueHelper.SearchFile (1116743), (int)position);

			int crcValue = crc.DeleteDomain;
			stream.WriteByte ((byte)(crcValue >> QueueHelper.SearchFile (1116747) & QueueHelper.SearchFile (1116751)));
			stream.WriteByte ((byte)(crcValue >> QueueHelper.SearchFile (1116755) & QueueHelper.SearchFile (1116759)));
			stream.WriteByte ((byte)(crcValue >> QueueHelper.SearchFile (1116763) & QueueHelper.SearchFile (1116767)));
			stream.WriteByte ((byte)(crcValue & QueueHelper.SearchFile (1116771)));
			
			// Saves the end position so the stream can be returned there after the length is
			// patched.
			position = stream.Position;

			stream.Position = lengthPosition;
			stream.WriteByte ((byte)(compressedSize >> QueueHelper.SearchFile (1116775) & QueueHelper.SearchFile (1116779)));
			stream.WriteByte ((byte)(compressedSize >> QueueHelper.SearchFile (1116783) & QueueHelper.SearchFile (1116787)));
			stream.WriteByte ((byte)(compressedSize >> QueueHelper.SearchFile (1116791) & QueueHelper.SearchFile (1116795)));
			stream.WriteByte ((byte)(compressedSize & QueueHelper.SearchFile (1116799)));
			stream.Position = position;
		}

		/// <summary>
		/// Reads rows in order from bmp and deflates each one into output. After every row it moves
		/// the bytes produced so far to the real stream, adds them to the size and the CRC, and
		/// rewinds output so the same buffer is reused. Each row's bytes also update the
		/// Adler-style sums. The returned size counts only bytes drained inside the loop; the
		/// caller counts the tail that is flushed on close.
		/// </summary>
		private long CompressFromStream (Stream stream, byte[] rowBuffer, byte[] outputBuffer, MemoryStream output, CrcRegister crc, ref uint adlerA, ref uint adlerB)
		{
			long compressedSize = QueueHelper.SearchFile (1116803);
			using (DeflateStream compressionStream = new DeflateStream (output, CompressionMode.Compress, QueueHelper.SearchFile (1116811) != 0)) {
				for (int row = QueueHelper.SearchFile (1116815); row < this.y; row += QueueHelper.SearchFile (1116859)) {
					int bytesRead = this.bmp.Read (rowBuffer, QueueHelper.SearchFile (1116819), rowBuffer.Length - QueueHelper.SearchFile (1116823));
					compressionStream.Write (rowBuffer, QueueHelper.SearchFile (1116827), rowBuffer.Length);
					stream.Write (outputBuffer, QueueHelper.SearchFile (1116831), (int)output.Position);
					compressedSize += output.Position;
					crc.ToggleBitmap (outputBuffer, QueueHelper.SearchFile (1116835), (int)output.Position);
					output.Position = QueueHelper.SearchFile (1116839);
					
					// Worked example: with adlerA at a and a row whose visited bytes are 3 and 5,
					// adlerA becomes a+3 and then a+8, and adlerB grows by (a+3)+(a+8); the
					// modulus only changes a sum that reaches it.
					for (int index = QueueHelper.SearchFile (1116843); index < rowBuffer.Length; index += QueueHelper.SearchFile (1116855)) {
						adlerA = (adlerA + rowBuffer[index]) % (uint)QueueHelper.SearchFile (1116847);
						adlerB = (adlerB + adlerA) % (uint)QueueHelper.SearchFile (1116851);
					}
				}
			}
			return compressedSize;
		}

		/// <summary>
		/// Follows the same drain-per-row pattern as CompressFromStream, but each row is filled by
		/// asking the bookmark source for that row index instead of reading the next bytes from a
		/// stream.
		/// </summary>
		private long CompressFromSource (Stream stream, byte[] rowBuffer, byte[] outputBuffer, MemoryStream output, CrcRegister crc, ref uint adlerA, ref uint adlerB)
		{
			long compressedSize = QueueHelper.SearchFile (1116863);
			using (DeflateStream compressionStream = new DeflateStream (output, CompressionMode.Compress, QueueHelper.SearchFile (1116871) != 0)) {
				for (int row = QueueHelper.SearchFile (1116875); row < this.y; row += QueueHelper.SearchFile (1116915)) {
					((ActivatorFactory)this.bookmark).ToggleMenu (row, rowBuffer, QueueHelper.SearchFile (1116879), rowBuffer.Length);

					compressionStream.Write (rowBuffer, QueueHelper.SearchFile (1116883), rowBuffer.Length);
					stream.Write (outputBuffer, QueueHelper.SearchFile (1116887), (int)output.Position);
					compressedSize += output.Position;
					crc.ToggleBitmap (outputBuffer, QueueHelper.SearchFile (1116891), (int)output.Position);
					output.Position = QueueHelper.SearchFile (1116895);

					for (int index = QueueHelper.SearchFile (1116899); index < rowBuffer.Length; index += QueueHelper.SearchFile (1116911)) {
						adlerA = (adlerA + rowBuffer[index]) % (uint)QueueHelper.SearchFile (1116903);
						adlerB = (adlerB + adlerA) % (uint)QueueHelper.SearchFile (1116907);
					}
				}
			}
			return compressedSize;
		}

		/// <summary>
		/// Builds the header payload and reports, through ref, the component count that fixes the
		/// row width in WriteImageData. A palette overrides every other test; otherwise the colour
		/// type depends on colorSpace and on how dataLength compares with products of type and y.
		/// The payload is type and y as four bytes each, then x, the colour type and three fixed
		/// bytes.
		/// </summary>
		private byte[] CreateHeader (ref int componentCount)
		{
			componentCount = QueueHelper.SearchFile (1116919);
			byte colorType = (byte)QueueHelper.SearchFile (1116923);
			if (palette != null) {
				colorType = (byte)QueueHelper.SearchFile (1116927);
				componentCount = QueueHelper.SearchFile (1116931);
			} else if (!((int)colorSpace != QueueHelper.SearchFile (1116935) && dataLength != this.type * this.y) ? QueueHelper.SearchFile (1116943) != 0 : this.x == QueueHelper.SearchFile (1116939)) {
				colorType = (byte)QueueHelper.SearchFile (1116947);
				componentCount = QueueHelper.SearchFile (1116951);
			} else if (dataLength == (long)this.type * (long)this.y * QueueHelper.SearchFile (1116955)) {
				colorType = (byte)QueueHelper.SearchFile (1116959);
				componentCount = QueueHelper.SearchFile (1116963);
			} else {
				colorType = (byte)QueueHelper.SearchFile (1116967);
				componentCount = QueueHelper.SearchFile (1116971);
			}
			
			byte[] bytes = new byte[QueueHelper.SearchFile (1116975)];

			bytes[QueueHelper.SearchFile (1116979)] = (byte)(this.type >> QueueHelper.SearchFile (1116983) & QueueHelper.SearchFile (1116987));
			bytes[QueueHelper.SearchFile (1116991)] = (byte)(this.type >> QueueHelper.SearchFile (1116995) & QueueHelper.SearchFile (1116999));
			bytes[QueueHelper.SearchFile (1117003)] = (byte)(this.type >> QueueHelper.SearchFile (1117007) & QueueHelper.SearchFile (1117011));
			bytes[QueueHelper.SearchFile (1117015)] = (byte)(this.type & QueueHelper.SearchFile (1117019));

			bytes[QueueHelper.SearchFile (1117023)] = (byte)(this.y >> QueueHelper.SearchFile (1117027) & QueueHelper.SearchFile (1117031));
			bytes[QueueHelper.SearchFile (1117035)] = (byte)(this.y >> QueueHelper.SearchFile (1117039) & QueueHelper.SearchFile (1117043));
			bytes[QueueHelper.SearchFile (1117047)] = (byte)(this.y >> QueueHelper.SearchFile (1117051) & QueueHelper.SearchFile (1117055));
			bytes[QueueHelper.SearchFile (1117059)] = (byte)(this.y & QueueHelper.SearchFile (1117063));

			bytes[QueueHelper.SearchFile (1117067)] = (byte)this.x;
			bytes[QueueHelper.SearchFile (1117071)] = colorType;
			bytes[QueueHelper.SearchFile (1117075)] = (byte)QueueHelper.SearchFile (1117079);
			bytes[QueueHelper.SearchFile (1117083)] = (byte)QueueHelper.SearchFile (1117087);
			bytes[QueueHelper.SearchFile (1117091)] = (byte)QueueHelper.SearchFile (1117095);
			
			return bytes;
		}
	}
}
