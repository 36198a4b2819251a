/*
 * Decodes bilevel image strips stored as run-length codes into packed rows of bits.
 * ReplaceFunction walks the image one row at a time. When a row falls in a new strip, it loads
 * that strip into input and resets the decoder through AllocateRunBuffers and then JoinEmulator.
 * NavigateTextFile then picks one of three row decoders from the compression value. Each decoder
 * pulls bits through NeedBits8 or NeedBits16, PeekBits and ConsumeBits, looks codes up in the
 * static tables, and records run lengths in runs with AddRun; FillRow turns those runs into
 * cleared and set bits. Two-dimensional rows are coded against the previous row's runs, so the
 * current and reference sections of runs swap after each such row, and rows must be decoded
 * strictly in order.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Holds the whole decoding state for one image: its geometry, the compressed strips, a bit
    /// reader over the strip being read, and the run buffers for the row being built and its
    /// reference row.
    /// </summary>
    internal class MemoryManager
    {
        private int width;
        private int height;
        /// <summary>
        /// Rows held by each entry of strips. ReplaceFunction divides the row number by it to find
        /// the strip, and a value of zero skips that division.
        /// </summary>
        private int rowsPerStrip;
        /// <summary>
        /// Compressed bytes for each strip, indexed by strip number. Each entry is read from a
        /// freshly reset bit reader and freshly allocated run buffers.
        /// </summary>
        private List<byte[]> strips;
        /// <summary>
        /// Chooses between normalBitOrder and reversedBitOrder in JoinEmulator. Every input byte is
        /// mapped through the chosen table before its bits enter bitBuffer.
        /// </summary>
        private int fillOrder;
        /// <summary>
        /// Byte length of one packed output row. It sizes the row buffer, is added to offset after
        /// each row, and is subtracted from count, so a count of rowBytes means exactly one row.
        /// </summary>
        private int rowBytes;
        private const int InitialState = 1;
        private const byte ActionNull = 0;
        private const byte ActionPass = 1;
        private const byte ActionHorizontal = 2;
        private const byte ActionVertical0 = 3;
        private const byte ActionVerticalRight = 4;
        private const byte ActionVerticalLeft = 5;
        private const byte ActionExtension = 6;
        private const byte ActionTerminatingWhite = 7;
        private const byte ActionTerminatingBlack = 8;
        private const byte ActionMakeUpWhite = 9;
        private const byte ActionMakeUpBlack = 10;
        private const byte ActionMakeUp = 11;
        private const byte ActionEndOfLine = 12;
        /// <summary>
        /// Table picked by JoinEmulator from fillOrder. NeedBits8 and NeedBits16 index it with each
        /// raw input byte.
        /// </summary>
        private byte[] bitOrderTable;
        /// <summary>
        /// Bits loaded but not yet consumed, with the next unread bit at the bottom. Loaders place
        /// each new byte above the bitCount bits already held, and ConsumeBits shifts used bits out
        /// at the low end.
        /// </summary>
        private int bitBuffer;
        /// <summary>
        /// Number of valid bits in bitBuffer. The loaders may raise it artificially when input runs
        /// out, so that a final short code can still be looked up.
        /// </summary>
        private int bitCount;
        /// <summary>
        /// When set, DecodeModifiedHuffman discards buffered bits after every row so the next row
        /// starts on the boundary its mask gives.
        /// </summary>
        private bool alignRows;
        /// <summary>
        /// Tracks whether an end marker has been met. SynchronizeToEol searches bit by bit only in
        /// one state, the decoders set it when they read the marker, and DecodeGroup4 checks it
        /// after each row.
        /// </summary>
        private int eolState;
        /// <summary>
        /// Run lengths in pixels. The row being decoded starts at currentRunsStart, and for
        /// two-dimensional coding the previous row sits at referenceRunsStart. FillRow reads a
        /// row's runs in pairs, clearing bits for the first of each pair and setting them for the
        /// second.
        /// </summary>
        private int[] runs;
        private int referenceRunsStart;
        private int currentRunsStart;
        /// <summary>
        /// Pixel column reached in the current row. It already includes pendingRun, because the
        /// make-up paths add each length to both fields, so AddRun only adds its own argument.
        /// </summary>
        private int position;
        /// <summary>
        /// Make-up lengths read but not yet stored as a run. AddRun folds them into the next stored
        /// run and then clears the field.
        /// </summary>
        private int pendingRun;
        /// <summary>
        /// Index in runs where the row under construction begins. FillRow, CleanupRuns and the
        /// parity tests measure from here.
        /// </summary>
        private int runsStart;
        /// <summary>
        /// Next free slot in runs for the current row. AddRun advances it, and CleanupRuns may step
        /// it back.
        /// </summary>
        private int runIndex;
        /// <summary>
        /// Cursor into the reference row's runs. It is consumed alongside b1 as the two-dimensional
        /// decoder walks the previous row.
        /// </summary>
        private int referenceIndex;
        /// <summary>
        /// Allocated by AllocateRunBuffers only when two-dimensional coding is in use, and set to
        /// null otherwise.
        /// </summary>
        private byte[] referenceLine;
        /// <summary>
        /// Rows completed since JoinEmulator reset it. Each decoder increments it after a row that
        /// decoded.
        /// </summary>
        private int lineCount;
        /// <summary>
        /// Selects the decoder in NavigateTextFile. It also decides whether AllocateRunBuffers
        /// reserves room for a reference row.
        /// </summary>
        private AspectStream compression;
        /// <summary>
        /// Read cursor into input. The loaders advance it one byte at a time, and IsInputExhausted
        /// compares it against inputLength.
        /// </summary>
        private int inputPosition;
        private byte[] input;
        private int inputLength;
        /// <summary>
        /// Lookup tables filled once by the static constructor. modeTable, blackTable and
        /// whiteTable hold packed records that CodeEntry.FromTable unpacks; bitMasks serves
        /// FillRow's within-one-byte case; the two order tables feed bitOrderTable.
        /// </summary>
        private static readonly int[] modeTable;
        private static readonly int[] blackTable;
        private static readonly int[] whiteTable;
        private static readonly byte[] bitMasks;
        private static readonly byte[] normalBitOrder;
        private static readonly byte[] reversedBitOrder;

        /// <summary>
        /// Stores geometry and strips only. No run buffers or reader state exist until
        /// AllocateRunBuffers and JoinEmulator run, which ReplaceFunction does when it first loads
        /// a strip.
        /// </summary>
        internal MemoryManager(AspectStream compression, int width, int height, int rowsPerStrip, List<byte[]> strips, int fillOrder)
        {
            this.compression = compression;
            this.width = width;
            this.height = height;
            this.rowsPerStrip = rowsPerStrip;
            this.strips = strips;
            this.fillOrder = fillOrder;
            // Initial alignment setting. NavigateTextFile overwrites it before
            // DecodeModifiedHuffman runs.
            this.alignRows = QueueHelper.SearchFile(1119745) != 0;
            // Derived from width alone, so every row, including a partly filled last byte,
            // occupies the same number of bytes.
            this.rowBytes = (width + QueueHelper.SearchFile(1119749)) / QueueHelper.SearchFile(1119753);
        }

        /// <summary>
        /// Sizes and fills every lookup table from QueueHelper before any instance exists. Each
        /// array's length comes from one call and its contents from a BuildFile call on the next
        /// key.
        /// </summary>
        static MemoryManager()
        {
            int[] modes = new int[QueueHelper.SearchFile(1119757)];
            QueueHelper.BuildFile(modes, 1119761);
            modeTable = modes;
            int[] black = new int[QueueHelper.SearchFile(1121299)];
            QueueHelper.BuildFile(black, 1121303);
            blackTable = black;
            int[] white = new int[QueueHelper.SearchFile(1170459)];
            QueueHelper.BuildFile(white, 1170463);
            whiteTable = white;
            byte[] masks = new byte[QueueHelper.SearchFile(1268771)];
            QueueHelper.BuildFile(masks, 1268775);
            bitMasks = masks;
            byte[] normal = new byte[QueueHelper.SearchFile(1268785)];
            QueueHelper.BuildFile(normal, 1268789);
            normalBitOrder = normal;
            byte[] reversed = new byte[QueueHelper.SearchFile(1269047)];
            QueueHelper.BuildFile(reversed, 1269051);
            reversedBitOrder = reversed;
        }

        internal BitmapEventArgs ReplaceFunction()
        {
            BitmapEventArgs output = new BitmapEventArgs();
            // One row buffer is reused for every line. FillRow clears or sets each bit a run
            // covers, and CleanupRuns pads runs out to the width.
            byte[] row = new byte[this.rowBytes];
            // Remembers which strip is loaded, so the reader is rebuilt only when the computed
            // strip differs from it.
            int currentStrip = QueueHelper.SearchFile(1118417);
            int strip;
            for (int line = QueueHelper.SearchFile(1118421); line < this.height; line += QueueHelper.SearchFile(1118453))
            {
                // A zero rowsPerStrip would divide by zero, so that case takes a fixed strip index
                // instead.
                strip = this.rowsPerStrip != 0 ? line / this.rowsPerStrip : QueueHelper.SearchFile(1118425);
                if ((strip == currentStrip ? 1 : 0) == QueueHelper.SearchFile(1118429))
                {
                    // Switching strips restarts the byte cursor and the length check on the new
                    // array. Each strip is decoded as an independent bit stream.
                    this.input = this.strips[strip];
                    this.inputPosition = QueueHelper.SearchFile(1118433);
                    this.inputLength = this.input.Length;
                    // Must run before JoinEmulator, because JoinEmulator writes the seed reference
                    // row at the referenceRunsStart that this call sets.
                    this.AllocateRunBuffers();
                    this.JoinEmulator((short)QueueHelper.SearchFile(1118437));
                    currentStrip = strip;
                }
                // Passing count equal to rowBytes makes each decoder produce exactly one row and
                // return. The row is written afterwards whatever the decoder reported.
                this.NavigateTextFile(row, QueueHelper.SearchFile(1118441), this.rowBytes, (short)QueueHelper.SearchFile(1118445));
                output.Write(row, QueueHelper.SearchFile(1118449), this.rowBytes);
            }
            return output;
        }

        /// <summary>
        /// Reallocates the run buffers and returns their allocation result.
        /// </summary>
        internal bool AttachProcess()
        {
            return this.AllocateRunBuffers();
        }

        /// <summary>
        /// Resets the bit reader, the marker state and the row counter for a new strip. It depends
        /// on runs and referenceRunsStart already set by AllocateRunBuffers.
        /// </summary>
        internal bool JoinEmulator(short plane)
        {
            this.bitCount = QueueHelper.SearchFile(1118457);
            this.bitBuffer = QueueHelper.SearchFile(1118461);
            this.eolState = QueueHelper.SearchFile(1118465);
            // Picks the byte-mapping table once per strip, so a fillOrder change takes effect only
            // at the next reset.
            this.bitOrderTable = (this.fillOrder != QueueHelper.SearchFile(1118469)) ? reversedBitOrder : normalBitOrder;
            // Depending on the test on referenceRunsStart, seeds the reference row with a single
            // run spanning the full width followed by a closing entry. The first two-dimensional
            // row of a strip is then coded against a row that is one run from edge to edge.
            if ((this.referenceRunsStart < QueueHelper.SearchFile(1118473) ? 1 : 0) == QueueHelper.SearchFile(1118477))
            {
                this.runs[this.referenceRunsStart] = this.width;
                this.runs[this.referenceRunsStart + QueueHelper.SearchFile(1118481)] = QueueHelper.SearchFile(1118485);
            }
            this.lineCount = QueueHelper.SearchFile(1118489);
            return QueueHelper.SearchFile(1118493) != 0;
        }

        /// <summary>
        /// Decodes rows into buffer starting at offset until count bytes are used. The decoder is
        /// chosen by the compression value's distance from a base value: three consecutive values
        /// select the modified Huffman, Group 3 and Group 4 decoders, and any other value returns
        /// at once without touching buffer.
        /// </summary>
        internal bool NavigateTextFile(byte[] buffer, int offset, int count, short plane)
        {
            switch ((int)this.compression - QueueHelper.SearchFile(1118497))
            {
                case 0:
                    // Forces the alignment flag for this decoder only, overriding the
                    // constructor's setting for the rest of the instance's life.
                    this.alignRows = QueueHelper.SearchFile(1118501) != 0;
                    return this.DecodeModifiedHuffman(buffer, offset, count);
                case 1:
                    return this.DecodeGroup3(buffer, offset, count);
                case 2:
                    return this.DecodeGroup4(buffer, offset, count);
                default:
                    return QueueHelper.SearchFile(1118505) != 0;
            }
        }

        /// <summary>
        /// Forwards to NavigateTextFile with the same arguments.
        /// </summary>
        internal bool AllocateView(byte[] buffer, int offset, int count, short plane)
        {
            return this.NavigateTextFile(buffer, offset, count, plane);
        }

        /// <summary>
        /// Forwards to NavigateTextFile with the same arguments.
        /// </summary>
        internal bool RegisterConfig(byte[] buffer, int offset, int count, short plane)
        {
            return this.NavigateTextFile(buffer, offset, count, plane);
        }

        /// <summary>
        /// Moves b1 forward through the reference row in steps of two runs while b1 is at or behind
        /// position and still inside the width, so b1 ends at a change past the current column.
        /// Example: position 30, b1 20, next reference runs 5 and 8: one step takes b1 to 33.
        /// </summary>
        private void SkipReferenceRuns(ref int b1)
        {
            if ((this.runIndex == this.runsStart ? 1 : 0) == QueueHelper.SearchFile(1118509))
            {
                while ((b1 > this.position ? QueueHelper.SearchFile(1118521) : (b1 < this.width ? 1 : 0)) != 0)
                {
                    // Adding a pair of runs keeps b1 on a change of the same kind it started on.
                    b1 += (this.runs[this.referenceIndex] + this.runs[this.referenceIndex + QueueHelper.SearchFile(1118513)]);
                    this.referenceIndex += QueueHelper.SearchFile(1118517);
                }
            }
        }

        /// <summary>
        /// Exchanges two ints. The two-dimensional decoders use it to turn the row just decoded
        /// into the reference row; for example, starts 0 and 500 become 500 and 0.
        /// </summary>
        private static void Swap(ref int first, ref int second)
        {
            int temp = first;
            first = second;
            second = temp;
        }

        /// <summary>
        /// Tests value against a fixed modulus and remainder. FillRow uses it to write single bytes
        /// until index reaches the boundary where block filling starts.
        /// </summary>
        private static bool IsAligned(int value) { return value % QueueHelper.SearchFile(1118525) == QueueHelper.SearchFile(1118529); }

        /// <summary>
        /// Same kind of test as IsAligned, with its own modulus and remainder.
        /// </summary>
        private static bool IsWordAligned(int value)
        {
            return value % QueueHelper.SearchFile(1118533) == QueueHelper.SearchFile(1118537);
        }

        /// <summary>
        /// Writes value into count bytes from offset onward, filling from the last byte back to the
        /// first, then moves offset past them. When the count test fails, nothing is written and
        /// offset is left as it was.
        /// </summary>
        private static void FillBytes(int count, byte[] buffer, ref int offset, byte value)
        {
            if ((count > QueueHelper.SearchFile(1118541) ? QueueHelper.SearchFile(1118549) : (count > QueueHelper.SearchFile(1118545) ? 1 : 0)) != 0)
            {
                for (int remaining = count; remaining > QueueHelper.SearchFile(1118561); remaining -= QueueHelper.SearchFile(1118557))
                    buffer[offset + remaining - QueueHelper.SearchFile(1118553)] = value;
                offset += count;
            }
        }

        /// <summary>
        /// Renders the runs between start and end into one packed row at offset, clearing bits for
        /// the first run of each pair and setting them for the second. Runs that overrun the width
        /// are shortened in place. Example: width 100, x 90, run 20 is stored back as 10.
        /// </summary>
        private static void FillRow(byte[] buffer, int offset, int[] runs, int start, int end, int width)
        {
            // When the masked run count end - start is nonzero, one extra entry is appended at end
            // so the pair loop always has a second member to read. runs must have room for that
            // slot.
            if ((uint)(end - start & QueueHelper.SearchFile(1118565)) > (uint)QueueHelper.SearchFile(1118569))
            {
                runs[end] = QueueHelper.SearchFile(1118573);
                end += QueueHelper.SearchFile(1118577);
            }
            int x = QueueHelper.SearchFile(1118581);
            for (; start < end; start += QueueHelper.SearchFile(1118829))
            {
                int run = runs[start];
                // Clamps on either test: the run would pass the width, or the run alone exceeds
                // the width, which also catches lengths that wrapped negative. Storing the clamp
                // back keeps runs matching the pixels written.
                if (((uint)(x + run) > (uint)width ? QueueHelper.SearchFile(1118585) : ((uint)run > (uint)width ? 1 : 0)) != 0)
                {
                    runs[start] = width - x;
                    run = runs[start];
                }
                if ((uint)run > (uint)QueueHelper.SearchFile(1118589))
                {
                    // Splits the pixel column into a byte index inside the row and a bit position
                    // inside that byte.
                    int index = offset + (x >> QueueHelper.SearchFile(1118593));
                    int bit = x & QueueHelper.SearchFile(1118597);
                    // Runs that reach past the current byte take the multi-byte path. Shorter runs
                    // change a mask of bits within one byte using bitMasks.
                    if (run > QueueHelper.SearchFile(1118601) - bit)
                    {
                        // A run starting mid-byte first clears the rest of that byte, then
                        // continues at the next byte with its length reduced by the bits used.
                        if ((uint)bit > (uint)QueueHelper.SearchFile(1118605))
                        {
                            buffer[index] &= (byte)(QueueHelper.SearchFile(1118609) << (QueueHelper.SearchFile(1118613) - bit & QueueHelper.SearchFile(1118617)));
                            index += QueueHelper.SearchFile(1118621);
                            run -= QueueHelper.SearchFile(1118625) - bit;
                        }
                        // Whole bytes covered by what remains of the run.
                        int byteCount = run >> QueueHelper.SearchFile(1118629);
                        if ((uint)byteCount > (uint)QueueHelper.SearchFile(1118633))
                        {
                            // For long stretches, writes single bytes until index passes
                            // IsAligned, fills a block sized to a multiple of the block constant,
                            // and leaves the remainder to FillBytes.
                            if (byteCount / QueueHelper.SearchFile(1118637) > QueueHelper.SearchFile(1118641))
                            {
                                while ((byteCount == 0 ? QueueHelper.SearchFile(1118661) : ((IsAligned(index) ? 1 : 0) == QueueHelper.SearchFile(1118657) ? 1 : 0)) != 0)
                                {
                                    buffer[index] = (byte)QueueHelper.SearchFile(1118645);
                                    index += QueueHelper.SearchFile(1118649);
                                    byteCount -= QueueHelper.SearchFile(1118653);
                                }
                                int blockBytes = byteCount - byteCount % QueueHelper.SearchFile(1118665);
                                byteCount -= blockBytes;
                                for (int stop = blockBytes + index; index < stop; index += QueueHelper.SearchFile(1118673)) buffer[index] = (byte)QueueHelper.SearchFile(1118669);
                            }
                            FillBytes(byteCount, buffer, ref index, (byte)QueueHelper.SearchFile(1118677));
                            // Keeps only the bits left over after the whole bytes, for the
                            // trailing partial byte.
                            run &= QueueHelper.SearchFile(1118681);
                        }
                        // The run ends inside a byte: only the leading bits of that byte are
                        // cleared.
                        if ((uint)run > (uint)QueueHelper.SearchFile(1118685)) buffer[index] &= (byte)(QueueHelper.SearchFile(1118689) >> (run & QueueHelper.SearchFile(1118693)));
                    }

                    else buffer[index] &= (byte)~(bitMasks[run] >> (bit & QueueHelper.SearchFile(1118697)));
                    // Advances by the stored, possibly clamped, run rather than the local run,
                    // which was reduced while writing the partial and whole bytes.
                    x += runs[start];
                }
                // The second run of the pair follows the same steps but sets bits instead of
                // clearing them.
                run = runs[start + QueueHelper.SearchFile(1118701)];
                if (((uint)(x + run) > (uint)width ? QueueHelper.SearchFile(1118705) : ((uint)run > (uint)width ? 1 : 0)) != 0)
                {
                    runs[start + QueueHelper.SearchFile(1118709)] = width - x;
                    run = runs[start + QueueHelper.SearchFile(1118713)];
                }
                if ((uint)run > (uint)QueueHelper.SearchFile(1118717))
                {
                    int index = offset + (x >> QueueHelper.SearchFile(1118721));
                    int bit = x & QueueHelper.SearchFile(1118725);
                    if (run > QueueHelper.SearchFile(1118729) - bit)
                    {
                        if ((uint)bit > (uint)QueueHelper.SearchFile(1118733))
                        {
                            // Sets the bits from the start position to the end of the current byte
                            // before moving to whole bytes.
                            buffer[index] |= (byte)(QueueHelper.SearchFile(1118737) >> (bit & QueueHelper.SearchFile(1118741)));
                            index += QueueHelper.SearchFile(1118745);
                            run -= QueueHelper.SearchFile(1118749) - bit;
                        }
                        int byteCount = run >> QueueHelper.SearchFile(1118753);
                        if ((uint)byteCount > (uint)QueueHelper.SearchFile(1118757))
                        {
                            if (byteCount / QueueHelper.SearchFile(1118761) > QueueHelper.SearchFile(1118765))
                            {
                                while ((byteCount == 0 ? QueueHelper.SearchFile(1118785) : ((IsAligned(index) ? 1 : 0) == QueueHelper.SearchFile(1118781) ? 1 : 0)) != 0)
                                {
                                    buffer[index] = (byte)QueueHelper.SearchFile(1118769);
                                    index += QueueHelper.SearchFile(1118773);
                                    byteCount -= QueueHelper.SearchFile(1118777);
                                }
                                int blockBytes = byteCount - byteCount % QueueHelper.SearchFile(1118789);
                                byteCount -= blockBytes;
                                for (int stop = blockBytes + index; index < stop; index += QueueHelper.SearchFile(1118797)) buffer[index] = (byte)QueueHelper.SearchFile(1118793);
                            }
                            FillBytes(byteCount, buffer, ref index, (byte)QueueHelper.SearchFile(1118801));
                            run &= QueueHelper.SearchFile(1118805);
                        }
                        // Sets the leading bits of the byte where the run ends.
                        if ((uint)run > (uint)QueueHelper.SearchFile(1118809)) buffer[index] |= (byte)(QueueHelper.SearchFile(1118813) >> (run & QueueHelper.SearchFile(1118817)));
                    }
                    else buffer[index] |= (byte)(bitMasks[run] >> (bit & QueueHelper.SearchFile(1118821)));
                    // Uses the stored run for the same reason as the first half: the local run was
                    // reduced during writing.
                    x += runs[start + QueueHelper.SearchFile(1118825)];
                }
            }
        }

        /// <summary>
        /// True once inputPosition has reached inputLength for the current strip.
        /// </summary>
        private bool IsInputExhausted() { return (this.inputPosition < this.inputLength ? 1 : 0) == QueueHelper.SearchFile(1118833); }

        /// <summary>
        /// Masks bitBuffer with a mask built from count, giving the table index for the Read
        /// methods without consuming any bits. Callers load enough bits first.
        /// </summary>
        private int PeekBits(int count) { return this.bitBuffer & (QueueHelper.SearchFile(1118837) << (count & QueueHelper.SearchFile(1118841))) - QueueHelper.SearchFile(1118845); }

        /// <summary>
        /// Drops count bits from the bottom of the buffer. Example: bitCount 12, then
        /// ConsumeBits(5) leaves 7 bits, with the former sixth bit now lowest.
        /// </summary>
        private void ConsumeBits(int count)
        {
            this.bitCount -= count;
            this.bitBuffer = this.bitBuffer >> (count & QueueHelper.SearchFile(1118849));
        }

        /// <summary>
        /// Ensures at least count bits are buffered by loading at most one byte, so it suits
        /// callers needing no more than one byte beyond what is held.
        /// </summary>
        private bool NeedBits8(int count)
        {
            if (this.bitCount < count)
            {
                if (this.IsInputExhausted())
                {
                    // Input has ended and no bits remain, so the end-of-data result goes back and
                    // callers end the row.
                    if (this.bitCount == QueueHelper.SearchFile(1118853))
                    {
                        return QueueHelper.SearchFile(1118857) != 0;
                    }
                    // Input has ended but some bits remain. bitCount is raised to count so the
                    // lookup proceeds, and whatever lies above the real bits in bitBuffer fills
                    // the gap.
                    this.bitCount = count;
                }
                else
                {
                    // Each byte is mapped through bitOrderTable and placed directly above the bits
                    // already held, so codes are read in the order that table gives.
                    this.bitBuffer |= this.bitOrderTable[this.input[this.inputPosition]] << (this.bitCount & QueueHelper.SearchFile(1118861));
                    this.inputPosition += QueueHelper.SearchFile(1118865);
                    this.bitCount += QueueHelper.SearchFile(1118869);
                }
            }
            return QueueHelper.SearchFile(1118873) != 0;
        }

        /// <summary>
        /// Same contract as NeedBits8, but it may load a second byte when the first is not enough,
        /// for the longer run codes.
        /// </summary>
        private bool NeedBits16(int count)
        {
            if (this.bitCount < count)
            {
                if (this.IsInputExhausted())
                {
                    if (this.bitCount == QueueHelper.SearchFile(1118877))
                    {
                        return QueueHelper.SearchFile(1118881) != 0;
                    }
                    this.bitCount = count;
                }
                else
                {
                    this.bitBuffer |= this.bitOrderTable[this.input[this.inputPosition]] << (this.bitCount & QueueHelper.SearchFile(1118885));
                    this.inputPosition += QueueHelper.SearchFile(1118889);
                    this.bitCount += QueueHelper.SearchFile(1118893);
                    if (this.bitCount < count)
                    {
                        if (this.IsInputExhausted())
                        {
                            // The second byte is missing, so as in NeedBits8 the count is forced
                            // up so the last code can still be looked up.
                            this.bitCount = count;
                        }
                        else
                        {
                            this.bitBuffer |= this.bitOrderTable[this.input[this.inputPosition]] << (this.bitCount & QueueHelper.SearchFile(1118897));
                            this.inputPosition += QueueHelper.SearchFile(1118901);
                            this.bitCount += QueueHelper.SearchFile(1118905);
                        }
                    }
                }
            }
            return QueueHelper.SearchFile(1118909) != 0;
        }

        /// <summary>
        /// Reads one mode code. It peeks count bits, looks them up in modeTable, and consumes only
        /// entry.Length bits, so the unused peeked bits remain for the next code. On a failed load,
        /// entry is defaulted and the failure result returned.
        /// </summary>
        private bool ReadModeCode(out MemoryManager.CodeEntry entry, int count)
        {
            if ((this.NeedBits8(count) ? 1 : 0) == QueueHelper.SearchFile(1118913))
            {
                entry = default(MemoryManager.CodeEntry);
                return QueueHelper.SearchFile(1118917) != 0;
            }
            entry = MemoryManager.CodeEntry.FromTable(MemoryManager.modeTable, this.PeekBits(count));
            this.ConsumeBits(entry.Length);
            return QueueHelper.SearchFile(1118921) != 0;
        }

        /// <summary>
        /// Reads one run code through whiteTable or blackTable as the flag chooses. Like
        /// ReadModeCode, it peeks a fixed width and consumes only the length the table entry gives.
        /// </summary>
        private bool ReadRunCode(out MemoryManager.CodeEntry entry, int count, bool useWhiteTable)
        {
            if ((this.NeedBits16(count) ? 1 : 0) == QueueHelper.SearchFile(1118925))
            {
                entry = default(MemoryManager.CodeEntry);
                return QueueHelper.SearchFile(1118929) != 0;
            }
            if (useWhiteTable)
            {
                entry = MemoryManager.CodeEntry.FromTable(MemoryManager.whiteTable, this.PeekBits(count));
            }
            else
            {
                entry = MemoryManager.CodeEntry.FromTable(MemoryManager.blackTable, this.PeekBits(count));
            }
            this.ConsumeBits(entry.Length);
            return QueueHelper.SearchFile(1118933) != 0;
        }

        /// <summary>
        /// Positions the reader just past an end marker. In the searching state it first discards
        /// bits until the peeked window equals the target pattern. It then discards bits while the
        /// peek is at or below a threshold, skips any repeated fixed pattern, consumes the marker
        /// bits and records in eolState that the marker was found. Running out of input at either
        /// load ends it early.
        /// </summary>
        private bool SynchronizeToEol()
        {
            if (this.eolState == QueueHelper.SearchFile(1118937))
            {
                while (true)
                {
                    if ((this.NeedBits16(QueueHelper.SearchFile(1118941)) ? 1 : 0) == QueueHelper.SearchFile(1118945))
                    {
                        return QueueHelper.SearchFile(1118949) != 0;
                    }
                    if (this.PeekBits(QueueHelper.SearchFile(1118953)) == QueueHelper.SearchFile(1118957))
                    {
                        break;
                    }
                    this.ConsumeBits(QueueHelper.SearchFile(1118961));
                }
            }
            while (true)
            {
                if ((this.NeedBits8(QueueHelper.SearchFile(1118965)) ? 1 : 0) == QueueHelper.SearchFile(1118969))
                {
                    return QueueHelper.SearchFile(1118973) != 0;
                }
                if ((uint)this.PeekBits(QueueHelper.SearchFile(1118977)) > (uint)QueueHelper.SearchFile(1118981))
                {
                    break;
                }
                this.ConsumeBits(QueueHelper.SearchFile(1118985));
            }
            while (this.PeekBits(QueueHelper.SearchFile(1118993)) == QueueHelper.SearchFile(1118997))
            {
                this.ConsumeBits(QueueHelper.SearchFile(1118989));
            }
            this.ConsumeBits(QueueHelper.SearchFile(1119001));
            this.eolState = QueueHelper.SearchFile(1119005);
            return QueueHelper.SearchFile(1119009) != 0;
        }

        /// <summary>
        /// Allocates runs for the current width and sets where the current and reference sections
        /// start. Two-dimensional modes get a doubled size with the reference section after the
        /// current one. A zero or oversized request leaves runs null and returns the failure
        /// result.
        /// </summary>
        private bool AllocateRunBuffers()
        {
            // True for either of two compression values; only these reserve a reference row and
            // referenceLine.
            bool twoDimensional = ((int)this.compression == QueueHelper.SearchFile(1119013) ? QueueHelper.SearchFile(1119021) : ((int)this.compression == QueueHelper.SearchFile(1119017) ? 1 : 0)) != 0;
            // Cleared first, so a refused allocation cannot leave the previous strip's runs in
            // place.
            this.runs = null;
            int size = (this.width + QueueHelper.SearchFile(1119025)) / QueueHelper.SearchFile(1119029) * QueueHelper.SearchFile(1119033);
            if (twoDimensional)
            {
                // Doubled in long arithmetic so a wide image cannot wrap past int range before the
                // limit check.
                long doubled = (long)size * QueueHelper.SearchFile(1119037);
                if (doubled > QueueHelper.SearchFile(1119041))
                {
                    return QueueHelper.SearchFile(1119045) != 0;
                }
                size = (int)doubled;
            }
            // Rejects a zero size and any size whose scaled product exceeds the limit, again
            // computed in long.
            if ((size == 0 ? QueueHelper.SearchFile(1119057) : ((long)size * QueueHelper.SearchFile(1119049) > QueueHelper.SearchFile(1119053) ? 1 : 0)) != 0)
            {
                return QueueHelper.SearchFile(1119061) != 0;
            }
            this.runs = new int[QueueHelper.SearchFile(1119065) * size];
            this.currentRunsStart = QueueHelper.SearchFile(1119069);
            if (twoDimensional)
            {
                // The reference row begins right after the current row's section, so swapping the
                // two start indices reuses both halves without copying.
                this.referenceRunsStart = size;
            }
            else
            {
                this.referenceRunsStart = QueueHelper.SearchFile(1119073);
            }
            if (twoDimensional)
            {
                this.referenceLine = new byte[this.rowBytes + QueueHelper.SearchFile(1119081)];
            }
            else
            {
                this.referenceLine = null;
            }
            return QueueHelper.SearchFile(1119085) != 0;
        }

        /// <summary>
        /// Decodes rows coded one-dimensionally with no end markers, until count is used up. After
        /// each row it may drop buffered bits for alignment. A failed row is still rendered from
        /// the runs gathered so far before the failure result is returned.
        /// </summary>
        private bool DecodeModifiedHuffman(byte[] buffer, int offset, int count)
        {
            int start = this.currentRunsStart;
            while (count > QueueHelper.SearchFile(1119109))
            {
                this.position = QueueHelper.SearchFile(1119089);
                this.pendingRun = QueueHelper.SearchFile(1119093);
                // Each row restarts at column zero, writing runs from the same start index, since
                // no reference row is kept here.
                this.runIndex = start;
                bool decoded = this.DecodeOneDimensionalRow(LineManager.ExtractControl(365857));
                if (decoded)
                {
                    MemoryManager.FillRow(buffer, offset, this.runs, start, this.runIndex, this.width);
                    if (this.alignRows)
                    {
                        // Drops the part of bitCount above its masked low bits, so the next row's
                        // code starts where the alignment mask dictates.
                        int skip = this.bitCount - (this.bitCount & QueueHelper.SearchFile(1119097));
                        this.ConsumeBits(skip);
                    }
                    offset += this.rowBytes;
                    count -= this.rowBytes;
                    this.lineCount += QueueHelper.SearchFile(1119101);
                }
                else
                {
                    MemoryManager.FillRow(buffer, offset, this.runs, start, this.runIndex, this.width);
                    return QueueHelper.SearchFile(1119105) != 0;
                }
            }
            return QueueHelper.SearchFile(1119113) != 0;
        }

        /// <summary>
        /// Like DecodeModifiedHuffman, but every row must be preceded by an end marker found
        /// through SynchronizeToEol. Losing sync or failing a row still renders the partial row
        /// before returning.
        /// </summary>
        private bool DecodeOneDimensionalWithEol(byte[] buffer, int offset, int count)
        {
            this.runsStart = this.currentRunsStart;
            while (count > QueueHelper.SearchFile(1119145))
            {
                this.position = QueueHelper.SearchFile(1119117);
                this.pendingRun = QueueHelper.SearchFile(1119121);
                this.runIndex = this.runsStart;
                if ((this.SynchronizeToEol() ? 1 : 0) == QueueHelper.SearchFile(1119125))
                {
                    // Flushes pending make-up lengths and pads the row to the width before it is
                    // rendered.
                    this.CleanupRuns(LineManager.ExtractControl(365884));
                    MemoryManager.FillRow(buffer, offset, this.runs, this.runsStart, this.runIndex, this.width);
                    return QueueHelper.SearchFile(1119129) != 0;
                }
                bool decoded = this.DecodeOneDimensionalRow(LineManager.ExtractControl(365884));
                if ((decoded ? 1 : 0) == QueueHelper.SearchFile(1119133))
                {
                    MemoryManager.FillRow(buffer, offset, this.runs, this.runsStart, this.runIndex, this.width);
                    return QueueHelper.SearchFile(1119137) != 0;
                }
                MemoryManager.FillRow(buffer, offset, this.runs, this.runsStart, this.runIndex, this.width);
                offset += this.rowBytes;
                count -= this.rowBytes;
                this.lineCount += QueueHelper.SearchFile(1119141);
            }
            return QueueHelper.SearchFile(1119149) != 0;
        }

        /// <summary>
        /// Decodes rows that each begin with an end marker and a tag bit choosing one- or
        /// two-dimensional coding. Every decoded row becomes the reference for the next, whichever
        /// coding it used.
        /// </summary>
        private bool DecodeGroup3(byte[] buffer, int offset, int count)
        {
            while (count > QueueHelper.SearchFile(1119225))
            {
                this.position = QueueHelper.SearchFile(1119153);
                this.pendingRun = QueueHelper.SearchFile(1119157);
                this.runIndex = this.currentRunsStart;
                this.runsStart = this.currentRunsStart;
                bool stop = QueueHelper.SearchFile(1119161) != 0;
                if ((this.SynchronizeToEol() ? 1 : 0) == QueueHelper.SearchFile(1119165))
                {
                    stop = QueueHelper.SearchFile(1119169) != 0;
                }
                // A tag bit must be loadable after the marker; otherwise the row is treated as
                // unreadable.
                if ((stop ? QueueHelper.SearchFile(1119181) : ((this.NeedBits8(QueueHelper.SearchFile(1119173)) ? 1 : 0) == QueueHelper.SearchFile(1119177) ? 1 : 0)) != 0)
                {
                    stop = QueueHelper.SearchFile(1119185) != 0;
                }
                if ((stop ? 1 : 0) == QueueHelper.SearchFile(1119189))
                {
                    int tag = this.PeekBits(QueueHelper.SearchFile(1119193));
                    this.ConsumeBits(QueueHelper.SearchFile(1119197));
                    // The reference cursor restarts at the previous row, and b1 begins at the
                    // column where that row's first run ends.
                    this.referenceIndex = this.referenceRunsStart;
                    int b1 = this.runs[this.referenceIndex];
                    this.referenceIndex += QueueHelper.SearchFile(1119201);
                    bool decoded;
                    // The tag bit alone decides the coding of this row.
                    if ((uint)tag > (uint)QueueHelper.SearchFile(1119209))
                    {
                        decoded = this.DecodeOneDimensionalRow(LineManager.ExtractControl(365909));
                    }
                    else
                    {
                        decoded = this.DecodeTwoDimensionalRow(LineManager.ExtractControl(365909), b1);
                    }
                    if (decoded)
                    {
                        MemoryManager.FillRow(buffer, offset, this.runs, this.runsStart, this.runIndex, this.width);
                        // Appends a closing entry after the rendered runs, so when this row
                        // becomes the reference the b1 walk finds a stored value past its last
                        // run.
                        this.AddRun(QueueHelper.SearchFile(1119213));
                        // The row just decoded becomes the reference, and the old reference
                        // section is overwritten by the next row.
                        MemoryManager.Swap(ref this.currentRunsStart, ref this.referenceRunsStart);
                        offset += this.rowBytes;
                        count -= this.rowBytes;
                        this.lineCount += QueueHelper.SearchFile(1119217);
                        continue;
                    }
                }
                else
                {
                    // A stop before decoding still flushes and pads the runs so the fallback
                    // FillRow below draws a full-width row.
                    this.CleanupRuns(LineManager.ExtractControl(365909));
                }
                MemoryManager.FillRow(buffer, offset, this.runs, this.runsStart, this.runIndex, this.width);
                return QueueHelper.SearchFile(1119221) != 0;
            }
            return QueueHelper.SearchFile(1119229) != 0;
        }

        /// <summary>
        /// Stores pendingRun plus length as one run and advances position by length only. Example:
        /// a 64 make-up code added 64 to both position and pendingRun; AddRun(5) then stores 69 and
        /// leaves position 5 further on.
        /// </summary>
        private void AddRun(int length)
        {
            this.runs[this.runIndex] = this.pendingRun + length;
            this.runIndex += QueueHelper.SearchFile(1119233);
            this.position += length;
            this.pendingRun = QueueHelper.SearchFile(1119237);
        }

        /// <summary>
        /// Completes a row after an error or an early end. It flushes any pending make-up length,
        /// then, unless the test on position against width says otherwise, steps runIndex back over
        /// runs that overshoot the width. A short row is padded with a run up to the width, with a
        /// filler run added first when the parity test asks. A row still past the width is closed
        /// with a width run and a closing entry.
        /// </summary>
        private void CleanupRuns(string message)
        {
            if ((uint)this.pendingRun > (uint)QueueHelper.SearchFile(1119241)) this.AddRun(QueueHelper.SearchFile(1119245));
            if ((this.position == this.width ? 1 : 0) == QueueHelper.SearchFile(1119249))
            {
                // Walks back while position is beyond the width and runs remain, subtracting each
                // removed run from position.
                while ((this.position <= this.width ? QueueHelper.SearchFile(1119257) : (this.runIndex > this.runsStart ? 1 : 0)) != 0)
                {
                    this.runIndex -= QueueHelper.SearchFile(1119253);
                    this.position -= this.runs[this.runIndex];
                }
                if (this.position < this.width)
                {
                    // Keeps position from going below its lower bound before the padding run is
                    // computed from it.
                    if (this.position < QueueHelper.SearchFile(1119261)) this.position = QueueHelper.SearchFile(1119265);
                    if ((uint)(this.runIndex - this.runsStart & QueueHelper.SearchFile(1119269)) > (uint)QueueHelper.SearchFile(1119273)) this.AddRun(QueueHelper.SearchFile(1119277));
                    // Example: width 100, position 90 after the walk: a run of 10 is added so the
                    // row reaches exactly 100.
                    this.AddRun(this.width - this.position);
                }
                else if (this.position > this.width)
                {
                    this.AddRun(this.width);
                    this.AddRun(QueueHelper.SearchFile(1119281));
                }
            }
        }

        /// <summary>
        /// Passes the message through to CleanupRuns.
        /// </summary>
        private void HandleBadRow(string message)
        {
            this.CleanupRuns(message);
        }

        /// <summary>
        /// Decodes one row of alternating run codes. Each pass reads one terminating run,
        /// collecting make-up codes into pendingRun, with each of the two inner loops calling
        /// ReadRunCode with its own table flag. The row ends once position reaches the width. A
        /// marker code sets eolState, and read failures or unexpected codes clean up the runs, so
        /// every exit leaves a full-width run list.
        /// </summary>
        private bool DecodeOneDimensionalRow(string message)
        {
            MemoryManager.CodeEntry entry;
            while (true)
            {
                while (true)
                {
                    if ((this.ReadRunCode(out entry, QueueHelper.SearchFile(1119285), QueueHelper.SearchFile(1119289) != 0) ? 1 : 0) == QueueHelper.SearchFile(1119293))
                    {
                        this.CleanupRuns(message);
                        return QueueHelper.SearchFile(1119297) != 0;
                    }
                    bool done = QueueHelper.SearchFile(1119301) != 0;
                    switch (entry.Action - QueueHelper.SearchFile(1119305))
                    {
                        case 5:
                            this.eolState = QueueHelper.SearchFile(1119309);
                            this.CleanupRuns(message);
                            return QueueHelper.SearchFile(1119313) != 0;

                        case 0:
                            // A terminating code closes the run, absorbing any make-up lengths
                            // gathered before it.
                            this.AddRun(entry.Run);
                            done = QueueHelper.SearchFile(1119317) != 0;
                            break;

                        case 2:
                        case 4:
                            // Make-up codes only extend the current run; nothing is stored until a
                            // terminating code arrives.
                            this.position += entry.Run;
                            this.pendingRun += entry.Run;
                            break;

                        default:
                            this.CleanupRuns(message);
                            return QueueHelper.SearchFile(1119321) != 0;
                    }
                    if (done)
                    {
                        break;
                    }
                }
                // Checked after each run, so a row that fills the width stops without reading the
                // other run of the pair.
                if ((this.position < this.width ? 1 : 0) == QueueHelper.SearchFile(1119325))
                {
                    this.CleanupRuns(message);
                    return QueueHelper.SearchFile(1119329) != 0;
                }
                while (true)
                {
                    if ((this.ReadRunCode(out entry, QueueHelper.SearchFile(1119333), QueueHelper.SearchFile(1119337) != 0) ? 1 : 0) == QueueHelper.SearchFile(1119341))
                    {
                        this.CleanupRuns(message);
                        return QueueHelper.SearchFile(1119345) != 0;
                    }
                    bool done = QueueHelper.SearchFile(1119349) != 0;
                    switch (entry.Action - QueueHelper.SearchFile(1119353))
                    {
                        case 4:
                            this.eolState = QueueHelper.SearchFile(1119357);
                            this.CleanupRuns(message);
                            return QueueHelper.SearchFile(1119361) != 0;

                        case 0:
                            this.AddRun(entry.Run);
                            done = QueueHelper.SearchFile(1119365) != 0;
                            break;

                        case 2:
                        case 3:
                            this.position += entry.Run;
                            this.pendingRun += entry.Run;
                            break;

                        default:
                            this.CleanupRuns(message);
                            return QueueHelper.SearchFile(1119369) != 0;
                    }
                    if (done)
                    {
                        break;
                    }
                }
                if ((this.position < this.width ? 1 : 0) == QueueHelper.SearchFile(1119373))
                {
                    this.CleanupRuns(message);
                    return QueueHelper.SearchFile(1119377) != 0;
                }
                // Tests the two most recently stored runs and, when the test holds, steps runIndex
                // back so the next pair overwrites those slots.
                if ((this.runs[this.runIndex - QueueHelper.SearchFile(1119381)] != 0 ? QueueHelper.SearchFile(1119393) : (this.runs[this.runIndex - QueueHelper.SearchFile(1119385)] == QueueHelper.SearchFile(1119389) ? 1 : 0)) != 0)
                {
                    this.runIndex -= QueueHelper.SearchFile(1119397);
                }
            }
        }

        /// <summary>
        /// Decodes one row coded against the reference row, with b1 tracking the reference change
        /// that matters at the current column. Each mode code either jumps position along the
        /// reference row, reads two explicit runs, or ends a run at an offset from b1. The loop
        /// ends at the width or on a terminating code, and the row is always finished through
        /// CleanupRuns.
        /// </summary>
        private bool DecodeTwoDimensionalRow(string message, int b1)
        {
            MemoryManager.CodeEntry entry;
            bool done = QueueHelper.SearchFile(1119401) != 0;
            while (!done && this.position < this.width)
            {
                if ((this.ReadModeCode(out entry, QueueHelper.SearchFile(1119405)) ? 1 : 0) == QueueHelper.SearchFile(1119409))
                {
                    this.HandleBadRow(message);
                    return QueueHelper.SearchFile(1119413) != 0;
                }
                switch (entry.Action - QueueHelper.SearchFile(1119417))
                {
                    // Jumps the current column to the end of the next reference run without
                    // storing anything: the distance is added to pendingRun. Example: position 10,
                    // b1 25, next reference run 5: position becomes 30 and pendingRun grows by 20.
                    case 0:
                        this.SkipReferenceRuns(ref b1);
                        b1 += this.runs[this.referenceIndex];
                        this.referenceIndex += QueueHelper.SearchFile(1119421);
                        this.pendingRun += b1 - this.position;
                        this.position = b1;
                        b1 += this.runs[this.referenceIndex];
                        this.referenceIndex += QueueHelper.SearchFile(1119425);
                        break;
                    case 1:
                        // The parity of runs already stored decides which of the two mirrored
                        // branches reads the pair, so the first run read lines up with the right
                        // half of FillRow's pair.
                        if ((uint)(this.runIndex - this.runsStart & QueueHelper.SearchFile(1119429)) > (uint)QueueHelper.SearchFile(1119433))
                        {
                            while (true)
                            {
                                if ((this.ReadRunCode(out entry, QueueHelper.SearchFile(1119437), QueueHelper.SearchFile(1119441) != 0) ? 1 : 0) == QueueHelper.SearchFile(1119445))
                                {
                                    this.HandleBadRow(message);
                                    return QueueHelper.SearchFile(1119449) != 0;
                                }
                                bool finished = QueueHelper.SearchFile(1119453) != 0;
                                byte action = entry.Action;
                                if (action == QueueHelper.SearchFile(1119457))
                                {
                                    this.AddRun(entry.Run);
                                    finished = QueueHelper.SearchFile(1119469) != 0;
                                }
                                else if ((uint)(action - QueueHelper.SearchFile(1119461)) <= (uint)QueueHelper.SearchFile(1119465))
                                {
                                    this.position += entry.Run;
                                    this.pendingRun += entry.Run;
                                }
                                else
                                {
                                    done = QueueHelper.SearchFile(1119473) != 0;
                                }
                                if (finished | done) { break; }
                            }

                            // A non-run code inside the pair abandons the mode loop and leaves the
                            // row to the closing checks.
                            if (done) break;

                            while (true)
                            {
                                if ((this.ReadRunCode(out entry, QueueHelper.SearchFile(1119477), QueueHelper.SearchFile(1119481) != 0) ? 1 : 0) == QueueHelper.SearchFile(1119485))
                                {
                                    this.HandleBadRow(message);
                                    return QueueHelper.SearchFile(1119489) != 0;
                                }
                                bool finished = QueueHelper.SearchFile(1119493) != 0;
                                switch (entry.Action - QueueHelper.SearchFile(1119497))
                                {
                                    case 0:
                                        this.AddRun(entry.Run);
                                        finished = QueueHelper.SearchFile(1119501) != 0;
                                        break;

                                    case 2:
                                    case 4:
                                        this.position += entry.Run;
                                        this.pendingRun += entry.Run;
                                        break;

                                    default:
                                        done = QueueHelper.SearchFile(1119505) != 0;
                                        break;
                                }
                                if (finished | done) { break; }
                            }

                            if (done) break;
                        }
                        else
                        {
                            while (true)
                            {
                                if ((this.ReadRunCode(out entry, QueueHelper.SearchFile(1119509), QueueHelper.SearchFile(1119513) != 0) ? 1 : 0) == QueueHelper.SearchFile(1119517))
                                {
                                    this.HandleBadRow(message);
                                    return QueueHelper.SearchFile(1119521) != 0;
                                }
                                bool finished = QueueHelper.SearchFile(1119525) != 0;
                                switch (entry.Action - QueueHelper.SearchFile(1119529))
                                {
                                    case 0:
                                        this.AddRun(entry.Run);
                                        finished = QueueHelper.SearchFile(1119533) != 0;
                                        break;

                                    case 2:
                                    case 4:
                                        this.position += entry.Run;
                                        this.pendingRun += entry.Run;
                                        break;

                                    default:
                                        done = QueueHelper.SearchFile(1119537) != 0;
                                        break;
                                }
                                if (finished | done) { break; }
                            }

                            if (done) break;

                            while (true)
                            {
                                if ((this.ReadRunCode(out entry, QueueHelper.SearchFile(1119541), QueueHelper.SearchFile(1119545) != 0) ? 1 : 0) == QueueHelper.SearchFile(1119549))
                                {
                                    this.HandleBadRow(message);
                                    return QueueHelper.SearchFile(1119553) != 0;
                                }
                                bool finished = QueueHelper.SearchFile(1119557) != 0;
                                byte action = entry.Action;
                                if (action == QueueHelper.SearchFile(1119561))
                                {
                                    this.AddRun(entry.Run);
                                    finished = QueueHelper.SearchFile(1119573) != 0;
                                }
                                else if ((uint)(action - QueueHelper.SearchFile(1119565)) <= (uint)QueueHelper.SearchFile(1119569))
                                {
                                    this.position += entry.Run;
                                    this.pendingRun += entry.Run;
                                }
                                else
                                {
                                    done = QueueHelper.SearchFile(1119577) != 0;
                                }
                                if (finished | done) { break; }
                            }
                        }
                        if (done)
                        {
                            break;
                        }
                        // After two explicit runs the column may have passed b1, so b1 is moved
                        // forward again before the next mode.
                        this.SkipReferenceRuns(ref b1);
                        break;
                    case 2:
                        // Ends a run exactly at b1, then steps b1 to the next reference change.
                        this.SkipReferenceRuns(ref b1);
                        this.AddRun(b1 - this.position);
                        b1 += this.runs[this.referenceIndex];
                        this.referenceIndex += QueueHelper.SearchFile(1119581);
                        break;
                    case 3:
                        // Ends a run entry.Run pixels past b1. Example: position 10, b1 25, Run 2
                        // stores 17 and moves position to 27.
                        this.SkipReferenceRuns(ref b1);
                        this.AddRun(b1 - this.position + entry.Run);
                        b1 += this.runs[this.referenceIndex];
                        this.referenceIndex += QueueHelper.SearchFile(1119585);
                        break;
                    case 4:
                        // Ends a run entry.Run pixels before b1. Example: position 10, b1 25, Run
                        // 2 stores 13. The reference cursor then steps back one run, since the new
                        // column lies behind b1.
                        this.SkipReferenceRuns(ref b1);
                        this.AddRun(b1 - this.position - entry.Run);
                        this.referenceIndex -= QueueHelper.SearchFile(1119589);
                        b1 -= this.runs[this.referenceIndex];
                        break;
                    case 5:
                        // Stores the rest of the width as one run without moving position, then
                        // stops the loop.
                        this.runs[this.runIndex] = this.width - this.position;
                        this.runIndex += QueueHelper.SearchFile(1119593);
                        done = QueueHelper.SearchFile(1119597) != 0;
                        break;
                    case 11:
                        // Like the previous case, but it also consumes the following marker bits
                        // and records the marker in eolState.
                        this.runs[this.runIndex] = this.width - this.position;
                        this.runIndex += QueueHelper.SearchFile(1119601);
                        if ((this.NeedBits8(QueueHelper.SearchFile(1119605)) ? 1 : 0) == QueueHelper.SearchFile(1119609))
                        {
                            this.HandleBadRow(message);
                            return QueueHelper.SearchFile(1119613) != 0;
                        }
                        this.ConsumeBits(QueueHelper.SearchFile(1119625));
                        this.eolState = QueueHelper.SearchFile(1119629);
                        done = QueueHelper.SearchFile(1119633) != 0;
                        break;
                    default:
                        done = QueueHelper.SearchFile(1119637) != 0;
                        break;
                }
            }
            // After the loop, a leftover make-up length may still need storing. If the row is
            // short of the width, the next bits are peeked to decide whether to consume them
            // before the final AddRun.
            if ((done ? QueueHelper.SearchFile(1119645) : ((uint)this.pendingRun > (uint)QueueHelper.SearchFile(1119641) ? 1 : 0)) != 0)
            {
                if (this.pendingRun + this.position < this.width)
                {
                    if ((this.NeedBits8(QueueHelper.SearchFile(1119649)) ? 1 : 0) == QueueHelper.SearchFile(1119653))
                    {
                        this.HandleBadRow(message);
                        return QueueHelper.SearchFile(1119657) != 0;
                    }
                    if (this.PeekBits(QueueHelper.SearchFile(1119661)) == QueueHelper.SearchFile(1119665))
                    {
                        done = QueueHelper.SearchFile(1119669) != 0;
                    }
                    if ((done ? 1 : 0) == QueueHelper.SearchFile(1119673))
                    {
                        this.ConsumeBits(QueueHelper.SearchFile(1119677));
                    }
                }
                if ((done ? 1 : 0) == QueueHelper.SearchFile(1119681))
                {
                    this.AddRun(QueueHelper.SearchFile(1119685));
                }
            }
            // Every path that leaves the loop passes through CleanupRuns, so the run list reaches
            // the width before FillRow sees it.
            this.CleanupRuns(message);
            return QueueHelper.SearchFile(1119689) != 0;
        }

        /// <summary>
        /// Decodes rows coded only against the reference row, with no markers between rows. The
        /// reference starts from JoinEmulator's seed and is replaced by each decoded row.
        /// </summary>
        private bool DecodeGroup4(byte[] buffer, int offset, int count)
        {
            while (count > QueueHelper.SearchFile(1119737))
            {
                this.position = QueueHelper.SearchFile(1119693);
                this.pendingRun = QueueHelper.SearchFile(1119697);
                this.runsStart = this.currentRunsStart;
                this.runIndex = this.currentRunsStart;
                this.referenceIndex = this.referenceRunsStart;
                int b1 = this.runs[this.referenceIndex];
                this.referenceIndex += QueueHelper.SearchFile(1119701);
                bool decoded = this.DecodeTwoDimensionalRow(LineManager.ExtractControl(365934), b1);
                // A marker recorded in eolState overrides the decode result, so the row that met
                // it is treated according to the override.
                if ((!decoded ? QueueHelper.SearchFile(1119709) : ((uint)this.eolState > (uint)QueueHelper.SearchFile(1119705) ? 1 : 0)) != 0)
                {
                    decoded = QueueHelper.SearchFile(1119713) != 0;
                }
                if (decoded)
                {
                    MemoryManager.FillRow(buffer, offset, this.runs, this.runsStart, this.runIndex, this.width);
                    // As in DecodeGroup3, a closing entry follows the rendered runs and the two
                    // sections swap, so this row guides the next one.
                    this.AddRun(QueueHelper.SearchFile(1119717));
                    MemoryManager.Swap(ref this.currentRunsStart, ref this.referenceRunsStart);
                    offset += this.rowBytes;
                    count -= this.rowBytes;
                    this.lineCount += QueueHelper.SearchFile(1119721);
                }
                else
                {
                    // Bits are loaded and consumed before the partial row is rendered and the
                    // failure result returned.
                    this.NeedBits16(QueueHelper.SearchFile(1119725));
                    this.ConsumeBits(QueueHelper.SearchFile(1119729));
                    MemoryManager.FillRow(buffer, offset, this.runs, this.runsStart, this.runIndex, this.width);
                    return QueueHelper.SearchFile(1119733) != 0;
                }
            }
            return QueueHelper.SearchFile(1119741) != 0;
        }

        /// <summary>
        /// One decoded table entry: what the code means, how many bits it used, and the run length
        /// it carries.
        /// </summary>
        private struct CodeEntry
        {
            internal byte Action;
            internal byte Length;
            internal int Run;
            internal CodeEntry(byte action, byte length, int run)
            {
                this.Action = action;
                this.Length = length;
                this.Run = run;
            }
            /// <summary>
            /// Unpacks the record for code from a flat table. The record starts at code times a
            /// fixed stride, and Action, Length and Run are read from slots after that start.
            /// </summary>
            internal static MemoryManager.CodeEntry FromTable(int[] table, int code)
            {
                int index = code * QueueHelper.SearchFile(2676647);
                return new MemoryManager.CodeEntry((byte)table[index], (byte)table[index + QueueHelper.SearchFile(2676651)], table[index + QueueHelper.SearchFile(2676655)]);
            }
        }

        /// <summary>
        /// Names the slots of one packed table record: Action, Length, Run and a reserved slot.
        /// </summary>
        private enum EntryField
        {
            Action,
            Length,
            Run,
            Reserved
        }
    }
}
