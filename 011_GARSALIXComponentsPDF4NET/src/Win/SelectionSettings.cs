using System;
namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Internal coding logic class, an implementation 
	/// of the LZW encoding and decoding algorithm.
	/// </summary>
	internal class SelectionSettings
	{
		#region private
		/// <summary>
		/// Entry of the decoding table.
		/// </summary>
		private struct DecodeEntry
		{
			/// <summary>
			/// Previous code in the sequence.
			/// </summary>
			internal int prefix;
			/// <summary>
			/// Length of the sequence.
			/// </summary>
			internal short length;
			/// <summary>
			/// Postfix char,Tail node value.
			/// </summary>
			internal byte suffix;
			/// <summary>
			/// first char in sequence.
			/// </summary>
			internal byte first;
		}
		/// <summary>
		/// Entries 0-255 are one-byte literals, 256 and 257 hold no string, and entries from 258 up
		/// are built while decoding. 5119 slots exceed the 4096 codes of 12 bits.
		/// </summary>
		DecodeEntry[] decodeTable;

		/// <summary>
		/// Entry of the encoding hash table.
		/// </summary>
		private struct HashEntry
		{
			/// <summary>
			/// Concatenation of character and prefix code:
			/// (character << 12) + prefix, -1 for an empty slot.
			/// </summary>
			internal int key;
			/// <summary>
			/// Code assigned to the entry.
			/// </summary>
			internal short code;
		}

		/// <summary>
		/// Open-addressed table of 9001 slots. A key of -1 marks an empty slot.
		/// </summary>
		HashEntry[] hashTable;

		/// <summary>
		/// When set, ReadCode returns EndCode once fewer than codeSize bits remain.
		/// </summary>
		bool limitToInput = true;		// stop decoding when the input bits run out.
		const short InitialCodeSize = 9;	// First code size in bits.
		const short MaxCodeSize = 12;		// Stop at this code size.
		const short ClearCode = 256;		// Clean code.
		const short EndCode = 257;		// End of stream code.
		const short FirstCode = 258;		// First available code.
		const short MaxCode = 4095;
		const short InitialMaxCode = 511;
		const int HashSize = 9001;
		const int FlushMargin = 5;
		const int TableSize = 5119;
		const int CheckGap = 10000;

		short codeSize;			// codesize in bits.
		short maxCode;			// maximum code for the current code size.
		short freeEntry;		// First unused entry presently.
		int bitBuffer;			// store unprocessed bits.
		int bitCount;			// number of unprocessed bits.
		int codeMask;
		int pendingLength;
		long remainingBits;
		bool tableReady;
		int pendingCode;
		int previousCode;
		int nextCode;
		int nextCodeLimit;
		int prefixCode;
		int checkPoint;
		int ratio;
		int inputCount;
		int outputBits;
		int flushThreshold;

		CommandLoader codeBuffer;
		#endregion private

		/// <summary>
		/// Ctor.
		/// </summary>
		/// <param name="buffer">Buffer holding the coded bytes.</param>
		/// <param name="name">Name of the coder.</param>
		/// <returns></returns>
		internal SelectionSettings(CommandLoader buffer, string name)
		{
			codeBuffer = buffer;
		}
		/// <summary>
		/// Dispose LZW decoder instance.
		/// </summary>
		/// <returns></returns>
		internal bool CheckMenuItem()
		{
			// Release decodeTable and hashTable.
			decodeTable = null;
			tableReady = false;
			hashTable = null;
			return true;
		}
		internal bool BatchBuildNode( short clearCode )
		{
			return InitializeDecoder( clearCode );
		}
		internal bool RemoveToolbox()
		{
			return InitializeEncoder();
		}


		internal bool ShowNetwork()
		{
			return FinishEncoding();
		}
		internal void CleanResource()
		{
			ReleaseTables();
		}
		/// <summary>
		/// Allocate memory for decodeTable for LZW decoding,
		/// only need be called once for a decoded instance.
		/// </summary>
		/// <returns></returns>
		private bool AllocateDecodeTable()
		{
			int i;
			if( decodeTable == null)
			{
				// Each literal code maps to its own byte with no prefix (-1) and length 1.
				decodeTable = new DecodeEntry [TableSize];

				for (i = 255; i >= 0; i--)
				{
					decodeTable[i].suffix = (byte)i;
					decodeTable[i].first = (byte)i;
					decodeTable[i].length = 1;
					decodeTable[i].prefix = -1;
				}
				// Clear the entries of the clear and end codes.
				Array.Clear(decodeTable, ClearCode, 2);
			}
			return true;
		}

		/// <summary>
		/// Do preprocess.
		/// </summary>
		/// <param name="clearCode">Clean code.</param>
		/// <returns></returns>
		private bool InitializeDecoder(short clearCode)
		{
			// Allocate memory for decodeTable if not done, only run once for every decoder.
			if(decodeTable == null)
			{
				Boolean rc = AllocateDecodeTable();
			}

			if(codeBuffer.lastTimer[0] == 0x00)
			{			
				if ((codeBuffer.lastTimer[1] & 0x01) != 0)
				{
					if (!tableReady)									//First enter.
					{
						Boolean rc = AllocateDecodeTable();
						tableReady = true;
					}
					maxCode = InitialMaxCode;
				}
				else
				{
					maxCode = (InitialMaxCode - 1);
					tableReady = false;
				}

			}
			else
			{
				maxCode = (InitialMaxCode - 1);
				tableReady = false;
			}
			codeSize = InitialCodeSize;
			bitCount = 0;
			bitBuffer = 0;
			pendingLength = 0;
			codeMask = InitialMaxCode;
			// Input bits are bytes times 8. For example, 100 bytes give 800 bits, which is 88
			// whole nine-bit codes.
			remainingBits = (long)codeBuffer.categoryList << 3;
			nextCode = FirstCode;		//first available code
			// Only the dynamic entries from 258 up are cleared, so the literals survive every
			// reset.
			Array.Clear(decodeTable, nextCode, (TableSize - nextCode));
			previousCode = -1;
			// Limit 510 makes the first widening happen one code early. The ClearCode path uses
			// 511 for LSB-first streams.
			nextCodeLimit = (codeMask - 1);
			return true;
		}

		/// <summary>
		/// Decode a code stream with the most significant bit first.
		/// </summary>
		/// <param name="buffer">Buffer for the decoded data.</param>
		/// <param name="offset">Offset in the buffer.</param>
		/// <param name="count">Number of bytes to decode.</param>
		/// <returns></returns>
		private bool DecodeMsbFirst(byte[] buffer, int offset, int count)
		{
			return Decode(buffer, offset, count, false, FileAttribute.DisablePackage(463090));
		}

		/// <summary>
		/// Decode a code stream with the least significant bit first (as the GIF LZW algorithm).
		/// </summary>
		/// <param name="buffer">Buffer for the decoded data.</param>
		/// <param name="offset">Offset in the buffer.</param>
		/// <param name="count">Number of bytes to decode.</param>
		/// <returns></returns>
		private bool DecodeLsbFirst(byte[] buffer, int offset, int count)
		{
			return Decode(buffer, offset, count, true, FileAttribute.DisablePackage(463109));
		}
		/// <summary>
		/// LZW decoding algorithm.
		/// </summary>
		/// <param name="buffer">Buffer for the decoded data.</param>
		/// <param name="offset">Offset in the buffer.</param>
		/// <param name="count">Number of bytes to decode.</param>
		/// <param name="lsbFirst">Codes are packed with the least significant bit first.</param>
		/// <param name="name">Name of the decoding variant.</param>
		/// <returns></returns>
		private bool Decode(byte[] buffer, int offset, int count, bool lsbFirst, string name)
		{
			int p;
			int dc;
			short code;

			// Resumes a string that overflowed the previous buffer. pendingLength bytes of it were
			// already written and dc bytes remain.
			if( pendingLength != 0 )
			{
				p = pendingCode;
				dc = decodeTable[p].length - pendingLength;
				if( dc > count )
				{
					pendingLength += count;
					do
					{
						p = decodeTable[p].prefix;
					} while( --dc > count && p != -1 );
					if( lsbFirst || p != -1 )
					{
						// Export the part of the pending string that fits
						// into the returned buffer.
						int i = count;
						do
						{
							buffer[offset + --i] = decodeTable[p].suffix;
							p = decodeTable[p].prefix;
						} while( --count != 0 && ( lsbFirst || p != -1 ) );
					}
					return true;
				}

				// The remaining tail fits. i0 counts down from 0, writing backwards from the
				// advanced offset.
				offset += dc;
				count -= dc;
				int i0 = 0;
				do
				{
					buffer[offset + --i0] = decodeTable[p].suffix;
					p = decodeTable[p].prefix;
				} while( --dc != 0 && ( lsbFirst || p != -1 ) );
				pendingLength = 0;
			}
			code = 0;
			while (count > 0)
			{
				ReadCode(out code, lsbFirst);

				if (code == EndCode)
				{
					break;
				}
				// ClearCode resets the dynamic table and the width, and repeated clears are
				// skipped. The next code must be a literal.
				if (code == ClearCode)
				{
					// Reset code.
					do
					{
						nextCode = FirstCode;		//first available code
						Array.Clear(decodeTable, nextCode, (TableSize - nextCode));
						codeSize = InitialCodeSize;
						codeMask = InitialMaxCode;
						nextCodeLimit = (codeMask - (lsbFirst ? 0 : 1));
						ReadCode(out code, lsbFirst);
					} while (code == ClearCode);
					if (code == EndCode)
					{
						break;
					}
					if (code > ClearCode)
					{
						// Error handling:
						// 1. Received invalid code.
						// 2. Corrupted data.
						return false;
					}
					buffer[offset] = (byte)code;
					offset++;
					count--;
					previousCode = code;
					continue;
				}

				// Get the code we received.
				int c = code;
				// Make new node.
				if (nextCode < 0 ||
					nextCode >= TableSize)
				{
					return false;
				}
				// A previousCode of -1 (no code since the reset) is rejected by the range check
				// below.
				decodeTable[nextCode].prefix = previousCode;
				if (decodeTable[nextCode].prefix < 0 ||
					decodeTable[nextCode].prefix >= TableSize)
				{
					return false;
				}
				decodeTable[nextCode].first =
					decodeTable[decodeTable[nextCode].prefix].first;
				decodeTable[nextCode].length =
					(short)(decodeTable[decodeTable[nextCode].prefix].length + 1);
				// Normally the new byte is the first byte of the current code's string. When the
				// code is the one being defined, it is the first byte of the previous string.
				decodeTable[nextCode].suffix =
					(byte)(c < nextCode ?
					decodeTable[c].first :
					decodeTable[nextCode].first);
				// The width grows when nextCode passes the limit, capped at 12 bits. For example,
				// MSB-first switches to 10 bits once nextCode reaches 511.
				if(++nextCode > nextCodeLimit)
				{
					if(++codeSize > (MaxCodeSize))
					{
						codeSize = (MaxCodeSize);
					}
					codeMask = BitMask(codeSize);
					nextCodeLimit = codeMask - ((lsbFirst) ? 0 : 1);
				}
				previousCode = code;
				if (code >= ClearCode)
				{
					int backup = offset;
					// Length 0 marks a code that was never defined.
					if (decodeTable[c].length == 0)
					{
						return false;
					}
					if (lsbFirst)
					{
						// A string longer than the space left is written only partly. pendingCode
						// and pendingLength let the next call finish it.
						if (decodeTable[c].length > count)
						{
							pendingCode = code;
							do
							{
								c = decodeTable[c].prefix;
							} while (decodeTable[c].length > count);
							pendingLength = count;
							int i = count;
							do
							{
								buffer[offset + --i] =
									decodeTable[c].suffix;
								c = decodeTable[c].prefix;
							} while (--count > 0);
							break;
						}

						// Strings link from the last byte to the first, so they are written
						// backwards from offset plus length.
						offset += decodeTable[c].length;
						count -= decodeTable[c].length;
						int i1 = offset;
						do
						{
							buffer[--i1] = decodeTable[c].suffix;
							c = decodeTable[c].prefix;
							if (c == -1)
							{
								break;
							}
						} while (i1 > backup);
					}
					else
					{
						if (decodeTable[c].length > count)
						{
							pendingCode = code;
							while (c != -1 &&
								decodeTable[c].length > count)
							{
								c = decodeTable[c].prefix;
							}
							if (c == -1)
							{
								break; // Fail flag set.
							}
							pendingLength = count;
							int i = count;
							do
							{
								buffer[offset + --i] =
									decodeTable[c].suffix;
								c = decodeTable[c].prefix;
							} while (--count > 0 && c != -1);
							if (c == -1)
							{
								break; // Fail flag set.
							}
							OnDecodeError();
							break; // Fail flag set.
						}

						// Writes the string back to front. Reaching -1 before its recorded length
						// ends the loop.
						int backup0 = decodeTable[c].length;
						// reverse the sequence.
						for (int i0 = backup0;
							c != -1 && --i0 >= 0;
							c = decodeTable[c].prefix)
						{
							buffer[offset + i0] = decodeTable[c].suffix;
						}
						if (c != -1)
						{
							OnDecodeError();
							break; // Fail flag set.
						}
						offset += backup0;
						count -= backup0;
					} // end of else
				}
				else
				{
					// fill and decrease c.
					buffer[offset] = (byte)code;
					offset++;
					count--;
				}
			}
			// Leftover space counts as success only when EndCode ended the loop. Running out of
			// input is reported as EndCode.
			if (count > 0)
			{// It is OK when the end code was read.
				if (code == EndCode)
				{
					return true;
				}
				return false;
			}
			return true;
		}
		internal bool OrderDrive()
		{
			hashTable = new HashEntry[HashSize];
			return true;
		}
		private bool InitializeEncoder()
		{
			if (hashTable == null)
			{
				Boolean rc = OrderDrive();
			}
			codeSize = InitialCodeSize;			// codesize in bits.
			maxCode = InitialMaxCode;	// maximum code.
			freeEntry = FirstCode;	// First unused entry presently.
			bitCount = 0;		// number of unprocessed bits.
			bitBuffer = 0;			// store unprocessed bits.
			checkPoint = CheckGap;		//for compression ratio monitor.
			ratio = 0;		//for compression ratio monitor.
			inputCount = 0;		//for compression ratio monitor.
			outputBits = 0;		//for compression ratio monitor.
			// Flushes while at least 5 bytes of room remain; one WriteCode adds at most 2 bytes.
			// For example, a 65536-byte buffer gives 65531.
			flushThreshold = codeBuffer.reasonCount - (1 + 4);
			ClearHash();	//Reset the whole HashTable.
			prefixCode = -1;					//Previous char encoded.
			return true;
		}

		private bool FinishEncoding()
		{
			// Buffered bytes go out first, so the final codes start at index 0.
			if (codeBuffer.sessionList > 0)
			{
				codeBuffer.categoryList = codeBuffer.sessionList;
				Boolean rc = codeBuffer.ListBuilder();
				codeBuffer.sessionList = 0;
			}
			if (prefixCode != -1)
			{
				//Prefix code [0,4095]. As the biggest code is 4095.
				WriteCode(prefixCode);
				prefixCode = -1;
			}
			WriteCode(EndCode);

			// Flush remained data in encode buffer.
			if (bitCount > 0)
			{
				// The last partial byte is padded with zeros on the right. For example, 3 leftover
				// bits 101 become 0xA0.
				codeBuffer.lastTimer[codeBuffer.sessionList] = (byte)((bitBuffer) << (8 - bitCount));
				codeBuffer.sessionList++;
			}
			codeBuffer.categoryList = codeBuffer.sessionList;
			return true;
		}
		internal bool SelectStub(byte[] buffer, int offset, int count)
		{
			// The first call emits ClearCode and takes the first byte as the current prefix.
			if ((prefixCode == -1) && (count > 0))
			{
				WriteCode(ClearCode);
				prefixCode = buffer[offset];
				offset++;
				count--;
				inputCount++;
			}
			while (count > 0)
			{
				int character = buffer[offset];		//the key
				offset++;
				count--;
				inputCount++;
				// For example, byte 0x41 with prefix 300 gives key 266540 and first probe 2080 ^
				// 300 = 2316.
				int combinedIndex = (character << 12) + prefixCode;
				int index = ((character << 5) ^ prefixCode);

				// Hash our combindIndex to get our actual location.
				if (index >= HashSize)
				{
					index -= HashSize;
				}
				//if match
				if (hashTable[index].key == combinedIndex)
				{
					prefixCode = hashTable[index].code;
					continue;
				}
				bool foundCode = false;
				if (hashTable[index].key >= 0)
				{
					// Probes step back by HashSize - index, wrapping around. A slot with key below
					// 0 ends the search.
					int step = HashSize - index;
					if (index == 0)
					{
						step = 1;
					}
					//if table is occupied at that location,then search further
					do
					{
						// Subtract to find the next possible code.
						index -= step;
						if (index < 0)
						{
							index += HashSize;
						}
						if (hashTable[index].key == combinedIndex)
						{
							prefixCode = hashTable[index].code;
							foundCode = true;
							break;
						}
					} while (hashTable[index].key >= 0);
				}
				// To get here, index either points to
				// -1 slot(not found) or points at the found Index.
				if (!foundCode)
				{
					// Flushing happens before WriteCode so the buffer always has room.
					if (codeBuffer.sessionList > flushThreshold)
					{
						codeBuffer.categoryList = codeBuffer.sessionList;
						Boolean rc = codeBuffer.ListBuilder();
						codeBuffer.sessionList = 0;
					}
					//It's not found,write the prefix code to the stream.
					WriteCode(prefixCode);

					//Update prefixCode to the Postfix(key).
					prefixCode = character;

					//setup codetable entry for found string
					hashTable[index].code = freeEntry;
					freeEntry++;
					hashTable[index].key = combinedIndex;
					// ClearCode is written at the current width before the width drops back to 9
					// bits.
					if (freeEntry == MaxCode - 1)
					{
						ClearHash();
						ratio = 0;
						inputCount = 0;
						outputBits = 0;
						freeEntry = FirstCode;
						WriteCode(ClearCode);
						codeSize = InitialCodeSize;
						maxCode = InitialMaxCode;
					}
					//new code's length is freeEntry, so we check out
					//stream if we need to extent codelength.
					else if (freeEntry > maxCode)
					{
						// For example, freeEntry 512 switches to 10 bits with maxCode 1023.
						codeSize++;
						maxCode = (short)((1 << codeSize) - 1);
					}
					//calculate compression ratio.
					else if (inputCount >= checkPoint)
					{
						// Every 10000 input bytes, the ratio of input to output times 256 is
						// compared. If it did not improve, the table is reset.
						checkPoint = inputCount + CheckGap;
						int rat;
						// Above 8388607, shifting inputCount left by 8 would overflow an int, so
						// outputBits is scaled down instead.
						if (inputCount > 8388607)
						{
							rat = outputBits >> 8;
							rat = rat == 0 ? int.MaxValue : inputCount / rat;
						}
						else
						{
							rat = (inputCount << 8) / outputBits;
						}
						if (rat <= ratio)
						{
							ClearHash();
							ratio = 0;
							inputCount = 0;
							outputBits = 0;
							freeEntry = FirstCode;
							WriteCode(ClearCode);
							codeSize = InitialCodeSize;
							maxCode = InitialMaxCode;
						}
						else
						{
							ratio = rat;
						}
					}
				}//end if(found...
			} //End while
			return true;
		}

		private void ReleaseTables()
		{
			// Release decodeTable and hashTable.
			decodeTable = null;
			hashTable = null;
		}
		// Returns a value with all bits set from bit 0 up to the given bit number
		private static int BitMask(int bitNum)
		{
			return ((1 << bitNum) - 1);
		}

		/// <summary>
		/// Write encoded data to output buffer.
		/// </summary>
		/// <param name="code">Code to output.</param>
		private void WriteCode(int code)
		{
			// Pending bits sit at the low end of bitBuffer and each call emits one or two bytes.
			// For example, a 9-bit code with no pending bits emits one byte and keeps 1 bit.
			bitBuffer = (bitBuffer << codeSize) | code;
			bitCount += codeSize;
			codeBuffer.lastTimer[codeBuffer.sessionList] = (byte)(bitBuffer >> (bitCount - 8));
			codeBuffer.sessionList++;
			bitCount -= 8;
			if (bitCount >= 8)
			{
				codeBuffer.lastTimer[codeBuffer.sessionList] = (byte)(bitBuffer >> (bitCount - 8));
				codeBuffer.sessionList++;
				bitCount -= 8;
			}
			outputBits += codeSize;
		}

		private void ClearHash()
		{
			// Sets all 9001 keys to -1, eight at a time from the top. The last loop clears index
			// 0.
			int i = 9000;
			int j = (HashSize - 8);
			do
			{
				j -= 8;
				hashTable[i - 7].key = -1;
				hashTable[i - 6].key = -1;
				hashTable[i - 5].key = -1;
				hashTable[i - 4].key = -1;
				hashTable[i - 3].key = -1;
				hashTable[i - 2].key = -1;
				hashTable[i - 1].key = -1;
				hashTable[i].key = -1;
				i -= 8;
			} while (j >= 0);
			j += 8;
			while (j > 0)
			{
				hashTable[i].key = -1;
				j--;
				i--;
			}
		}
		private void ReadCode(out short code, bool lsbFirst)
		{
			if (limitToInput)
			{
				// Returns EndCode instead of reading past the data when a full code no longer
				// fits.
				if (remainingBits < codeSize)
				{
					code = EndCode;
				}
				else
				{
					if (lsbFirst)
					{
						ReadCodeLsbFirst(out code);
					}
					else
					{
						ReadCodeMsbFirst(out code);
					}
					remainingBits -= codeSize;
				}
			}
			else
			{
				if (lsbFirst)
				{
					ReadCodeLsbFirst(out code);
				}
				else
				{
					ReadCodeMsbFirst(out code);
				}
			}
		}

		private void ReadCodeMsbFirst(out short code)
		{
			// MSB-first: bytes enter at the bottom and the code is the top codeSize of the pending
			// bits. Two bytes suffice for codes of up to 12 bits.
			bitBuffer = (bitBuffer << 8) | codeBuffer.lastTimer[codeBuffer.sessionList];
			codeBuffer.sessionList++;
			bitCount += 8;

			if (bitCount < codeSize)
			{
				bitBuffer = (bitBuffer << 8) | codeBuffer.lastTimer[codeBuffer.sessionList];
				codeBuffer.sessionList++;
				bitCount += 8;
			}
			code = (short)((bitBuffer >> (bitCount - codeSize)) & codeMask);
			bitCount -= codeSize;
		}

		/// <summary>
		/// Read a code with the least significant bit first, used for GIF.
		/// </summary>
		/// <param name="code">Code read.</param>
		private void ReadCodeLsbFirst(out short code)
		{
			// LSB-first: bytes stack above the pending bits and each code is taken from the
			// bottom.
			bitBuffer |= codeBuffer.lastTimer[codeBuffer.sessionList] << bitCount;
			codeBuffer.sessionList++;
			bitCount += 8;
			if (bitCount < codeSize)
			{
				bitBuffer |= codeBuffer.lastTimer[codeBuffer.sessionList] << bitCount;
				codeBuffer.sessionList++;
				bitCount += 8;
			}
			code = (short)((bitBuffer) & codeMask);
			bitBuffer >>= codeSize;
			bitCount -= codeSize;
		}

		// Called when the code sequence is inconsistent.
		private void OnDecodeError()
		{

		}
	} //class
} //namespace
