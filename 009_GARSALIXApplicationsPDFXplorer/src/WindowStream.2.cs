/*
 * Decodes bit-packed data from a Stream into a bitmap row held in valuesCount. Bits are kept in an
 * accumulator: messageMap holds the bits and propStoreCount tracks free room. UnregisterLine tops
 * the accumulator up from the stream, ReplaceGroup reads one code word through a two-level table,
 * and RemoveReference drops the bits used. ReducePath and UpdateTextFile turn codes into moves of
 * the row position syncObjectEnabled, bounded by currentCategory, and flip the colour flag
 * captionToken. BatchBuild sets the covered bits, and SortOutline with OpenPartition scan
 * queryHeader for changes between neighbouring bits. ControlStack is a separate holder of counters
 * and arrays.
 */
using System.IO;
namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class WindowStream
    {
        /// <summary>
        /// Creates a new DiskContext, lets the two-argument overload fill it from the stream, and
        /// returns that same instance.
        /// </summary>
        internal DiskContext ResolveGroup(Stream stream)
        {
            DiskContext logicalFile = new DiskContext();
            ResolveGroup(stream, logicalFile);

            return logicalFile;
        }

        /// <summary>
        ///   Returns the bit in the specified array of bytes at the specified bit address.
        /// </summary>
        private static int PrintNode(byte[] data, int offset, int bitIndex)
        {
            // Picks the byte holding the bit by shifting bitIndex right and adding offset. It then
            // shifts that byte right by an amount derived from the low bits of bitIndex and masks
            // the result.
            return (data[offset + (bitIndex >> FileStream.ProcessOutline(1582711))] >> ((FileStream.ProcessOutline(1582715) - (bitIndex & FileStream.ProcessOutline(1582719))) & FileStream.ProcessOutline(1582723))) & FileStream.ProcessOutline(1582727);
        }

        private static int OpenPartition(byte[] data, int offset, int bitIndex, int length)
        {
            // When offset lies past the end of data nothing is scanned and length comes back,
            // which is the value callers compare with to detect the row end.
            if ((offset < data.Length ? 1 : 0) == FileStream.ProcessOutline(1582731))
            {
                return length;
            }

            int current, bits, startMask;
            // A bitIndex below the threshold makes the scan start from a fixed address with a
            // fixed start mask, skipping the nodeLength lookup.
            if (bitIndex < FileStream.ProcessOutline(1582735))
            {
                bitIndex = FileStream.ProcessOutline(1582739);
                startMask = FileStream.ProcessOutline(1582743);
            }
            else
            {
                // nodeLength is indexed by the position of the bit within its byte and gives the
                // mask applied just below.
                startMask = nodeLength[bitIndex & FileStream.ProcessOutline(1582747)];
            }

            // lastByte is the byte index that contains length. The scan loop stops there so it
            // never reads beyond the row.
            int lastByte = length >> FileStream.ProcessOutline(1582751);

            /* compute byte index */
            bitIndex = bitIndex >> FileStream.ProcessOutline(1582755);

            current = data[bitIndex];
            // XOR of the byte with a shifted copy of itself is nonzero where adjacent bits differ.
            // A nonzero result therefore means a change lies inside this byte.
            bits = current ^ (current >> FileStream.ProcessOutline(1582759));
            /* keep bits starting from bit address */
            bits &= startMask;

            // When the start byte is the last one, the change offset from wrapperInstance is added
            // directly. The result is clamped to length so a change found beyond the row end is
            // not reported.
            if ((bitIndex < lastByte ? 1 : 0) == FileStream.ProcessOutline(1582763))
            {
                bitIndex = (bitIndex << FileStream.ProcessOutline(1582767)) + wrapperInstance[bits];
                if (bitIndex > length)
                {
                    bitIndex = length;
                }

                return bitIndex;
            }

            // Steps forward one byte at a time while no change has been found. Each step carries
            // masked bits of the previous byte into the XOR with the next one, so a change that
            // straddles a byte boundary is still caught.
            while (bits == FileStream.ProcessOutline(1582811))
            {
                // On reaching lastByte, the method returns length at once if that byte starts
                // exactly at length. Otherwise it computes the pattern for that byte and clamps
                // the result to length as in the single-byte case.
                if (((bitIndex += FileStream.ProcessOutline(1582771)) < lastByte ? 1 : 0) == FileStream.ProcessOutline(1582775))
                {
                    if ((bitIndex << FileStream.ProcessOutline(1582779)) == length)
                    {
                        return length;
                    }

                    bits = current & FileStream.ProcessOutline(1582783);
                    current = data[bitIndex];
                    bits = (bits << FileStream.ProcessOutline(1582787)) ^ current ^ (current >> FileStream.ProcessOutline(1582791));
                    bitIndex = (bitIndex << FileStream.ProcessOutline(1582795)) + wrapperInstance[bits];

                    if (bitIndex > length)
                        bitIndex = length;

                    return bitIndex;
                }

                bits = current & FileStream.ProcessOutline(1582799);
                current = data[bitIndex];
                bits = (bits << FileStream.ProcessOutline(1582803)) ^ current ^ (current >> FileStream.ProcessOutline(1582807));
            }

            // Reached only when a change turned up in a byte before lastByte. That byte lies
            // wholly before length, so no clamp is applied.
            return (bitIndex << FileStream.ProcessOutline(1582815)) + wrapperInstance[bits];
        }

        private static int SortOutline(byte[] data, int offset, int bitIndex, int length, int color)
        {
            // Guards offset against data.Length and bitIndex against length. When the guard holds,
            // no scan is made and length is returned.
            if ((offset >= data.Length ? FileStream.ProcessOutline(1582823) : ((bitIndex < length ? 1 : 0) == FileStream.ProcessOutline(1582819) ? 1 : 0)) != 0)
            {
                return length;
            }

            // First scan for a change. If bitIndex is at or below the threshold and color is
            // nonzero, the scan begins from a fixed address instead of bitIndex.
            bitIndex = OpenPartition(data,
							   offset,
							   (bitIndex <= FileStream.ProcessOutline(1582827) && color != 0) ? FileStream.ProcessOutline(1582831) : bitIndex,
							   length);
            // Unless the first hit already reached length, the bit found there is compared with
            // color. Depending on that test, a second OpenPartition call moves on to the following
            // change; otherwise the first hit is returned.
            if ((bitIndex >= length ? FileStream.ProcessOutline(1582839) : ((PrintNode(data, offset, bitIndex) == color ? 1 : 0) == FileStream.ProcessOutline(1582835) ? 1 : 0)) != 0)
            {
                bitIndex = OpenPartition(data, offset, bitIndex, length);
            }
            return bitIndex;
        }

        /// <summary>Sets bits in the given interval to 1.</summary>
        private static void BatchBuild(byte[] data, int offset, int from, int to)
        {
            // Compares to with from before touching data and returns without writing when the test
            // holds.
            if ((to > from ? 1 : 0) == FileStream.ProcessOutline(1582843)) return;
            // Splits both interval ends into a byte index and a bit within that byte. offset is
            // added only when indexing data.
            int startByte = from >> FileStream.ProcessOutline(1582847);
            int endByte = to >> FileStream.ProcessOutline(1582851);
            int startBit = from & FileStream.ProcessOutline(1582855);
            int endBit = to & FileStream.ProcessOutline(1582859);

            // When both ends share a byte, currentColor[startBit] and activeLog[endBit] are ANDed
            // and ORed into that one byte. Nothing is written if endBit fails the unsigned test.
            if (startByte == endByte)
            {
                if ((uint)endBit > (uint)FileStream.ProcessOutline(1582863))
                {
                    data[offset + startByte] |= (byte)(currentColor[startBit] & activeLog[endBit]);
                }
                return;
            }

            // Across several bytes, the first byte is ORed with currentColor[startBit] and every
            // byte strictly between is overwritten with a constant. The last byte is ORed with
            // activeLog[endBit] only when endBit passes the test.
            data[offset + startByte] |= currentColor[startBit];
            for (int i = startByte + FileStream.ProcessOutline(1582867); i < endByte; i += FileStream.ProcessOutline(1582875))
            {
                data[offset + i] = (byte)FileStream.ProcessOutline(1582871);
            }

            if ((uint)endBit > (uint)FileStream.ProcessOutline(1582879))
            {
                data[offset + endByte] |= activeLog[endBit];
            }
        }

        /// <summary>
        /// messageMap, propStoreCount, syncObjectEnabled and captionToken are the state the methods
        /// below read and update. Here they are set to fixed starting values along with managerID
        /// and activeCancel.
        /// </summary>
        internal void DisposeOptions()
        {
            // init internal state
            managerID = FileStream.ProcessOutline(1582883);
            propStoreCount = FileStream.ProcessOutline(1582887);
            messageMap = (uint)FileStream.ProcessOutline(1582891);
            syncObjectEnabled = FileStream.ProcessOutline(1582895);
            captionToken = FileStream.ProcessOutline(1582899) != 0;
            activeCancel = FileStream.ProcessOutline(1582903);
        }

        ///<summary>
        ///	Removes given number of bits of the store
        ///	</summary>
        private void RemoveReference(int count)
        {
            // The left shift drops the used bits off the high end of the uint store.
            // propStoreCount grows by count, recording the room now free at the low end for
            // UnregisterLine.
            messageMap <<= count & FileStream.ProcessOutline(1582907);
            propStoreCount += count;
        }

        /// <summary>
        ///	Concatenates bytes from the stream to the store.
        /// </summary>
        private int UnregisterLine(Stream input)
        {
            // Each loop pass reads one byte, lowers propStoreCount, and ORs the byte into
            // messageMap at that masked shift, so new bits land just below those already held. A
            // ReadByte result equal to the compared value stops the loop early with a separate
            // return value, leaving the store partly filled.
            while (propStoreCount > FileStream.ProcessOutline(1582927))
            {
                int value = input.ReadByte();
                if (value == FileStream.ProcessOutline(1582911))
                {
                    return FileStream.ProcessOutline(1582915);
                }

                propStoreCount -= FileStream.ProcessOutline(1582919);
                messageMap |= (uint)(value << (propStoreCount & FileStream.ProcessOutline(1582923)));
            }
            return FileStream.ProcessOutline(1582931);
        }

        ///<summary>
        ///	Returns the value of the next code word looked up in the given table
        ///	</summary>
        private int ReplaceGroup(int[][] table, int bits)
        {
            // The top bits of the store, with the count given by bits, index the first table
            // level, and each entry holds a value and a code length. If the length exceeds bits,
            // value acts as a base index: the following store bits are masked, shifted, and added
            // to it to reach a second-level entry. That entry's length counts on top of bits.
            // ReplaceGroup never refills the store itself.
            uint store = messageMap;
            int index = (int)(store >> ((FileStream.ProcessOutline(1582935) - bits) & FileStream.ProcessOutline(1582939)));
            int value = table[index][FileStream.ProcessOutline(1582943)];
            int length = table[index][FileStream.ProcessOutline(1582947)];

            if (length > bits)
            {
                int mask = (FileStream.ProcessOutline(1582951) << ((FileStream.ProcessOutline(1582955) - bits) & FileStream.ProcessOutline(1582959))) - FileStream.ProcessOutline(1582963);
                index = (int)(value + ((store & mask) >> ((FileStream.ProcessOutline(1582967) - length) & FileStream.ProcessOutline(1582971))));
                value = table[index][FileStream.ProcessOutline(1582975)];
                length = bits + table[index][FileStream.ProcessOutline(1582979)];
            }

            RemoveReference(length);
            return value;
        }

        private bool ReducePath()
        {
            // A position equal to the checked value is replaced with another constant before any
            // run is applied.
            if (syncObjectEnabled == FileStream.ProcessOutline(1582983))
            {
                syncObjectEnabled = FileStream.ProcessOutline(1582987);
            }

            int code;
            // The colour flag chooses between the two code tables, lineCache and rootFont.
            if (captionToken)
            {
                code = ReplaceGroup(lineCache, FileStream.ProcessOutline(1582991));
            }
            else
            {
                code = ReplaceGroup(rootFont, FileStream.ProcessOutline(1582995));
            }

            // Certain codes end the call at once with fixed results. So does a run that would
            // carry the position past currentCategory, and that check comes before any bit is set.
            if (code == FileStream.ProcessOutline(1582999))
            {
                return FileStream.ProcessOutline(1583003) != 0;
            }
            if (code < FileStream.ProcessOutline(1583007))
            {
                return FileStream.ProcessOutline(1583011) != 0;
            }
            if (syncObjectEnabled + code > currentCategory)
            {
                return FileStream.ProcessOutline(1583015) != 0;
            }

            // Bits are set only while captionToken is true, so runs of the other colour just
            // advance the position.
            if (captionToken) // fill table
            {
                BatchBuild(valuesCount, FileStream.ProcessOutline(1583019), syncObjectEnabled, syncObjectEnabled + code);
            }

            syncObjectEnabled += code;
            // A code below the threshold flips the colour and sets propStoreAvailable to one
            // state. Larger codes keep the colour and set a different state, so the next code
            // continues in the same colour.
            if (code < FileStream.ProcessOutline(1583023))
            {
                captionToken = (captionToken ? 1 : 0) == FileStream.ProcessOutline(1583027);
                propStoreAvailable = (Toolbox)FileStream.ProcessOutline(1583031);
            }
            else
            {
                propStoreAvailable = (Toolbox)FileStream.ProcessOutline(1583035);
            }

            return FileStream.ProcessOutline(1583039) != 0;
        }

        private bool UpdateTextFile()
        {
            int code;
            // In either of two propStoreAvailable states, a run is decoded the same way as in
            // ReducePath. Any other state reads a mode code from linePosition further down.
            if (((int)propStoreAvailable == FileStream.ProcessOutline(1583043) ? FileStream.ProcessOutline(1583051) : ((int)propStoreAvailable == FileStream.ProcessOutline(1583047) ? 1 : 0)) != 0)
            {
                if (syncObjectEnabled == FileStream.ProcessOutline(1583055))
                {
                    syncObjectEnabled = FileStream.ProcessOutline(1583059);
                }

                if (captionToken)
                {
                    code = ReplaceGroup(lineCache, FileStream.ProcessOutline(1583063));
                }
                else
                {
                    code = ReplaceGroup(rootFont, FileStream.ProcessOutline(1583067));
                }

                if (code == FileStream.ProcessOutline(1583071))
                {
                    return FileStream.ProcessOutline(1583075) != 0;
                }
                if (code < FileStream.ProcessOutline(1583079))
                {
                    return FileStream.ProcessOutline(1583083) != 0;
                }
                if (syncObjectEnabled + code > currentCategory)
                {
                    return FileStream.ProcessOutline(1583087) != 0;
                }

                if (captionToken) // fill table
                {
                    BatchBuild(valuesCount, FileStream.ProcessOutline(1583091), syncObjectEnabled, syncObjectEnabled + code);
                }

                syncObjectEnabled += code;
                if (code < FileStream.ProcessOutline(1583095))
                {
                    captionToken = (captionToken ? 1 : 0) == FileStream.ProcessOutline(1583099);
                    // When a run flips the colour, propStoreAvailable moves from the first run
                    // state to the second, or from the second on to another state.
                    if ((int)propStoreAvailable == FileStream.ProcessOutline(1583103))
                    {
                        propStoreAvailable = (Toolbox)FileStream.ProcessOutline(1583107);
                    }
                    else if ((int)propStoreAvailable == FileStream.ProcessOutline(1583111))
                    {
                        propStoreAvailable = (Toolbox)FileStream.ProcessOutline(1583115);
                    }
                }

                return FileStream.ProcessOutline(1583119) != 0;
            }

            code = ReplaceGroup(linePosition, FileStream.ProcessOutline(1583123));
            int position, next;
            // The mode code, offset by a constant, selects the case. Codes matching no case fall
            // to default.
            switch (code - FileStream.ProcessOutline(1583127))
            {
                // Moves no position and sets no bits, only changing propStoreAvailable so the next
                // call takes the run branch.
                case 0:
                    propStoreAvailable = (Toolbox)FileStream.ProcessOutline(1583131);
                    break;
                case 1:
                    // Finds a position in queryHeader with SortOutline, then the next change after
                    // it, falling back to currentCategory. It fills up to that second position and
                    // keeps the colour unchanged.
                    position = SortOutline(queryHeader, FileStream.ProcessOutline(1583135), syncObjectEnabled, currentCategory, captionToken ? FileStream.ProcessOutline(1583143) : FileStream.ProcessOutline(1583139));
                    if ((position < currentCategory ? 1 : 0) == FileStream.ProcessOutline(1583147))
                    {
                        next = currentCategory;
                    }
                    else
                    {
                        next = OpenPartition(queryHeader, FileStream.ProcessOutline(1583151), position, currentCategory);
                    }

                    if (captionToken)
                    {
                        BatchBuild(valuesCount, FileStream.ProcessOutline(1583155), syncObjectEnabled, next);
                    }

                    syncObjectEnabled = next;
                    break;
                case 8:
                    // Moves straight to the position SortOutline found, filling when captionToken
                    // is true, then flips the colour.
                    position = SortOutline(queryHeader, FileStream.ProcessOutline(1583159), syncObjectEnabled, currentCategory, captionToken ? FileStream.ProcessOutline(1583167) : FileStream.ProcessOutline(1583163));
                    if (captionToken)
                    {
                        BatchBuild(valuesCount, FileStream.ProcessOutline(1583171), syncObjectEnabled, position);
                    }

                    syncObjectEnabled = position;
                    captionToken = (captionToken ? 1 : 0) == FileStream.ProcessOutline(1583175);
                    break;
                case 7:
                    // Cases 7, 6 and 5 add their own constant to the found position and clamp it
                    // against currentCategory. Each then fills, moves and flips the colour the
                    // same way.
                    position = FileStream.ProcessOutline(1583179) + SortOutline(queryHeader, FileStream.ProcessOutline(1583183), syncObjectEnabled, currentCategory, captionToken ? FileStream.ProcessOutline(1583191) : FileStream.ProcessOutline(1583187));
                    if ((position < currentCategory ? 1 : 0) == FileStream.ProcessOutline(1583195))
                    {
                        position = currentCategory;
                    }

                    if (captionToken)
                    {
                        BatchBuild(valuesCount, FileStream.ProcessOutline(1583199), syncObjectEnabled, position);
                    }

                    syncObjectEnabled = position;
                    captionToken = (captionToken ? 1 : 0) == FileStream.ProcessOutline(1583203);
                    break;
                case 6:
                    position = FileStream.ProcessOutline(1583207) + SortOutline(queryHeader, FileStream.ProcessOutline(1583211), syncObjectEnabled, currentCategory, captionToken ? FileStream.ProcessOutline(1583219) : FileStream.ProcessOutline(1583215));
                    if ((position < currentCategory ? 1 : 0) == FileStream.ProcessOutline(1583223))
                    {
                        position = currentCategory;
                    }

                    if (captionToken)
                    {
                        BatchBuild(valuesCount, FileStream.ProcessOutline(1583227), syncObjectEnabled, position);
                    }

                    syncObjectEnabled = position;
                    captionToken = (captionToken ? 1 : 0) == FileStream.ProcessOutline(1583231);
                    break;
                case 5:
                    position = FileStream.ProcessOutline(1583235) + SortOutline(queryHeader, FileStream.ProcessOutline(1583239), syncObjectEnabled, currentCategory, captionToken ? FileStream.ProcessOutline(1583247) : FileStream.ProcessOutline(1583243));
                    if ((position < currentCategory ? 1 : 0) == FileStream.ProcessOutline(1583251))
                    {
                        position = currentCategory;
                    }

                    if (captionToken)
                    {
                        BatchBuild(valuesCount, FileStream.ProcessOutline(1583255), syncObjectEnabled, position);
                    }

                    syncObjectEnabled = position;
                    captionToken = (captionToken ? 1 : 0) == FileStream.ProcessOutline(1583259);
                    break;
                case 9:
                    // Cases 9, 10 and 11 also add a constant, but clamp the position from below
                    // rather than against currentCategory, before filling and flipping the colour.
                    position = FileStream.ProcessOutline(1583263) + SortOutline(queryHeader, FileStream.ProcessOutline(1583267), syncObjectEnabled, currentCategory, captionToken ? FileStream.ProcessOutline(1583275) : FileStream.ProcessOutline(1583271));
                    if (position < FileStream.ProcessOutline(1583279))
                    {
                        position = FileStream.ProcessOutline(1583283);
                    }

                    if (captionToken)
                    {
                        BatchBuild(valuesCount, FileStream.ProcessOutline(1583287), syncObjectEnabled, position);
                    }

                    syncObjectEnabled = position;
                    captionToken = (captionToken ? 1 : 0) == FileStream.ProcessOutline(1583291);
                    break;
                case 10:
                    position = FileStream.ProcessOutline(1583295) + SortOutline(queryHeader, FileStream.ProcessOutline(1583299), syncObjectEnabled, currentCategory, captionToken ? FileStream.ProcessOutline(1583307) : FileStream.ProcessOutline(1583303));
                    if (position < FileStream.ProcessOutline(1583311))
                    {
                        position = FileStream.ProcessOutline(1583315);
                    }

                    if (captionToken)
                    {
                        BatchBuild(valuesCount, FileStream.ProcessOutline(1583319), syncObjectEnabled, position);
                    }

                    syncObjectEnabled = position;
                    captionToken = (captionToken ? 1 : 0) == FileStream.ProcessOutline(1583323);
                    break;
                case 11:
                    position = FileStream.ProcessOutline(1583327) + SortOutline(queryHeader, FileStream.ProcessOutline(1583331), syncObjectEnabled, currentCategory, captionToken ? FileStream.ProcessOutline(1583339) : FileStream.ProcessOutline(1583335));
                    if (position < FileStream.ProcessOutline(1583343))
                    {
                        position = FileStream.ProcessOutline(1583347);
                    }

                    if (captionToken)
                    {
                        BatchBuild(valuesCount, FileStream.ProcessOutline(1583351), syncObjectEnabled, position);
                    }

                    syncObjectEnabled = position;
                    captionToken = (captionToken ? 1 : 0) == FileStream.ProcessOutline(1583355);
                    break;
                case 2:
                    // Cases 2 and 4 and the default return at once, without moving the position or
                    // changing the colour.
                    return FileStream.ProcessOutline(1583359) != 0;
                case 4:
                    return FileStream.ProcessOutline(1583363) != 0;
                default:
                    return FileStream.ProcessOutline(1583367) != 0;
            }

            // Every case that breaks out of the switch returns this same result.
            return FileStream.ProcessOutline(1583371) != 0;
        }


        /// <summary>Writes bytes in array to output stream</summary>
        private void RemoveTreeNode(bool direct, byte[] data, Stream output)
        {
            // With direct set, the whole array goes out in one Write call. Otherwise each byte is
            // XORed with a constant and written one at a time.
            if (direct)
            {
                output.Write(data, FileStream.ProcessOutline(1583763), data.Length);
                return;
            }
            for (int i = FileStream.ProcessOutline(1583767); i < data.Length; i += FileStream.ProcessOutline(1583775))
            {
                output.WriteByte((byte)(data[i] ^ FileStream.ProcessOutline(1583771)));
            }
        }
    }

    /// <summary>
    /// Holds five int fields and three arrays and has no behaviour of its own.
    /// </summary>
    internal class ControlStack
    {
        internal int colorInitialized;

        internal int currentCategory;

        internal int containerHandle;

        internal int outputInitialized;

        internal int rootName;

        /// <summary>
        /// Array sizes come from ProcessOutline when an instance is created, so each ControlStack
        /// gets its own arrays.
        /// </summary>
        internal bool[] wrapperSet = new bool[FileStream.ProcessOutline(1607758)];

        internal int[] childCaption = new int[FileStream.ProcessOutline(1607762)];

        internal int[] idInstance = new int[FileStream.ProcessOutline(1607766)];

        public ControlStack()
        {
        }
    }
}
