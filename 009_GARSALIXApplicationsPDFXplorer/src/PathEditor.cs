/*
 * Decodes encoded byte streams into output streams. Run-length, hex-pair and base-85 text decoding
 * are done byte by byte here, while a chunked pass goes through PartitionQueue. Separate code
 * undoes horizontally differenced or row-filtered predictor data and rebuilds Adam7-interlaced
 * images from filtered rows. Most decoders come as a wrapper that makes a new DiskContext plus a
 * worker that writes into a given DockingPaneLayout, and the workers rewind the output to 0 so it
 * can be read at once. DisableVector reads its parameters from a MethodStack and dispatches to
 * FindStore or DetachEmulator. AttachControl filter-decodes all seven passes into one temporary
 * stream, then calls one placement routine per pass in fixed order, since each reads its pass's
 * bytes in sequence from that shared stream.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Hidden from editor completion lists by EditorBrowsable(Never); every member is static, so
    /// the class is used without creating an instance.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PathEditor
    {
        // Uncompresses the specified stream
        internal static DiskContext DetachSolution(System.IO.Stream wrapperSet)
        {
            // Wrapper: decodes the whole input into a fresh DiskContext through the overload
            // below, which leaves the result at position 0.
            DiskContext outMs = new DiskContext();
            DetachSolution(wrapperSet, outMs);
            return outMs;
        }

        /// <summary>
        /// Reads a length byte L: L from 0 to 127 copies the next L+1 bytes literally, L from 129
        /// to 255 repeats the following byte 257-L times, and 128 or end of input stops decoding.
        /// For example 2,'a','b','c' yields abc, and 254,'x' yields xxx.
        /// </summary>
        internal static void DetachSolution(System.IO.Stream wrapperSet, DockingPaneLayout colorInitialized)
        {
            // 32 KB is far more than the largest literal run of 128 bytes, so one Read per run is
            // enough.
            byte[] writeBuffer = new byte[32768];

            int repeatCount = 0;

            int readBytes = 0;
            // -1 means no size limit; it changes only when the output is an XmlFileManager, whose
            // Length then caps how many literal bytes get written.
            long total_size = -1;
            bool is_eof = false;

            XmlFileManager rawStream = colorInitialized as XmlFileManager;
            if (rawStream != null)
                total_size = rawStream.Length;

            while (true)
            {
                // Each iteration starts at a length byte; ReadByte gives -1 at end of input.
                repeatCount = wrapperSet.ReadByte();
                if (repeatCount == -1 || repeatCount == 128)
                    break;
                if (repeatCount < 128)
                {

                    // Only literal runs are clamped, to the room left before Length minus one
                    // byte: Length 100, Position 98 and L 10 give L=1, so two bytes are copied and
                    // is_eof ends decoding afterwards.
                    if (total_size != -1 && repeatCount + 1 > total_size - colorInitialized.Position)
                    {
                        repeatCount = (int)(total_size - colorInitialized.Position - 1);
                        is_eof = true;
                    }

                    // Stream.Read may return fewer bytes than asked; whatever arrived is written,
                    // and a short read ends decoding just as the clamp does.
                    readBytes = wrapperSet.Read(writeBuffer, 0, repeatCount + 1);
                    colorInitialized.Write(writeBuffer, 0, readBytes);
                    if ((readBytes == repeatCount + 1) && !is_eof)
                        continue;

                    break;
                }

                // Reaching here means L is 129 to 255; this byte is the value to repeat, and end
                // of input instead stops without writing anything for the run.
                readBytes = wrapperSet.ReadByte();
                if (readBytes == -1)
                {
                    break;
                }

                // 257-L repetitions: L=129 gives 128 copies, L=255 gives 2.
                for (int i = 0; i < 257 - repeatCount; i += 1)
                    colorInitialized.WriteByte((byte)readBytes);

            }
            // Rewinds so the caller reads the decoded bytes from the start; the other decoders end
            // the same way.
            colorInitialized.Position = 0;

        }

        // Uncompresses the specified stream
        internal static DiskContext AllocateStub(System.IO.Stream wrapperSet)
        {
            // Wrapper returning a new DiskContext filled by the hex-pair decoder below.
            DiskContext outMs = new DiskContext();
            AllocateStub(wrapperSet, outMs);
            return outMs;
        }

        /// <summary>
        /// Pairs up bytes that MemoryContext.FindCondition accepts, turning each through
        /// MemoryContext.ProcessOutline into the high and then the low four bits of one output
        /// byte. 0x3E ends decoding, bytes for which ActivatorScope.DetachSolution is true are
        /// skipped anywhere, even between the two halves of a pair, and any other byte stops
        /// decoding.
        /// </summary>
        internal static void AllocateStub(System.IO.Stream wrapperSet, DockingPaneLayout colorInitialized)
        {
            int value = 0;
            int output = 0;
            int b;
            // True while waiting for the first half of a pair; value keeps that half until the
            // second one arrives.
            bool allow_null = true;

            while (true)
            {
                b = wrapperSet.ReadByte();
                if (b == -1)
                    break;

                if (MemoryContext.FindCondition(b))
                {
                    if (allow_null)
                    {
                        value = MemoryContext.ProcessOutline(b);
                        allow_null = false;
                    }
                    else
                    {
                        output = MemoryContext.ProcessOutline(b);
                        // If ProcessOutline gave 4 and then 1, this builds (4 << 4) | 1 = 0x41.
                        output = (value << 4) | output;
                        colorInitialized.WriteByte((byte)output);
                        allow_null = true;
                    }
                    continue;
                }

                // A pending first half at the terminator is written with a zero low half, so a
                // lone 7 becomes 0x70; at plain end of input a pending half is dropped.
                if (b == 0x3e)
                {
                    if (!allow_null)
                    {
                        output = value << 4;
                        colorInitialized.WriteByte((byte)output);
                    }

                    break;
                }

                //skip whitespace
                if (ActivatorScope.DetachSolution(b))
                    continue;

                break;

            }

            colorInitialized.Position = 0;

        }
        // Uncompresses the specified stream
        internal static DiskContext AllocateMenu(System.IO.Stream wrapperSet)
        {
            // Wrapper returning a new DiskContext filled by the base-85 decoder below.
            DiskContext outMs = new DiskContext();
            AllocateMenu(wrapperSet, outMs);
            return outMs;
        }

        /// <summary>
        /// Groups five characters into one 32-bit big-endian value and writes it as four bytes;
        /// state counts how many characters of the current group are already folded into value.
        /// </summary>
        internal static void AllocateMenu(System.IO.Stream wrapperSet, DockingPaneLayout colorInitialized)
        {
            int state = 0;
            int value = 0;
            int b;
            while (true)
            {
                b = wrapperSet.ReadByte();
                if (b == -1)
                    break;

                // 0x21 to 0x75 are the digit characters, each worth b - 0x21, from 0 to 84.
                if (b >= 0x21 && b <= 0x75)
                {
                    if (state == 4)
                    {
                        // The fifth character completes value as a base-85 number; five 0x21
                        // characters give 0 and four zero bytes.
                        value = (value * 85) + (b - 0x21);
                        colorInitialized.WriteByte((byte)((value >> 24) & 0xff));
                        colorInitialized.WriteByte((byte)((value >> 16) & 0xff));
                        colorInitialized.WriteByte((byte)((value >> 8) & 0xff));
                        colorInitialized.WriteByte((byte)(value & 0xff));

                        value = 0;
                        state = 0;
                    }
                    else
                    {
                        value = (value * 85) + (b - 0x21);
                        state++;
                    }
                    continue;
                }

                // 0x7A only counts between groups, where it stands for four zero bytes; inside a
                // group it falls through to the whitespace test and, unless that accepts it, stops
                // decoding.
                if (b == 0x7A && state == 0)
                {
                    colorInitialized.WriteByte(0);
                    colorInitialized.WriteByte(0);
                    colorInitialized.WriteByte(0);
                    colorInitialized.WriteByte(0);

                    continue;
                }

                // 0x7E ends the data: the next byte is read and discarded unchecked, and a partial
                // group is finished as if padded with digits worth 84, writing one byte fewer than
                // the characters it had.
                if (b == 0x7e)
                {
                    b = wrapperSet.ReadByte();
                    switch (state)
                    {
                        case 0:
                            break;
                        // A single leftover character produces no output.
                        case 1:
                            break;
                        case 2:
                            // Two characters: 614125 is 85 cubed and 614124 is 84*(85²+85+1), so
                            // value becomes the group padded with three 84 digits; only the top
                            // byte is kept.
                            value = (value * 614125) + 614124;
                            colorInitialized.WriteByte((byte)((value >> 24) & 0xff));
                            break;
                        case 3:
                            // Three characters: 7225 is 85 squared and 7224 is 84*86, padding with
                            // two 84 digits; the top two bytes are kept.
                            value = (value * 7225) + 7224;
                            colorInitialized.WriteByte((byte)((value >> 24) & 0xff));
                            colorInitialized.WriteByte((byte)((value >> 16) & 0xff));
                            break;
                        case 4:
                            // Four characters: pads with one 84 digit and keeps the top three
                            // bytes.
                            value = (value * 85) + 84;
                            colorInitialized.WriteByte((byte)((value >> 24) & 0xff));
                            colorInitialized.WriteByte((byte)((value >> 16) & 0xff));
                            colorInitialized.WriteByte((byte)((value >> 8) & 0xff));
                            break;
                    }
                    break;
                }

                //skip whitespace
                if (ActivatorScope.DetachSolution(b))
                    continue;

                break;

            }

            colorInitialized.Position = 0;

        }

        /// <summary>
        /// Feeds the input from its current position in 1 KB chunks to a PartitionQueue built over
        /// the output with handleStyle, then finishes it with AttachControl and DisposeControl in
        /// that order. Returns how far the output advanced from where it started, and rewinds the
        /// output to 0.
        /// </summary>
        static long GenerateLine(System.IO.Stream wrapperSet, System.IO.Stream colorInitialized, MethodDesigner handleStyle)
        {
            long bytepos = colorInitialized.Position;
            int read_buffer_size = 1024;
            byte[] read_buffer = new byte[read_buffer_size];
            PartitionQueue ox = new PartitionQueue(colorInitialized, handleStyle,0);

            // Any exception from reading or from PartitionQueue is swallowed: the loop stops, the
            // finishing calls may be skipped, and the count still reports whatever was already
            // written.
            try
            {
                int encodedlength;
                int read = wrapperSet.Read(read_buffer, 0, read_buffer_size);
                while (read > 0)
                {
                    encodedlength = ox.DetachEmulator(read_buffer, 0, read);
                    read = wrapperSet.Read(read_buffer, 0, read_buffer_size);
                }
                // Called only after every chunk has been fed.
                ox.AttachControl();
                ox.DisposeControl();
            }
            catch (Exception)
            {
            }

            // Measured before the rewind below, which would otherwise lose the end position.
            long encodedbytes = colorInitialized.Position;
            colorInitialized.Position = 0;
            return encodedbytes - bytepos;
        }
        // Uncompresses the specified stream
        internal static DiskContext ReplaceFunction(System.IO.Stream wrapperSet)
        {
            // Wrapper; the worker it calls is private, so this is its only entry point.
            DiskContext outMs = new DiskContext();
            ReplaceFunction(wrapperSet, outMs);
            return outMs;
        }

        /// <summary>
        /// Feeds 1 KB chunks to a PartitionQueue with no MethodDesigner until DetachEmulator
        /// returns a positive count. The input is then stepped back by that many bytes, so those
        /// trailing bytes of the last chunk stay available to whoever reads the input next; this
        /// needs a seekable input. Unlike GenerateLine, exceptions propagate to the caller.
        /// </summary>
        private static void ReplaceFunction(System.IO.Stream wrapperSet, DockingPaneLayout colorInitialized)
        {
            int read_buffer_size = 1024;
            int bytecount = 0;
            byte[] read_buffer = new byte[read_buffer_size];
            PartitionQueue bt = new PartitionQueue(colorInitialized, null,0);

            int read = wrapperSet.Read(read_buffer, 0, read_buffer_size);
            while (read > 0)
            {
                bytecount = bt.DetachEmulator(read_buffer, 0, read);
                if (bytecount > 0)
                {
                    wrapperSet.Position -= bytecount;
                    break;
                }
                read = wrapperSet.Read(read_buffer, 0, read_buffer_size);


            }

            bt.AttachControl();
            bt.DisposeControl();

            colorInitialized.Position = 0;

        }

        /// <summary>
        /// Decodes from the input's current position; the returned byte count is not kept.
        /// </summary>
        internal static DiskContext ResolveControl(System.IO.Stream wrapperSet)
        {
            DiskContext outMs = new DiskContext();
            long encodedbytes = GenerateLine(wrapperSet, outMs, null);
            return outMs;
        }

        internal static void ResolveControl(System.IO.Stream wrapperSet, DockingPaneLayout colorInitialized)
        {
            GenerateLine(wrapperSet, colorInitialized, null);
        }

        /// <summary>
        /// Rewinds the input to 0 first, so the whole input is decoded wherever it was left; needs
        /// a seekable input.
        /// </summary>
        internal static DiskContext AddPage(System.IO.Stream wrapperSet)
        {
            wrapperSet.Position = 0;
            DiskContext outMs = new DiskContext();
            long encodedbytes = GenerateLine(wrapperSet, outMs, null);
            return outMs;
        }
        /// <summary>
        /// Public but hidden from editors; returns the byte count from GenerateLine, with the
        /// output already rewound to 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static long AddPage(System.IO.Stream wrapperSet, System.IO.Stream colorInitialized)
        {
            wrapperSet.Position = 0;
            return GenerateLine(wrapperSet, colorInitialized, null);
        }
        /// <summary>
        /// Wrapper that undoes a predictor into a new DiskContext, returned typed as
        /// DockingPaneLayout.
        /// </summary>
        internal static DockingPaneLayout DisableVector(System.IO.Stream wrapperSet, MethodStack colorInitialized)
        {
            DiskContext outMs = new DiskContext();
            DisableVector(wrapperSet, colorInitialized, outMs);
            return outMs;

        }
        /// <summary>
        /// Reads four integers from the MethodStack through PublishAddin, keyed by values from
        /// DeploymentProvider.FindCondition, and dispatches on the one held in tileWidth. 0 and 1
        /// copy the input unchanged, 2 runs FindStore, 10 to 15 run DetachEmulator, and any other
        /// value writes nothing; in every case the output ends at position 0.
        /// </summary>
        internal static void DisableVector(System.IO.Stream wrapperSet, MethodStack colorInitialized,DockingPaneLayout childCaption)
        {
            int tileWidth = colorInitialized.PublishAddin(DeploymentProvider.FindCondition(425612), 0);
            int tileHeight = colorInitialized.PublishAddin(DeploymentProvider.FindCondition(405307), 0);
            int samplesPerPixel = colorInitialized.PublishAddin(DeploymentProvider.FindCondition(422275), 0);
            int bitsPerSample = colorInitialized.PublishAddin(DeploymentProvider.FindCondition(422480), 0);
            int tileSize;
            int rowSize;

            // Negatives are rejected before any size arithmetic; tileWidth is not checked, since
            // unknown values fall through the switch.
            if (tileHeight < 0 || samplesPerPixel < 0 || bitsPerSample < 0)
                throw new ConfigContext("Invalid predictor parameters");

            // The products are formed in long and compared, rounding term included, with
            // int.MaxValue, so the int expressions below cannot overflow.
            long samplesPerRow = (long)tileHeight * samplesPerPixel;
            if (samplesPerRow + 7 > int.MaxValue || samplesPerRow * bitsPerSample + 7 > int.MaxValue)
                throw new ConfigContext("Invalid predictor parameters");

            // Both sizes round bits up to whole bytes: tileHeight 10, samplesPerPixel 3 and
            // bitsPerSample 8 give tileSize (240+7)/8 = 30 and rowSize (30+7)/8 = 4.
            tileSize = (tileHeight * samplesPerPixel * bitsPerSample + 7) / 8;
            rowSize = (tileHeight * samplesPerPixel + 7) / 8;

            switch (tileWidth)
            {
                // The as-cast yields null for any stream that is not a DiskContext, so this case
                // requires that type; WriteTo copies its content into the output.
                case 0:
                    ((object)wrapperSet as DiskContext).WriteTo(childCaption);
                    break;
                case 1:
                    {
                        // Copies the remaining input in 32 KB chunks until Read returns 0.
                        byte[] buffer = new byte[32768];
                        
                        while (true)
                        {
                            int data = wrapperSet.Read(buffer, 0, buffer.Length);
                            if (data <=0 )
                            {
                                break;
                            }
                            childCaption.Write(buffer, 0, data);
                        }
                    }
                    break;
                case 2:
                    {
                        // Undoes horizontal differencing in blocks of tileSize bytes.
                        FindStore(wrapperSet, tileSize, bitsPerSample,
                                        samplesPerPixel, tileHeight, childCaption);
                    }
                    break;
                // All six values share one decoder, because each row carries its own filter byte.
                case 15: case 14: case 13: case 12: case 11: case 10:
                    {
                        DetachEmulator(wrapperSet, tileSize, rowSize, childCaption);
                    }
                    break;
            }

            childCaption.Position = 0;

        }
        #region Horizontal Differencing
        /// <summary>
        /// Reads the input in blocks of exactly tileSize bytes. In each block it walks tileHeight
        /// rows of samplesPerPixel samples, unpacks each sample of bitsPerSample bits, adds the
        /// value last produced for the same column index, and keeps the sum modulo 2^bitsPerSample.
        /// The result is packed into outData at the same bit position. Only 1, 2, 4 and 8 bits are
        /// unpacked; for other sizes nothing is read or packed, so zeros are written.
        /// </summary>
        static void FindStore(System.IO.Stream wrapperSet, int tileSize, int tileHeight, int samplesPerPixel, int bitsPerSample, DockingPaneLayout childCaption)
        {
            byte[] heap = new byte[tileSize];
            byte[] outData = new byte[tileSize];
            int bytesRead = 0;
            int[] cache = new int[samplesPerPixel];
            int writeValue = 0, value = 0;


            for (int col = 0; col < cache.Length; col++)
                cache[col] = 0;

            // A read shorter than the buffer, including a final partial block, ends the loop
            // without that data being decoded or written.
            while ((bytesRead = wrapperSet.Read(heap, 0, heap.Length)) >= heap.Length)
            {
                for (int row = 0; row < tileHeight; row++)
                {
                    for (int col = 0; col < cache.Length; col++)
                    {
                        value = 0;
                        // Sample index within the block; the cases below turn it into a byte index
                        // and a bit shift.
                        int offset = row * cache.Length + col;
                        switch (bitsPerSample)
                        {
                            case 1:
                                {
                                    value = (int)heap[offset >> 3];
                                    // Most significant bit first: offset 10 reads byte 1 with
                                    // shift 7-2 = 5.
                                    value = (value >> (7 - (offset & 0x7))) & 0x1;
                                }
                                break;
                            case 2:
                                {
                                    value = (int)heap[offset >> 2];
                                    // Offset 5 with 2-bit samples: byte 5>>2 = 1, shift (3-1)*2 =
                                    // 4, mask 3.
                                    value = (value >> ((3 - (offset & 0x3)) << 1)) & 0x3;
                                }
                                break;
                            case 4:
                                {
                                    value = (int)heap[offset >> 1];
                                    // Offset 3 with 4-bit samples: byte 1, shift 0, so the low
                                    // nibble.
                                    value = (value >> ((1 - (offset & 0x1)) << 2)) & 0xf;
                                }
                                break;
                            case 8:
                                value = (int)heap[offset];
                                break;
                        }

                        writeValue = value + cache[col];
                        // The sum wraps within the sample size: with 4-bit samples, 9 + 10 = 19
                        // becomes 3.
                        writeValue %= 1 << bitsPerSample;

                        switch (bitsPerSample)
                        {
                            case 1:
                                {
                                    // Sub-byte samples are OR-ed in, which relies on outData being
                                    // cleared after every block.
                                    outData[offset >> 3] |= (byte)
                                       (writeValue << (7 - (offset & 0x7)));
                                }
                                break;
                            case 2:
                                {
                                    outData[offset >> 2] |= (byte)
                                       (writeValue << ((3 - (offset & 0x3)) << 1));
                                }
                                break;
                            case 4:
                                {
                                    outData[offset >> 1] |= (byte)
                                       (writeValue << ((1 - (offset & 0x1)) << 2));
                                }
                                break;
                            case 8:
                                outData[offset] = (byte)writeValue;
                                break;
                        }

                        // Stores the decoded value, not the raw delta, so the next addition for
                        // this column builds on it.
                        cache[col] = writeValue;
                    }
                }
                childCaption.Write(outData, 0, outData.Length);

                Array.Clear(cache, 0, cache.Length);
                // Clearing is needed before the next block because the packing above only ever
                // sets bits.
                Array.Clear(outData, 0, outData.Length);
            }
        }
        #endregion

        #region PNG Predictor
        /// <summary>
        /// Decodes rows that each start with a filter byte followed by rowSize bytes. 0 is none, 1
        /// adds the byte samplesPerPixel positions to the left, 2 adds the byte above, 3 adds the
        /// floor average of left and above, and 4 adds the PaethPredictor choice. Bytes left of the
        /// row start, and the row above the first, count as 0. Any other filter byte stops decoding
        /// without writing a row.
        /// </summary>
        static void DetachEmulator(System.IO.Stream wrapperSet, int rowSize, int samplesPerPixel, DockingPaneLayout idInstance)
        {
            // outData holds the raw filtered row, inData the decoded row, and buffer the previous
            // decoded row, which starts as zeros.
            byte[] outData = new byte[rowSize];
            byte[] inData = new byte[rowSize];
            byte[] buffer = new byte[rowSize];

            // Always restarts at the beginning of the input, so it needs a seekable input and
            // ignores any earlier read position.
            wrapperSet.Position = 0;

            int predictor = 0;
            bool more = true;

            while (more)
            {
                // ReadByte returns -1 at end of input, which lands in the default case.
                predictor = wrapperSet.ReadByte();
                int bytesRead = wrapperSet.Read(outData, 0, rowSize);

                switch (predictor)
                {
                    case 0:
                        // Filter 0 also copies into buffer, so the next row's above refers to this
                        // row.
                        System.Buffer.BlockCopy(outData, 0, inData, 0, rowSize);
                        System.Buffer.BlockCopy(inData, 0, buffer, 0, rowSize);
                        break;
                    case 1:
                        for (int offset = 0; offset < Math.Min(samplesPerPixel, rowSize); offset++)
                            inData[offset] = outData[offset];

                        // The byte cast wraps modulo 256: raw 10 plus left 250 gives 4.
                        for (int offset = samplesPerPixel; offset < rowSize; offset++)
                            inData[offset] = (byte)
                                (outData[offset] + inData[offset - samplesPerPixel]);

                        Array.Copy(inData, buffer, rowSize);
                        break;
                    case 2:
                        for (int offset = 0; offset < rowSize; offset++)
                            inData[offset] = (byte)(outData[offset] + buffer[offset]);

                        Array.Copy(inData, buffer, rowSize);
                        break;
                    case 3:
                        // For the first pixel left counts as 0, so only half of above is added.
                        for (int offset = 0; offset < Math.Min(samplesPerPixel, rowSize); offset++)
                            inData[offset] = (byte)
                                (outData[offset] + buffer[offset] / 2);

                        // The sum is taken in int before halving, so 200 and 100 average to 150
                        // without wrapping.
                        for (int offset = samplesPerPixel; offset < rowSize; offset++)
                            inData[offset] = (byte)
                                (outData[offset] + ((inData[offset - samplesPerPixel]
                                                + buffer[offset]) / 2));

                        Array.Copy(inData, buffer, rowSize);
                        break;
                    case 4:
                        // PaethPredictor(0, above, 0) always returns above, so the first pixel is
                        // decoded as with filter 2.
                        for (int offset = 0; offset < Math.Min(samplesPerPixel, rowSize); offset++)
                            inData[offset] = (byte)
                                (outData[offset] + PaethPredictor(0, buffer[offset], 0));

                        for (int offset = samplesPerPixel; offset < rowSize; offset++)
                            inData[offset] = (byte)
                                (outData[offset] + PaethPredictor(inData[offset - samplesPerPixel],
                                                                    buffer[offset],
                                                                    buffer[offset - samplesPerPixel]));

                        Array.Copy(inData, buffer, rowSize);
                        break;
                    default:
                        more = false;
                        continue;
                }

                idInstance.Write(inData, 0, rowSize);

                // A short read still writes the row, then ends decoding.
                if (bytesRead < rowSize)
                    more = false;
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds an interlaced image in bitmapImage. The input holds seven passes one after
        /// another, each a grid of rows led by a filter byte; every pass is filter-decoded into a
        /// temporary DiskContext and then scattered to its pixel positions. _pixelFormat 0 means
        /// one bit per pixel packed eight to a byte, 2 means _bytesPerPixel bytes per pixel, and
        /// other values throw ConfigContext. Returns bitmapImage itself, positioned wherever the
        /// last write left it.
        /// </summary>
        static internal DiskContext AttachControl(System.IO.Stream wrapperSet, int _imageWidth, int _imageHeight, int _pixelFormat, int _bytesPerPixel, DiskContext bitmapImage)
        {
            if (_imageWidth < 0 || _imageHeight < 0 || _bytesPerPixel < 0)
                throw new ConfigContext("Invalid image dimensions");

            // Pixel and byte counts are checked in long before any int arithmetic; the +7 checks
            // cover the rounding in the pass sizes.
            long imagePixels = (long)_imageWidth * _imageHeight;
            if (imagePixels > int.MaxValue || imagePixels * Math.Max(_bytesPerPixel, 1) > int.MaxValue
                || (long)_imageWidth + 7 > int.MaxValue || (long)_imageHeight + 7 > int.MaxValue)
                throw new ConfigContext("Invalid image dimensions");

            int[] passWidths = new int[7];
            int[] passHeights = new int[7];

            // Pass sizes follow the Adam7 8x8 layout: width 10 gives pass widths 2, 1, 3, 2, 5, 5,
            // 10, matching columns 0,8; 4; 0,4,8; 2,6; even; odd; all.
            passWidths[0] = (_imageWidth + 7) / 8;
            passHeights[0] = (_imageHeight + 7) / 8;

            passWidths[1] = (_imageWidth + 3) / 8;
            passHeights[1] = (_imageHeight + 7) / 8;

            passWidths[2] = (_imageWidth + 3) / 4;
            passHeights[2] = (_imageHeight + 3) / 8;

            passWidths[3] = (_imageWidth + 1) / 4;
            passHeights[3] = (_imageHeight + 3) / 4;

            passWidths[4] = (_imageWidth + 1) / 2;
            passHeights[4] = (_imageHeight + 1) / 4;

            passWidths[5] = _imageWidth / 2;
            passHeights[5] = (_imageHeight + 1) / 2;

            passWidths[6] = _imageWidth;
            passHeights[6] = _imageHeight / 2;

            int bytesPerRow;

            DiskContext stream = new DiskContext();

            for (int pass = 0; pass < 7; pass++)
            {
                switch (_pixelFormat)
                {
                    case 0:
                        // One bit per pixel: a pass 5 pixels wide needs (5+7)/8 = 1 byte per row.
                        bytesPerRow = (passWidths[pass] + 7) / 8;
                        break;
                    case 2:
                        bytesPerRow = passWidths[pass] * _bytesPerPixel;
                        break;
                    default:
                        throw new ConfigContext("Unsupported Predictor value: " + _pixelFormat);
                }

                // Fresh arrays for each pass, so the first row of every pass sees an all-zero row
                // above.
                byte[] bytes = new byte[bytesPerRow];
                byte[] bytesData = new byte[bytesPerRow];
                byte[] bytesDecoded = new byte[bytesPerRow];

                int rowsRead = 0;

                int predictor = 0;

                // A pass of zero height reads nothing; a pass of zero width still reads one filter
                // byte per row.
                while (rowsRead < passHeights[pass])
                {
                    predictor = wrapperSet.ReadByte();
                    int bytesRead = wrapperSet.Read(bytes, 0, bytesPerRow);
                    rowsRead += 1;
                    // Same filter arithmetic as DetachEmulator; a filter byte outside 0 to 4
                    // leaves bytesData holding the previous row, and that row is still written.
                    switch (predictor)
                    {
                        case 0:
                            {
                                System.Buffer.BlockCopy(bytes, 0, bytesData, 0, bytesPerRow);
                                System.Buffer.BlockCopy(bytesData, 0, bytesDecoded,
                                                         0, bytesPerRow);
                            }
                            break;
                        case 1:
                            {
                                for (int offset = 0; offset < Math.Min(_bytesPerPixel, bytesPerRow); offset++)
                                    bytesData[offset] = bytes[offset];

                                for (int offset = _bytesPerPixel; offset < bytesPerRow; offset++)
                                    bytesData[offset] = (byte)
                                        (bytes[offset] + bytesData[offset - _bytesPerPixel]);
                                Array.Copy(bytesData, bytesDecoded, bytesPerRow);
                            }
                            break;
                        case 2:
                            {
                                for (int offset = 0; offset < bytesPerRow; offset++)
                                    bytesData[offset] = (byte)(bytes[offset] + bytesDecoded[offset]);

                                Array.Copy(bytesData, bytesDecoded, bytesPerRow);
                            }
                            break;
                        case 3:
                            {
                                for (int offset = 0; offset < Math.Min(_bytesPerPixel, bytesPerRow); offset++)
                                    bytesData[offset] = (byte)
                                        (bytes[offset] + bytesDecoded[offset] / 2);

                                for (int offset = _bytesPerPixel; offset < bytesPerRow; offset++)
                                    bytesData[offset] = (byte)
                                        (bytes[offset] + ((bytesData[offset - _bytesPerPixel]
                                                        + bytesDecoded[offset]) / 2));

                                Array.Copy(bytesData, bytesDecoded, bytesPerRow);
                            }
                            break;
                        case 4:
                            {
                                for (int offset = 0; offset < Math.Min(_bytesPerPixel, bytesPerRow); offset++)
                                    bytesData[offset] = (byte)
                                        (bytes[offset] + PaethPredictor(0, bytesDecoded[offset], 0));

                                for (int offset = _bytesPerPixel; offset < bytesPerRow; offset++)
                                    bytesData[offset] = (byte)
                                        (bytes[offset] + PaethPredictor(bytesData[offset - _bytesPerPixel],
                                                                        bytesDecoded[offset],
                                                                        bytesDecoded[offset - _bytesPerPixel]));

                                Array.Copy(bytesData, bytesDecoded, bytesPerRow);
                            }
                            break;
                    }

                    stream.Write(bytesData, 0, bytesPerRow);
                }
            }

            // Rewound so the placement code reads the pass data from its start.
            stream.Position = 0;

            switch (_pixelFormat)
            {
                case 0:
                    // Bytes per bitmap row, passed to every placement routine as its row stride.
                    int step = ((_imageWidth + 7) / 8);

                    // The placement routines OR bits into this buffer, and each consumes the next
                    // pass from stream, so the seven calls must stay in pass order.
                    bitmapImage.SetLength((long)(step * _imageHeight));

                    ResolveToolbar(bitmapImage, stream, passHeights[0], passWidths[0], step);
                    BuildLine(bitmapImage, stream, passHeights[1], passWidths[1], step);
                    LoadDrive(bitmapImage, stream, passHeights[2], passWidths[2], step);
                    OrderClient(bitmapImage, stream, passHeights[3], passWidths[3], step);
                    UpdateAction(bitmapImage, stream, passHeights[4], passWidths[4], step);
                    FormatConfig(bitmapImage, stream, passHeights[5], passWidths[5], step);
                    GenerateDialog(bitmapImage, stream, passHeights[6], passWidths[6], step);

                    break;
                case 2:
                    // Every pixel has its own whole bytes here, so writes replace rather than OR.
                    bitmapImage.SetLength(_imageWidth * _imageHeight * _bytesPerPixel);

                    byte[] buffer = new byte[_bytesPerPixel];
                    int originX = 0;
                    int originY = 0;

                    for (int pass = 0; pass < 7; pass++)
                    {
                        for (int row = 0; row < passHeights[pass]; row++)
                        {
                            for (int col = 0; col < passWidths[pass]; col++)
                            {
                                // Reads one pixel of _bytesPerPixel bytes in pass order.
                                stream.Read(buffer, 0, buffer.Length);
                                switch (pass)
                                {
                                    // Pass 0 pixel (col,row) lands at (8col, 8row); col 1 row 2
                                    // gives (8,16).
                                    case 0:
                                        originX = 8 * col;
                                        originY = 8 * row;
                                        break;
                                    case 1:
                                        originX = 8 * col + 4;
                                        originY = 8 * row;
                                        break;
                                    case 2:
                                        originX = 4 * col;
                                        originY = 8 * row + 4;
                                        break;
                                    case 3:
                                        originX = 4 * col + 2;
                                        originY = 4 * row;
                                        break;
                                    case 4:
                                        originX = 2 * col;
                                        originY = 4 * row + 2;
                                        break;
                                    case 5:
                                        originX = 2 * col + 1;
                                        originY = 2 * row;
                                        break;
                                    case 6:
                                        originX = col;
                                        originY = 2 * row + 1;
                                        break;
                                }

                                // Byte offset of the pixel: width 10, 3 bytes per pixel and origin
                                // (2,4) give (4*10+2)*3 = 126.
                                bitmapImage.Position =
                                    (originY * _imageWidth + originX) * _bytesPerPixel;
                                bitmapImage.Write(buffer, 0, buffer.Length);
                            }
                        }
                    }
                    break;
            }

            return bitmapImage;
        }

        /// <summary>
        /// Computes p = left + above - upperLeft and returns whichever of the three values is
        /// nearest to p, preferring left and then above on ties. For 10, 20, 15: p is 15, distances
        /// 5, 5, 0, so 15 is returned.
        /// </summary>
        static int PaethPredictor(int left, int above, int upperLeft)
        {
            int paeth = left + above - upperLeft;

            int paethLeft = (paeth < left) ? left - paeth
                                            : paeth - left;

            int paethAbove = (paeth < above) ? above - paeth
                                             : paeth - above;

            int paethUpperLeft = (paeth < upperLeft) ? upperLeft - paeth
                                                     : paeth - upperLeft;

            return (paethLeft <= paethAbove && paethLeft <= paethUpperLeft) ? left
                 : (paethAbove <= paethUpperLeft) ? above
                                                  : upperLeft;
        }

        #region RowInterleaving
        /// <summary>
        /// Places pass 0 of a one-bit image, where pass pixel col lands at x = 8*col, bit 7 of
        /// bitmap byte col in bitmap row 8*row. Each pass byte supplies up to eight pixels, top bit
        /// first, and each is OR-ed into the bitmap by reading the byte with Peek and writing it
        /// back with WriteByte at the same position. Parameters as AttachControl passes them: pass
        /// height, pass width in pixels, bitmap row stride in bytes.
        /// </summary>
        static void ResolveToolbar(DockingPaneLayout childCaption, DockingPaneLayout sizeMouse, int samplesPerPixel, int _samplesPerPixel, int _imageWidth)
        {
            int bitBuffer;

            int inPos;
            int bitsLeft;
            int outPos;
            int gray;

            for (int tileRowIndex = 0; tileRowIndex < samplesPerPixel; tileRowIndex++)
            {
                for (int tileColIndex = 0; tileColIndex < _samplesPerPixel; tileColIndex += 8)
                {
                    bitBuffer = sizeMouse.ReadByte();

                    bitsLeft = Math.Min(8, _samplesPerPixel - tileColIndex);
                    inPos = tileColIndex;
                    // Pass 0 rows are 8 bitmap rows apart; pass row 2 is bitmap row 16.
                    outPos = 8 * tileRowIndex;

                    while (bitsLeft > 0)
                    {
                        gray = bitBuffer & 0x80;

                        // inPos counts pass pixels, and in this pass each pixel owns byte inPos of
                        // its row.
                        childCaption.Position = (long)(outPos * _imageWidth + inPos);
                        int bitmap_byte = childCaption.Peek();

                        bitmap_byte |= gray;

                        childCaption.WriteByte((byte)bitmap_byte);

                        inPos += 1;
                        bitBuffer = bitBuffer << 1;
                        bitsLeft -= 1;
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as ResolveToolbar, for pass 1, where pixel col lands at x = 8*col + 4: still
        /// byte col, but bit 3.
        /// </summary>
        static void BuildLine(DockingPaneLayout contents, DockingPaneLayout handleGroup, int samplesPerPixel, int _samplesPerPixel, int _imageWidth)
        {
            int bitBuffer;

            int inPos;
            int bitsLeft;
            int gray;
            int outPos;
            for (int tileRowIndex = 0; tileRowIndex < samplesPerPixel; tileRowIndex++)
            {
                for (int tileColIndex = 0; tileColIndex < _samplesPerPixel; tileColIndex += 8)
                {
                    bitBuffer = handleGroup.ReadByte();

                    bitsLeft = Math.Min(8, _samplesPerPixel - tileColIndex);
                    inPos = tileColIndex;
                    outPos = 8 * tileRowIndex;

                    while (bitsLeft > 0)
                    {
                        // 0x80 >> 4 = 0x08, bit 3.
                        gray = (bitBuffer & 0x80) >> 4;

                        contents.Position = (long)(outPos * _imageWidth + inPos);
                        int monoBitmapByte = contents.Peek();

                        monoBitmapByte |= gray;

                        contents.WriteByte((byte)monoBitmapByte);

                        inPos += 1;
                        bitBuffer = bitBuffer << 1;
                        bitsLeft -= 1;
                    }
                }
            }
        }
        #endregion

        #region PixelInterleaving
        /// <summary>
        /// Places pass 2, whose pixels sit at x = 4*col on bitmap rows 4 + 8*row. Two pass pixels
        /// share one bitmap byte, the first setting bit 7 and the second bit 3. inPos counts bitmap
        /// bytes here and carries on across input bytes within the row.
        /// </summary>
        static void LoadDrive(DockingPaneLayout childCaption, DockingPaneLayout sizeMouse, int samplesPerPixel, int _samplesPerPixel, int _imageWidth)
        {
            int bitBuffer;
            int grayBits;

            int inPos;
            int bitsLeft;
            int gray0, gray1;
            int outPos;
            for (int tileRowIndex = 0; tileRowIndex < samplesPerPixel; tileRowIndex++)
            {
                inPos = 0;
                outPos = 4 + 8 * tileRowIndex;
                for (int tileColIndex = 0; tileColIndex < _samplesPerPixel; tileColIndex += 8)
                {

                    bitBuffer = sizeMouse.ReadByte();

                    bitsLeft = Math.Min(8, _samplesPerPixel - tileColIndex);
                    // Pairs per input byte: a full byte gives 4 bitmap bytes, while a pass width
                    // of 5 leaves 5 bits in the last input byte, so 2 pairs and one single.
                    int wholeByte = bitsLeft / 2;

                    for (int bit = 0; bit < wholeByte; bit += 1)
                    {
                        childCaption.Position = (long)(outPos * _imageWidth + inPos);
                        grayBits = childCaption.Peek();

                        gray0 = bitBuffer & 0x80;
                        grayBits |= gray0;
                        bitBuffer = bitBuffer << 1;
                        gray1 = bitBuffer & 0x80;
                        grayBits |= (gray1 >> 4);
                        bitBuffer = bitBuffer << 1;

                        childCaption.WriteByte((byte)grayBits);
                        inPos += 1;
                    }

                    bitsLeft -= (wholeByte * 2);

                    // An odd last pixel sets only bit 7 of the next bitmap byte.
                    if (bitsLeft > 0)
                    {
                        gray0 = bitBuffer & 0x80;
                        childCaption.Position = (long)(outPos * _imageWidth + inPos);

                        grayBits = childCaption.Peek();

                        grayBits |= gray0;

                        childCaption.WriteByte((byte)grayBits);
                    }
                }
            }
        }

        /// <summary>
        /// Places pass 3, pixels at x = 4*col + 2 on bitmap rows 4*row, two per bitmap byte at bits
        /// 5 and 1.
        /// </summary>
        static void OrderClient(DockingPaneLayout childCaption, DockingPaneLayout sizeMouse, int samplesPerPixel, int _samplesPerPixel, int _imageWidth)
        {
            int bitBuffer;
            int grayBits;

            int inPos;
            int bitsLeft;
            int gray0, gray1;
            int outPos;
            for (int tileRowIndex = 0; tileRowIndex < samplesPerPixel; tileRowIndex++)
            {
                inPos = 0;
                outPos = 4 * tileRowIndex;
                for (int tileColIndex = 0; tileColIndex < _samplesPerPixel; tileColIndex += 8)
                {
                    bitBuffer = sizeMouse.ReadByte();

                    bitsLeft = Math.Min(8, _samplesPerPixel - tileColIndex);
                    int wholeByte = bitsLeft / 2;

                    for (int bit = 0; bit < wholeByte; bit += 1)
                    {
                        childCaption.Position = (long)(outPos * _imageWidth + inPos);
                        grayBits = childCaption.Peek();

                        // Shifting 0x80 right by 2 gives bit 5; by 6 gives bit 1.
                        gray0 = (bitBuffer & 0x80) >> 2;
                        grayBits |= gray0;
                        bitBuffer = bitBuffer << 1;
                        gray1 = (bitBuffer & 0x80) >> 6;
                        grayBits |= gray1;
                        bitBuffer = bitBuffer << 1;

                        childCaption.WriteByte((byte)grayBits);
                        inPos += 1;
                    }

                    bitsLeft -= (wholeByte * 2);

                    if (bitsLeft > 0)
                    {
                        gray0 = (bitBuffer & 0x80) >> 2;
                        childCaption.Position = (long)(outPos * _imageWidth + inPos);

                        grayBits = childCaption.Peek();

                        grayBits |= gray0;

                        childCaption.WriteByte((byte)grayBits);
                    }
                }
            }
        }

        /// <summary>
        /// Places pass 4, pixels at x = 2*col on bitmap rows 2 + 4*row; four pass pixels fill one
        /// bitmap byte at bits 7, 5, 3 and 1.
        /// </summary>
        static void UpdateAction(DockingPaneLayout childCaption, DockingPaneLayout sizeMouse, int samplesPerPixel, int _samplesPerPixel, int _imageWidth)
        {
            int bitBuffer = 0;
            int grayBits;
            // Shifts for leftover pixels, which only occur in a row's last input byte; the index
            // resets at each row.
            int[] sampleBits = { 0, 2, 4 };
            int inPos;
            int bitsLeft;
            int gray0, gray1, gray2, gray3;
            int outPos;
            int sampleBitsIndex;
            for (int tileRowIndex = 0; tileRowIndex < samplesPerPixel; tileRowIndex++)
            {
                inPos = 0;
                outPos = 2 + 4 * tileRowIndex;
                sampleBitsIndex = 0;
                for (int tileColIndex = 0; tileColIndex < _samplesPerPixel; tileColIndex += 8)
                {
                    bitBuffer = sizeMouse.ReadByte();

                    bitsLeft = Math.Min(8, _samplesPerPixel - tileColIndex);
                    int wholeByte = bitsLeft / 4;

                    for (int bit = 0; bit < wholeByte; bit += 1)
                    {
                        childCaption.Position = (long)(outPos * _imageWidth + inPos);
                        grayBits = childCaption.Peek();

                        gray0 = bitBuffer & 0x80;
                        grayBits |= gray0;
                        bitBuffer = bitBuffer << 1;
                        gray1 = bitBuffer & 0x80;
                        grayBits |= (gray1 >> 2);
                        bitBuffer = bitBuffer << 1;
                        gray2 = bitBuffer & 0x80;
                        grayBits |= (gray2 >> 4);
                        bitBuffer = bitBuffer << 1;
                        gray3 = bitBuffer & 0x80;
                        grayBits |= (gray3 >> 6);
                        bitBuffer = bitBuffer << 1;

                        childCaption.WriteByte((byte)grayBits);
                        inPos += 1;
                    }
                    // After the full groups, the next bitmap byte is read even when no pixels
                    // remain; in that case it is written back unchanged.
                    bitsLeft -= (wholeByte * 4);
                    childCaption.Position = (long)(outPos * _imageWidth + inPos);

                    grayBits = childCaption.Peek();

                    while (bitsLeft > 0)
                    {
                        gray0 = (bitBuffer & 0x80) >> sampleBits[sampleBitsIndex];
                        grayBits |= gray0;
                        bitBuffer = bitBuffer << 1;
                        sampleBitsIndex++;
                        bitsLeft -= 1;
                    }

                    childCaption.WriteByte((byte)grayBits);
                }
            }
        }

        /// <summary>
        /// Places pass 5, pixels at x = 2*col + 1 on even bitmap rows 2*row; four pixels fill bits
        /// 6, 4, 2 and 0, and leftovers use shifts 1, 3 and 5 from sampleBits.
        /// </summary>
        static void FormatConfig(DockingPaneLayout childCaption, DockingPaneLayout sizeMouse, int samplesPerPixel, int _samplesPerPixel, int _imageWidth)
        {
            int[] sampleBits = new int[] { 1, 3, 5 };
            int bitBuffer = 0;
            int grayBits;

            int inPos;
            int bitsLeft;
            int gray0, gray1, gray2, gray3;
            int outPos;
            int sampleBitsIndex;
            for (int tileRowIndex = 0; tileRowIndex < samplesPerPixel; tileRowIndex++)
            {
                inPos = 0;
                outPos = 2 * tileRowIndex;
                sampleBitsIndex = 0;
                for (int tileColIndex = 0; tileColIndex < _samplesPerPixel; tileColIndex += 8)
                {
                    bitBuffer = sizeMouse.ReadByte();

                    bitsLeft = Math.Min(8, _samplesPerPixel - tileColIndex);
                    int wholeByte = bitsLeft / 4;

                    for (int bit = 0; bit < wholeByte; bit += 1)
                    {
                        childCaption.Position = (long)(outPos * _imageWidth + inPos);
                        grayBits = childCaption.Peek();

                        // Shifts 1, 3, 5 and 7 put four consecutive pixels at bits 6, 4, 2 and 0.
                        gray0 = (bitBuffer & 0x80) >> 1;
                        grayBits |= gray0;
                        bitBuffer = bitBuffer << 1;
                        gray1 = (bitBuffer & 0x80) >> 3;
                        grayBits |= gray1;
                        bitBuffer = bitBuffer << 1;
                        gray2 = (bitBuffer & 0x80) >> 5;
                        grayBits |= gray2;
                        bitBuffer = bitBuffer << 1;
                        gray3 = (bitBuffer & 0x80) >> 7;
                        grayBits |= gray3;
                        bitBuffer = bitBuffer << 1;

                        childCaption.WriteByte((byte)grayBits);
                        inPos += 1;
                    }
                    bitsLeft -= (wholeByte * 4);
                    childCaption.Position = (long)(outPos * _imageWidth + inPos);

                    grayBits = childCaption.Peek();

                    while (bitsLeft > 0)
                    {
                        gray0 = (bitBuffer & 0x80) >> sampleBits[sampleBitsIndex];
                        grayBits |= gray0;
                        bitBuffer = bitBuffer << 1;
                        sampleBitsIndex++;
                        bitsLeft -= 1;
                    }

                    childCaption.WriteByte((byte)grayBits);
                }
            }
        }
        #endregion

        #region SampleInterleaving
        /// <summary>
        /// Pass 6 covers every column of the odd rows 2*row + 1, so each pass row is copied whole
        /// and written directly rather than OR-ed. _imageWidth here is the row stride in bytes, and
        /// the full buffer is written whatever Read returned.
        /// </summary>
        static void GenerateDialog(DockingPaneLayout childCaption, DockingPaneLayout sizeMouse, int samplesPerPixel, int _samplesPerPixel, int _imageWidth)
        {
            int outPos;
            byte[] buffer = new byte[_imageWidth];

            for (int tileRowIndex = 0; tileRowIndex < samplesPerPixel; tileRowIndex++)
            {
                outPos = 2 * tileRowIndex + 1;

                int newBytesInTileRow = sizeMouse.Read(buffer, 0, _imageWidth);

                // Pass row 3 lands at offset 7 times the stride.
                childCaption.Position = (long)(outPos * _imageWidth);
                childCaption.Write(buffer, 0, _imageWidth);
            }
        }
        #endregion
    }
}
