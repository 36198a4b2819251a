/*
 * Holds four helpers for compressed PDF streams: NetworkType, XmlFileSite, DomainResolver and
 * PcitureCollection, plus WindowProvider, a plain holder of four values. NetworkType pumps bytes
 * between a caller and a base stream through a lazily built codec, chosen by its DiskSite mode,
 * staging data in a 16 KB work buffer. XmlFileSite decodes a JBIG2 image through PageStack and
 * ProcessToken, optionally seeded with the dictionary's JBIG2Globals stream, and inverts every
 * output byte. PcitureCollection is a 9-to-12-bit LZW-style coder with clear code 256 and end code
 * 257. It reads its input from, and writes its output into, a shared DomainResolver buffer that
 * flushes to a stream.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Streams data through a codec whose input fields are lastHandler/managerMap/messageCount and
	/// whose output fields are activeWindow/urlDisposed/propStoreDisposed (buffer, offset, space
	/// left); managerMap mode drives DisableQueue, any other mode drives BuildForm.
	/// </summary>
	internal class NetworkType
	{
		private RegistryAttribute codec;

		private bool endOfInput;

		private ActivatorProvider flushMode;

		private DiskSite mode;

		private DockingPaneContext compressionLevel;

		private byte[] workBuffer;

		private int workBufferSize = 16384;

		private Stream baseStream;

		private ComponentManager strategy;

		/// <summary>
		/// Built on first access; managerMap mode sets it up with SearchAssembly, any other mode
		/// passes strategy and compressionLevel to PrintAssistant.
		/// </summary>
		private RegistryAttribute Codec
		{
			get
			{
				if (this.codec == null)
				{
					this.codec = new RegistryAttribute();
					if (this.mode == DiskSite.managerMap)
					{
						this.codec.SearchAssembly(true);
					}
					else
					{
						this.codec.handlerCollection = this.strategy;
						this.codec.PrintAssistant(this.compressionLevel, true);
					}
				}
				return this.codec;
			}
		}

		private byte[] WorkBuffer
		{
			get
			{
				if (this.workBuffer == null)
				{
					this.workBuffer = new byte[this.workBufferSize];
				}
				return this.workBuffer;
			}
		}

		/// <summary>
		/// Touching Codec here creates the codec, which InsertDisk, TestPartition and HideReference
		/// then read through the field.
		/// </summary>
		internal NetworkType(Stream fStream, DiskSite enumDecodeMode, DockingPaneContext enumFlateEncodeMode)
		{
			this.flushMode = ActivatorProvider.lastHandler;
			this.baseStream = fStream;
			this.mode = enumDecodeMode;
			this.compressionLevel = enumFlateEncodeMode;
			this.Codec.messageCount = 0;
		}

		/// <summary>
		/// Fills buffer[fIndex..] with up to count processed bytes, refilling the work buffer from
		/// baseStream whenever the codec's input runs dry, and returns how many bytes were
		/// produced. For example, count 100 with 40 bytes of space left afterwards returns 60.
		/// </summary>
		internal int InsertDisk(byte[] buffer, int fIndex, int count)
		{
			if (count == 0)
			{
				return 0;
			}
			// Once the base stream has ended, managerMap mode has no more input to give, so
			// further reads yield 0.
			if (this.endOfInput && this.mode == DiskSite.managerMap)
			{
				return 0;
			}
			if (buffer == null)
			{
				throw new ArgumentNullException(TreeNodeStack.SortEmulator(76362));
			}
			if (count < 0)
			{
				throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(463665));
			}
			if (fIndex < buffer.GetLowerBound(0))
			{
				throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(82329));
			}
			if (fIndex + count > buffer.GetLength(0))
			{
				throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(463665));
			}
			int num = 0;
			this.codec.activeWindow = buffer;
			this.codec.urlDisposed = fIndex;
			this.codec.propStoreDisposed = count;
			this.codec.lastHandler = this.WorkBuffer;
			do
			{
				// A base-stream read of 0 bytes marks endOfInput; the codec is still stepped once
				// more so it can emit what it holds.
				if (this.codec.messageCount == 0 && !this.endOfInput)
				{
					this.codec.managerMap = 0;
					this.codec.messageCount = this.baseStream.Read(this.workBuffer, 0, this.workBuffer.Length);
					if (this.codec.messageCount == 0)
					{
						this.endOfInput = true;
					}
				}
				num = ((this.mode != DiskSite.managerMap) ? this.codec.BuildForm(this.flushMode) : this.codec.DisableQueue(this.flushMode));
				if (this.endOfInput && (num == -5))
				{
					return 0;
				}
				// Any codec result other than 0 or 1 ends the read with 0 bytes reported.
				if (num != 0 && num != 1)
				{
					return 0;
				}
				// Stops when input has ended or the codec returned 1 without writing anything, so
				// the loop cannot spin on an empty step.
				if ((this.endOfInput || num == 1) && this.codec.propStoreDisposed == count)
				{
					break;
				}
			}
			while (this.codec.propStoreDisposed > 0 && !this.endOfInput && num == 0);
			// With output space left after input ended, managerMap mode makes one last call using
			// the activeWindow flush setting to drain remaining bytes.
			if (this.codec.propStoreDisposed > 0)
			{
				if (this.endOfInput && this.mode == DiskSite.managerMap)
				{
					num = this.codec.DisableQueue(ActivatorProvider.activeWindow);
					if (num != 0 && num != 1)
					{
						return 0;
					}
				}
			}
			num = count - this.codec.propStoreDisposed;
			return num;
		}

		/// <summary>
		/// Feeds buffer[fIndex..fIndex+count) into the codec and writes each chunk it produces in
		/// workBuffer to baseStream. It returns the codec's leftover input count.
		/// </summary>
		internal int TestPartition(byte[] buffer, int fIndex, int count)
		{
			if (count == 0)
			{
				return 0;
			}
			this.Codec.lastHandler = buffer;
			this.codec.managerMap = fIndex;
			this.codec.messageCount = count;
			bool flag = false;
			do
			{
				this.codec.activeWindow = this.WorkBuffer;
				this.codec.urlDisposed = 0;
				this.codec.propStoreDisposed = this.workBuffer.Length;
				int num = (this.mode != DiskSite.managerMap) ? this.codec.BuildForm(this.flushMode) : this.codec.DisableQueue(this.flushMode);
				if (num != 0 && num != 1)
				{
					return 0;
				}
				this.baseStream.Write(this.workBuffer, 0, this.workBuffer.Length - this.codec.propStoreDisposed);
				// Loops until the input is consumed while output space remained, or a step
				// produced nothing.
				flag = ((this.codec.messageCount == 0 && this.codec.propStoreDisposed != 0) || this.workBuffer.Length - this.codec.propStoreDisposed == 0);
			}
			while (!flag);
			return this.codec.messageCount;
		}

		/// <summary>
		/// Drains the codec with the activeWindow flush setting, writing only non-empty chunks; it
		/// does nothing if the codec was never made.
		/// </summary>
		internal void HideReference()
		{
			if (this.codec == null)
			{
				return;
			}
			bool flag = false;
			do
			{
				this.codec.activeWindow = this.WorkBuffer;
				this.codec.urlDisposed = 0;
				this.codec.propStoreDisposed = this.workBuffer.Length;
				int num = (this.mode != DiskSite.managerMap) ? this.codec.BuildForm(ActivatorProvider.activeWindow) : this.codec.DisableQueue(ActivatorProvider.activeWindow);
				if (num != 0 && num != 1)
				{
					break;
				}
				if (this.workBuffer.Length - this.codec.propStoreDisposed > 0)
				{
					this.baseStream.Write(this.workBuffer, 0, this.workBuffer.Length - this.codec.propStoreDisposed);
				}
				flag = ((this.codec.messageCount == 0 && this.codec.propStoreDisposed != 0) || this.workBuffer.Length - this.codec.propStoreDisposed == 0);
			}
			while (!flag);
		}

		/// <summary>
		/// Ends the codec by mode (ReplaceStub for managerMap, FormatActivity otherwise) and drops
		/// it, so the next Codec access builds a new one.
		/// </summary>
		internal void DetachQueue()
		{
			if (this.Codec == null)
			{
				return;
			}
			if (this.mode == DiskSite.managerMap)
			{
				this.codec.ReplaceStub();
			}
			else
			{
				this.codec.FormatActivity();
			}
			this.codec = null;
		}
	}
	internal class XmlFileSite
	{
		private MemorySet globals = null;

		/// <summary>
		/// When the dictionary carries a JBIG2Globals stream, its decoded bytes are loaded into a
		/// PageStack context kept for every later decode.
		/// </summary>
		internal XmlFileSite(PDFCosDictionary dictionary)
		{
			this.globals = null;
			if (dictionary != null && dictionary[PDFNames.JBIG2Globals] is PDFCosStream globalsStream)
			{
				byte[] array = (globalsStream.DecodedStream as PDFBlockStream).ToArray();
				this.globals = PageStack.ShowPane(PcitureStack.lastHandler, null);
				PageStack.ToggleFunction(this.globals, array);
			}
		}

		internal PDFBlockStream SortEmulator(Stream targetStream)
		{
			PDFBlockStream result = new PDFBlockStream();
			this.SortEmulator(targetStream, result);
			return result;
		}

		/// <summary>
		/// Reads the whole source in one Read call into an array sized to its Length, decodes it
		/// with the stored globals and writes the image bytes to pdfStream. The stream is then
		/// rewound to 0 so the caller reads from the start.
		/// </summary>
		internal void SortEmulator(Stream targetStream, PDFStream pdfStream)
		{
			byte[] array = new byte[targetStream.Length];
			int count = targetStream.Read(array, 0, array.Length);
			MemorySet memoryStream = PageStack.ShowPane(PcitureStack.lastHandler, this.globals);
			int num = PageStack.ToggleFunction(memoryStream, array);
			int num2 = ProcessToken.HideReference(memoryStream);
			NetworkAttribute encodedImage = ProcessToken.OrderNetwork(memoryStream);
			// Each byte is XORed with 0xFF, flipping every bit, so 0x0F becomes 0xF0.
			for (int i = 0; i < encodedImage.managerPosition.Length; i++)
			{
				encodedImage.managerPosition[i] = (byte)(encodedImage.managerPosition[i] ^ 0xFF);
			}
			pdfStream.Write(encodedImage.managerPosition, 0, encodedImage.managerPosition.Length);
			pdfStream.Position = 0L;
		}
	}
	/// <summary>
	/// Plain holder of an int, a ushort and two bytes; each property only reads or writes its
	/// field.
	/// </summary>
	internal class WindowProvider
	{
		private int intValue;

		private ushort shortValue;

		private byte firstByte;

		private byte secondByte;

		internal WindowProvider()
		{
		}

		internal int SaveConfig
		{
			get
			{
				return this.intValue;
			}
			set
			{
				this.intValue = value;
			}
		}

		internal ushort AddBuilder
		{
			get
			{
				return this.shortValue;
			}
			set
			{
				this.shortValue = value;
			}
		}

		internal byte CleanMemory
		{
			get
			{
				return this.firstByte;
			}
			set
			{
				this.firstByte = value;
			}
		}

		internal byte ReduceFunction
		{
			get
			{
				return this.secondByte;
			}
			set
			{
				this.secondByte = value;
			}
		}
	}
	/// <summary>
	/// Shared 64 KB byte buffer. The encoder uses messageCount as its write cursor, and the decoder
	/// uses it as its read cursor with managerPosition as the number of valid bytes.
	/// </summary>
	internal class DomainResolver
	{
		internal byte[] lastHandler;

		internal int managerMap;

		internal int messageCount;

		internal int managerPosition;

		private Stream stream;

		internal DomainResolver(Stream stream)
		{
			this.stream = stream;
			this.managerMap = 65536;
			this.lastHandler = new byte[this.managerMap];
			this.messageCount = 0;
			this.managerPosition = 0;
		}

		/// <summary>
		/// Writes the first managerPosition bytes to the stream and resets both counters; it
		/// returns true whether or not anything was written.
		/// </summary>
		internal bool AddBuilder()
		{
			if (this.managerPosition > 0)
			{
				this.stream.Write(this.lastHandler, 0, this.managerPosition);
				this.managerPosition = 0;
				this.messageCount = 0;
			}
			return true;
		}
	}
	internal class PcitureCollection
	{
		/// <summary>
		/// One decoder string: prefix is the code of the string without its last byte (-1 for
		/// single bytes), suffix its last byte, firstByte its first byte and length its byte count.
		/// </summary>
		private struct TableEntry
		{
			internal int prefix;

			internal short length;

			internal byte suffix;

			internal byte firstByte;
		}

		/// <summary>
		/// Encoder hash slot; key packs byte and prefix code, and key -1 marks the slot empty.
		/// </summary>
		private struct HashEntry
		{
			internal int key;

			internal short code;
		}

		private const short InitialCodeBits = 9;

		private const short MaxCodeBits = 12;

		private const short ClearCode = 256;

		private const short EndOfData = 257;

		private const short FirstFreeCode = 258;

		private const short MaxCode = 4095;

		private const short InitialMaxCode = 511;

		private const int HashSize = 9001;

		private const int HashShift = 5;

		private const int TableSize = 5119;

		private const int CheckInterval = 10000;

		private bool limitToInput = true;

		private short codeBits;

		private short maxCode;

		private short nextFreeCode;

		private int bitBuffer;

		private int bitCount;

		private int codeMask;

		private int pendingLength;

		private long remainingBits;

		private bool oldStyleMode;

		private int pendingCode;

		private int previousCode;

		private int nextCode;

		private int codeLimit;

		private TableEntry[] table;

		private int prefixCode;

		private int nextCheckPoint;

		private int lastRatio;

		private int bytesIn;

		private int bitsOut;

		private int flushThreshold;

		private HashEntry[] hashTable;

		private DomainResolver bitStream;

		/// <summary>
		/// Keeps the shared buffer only; blockMode is not stored.
		/// </summary>
		internal PcitureCollection(DomainResolver outputStr, string blockMode)
		{
			this.bitStream = outputStr;
		}

		internal bool SavePath()
		{
			this.table = null;
			this.oldStyleMode = false;
			this.hashTable = null;
			return true;
		}

		internal bool ExitTreeNode(short ratio)
		{
			return this.ResetDecoder(ratio);
		}

		internal bool DisconnectDisk()
		{
			return this.ResetEncoder();
		}

		internal bool CloseMethod()
		{
			return this.FinishEncoding();
		}

		internal void BatchBuildMenu()
		{
			this.ReleaseTables();
		}

		/// <summary>
		/// Creates the table once with codes 0..255 as one-byte strings, then zeroes entries 256
		/// and 257 (clear and end) so they have length 0.
		/// </summary>
		private bool InitializeTable()
		{
			if (this.table == null)
			{
				this.table = new TableEntry[5119];
				int num = 255;
				int num2;
				do
				{
					this.table[num].suffix = (byte)num;
					this.table[num].firstByte = (byte)num;
					this.table[num].length = 1;
					this.table[num].prefix = -1;
					num2 = num;
					num = num2 - 1;
				}
				while (num2 != 0);
				Array.Clear(this.table, 256, 2);
			}
			return true;
		}

		/// <summary>
		/// Prepares decoding of bitStream.managerPosition input bytes. A first byte of 0 with an
		/// odd second byte sets oldStyleMode, and any other start clears it.
		/// </summary>
		private bool ResetDecoder(short ratio)
		{
			if (this.table == null)
			{
				bool flag = this.InitializeTable();
			}
			if (this.bitStream.lastHandler[0] == 0 && (this.bitStream.lastHandler[1] & 1) != 0)
			{
				if (!this.oldStyleMode)
				{
					this.InitializeTable();
					this.oldStyleMode = true;
				}
				this.maxCode = 511;
			}
			else
			{
				this.maxCode = 510;
				this.oldStyleMode = false;
			}
			this.codeBits = 9;
			this.bitCount = 0;
			this.bitBuffer = 0;
			this.pendingLength = 0;
			this.codeMask = 511;
			// Input size in bits; 100 bytes give 800 bits, and ReadCode reports the end code once
			// fewer than codeBits remain.
			this.remainingBits = (long)this.bitStream.managerPosition << 3;
			this.nextCode = 258;
			// Clears every entry from 258 to the end: 258 + 4861 = 5119, the table size.
			Array.Clear(this.table, this.nextCode, 4861);
			this.previousCode = -1;
			this.codeLimit = this.codeMask - 1;
			return true;
		}

		private bool DecodeMsb(byte[] outputStr, int blockMode, int curMatchPos)
		{
			return this.Decode(outputStr, blockMode, curMatchPos, false, TreeNodeStack.SortEmulator(463676));
		}

		private bool DecodeLsb(byte[] _dictBuffer, int offset, int length)
		{
			return this.Decode(_dictBuffer, offset, length, true, TreeNodeStack.SortEmulator(463695));
		}

		/// <summary>
		/// Fills label[offset..offset+length) from the code stream, where mode true reads codes
		/// low-bit-first and false high-bit-first. A string too long for the space left is saved as
		/// pendingCode with pendingLength bytes already written, and the next call finishes it
		/// first. It returns false on a bad code and true when length is filled or the end code
		/// arrives.
		/// </summary>
		private bool Decode(byte[] label, int offset, int length, bool mode, string strErrorType)
		{
			if (this.pendingLength != 0)
			{
				int index = this.pendingCode;
				// Bytes of the pending string still to write; walking back along prefixes strips
				// bytes from its tail.
				int num = this.table[index].length - this.pendingLength;
				if (num > length)
				{
					this.pendingLength += length;
					int num2;
					do
					{
						index = this.table[index].prefix;
						num2 = num - 1;
						num = num2;
					}
					while (num2 > length && index != -1);
					if (mode || index != -1)
					{
						int num3 = length;
						int num4;
						do
						{
							num3--;
							label[offset + num3] = this.table[index].suffix;
							index = this.table[index].prefix;
							num4 = length - 1;
							length = num4;
						}
						while (num4 != 0 && (mode || index != -1));
					}
					return true;
				}
				// The rest of the pending string fits, so it is written backwards ending just
				// before the new offset.
				offset += num;
				length -= num;
				int num5 = 0;
				int num6;
				do
				{
					num5--;
					label[offset + num5] = this.table[index].suffix;
					index = this.table[index].prefix;
					num6 = num - 1;
					num = num6;
				}
				while (num6 != 0 && (mode || index != -1));
				this.pendingLength = 0;
			}
			short start = 0;
			while (length > 0)
			{
				this.ReadCode(out start, mode);
				if (start == 257)
				{
					break;
				}
				// After a clear code the table and width reset, and the first real code must be a
				// literal byte; a code above 256 there is rejected.
				if (start == 256)
				{
					do
					{
						this.nextCode = 258;
						Array.Clear(this.table, this.nextCode, 4861);
						this.codeBits = 9;
						this.codeMask = 511;
						this.codeLimit = this.codeMask - (mode ? 0 : 1);
						this.ReadCode(out start, mode);
					}
					while (start == 256);
					if (start == 257)
					{
						break;
					}
					if (start > 256)
					{
						return false;
					}
					label[offset] = (byte)start;
					offset++;
					length--;
					this.previousCode = start;
					continue;
				}
				int code = start;
				if (this.nextCode < 0 || this.nextCode >= 5119)
				{
					return false;
				}
				// Each code adds a new entry: previous string plus first byte of the current one.
				// When code equals nextCode (the string being defined), its own first byte is
				// used, e.g. after "ab" it gives "aba".
				this.table[this.nextCode].prefix = this.previousCode;
				if (this.table[this.nextCode].prefix < 0 || this.table[this.nextCode].prefix >= 5119)
				{
					return false;
				}
				this.table[this.nextCode].firstByte = this.table[this.table[this.nextCode].prefix].firstByte;
				this.table[this.nextCode].length = (short)(this.table[this.table[this.nextCode].prefix].length + 1);
				this.table[this.nextCode].suffix = ((code < this.nextCode) ? this.table[code].firstByte : this.table[this.nextCode].firstByte);
				int num;
				this.nextCode = (num = this.nextCode + 1);
				// In high-bit-first mode the width grows one code earlier: at 9 bits the limit is
				// 510, so reaching nextCode 511 switches to 10 bits; width stops at 12.
				if (num > this.codeLimit)
				{
					short num2 = (short)(this.codeBits + 1);
					this.codeBits = num2;
					if (num2 > 12)
					{
						this.codeBits = 12;
					}
					this.codeMask = PcitureCollection.MaskForBits(this.codeBits);
					this.codeLimit = this.codeMask - (mode ? 0 : 1);
				}
				this.previousCode = start;
				if (start >= 256)
				{
					int num8 = offset;
					// Length 0 marks an entry not yet defined, so the code is rejected.
					if (this.table[code].length == 0)
					{
						return false;
					}
					if (mode)
					{
						if (this.table[code].length > length)
						{
							this.pendingCode = start;
							// Walks down to the prefix that fits the remaining space, which is the
							// string's first length bytes, and writes it backwards.
							while (this.table[code].length > length)
							{
								code = this.table[code].prefix;
							}
							this.pendingLength = length;
							int num3 = length;
							int num4;
							do
							{
								num3--;
								label[offset + num3] = this.table[code].suffix;
								code = this.table[code].prefix;
								num4 = length - 1;
								length = num4;
							}
							while (num4 != 0);
							break;
						}
						offset += this.table[code].length;
						length -= this.table[code].length;
						int num9 = offset;
						do
						{
							num9--;
							label[num9] = this.table[code].suffix;
							code = this.table[code].prefix;
							if (code == -1)
							{
								break;
							}
						}
						while (num9 > num8);
						continue;
					}
					if (this.table[code].length > length)
					{
						this.pendingCode = start;
						while (code != -1 && this.table[code].length > length)
						{
							code = this.table[code].prefix;
						}
						if (code == -1)
						{
							break;
						}
						this.pendingLength = length;
						int num5 = length;
						int num6;
						do
						{
							num5--;
							label[offset + num5] = this.table[code].suffix;
							code = this.table[code].prefix;
							num6 = length - 1;
							length = num6;
						}
						while (num6 != 0 && code != -1);
						if (code != -1)
						{
							// Hook for a prefix chain that ends early; it does nothing.
							this.OnIncompleteString();
						}
						break;
					}
					int num10 = this.table[code].length;
					int num11 = num10;
					do
					{
						num11--;
						int num12 = this.table[code].suffix;
						code = this.table[code].prefix;
						label[offset + num11] = (byte)num12;
					}
					while (code != -1 && num11 > 0);
					if (code != -1)
					{
						this.OnIncompleteString();
						break;
					}
					offset += num10;
					length -= num10;
				}
				else
				{
					label[offset] = (byte)start;
					offset++;
					length--;
				}
			}
			// Space left unfilled is accepted only when the stream hit the end code, which also
			// stands for input running out.
			if (length > 0)
			{
				if (start == 257)
				{
					return true;
				}
				return false;
			}
			return true;
		}

		internal bool FreeStream()
		{
			this.hashTable = new HashEntry[9001];
			return true;
		}

		private bool ResetEncoder()
		{
			if (this.hashTable == null)
			{
				bool flag = this.FreeStream();
			}
			this.codeBits = 9;
			this.maxCode = 511;
			this.nextFreeCode = 258;
			this.bitCount = 0;
			this.bitBuffer = 0;
			this.nextCheckPoint = 10000;
			this.lastRatio = 0;
			this.bytesIn = 0;
			this.bitsOut = 0;
			// Leaves room past the check in PublishProcess: with the 65536-byte buffer the limit
			// is 65531, and one WriteCode adds at most two bytes.
			this.flushThreshold = this.bitStream.managerMap - 1 - 4;
			this.ClearHashTable();
			this.prefixCode = -1;
			return true;
		}

		/// <summary>
		/// Flushes buffered output, emits the open prefix and the end code, then pads leftover bits
		/// into a final byte. managerPosition is left set to the byte count for the caller to
		/// flush.
		/// </summary>
		private bool FinishEncoding()
		{
			if (this.bitStream.messageCount > 0)
			{
				this.bitStream.managerPosition = this.bitStream.messageCount;
				bool flag = this.bitStream.AddBuilder();
				this.bitStream.messageCount = 0;
			}
			if (this.prefixCode != -1)
			{
				this.WriteCode(this.prefixCode);
				this.prefixCode = -1;
			}
			this.WriteCode(257);
			if (this.bitCount > 0)
			{
				// Left-aligns the remaining bits: with 3 bits pending they shift left by 5.
				this.bitStream.lastHandler[this.bitStream.messageCount] = (byte)(this.bitBuffer << 8 - this.bitCount);
				this.bitStream.messageCount++;
			}
			this.bitStream.managerPosition = this.bitStream.messageCount;
			return true;
		}

		/// <summary>
		/// Greedy LZW step: extends prefixCode while (prefix, byte) is in the hash table, otherwise
		/// emits the prefix and adds the pair as code nextFreeCode. The first byte of a fresh
		/// stream is preceded by a clear code.
		/// </summary>
		internal bool PublishProcess(byte[] data, int offset, int length)
		{
			if (this.prefixCode == -1 && length > 0)
			{
				this.WriteCode(256);
				this.prefixCode = data[offset];
				offset++;
				length--;
				this.bytesIn++;
			}
			while (length > 0)
			{
				int num = data[offset];
				offset++;
				length--;
				this.bytesIn++;
				// Prefix codes stay below 4096, so byte shifted by 12 plus prefix is unique: byte
				// 65 with prefix 300 gives 266540.
				int num2 = (num << 12) + this.prefixCode;
				int num3 = (num << 5) ^ this.prefixCode;
				if (num3 >= 9001)
				{
					num3 -= 9001;
				}
				if (this.hashTable[num3].key == num2)
				{
					this.prefixCode = this.hashTable[num3].code;
					continue;
				}
				bool flag = false;
				if (this.hashTable[num3].key >= 0)
				{
					// On a collision the probe steps back by 9001 minus the slot, wrapping below
					// 0, until it finds the key or an empty slot.
					int num4 = 9001 - num3;
					if (num3 == 0)
					{
						num4 = 1;
					}
					do
					{
						num3 -= num4;
						if (num3 < 0)
						{
							num3 += 9001;
						}
						if (this.hashTable[num3].key == num2)
						{
							this.prefixCode = this.hashTable[num3].code;
							flag = true;
							break;
						}
					}
					while (this.hashTable[num3].key >= 0);
				}
				if (flag)
				{
					continue;
				}
				if (this.bitStream.messageCount > this.flushThreshold)
				{
					this.bitStream.managerPosition = this.bitStream.messageCount;
					this.bitStream.AddBuilder();
					this.bitStream.messageCount = 0;
				}
				this.WriteCode(this.prefixCode);
				this.prefixCode = num;
				this.hashTable[num3].code = this.nextFreeCode;
				this.nextFreeCode++;
				this.hashTable[num3].key = num2;
				// At code 4094 the dictionary is full, so the table is cleared and a clear code
				// tells the decoder to reset too.
				if (this.nextFreeCode == 4094)
				{
					this.ClearHashTable();
					this.lastRatio = 0;
					this.bytesIn = 0;
					this.bitsOut = 0;
					this.nextFreeCode = 258;
					this.WriteCode(256);
					this.codeBits = 9;
					this.maxCode = 511;
					continue;
				}
				// Widening happens when the next code no longer fits: nextFreeCode 512 exceeds
				// 511, so 10-bit codes with maxCode 1023 follow.
				if (this.nextFreeCode > this.maxCode)
				{
					this.codeBits++;
					this.maxCode = (short)PcitureCollection.MaskForBits(this.codeBits);
					continue;
				}
				if (this.bytesIn < this.nextCheckPoint)
				{
					continue;
				}
				// Every 10000 input bytes the ratio of bytes in to bits out (scaled by 256) is
				// checked; 10000 bytes over 40000 bits gives 64. Above 8388607 bytes, bitsOut is
				// shifted down instead so bytesIn << 8 cannot overflow.
				this.nextCheckPoint = this.bytesIn + 10000;
				int num7;
				if (this.bytesIn > 8388607)
				{
					num7 = this.bitsOut >> 8;
					num7 = ((num7 != 0) ? (this.bytesIn / num7) : int.MaxValue);
				}
				else
				{
					num7 = (this.bytesIn << 8) / this.bitsOut;
				}
				if (num7 > this.lastRatio)
				{
					this.lastRatio = num7;
					continue;
				}
				// A ratio that failed to improve triggers a reset and a clear code.
				this.ClearHashTable();
				this.lastRatio = 0;
				this.bytesIn = 0;
				this.bitsOut = 0;
				this.nextFreeCode = 258;
				this.WriteCode(256);
				this.codeBits = 9;
				this.maxCode = 511;
			}
			return true;
		}

		private void ReleaseTables()
		{
			this.table = null;
			this.hashTable = null;
		}

		private static int MaskForBits(int bits)
		{
			return (1 << bits) - 1;
		}

		/// <summary>
		/// Appends code bits high-bit-first. At least 9 bits arrive and at most 7 are left over, so
		/// one byte is always written and a second when 8 or more remain.
		/// </summary>
		private void WriteCode(int code)
		{
			this.bitBuffer = (this.bitBuffer << this.codeBits) | code;
			this.bitCount += this.codeBits;
			this.bitStream.lastHandler[this.bitStream.messageCount] = (byte)(this.bitBuffer >> this.bitCount - 8);
			this.bitStream.messageCount++;
			this.bitCount -= 8;
			if (this.bitCount >= 8)
			{
				this.bitStream.lastHandler[this.bitStream.messageCount] = (byte)(this.bitBuffer >> this.bitCount - 8);
				this.bitStream.messageCount++;
				this.bitCount -= 8;
			}
			this.bitsOut += this.codeBits;
		}

		/// <summary>
		/// Marks all 9001 keys empty: 1125 passes of eight cover indexes 9000 down to 1, and the
		/// tail loop clears index 0.
		/// </summary>
		private void ClearHashTable()
		{
			int i = 9000;
			int num = 8993;
			do
			{
				num -= 8;
				this.hashTable[i - 7].key = -1;
				this.hashTable[i - 6].key = -1;
				this.hashTable[i - 5].key = -1;
				this.hashTable[i - 4].key = -1;
				this.hashTable[i - 3].key = -1;
				this.hashTable[i - 2].key = -1;
				this.hashTable[i - 1].key = -1;
				this.hashTable[i].key = -1;
				i -= 8;
			}
			while (num >= 0);
			for (num += 8; num > 0; num--)
			{
				this.hashTable[i].key = -1;
				i--;
			}
		}

		/// <summary>
		/// With limitToInput set, reading stops at the end code once fewer than codeBits input bits
		/// remain, so the buffer is not read past its data.
		/// </summary>
		private void ReadCode(out short _curCode, bool bIsOutTable)
		{
			if (this.limitToInput)
			{
				if (this.remainingBits < this.codeBits)
				{
					_curCode = 257;
					return;
				}
				if (bIsOutTable)
				{
					this.ReadCodeLsb(out _curCode);
				}
				else
				{
					this.ReadCodeMsb(out _curCode);
				}
				this.remainingBits -= this.codeBits;
			}
			else if (bIsOutTable)
			{
				this.ReadCodeLsb(out _curCode);
			}
			else
			{
				this.ReadCodeMsb(out _curCode);
			}
		}

		/// <summary>
		/// Shifts up to two bytes in at the bottom and takes the top codeBits bits of the unread
		/// ones.
		/// </summary>
		private void ReadCodeMsb(out short _curCode)
		{
			this.bitBuffer = (this.bitBuffer << 8) | this.bitStream.lastHandler[this.bitStream.messageCount];
			this.bitStream.messageCount++;
			this.bitCount += 8;
			if (this.bitCount < this.codeBits)
			{
				this.bitBuffer = (this.bitBuffer << 8) | this.bitStream.lastHandler[this.bitStream.messageCount];
				this.bitStream.messageCount++;
				this.bitCount += 8;
			}
			_curCode = (short)((this.bitBuffer >> this.bitCount - this.codeBits) & this.codeMask);
			this.bitCount -= this.codeBits;
		}

		/// <summary>
		/// Adds up to two bytes above the held bits, takes the low codeBits bits and shifts them
		/// out.
		/// </summary>
		private void ReadCodeLsb(out short _curCode)
		{
			this.bitBuffer |= this.bitStream.lastHandler[this.bitStream.messageCount] << this.bitCount;
			this.bitStream.messageCount++;
			this.bitCount += 8;
			if (this.bitCount < this.codeBits)
			{
				this.bitBuffer |= this.bitStream.lastHandler[this.bitStream.messageCount] << this.bitCount;
				this.bitStream.messageCount++;
				this.bitCount += 8;
			}
			_curCode = (short)(this.bitBuffer & this.codeMask);
			this.bitBuffer >>= this.codeBits;
			this.bitCount -= this.codeBits;
		}

		private void OnIncompleteString()
		{
		}
	}
}
