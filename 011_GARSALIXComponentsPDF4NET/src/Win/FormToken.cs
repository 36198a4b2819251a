/*
 * Wraps a Stream with a 64 KiB read cache. The cache holds bytes starting at cacheStart,
 * cacheIndex marks the next one, and Position is their sum. The constructor fills the first window
 * from the source's current position, and every refill reads from the base stream's position.
 * While only reads and seeks happen, the base stream therefore sits just past the cached window,
 * and Read and Peek depend on that once the cache runs out.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class FormToken : PDFStream
    {
        private Stream baseStream;

        private byte[] cache;

        private int cacheLength;

        private int cacheIndex;

        private long cacheStart;

        internal FormToken(Stream source)
        {
            baseStream = source;
            cacheIndex = 0;
            cacheStart = source.Position;
            // The fill may return fewer than 65536 bytes; cacheLength records how many are valid.
            cache = new byte[65536];
            cacheLength = source.Read(cache, 0, cache.Length);
        }

        public override long Length
        {
            get
            {
                return baseStream.Length;
            }
        }

        public override long Position
        {
            get
            {
                return cacheStart + cacheIndex;
            }
            set
            {
                // A move inside the cached window only shifts cacheIndex, and anything else
                // reloads the cache. With cacheStart 1000 and 65536 cached bytes, setting 1500
                // gives cacheIndex 500 with no I/O. Setting 70000 lies past 1000 + 65536 and
                // reloads the cache from 70000.
                if (value != Position)
                {
                    if (value == cacheStart)
                    {
                        cacheIndex = 0;
                        return;
                    }
                    if (value < cacheStart)
                    {
                        baseStream.Position = value;
                        cacheStart = baseStream.Position;
                        cacheIndex = 0;
                        cacheLength = baseStream.Read(cache, 0, cache.Length);
                        return;
                    }
                    if (value - cacheStart < cacheLength)
                    {
                        cacheIndex = (int)(value - cacheStart);
                        return;
                    }
                    baseStream.Position = value;
                    cacheStart = baseStream.Position;
                    cacheIndex = 0;
                    cacheLength = baseStream.Read(cache, 0, cache.Length);
                }
            }
        }

        public override bool CanRead
        {
            get
            {
                return baseStream.CanRead;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return baseStream.CanWrite;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return baseStream.CanSeek;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Takes as much as the cache still holds. With cacheIndex 65000 of 65536 and count
            // 1000, this copies 536 bytes, and the other 464 come straight from the base stream.
            var copied = (count < cacheLength - cacheIndex) ? count : (cacheLength - cacheIndex);
            Array.Copy(cache, cacheIndex, buffer, offset, copied);
            cacheIndex += copied;
            count -= copied;
            offset += copied;
            var refill = false;
            if (count > 0)
            {
                // The base stream may return fewer bytes than asked, so copied counts only what
                // arrived.
                copied += baseStream.Read(buffer, offset, count);
                refill = true;
            }
            else if (cacheIndex == cacheLength)
            {
                // The cache was used up exactly, so the following window is loaded now and the
                // next call starts from a full cache.
                baseStream.Position = cacheStart + cacheLength;
                refill = true;
            }
            if (refill)
            {
                cacheStart = baseStream.Position;
                cacheIndex = 0;
                cacheLength = baseStream.Read(cache, 0, cache.Length);
            }
            return copied;
        }

        public override int ReadByte()
        {
            // An exhausted cache is replaced by the window that follows it; if that window is
            // empty, the stream has ended and -1 comes back.
            if (cacheIndex == cacheLength)
            {
                cacheStart += cacheLength;
                baseStream.Position = cacheStart;
                cacheIndex = 0;
                cacheLength = baseStream.Read(cache, 0, cache.Length);
            }
            if (cacheIndex < cacheLength)
            {
                var result = cache[cacheIndex];
                cacheIndex++;
                return result;
            }
            return -1;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            baseStream.Write(buffer, offset, count);
        }

        public override void WriteByte(byte value)
        {
            baseStream.WriteByte(value);
        }

        public override void SetLength(long value)
        {
            baseStream.SetLength(value);
        }

        public override void Flush()
        {
            baseStream.Flush();
        }

        /// <summary>
        /// SeekOrigin.End adds offset, so a negative offset counts back from the end.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            // Every origin goes through the Position setter, which keeps the cache in step. An
            // origin outside the three leaves the position unchanged and returns it.
            switch (origin)
            {
                case SeekOrigin.Begin:
                    Position = offset;
                    break;
                case SeekOrigin.Current:
                    Position = Position + offset;
                    break;
                case SeekOrigin.End:
                    Position = baseStream.Length + offset;
                    break;
            }
            return Position;
        }

        internal int ReplaceProject(byte[] line)
        {
            // Reads one line into line, keeping its terminator, and returns the byte count, or 0
            // at end of stream. For example, "ab\r\ncd" with a 10-byte array stores a, b, CR and
            // LF, returns 4, and leaves the next read at c.
            var count = 0;
            var current = 0;
            while (count < line.Length && current != -1)
            {
                current = ReadByte();
                // At end of stream nothing is stored.
                if (current == -1)
                {
                    break;
                }
                line[count] = (byte)current;
                count++;
                if (current == 13)
                {
                    current = Peek();
                    if (current == 10 && count < line.Length)
                    {
                        current = ReadByte();
                        // A CRLF needs two free slots; if the CR filled the last slot of line,
                        // the LF is left for the next read.
                        line[count] = (byte)current;
                        count++;
                    }
                    else
                    {
                        // A lone CR also ends the line; the byte after it was only peeked, so it
                        // stays unread.
                        current = 10;
                    }
                }
                if (current == 10)
                {
                    break;
                }
            }
            return count;
        }

        /// <summary>
        /// Shows the next byte without consuming it. The byte comes from the cache when one is
        /// left; otherwise one byte is read from the base stream and its position restored, leaving
        /// the cache untouched.
        /// </summary>
        public override int Peek()
        {
            var result = -1;
            if (cacheIndex < cacheLength)
            {
                result = cache[cacheIndex];
            }
            else
            {
                var position = baseStream.Position;
                result = baseStream.ReadByte();
                if (result != -1)
                {
                    baseStream.Position = position;
                }
            }
            return result;
        }
    }
}
