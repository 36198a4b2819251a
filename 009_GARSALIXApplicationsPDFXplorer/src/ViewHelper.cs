/*
 * Implements a seekable in-memory StreamBuffer as a doubly linked chain of byte-array segments: an
 * optional fixed prefix and replaceable header, a growing run of body segments, and a fixed suffix
 * picked by the constructor flags. Writes land only in the body, and new body segments are spliced
 * in before the suffix as capacity runs out. Length counts the bytes of every segment, and reads,
 * WriteTo and the two transforming methods walk the chain from its first segment. outputCache acts
 * as Position for both reads and writes, while separate cursors mark where in the chain the next
 * read and the next write happen. GenerateRegistry returns a second view over the same segment
 * objects.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// In-memory stream made of linked segments: an optional prefix, an optional replaceable header,
    /// the body written by the caller and a suffix.
    /// </summary>
    internal class ViewHelper : StreamBuffer
    {
        /// <summary>
        /// The static patterns are built once in the static constructor and shared by all
        /// instances; prefix and suffix segments point at these arrays directly.
        /// </summary>
        private static readonly byte[] defaultPrefix;
        private static readonly byte[] alternatePrefix;
        private static readonly byte[] defaultSuffix;
        private static readonly byte[] alternateSuffix;
        /// <summary>
        /// A one-byte scratch array that lets ReadByte and WriteByte go through Read and Write.
        /// </summary>
        private byte[] singleByteBuffer;
        private Segment prefixSegment;
        private Segment suffixSegment;
        private Segment headerSegment;
        private bool usesAlternateSuffix;
        /// <summary>
        /// Write cursor: the body segment and the offset where the next written byte goes. Seek
        /// never moves it.
        /// </summary>
        private Segment writeSegment;
        private int writeOffset;
        /// <summary>
        /// Read cursor: it stays unset after construction until a Seek positions it, so Read on a
        /// non-empty stream needs a prior Seek or Position set.
        /// </summary>
        private Segment readSegment;
        private int readOffset;
        /// <summary>
        /// New body segments are linked after lastBodySegment, which keeps the suffix at the end of
        /// the chain.
        /// </summary>
        private Segment firstBodySegment;
        private Segment lastBodySegment;
        /// <summary>
        /// The total room in the body segments; Write grows it one whole segment at a time.
        /// </summary>
        private long capacity;
        internal const int keywordsAvailable = 1024;
        /// <summary>
        /// addressPosition is Length: prefix, header, body bytes and suffix together. outputCache
        /// is Position.
        /// </summary>
        protected long addressPosition;
        protected long outputCache;

        /// <summary>
        /// The chain is prefix, header, body and suffix, or body and suffix when withPrefix is
        /// false. Length starts with the prefix and suffix sizes, so they count as content before
        /// any write.
        /// </summary>
        internal ViewHelper(bool withPrefix, bool useAlternateSuffix, bool useAlternatePrefix)
        {
            singleByteBuffer = new byte[AspectSettings.DisposeTreeNode(1452057)];
            firstBodySegment = new Segment();
            firstBodySegment.Data = new byte[AspectSettings.DisposeTreeNode(1452061)];
            firstBodySegment.Count = AspectSettings.DisposeTreeNode(1452065);
            lastBodySegment = firstBodySegment;
            writeSegment = firstBodySegment;
            outputCache = AspectSettings.DisposeTreeNode(1452069);
            addressPosition = AspectSettings.DisposeTreeNode(1452073);
            writeOffset = AspectSettings.DisposeTreeNode(1452077);
            capacity = AspectSettings.DisposeTreeNode(1452081);
            if (withPrefix)
            {
                byte[] prefix = useAlternatePrefix ? alternatePrefix : defaultPrefix;
                prefixSegment = new Segment();
                prefixSegment.Data = prefix;
                prefixSegment.Count = prefix.Length;
                // Assigned rather than added, because the prefix is the first part counted into
                // Length.
                addressPosition = prefix.Length;
                headerSegment = new Segment();
                // The header gets a placeholder array here; EnableMemory later swaps in real
                // content and adjusts Length by the difference.
                headerSegment.Data = new byte[AspectSettings.DisposeTreeNode(1452085)];
                headerSegment.Count = AspectSettings.DisposeTreeNode(1452089);
                headerSegment.Previous = prefixSegment;
                prefixSegment.Next = headerSegment;
                headerSegment.Next = firstBodySegment;
                firstBodySegment.Previous = headerSegment;
            }
            usesAlternateSuffix = useAlternateSuffix;
            byte[] suffix = useAlternateSuffix ? alternateSuffix : defaultSuffix;
            suffixSegment = new Segment();
            suffixSegment.Data = suffix;
            suffixSegment.Count = suffix.Length;
            addressPosition += suffix.Length;
            suffixSegment.Previous = firstBodySegment;
            firstBodySegment.Next = suffixSegment;
        }

        /// <summary>
        /// The copy shares the same segment objects, so data written through either instance is
        /// seen by both. headerSegment, capacity and usesAlternateSuffix are not copied, so
        /// EnableMemory has no effect on the copy, DisableDatabase reports false and capacity
        /// starts at zero.
        /// </summary>
        internal ViewHelper(ViewHelper source)
        {
            prefixSegment = source.prefixSegment;
            suffixSegment = source.suffixSegment;
            firstBodySegment = source.firstBodySegment;
            lastBodySegment = source.lastBodySegment;
            writeSegment = source.writeSegment;
            writeOffset = source.writeOffset;
            readSegment = source.readSegment;
            readOffset = source.readOffset;
            addressPosition = source.addressPosition;
            outputCache = source.outputCache;
            singleByteBuffer = new byte[AspectSettings.DisposeTreeNode(1452093)];
        }

        /// <summary>
        /// defaultPrefix is filled byte by byte, and the other three patterns come from
        /// GenerateOutline with a key; all sizes come from table lookups.
        /// </summary>
        static ViewHelper()
        {
            byte[] prefix = new byte[AspectSettings.DisposeTreeNode(1452097)];
            prefix[AspectSettings.DisposeTreeNode(1452101)] = (byte)AspectSettings.DisposeTreeNode(1452105);
            prefix[AspectSettings.DisposeTreeNode(1452109)] = (byte)AspectSettings.DisposeTreeNode(1452113);
            defaultPrefix = prefix;
            byte[] otherPrefix = new byte[AspectSettings.DisposeTreeNode(1452117)];
            AspectSettings.GenerateOutline(otherPrefix, 1452121);
            alternatePrefix = otherPrefix;
            byte[] suffix = new byte[AspectSettings.DisposeTreeNode(1452126)];
            AspectSettings.GenerateOutline(suffix, 1452130);
            defaultSuffix = suffix;
            byte[] otherSuffix = new byte[AspectSettings.DisposeTreeNode(1452134)];
            AspectSettings.GenerateOutline(otherSuffix, 1452138);
            alternateSuffix = otherSuffix;
        }

        /// <summary>
        /// True when the constructor picked the alternate suffix.
        /// </summary>
        internal bool DisableDatabase
        {
            get
            {
                return usesAlternateSuffix;
            }
        }

        /// <summary>
        /// Replaces the content of the header segment.
        /// </summary>
        internal void EnableMemory(byte[] buffer, int offset, int count)
        {
            // Without a prefix there is no header and the call is ignored. Otherwise Length drops
            // the old header size and adds the new one, so it stays the sum of all segments. The
            // bytes are copied, so the caller may reuse buffer afterwards.
            if (headerSegment != null)
            {
                addressPosition -= headerSegment.Count;
                headerSegment.Data = new byte[count];
                headerSegment.Count = count;
                Buffer.BlockCopy(buffer, offset, headerSegment.Data, AspectSettings.DisposeTreeNode(1451857), count);
                addressPosition += count;
            }
        }

        /// <summary>
        /// Detaches the suffix from the last body segment.
        /// </summary>
        internal void ListConfig()
        {
            // After this, Read, WriteTo, UncheckDomain and AddEditor stop at the last body
            // segment, but Length still includes the suffix size.
            lastBodySegment.Next = null;
        }

        public override long Length
        {
            get
            {
                return addressPosition;
            }
        }

        public override long Position
        {
            get
            {
                return outputCache;
            }
            set
            {
                Seek(value, (SeekOrigin)AspectSettings.DisposeTreeNode(1451861));
            }
        }

        public override bool CanRead
        {
            get
            {
                return AspectSettings.DisposeTreeNode(1451865) != 0;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return AspectSettings.DisposeTreeNode(1451869) != 0;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return AspectSettings.DisposeTreeNode(1451873) != 0;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // For a non-empty stream, a read at Length returns early; the empty case is decided by
            // the constant in the condition.
            if (addressPosition == 0L ? AspectSettings.DisposeTreeNode(1451877) != 0 : outputCache == addressPosition)
            {
                return AspectSettings.DisposeTreeNode(1451881);
            }
            // toRead is limited by the bytes left before Length. For example, with Length 100,
            // Position 90 and count 50, toRead is 10.
            int toRead = (int)Math.Min(addressPosition - outputCache, (long)count);
            // One branch copies entirely from the current segment. The other drains the rest of it
            // and then walks the following segments.
            if ((toRead > readSegment.Count - readOffset ? 1 : 0) == AspectSettings.DisposeTreeNode(1451885))
            {
                Array.Copy(readSegment.Data, readOffset, buffer, offset, toRead);
                readOffset += toRead;
            }
            else
            {
                int available = readSegment.Count - readOffset;
                Array.Copy(readSegment.Data, readOffset, buffer, offset, available);
                offset += available;
                readSegment = readSegment.Next;
                readOffset = AspectSettings.DisposeTreeNode(1451889);
                Segment previous = null;
                int remaining = toRead - available;
                int chunk = AspectSettings.DisposeTreeNode(1451893);
                // Each following segment is read from its start, and readOffset ends as the amount
                // taken from the last segment visited.
                while (remaining > AspectSettings.DisposeTreeNode(1451901))
                {
                    chunk = Math.Min(remaining, readSegment.Count);
                    Array.Copy(readSegment.Data, AspectSettings.DisposeTreeNode(1451897), buffer, offset, chunk);
                    offset += chunk;
                    readOffset = chunk;
                    previous = readSegment;
                    readSegment = readSegment.Next;
                    remaining -= chunk;
                }
                // The loop leaves readSegment one past the last segment it copied from. These
                // checks move the cursor back onto that segment when it was only partly consumed,
                // or keep the new segment with its offset reset when the previous one was consumed
                // exactly.
                if (readSegment == null)
                {
                    if (readOffset < previous.Count)
                    {
                        readSegment = previous;
                    }
                }
                else if ((uint)chunk > (uint)AspectSettings.DisposeTreeNode(1451905))
                {
                    if (chunk == readSegment.Previous.Count)
                    {
                        readOffset = AspectSettings.DisposeTreeNode(1451909);
                    }
                    else
                    {
                        readSegment = readSegment.Previous;
                    }
                }
            }
            // Position advances by the bytes copied; Write advances the same field.
            outputCache += toRead;
            return toRead;
        }

        public override int ReadByte()
        {
            int read = Read(singleByteBuffer, AspectSettings.DisposeTreeNode(1451913), AspectSettings.DisposeTreeNode(1451917));
            // Returns a fixed value when nothing was read, otherwise the byte read.
            return read == 0 ? AspectSettings.DisposeTreeNode(1451925) : singleByteBuffer[AspectSettings.DisposeTreeNode(1451921)];
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if ((count > AspectSettings.DisposeTreeNode(1451929) ? 1 : 0) != AspectSettings.DisposeTreeNode(1451933))
            {
                if (outputCache + count > capacity)
                {
                    // missing is the number of bytes beyond current capacity, capped at count. It
                    // is then turned into a number of new segments by table constants.
                    long missing = outputCache + count - capacity;
                    if (missing > count)
                    {
                        missing = count;
                    }
                    long segmentCount = (missing + AspectSettings.DisposeTreeNode(1451937) - AspectSettings.DisposeTreeNode(1451941)) / AspectSettings.DisposeTreeNode(1451945);
                    for (int i = AspectSettings.DisposeTreeNode(1451949); i < segmentCount; i += AspectSettings.DisposeTreeNode(1451961))
                    {
                        // Each new segment is inserted after lastBodySegment and before what
                        // followed it, and the suffix's back link is updated so links stay
                        // consistent in both directions. Its Count stays zero until data is
                        // written.
                        Segment segment = new Segment();
                        segment.Data = new byte[AspectSettings.DisposeTreeNode(1451953)];
                        segment.Previous = lastBodySegment;
                        segment.Next = lastBodySegment.Next;
                        lastBodySegment.Next = segment;
                        lastBodySegment = segment;
                        suffixSegment.Previous = lastBodySegment;
                        capacity += AspectSettings.DisposeTreeNode(1451957);
                    }
                }
                if ((count > writeSegment.Data.Length - writeOffset ? 1 : 0) == AspectSettings.DisposeTreeNode(1451965))
                {
                    Array.Copy(buffer, offset, writeSegment.Data, writeOffset, count);
                    writeOffset += count;
                    writeSegment.Count = writeOffset;
                }
                else
                {
                    int available = writeSegment.Data.Length - writeOffset;
                    Array.Copy(buffer, offset, writeSegment.Data, writeOffset, available);
                    // Count records how much of each segment holds data; Read, WriteTo and the
                    // transforms use Count, not Data.Length.
                    writeSegment.Count = writeOffset + available;
                    offset += available;
                    writeSegment = writeSegment.Next;
                    writeOffset = AspectSettings.DisposeTreeNode(1451969);
                    int remaining = count - available;
                    int chunk = AspectSettings.DisposeTreeNode(1451973);
                    while (remaining > AspectSettings.DisposeTreeNode(1451981))
                    {
                        chunk = Math.Min(remaining, writeSegment.Data.Length);
                        Array.Copy(buffer, offset, writeSegment.Data, AspectSettings.DisposeTreeNode(1451977), chunk);
                        writeSegment.Count = chunk;
                        offset += chunk;
                        writeSegment = writeSegment.Next;
                        writeOffset = chunk;
                        remaining -= chunk;
                    }
                    // If the last chunk filled the final body segment exactly, the cursor has
                    // stepped onto the suffix; stepping back keeps writes out of the fixed suffix
                    // bytes.
                    if (writeSegment == suffixSegment)
                    {
                        writeSegment = writeSegment.Previous;
                    }
                }
                // Length always grows by count, because bytes always land at the write cursor,
                // which Seek does not move.
                outputCache += count;
                addressPosition += count;
            }
        }

        public override void WriteByte(byte value)
        {
            singleByteBuffer[AspectSettings.DisposeTreeNode(1451985)] = value;
            Write(singleByteBuffer, AspectSettings.DisposeTreeNode(1451989), AspectSettings.DisposeTreeNode(1451993));
        }

        public override void SetLength(long value)
        {
            // Length changes only through Write and EnableMemory.
            throw new NotSupportedException();
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            // The origin is matched against table constants. This branch sets Position and walks
            // from the first segment, subtracting each segment's Count until the offset falls
            // inside one.
            if ((int)origin == AspectSettings.DisposeTreeNode(1451997))
            {
                outputCache = offset;
                readSegment = prefixSegment;
                if (readSegment == null)
                {
                    readSegment = firstBodySegment;
                }
                // The walk stops at the last segment of the chain; an offset at or past Length
                // leaves the read position at or after its end.
                while (readSegment.Next != null && (offset < readSegment.Count ? 1 : 0) == AspectSettings.DisposeTreeNode(1452001))
                {
                    offset -= readSegment.Count;
                    readSegment = readSegment.Next;
                }
                // The returned value is the offset inside the segment reached, not the absolute
                // position.
                readOffset = (int)offset;
                return offset;
            }
            else if ((int)origin != AspectSettings.DisposeTreeNode(1452005) ? AspectSettings.DisposeTreeNode(1452013) != 0 : offset == AspectSettings.DisposeTreeNode(1452009))
            {
                // This branch steps the read cursor back by a fixed amount and moves to the
                // previous segment when it drops below the bound. outputCache is moved back to
                // match, and the given offset is returned unchanged.
                readOffset -= AspectSettings.DisposeTreeNode(1452017);
                if (readOffset < AspectSettings.DisposeTreeNode(1452021))
                {
                    readSegment = readSegment.Previous;
                    readOffset = readSegment.Count - AspectSettings.DisposeTreeNode(1452025);
                }
                outputCache -= AspectSettings.DisposeTreeNode(1452029);
                return offset;
            }
            else if ((int)origin != AspectSettings.DisposeTreeNode(1452033) ? AspectSettings.DisposeTreeNode(1452041) != 0 : offset == AspectSettings.DisposeTreeNode(1452037))
            {
                // This accepted case changes nothing; every other origin and offset throws.
                return offset;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        public override int Peek()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes the valid bytes of each segment from the chain start, ignoring Position. The
        /// suffix is included unless ListConfig detached it.
        /// </summary>
        public override void WriteTo(Stream stream)
        {
            Segment segment = prefixSegment;
            if (segment == null)
            {
                segment = firstBodySegment;
            }
            for (; segment != null; segment = segment.Next)
            {
                stream.Write(segment.Data, AspectSettings.DisposeTreeNode(1452045), segment.Count);
            }
        }

        /// <summary>
        /// Returns a view sharing this instance's segments; see the copy constructor for which
        /// fields carry over.
        /// </summary>
        public override StreamBuffer GenerateRegistry()
        {
            return new ViewHelper(this);
        }

        public override byte[] DisconnectBitmap()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Feeds every segment from the chain start into the table and collects the output in a new
        /// BitmapEventArgs.
        /// </summary>
        public StreamBuffer UncheckDomain(CipherBase table, int start, int length)
        {
            // GenerateRegistry runs before the first segment and CheckDialog after the last, and
            // the table sees the segments in chain order.
            BitmapEventArgs result = new BitmapEventArgs();
            table.GenerateRegistry(start, length);
            Segment segment = prefixSegment;
            if (segment == null)
            {
                segment = firstBodySegment;
            }
            for (; segment != null; segment = segment.Next)
            {
                table.DisconnectBitmap(segment.Data, AspectSettings.DisposeTreeNode(1452049), segment.Count, result);
            }
            table.CheckDialog(result);
            return result;
        }

        /// <summary>
        /// Passes every segment through a deflating ZlibStream into a new BitmapEventArgs;
        /// AttachView is called after the last segment.
        /// </summary>
        public StreamBuffer AddEditor()
        {
            BitmapEventArgs result = new BitmapEventArgs();
            // The deflating writer sends its output into result. Closing it after the loop ends
            // the compressed data, so result is returned only after Close.
            ZlibStream writer = new ZlibStream(result, ZlibDirection.Deflate, GroupContext.firstPropStore);
            Segment segment = prefixSegment;
            if (segment == null)
            {
                segment = firstBodySegment;
            }
            for (; segment != null; segment = segment.Next)
            {
                writer.Write(segment.Data, AspectSettings.DisposeTreeNode(1452053), segment.Count);
            }
            writer.Close();
            return result;
        }

        /// <summary>
        /// Count is the number of valid bytes in Data. Body arrays may have unused room, and prefix
        /// and suffix segments point at the shared static arrays.
        /// </summary>
        private class Segment
        {
            internal byte[] Data;
            internal int Count;
            internal Segment Previous;
            internal Segment Next;
        }
    }
}
