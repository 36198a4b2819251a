/*
 * Decodes fax-style bilevel image strips into packed rows of bits. It handles one-dimensional
 * white and black run codes, and two-dimensional coding that describes each line against the one
 * before it. DisposeOptions walks every row and loads the strip that holds it, resetting the run
 * arrays and the bit reader through AllocateRuns and UnregisterLine. It then calls ReplaceGroup,
 * which picks a decoder from encoding. The decoders read codes through FillBits, PeekBits and
 * SkipBits, turn them into run lengths in the shared runs array through AddRun and CompleteLine,
 * and render each line with WriteRuns. Two-dimensional decoders keep the current and previous line
 * in separate regions of runs and swap their start indexes after each row.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System.Collections.Generic;

	/// <summary>
	/// Every method reads and changes the same set of fields: strip data and read cursor, bit
	/// buffer, run arrays, and the position within the current line.
	/// </summary>
	internal class SymbolScope
	{
		/// <summary>
		/// Line width in pixels. Decoders stop or pad each line at this position, and WriteRuns
		/// clamps runs against it.
		/// </summary>
		private int columns;
		private int rows;
		/// <summary>
		/// Rows held by each entry of strips. When it is zero, DisposeOptions uses a single strip
		/// index for every row instead of dividing.
		/// </summary>
		private int rowsPerStrip;
		private List<byte[]> strips;
		/// <summary>
		/// Compared in UnregisterLine to choose which byte order table translates input bytes
		/// before they enter the bit buffer.
		/// </summary>
		private int fillOrder;
		/// <summary>
		/// Byte length of one output row. The decoders advance offset and reduce length by this
		/// much for each decoded line.
		/// </summary>
		private int bytesPerRow;
		private byte[] byteOrderTable;
		/// <summary>
		/// When set, DecodeModifiedHuffman discards part of the buffered bits after each row.
		/// ReplaceGroup overwrites it on every Modified Huffman call, so the constructor's value
		/// only lasts until the first one.
		/// </summary>
		private bool byteAligned;
		private const int DecoderVersion = 1;
		private const byte CodeNone = 0;
		private const byte CodePass = 1;
		private const byte CodeHorizontal = 2;
		private const byte CodeVertical = 3;
		private const byte CodeVerticalRight = 4;
		private const byte CodeVerticalLeft = 5;
		private const byte CodeExtension = 6;
		private const byte CodeEndOfLine = 7;
		private const byte CodeTerminatingRun = 8;
		private const byte CodeMakeUpRun = 9;
		private const byte CodeExtendedMakeUpRun = 10;
		private const byte CodeEndOfLineOneDimensional = 11;
		private const byte CodeFillBits = 12;
		/// <summary>
		/// New bytes are ORed in above the bitCount bits already held, and SkipBits shifts consumed
		/// bits out at the low end, so the oldest unread bits always sit lowest.
		/// </summary>
		private int bitBuffer;
		private int bitCount;
		/// <summary>
		/// Written when a line marker or end code is met. ReadEndOfLine uses it to decide whether
		/// to scan for a marker first, and DecodeGroup4 tests it after every line.
		/// </summary>
		private int endOfLineState;
		/// <summary>
		/// Alternating run lengths for decoded lines. The current line is written from
		/// currentStart; in two-dimensional modes the previous line is kept from referenceStart and
		/// read as the reference.
		/// </summary>
		private int[] runs;
		private int referenceStart;
		private int currentStart;
		/// <summary>
		/// Pixel column reached on the current line. It already includes any length still waiting
		/// in pendingRun.
		/// </summary>
		private int position;
		/// <summary>
		/// Length gathered from make-up codes or pass steps that is not yet stored. AddRun adds it
		/// to the next stored run and clears it.
		/// </summary>
		private int pendingRun;
		private int lineStart;
		/// <summary>
		/// Next free slot in runs for the current line. WriteRuns uses it as the end of the line's
		/// runs.
		/// </summary>
		private int runIndex;
		/// <summary>
		/// Read cursor into the reference line's runs, moved by FindReferenceChange and the
		/// two-dimensional mode cases.
		/// </summary>
		private int referenceIndex;
		private byte[] rowBuffer;
		/// <summary>
		/// Counts rows decoded since the last UnregisterLine call.
		/// </summary>
		private int decodedRows;
		/// <summary>
		/// Cast to int, it selects the decoder in ReplaceGroup and tells AllocateRuns whether to
		/// reserve room for a reference line.
		/// </summary>
		private ContextList encoding;
		/// <summary>
		/// Read cursor into data, the bytes of the strip that DisposeOptions loaded last.
		/// IsDataExhausted compares it with dataLength.
		/// </summary>
		private int dataIndex;
		private int dataLength;
		private byte[] data;
		/// <summary>
		/// Code tables read by CodeEntry.Lookup, indexed by the peeked bits times an entry stride.
		/// Each entry gives a code kind, the code's real bit length and a value.
		/// </summary>
		private static readonly int[] modeCodes;
		private static readonly int[] whiteRunCodes;
		private static readonly int[] blackRunCodes;
		/// <summary>
		/// Indexed by run length when a run fits inside the current byte. WriteRuns shifts the
		/// entry right by the bit offset to line it up with the run.
		/// </summary>
		private static readonly byte[] leadingBitMasks;
		/// <summary>
		/// Translation tables with an entry for each input byte value. UnregisterLine selects one
		/// by fillOrder.
		/// </summary>
		private static readonly byte[] normalByteOrder;
		private static readonly byte[] reversedByteOrder;
		/// <summary>
		/// Only stores geometry and input. runs, data and the bit reader stay unset until
		/// AllocateRuns and UnregisterLine run, which DisposeOptions does on entering each strip.
		/// </summary>
		internal SymbolScope(ContextList encoding, int columns, int rows, int rowsPerStrip, List<byte[]> strips, int fillOrder)
		{
			this.encoding = encoding;
			this.columns = columns;
			this.rows = rows;
			this.rowsPerStrip = rowsPerStrip;
			this.strips = strips;
			this.fillOrder = fillOrder;
			byteAligned = FileStream.ProcessOutline(1104145) != 0;
			// Derived from columns with values from FileStream.ProcessOutline. It sizes the row
			// buffer in DisposeOptions and the per-row step of every decoder.
			bytesPerRow = (columns + FileStream.ProcessOutline(1104149)) / FileStream.ProcessOutline(1104153);
		}
		/// <summary>
		/// Builds the six lookup tables once, each sized and filled through FileStream. Lookup and
		/// WriteRuns index into them on every code and run.
		/// </summary>
		static SymbolScope()
		{
			int[] modeTable = new int[FileStream.ProcessOutline(1104157)];
			FileStream.GenerateLine(modeTable, 1104161);
			modeCodes = modeTable;
			int[] whiteTable = new int[FileStream.ProcessOutline(1105699)];
			FileStream.GenerateLine(whiteTable, 1105703);
			whiteRunCodes = whiteTable;
			int[] blackTable = new int[FileStream.ProcessOutline(1154859)];
			FileStream.GenerateLine(blackTable, 1154863);
			blackRunCodes = blackTable;
			byte[] maskTable = new byte[FileStream.ProcessOutline(1253171)];
			FileStream.GenerateLine(maskTable, 1253175);
			leadingBitMasks = maskTable;
			byte[] normalTable = new byte[FileStream.ProcessOutline(1253185)];
			FileStream.GenerateLine(normalTable, 1253189);
			normalByteOrder = normalTable;
			byte[] reversedTable = new byte[FileStream.ProcessOutline(1253447)];
			FileStream.GenerateLine(reversedTable, 1253451);
			reversedByteOrder = reversedTable;
		}
		/// <summary>
		/// Decodes every row of the image into one DiskContext. The bit reader and run arrays are
		/// reset only when the row loop enters a new strip, so two-dimensional rows within a strip
		/// keep referring to the row before them.
		/// </summary>
		internal DiskContext DisposeOptions()
		{
			DiskContext output = new DiskContext();
			byte[] row = new byte[bytesPerRow];
			// Records the strip that is currently loaded, so the setup below runs once per strip
			// rather than once per row.
			int lastStrip = FileStream.ProcessOutline(1102817);
			for (int rowIndex = FileStream.ProcessOutline(1102821); rowIndex < rows; rowIndex += FileStream.ProcessOutline(1102853))
			{
				// The strip is the integer quotient of the row index by rowsPerStrip; for example
				// rowsPerStrip 8 and rowIndex 17 give strip 2. The zero test keeps the division
				// from throwing.
				int strip = rowsPerStrip != 0 ? rowIndex / rowsPerStrip : FileStream.ProcessOutline(1102825);
				if ((strip == lastStrip ? 1 : 0) == FileStream.ProcessOutline(1102829))
				{
					data = strips[strip];
					dataIndex = FileStream.ProcessOutline(1102833);
					dataLength = data.Length;
					// AllocateRuns must come before UnregisterLine, because UnregisterLine seeds
					// the reference line inside the freshly created runs array.
					AllocateRuns();
					UnregisterLine((short)FileStream.ProcessOutline(1102837));
					lastStrip = strip;
				}
				// Passing bytesPerRow as length makes each decoder's length loop cover exactly one
				// row. The return value is not checked, and the same row array is reused for every
				// row, so bits that WriteRuns does not touch keep their earlier content.
				ReplaceGroup(row, FileStream.ProcessOutline(1102841), bytesPerRow, (short)FileStream.ProcessOutline(1102845));
				output.Write(row, FileStream.ProcessOutline(1102849), bytesPerRow);
			}
			return output;
		}
		/// <summary>
		/// Rebuilds the run arrays through AllocateRuns and returns its result. The bit reader is
		/// left as it is.
		/// </summary>
		internal bool RemoveReference()
		{
			return AllocateRuns();
		}
		/// <summary>
		/// Clears the bit reader and line-marker state and picks the byte order table. This must
		/// follow AllocateRuns, since it writes into runs.
		/// </summary>
		internal bool UnregisterLine(short flags)
		{
			bitCount = FileStream.ProcessOutline(1102857);
			bitBuffer = FileStream.ProcessOutline(1102861);
			endOfLineState = FileStream.ProcessOutline(1102865);
			if (fillOrder != FileStream.ProcessOutline(1102869))
			{
				byteOrderTable = reversedByteOrder;
			}
			else
			{
				byteOrderTable = normalByteOrder;
			}
			// Seeds the reference line with a first run spanning the full width, followed by one
			// more entry. This gives the first two-dimensional row of a strip a complete line to
			// refer to.
			if ((referenceStart < FileStream.ProcessOutline(1102873) ? 1 : 0) == FileStream.ProcessOutline(1102877))
			{
				runs[referenceStart] = columns;
				runs[referenceStart + FileStream.ProcessOutline(1102881)] = FileStream.ProcessOutline(1102885);
			}
			decodedRows = FileStream.ProcessOutline(1102889);
			return FileStream.ProcessOutline(1102893) != 0;
		}
		/// <summary>
		/// Dispatches on encoding to the decoder for the coding scheme. Each decoder fills length
		/// bytes of buffer from offset, one line of bytesPerRow at a time.
		/// </summary>
		internal bool ReplaceGroup(byte[] buffer, int offset, int length, short flags)
		{
			switch ((int)encoding - FileStream.ProcessOutline(1102897))
			{
			case 0:
				// Modified Huffman always resets byteAligned here before decoding, whatever the
				// constructor chose.
				byteAligned = FileStream.ProcessOutline(1102901) != 0;
				return DecodeModifiedHuffman(buffer, offset, length);
			case 1:
				return DecodeGroup3TwoDimensional(buffer, offset, length);
			case 2:
				return DecodeGroup4(buffer, offset, length);
			default:
				return FileStream.ProcessOutline(1102905) != 0;
			}
		}
		/// <summary>
		/// Forwards to ReplaceGroup unchanged.
		/// </summary>
		internal bool ReducePath(byte[] buffer, int offset, int length, short flags)
		{
			return ReplaceGroup(buffer, offset, length, flags);
		}
		/// <summary>
		/// Forwards to ReplaceGroup unchanged.
		/// </summary>
		internal bool UpdateTextFile(byte[] buffer, int offset, int length, short flags)
		{
			return ReplaceGroup(buffer, offset, length, flags);
		}
		/// <summary>
		/// Moves along the reference line, adding each pair of run lengths to referencePosition.
		/// The mode cases then measure from a reference change relative to the current position.
		/// </summary>
		private void FindReferenceChange(ref int referencePosition)
		{
			if ((runIndex == lineStart ? 1 : 0) == FileStream.ProcessOutline(1102909))
			{
				// When referencePosition has not passed position and is still below columns, the
				// loop takes another pair of runs; when it has passed position, the looked-up
				// value decides.
				while ((byte)(referencePosition > position ? FileStream.ProcessOutline(1102921) : referencePosition < columns ? 1 : 0) != 0)
				{
					referencePosition = referencePosition + (runs[referenceIndex] + runs[referenceIndex + FileStream.ProcessOutline(1102913)]);
					referenceIndex += FileStream.ProcessOutline(1102917);
				}
			}
		}
		/// <summary>
		/// Exchanges two indexes. The decoders use it to swap currentStart and referenceStart, so
		/// the line just decoded becomes the reference for the next one. For example, starts 0 and
		/// 500 become 500 and 0.
		/// </summary>
		private static void Swap(ref int first, ref int second)
		{
			int temp = first;
			first = second;
			second = temp;
		}
		/// <summary>
		/// Tests whether a byte index falls on the alignment boundary that WriteRuns waits for
		/// before its bulk fill.
		/// </summary>
		private static bool IsBlockStart(int index)
		{
			return index % FileStream.ProcessOutline(1102925) == FileStream.ProcessOutline(1102929);
		}
		private static bool IsBlockEnd(int index)
		{
			return index % FileStream.ProcessOutline(1102933) == FileStream.ProcessOutline(1102937);
		}
		/// <summary>
		/// Writes value into count bytes starting at index, working from the last byte back, then
		/// moves index past them. The guard on count decides whether anything is written at all.
		/// </summary>
		private static void FillBytes(int count, byte[] buffer, ref int index, byte value)
		{
			if ((byte)(count > FileStream.ProcessOutline(1102941) ? FileStream.ProcessOutline(1102949) : count > FileStream.ProcessOutline(1102945) ? 1 : 0) != 0)
			{
				for (int remaining = count; remaining > FileStream.ProcessOutline(1102961); remaining -= FileStream.ProcessOutline(1102957))
				{
					buffer[index + remaining - FileStream.ProcessOutline(1102953)] = value;
				}
				index = index + count;
			}
		}
		/// <summary>
		/// Renders a line's runs into packed bits at offset. In each pass the first run clears its
		/// bits with AND and the paired run sets its bits with OR, so runs alternate between the
		/// two bit values. Clamped lengths are written back into runList, which matters because
		/// that array later serves as the reference line.
		/// </summary>
		private static void WriteRuns(byte[] buffer, int offset, int[] runList, int start, int end, int width)
		{
			// Depending on the count of runs between start and end, one extra entry is stored and
			// end is extended, so the last run read in a pass has an entry to pair with.
			if ((uint)(end - start & FileStream.ProcessOutline(1102965)) > (uint)FileStream.ProcessOutline(1102969))
			{
				runList[end] = FileStream.ProcessOutline(1102973);
				end += FileStream.ProcessOutline(1102977);
			}
			int bitPosition = FileStream.ProcessOutline(1102981);
			for (; start < end; start += FileStream.ProcessOutline(1103229))
			{
				int run = runList[start];
				// Compared as unsigned, a negative run counts as larger than width. For example,
				// width 100, bitPosition 10 and run -5 give an unsigned sum of 5, which passes,
				// but the run itself fails and the entry is rewritten to 90.
				if ((byte)((uint)(bitPosition + run) > (uint)width ? FileStream.ProcessOutline(1102985) : (uint)run > (uint)width ? 1 : 0) != 0)
				{
					runList[start] = width - bitPosition;
					run = runList[start];
				}
				if ((uint)run > (uint)FileStream.ProcessOutline(1102989))
				{
					// Splits bitPosition into the byte holding it and the bit offset inside that
					// byte.
					int byteIndex = offset + (bitPosition >> FileStream.ProcessOutline(1102993));
					int bitOffset = bitPosition & FileStream.ProcessOutline(1102997);
					// Taken when the run reaches past the current byte. The partial leading byte,
					// then whole bytes, then a partial trailing byte are handled in turn.
					if (run > FileStream.ProcessOutline(1103001) - bitOffset)
					{
						if ((uint)bitOffset > (uint)FileStream.ProcessOutline(1103005))
						{
							// Clears the rest of the partly used byte and deducts those bits from
							// run before the whole-byte fill.
							buffer[byteIndex] &= (byte)(FileStream.ProcessOutline(1103009) << (FileStream.ProcessOutline(1103013) - bitOffset & FileStream.ProcessOutline(1103017)));
							byteIndex += FileStream.ProcessOutline(1103021);
							run -= FileStream.ProcessOutline(1103025) - bitOffset;
						}
						int byteCount = run >> FileStream.ProcessOutline(1103029);
						if ((uint)byteCount > (uint)FileStream.ProcessOutline(1103033))
						{
							// For long runs, single bytes are written until IsBlockStart holds. A
							// block-multiple span is then filled in one loop, and FillBytes
							// handles what is left.
							if (byteCount / FileStream.ProcessOutline(1103037) > FileStream.ProcessOutline(1103041))
							{
								for (; (byte)(byteCount == 0 ? FileStream.ProcessOutline(1103061) : (IsBlockStart(byteIndex) ? 1 : 0) == FileStream.ProcessOutline(1103057) ? 1 : 0) != 0; byteCount -= FileStream.ProcessOutline(1103053))
								{
									buffer[byteIndex] = (byte)FileStream.ProcessOutline(1103045);
									byteIndex += FileStream.ProcessOutline(1103049);
								}
								int blockBytes = byteCount - byteCount % FileStream.ProcessOutline(1103065);
								byteCount -= blockBytes;
								for (int blockEnd = blockBytes + byteIndex; byteIndex < blockEnd; byteIndex += FileStream.ProcessOutline(1103073))
								{
									buffer[byteIndex] = (byte)FileStream.ProcessOutline(1103069);
								}
							}
							FillBytes(byteCount, buffer, ref byteIndex, (byte)FileStream.ProcessOutline(1103077));
							// What remains after masking is the bit count for the trailing partial
							// byte.
							run &= FileStream.ProcessOutline(1103081);
						}
						if ((uint)run > (uint)FileStream.ProcessOutline(1103085))
						{
							buffer[byteIndex] &= (byte)(FileStream.ProcessOutline(1103089) >> (run & FileStream.ProcessOutline(1103093)));
						}
					}
					else
					{
						// Run fits inside the current byte: one mask from leadingBitMasks, shifted
						// to the bit offset, clears exactly those bits.
						buffer[byteIndex] &= (byte)~(leadingBitMasks[run] >> (bitOffset & FileStream.ProcessOutline(1103097)));
					}
					// Advances by the stored, possibly clamped, length rather than the local run,
					// which may already have been reduced while filling.
					bitPosition += runList[start];
				}
				// Same steps as above for the paired run, but bits are set with OR instead of
				// cleared.
				run = runList[start + FileStream.ProcessOutline(1103101)];
				if ((byte)((uint)(bitPosition + run) > (uint)width ? FileStream.ProcessOutline(1103105) : (uint)run > (uint)width ? 1 : 0) != 0)
				{
					runList[start + FileStream.ProcessOutline(1103109)] = width - bitPosition;
					run = runList[start + FileStream.ProcessOutline(1103113)];
				}
				if ((uint)run > (uint)FileStream.ProcessOutline(1103117))
				{
					int byteIndex = offset + (bitPosition >> FileStream.ProcessOutline(1103121));
					int bitOffset = bitPosition & FileStream.ProcessOutline(1103125);
					if (run > FileStream.ProcessOutline(1103129) - bitOffset)
					{
						if ((uint)bitOffset > (uint)FileStream.ProcessOutline(1103133))
						{
							buffer[byteIndex] |= (byte)(FileStream.ProcessOutline(1103137) >> (bitOffset & FileStream.ProcessOutline(1103141)));
							byteIndex += FileStream.ProcessOutline(1103145);
							run -= FileStream.ProcessOutline(1103149) - bitOffset;
						}
						int byteCount = run >> FileStream.ProcessOutline(1103153);
						if ((uint)byteCount > (uint)FileStream.ProcessOutline(1103157))
						{
							if (byteCount / FileStream.ProcessOutline(1103161) > FileStream.ProcessOutline(1103165))
							{
								for (; (byte)(byteCount == 0 ? FileStream.ProcessOutline(1103185) : (IsBlockStart(byteIndex) ? 1 : 0) == FileStream.ProcessOutline(1103181) ? 1 : 0) != 0; byteCount -= FileStream.ProcessOutline(1103177))
								{
									buffer[byteIndex] = (byte)FileStream.ProcessOutline(1103169);
									byteIndex += FileStream.ProcessOutline(1103173);
								}
								int blockBytes = byteCount - byteCount % FileStream.ProcessOutline(1103189);
								byteCount -= blockBytes;
								for (int blockEnd = blockBytes + byteIndex; byteIndex < blockEnd; byteIndex += FileStream.ProcessOutline(1103197))
								{
									buffer[byteIndex] = (byte)FileStream.ProcessOutline(1103193);
								}
							}
							FillBytes(byteCount, buffer, ref byteIndex, (byte)FileStream.ProcessOutline(1103201));
							run &= FileStream.ProcessOutline(1103205);
						}
						if ((uint)run > (uint)FileStream.ProcessOutline(1103209))
						{
							buffer[byteIndex] |= (byte)(FileStream.ProcessOutline(1103213) >> (run & FileStream.ProcessOutline(1103217)));
						}
					}
					else
					{
						buffer[byteIndex] |= (byte)(leadingBitMasks[run] >> (bitOffset & FileStream.ProcessOutline(1103221)));
					}
					bitPosition += runList[start + FileStream.ProcessOutline(1103225)];
				}
			}
		}
		/// <summary>
		/// Reports whether dataIndex has reached dataLength, the end of the loaded strip.
		/// </summary>
		private bool IsDataExhausted()
		{
			return (dataIndex < dataLength ? 1 : 0) == FileStream.ProcessOutline(1103233);
		}
		/// <summary>
		/// Returns the low bits of bitBuffer, selected by a mask built from count, without
		/// consuming them.
		/// </summary>
		private int PeekBits(int count)
		{
			return bitBuffer & (FileStream.ProcessOutline(1103237) << (count & FileStream.ProcessOutline(1103241))) - FileStream.ProcessOutline(1103245);
		}
		/// <summary>
		/// Consumes count bits: drops them from the low end and lowers bitCount by the same amount.
		/// </summary>
		private void SkipBits(int count)
		{
			bitCount -= count;
			bitBuffer = bitBuffer >> (count & FileStream.ProcessOutline(1103249));
		}
		/// <summary>
		/// Adds at most one input byte, through byteOrderTable, when fewer than count bits are
		/// buffered. A single call therefore cannot supply more than one extra byte's worth of
		/// bits.
		/// </summary>
		private bool FillBits(int count)
		{
			if (bitCount < count)
			{
				if (IsDataExhausted())
				{
					if (bitCount == FileStream.ProcessOutline(1103253))
					{
						return FileStream.ProcessOutline(1103257) != 0;
					}
					// With input exhausted but some bits still held, bitCount is raised to count,
					// so the final codes of a strip can still be peeked and skipped.
					bitCount = count;
				}
				else
				{
					bitBuffer |= byteOrderTable[(int)data[dataIndex]] << (bitCount & FileStream.ProcessOutline(1103261));
					dataIndex += FileStream.ProcessOutline(1103265);
					bitCount += FileStream.ProcessOutline(1103269);
				}
			}
			return FileStream.ProcessOutline(1103273) != 0;
		}
		/// <summary>
		/// Like FillBits, but it can add a second byte when one is not enough, for the longer
		/// run-length codes.
		/// </summary>
		private bool FillBitsTwice(int count)
		{
			if (bitCount < count)
			{
				if (IsDataExhausted())
				{
					if (bitCount == FileStream.ProcessOutline(1103277))
					{
						return FileStream.ProcessOutline(1103281) != 0;
					}
					bitCount = count;
				}
				else
				{
					bitBuffer |= byteOrderTable[(int)data[dataIndex]] << (bitCount & FileStream.ProcessOutline(1103285));
					dataIndex += FileStream.ProcessOutline(1103289);
					bitCount += FileStream.ProcessOutline(1103293);
					if (bitCount < count)
					{
						if (IsDataExhausted())
						{
							bitCount = count;
						}
						else
						{
							bitBuffer |= byteOrderTable[(int)data[dataIndex]] << (bitCount & FileStream.ProcessOutline(1103297));
							dataIndex += FileStream.ProcessOutline(1103301);
							bitCount += FileStream.ProcessOutline(1103305);
						}
					}
				}
			}
			return FileStream.ProcessOutline(1103309) != 0;
		}
		/// <summary>
		/// Reads one mode code. bitLength bits are peeked to index modeCodes, but only the entry's
		/// own BitLength is consumed, so a shorter code leaves the extra peeked bits for the next
		/// read.
		/// </summary>
		private bool ReadModeCode(out SymbolScope.CodeEntry code, int bitLength)
		{
			if ((FillBits(bitLength) ? 1 : 0) == FileStream.ProcessOutline(1103313))
			{
				code = default(SymbolScope.CodeEntry);
				return FileStream.ProcessOutline(1103317) != 0;
			}
			code = SymbolScope.CodeEntry.Lookup(modeCodes, PeekBits(bitLength));
			SkipBits(code.BitLength);
			return FileStream.ProcessOutline(1103321) != 0;
		}
		/// <summary>
		/// Reads one run-length code from the black or white table. The same peek-wide,
		/// consume-exact rule applies as in ReadModeCode.
		/// </summary>
		private bool ReadRunCode(out SymbolScope.CodeEntry code, int bitLength, bool black)
		{
			if ((FillBitsTwice(bitLength) ? 1 : 0) == FileStream.ProcessOutline(1103325))
			{
				code = default(SymbolScope.CodeEntry);
				return FileStream.ProcessOutline(1103329) != 0;
			}
			if (black)
			{
				code = SymbolScope.CodeEntry.Lookup(blackRunCodes, PeekBits(bitLength));
			}
			else
			{
				code = SymbolScope.CodeEntry.Lookup(whiteRunCodes, PeekBits(bitLength));
			}
			SkipBits(code.BitLength);
			return FileStream.ProcessOutline(1103333) != 0;
		}
		/// <summary>
		/// Moves the bit reader past a line marker. Depending on endOfLineState, it first skips
		/// bits until the peeked pattern matches. It then skips until the peek exceeds a threshold,
		/// drops repeated matching bits, consumes the marker, and records the new state.
		/// </summary>
		private bool ReadEndOfLine()
		{
			if (endOfLineState == FileStream.ProcessOutline(1103337))
			{
				for (;;)
				{
					if ((FillBitsTwice(FileStream.ProcessOutline(1103341)) ? 1 : 0) == FileStream.ProcessOutline(1103345))
					{
						return FileStream.ProcessOutline(1103349) != 0;
					}
					if (PeekBits(FileStream.ProcessOutline(1103353)) == FileStream.ProcessOutline(1103357))
					{
						break;
					}
					SkipBits(FileStream.ProcessOutline(1103361));
				}
			}
			for (;;)
			{
				if ((FillBits(FileStream.ProcessOutline(1103365)) ? 1 : 0) == FileStream.ProcessOutline(1103369))
				{
					return FileStream.ProcessOutline(1103373) != 0;
				}
				if ((uint)PeekBits(FileStream.ProcessOutline(1103377)) > (uint)FileStream.ProcessOutline(1103381))
				{
					break;
				}
				SkipBits(FileStream.ProcessOutline(1103385));
			}
			while (PeekBits(FileStream.ProcessOutline(1103393)) == FileStream.ProcessOutline(1103397))
			{
				SkipBits(FileStream.ProcessOutline(1103389));
			}
			SkipBits(FileStream.ProcessOutline(1103401));
			endOfLineState = FileStream.ProcessOutline(1103405);
			return FileStream.ProcessOutline(1103409) != 0;
		}
		/// <summary>
		/// Sizes and allocates runs from columns. For two-dimensional encodings it doubles the size
		/// so a reference line fits beside the current one.
		/// </summary>
		private bool AllocateRuns()
		{
			bool twoDimensional = ((int)encoding == FileStream.ProcessOutline(1103413) ? FileStream.ProcessOutline(1103421) : (int)encoding == FileStream.ProcessOutline(1103417) ? 1 : 0) != 0;
			// Cleared first, so a size rejection below returns with no array left over from an
			// earlier strip.
			runs = null;
			int size = (columns + FileStream.ProcessOutline(1103425)) / FileStream.ProcessOutline(1103429) * FileStream.ProcessOutline(1103433);
			if (twoDimensional)
			{
				// Multiplied in long so an overly wide line is rejected instead of wrapping to a
				// small or negative size.
				long doubledSize = (long)size * (long)FileStream.ProcessOutline(1103437);
				if (doubledSize > FileStream.ProcessOutline(1103441))
				{
					return FileStream.ProcessOutline(1103445) != 0;
				}
				size = (int)doubledSize;
			}
			if ((byte)(size == 0 ? FileStream.ProcessOutline(1103457) : (long)size * (long)FileStream.ProcessOutline(1103449) > FileStream.ProcessOutline(1103453) ? 1 : 0) != 0)
			{
				return FileStream.ProcessOutline(1103461) != 0;
			}
			runs = new int[FileStream.ProcessOutline(1103465) * size];
			currentStart = FileStream.ProcessOutline(1103469);
			if (twoDimensional)
			{
				// The reference line gets its own region, starting size entries into the array.
				referenceStart = size;
			}
			else
			{
				referenceStart = FileStream.ProcessOutline(1103473);
			}
			if (twoDimensional)
			{
				rowBuffer = new byte[bytesPerRow + FileStream.ProcessOutline(1103481)];
			}
			else
			{
				rowBuffer = null;
			}
			return FileStream.ProcessOutline(1103485) != 0;
		}
		/// <summary>
		/// Decodes one-dimensional lines with no line markers. It writes each line's runs, starting
		/// at currentStart, into buffer until length is used up. On failure the partial line is
		/// still rendered before returning.
		/// </summary>
		private bool DecodeModifiedHuffman(byte[] buffer, int offset, int length)
		{
			int start = currentStart;
			while (length > FileStream.ProcessOutline(1103509))
			{
				position = FileStream.ProcessOutline(1103489);
				pendingRun = FileStream.ProcessOutline(1103493);
				runIndex = start;
				bool decoded = DecodeRunLengthLine(DeploymentProvider.FindCondition(360259));
				if (decoded)
				{
					WriteRuns(buffer, offset, runs, start, runIndex, columns);
					if (byteAligned)
					{
						// With byteAligned set, a number of bits derived from bitCount is skipped
						// after every row, so the next row starts at the expected boundary.
						int skip = bitCount - (bitCount & FileStream.ProcessOutline(1103497));
						SkipBits(skip);
					}
					offset += bytesPerRow;
					length -= bytesPerRow;
					decodedRows += FileStream.ProcessOutline(1103501);
				}
				else
				{
					WriteRuns(buffer, offset, runs, start, runIndex, columns);
					return FileStream.ProcessOutline(1103505) != 0;
				}
			}
			return FileStream.ProcessOutline(1103513) != 0;
		}
		/// <summary>
		/// Decodes one-dimensional lines that each begin with a line marker. If the marker cannot
		/// be read, the line is padded with CompleteLine and rendered before returning.
		/// </summary>
		private bool DecodeGroup3OneDimensional(byte[] buffer, int offset, int length)
		{
			lineStart = currentStart;
			while (length > FileStream.ProcessOutline(1103545))
			{
				position = FileStream.ProcessOutline(1103517);
				pendingRun = FileStream.ProcessOutline(1103521);
				runIndex = lineStart;
				if ((ReadEndOfLine() ? 1 : 0) == FileStream.ProcessOutline(1103525))
				{
					CompleteLine(DeploymentProvider.FindCondition(360286));
					WriteRuns(buffer, offset, runs, lineStart, runIndex, columns);
					return FileStream.ProcessOutline(1103529) != 0;
				}
				bool decoded = DecodeRunLengthLine(DeploymentProvider.FindCondition(360286));
				if ((decoded ? 1 : 0) == FileStream.ProcessOutline(1103533))
				{
					WriteRuns(buffer, offset, runs, lineStart, runIndex, columns);
					return FileStream.ProcessOutline(1103537) != 0;
				}
				WriteRuns(buffer, offset, runs, lineStart, runIndex, columns);
				offset += bytesPerRow;
				length -= bytesPerRow;
				decodedRows += FileStream.ProcessOutline(1103541);
			}
			return FileStream.ProcessOutline(1103549) != 0;
		}
		/// <summary>
		/// Decodes lines that each start with a line marker and a tag. The tag chooses whether the
		/// line is coded as plain runs or against the reference line from the previous row.
		/// </summary>
		private bool DecodeGroup3TwoDimensional(byte[] buffer, int offset, int length)
		{
			while (length > FileStream.ProcessOutline(1103625))
			{
				position = FileStream.ProcessOutline(1103553);
				pendingRun = FileStream.ProcessOutline(1103557);
				runIndex = currentStart;
				lineStart = currentStart;
				bool ok = FileStream.ProcessOutline(1103561) != 0;
				if ((ReadEndOfLine() ? 1 : 0) == FileStream.ProcessOutline(1103565))
				{
					ok = FileStream.ProcessOutline(1103569) != 0;
				}
				if ((byte)(ok ? FileStream.ProcessOutline(1103581) : (FillBits(FileStream.ProcessOutline(1103573)) ? 1 : 0) == FileStream.ProcessOutline(1103577) ? 1 : 0) != 0)
				{
					ok = FileStream.ProcessOutline(1103585) != 0;
				}
				if ((ok ? 1 : 0) == FileStream.ProcessOutline(1103589))
				{
					// The tag bits read right after the marker choose between DecodeRunLengthLine
					// and DecodeTwoDimensionalLine for this line only.
					int oneDimensional = PeekBits(FileStream.ProcessOutline(1103593));
					SkipBits(FileStream.ProcessOutline(1103597));
					// The reference walk starts at the previous line's first run; that run's
					// length is the first reference position.
					referenceIndex = referenceStart;
					int referencePosition = runs[referenceIndex];
					referenceIndex += FileStream.ProcessOutline(1103601);
					bool decoded;
					if ((uint)oneDimensional > (uint)FileStream.ProcessOutline(1103609))
					{
						decoded = DecodeRunLengthLine(DeploymentProvider.FindCondition(360311));
					}
					else
					{
						decoded = DecodeTwoDimensionalLine(DeploymentProvider.FindCondition(360311), referencePosition);
					}
					if (decoded)
					{
						WriteRuns(buffer, offset, runs, lineStart, runIndex, columns);
						// Stored after WriteRuns has used runIndex as its end. The extra entry is
						// never drawn, but it is there when this line becomes the reference.
						AddRun(FileStream.ProcessOutline(1103613));
						// The decoded line becomes the reference, and its old region is reused for
						// the next line.
						Swap(ref currentStart, ref referenceStart);
						offset += bytesPerRow;
						length -= bytesPerRow;
						decodedRows += FileStream.ProcessOutline(1103617);
						continue;
					}
				}
				else
				{
					// The marker or tag could not be read, so the partial line is padded and
					// rendered before returning.
					CompleteLine(DeploymentProvider.FindCondition(360311));
				}
				WriteRuns(buffer, offset, runs, lineStart, runIndex, columns);
				return FileStream.ProcessOutline(1103621) != 0;
			}
			return FileStream.ProcessOutline(1103629) != 0;
		}
		/// <summary>
		/// Stores pendingRun plus run as one entry and advances position by run alone, since
		/// make-up lengths were added to position when they were read. For example, a make-up of 64
		/// then a terminating 5 moves position from 0 to 69 and stores 69.
		/// </summary>
		private void AddRun(int run)
		{
			runs[runIndex] = pendingRun + run;
			runIndex += FileStream.ProcessOutline(1103633);
			position += run;
			pendingRun = FileStream.ProcessOutline(1103637);
		}
		/// <summary>
		/// Makes the current line's runs add up to columns. It flushes any pending length, trims
		/// runs that overshoot, and appends a filler run for a short line. The message argument is
		/// not read.
		/// </summary>
		private void CompleteLine(string message)
		{
			if ((uint)pendingRun > (uint)FileStream.ProcessOutline(1103641))
			{
				AddRun(FileStream.ProcessOutline(1103645));
			}
			if ((position == columns ? 1 : 0) == FileStream.ProcessOutline(1103649))
			{
				// While position is beyond columns and runs remain, the last run is removed. For
				// example, with columns 100 and runs 60 and 50, position 110 drops to 60, and the
				// filler added below is 40.
				while ((byte)(position <= columns ? FileStream.ProcessOutline(1103657) : runIndex > lineStart ? 1 : 0) != 0)
				{
					runIndex -= FileStream.ProcessOutline(1103653);
					position -= runs[runIndex];
				}
				if (position < columns)
				{
					if (position < FileStream.ProcessOutline(1103661))
					{
						position = FileStream.ProcessOutline(1103665);
					}
					// Depending on the count of runs already stored for this line, one extra run
					// is stored before the filler.
					if ((uint)(runIndex - lineStart & FileStream.ProcessOutline(1103669)) > (uint)FileStream.ProcessOutline(1103673))
					{
						AddRun(FileStream.ProcessOutline(1103677));
					}
					AddRun(columns - position);
				}
				else if (position > columns)
				{
					// A line that still passes columns with no runs left to remove becomes a
					// full-width run plus one more entry.
					AddRun(columns);
					AddRun(FileStream.ProcessOutline(1103681));
				}
			}
		}
		/// <summary>
		/// Same as CompleteLine; used on the two-dimensional paths when a code cannot be read.
		/// </summary>
		private void AbortLine(string message)
		{
			CompleteLine(message);
		}
		/// <summary>
		/// Decodes one line of alternating runs, using one code table for the first run of each
		/// pair and the other table for the second. Make-up codes add to position and pendingRun,
		/// and a terminating code stores the run through AddRun. A line marker, an unexpected kind
		/// or a failed read pads the line and returns.
		/// </summary>
		private bool DecodeRunLengthLine(string message)
		{
			SymbolScope.CodeEntry code;
			for (;;)
			{
				for (;;)
				{
					if ((ReadRunCode(out code, FileStream.ProcessOutline(1103685), FileStream.ProcessOutline(1103689) != 0) ? 1 : 0) == FileStream.ProcessOutline(1103693))
					{
						CompleteLine(message);
						return FileStream.ProcessOutline(1103697) != 0;
					}
					bool done = FileStream.ProcessOutline(1103701) != 0;
					switch (code.Kind - FileStream.ProcessOutline(1103705))
					{
					case 5:
						endOfLineState = FileStream.ProcessOutline(1103709);
						CompleteLine(message);
						return FileStream.ProcessOutline(1103713) != 0;
					case 0:
						AddRun(code.Value);
						done = FileStream.ProcessOutline(1103717) != 0;
						break;
					case 2:
					case 4:
						// Make-up lengths are not stored yet: they wait in pendingRun until the
						// terminating code. position is advanced now so the width checks see them.
						position += code.Value;
						pendingRun += code.Value;
						break;
					default:
						CompleteLine(message);
						return FileStream.ProcessOutline(1103721) != 0;
					}
					if (done)
					{
						break;
					}
				}
				// Checked after each run, so a line that reaches columns ends at once rather than
				// reading another code.
				if ((position < columns ? 1 : 0) == FileStream.ProcessOutline(1103725))
				{
					CompleteLine(message);
					return FileStream.ProcessOutline(1103729) != 0;
				}
				for (;;)
				{
					if ((ReadRunCode(out code, FileStream.ProcessOutline(1103733), FileStream.ProcessOutline(1103737) != 0) ? 1 : 0) == FileStream.ProcessOutline(1103741))
					{
						CompleteLine(message);
						return FileStream.ProcessOutline(1103745) != 0;
					}
					bool done = FileStream.ProcessOutline(1103749) != 0;
					switch (code.Kind - FileStream.ProcessOutline(1103753))
					{
					case 4:
						endOfLineState = FileStream.ProcessOutline(1103757);
						CompleteLine(message);
						return FileStream.ProcessOutline(1103761) != 0;
					case 0:
						AddRun(code.Value);
						done = FileStream.ProcessOutline(1103765) != 0;
						break;
					case 2:
					case 3:
						position += code.Value;
						pendingRun += code.Value;
						break;
					default:
						CompleteLine(message);
						return FileStream.ProcessOutline(1103769) != 0;
					}
					if (done)
					{
						break;
					}
				}
				if ((position < columns ? 1 : 0) == FileStream.ProcessOutline(1103773))
				{
					CompleteLine(message);
					return FileStream.ProcessOutline(1103777) != 0;
				}
				// When the last stored run is zero, the test on the entry before it can step
				// runIndex back, dropping entries that add no pixels.
				if ((byte)(runs[runIndex - FileStream.ProcessOutline(1103781)] != 0 ? FileStream.ProcessOutline(1103793) : runs[runIndex - FileStream.ProcessOutline(1103785)] == FileStream.ProcessOutline(1103789) ? 1 : 0) != 0)
				{
					runIndex -= FileStream.ProcessOutline(1103797);
				}
			}
		}
		/// <summary>
		/// Decodes one line against the reference line, starting from referencePosition, until the
		/// width is reached or a stop condition occurs. Each mode code either skips along the
		/// reference, places a change relative to a reference change, or reads two explicit runs.
		/// CompleteLine always runs before a normal return.
		/// </summary>
		private bool DecodeTwoDimensionalLine(string message, int referencePosition)
		{
			SymbolScope.CodeEntry code;
			bool stop = FileStream.ProcessOutline(1103801) != 0;
			while (!stop && position < columns)
			{
				if ((ReadModeCode(out code, FileStream.ProcessOutline(1103805)) ? 1 : 0) == FileStream.ProcessOutline(1103809))
				{
					AbortLine(message);
					return FileStream.ProcessOutline(1103813) != 0;
				}
				switch (code.Kind - FileStream.ProcessOutline(1103817))
				{
				// Pass step: position jumps to the reference change beyond the next one and the
				// distance is added to pendingRun, so the current run continues without being
				// stored.
				case 0:
					FindReferenceChange(ref referencePosition);
					referencePosition += runs[referenceIndex];
					referenceIndex += FileStream.ProcessOutline(1103821);
					pendingRun += referencePosition - position;
					position = referencePosition;
					referencePosition += runs[referenceIndex];
					referenceIndex += FileStream.ProcessOutline(1103825);
					break;
				// Horizontal step: two explicit runs are read. The count of runs stored so far
				// decides which code table is used first, keeping the two tables in step with the
				// alternation.
				case 1:
					if ((uint)(runIndex - lineStart & FileStream.ProcessOutline(1103829)) > (uint)FileStream.ProcessOutline(1103833))
					{
						for (;;)
						{
							if ((ReadRunCode(out code, FileStream.ProcessOutline(1103837), FileStream.ProcessOutline(1103841) != 0) ? 1 : 0) == FileStream.ProcessOutline(1103845))
							{
								AbortLine(message);
								return FileStream.ProcessOutline(1103849) != 0;
							}
							bool done = FileStream.ProcessOutline(1103853) != 0;
							byte kind = code.Kind;
							if (kind == FileStream.ProcessOutline(1103857))
							{
								AddRun(code.Value);
								done = FileStream.ProcessOutline(1103869) != 0;
							}
							else if ((uint)(kind - FileStream.ProcessOutline(1103861)) <= (uint)FileStream.ProcessOutline(1103865))
							{
								position += code.Value;
								pendingRun += code.Value;
							}
							else
							{
								stop = FileStream.ProcessOutline(1103873) != 0;
							}
							if (done | stop)
							{
								break;
							}
						}
						if (stop)
						{
							break;
						}
						for (;;)
						{
							if ((ReadRunCode(out code, FileStream.ProcessOutline(1103877), FileStream.ProcessOutline(1103881) != 0) ? 1 : 0) == FileStream.ProcessOutline(1103885))
							{
								AbortLine(message);
								return FileStream.ProcessOutline(1103889) != 0;
							}
							bool done = FileStream.ProcessOutline(1103893) != 0;
							switch (code.Kind - FileStream.ProcessOutline(1103897))
							{
							case 0:
								AddRun(code.Value);
								done = FileStream.ProcessOutline(1103901) != 0;
								break;
							case 2:
							case 4:
								position += code.Value;
								pendingRun += code.Value;
								break;
							default:
								stop = FileStream.ProcessOutline(1103905) != 0;
								break;
							}
							if (done | stop)
							{
								break;
							}
						}
						if (stop)
						{
							break;
						}
					}
					else
					{
						for (;;)
						{
							if ((ReadRunCode(out code, FileStream.ProcessOutline(1103909), FileStream.ProcessOutline(1103913) != 0) ? 1 : 0) == FileStream.ProcessOutline(1103917))
							{
								AbortLine(message);
								return FileStream.ProcessOutline(1103921) != 0;
							}
							bool done = FileStream.ProcessOutline(1103925) != 0;
							switch (code.Kind - FileStream.ProcessOutline(1103929))
							{
							case 0:
								AddRun(code.Value);
								done = FileStream.ProcessOutline(1103933) != 0;
								break;
							case 2:
							case 4:
								position += code.Value;
								pendingRun += code.Value;
								break;
							default:
								stop = FileStream.ProcessOutline(1103937) != 0;
								break;
							}
							if (done | stop)
							{
								break;
							}
						}
						if (stop)
						{
							break;
						}
						for (;;)
						{
							if ((ReadRunCode(out code, FileStream.ProcessOutline(1103941), FileStream.ProcessOutline(1103945) != 0) ? 1 : 0) == FileStream.ProcessOutline(1103949))
							{
								AbortLine(message);
								return FileStream.ProcessOutline(1103953) != 0;
							}
							bool done = FileStream.ProcessOutline(1103957) != 0;
							byte kind = code.Kind;
							if (kind == FileStream.ProcessOutline(1103961))
							{
								AddRun(code.Value);
								done = FileStream.ProcessOutline(1103973) != 0;
							}
							else if ((uint)(kind - FileStream.ProcessOutline(1103965)) <= (uint)FileStream.ProcessOutline(1103969))
							{
								position += code.Value;
								pendingRun += code.Value;
							}
							else
							{
								stop = FileStream.ProcessOutline(1103977) != 0;
							}
							if (done | stop)
							{
								break;
							}
						}
					}
					if (stop)
					{
						break;
					}
					FindReferenceChange(ref referencePosition);
					break;
				// The new change lands exactly on the reference change, so the stored run is the
				// distance from position to it.
				case 2:
					FindReferenceChange(ref referencePosition);
					AddRun(referencePosition - position);
					referencePosition += runs[referenceIndex];
					referenceIndex += FileStream.ProcessOutline(1103981);
					break;
				// Change lies code.Value pixels right of the reference change. For example,
				// position 20, reference 30 and value 2 store a run of 12.
				case 3:
					FindReferenceChange(ref referencePosition);
					AddRun(referencePosition - position + code.Value);
					referencePosition += runs[referenceIndex];
					referenceIndex += FileStream.ProcessOutline(1103985);
					break;
				// Change lies code.Value pixels left of the reference change; position 20,
				// reference 30 and value 2 store 8. The reference cursor then steps back one run,
				// since the new position may sit before the last reference change.
				case 4:
					FindReferenceChange(ref referencePosition);
					AddRun(referencePosition - position - code.Value);
					referenceIndex -= FileStream.ProcessOutline(1103989);
					referencePosition -= runs[referenceIndex];
					break;
				// Stores the rest of the width as one run and stops decoding this line.
				case 5:
					runs[runIndex] = columns - position;
					runIndex += FileStream.ProcessOutline(1103993);
					stop = FileStream.ProcessOutline(1103997) != 0;
					break;
				// Same as the previous case, but it also consumes the marker bits and records
				// endOfLineState, which DecodeGroup4 checks.
				case 11:
					runs[runIndex] = columns - position;
					runIndex += FileStream.ProcessOutline(1104001);
					if ((FillBits(FileStream.ProcessOutline(1104005)) ? 1 : 0) == FileStream.ProcessOutline(1104009))
					{
						AbortLine(message);
						return FileStream.ProcessOutline(1104013) != 0;
					}
					SkipBits(FileStream.ProcessOutline(1104025));
					endOfLineState = FileStream.ProcessOutline(1104029);
					stop = FileStream.ProcessOutline(1104033) != 0;
					break;
				default:
					stop = FileStream.ProcessOutline(1104037) != 0;
					break;
				}
			}
			// Handles a length still pending after the loop. When the line is short, the next bits
			// are peeked to decide whether to stop or to consume them, before one more run is
			// stored.
			if ((byte)(stop ? FileStream.ProcessOutline(1104045) : (uint)pendingRun > (uint)FileStream.ProcessOutline(1104041) ? 1 : 0) != 0)
			{
				if (pendingRun + position < columns)
				{
					if ((FillBits(FileStream.ProcessOutline(1104049)) ? 1 : 0) == FileStream.ProcessOutline(1104053))
					{
						AbortLine(message);
						return FileStream.ProcessOutline(1104057) != 0;
					}
					if (PeekBits(FileStream.ProcessOutline(1104061)) == FileStream.ProcessOutline(1104065))
					{
						stop = FileStream.ProcessOutline(1104069) != 0;
					}
					if ((stop ? 1 : 0) == FileStream.ProcessOutline(1104073))
					{
						SkipBits(FileStream.ProcessOutline(1104077));
					}
				}
				if ((stop ? 1 : 0) == FileStream.ProcessOutline(1104081))
				{
					AddRun(FileStream.ProcessOutline(1104085));
				}
			}
			CompleteLine(message);
			return FileStream.ProcessOutline(1104089) != 0;
		}
		/// <summary>
		/// Decodes lines coded against the previous line with no line markers or tags. It uses the
		/// same run-region swap as the marked two-dimensional decoder.
		/// </summary>
		private bool DecodeGroup4(byte[] buffer, int offset, int length)
		{
			while (length > FileStream.ProcessOutline(1104137))
			{
				position = FileStream.ProcessOutline(1104093);
				pendingRun = FileStream.ProcessOutline(1104097);
				lineStart = currentStart;
				runIndex = currentStart;
				referenceIndex = referenceStart;
				int referencePosition = runs[referenceIndex];
				referenceIndex += FileStream.ProcessOutline(1104101);
				bool decoded = DecodeTwoDimensionalLine(DeploymentProvider.FindCondition(360336), referencePosition);
				// A line can count as failed even when it decoded, depending on endOfLineState
				// after the line.
				if ((byte)(!decoded ? FileStream.ProcessOutline(1104109) : (uint)endOfLineState > (uint)FileStream.ProcessOutline(1104105) ? 1 : 0) != 0)
				{
					decoded = FileStream.ProcessOutline(1104113) != 0;
				}
				if (decoded)
				{
					WriteRuns(buffer, offset, runs, lineStart, runIndex, columns);
					// Extra entry stored after rendering, so it is present only when this line
					// serves as the reference.
					AddRun(FileStream.ProcessOutline(1104117));
					Swap(ref currentStart, ref referenceStart);
					offset += bytesPerRow;
					length -= bytesPerRow;
					decodedRows += FileStream.ProcessOutline(1104121);
				}
				else
				{
					// Before returning on failure, the bit buffer is topped up and some bits are
					// skipped; the partial line is then rendered.
					FillBitsTwice(FileStream.ProcessOutline(1104125));
					SkipBits(FileStream.ProcessOutline(1104129));
					WriteRuns(buffer, offset, runs, lineStart, runIndex, columns);
					return FileStream.ProcessOutline(1104133) != 0;
				}
			}
			return FileStream.ProcessOutline(1104141) != 0;
		}
		/// <summary>
		/// A decoded table entry: Kind picks the case in the decoders, BitLength is how many bits
		/// SkipBits consumes, and Value is a run length or offset.
		/// </summary>
		private struct CodeEntry
		{
			internal byte Kind;
			internal byte BitLength;
			internal int Value;
			internal CodeEntry(byte kind, byte bitLength, int value)
			{
				Kind = kind;
				BitLength = bitLength;
				Value = value;
			}
			internal static SymbolScope.CodeEntry Lookup(int[] table, int bits)
			{
				// Each code pattern owns a fixed stride of ints, so the peeked bits times the
				// stride locate its entry. Kind and bit length are narrowed to bytes, and the
				// value is kept as an int.
				int index = bits * FileStream.ProcessOutline(2445676);
				return new SymbolScope.CodeEntry((byte)table[index], (byte)table[index + FileStream.ProcessOutline(2445680)], table[index + FileStream.ProcessOutline(2445684)]);
			}
		}
		private enum CodingScheme : int
		{
			ModifiedHuffman = 0,
			Group3OneDimensional = 1,
			Group3TwoDimensional = 2,
			Group4 = 3
		}
	}
}
