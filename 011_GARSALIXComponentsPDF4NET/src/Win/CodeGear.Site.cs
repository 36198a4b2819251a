/*
 * Compresses and decompresses LZW data held in a DiskConverter's cancelCache byte array, using
 * versionEnabled as the read or write position. Encoding resets state with ExtractMenuItem, feeds
 * each block of input to IncreasePackage, and ends with UnregisterXmlFile, which emits the last
 * string code, the end code and a padded final byte. The encoder packs 9- to 12-bit codes MSB
 * first and uses an open-addressed hash table to map (prefix code, byte) pairs to codes. Decoding
 * starts with GenerateServer, which sizes the input from optionsHeader; Decode then rebuilds
 * strings from a prefix-chained table and reads codes MSB or LSB first. Both directions share
 * codeLength, bitBuffer and bitCount, so each relies on its own initializer having run last;
 * GenerateView and ChangeDevice drop the tables, and the initializers allocate new ones.
 */
using System;
using System.Linq;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// LZW encoder and decoder that works on the buffer of a <see cref="DiskConverter"/>.
    /// </summary>
    internal class ProcessSite
    {
        #region Declarations

        /// <summary>
        /// Codes start 9 bits wide and never grow past 12 bits, so no code exceeds 4095.
        /// </summary>
        private const short MinCodeLength = 9;
        private const short MaxCodeLength = 12;
        /// <summary>
        /// 256 and 257 follow the 256 single-byte codes, so the first string code is 258.
        /// </summary>
        private const short ClearCode = 256;
        private const short EndOfInformation = 257;
        private const short FirstFreeCode = 258;
        private const short MaxCode = 4095;
        private const short InitialCodeMask = 511;
        /// <summary>
        /// 9001 slots leave plenty of free room above the at most 3836 string codes (258 to 4093)
        /// that exist before a reset, so probing for a free slot always ends.
        /// </summary>
        private const int HashTableSize = 9001;
        private const int HashShift = 5;
        /// <summary>
        /// nextEntry is checked against this size before each insert, and Decode fails once the
        /// table is full.
        /// </summary>
        private const int DecodeTableSize = 5119;
        /// <summary>
        /// The encoder re-measures its compression ratio after each further 10000 input bytes.
        /// </summary>
        private const int CheckInterval = 10000;

        private short codeLength;
        private short codeLimit;
        private short nextCode;
        /// <summary>
        /// Between calls bitCount stays under 8, and only the low bitCount bits of bitBuffer are
        /// still unwritten or unread.
        /// </summary>
        private int bitBuffer;
        private int bitCount;
        private int codeMask;
        /// <summary>
        /// Number of leading bytes of pendingCode's string already delivered when an output block
        /// filled in the middle of it; 0 when nothing is pending.
        /// </summary>
        private int pendingLength;
        /// <summary>
        /// Bits of input left to decode; ReadCode answers with the end code once fewer than one
        /// code's width remain.
        /// </summary>
        private long remainingBits;
        private bool oldStyle;
        private int pendingCode;
        /// <summary>
        /// Code decoded just before the current one, which becomes the prefix of the next table
        /// entry; -1 means no clear code has been read yet.
        /// </summary>
        private int previousCode;
        private int nextEntry;
        /// <summary>
        /// When nextEntry passes this value, the decoder widens codes by one bit.
        /// </summary>
        private int maxEntry;
        private DecodeEntry[] decodeTable;
        /// <summary>
        /// Encoder's current string, held as its code; -1 before the first byte and after
        /// finishing.
        /// </summary>
        private int currentCode;
        private int nextCheck;
        /// <summary>
        /// Last measured input bytes per output bit, scaled by 256; bytesIn and bitsOut count from
        /// the last reset.
        /// </summary>
        private int ratio;
        private int bytesIn;
        private int bitsOut;
        /// <summary>
        /// Write position above which IncreasePackage empties the buffer before emitting codes.
        /// </summary>
        private int flushThreshold;
        private HashEntry[] hashTable;
        private DiskConverter buffer;
        private bool checkRemainingBits = true;

        /// <summary>
        /// Entry of the decoding table: prefix code, string length,
        /// last byte and first byte of the string.
        /// </summary>
        private struct DecodeEntry
        {
            /// <summary>
            /// Prefix is -1 for the 256 single-byte roots; a string is read backward from its code
            /// by following prefixes.
            /// </summary>
            internal int prefix;
            internal short length;
            internal byte suffix;
            /// <summary>
            /// Lets a new entry take its first byte without walking the prefix chain.
            /// </summary>
            internal byte firstByte;
        }

        /// <summary>
        /// Entry of the encoding hash table: key and assigned code.
        /// </summary>
        private struct HashEntry
        {
            /// <summary>
            /// Key is (byte &lt;&lt; 12) + prefix code, or -1 when the slot is free; bytes fit in 8
            /// bits and codes in 12, so distinct pairs never share a key.
            /// </summary>
            internal int key;
            internal short code;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessSite"/> class.
        /// </summary>
        /// <param name="buffer">The data buffer.</param>
        /// <param name="name">Not used.</param>
        internal ProcessSite(DiskConverter buffer, string name)
        {
            this.buffer = buffer;
        }

        #endregion

        #region Public

        /// <summary>
        /// Releases the tables and resets the decoder state.
        /// </summary>
        internal bool GenerateView()
        {
            // After this, InitializeDecoder and InitializeEncoder allocate fresh tables.
            decodeTable = null;
            oldStyle = false;
            hashTable = null;

            return true;
        }

        /// <summary>
        /// Prepares the decoder.
        /// </summary>
        internal bool GenerateServer(short value)
        {
            // Must run before any Decode call, because it sets remainingBits, the code width and
            // the empty string table.
            return InitializeDecoder(value);
        }

        /// <summary>
        /// Prepares the encoder.
        /// </summary>
        internal bool ExtractMenuItem()
        {
            // Must run before IncreasePackage, which uses the hash table without a null check.
            return InitializeEncoder();
        }

        /// <summary>
        /// Finishes the encoded output.
        /// </summary>
        internal bool UnregisterXmlFile()
        {
            // Call once after the last IncreasePackage call.
            return FinishEncoding();
        }

        /// <summary>
        /// Frees the tables.
        /// </summary>
        internal void ChangeDevice()
        {
            ReleaseTables();
        }

        #endregion

        #region Private

        /// <summary>
        /// Builds the decoding table.
        /// </summary>
        private bool BuildDecodeTable()
        {
            if (decodeTable == null)
            {
                decodeTable = new DecodeEntry[DecodeTableSize];

                // Fills codes 255 down to 0 as one-byte strings whose first and last byte is the
                // code itself; the do-while stops after it handles 0.
                int code = 255;
                int current;
                do
                {
                    decodeTable[code].suffix = (byte)code;
                    decodeTable[code].firstByte = (byte)code;
                    decodeTable[code].length = 1;
                    decodeTable[code].prefix = -1;
                    current = code; code = current - 1;
                } while (current != 0);

                // Entries 256 and 257 stand for the clear and end codes and hold no string.
                Array.Clear(decodeTable, 256, 2);
            }

            return true;
        }

        /// <summary>
        /// Resets the decoder state.
        /// </summary>
        private bool InitializeDecoder(short value)
        {
            if (decodeTable == null)
            {
                BuildDecodeTable();
            }

            // Checks the first two buffered bytes: a zero byte followed by a byte with its low bit
            // set selects codeLimit 511 and the oldStyle path, which rebuilds the table once on
            // entry; anything else selects 510.
            if (buffer.cancelCache[0] == 0 &&
                (buffer.cancelCache[1] & 1) != 0)
            {
                if (!this.oldStyle)
                {
                    this.BuildDecodeTable(); this.oldStyle = true;
                }
                codeLimit = 511;
            }
            else
            {
                codeLimit = 510;
                this.oldStyle = false;
            }

            codeLength = MinCodeLength;
            bitCount = 0;
            bitBuffer = 0;
            pendingLength = 0;
            codeMask = InitialCodeMask;
            // optionsHeader is a byte count, so shifting by 3 turns it into bits; for example, 100
            // bytes give 800 bits.
            remainingBits = (long)buffer.optionsHeader << 3;
            nextEntry = FirstFreeCode;
            // 258 + 4861 = 5119, so every string entry up to the end of the table is cleared, and
            // codes not yet defined have length 0.
            Array.Clear(decodeTable, nextEntry, 4861);
            previousCode = -1;
            // Sets the MSB-first growth point: codes widen once nextEntry passes 510.
            maxEntry = codeMask - 1;

            return true;
        }

        /// <summary>
        /// Decodes codes stored MSB first.
        /// </summary>
        private bool DecodeMsbFirst(byte[] output, int offset, int count)
        {
            return this.Decode(output, offset, count, false, TextFileType.RemoveWindow(461442));
        }

        /// <summary>
        /// Decodes codes stored LSB first.
        /// </summary>
        private bool DecodeLsbFirst(byte[] output, int offset, int count)
        {
            return Decode(output, offset, count, true, TextFileType.RemoveWindow(461461));
        }

        /// <summary>
        /// Decodes up to <paramref name="count"/> bytes into <paramref name="output"/>.
        /// </summary>
        private bool Decode(byte[] output, int offset, int count, bool lsbFirst, string mode)
        {
            // Finishes a string that was cut off by the previous call. Example: for a 10-byte
            // string with 4 bytes already delivered, 6 remain. With count 3, bytes 4 to 6 go out
            // and pendingLength becomes 7; a later call with count 5 writes the last 3 bytes and
            // goes on with new codes.
            if (pendingLength != 0)
            {
                int entry = pendingCode;
                int remaining = decodeTable[entry].length - pendingLength;
                if (remaining > count)
                {
                    pendingLength += count;
                    // Walks back until the entry's length is pendingLength + count, which is the
                    // last byte to emit now.
                    do
                    {
                        entry = decodeTable[entry].prefix;
                    } while (--remaining > count && entry != -1);

                    if (lsbFirst || entry != -1)
                    {
                        int position = count;
                        do
                        {
                            output[offset + --position] = decodeTable[entry].suffix;
                            entry = decodeTable[entry].prefix;
                        } while (--count != 0 && (lsbFirst || entry != -1));
                    }

                    return true;
                }

                // The rest fits: offset moves past it, and the bytes are filled in backward using
                // negative indices from the new offset.
                offset += remaining; count -= remaining;
                int back = 0;
                do
                {
                    output[offset + --back] = decodeTable[entry].suffix;
                    entry = decodeTable[entry].prefix;
                } while (--remaining != 0 && (lsbFirst || entry != -1));

                pendingLength = 0;
            }

            short symbol = 0;
            while (versionCheck(count))
            {
                // Running out of input bits also produces the end code, so the loop stops at the
                // end of the data.
                ReadCode(out symbol, lsbFirst);

                if (symbol == EndOfInformation)
                {
                    break;
                }

                if (symbol == ClearCode)
                {
                    // Skips consecutive clear codes; each one resets the table to 258 entries and
                    // the width to 9 bits.
                    do
                    {
                        nextEntry = FirstFreeCode;
                        Array.Clear(decodeTable, nextEntry, 4861);
                        // LSB-first streams widen at 512 entries, and MSB-first streams one entry
                        // earlier.
                        codeLength = MinCodeLength; codeMask = InitialCodeMask; maxEntry = codeMask - (lsbFirst ? 0 : 1);

                        ReadCode(out symbol, lsbFirst);
                    }
                    while (symbol == ClearCode);
                    if (symbol == EndOfInformation)
                    {
                        break;
                    }

                    // After a clear code only a literal byte can follow, because no string codes
                    // exist yet.
                    if (symbol > ClearCode) { return false; }

                    // The literal creates no table entry; it becomes the prefix of the next one.
                    output[offset] = unchecked((byte)symbol); ++offset; --count; previousCode = symbol;
                    continue;
                }

                int code = symbol;

                // Each later code adds one entry: the previous string plus the first byte of the
                // current string.
                if (nextEntry < 0 || nextEntry >= DecodeTableSize) { return false; }
                decodeTable[nextEntry].prefix = this.previousCode;

                // This also fails when previousCode is -1, so a stream must begin with a clear
                // code.
                if (decodeTable[nextEntry].prefix < 0 ||
                    decodeTable[nextEntry].prefix >= DecodeTableSize)
                { return false; }
                decodeTable[nextEntry].firstByte = decodeTable[decodeTable[nextEntry].prefix].firstByte;
                decodeTable[nextEntry].length = (short)(decodeTable[decodeTable[nextEntry].prefix].length + 1);
                // When code equals the entry being built, its string is not defined yet, so its
                // first byte is the previous string's first byte, which was just copied into this
                // entry.
                decodeTable[nextEntry].suffix = code < nextEntry ? decodeTable[code].firstByte : decodeTable[nextEntry].firstByte;
                nextEntry++;

                // Grow the code length when the table reaches its limit
                if (nextEntry > maxEntry)
                {
                    // Example for MSB first: adding entry 510 makes nextEntry 511, which is above
                    // maxEntry 510, so codes become 10 bits and maxEntry becomes 1022. At 12 bits
                    // the mask stays 4095.
                    codeLength++;
                    if (codeLength > MaxCodeLength)
                    {
                        codeLength = MaxCodeLength;
                    }
                    codeMask = GetMaxCode(codeLength);
                    maxEntry = codeMask - (lsbFirst ? 0 : 1);
                }

                // Recorded before the output walks below, which overwrite code.
                previousCode = symbol;
                if (symbol >= ClearCode)
                {
                    int start = offset;

                    // Codes above the entry just added still have length 0 from the last clear, so
                    // they are rejected here.
                    if (decodeTable[code].length == 0) { return false; }

                    if (lsbFirst)
                    {
                        // The string does not fit: the decoder walks to its prefix of length
                        // count, writes those bytes, and records pendingCode and pendingLength so
                        // the next call delivers the rest.
                        if (decodeTable[code].length > count)
                        {
                            this.pendingCode = symbol;

                            do { code = this.decodeTable[code].prefix; }
                            while (this.decodeTable[code].length > count);

                            this.pendingLength = count;
                            int position = count;
                            do
                            {
                                output[offset + --position] = decodeTable[code].suffix;
                                code = decodeTable[code].prefix;
                            }
                            while (--count != 0);

                            break;
                        }

                        // Strings are stored last byte first along the prefix chain, so each one
                        // is written backward from the end of its slot.
                        offset += decodeTable[code].length; count -= decodeTable[code].length;
                        int end = offset;

                        do
                        {
                            output[--end] = decodeTable[code].suffix;
                            code = decodeTable[code].prefix;

                            if (code == -1) { break; }
                        } while (end > start);
                    }
                    else
                    {
                        // Same split as the LSB-first case, but every step also checks for the -1
                        // root.
                        if (decodeTable[code].length > count)
                        {
                            this.pendingCode = symbol;

                            do { code = this.decodeTable[code].prefix; }
                            while (code != -1 && (this.decodeTable[code].length > count));

                            if (code == -1)
                            {
                                break;
                            }

                            this.pendingLength = count;
                            int position = count;
                            do
                            {
                                output[offset + --position] = decodeTable[code].suffix;
                                code = decodeTable[code].prefix;
                            } while (--count != 0 && code != -1);

                            // In a consistent chain the walk reaches -1 just as count reaches 0,
                            // so this break is the normal exit after a partial string.
                            if (code == -1) { break; }

                            this.OnIncompleteString();
                            break;
                        }

                        int length = decodeTable[code].length;

                        int index = length;
                        do
                        {
                            int value = decodeTable[code].suffix; code = decodeTable[code].prefix;
                            output[offset + --index] = (byte)value;
                        } while (code != -1 && index > 0);

                        // A chain longer than its recorded length stops decoding without advancing
                        // offset.
                        if (code != -1)
                        {
                            this.OnIncompleteString(); break;
                        }

                        offset += length; count -= length;
                    }
                    continue;
                }

                // Codes below 256 are the byte itself.
                output[offset] = (byte)symbol;
                ++offset; --count;
            }

            // A short fill counts as success only when the stream ended; partial-string exits
            // leave count at 0 and return true.
            if (count > 0)
            {
                return symbol == EndOfInformation;
            }

            return true;
        }

        /// <summary>
        /// Tells whether bytes are still requested.
        /// </summary>
        private static bool versionCheck(int count)
        {
            return count > 0;
        }

        /// <summary>
        /// Creates the encoding hash table.
        /// </summary>
        internal bool NavigatePath()
        {
            // Allocates a new table on each call, with every key at 0, which is a valid key;
            // ClearHashTable in InitializeEncoder must run before encoding.
            hashTable = new HashEntry[HashTableSize];
            return true;
        }

        /// <summary>
        /// Resets the encoder state.
        /// </summary>
        private bool InitializeEncoder()
        {
            if (hashTable == null)
            {
                this.NavigatePath();
            }

            codeLength = MinCodeLength; codeLimit = InitialCodeMask;
            nextCode = FirstFreeCode;
            bitCount = 0;
            this.bitBuffer = 0; nextCheck = CheckInterval;
            // Leaves five bytes below messageLength. IncreasePackage empties the buffer once
            // versionEnabled passes this position, and one input byte then writes at most two
            // codes of at most two bytes each.
            this.ratio = 0; bytesIn = 0; bitsOut = 0; flushThreshold =
 buffer.messageLength - 1 - 4;

            // Marks all slots free with key -1.
            ClearHashTable();

            // -1 makes the first IncreasePackage call start with a clear code.
            currentCode = -1;
            return true;
        }

        /// <summary>
        /// Writes the pending code, the end code and the remaining bits.
        /// </summary>
        private bool FinishEncoding()
        {
            // Empties the buffer first, so the final codes and padding, at most five bytes, start
            // at index 0.
            if (buffer.versionEnabled > 0)
            {
                buffer.optionsHeader = buffer.versionEnabled;
                buffer.GenerateStub();
                buffer.versionEnabled = 0;
            }

            // Emits the string still being matched.
            if (currentCode != -1)
            {
                WriteCode(currentCode);
                currentCode = -1;
            }

            WriteCode(EndOfInformation);
            // Moves the remaining bitCount bits to the top of the last byte and fills the rest
            // with zeros; for example, bits 101 become 0xA0.
            if (bitCount > 0)
            {
                buffer.cancelCache[buffer.versionEnabled] = unchecked((byte)(this.bitBuffer << (8 - bitCount)));
                ++buffer.versionEnabled;
            }

            // Output has no header and no trailer.
            buffer.optionsHeader = buffer.versionEnabled;
            return true;
        }

        /// <summary>
        /// Encodes <paramref name="count"/> bytes of <paramref name="data"/>.
        /// </summary>
        internal bool IncreasePackage(byte[] data, int offset, int count)
        {
            // A new stream opens with a clear code, and its first byte starts the current string.
            if (currentCode == -1 && count > 0)
            {
                WriteCode(ClearCode);
                currentCode = data[offset]; ++offset; --count; ++bytesIn;
            }

            while (count > 0)
            {
                int value = data[offset]; ++offset; --count; ++bytesIn;
                // key identifies the pair (current code, next byte), and slot is the first probe
                // position derived from the same two values.
                int key = (value << 12) + currentCode;
                int slot = ((value << HashShift) ^ currentCode);

                if (slot >= HashTableSize)
                {
                    slot -= HashTableSize;
                }

                // A hit means the longer string is already known, so matching goes on from it.
                if (hashTable[slot].key == key)
                {
                    currentCode = hashTable[slot].code;
                }
                else
                {
                    bool found = false;
                    if (hashTable[slot].key >= 0)
                    {
                        // Secondary probe: stepping back by 9001 - slot, modulo 9001, moves
                        // forward by the start slot each time, so probes from 100 go to 200, 300
                        // and so on. Slot 0 uses step 1 and walks downward from 9000.
                        int step = HashTableSize - slot;
                        if (slot == 0)
                        {
                            step = 1;
                        }

                        do
                        {
                            slot -= step;
                            if (slot < 0)
                            {
                                slot += HashTableSize;
                            }

                            if (hashTable[slot].key == key)
                            {
                                currentCode = hashTable[slot].code;
                                found = true;
                                break;
                            }
                        } while (hashTable[slot].key >= 0);
                    }

                    if (!found)
                    {
                        // Passes the bytes written so far to GenerateStub, with their count in
                        // optionsHeader, and restarts at index 0 so this step's codes fit.
                        if (buffer.versionEnabled > flushThreshold)
                        {
                            buffer.optionsHeader = buffer.versionEnabled;
                            buffer.GenerateStub();
                            buffer.versionEnabled = 0;
                        }

                        // Emits the code of the longest matched string; the unmatched byte starts
                        // the next string, and the matched string plus that byte is stored under
                        // nextCode.
                        WriteCode(currentCode); currentCode = value;
                        hashTable[slot].code = nextCode; ++nextCode; hashTable[slot]
                            .key = key;

                        // When nextCode reaches 4094 the table is reset. The clear code is written
                        // before codeLength drops back to 9, so it still uses the current 12-bit
                        // width.
                        if (nextCode == MaxCode - 1)
                        {
                            // Table is full
                            ClearHashTable(); this.ratio = 0; bytesIn = 0; bitsOut = 0; nextCode = FirstFreeCode;
                            WriteCode(ClearCode); codeLength = MinCodeLength; codeLimit = InitialCodeMask;
                        }
                        else if (nextCode > codeLimit)
                        {
                            // Example: assigning 511 makes nextCode 512, which is above 511, so
                            // codes become 10 bits and the limit becomes 1023. The code just
                            // written still used 9 bits.
                            ++codeLength; codeLimit = unchecked((short)GetMaxCode(codeLength));
                        }
                        else if (bytesIn >= nextCheck)
                        {
                            // Compares bytesIn * 256 / bitsOut with the last measured ratio.
                            nextCheck = bytesIn + CheckInterval;
                            int currentRatio;
                            // Above 0x7FFFFF, bytesIn << 8 would overflow an int, so bitsOut is
                            // scaled down instead; a zero result counts as the best possible
                            // ratio.
                            if (bytesIn > 0x007FFFFF)
                            {
                                currentRatio = bitsOut >> 8; currentRatio = currentRatio == 0 ? int.MaxValue : bytesIn / currentRatio;
                            }
                            else
                            {
                                // bitsOut is non-zero here because every reset, and the first
                                // call, writes a clear code that is counted.
                                currentRatio = (bytesIn << 8) / bitsOut;
                            }

                            // If compression did not improve, the table restarts with a clear code
                            // written at the current width; otherwise the new ratio is kept.
                            if (currentRatio <= this.ratio)
                            {
                                this.ClearHashTable(); this.ratio = 0; bytesIn = 0; bitsOut = 0; nextCode =
 FirstFreeCode; WriteCode(ClearCode); codeLength = MinCodeLength; codeLimit = InitialCodeMask;
                            }
                            else
                            {
                                this.ratio = currentRatio;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Frees the tables.
        /// </summary>
        private void ReleaseTables()
        {
            decodeTable = null;
            hashTable = null;
        }

        /// <summary>
        /// Gets the largest code for the given code length.
        /// </summary>
        private static int GetMaxCode(int length)
        {
            // For example, length 9 gives 511 and length 12 gives 4095.
            return (1 << length) - 1;
        }

        /// <summary>
        /// Writes a code to the output buffer, MSB first.
        /// </summary>
        private void WriteCode(int code)
        {
            // Codes go out MSB first. bitCount is under 8 on entry and a code adds 9 to 12 bits,
            // so one or two bytes are emitted and fewer than 8 bits stay pending. Example: 256 and
            // then 65, both 9 bits, give bytes 0x80 and 0x10 with bits 01 left over.
            bitBuffer = this.bitBuffer << codeLength | code; bitCount += codeLength;
            buffer.cancelCache[this.buffer.versionEnabled] = unchecked((byte)(this.bitBuffer >>
             (bitCount - 8))); ++buffer.versionEnabled; bitCount -= 8;
            if (bitCount >= 8)
            {
                buffer.cancelCache[this.buffer.versionEnabled] = unchecked((byte)(this.bitBuffer >>
                 (bitCount - 8))); ++buffer.versionEnabled; bitCount -= 8;
            }

            // bitsOut feeds the ratio check in IncreasePackage.
            bitsOut += codeLength;
        }

        /// <summary>
        /// Marks all entries of the hash table as free.
        /// </summary>
        private void ClearHashTable()
        {
            // Clears eight keys per pass from index 9000 downward: 1125 passes cover indices 1 to
            // 9000.
            int index = HashTableSize - 1;
            int remaining = index - 7;
            do
            {
                remaining -= 8;
                hashTable[index - 7].key = -1; hashTable[index - 6].key =
 -1; hashTable[index - 5].key = -1; hashTable[index - 4].key = -1; hashTable
                        [index - 3].key = -1; hashTable[index - 2].key = -1; hashTable[index - 1].key =
 -1; hashTable[index].key = -1;
                index -= 8;
            } while (remaining >= 0);

            // The tail loop clears whatever is left, here index 0.
            remaining += 8;
            while (remaining > 0)
            {
                hashTable[index].key = -1; --remaining; --index;
            }
        }

        /// <summary>
        /// Reads the next code.
        /// </summary>
        private void ReadCode(out short code, bool lsbFirst)
        {
            // Example: with 800 bits and 9-bit codes, 88 codes are read; the last 8 bits are
            // narrower than a code and read as the end code.
            if (this.checkRemainingBits)
            {
                if (remainingBits < codeLength)
                {
                    code = EndOfInformation;
                    return;
                }

                if (lsbFirst)
                {
                    ReadCodeLsbFirst(out code);
                }
                else
                {
                    this.ReadCodeMsbFirst(out code);
                }

                remainingBits -= codeLength;
                return;
            }

            if (lsbFirst)
            {
                this.ReadCodeLsbFirst(out code);
                return;
            }

            this.ReadCodeMsbFirst(out code);
        }

        /// <summary>
        /// Reads the next code from the code stream, MSB first.
        /// </summary>
        private void ReadCodeMsbFirst(out short code)
        {
            // At most 7 bits carry over and codes are 9 to 12 bits wide, so one or two bytes are
            // appended. The code is the top codeLength of the bitCount pending bits.
            this.bitBuffer = this.bitBuffer << 8 | buffer.cancelCache[this.buffer.versionEnabled];
            ++this.buffer.versionEnabled; bitCount += 8;
            if (bitCount < this.codeLength)
            {
                this.bitBuffer = this.bitBuffer << 8 | this.buffer.cancelCache[this.buffer.versionEnabled];
                ++this.buffer.versionEnabled;
                bitCount += 8;
            }

            code = unchecked((short)((this.bitBuffer >> (bitCount - codeLength)) & codeMask));
            bitCount -= codeLength;
        }

        /// <summary>
        /// Reads the next code from the code stream, LSB first.
        /// </summary>
        private void ReadCodeLsbFirst(out short code)
        {
            // New bytes go above the pending bits, and the code is taken from the bottom and
            // shifted out, so bitBuffer holds only unread bits.
            this.bitBuffer |= this.buffer.cancelCache[this.buffer.versionEnabled] << bitCount;
            ++this.buffer.versionEnabled; bitCount += 8;
            if (bitCount < this.codeLength)
            {
                this.bitBuffer |= this.buffer.cancelCache[this.buffer.versionEnabled] << bitCount;
                ++this.buffer.versionEnabled; bitCount += 8;
            }

            code = unchecked((short)(this.bitBuffer & this.codeMask));
            this.bitBuffer >>= codeLength;
            bitCount -= codeLength;
        }

        /// <summary>
        /// Called when a string could not be written completely.
        /// </summary>
        private void OnIncompleteString()
        {
        }

        #endregion
    }
}
