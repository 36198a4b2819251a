/*
 * Decodes one image block from a stream into pixel bytes and wraps the result in a
 * ToolboxCollection for the rest of the program. ReduceGroup must run first: it reads the position
 * and size values, a flags byte, an optional color table, a code-size byte and the length-prefixed
 * data sub-blocks, and it collects the sub-blocks into variableLength. OrderOutline then calls
 * DisposeServer, which decodes variableLength with a variable-width LZW dictionary and, when the
 * interlace flag was set, reorders the rows. The constructor's table is used unless the block
 * carries its own, which replaces it.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class OutlineDesigner
	{
		/// <summary>
		/// Bytes per row, as read by ReduceGroup, also used as the row width in DisposeServer.
		/// </summary>
		internal int FormatSelection
		{
			get
			{
				return this.addressPosition;
			}
		}

		/// <summary>
		/// Row count, as read by ReduceGroup.
		/// </summary>
		internal int SplitProject
		{
			get
			{
				return this.outputCache;
			}
		}

		/// <summary>
		/// keywordsToken is kept for OrderOutline's optional array, and addressPosition is the
		/// color table used when the block has none of its own.
		/// </summary>
		internal OutlineDesigner(int nextValues, int keywordsToken, byte[] addressPosition)
		{
			this.parentValues = nextValues;
			this.outputPosition = keywordsToken;
			this.childLock = addressPosition;
			this.variableLength = new ServerLoader();
		}

		/// <summary>
		/// Returns false on invalid sizes, an out-of-range code size or some short reads. Some
		/// other exits return a value taken from a constant. Fields are updated as they are read,
		/// so a failed call can leave them partly changed.
		/// </summary>
		internal bool ReduceGroup(Stream nextValues)
		{
			ReferenceQueue reader = new ReferenceQueue(nextValues);
			this.nextValues = reader.UncheckView();
			this.keywordsToken = reader.UncheckView();
			this.addressPosition = reader.UncheckView();
			this.outputCache = reader.UncheckView();
			// Rejects negative sizes and any size whose product exceeds int.MaxValue, since
			// DisposeServer allocates and loops over addressPosition times outputCache bytes.
			if (this.addressPosition < 0 || this.outputCache < 0 || (long)this.addressPosition * (long)this.outputCache > int.MaxValue)
			{
				return false;
			}
			byte flags = (byte)reader.GenerateOutline();
			bool hasColorTable = (flags & AspectSettings.DisposeTreeNode(1110013)) == AspectSettings.DisposeTreeNode(1110017);
			// The color count is a power of two: a constant shifted left by masked flag bits plus
			// a constant, and the table length is a constant times that count.
			int colorCount = AspectSettings.DisposeTreeNode(1110021) << ((flags & AspectSettings.DisposeTreeNode(1110025)) + AspectSettings.DisposeTreeNode(1110029) & AspectSettings.DisposeTreeNode(1110033));
			if (hasColorTable)
			{
				this.childLock = new byte[AspectSettings.DisposeTreeNode(1110037) * colorCount];
			}
			// The interlace flag; when set, DisposeServer reorders rows after decoding.
			this.lastHandler = (flags & AspectSettings.DisposeTreeNode(1110041)) == AspectSettings.DisposeTreeNode(1110045);
			if (hasColorTable)
			{
				// A read that returns fewer bytes than the table length ends parsing; Stream.Read
				// may return fewer bytes than asked for even before the end of the stream.
				int read = nextValues.Read(this.childLock, AspectSettings.DisposeTreeNode(1110049), this.childLock.Length);
				if (((read == this.childLock.Length) ? 1 : 0) == AspectSettings.DisposeTreeNode(1110053))
				{
					return AspectSettings.DisposeTreeNode(1110057) != 0;
				}
			}
			// The starting code size for DisposeServer; values outside 0 to 11 are rejected below,
			// which keeps the clear code within DisposeServer's tables.
			this.parentPath = nextValues.ReadByte();
			if (this.parentPath == AspectSettings.DisposeTreeNode(1110061))
			{
				return AspectSettings.DisposeTreeNode(1110065) != 0;
			}
			if (this.parentPath < 0 || this.parentPath > 11)
			{
				return false;
			}
			int bytesRead = AspectSettings.DisposeTreeNode(1110069);
			int blockSize = nextValues.ReadByte();
			byte[] block = new byte[AspectSettings.DisposeTreeNode(1110073)];
			// Each sub-block is a length byte followed by that many bytes, appended to
			// variableLength; the loop ends at a length byte not above a constant, or when
			// ReadByte returns -1 at the end of the stream.
			for (; blockSize > AspectSettings.DisposeTreeNode(1110089); blockSize = nextValues.ReadByte())
			{
				bytesRead = nextValues.Read(block, AspectSettings.DisposeTreeNode(1110077), blockSize);
				if (bytesRead == blockSize)
				{
					this.variableLength.Write(block, AspectSettings.DisposeTreeNode(1110081), blockSize);
				}
				else
				{
					return AspectSettings.DisposeTreeNode(1110085) != 0;
				}
			}
			// Rewinds the collected data so DisposeServer reads it from the start.
			this.variableLength.Position = AspectSettings.DisposeTreeNode(1110093);
			return AspectSettings.DisposeTreeNode(1110097) != 0;
		}

		/// <summary>
		/// Builds the image description: fixed entries, the width and height numbers, a number from
		/// AllocateQueue, the decoded pixel stream, an optional two-number array of outputPosition,
		/// and a color space array holding the palette bytes.
		/// </summary>
		internal ToolboxCollection OrderOutline(bool nextValues)
		{
			ToolboxCollection toolboxCollection = new ToolboxCollection();
			toolboxCollection[ConfigDictionary.lastData] = (IconSet)ConfigDictionary.lastMessage;
			toolboxCollection[ConfigDictionary.filterPosition] = (IconSet)ConfigDictionary.windowInitialized;
			toolboxCollection[ConfigDictionary.childData] = (IconSet)new LineTable((double)this.FormatSelection);
			toolboxCollection[ConfigDictionary.lockEnabled] = (IconSet)new LineTable((double)this.SplitProject);
			toolboxCollection[ConfigDictionary.nextUserData] = (IconSet)new LineTable(AspectSettings.AllocateQueue(1110101));
			// Decoding happens here, so ReduceGroup must already have filled variableLength and
			// the size fields.
			toolboxCollection.ResolveAction = EmulatorTree.LoadMenu((Stream)this.DisposeServer());
			if (((this.outputPosition == AspectSettings.DisposeTreeNode(1110109)) ? 1 : 0) == AspectSettings.DisposeTreeNode(1110113))
			{
				AspectStack rangeArray = new AspectStack();
				rangeArray.DisposeActivity(new LineTable((double)this.outputPosition));
				rangeArray.DisposeActivity(new LineTable((double)this.outputPosition));
				toolboxCollection[ConfigDictionary.lockCollection] = (IconSet)rangeArray;
			}
			ToolboxCollection paletteStream = new ToolboxCollection();
			paletteStream[ConfigDictionary.lastData] = (IconSet)ConfigDictionary.lastMessage;
			paletteStream.ResolveAction = EmulatorTree.LoadMenu((Stream)new MemoryStream(this.childLock));
			AspectStack colorSpace = new AspectStack();
			colorSpace.DisposeActivity(ConfigDictionary.propStoreMap);
			colorSpace.DisposeActivity(ConfigDictionary.valuesSet);
			// The palette entry count is the table length divided by a constant, minus a constant.
			colorSpace.DisposeActivity(new LineTable((double)(this.childLock.Length / AspectSettings.DisposeTreeNode(1110117) - AspectSettings.DisposeTreeNode(1110121))));
			colorSpace.DisposeActivity(paletteStream);
			toolboxCollection[ConfigDictionary.captionEnabled] = (IconSet)colorSpace;
			return toolboxCollection;
		}

		/// <summary>
		/// Decodes variableLength into addressPosition times outputCache bytes. Bits are read one
		/// byte at a time into bitBuffer, low bits first, and codes are cut from the low end with
		/// codeMask. prefix and suffix form the dictionary; pixelStack holds one code's bytes in
		/// reverse order, and each outer pass pops one byte. Returns the buffer with its position
		/// reset.
		/// </summary>
		private MenuLayout DisposeServer()
		{
			BitmapProvider bitmapProvider = new BitmapProvider(this.addressPosition * this.outputCache);
			int pixelCount = this.addressPosition * this.outputCache;
			int codeSize = this.parentPath + AspectSettings.DisposeTreeNode(1110125);
			// clearCode is a constant shifted by the code size; endCode and the first free
			// dictionary slot follow right after it.
			int clearCode = AspectSettings.DisposeTreeNode(1110129) << (this.parentPath & AspectSettings.DisposeTreeNode(1110133));
			int endCode = clearCode + AspectSettings.DisposeTreeNode(1110137);
			int nextCode = endCode + AspectSettings.DisposeTreeNode(1110141);
			int code = AspectSettings.DisposeTreeNode(1110145);
			int oldCode = AspectSettings.DisposeTreeNode(1110149);
			int codeMask = (AspectSettings.DisposeTreeNode(1110153) << (codeSize & AspectSettings.DisposeTreeNode(1110157))) - AspectSettings.DisposeTreeNode(1110161);
			int bitCount = AspectSettings.DisposeTreeNode(1110165);
			int[] prefix = new int[AspectSettings.DisposeTreeNode(1110169)];
			int[] suffix = new int[AspectSettings.DisposeTreeNode(1110173)];
			int[] pixelStack = new int[AspectSettings.DisposeTreeNode(1110177)];
			int stackTop = AspectSettings.DisposeTreeNode(1110181);
			int pixelIndex = AspectSettings.DisposeTreeNode(1110185);
			// If the starting code size needs more entries than the tables hold, an empty stream
			// is returned without decoding.
			if (clearCode + 2 > prefix.Length || clearCode + 2 > suffix.Length)
			{
				bitmapProvider.Position = 0;
				return bitmapProvider;
			}
			int bitBuffer = AspectSettings.DisposeTreeNode(1110189);
			int firstChar = AspectSettings.DisposeTreeNode(1110193);
			int inCode = AspectSettings.DisposeTreeNode(1110197);
			// Seeds the dictionary so that each code below clearCode stands for itself as a single
			// byte.
			code = AspectSettings.DisposeTreeNode(1110201);
			for (; code < clearCode; code += AspectSettings.DisposeTreeNode(1110209))
			{
				prefix[code] = AspectSettings.DisposeTreeNode(1110205);
				suffix[code] = (byte)code;
			}
			while (pixelIndex < pixelCount)
			{
				// New codes are read only once every byte from the previous code has been popped.
				if (stackTop == AspectSettings.DisposeTreeNode(1110213))
				{
					if (bitCount < codeSize)
					{
						// Each byte read goes above the bits already buffered, so codes can span
						// byte boundaries.
						bitBuffer += this.variableLength.ReadByte() << (bitCount & AspectSettings.DisposeTreeNode(1110217));
						bitCount += AspectSettings.DisposeTreeNode(1110221);
						continue;
					}
					code = bitBuffer & codeMask;
					bitBuffer = bitBuffer >> (codeSize & AspectSettings.DisposeTreeNode(1110225));
					bitCount -= codeSize;
					if (((code > nextCode) ? AspectSettings.DisposeTreeNode(1110229) : ((code == endCode) ? 1 : 0)) != 0)
					{
						break;
					}
					// A clear code resets code size, mask and the next free slot, and marks
					// oldCode so the next code is output directly.
					if (code == clearCode)
					{
						codeSize = this.parentPath + AspectSettings.DisposeTreeNode(1110233);
						codeMask = (AspectSettings.DisposeTreeNode(1110237) << (codeSize & AspectSettings.DisposeTreeNode(1110241))) - AspectSettings.DisposeTreeNode(1110245);
						nextCode = clearCode + AspectSettings.DisposeTreeNode(1110249);
						oldCode = AspectSettings.DisposeTreeNode(1110253);
						continue;
					}
					if (oldCode == AspectSettings.DisposeTreeNode(1110257))
					{
						pixelStack[stackTop] = suffix[code];
						stackTop += AspectSettings.DisposeTreeNode(1110261);
						oldCode = code;
						firstChar = code;
						continue;
					}
					inCode = code;
					// A code equal to the next free slot is not yet in the dictionary; its output
					// is the previous code's string followed by that string's first byte, so
					// firstChar is pushed first and the walk starts from oldCode.
					if (code == nextCode)
					{
						pixelStack[stackTop] = (byte)firstChar;
						stackTop += AspectSettings.DisposeTreeNode(1110265);
						code = oldCode;
					}
					// Walks the prefix chain down to a root code, pushing suffixes; the
					// stack-length check stops a looping or overlong chain from overrunning
					// pixelStack.
					while (code > clearCode)
					{
						if (stackTop >= pixelStack.Length - 1)
						{
							break;
						}
						pixelStack[stackTop] = suffix[code];
						stackTop += AspectSettings.DisposeTreeNode(1110269);
						code = prefix[code];
					}
					firstChar = suffix[code];
					// Stops decoding rather than add an entry past a limit or past the end of the
					// tables, or push onto a full stack.
					if (nextCode > AspectSettings.DisposeTreeNode(1110273) || nextCode >= prefix.Length || stackTop >= pixelStack.Length)
					{
						break;
					}
					pixelStack[stackTop] = suffix[code];
					stackTop += AspectSettings.DisposeTreeNode(1110277);
					// The new entry is the previous string plus the first byte of the current one.
					prefix[nextCode] = oldCode;
					suffix[nextCode] = firstChar;
					nextCode += AspectSettings.DisposeTreeNode(1110281);
					// When the next free slot reaches the current mask plus a constant, the code
					// width grows by one bit, subject to a cap tested in the same condition.
					if (((nextCode != codeMask + AspectSettings.DisposeTreeNode(1110285)) ? AspectSettings.DisposeTreeNode(1110293) : ((nextCode < AspectSettings.DisposeTreeNode(1110289)) ? 1 : 0)) != 0)
					{
						codeSize += AspectSettings.DisposeTreeNode(1110297);
						codeMask = (AspectSettings.DisposeTreeNode(1110301) << (codeSize & AspectSettings.DisposeTreeNode(1110305))) - AspectSettings.DisposeTreeNode(1110309);
					}
					oldCode = inCode;
				}
				// Pops one byte per loop pass; since the chain was pushed in reverse, popping
				// gives the bytes in stream order.
				stackTop -= AspectSettings.DisposeTreeNode(1110313);
				bitmapProvider.WriteByte((byte)pixelStack[stackTop]);
			}
			// Decoded rows come out grouped by pass; they are copied to their display rows in a
			// second array, then copied back over the array from AllocateProject.
			if (this.lastHandler)
			{
				byte[] pixels = bitmapProvider.AllocateProject;
				byte[] interlaced = new byte[pixelCount];
				int[] passes = new int[AspectSettings.DisposeTreeNode(1110317)];
				AspectSettings.GenerateOutline(passes, 1110321);
				int rowsInPass = AspectSettings.DisposeTreeNode(1110354);
				int sourceRow = AspectSettings.DisposeTreeNode(1110358);
				for (int pass = AspectSettings.DisposeTreeNode(1110362); pass < AspectSettings.DisposeTreeNode(1110418); pass += AspectSettings.DisposeTreeNode(1110414))
				{
					// The row count for each pass comes from outputCache and that pass's start-row
					// and step entries in passes.
					rowsInPass = (this.outputCache - passes[AspectSettings.DisposeTreeNode(1110366) * pass] + passes[AspectSettings.DisposeTreeNode(1110370) * pass + AspectSettings.DisposeTreeNode(1110374)] - AspectSettings.DisposeTreeNode(1110378)) / passes[AspectSettings.DisposeTreeNode(1110382) * pass + AspectSettings.DisposeTreeNode(1110386)];
					pixelIndex = AspectSettings.DisposeTreeNode(1110390);
					for (; pixelIndex < rowsInPass; pixelIndex += AspectSettings.DisposeTreeNode(1110410))
					{
						// Source rows are taken one after another, and each goes to the pass's
						// start row plus step times its index within the pass; every row is
						// addressPosition bytes long.
						Buffer.BlockCopy(pixels, sourceRow * this.addressPosition, interlaced, (passes[AspectSettings.DisposeTreeNode(1110394) * pass] + passes[AspectSettings.DisposeTreeNode(1110398) * pass + AspectSettings.DisposeTreeNode(1110402)] * pixelIndex) * this.addressPosition, this.addressPosition);
						sourceRow += AspectSettings.DisposeTreeNode(1110406);
					}
				}
				Buffer.BlockCopy(interlaced, AspectSettings.DisposeTreeNode(1110422), pixels, AspectSettings.DisposeTreeNode(1110426), pixelCount);
			}
			bitmapProvider.Position = AspectSettings.DisposeTreeNode(1110430);
			return bitmapProvider;
		}

		private int nextValues;

		private int keywordsToken;

		/// <summary>
		/// Bytes per row; also the row length used when rows are reordered.
		/// </summary>
		private int addressPosition;

		/// <summary>
		/// Row count; together with addressPosition it sets the size of the decoded output.
		/// </summary>
		private int outputCache;

		private int parentValues;

		/// <summary>
		/// Color table bytes: first the constructor's, replaced by the block's own when the flags
		/// say it has one.
		/// </summary>
		private byte[] childLock;

		/// <summary>
		/// Interlace flag read by ReduceGroup and acted on in DisposeServer.
		/// </summary>
		private bool lastHandler;

		/// <summary>
		/// Starting code size, between 0 and 11 after a successful ReduceGroup.
		/// </summary>
		private int parentPath;

		private int outputPosition;

		/// <summary>
		/// Holds the joined sub-block data between ReduceGroup and DisposeServer.
		/// </summary>
		private ServerLoader variableLength;
	}
}
