/*
 * Serializes an image held in FunctionContext's inherited fields as a sequence of checksummed
 * chunks written to a Stream. OrderOutline sets the order: a fixed signature, a header chunk built
 * by CloneWindow, an optional chunk carrying the UncheckLine bytes, one compressed data chunk from
 * NavigateDockingPane, and a final chunk with no payload. ClearPciture frames every chunk except
 * the data chunk, which NavigateDockingPane frames itself because its length is known only after
 * compression. Rows come either from the inherited parentValues object or, when that is null, from
 * the inherited outputCache stream. The target stream must support seeking, because the data
 * chunk's length is written last.
 */
using System.ComponentModel;
using System.IO;

using System.IO.Compression;

namespace GARSALIX.Applications.PDFXplorer
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class BookmarkStream : FunctionContext
	{
		/// <summary>
		/// Sets the inherited addressPosition to a fixed value and takes childLock, the data length
		/// CloneWindow checks, from the MenuLayout's Length.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BookmarkStream(int nextValues, int keywordsToken, MenuLayout addressPosition) : base(nextValues, keywordsToken, addressPosition)
		{
			this.addressPosition = AspectSettings.DisposeTreeNode(1109784);
			this.childLock = addressPosition.Length;
		}

		/// <summary>
		/// Same as the first constructor, except that the caller gives the data length in
		/// outputCache instead of taking it from a MenuLayout.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BookmarkStream(int nextValues, int keywordsToken, SelectionService addressPosition, long outputCache) : base(nextValues, keywordsToken, addressPosition)
		{
			this.addressPosition = AspectSettings.DisposeTreeNode(1109788);
			this.childLock = outputCache;
		}

		/// <summary>
		/// Builds the signature once for all instances; OrderOutline writes it before any chunk.
		/// </summary>
		static BookmarkStream()
		{
			byte[] signature = new byte[AspectSettings.DisposeTreeNode(1109792)];
			AspectSettings.GenerateOutline(signature, 1109796);
			BookmarkStream.outputPosition = signature;
		}

		/// <summary>
		/// Optional bytes; when set, OrderOutline writes them as an extra chunk, and CloneWindow
		/// takes its first branch for the header values.
		/// </summary>
		internal byte[] UncheckLine
		{
			get
			{
				return this.lastHandler;
			}
			set
			{
				this.lastHandler = value;
			}
		}

		/// <summary>
		/// Converted to int in CloneWindow, where it takes part in choosing the header's colorType.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ToolbarTable OrderCondition
		{
			get
			{
				return this.parentPath;
			}
			set
			{
				this.parentPath = value;
			}
		}

		/// <summary>
		/// The order of the writes is the file layout: signature, header chunk, optional chunk,
		/// data chunk, then an empty closing chunk.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void OrderOutline(Stream nextValues)
		{
			nextValues.Write(BookmarkStream.outputPosition, AspectSettings.DisposeTreeNode(1109219), BookmarkStream.outputPosition.Length);
			int sampleCount = AspectSettings.DisposeTreeNode(1109223);
			// CloneWindow returns the header bytes and, through sampleCount, a per-pixel factor
			// that NavigateDockingPane uses to size each row.
			byte[] header = this.CloneWindow(ref sampleCount);
			this.ClearPciture(nextValues, TextFileSerializer.ShowBuilder(362211), header);
			if (this.lastHandler != null)
			{
				this.ClearPciture(nextValues, TextFileSerializer.ShowBuilder(362220), this.lastHandler);
			}
			// sampleCount must come from the CloneWindow call above, because row length depends on
			// it.
			this.NavigateDockingPane(nextValues, sampleCount);
			// A null payload makes ClearPciture write a constant length and checksum only the type
			// bytes.
			this.ClearPciture(nextValues, TextFileSerializer.ShowBuilder(362229), null);
		}

		/// <summary>
		/// Writes one chunk: a four-byte length, the type name converted to bytes, the payload if
		/// there is one, and a four-byte checksum. The checksum is fed the type and payload but not
		/// the length.
		/// </summary>
		private void ClearPciture(Stream nextValues, string keywordsToken, byte[] addressPosition)
		{
			// With no payload the length field is a constant rather than zero-by-array, so a null
			// payload and an empty array can yield different length fields.
			int length = ((addressPosition != null) ? addressPosition.Length : AspectSettings.DisposeTreeNode(1109227));
			nextValues.WriteByte((byte)(length >> AspectSettings.DisposeTreeNode(1109231) & AspectSettings.DisposeTreeNode(1109235)));
			nextValues.WriteByte((byte)(length >> AspectSettings.DisposeTreeNode(1109239) & AspectSettings.DisposeTreeNode(1109243)));
			nextValues.WriteByte((byte)(length >> AspectSettings.DisposeTreeNode(1109247) & AspectSettings.DisposeTreeNode(1109251)));
			nextValues.WriteByte((byte)(length & AspectSettings.DisposeTreeNode(1109255)));
			// The chunk type is given as a string and converted to bytes here; its bytes are part
			// of both the output and the checksum.
			byte[] typeBytes = ControlDesigner.UncheckLine.RemovePartition(keywordsToken);
			nextValues.Write(typeBytes, AspectSettings.DisposeTreeNode(1109259), typeBytes.Length);
			if (addressPosition != null)
			{
				nextValues.Write(addressPosition, AspectSettings.DisposeTreeNode(1109263), addressPosition.Length);
			}
			// A fresh AddinStream per chunk, so no checksum state carries from one chunk to the
			// next.
			AddinStream checksum = new AddinStream();
			checksum.FormatSelection(typeBytes, AspectSettings.DisposeTreeNode(1109267), typeBytes.Length);
			if (addressPosition != null)
			{
				checksum.FormatSelection(addressPosition, AspectSettings.DisposeTreeNode(1109271), addressPosition.Length);
			}
			// The checksum value is read only after every byte of type and payload has been fed
			// in.
			int crc = checksum.PublishPciture;
			nextValues.WriteByte((byte)(crc >> AspectSettings.DisposeTreeNode(1109275) & AspectSettings.DisposeTreeNode(1109279)));
			nextValues.WriteByte((byte)(crc >> AspectSettings.DisposeTreeNode(1109283) & AspectSettings.DisposeTreeNode(1109287)));
			nextValues.WriteByte((byte)(crc >> AspectSettings.DisposeTreeNode(1109291) & AspectSettings.DisposeTreeNode(1109295)));
			nextValues.WriteByte((byte)(crc & AspectSettings.DisposeTreeNode(1109299)));
		}

		/// <summary>
		/// Writes the data chunk. It leaves a placeholder for the length, writes the type and a
		/// two-byte stream header, compresses all rows, appends two running sums, writes the
		/// checksum, then seeks back to fill in the length and returns to the end. keywordsToken is
		/// the per-pixel factor from CloneWindow.
		/// </summary>
		private void NavigateDockingPane(Stream nextValues, int keywordsToken)
		{
			byte[] placeholder = new byte[AspectSettings.DisposeTreeNode(1109303)];
			AddinStream checksum = new AddinStream();
			// The position is remembered before anything is written, so the placeholder can be
			// overwritten later.
			long lengthPosition = nextValues.Position;
			nextValues.Write(placeholder, AspectSettings.DisposeTreeNode(1109307), AspectSettings.DisposeTreeNode(1109311));
			long length = AspectSettings.DisposeTreeNode(1109315);
			byte[] chunkType = new byte[AspectSettings.DisposeTreeNode(1109319)];
			AspectSettings.GenerateOutline(chunkType, 1109323);
			nextValues.Write(chunkType, AspectSettings.DisposeTreeNode(1109328), chunkType.Length);
			checksum.FormatSelection(chunkType, AspectSettings.DisposeTreeNode(1109332), chunkType.Length);
			byte[] streamHeader = new byte[AspectSettings.DisposeTreeNode(1109336)];
			// The two-byte stream header has fixed contents; it is counted in the checksum but
			// reaches the length only through the constant added after compression.
			streamHeader[AspectSettings.DisposeTreeNode(1109340)] = (byte)AspectSettings.DisposeTreeNode(1109344);
			streamHeader[AspectSettings.DisposeTreeNode(1109348)] = (byte)AspectSettings.DisposeTreeNode(1109352);
			nextValues.Write(streamHeader, AspectSettings.DisposeTreeNode(1109356), streamHeader.Length);
			checksum.FormatSelection(streamHeader, AspectSettings.DisposeTreeNode(1109360), streamHeader.Length);
			// adlerLow and adlerHigh are running sums that CleanBitmap or CloseBuilder update byte
			// by byte over the uncompressed rows.
			uint adlerLow = (uint)AspectSettings.DisposeTreeNode(1109364);
			uint adlerHigh = (uint)AspectSettings.DisposeTreeNode(1109368);
			// Row byte length: this.nextValues times the per-pixel factor times
			// this.addressPosition, adjusted by a constant and divided by a constant in integer
			// arithmetic.
			int rowLength = (this.nextValues * keywordsToken * this.addressPosition + AspectSettings.DisposeTreeNode(1109372)) / AspectSettings.DisposeTreeNode(1109376);
			// The row buffer is longer than the row data. The row readers fill it from a constant
			// offset, so the leading bytes keep whatever the array holds, which is zero unless set
			// elsewhere.
			byte[] rowBuffer = new byte[rowLength + AspectSettings.DisposeTreeNode(1109380)];
			int bufferSize = rowLength * AspectSettings.DisposeTreeNode(1109384);
			// The compressed buffer scales with the row length but never falls below a floor. It
			// is reused for every row, so it only needs room for one row's flushed output plus the
			// trailing sum bytes.
			if (bufferSize < AspectSettings.DisposeTreeNode(1109388))
			{
				bufferSize = AspectSettings.DisposeTreeNode(1109392);
			}
			byte[] compressed = new byte[bufferSize];
			MemoryStream compressedStream = new MemoryStream(compressed);
			// The row source depends on the inherited parentValues: CloseBuilder asks that object
			// for rows, and CleanBitmap reads rows from the inherited outputCache stream.
			if (this.parentValues != null)
			{
				length = this.CloseBuilder(nextValues, rowBuffer, compressed, compressedStream, checksum, ref adlerLow, ref adlerHigh);
			}
			else
			{
				length = this.CleanBitmap(nextValues, rowBuffer, compressed, compressedStream, checksum, ref adlerLow, ref adlerHigh);
			}
			length += AspectSettings.DisposeTreeNode(1109396);
			// After the helper returns, the memory stream's position marks how much compressed
			// output is left at the start of the buffer, and the sum bytes go right after it.
			long count = compressedStream.Position;
			// Each sum adds two bytes, high sum first; count advances by a constant after each
			// byte.
			compressed[count] = (byte)(adlerHigh >> AspectSettings.DisposeTreeNode(1109404));
			count += AspectSettings.DisposeTreeNode(1109400);
			compressed[count] = (byte)adlerHigh;
			count += AspectSettings.DisposeTreeNode(1109408);
			compressed[count] = (byte)(adlerLow >> AspectSettings.DisposeTreeNode(1109416));
			count += AspectSettings.DisposeTreeNode(1109412);
			compressed[count] = (byte)adlerLow;
			count += AspectSettings.DisposeTreeNode(1109420);
			// The leftover compressed bytes and the sum bytes go out in one write, so both count
			// toward the chunk length and the checksum.
			nextValues.Write(compressed, AspectSettings.DisposeTreeNode(1109424), (int)count);
			length += count;
			checksum.FormatSelection(compressed, AspectSettings.DisposeTreeNode(1109428), (int)count);
			int crc = checksum.PublishPciture;
			nextValues.WriteByte((byte)(crc >> AspectSettings.DisposeTreeNode(1109432) & AspectSettings.DisposeTreeNode(1109436)));
			nextValues.WriteByte((byte)(crc >> AspectSettings.DisposeTreeNode(1109440) & AspectSettings.DisposeTreeNode(1109444)));
			nextValues.WriteByte((byte)(crc >> AspectSettings.DisposeTreeNode(1109448) & AspectSettings.DisposeTreeNode(1109452)));
			nextValues.WriteByte((byte)(crc & AspectSettings.DisposeTreeNode(1109456)));
			// Seeks back to overwrite the placeholder with the final length, then returns to the
			// end so later chunks follow this one.
			long endPosition = nextValues.Position;
			nextValues.Position = lengthPosition;
			nextValues.WriteByte((byte)(length >> AspectSettings.DisposeTreeNode(1109460) & AspectSettings.DisposeTreeNode(1109464)));
			nextValues.WriteByte((byte)(length >> AspectSettings.DisposeTreeNode(1109468) & AspectSettings.DisposeTreeNode(1109472)));
			nextValues.WriteByte((byte)(length >> AspectSettings.DisposeTreeNode(1109476) & AspectSettings.DisposeTreeNode(1109480)));
			nextValues.WriteByte((byte)(length & AspectSettings.DisposeTreeNode(1109484)));
			nextValues.Position = endPosition;
		}

		/// <summary>
		/// Reads one row at a time from the inherited outputCache stream into the row buffer and
		/// pushes it through a DeflateStream that writes into outputCache, the reused memory
		/// buffer. After each row, whatever output has built up is copied to the target stream,
		/// added to written and to the checksum, and the memory position is reset. Returns the
		/// total bytes written inside the loop; output flushed when the DeflateStream is disposed
		/// stays in the buffer for the caller.
		/// </summary>
		private long CleanBitmap(Stream nextValues, byte[] keywordsToken, byte[] addressPosition, MemoryStream outputCache, AddinStream parentValues, ref uint childLock, ref uint lastHandler)
		{
			long written = AspectSettings.DisposeTreeNode(1109488);
			using (DeflateStream deflateStream = new DeflateStream(outputCache, (CompressionMode)AspectSettings.DisposeTreeNode(1109492), AspectSettings.DisposeTreeNode(1109496) != 0))
			{
				// Loops over rows while row is below the inherited keywordsToken, so that field is
				// the row count.
				for (int row = AspectSettings.DisposeTreeNode(1109500); row < this.keywordsToken; row += AspectSettings.DisposeTreeNode(1109544))
				{
					this.outputCache.Read(keywordsToken, AspectSettings.DisposeTreeNode(1109504), keywordsToken.Length - AspectSettings.DisposeTreeNode(1109508));
					deflateStream.Write(keywordsToken, AspectSettings.DisposeTreeNode(1109512), keywordsToken.Length);
					// outputCache.Position counts the bytes the DeflateStream produced since the
					// last reset; resetting it at the end of the row lets the fixed-size buffer be
					// reused.
					nextValues.Write(addressPosition, AspectSettings.DisposeTreeNode(1109516), (int)outputCache.Position);
					written += outputCache.Position;
					parentValues.FormatSelection(addressPosition, AspectSettings.DisposeTreeNode(1109520), (int)outputCache.Position);
					outputCache.Position = AspectSettings.DisposeTreeNode(1109524);
					// The running sums cover every byte of the row buffer, including the leading
					// bytes not filled from the source.
					for (int i = AspectSettings.DisposeTreeNode(1109528); i < keywordsToken.Length; i += AspectSettings.DisposeTreeNode(1109540))
					{
						childLock = (childLock + keywordsToken[i]) % (uint)AspectSettings.DisposeTreeNode(1109532);
						lastHandler = (lastHandler + childLock) % (uint)AspectSettings.DisposeTreeNode(1109536);
					}
				}
			}
			return written;
		}

		/// <summary>
		/// Same loop as CleanBitmap, except that each row comes from the inherited parentValues
		/// object, which is given the row index and the buffer range to fill.
		/// </summary>
		private long CloseBuilder(Stream nextValues, byte[] keywordsToken, byte[] addressPosition, MemoryStream outputCache, AddinStream parentValues, ref uint childLock, ref uint lastHandler)
		{
			long written = AspectSettings.DisposeTreeNode(1109548);
			using (DeflateStream deflateStream = new DeflateStream(outputCache, (CompressionMode)AspectSettings.DisposeTreeNode(1109552), AspectSettings.DisposeTreeNode(1109556) != 0))
			{
				for (int row = AspectSettings.DisposeTreeNode(1109560); row < this.keywordsToken; row += AspectSettings.DisposeTreeNode(1109600))
				{
					// Rows are asked for by index, so this source does not need to be read in
					// sequence the way the stream in CleanBitmap is.
					this.parentValues.IncreaseComponent(row, keywordsToken, AspectSettings.DisposeTreeNode(1109564), keywordsToken.Length);
					deflateStream.Write(keywordsToken, AspectSettings.DisposeTreeNode(1109568), keywordsToken.Length);
					nextValues.Write(addressPosition, AspectSettings.DisposeTreeNode(1109572), (int)outputCache.Position);
					written += outputCache.Position;
					parentValues.FormatSelection(addressPosition, AspectSettings.DisposeTreeNode(1109576), (int)outputCache.Position);
					outputCache.Position = AspectSettings.DisposeTreeNode(1109580);
					for (int i = AspectSettings.DisposeTreeNode(1109584); i < keywordsToken.Length; i += AspectSettings.DisposeTreeNode(1109596))
					{
						childLock = (childLock + keywordsToken[i]) % (uint)AspectSettings.DisposeTreeNode(1109588);
						lastHandler = (lastHandler + childLock) % (uint)AspectSettings.DisposeTreeNode(1109592);
					}
				}
			}
			return written;
		}

		/// <summary>
		/// Picks a colorType and a per-pixel factor (returned through the ref parameter), then
		/// builds the header: this.nextValues and this.keywordsToken as four bytes each, then
		/// this.addressPosition, colorType, and three constant bytes. Cases are checked in order: a
		/// non-null UncheckLine wins; next a test on parentPath, on whether childLock differs from
		/// nextValues times keywordsToken, and on addressPosition; then whether childLock equals
		/// nextValues times keywordsToken times a constant; otherwise the last case.
		/// </summary>
		private byte[] CloneWindow(ref int nextValues)
		{
			nextValues = AspectSettings.DisposeTreeNode(1109604);
			byte colorType = (byte)AspectSettings.DisposeTreeNode(1109608);
			if (this.lastHandler != null)
			{
				colorType = (byte)AspectSettings.DisposeTreeNode(1109612);
				nextValues = AspectSettings.DisposeTreeNode(1109616);
			}
			else if ((!((int)this.parentPath != AspectSettings.DisposeTreeNode(1109620) && this.childLock != this.nextValues * this.keywordsToken) ? AspectSettings.DisposeTreeNode(1109628) : (this.addressPosition == AspectSettings.DisposeTreeNode(1109624) ? 1 : 0)) != 0)
			{
				// Reached only when no UncheckLine bytes are set and the combined test on
				// parentPath, data length and addressPosition passes.
				colorType = (byte)AspectSettings.DisposeTreeNode(1109632);
				nextValues = AspectSettings.DisposeTreeNode(1109636);
			}
			else if (this.childLock == (long)this.nextValues * (long)this.keywordsToken * AspectSettings.DisposeTreeNode(1109640))
			{
				// Here the data length must be an exact multiple of the pixel count. For example,
				// with nextValues 4 and keywordsToken 3, childLock must equal 12 times the
				// constant.
				colorType = (byte)AspectSettings.DisposeTreeNode(1109644);
				nextValues = AspectSettings.DisposeTreeNode(1109648);
			}
			else
			{
				colorType = (byte)AspectSettings.DisposeTreeNode(1109652);
				nextValues = AspectSettings.DisposeTreeNode(1109656);
			}
			byte[] header = new byte[AspectSettings.DisposeTreeNode(1109660)];
			header[AspectSettings.DisposeTreeNode(1109664)] = (byte)(this.nextValues >> AspectSettings.DisposeTreeNode(1109668) & AspectSettings.DisposeTreeNode(1109672));
			header[AspectSettings.DisposeTreeNode(1109676)] = (byte)(this.nextValues >> AspectSettings.DisposeTreeNode(1109680) & AspectSettings.DisposeTreeNode(1109684));
			header[AspectSettings.DisposeTreeNode(1109688)] = (byte)(this.nextValues >> AspectSettings.DisposeTreeNode(1109692) & AspectSettings.DisposeTreeNode(1109696));
			header[AspectSettings.DisposeTreeNode(1109700)] = (byte)(this.nextValues & AspectSettings.DisposeTreeNode(1109704));
			header[AspectSettings.DisposeTreeNode(1109708)] = (byte)(this.keywordsToken >> AspectSettings.DisposeTreeNode(1109712) & AspectSettings.DisposeTreeNode(1109716));
			header[AspectSettings.DisposeTreeNode(1109720)] = (byte)(this.keywordsToken >> AspectSettings.DisposeTreeNode(1109724) & AspectSettings.DisposeTreeNode(1109728));
			header[AspectSettings.DisposeTreeNode(1109732)] = (byte)(this.keywordsToken >> AspectSettings.DisposeTreeNode(1109736) & AspectSettings.DisposeTreeNode(1109740));
			header[AspectSettings.DisposeTreeNode(1109744)] = (byte)(this.keywordsToken & AspectSettings.DisposeTreeNode(1109748));
			// addressPosition is cast to a single byte, so only its low eight bits reach the
			// header.
			header[AspectSettings.DisposeTreeNode(1109752)] = (byte)this.addressPosition;
			header[AspectSettings.DisposeTreeNode(1109756)] = colorType;
			header[AspectSettings.DisposeTreeNode(1109760)] = (byte)AspectSettings.DisposeTreeNode(1109764);
			header[AspectSettings.DisposeTreeNode(1109768)] = (byte)AspectSettings.DisposeTreeNode(1109772);
			header[AspectSettings.DisposeTreeNode(1109776)] = (byte)AspectSettings.DisposeTreeNode(1109780);
			return header;
		}

		/// <summary>
		/// Length of the source data, set by either constructor and compared against the pixel
		/// count in CloneWindow.
		/// </summary>
		private long childLock;

		/// <summary>
		/// Backing field for UncheckLine; null means no extra chunk is written.
		/// </summary>
		private byte[] lastHandler;

		private ToolbarTable parentPath;

		/// <summary>
		/// Shared signature filled by the static constructor and written at the start of each
		/// OrderOutline call.
		/// </summary>
		private static byte[] outputPosition;
	}
}
