/*
 * Compresses and decompresses byte streams with an LZW-style dictionary of variable-width codes,
 * reading and writing the packed codes in the LzwOutputBuffer's keywordsID array at index
 * firstCategory. The decoder keeps a DecodeEntry table where each code points to its prefix code
 * and stores its last byte, first byte and length, so strings are rebuilt from the back; a string
 * that does not fit the caller's buffer is parked in pendingCode and pendingOffset and finished on
 * the next call. The encoder hashes prefix-plus-byte pairs into HashEntry slots, emits codes
 * through WriteCode, and resets the dictionary when it fills or after a periodic ratio check.
 * ExitDevice prepares decoding, DeleteEditor must run before JoinEmulator, and CopyProcess ends an
 * encoded stream. Both directions share codeLength, bitBuffer and bitCount, so encoding and
 * decoding on one instance overwrite each other's bit state.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Holds the dictionary tables, the bit accumulator and the compression statistics for one
    /// stream at a time; the tables are built lazily and kept between resets.
    /// </summary>
    internal class XmlFileCollection
    {
        /// <summary>
        /// When set, ReadCode counts down remainingBits and yields a fixed code instead of reading
        /// once fewer than codeLength bits are left, so decoding stops at the input length instead
        /// of running past it.
        /// </summary>
        private bool checkRemainingBits;
        private const short InitialCodeLength = 9;
        private const short MaxCodeLength = 12;
        private const short ClearCode = 256;
        private const short EndOfData = 257;
        private const short FirstFreeCode = 258;
        private const short MaxCode = 4095;
        private const short InitialCodeMask = 511;
        private const int HashTableSize = 9001;
        private const int HashShift = 5;
        private const int HashTableLimit = 5119;
        private const int RatioCheckGap = 10000;
        /// <summary>
        /// Current width in bits of every code read or written; it starts at a reset value and
        /// grows as the dictionary fills.
        /// </summary>
        private short codeLength;
        /// <summary>
        /// Encoder: the highest code that fits the current width, past which codeLength grows; the
        /// decoder also assigns it in ResetDecoder.
        /// </summary>
        private short codeLimit;
        private short nextCode;
        /// <summary>
        /// Bits read from or waiting to go to keywordsID; bitCount says how many of them are valid.
        /// MSB-first code keeps new bits at the low end, LSB-first code keeps the oldest bits at
        /// the low end.
        /// </summary>
        private int bitBuffer;
        private int bitCount;
        private int codeMask;
        /// <summary>
        /// How many bytes of pendingCode's string were already handed out; a value above the reset
        /// value tells Decode to finish that string before reading new codes.
        /// </summary>
        private int pendingOffset;
        /// <summary>
        /// Input bits not yet consumed, set from serializer.lastHandler in ResetDecoder and reduced
        /// by codeLength for each code read when checkRemainingBits is on.
        /// </summary>
        private long remainingBits;
        /// <summary>
        /// Decides in ResetDecoder whether the root entries must be rebuilt before a wide-table
        /// decode.
        /// </summary>
        private bool tableDirty;
        /// <summary>
        /// Code whose string was cut short by the end of the caller's buffer; valid only while
        /// pendingOffset shows unfinished output.
        /// </summary>
        private int pendingCode;
        /// <summary>
        /// The code decoded just before the current one; each new dictionary entry uses it as its
        /// prefix.
        /// </summary>
        private int previousCode;
        /// <summary>
        /// Next decoder table slot to fill; incremented once per non-reset code and reset by clear
        /// codes.
        /// </summary>
        private int nextFreeCode;
        /// <summary>
        /// When nextFreeCode passes this, the decoder widens codeLength. It is codeMask minus an
        /// offset that differs between the two bit orders, so the width changes a set number of
        /// codes before the mask is reached.
        /// </summary>
        private int codeSwitchLimit;
        private DecodeEntry[] decodeTable;
        /// <summary>
        /// Encoder code for the longest input string matched so far; a sentinel value means no
        /// string has been started, which JoinEmulator and FinishEncoding test.
        /// </summary>
        private int currentPrefix;
        /// <summary>
        /// Value of bytesIn at which the next compression-ratio check runs in JoinEmulator.
        /// </summary>
        private int checkpoint;
        /// <summary>
        /// Ratio measured at the last check; the next ratio is compared with it to decide whether
        /// to reset the dictionary.
        /// </summary>
        private int compressionRatio;
        /// <summary>
        /// Input bytes and output bits counted since the last dictionary reset, used only to
        /// compute the ratio.
        /// </summary>
        private int bytesIn;
        private int bitsOut;
        /// <summary>
        /// Output position beyond which JoinEmulator flushes keywordsID through ToggleAssistant
        /// before writing another code.
        /// </summary>
        private int flushLimit;
        private HashEntry[] hashTable;
        private LzwOutputBuffer serializer;

        internal XmlFileCollection(LzwOutputBuffer serializer, string name)
        {
            // Read once here, so every later ReadCode call follows the same checking mode for this
            // instance.
            this.checkRemainingBits = QueueHelper.SearchFile(1856568) != 0;

            this.serializer = serializer;
        }

        /// <summary>
        /// Drops both tables so the next reset allocates fresh ones, and sets tableDirty to its
        /// reset value.
        /// </summary>
        internal bool CheckDialog()
        {
            decodeTable = null;
            tableDirty = QueueHelper.SearchFile(1855532) != 0;
            hashTable = null;

            return QueueHelper.SearchFile(1855536) != 0;
        }

        /// <summary>
        /// Prepares for decoding by delegating to ResetDecoder, which builds the table on first
        /// use.
        /// </summary>
        internal bool ExitDevice(short codeLength)
        {
            return ResetDecoder(codeLength);
        }

        /// <summary>
        /// Prepares for encoding by delegating to ResetEncoder; call before feeding data to
        /// JoinEmulator.
        /// </summary>
        internal bool DeleteEditor()
        {
            return ResetEncoder();
        }

        /// <summary>
        /// Ends the encoded stream by delegating to FinishEncoding.
        /// </summary>
        internal bool CopyProcess()
        {
            return FinishEncoding();
        }

        /// <summary>
        /// Releases both dictionary tables; a later reset reallocates them.
        /// </summary>
        internal void DisableAddin()
        {
            ReleaseTables();
        }

        /// <summary>
        /// Allocates the decoder table once and fills the root entries from the top code downward.
        /// Each root is its own whole string: Suffix and FirstByte equal the code, so a prefix walk
        /// ends there. Entries above the roots are then cleared so they start undefined.
        /// </summary>
        private bool InitializeDecodeTable()
        {
            if (decodeTable == null)
            {
                decodeTable = new DecodeEntry[QueueHelper.SearchFile(1855540)];

                int code = QueueHelper.SearchFile(1855544);
                int current;
                do
                {
                    decodeTable[code].Suffix = (byte)code;
                    decodeTable[code].FirstByte = (byte)code;
                    decodeTable[code].Length = (short)QueueHelper.SearchFile(1855548);
                    decodeTable[code].Prefix = QueueHelper.SearchFile(1855552);

                    current = code;
                    code = current - QueueHelper.SearchFile(1855556);
                } while ((uint)current > (uint)QueueHelper.SearchFile(1855560));

                // Clears the slots after the roots so no Length or Prefix left in memory can pass
                // for a defined code.
                Array.Clear(decodeTable, QueueHelper.SearchFile(1855564), QueueHelper.SearchFile(1855568));
            }

            return QueueHelper.SearchFile(1855572) != 0;
        }

        /// <summary>
        /// Resets all decoder state for a new stream. Its choices depend on the leading bytes
        /// already in keywordsID, so the input must be loaded before this runs; nextFreeCode,
        /// codeMask and codeSwitchLimit end up at their first-code values.
        /// </summary>
        private bool ResetDecoder(short length)
        {
            if (decodeTable == null)
                InitializeDecodeTable();

            // The choice depends on the input's first byte: if it passes the first test the result
            // is a fixed value, otherwise a masked second byte is compared with a threshold.
            bool wideTable = serializer.keywordsID[QueueHelper.SearchFile(1855576)] != 0
                ? (byte)QueueHelper.SearchFile(1855592) != 0
                : (uint)(serializer.keywordsID[QueueHelper.SearchFile(1855580)] & QueueHelper.SearchFile(1855584)) > (uint)QueueHelper.SearchFile(1855588);

            if (wideTable)
            {
                // Rebuilds the roots only when tableDirty has the tested value, then updates the
                // flag, so repeated wide resets skip the rebuild.
                if ((tableDirty ? 1 : 0) == QueueHelper.SearchFile(1855596))
                {
                    InitializeDecodeTable();
                    tableDirty = QueueHelper.SearchFile(1855600) != 0;
                }

                codeLimit = (short)QueueHelper.SearchFile(1855604);
            }
            else
            {
                codeLimit = (short)QueueHelper.SearchFile(1855608);
                tableDirty = QueueHelper.SearchFile(1855612) != 0;
            }

            codeLength = (short)QueueHelper.SearchFile(1855616);
            bitCount = QueueHelper.SearchFile(1855620);
            bitBuffer = QueueHelper.SearchFile(1855624);
            pendingOffset = QueueHelper.SearchFile(1855628);
            codeMask = QueueHelper.SearchFile(1855632);
            // Turns the input length held in lastHandler into a bit count by a shift, so ReadCode
            // can compare it directly with codeLength.
            remainingBits = (long)serializer.lastHandler << QueueHelper.SearchFile(1855636);
            nextFreeCode = QueueHelper.SearchFile(1855640);

            // Clears learned entries from nextFreeCode upward; without this, codes from a previous
            // stream would decode to stale strings.
            Array.Clear(decodeTable, nextFreeCode, QueueHelper.SearchFile(1855644));
            previousCode = QueueHelper.SearchFile(1855648);
            codeSwitchLimit = codeMask - QueueHelper.SearchFile(1855652);
            return QueueHelper.SearchFile(1855656) != 0;
        }

        /// <summary>
        /// Decodes with the bit-order flag and message used for the standard layout; the only
        /// difference from DecodeAlternate is those two arguments.
        /// </summary>
        private bool DecodeStandard(byte[] buffer, int offset, int count)
        {
            return Decode(buffer, offset, count, QueueHelper.SearchFile(1855660) != 0,
              LineManager.ExtractControl(526996));
        }

        /// <summary>
        /// Same as DecodeStandard but passes the other bit-order flag and message.
        /// </summary>
        private bool DecodeAlternate(byte[] buffer, int offset, int count)
        {
            return Decode(buffer, offset, count, QueueHelper.SearchFile(1855664) != 0,
              LineManager.ExtractControl(527015));
        }

        /// <summary>
        /// Fills buffer[offset..offset+count) with decoded bytes. First it drains any string left
        /// over from the previous call, then it reads codes until count reaches its limit, an end
        /// code arrives or a check fails. Strings are written from the back by walking Prefix
        /// links; for example the entry for "abc" has Suffix 'c', FirstByte 'a' and Prefix the code
        /// for "ab", so its bytes land at the last, middle and first positions in that order.
        /// </summary>
        private bool Decode(byte[] buffer, int offset, int count, bool lsbFirst, string errorMessage)
        {
            short code;

            // A string from the last call is unfinished; its unsent bytes are those after the
            // first pendingOffset positions.
            if ((uint)pendingOffset > (uint)QueueHelper.SearchFile(1855668))
            {
                int entry = pendingCode;
                int remaining = decodeTable[entry].Length - pendingOffset;
                // Still more left than this call can take: walk back from the string's end past
                // the bytes that belong to later calls, then copy just this call's share.
                if (remaining > count)
                {
                    // Records progress first, since count is used up by the copy below.
                    pendingOffset += count;

                    bool skipping;
                    do
                    {
                        entry = decodeTable[entry].Prefix;
                        remaining -= QueueHelper.SearchFile(1855672);
                        skipping = remaining <= count
                            ? (byte)QueueHelper.SearchFile(1855684) != 0
                            : (entry == QueueHelper.SearchFile(1855676) ? 1 : 0) == QueueHelper.SearchFile(1855680);
                    } while (skipping);

                    // In MSB-first mode the copy runs only if the walk did not end on the chain's
                    // terminator value.
                    bool copyTail = lsbFirst
                        ? (byte)QueueHelper.SearchFile(1855696) != 0
                        : (entry == QueueHelper.SearchFile(1855688) ? 1 : 0) == QueueHelper.SearchFile(1855692);
                    if (copyTail)
                    {
                        int index = count;
                        bool copying;
                        do
                        {
                            index -= QueueHelper.SearchFile(1855700);
                            buffer[offset + index] = decodeTable[entry].Suffix;

                            entry = decodeTable[entry].Prefix;
                            count -= QueueHelper.SearchFile(1855704);
                            copying = count == 0
                                ? (byte)QueueHelper.SearchFile(1855720) != 0
                                : lsbFirst
                                    ? (byte)QueueHelper.SearchFile(1855716) != 0
                                    : (entry == QueueHelper.SearchFile(1855708) ? 1 : 0) == QueueHelper.SearchFile(1855712);
                        } while (copying);
                    }

                    return QueueHelper.SearchFile(1855724) != 0;
                }

                // The rest of the pending string fits: the offset moves past it and its bytes are
                // written backward into the gap, after which pendingOffset is cleared.
                offset += remaining;
                count -= remaining;
                int position = QueueHelper.SearchFile(1855728);
                bool filling;
                do
                {
                    position -= QueueHelper.SearchFile(1855732);
                    buffer[offset + position] = decodeTable[entry].Suffix;

                    entry = decodeTable[entry].Prefix;
                    remaining -= QueueHelper.SearchFile(1855736);
                    filling = remaining == 0
                        ? (byte)QueueHelper.SearchFile(1855752) != 0
                        : lsbFirst
                            ? (byte)QueueHelper.SearchFile(1855748) != 0
                            : (entry == QueueHelper.SearchFile(1855740) ? 1 : 0) == QueueHelper.SearchFile(1855744);
                } while (filling);
                pendingOffset = QueueHelper.SearchFile(1855756);
            }

            // Starts with a value that the end-of-call checks can tell apart from a real end code
            // if no code is read.
            code = (short)QueueHelper.SearchFile(1855760);
            while (count > QueueHelper.SearchFile(1856004))
            {
                ReadCode(out code, lsbFirst);
                // This code value ends the stream; decoding stops without touching the table.
                if (code == QueueHelper.SearchFile(1855764))
                    break;
                // A clear code: the dictionary shrinks back to its roots and the width and mask
                // return to their start values. Consecutive clear codes are read past, and the
                // first real code after them must be a root, since there is no previous string to
                // extend.
                if (code == QueueHelper.SearchFile(1855768))
                {
                    do
                    {
                        nextFreeCode = QueueHelper.SearchFile(1855772);
                        Array.Clear(decodeTable, nextFreeCode, QueueHelper.SearchFile(1855776));
                        codeLength = (short)QueueHelper.SearchFile(1855780);

                        codeMask = QueueHelper.SearchFile(1855784);
                        codeSwitchLimit = codeMask -
                          (lsbFirst ? QueueHelper.SearchFile(1855792) : QueueHelper.SearchFile(1855788));
                        ReadCode(out code, lsbFirst);
                    } while (code == QueueHelper.SearchFile(1855796));

                    if (code == QueueHelper.SearchFile(1855800))
                        break;
                    // A code above the root range right after a clear cannot be decoded, so the
                    // call fails.
                    if (code > QueueHelper.SearchFile(1855804))
                        return QueueHelper.SearchFile(1855808) != 0;

                    buffer[offset] = (byte)code;
                    offset += QueueHelper.SearchFile(1855812);
                    count -= QueueHelper.SearchFile(1855816);
                    previousCode = code;
                }
                else
                {
                    // Any other code first defines a new entry from previousCode plus the first
                    // byte of the current string, then outputs that string.
                    int current = code;
                    // Fails if nextFreeCode is outside the table's usable range, which keeps the
                    // write below inside the array.
                    bool badFreeCode = nextFreeCode < QueueHelper.SearchFile(1855820)
                        ? (byte)QueueHelper.SearchFile(1855832) != 0
                        : (nextFreeCode < QueueHelper.SearchFile(1855824) ? 1 : 0) == QueueHelper.SearchFile(1855828);
                    if (badFreeCode)
                        return QueueHelper.SearchFile(1855836) != 0;

                    decodeTable[nextFreeCode].Prefix = previousCode;
                    // The prefix must itself be a valid code; a bad previousCode would make the
                    // prefix walks index out of range.
                    bool badPrefix = decodeTable[nextFreeCode].Prefix < QueueHelper.SearchFile(1855840)
                        ? (byte)QueueHelper.SearchFile(1855852) != 0
                        : (decodeTable[nextFreeCode].Prefix < QueueHelper.SearchFile(1855844) ? 1 : 0) == QueueHelper.SearchFile(1855848);
                    if (badPrefix)
                        return QueueHelper.SearchFile(1855856) != 0;

                    decodeTable[nextFreeCode].FirstByte =
                      decodeTable[decodeTable[nextFreeCode].Prefix].FirstByte;

                    // The new string is one step longer than its prefix; Decode's copies rely on
                    // Length to know how many bytes a string takes.
                    decodeTable[nextFreeCode].Length =
                      (short)(decodeTable[decodeTable[nextFreeCode].Prefix].Length + QueueHelper.SearchFile(1855860));

                    // When the code is not yet defined (it equals the slot being filled), its
                    // string is previous plus previous's first byte, so the new entry's own
                    // FirstByte, already copied from the prefix, is used as the suffix.
                    decodeTable[nextFreeCode].Suffix = current < nextFreeCode
                      ? decodeTable[current].FirstByte
                      : decodeTable[nextFreeCode].FirstByte;

                    nextFreeCode += QueueHelper.SearchFile(1855864);
                    // Once nextFreeCode passes codeSwitchLimit the width grows by a step, capped
                    // at a maximum, and the mask and limit are recomputed through GetMaxCode.
                    if (nextFreeCode > codeSwitchLimit)
                    {
                        codeLength = (short)(codeLength + QueueHelper.SearchFile(1855868));

                        if (codeLength > QueueHelper.SearchFile(1855872))
                        {
                            codeLength = (short)QueueHelper.SearchFile(1855876);
                        }
                        codeMask = GetMaxCode(codeLength);
                        codeSwitchLimit = codeMask -
                          (lsbFirst ? QueueHelper.SearchFile(1855884) : QueueHelper.SearchFile(1855880));
                    }

                    previousCode = code;
                    // Codes outside the root range need a prefix walk; root codes are written
                    // directly as one byte in the else branch.
                    if ((code < QueueHelper.SearchFile(1855888) ? 1 : 0) == QueueHelper.SearchFile(1855892))
                    {
                        int start = offset;
                        // A Length equal to the tested value marks an undefined entry, so the
                        // stream is corrupt.
                        if (decodeTable[current].Length == QueueHelper.SearchFile(1855896))
                            return QueueHelper.SearchFile(1855900) != 0;

                        if (lsbFirst)
                        {
                            // The string is longer than the space left: pendingCode remembers it,
                            // the walk goes back to the prefix that exactly fills count bytes, and
                            // those leading bytes are written. The rest is delivered at the start
                            // of the next call.
                            if (decodeTable[current].Length > count)
                            {
                                pendingCode = code;
                                do
                                {
                                    current = decodeTable[current].Prefix;
                                } while (decodeTable[current].Length > count);

                                pendingOffset = count;
                                int index = count;
                                do
                                {
                                    index -= QueueHelper.SearchFile(1855904);
                                    buffer[offset + index] = decodeTable[current].Suffix;

                                    current = decodeTable[current].Prefix;
                                    count -= QueueHelper.SearchFile(1855908);
                                } while ((uint)count > (uint)QueueHelper.SearchFile(1855912));
                                break;
                            }

                            // The whole string fits: offset jumps past it and the bytes are
                            // written backward until position reaches start.
                            offset += decodeTable[current].Length;
                            count -= decodeTable[current].Length;
                            int position = offset;
                            bool writingBack;
                            do
                            {
                                position -= QueueHelper.SearchFile(1855916);
                                buffer[position] = decodeTable[current].Suffix;

                                current = decodeTable[current].Prefix;
                                writingBack = current == QueueHelper.SearchFile(1855920)
                                    ? (byte)QueueHelper.SearchFile(1855924) != 0
                                    : position > start;
                            } while (writingBack);
                        }
                        else
                        {
                            // MSB-first variant of the same split; it also stops if the prefix
                            // walk reaches the terminator value before the string is shorter than
                            // count.
                            if (decodeTable[current].Length > count)
                            {
                                pendingCode = code;
                                bool searching;
                                do
                                {
                                    current = decodeTable[current].Prefix;
                                    searching = current == QueueHelper.SearchFile(1855928)
                                        ? (byte)QueueHelper.SearchFile(1855932) != 0
                                        : decodeTable[current].Length > count;
                                } while (searching);

                                if ((current == QueueHelper.SearchFile(1855936) ? 1 : 0) == QueueHelper.SearchFile(1855940))
                                {
                                    pendingOffset = count;
                                    int index = count;
                                    bool copyingPart;
                                    do
                                    {
                                        index -= QueueHelper.SearchFile(1855944);
                                        buffer[offset + index] = decodeTable[current].Suffix;

                                        current = decodeTable[current].Prefix;
                                        count -= QueueHelper.SearchFile(1855948);
                                        copyingPart = count == 0
                                            ? (byte)QueueHelper.SearchFile(1855960) != 0
                                            : (current == QueueHelper.SearchFile(1855952) ? 1 : 0) == QueueHelper.SearchFile(1855956);
                                    } while (copyingPart);

                                    // Reaching the terminator before all bytes were copied means
                                    // the chain was shorter than its Length claimed;
                                    // OnIncompleteString is called for that case.
                                    if ((current == QueueHelper.SearchFile(1855964) ? 1 : 0) == QueueHelper.SearchFile(1855968))
                                        OnIncompleteString();
                                }
                                break;
                            }

                            // Length is read before the walk because current moves along the chain
                            // during the copy.
                            int length = decodeTable[current].Length;
                            int slot = length;
                            bool copyingWhole;
                            do
                            {
                                slot -= QueueHelper.SearchFile(1855972);
                                int suffix = decodeTable[current].Suffix;
                                current = decodeTable[current].Prefix;

                                buffer[offset + slot] = (byte)suffix;
                                copyingWhole = current == QueueHelper.SearchFile(1855976)
                                    ? (byte)QueueHelper.SearchFile(1855984) != 0
                                    : slot > QueueHelper.SearchFile(1855980);
                            } while (copyingWhole);

                            // The chain ended early, so offset and count are not advanced and
                            // decoding of this call stops.
                            if ((current == QueueHelper.SearchFile(1855988) ? 1 : 0) == QueueHelper.SearchFile(1855992))
                            {
                                OnIncompleteString();
                                break;
                            }

                            offset += length;
                            count -= length;
                        }
                    }
                    else
                    {
                        buffer[offset] = (byte)code;
                        offset += QueueHelper.SearchFile(1855996);
                        count -= QueueHelper.SearchFile(1856000);
                    }
                }
            }

            // The result depends on whether output space is left over and, if so, whether the last
            // code read was the end code.
            if (count > QueueHelper.SearchFile(1856008))
            {
                if (code == QueueHelper.SearchFile(1856012))
                {
                    return QueueHelper.SearchFile(1856016) != 0;
                }
                else
                    return QueueHelper.SearchFile(1856020) != 0;
            }
            else
                return QueueHelper.SearchFile(1856024) != 0;
        }

        /// <summary>
        /// Allocates an empty encoder hash table; ResetEncoder calls this when no table exists yet.
        /// </summary>
        internal bool AllocateTemplate()
        {
            hashTable = new HashEntry[QueueHelper.SearchFile(1856028)];

            return QueueHelper.SearchFile(1856032) != 0;
        }

        /// <summary>
        /// Resets encoder state for a new stream: width, limit and next code go to start values,
        /// the ratio counters are zeroed, the hash table is emptied and currentPrefix is set to its
        /// no-string value.
        /// </summary>
        private bool ResetEncoder()
        {
            if (hashTable == null)
            {
                AllocateTemplate();
            }

            codeLength = (short)QueueHelper.SearchFile(1856036);
            codeLimit = (short)QueueHelper.SearchFile(1856040);
            nextCode = (short)QueueHelper.SearchFile(1856044);
            bitCount = QueueHelper.SearchFile(1856048);
            bitBuffer = QueueHelper.SearchFile(1856052);
            checkpoint = QueueHelper.SearchFile(1856056);
            compressionRatio = QueueHelper.SearchFile(1856060);
            bytesIn = QueueHelper.SearchFile(1856064);
            bitsOut = QueueHelper.SearchFile(1856068);

            // Two margins are kept below windowAvailable so the codes written after a flush check,
            // plus FinishEncoding's trailing bytes, still fit the window.
            flushLimit = serializer.windowAvailable - QueueHelper.SearchFile(1856072) -
              QueueHelper.SearchFile(1856076);
            ClearHashTable();
            currentPrefix = QueueHelper.SearchFile(1856080);
            return QueueHelper.SearchFile(1856084) != 0;
        }

        /// <summary>
        /// Flushes any buffered output, emits the code for the string still being matched, writes
        /// one more code, then pads the leftover bits into a last byte. lastHandler is set to the
        /// final output length.
        /// </summary>
        private bool FinishEncoding()
        {
            if (serializer.firstCategory > QueueHelper.SearchFile(1856088))
            {
                serializer.lastHandler = serializer.firstCategory;
                serializer.ToggleAssistant();
                serializer.firstCategory = QueueHelper.SearchFile(1856092);
            }
            if ((currentPrefix == QueueHelper.SearchFile(1856096) ? 1 : 0) == QueueHelper.SearchFile(1856100))
            {
                WriteCode(currentPrefix);
                currentPrefix = QueueHelper.SearchFile(1856104);
            }

            WriteCode(QueueHelper.SearchFile(1856108));
            if (bitCount > QueueHelper.SearchFile(1856112))
            {
                // The leftover bits are shifted up so they sit at the top of the last byte,
                // matching the MSB-first order WriteCode uses.
                serializer.keywordsID[serializer.firstCategory] =
                  (byte)(bitBuffer << ((QueueHelper.SearchFile(1856116) - bitCount) & QueueHelper.SearchFile(1856120)));
                serializer.firstCategory += QueueHelper.SearchFile(1856124);
            }
            serializer.lastHandler = serializer.firstCategory;
            return QueueHelper.SearchFile(1856128) != 0;
        }

        /// <summary>
        /// Encodes count bytes from buffer. Each byte either extends the current match, found
        /// through the hash table, or ends it: the match's code is written, a new entry for
        /// match-plus-byte is added and the byte starts the next match. Calls can be chained,
        /// because currentPrefix carries the unfinished match between them.
        /// </summary>
        internal bool JoinEmulator(byte[] buffer, int offset, int count)
        {
            // On the first data, with no match yet, an opening code is written and the first byte
            // becomes the match.
            bool startString = currentPrefix != QueueHelper.SearchFile(1856132)
                ? (byte)QueueHelper.SearchFile(1856140) != 0
                : count > QueueHelper.SearchFile(1856136);
            if (startString)
            {
                WriteCode(QueueHelper.SearchFile(1856144));
                currentPrefix = buffer[offset];
                offset += QueueHelper.SearchFile(1856148);
                count -= QueueHelper.SearchFile(1856152);
                bytesIn += QueueHelper.SearchFile(1856156);
            }

            while (count > QueueHelper.SearchFile(1856340))
            {
                int value = buffer[offset];

                offset += QueueHelper.SearchFile(1856160);
                count -= QueueHelper.SearchFile(1856164);
                bytesIn += QueueHelper.SearchFile(1856168);

                // key packs the byte and the prefix code into one int, which stays unique while
                // prefix codes fit below the shift; slot is the hashed start position.
                int key = (value << QueueHelper.SearchFile(1856172)) + currentPrefix;
                int slot = (value << QueueHelper.SearchFile(1856176)) ^ currentPrefix;

                // Hashed slots past the table end are folded back by one subtraction.
                if ((slot < QueueHelper.SearchFile(1856180) ? 1 : 0) == QueueHelper.SearchFile(1856184))
                    slot -= QueueHelper.SearchFile(1856188);
                if (hashTable[slot].Key == key)
                {
                    currentPrefix = hashTable[slot].Code;
                    continue;
                }

                bool found = QueueHelper.SearchFile(1856192) != 0;
                // Collision handling: if the first slot is occupied by another key, probing moves
                // backward by a step derived from the slot (with a fixed step when the slot is 0),
                // wrapping around. It stops at a matching key or at an empty slot, which is then
                // reused for the new entry.
                if ((hashTable[slot].Key < QueueHelper.SearchFile(1856196) ? 1 : 0) == QueueHelper.SearchFile(1856200))
                {
                    int step = QueueHelper.SearchFile(1856204) - slot;
                    if (slot == QueueHelper.SearchFile(1856208))
                        step = QueueHelper.SearchFile(1856212);
                    do
                    {
                        slot -= step;
                        if (slot < QueueHelper.SearchFile(1856216))
                            slot += QueueHelper.SearchFile(1856220);

                        if (hashTable[slot].Key == key)
                        {
                            currentPrefix = hashTable[slot].Code;

                            found = QueueHelper.SearchFile(1856224) != 0;
                            break;
                        }
                    } while ((hashTable[slot].Key < QueueHelper.SearchFile(1856228) ? 1 : 0) == QueueHelper.SearchFile(1856232));
                }

                // No match: the current string ends here and a new dictionary entry is stored in
                // the empty slot the probe stopped on.
                if ((found ? 1 : 0) == QueueHelper.SearchFile(1856236))
                {
                    // Flushes before the write if the output passed flushLimit, handing the length
                    // to the serializer in lastHandler and restarting at the window's start.
                    if (serializer.firstCategory > flushLimit)
                    {
                        serializer.lastHandler = serializer.firstCategory;
                        serializer.ToggleAssistant();
                        serializer.firstCategory = QueueHelper.SearchFile(1856240);
                    }
                    WriteCode(currentPrefix);
                    currentPrefix = value;

                    hashTable[slot].Code = nextCode;
                    nextCode = (short)(nextCode + QueueHelper.SearchFile(1856244));
                    hashTable[slot].Key = key;

                    // When the dictionary reaches its last code, the table is emptied, the
                    // counters are reset and a clear code is written before the width shrinks, so
                    // the decoder resets at the same point.
                    if (nextCode == QueueHelper.SearchFile(1856248))
                    {
                        ClearHashTable();
                        compressionRatio = QueueHelper.SearchFile(1856252);
                        bytesIn = QueueHelper.SearchFile(1856256);
                        bitsOut = QueueHelper.SearchFile(1856260);
                        nextCode = (short)QueueHelper.SearchFile(1856264);
                        WriteCode(QueueHelper.SearchFile(1856268));
                        codeLength = (short)QueueHelper.SearchFile(1856272);
                        codeLimit = (short)QueueHelper.SearchFile(1856276);
                    }
                    else
                    {
                        // Widening happens right after nextCode passes the old limit, before the
                        // next WriteCode, so codes are written at the new width from then on.
                        if (nextCode > codeLimit)
                        {
                            codeLength = (short)(codeLength + QueueHelper.SearchFile(1856280));
                            codeLimit = (short)GetMaxCode(codeLength);
                        }
                        else if ((bytesIn < checkpoint ? 1 : 0) == QueueHelper.SearchFile(1856284))
                        {
                            checkpoint = bytesIn + QueueHelper.SearchFile(1856288);
                            int ratio;
                            if (bytesIn > QueueHelper.SearchFile(1856292))
                            {
                                ratio = bitsOut >> QueueHelper.SearchFile(1856296);
                                ratio = ratio == 0 ? QueueHelper.SearchFile(1856300) : bytesIn / ratio;
                            }
                            else
                                ratio = (bytesIn << QueueHelper.SearchFile(1856304)) / bitsOut;

                            // Depending on how the new ratio compares with the stored one, the
                            // dictionary is reset with a clear code just as when it fills, or the
                            // new ratio becomes the baseline.
                            if ((ratio > compressionRatio ? 1 : 0) == QueueHelper.SearchFile(1856308))
                            {
                                ClearHashTable();
                                compressionRatio = QueueHelper.SearchFile(1856312);
                                bytesIn = QueueHelper.SearchFile(1856316);
                                bitsOut = QueueHelper.SearchFile(1856320);
                                nextCode = (short)QueueHelper.SearchFile(1856324);
                                WriteCode(QueueHelper.SearchFile(1856328));
                                codeLength = (short)QueueHelper.SearchFile(1856332);
                                codeLimit = (short)QueueHelper.SearchFile(1856336);
                            }
                            else
                            {
                                compressionRatio = ratio;
                            }
                        }
                    }
                }
            }
            return QueueHelper.SearchFile(1856344) != 0;
        }

        private void ReleaseTables()
        {
            decodeTable = null;
            hashTable = null;
        }

        /// <summary>
        /// Derives the largest code for a width by shifting by that width and subtracting; both
        /// codeMask and codeLimit come from here.
        /// </summary>
        private static int GetMaxCode(int length)
        {
            return (QueueHelper.SearchFile(1856348) << (length & QueueHelper.SearchFile(1856352)))
              - QueueHelper.SearchFile(1856356);
        }

        /// <summary>
        /// Packs one code MSB-first: the code is shifted into the low end of bitBuffer and whole
        /// bytes are taken from the top. One byte is written on every call and a second one only
        /// when enough bits remain; any bits left over stay in bitBuffer for the next code or for
        /// FinishEncoding.
        /// </summary>
        private void WriteCode(int code)
        {
            bitBuffer = (bitBuffer << (codeLength & QueueHelper.SearchFile(1856360))) | code;
            bitCount += codeLength;

            serializer.keywordsID[serializer.firstCategory] =
              (byte)(bitBuffer >> ((bitCount - QueueHelper.SearchFile(1856364)) & QueueHelper.SearchFile(1856368)));

            serializer.firstCategory += QueueHelper.SearchFile(1856372);
            bitCount -= QueueHelper.SearchFile(1856376);

            // A second byte is emitted only when bitCount is still at least a byte after the first
            // one.
            if ((bitCount < QueueHelper.SearchFile(1856380) ? 1 : 0) == QueueHelper.SearchFile(1856384))
            {
                serializer.keywordsID[serializer.firstCategory] =
                  (byte)(bitBuffer >> ((bitCount - QueueHelper.SearchFile(1856388)) & QueueHelper.SearchFile(1856392)));
                serializer.firstCategory += QueueHelper.SearchFile(1856396);
                bitCount -= QueueHelper.SearchFile(1856400);
            }
            // Counts written bits for the ratio check in JoinEmulator.
            bitsOut += codeLength;
        }

        /// <summary>
        /// Marks every hash slot empty by setting only its Key, eight slots per pass from the top
        /// index down, then one at a time for the remainder. Code fields are left as they were,
        /// since lookups match on Key alone.
        /// </summary>
        private void ClearHashTable()
        {
            int index = QueueHelper.SearchFile(1856404);

            int count = QueueHelper.SearchFile(1856408);
            do
            {
                count -= QueueHelper.SearchFile(1856412);

                hashTable[index - QueueHelper.SearchFile(1856416)].Key = QueueHelper.SearchFile(1856420);
                hashTable[index - QueueHelper.SearchFile(1856424)].Key = QueueHelper.SearchFile(1856428);
                hashTable[index - QueueHelper.SearchFile(1856432)].Key = QueueHelper.SearchFile(1856436);
                hashTable[index - QueueHelper.SearchFile(1856440)].Key = QueueHelper.SearchFile(1856444);
                hashTable[index - QueueHelper.SearchFile(1856448)].Key = QueueHelper.SearchFile(1856452);
                hashTable[index - QueueHelper.SearchFile(1856456)].Key = QueueHelper.SearchFile(1856460);
                hashTable[index - QueueHelper.SearchFile(1856464)].Key = QueueHelper.SearchFile(1856468);
                hashTable[index].Key = QueueHelper.SearchFile(1856472);

                index -= QueueHelper.SearchFile(1856476);
            } while ((count < QueueHelper.SearchFile(1856480) ? 1 : 0) == QueueHelper.SearchFile(1856484));

            count += QueueHelper.SearchFile(1856488);
            while (count > QueueHelper.SearchFile(1856504))
            {
                hashTable[index].Key = QueueHelper.SearchFile(1856492);

                count -= QueueHelper.SearchFile(1856496);

                index -= QueueHelper.SearchFile(1856500);
            }
        }

        /// <summary>
        /// Reads one code in the requested bit order; with checkRemainingBits on, a fixed code is
        /// returned once fewer than codeLength bits remain, and remainingBits is reduced for each
        /// code read.
        /// </summary>
        private void ReadCode(out short code, bool lsbFirst)
        {
            if (checkRemainingBits)
            {
                if (remainingBits < codeLength)
                {
                    code = (short)QueueHelper.SearchFile(1856508);
                }
                else
                {
                    if (lsbFirst)
                        ReadCodeLsb(out code);

                    else
                        ReadCodeMsb(out code);

                    remainingBits -= codeLength;
                }
            }
            else
            {
                if (lsbFirst)
                    ReadCodeLsb(out code);

                else
                    ReadCodeMsb(out code);
            }
        }

        /// <summary>
        /// MSB-first read: one byte is shifted in, a second only if there are still fewer bits than
        /// codeLength, and the code is taken from the top of the valid bits with codeMask. At most
        /// two bytes are read per code, so widths must not need more.
        /// </summary>
        private void ReadCodeMsb(out short code)
        {
            bitBuffer = (bitBuffer << QueueHelper.SearchFile(1856512)) |
                serializer.keywordsID[serializer.firstCategory];
            serializer.firstCategory += QueueHelper.SearchFile(1856516);

            bitCount += QueueHelper.SearchFile(1856520);

            if (bitCount < codeLength)
            {
                bitBuffer = (bitBuffer << QueueHelper.SearchFile(1856524)) |
                  serializer.keywordsID[serializer.firstCategory];
                serializer.firstCategory += QueueHelper.SearchFile(1856528);
                bitCount += QueueHelper.SearchFile(1856532);
            }
            code =
              (short)((bitBuffer >> ((bitCount - codeLength) & QueueHelper.SearchFile(1856536))) & codeMask);

            bitCount -= codeLength;
        }

        /// <summary>
        /// LSB-first read: new bytes are ORed in above the bits already held, the code is the
        /// lowest codeLength bits, and those bits are then shifted out.
        /// </summary>
        private void ReadCodeLsb(out short code)
        {
            bitBuffer |= serializer.keywordsID[serializer.firstCategory] <<
              (bitCount & QueueHelper.SearchFile(1856540));
            serializer.firstCategory += QueueHelper.SearchFile(1856544);
            bitCount += QueueHelper.SearchFile(1856548);
            if (bitCount < codeLength)
            {
                bitBuffer |= serializer.keywordsID[serializer.firstCategory] <<
                  (bitCount & QueueHelper.SearchFile(1856552));
                serializer.firstCategory += QueueHelper.SearchFile(1856556);
                bitCount += QueueHelper.SearchFile(1856560);
            }

            code = (short)(bitBuffer & codeMask);

            bitBuffer = bitBuffer >> (codeLength & QueueHelper.SearchFile(1856564));
            bitCount -= codeLength;
        }

        /// <summary>
        /// Called by Decode when a prefix chain ends before its expected length; the body is empty,
        /// so the call has no effect.
        /// </summary>
        private void OnIncompleteString()
        {
        }

        /// <summary>
        /// Encoder dictionary slot: Key is the packed prefix-and-byte pair compared during probing,
        /// Code is the code assigned to that string.
        /// </summary>
        private struct HashEntry
        {
            internal int Key;
            internal short Code;
        }

        /// <summary>
        /// Decoder dictionary entry: Prefix links to the string minus its last byte, Suffix is that
        /// last byte, FirstByte supports the case where a code is used before it is defined, and
        /// Length gives the byte count Decode uses to split output.
        /// </summary>
        private struct DecodeEntry
        {
            internal int Prefix;
            internal short Length;
            internal byte Suffix;
            internal byte FirstByte;
        }
    }
}
