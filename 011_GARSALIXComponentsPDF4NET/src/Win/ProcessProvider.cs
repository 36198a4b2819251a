/*
 * Buffered read view over another stream. It keeps a 64 KiB window in which bufferStart is the
 * stream offset of bufferData[0], bufferOffset is the read point and bufferLength is the count of
 * valid bytes. Reads and seeks inside the window only move bufferOffset. Leaving the window
 * repositions the wrapped stream and refills the window, which leaves the wrapped stream at the
 * window's end. Writes, SetLength and Flush go straight to the wrapped stream. TestDevice and Peek
 * build line reading on top of ReadByte.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.CompoundFile;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ProcessProvider : PDFStream
    {
        long bufferStart;
        byte[] bufferData;
        int bufferOffset;
        int bufferLength;
        Stream dataCache;

        internal ProcessProvider(System.IO.Stream stream)
        {
            dataCache = stream;
            bufferOffset = 0;
            // The window starts at the wrapped stream's current offset rather than at zero, and it
            // is filled right away.
            bufferStart = stream.Position;

            bufferData = new byte[65536];
            bufferLength = stream.Read(bufferData, 0, bufferData.Length);
        }

        public override long Length
        {
            get { return dataCache.Length; }
        }

        public override long Position
        {
            get
            {
                return bufferStart + bufferOffset;
            }
            set
            {
                // Targets inside the window only move bufferOffset; earlier or later targets seek
                // the wrapped stream and reload a full window from there. For example, with
                // bufferStart 0 and bufferLength 65536, Position = 70000 reloads from 70000.
                if (value != this.Position)
                {
                    if (value == bufferStart)
                    {
                        bufferOffset = 0;
                    }
                    else if (value < bufferStart)
                    {
                        dataCache.Position = value;
                        bufferStart = dataCache.Position;
                        bufferOffset = 0;

                        bufferLength = dataCache.Read(bufferData, 0, bufferData.Length);
                    }
                    else if (value - bufferStart < bufferLength)
                    {
                        bufferOffset = (int)(value - bufferStart);
                    }
                    else
                    {
                        dataCache.Position = value;

                        bufferStart = dataCache.Position;
                        bufferOffset = 0;

                        bufferLength = dataCache.Read(bufferData, 0, bufferData.Length);
                    }
                }
            }
        }

        public override bool CanRead
        {
            get { return dataCache.CanRead; }
        }

        public override bool CanWrite
        {
            get { return dataCache.CanWrite; }
        }

        public override bool CanSeek
        {
            get { return dataCache.CanSeek; }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Takes as much as the window still holds, then reads any remainder straight from the
            // wrapped stream: at bufferOffset 65530 of 65536, a request for 10 copies 6 bytes and
            // reads 4 directly.
            int actualRead = count < bufferLength - bufferOffset ? count : bufferLength - bufferOffset;
            Array.Copy(bufferData, bufferOffset, buffer, offset, actualRead);
            bufferOffset += actualRead;
            count -= actualRead;
            offset += actualRead;

            bool updated = false;

            if (count > 0)
            {
                //we have remaining request
                actualRead += dataCache.Read(buffer, offset, count);
                updated = true;
            }
            else if (bufferOffset == bufferLength)
            {
                // The window was used up exactly, so the wrapped stream is moved to the window's
                // end before reloading.
                dataCache.Position = bufferStart + bufferLength;
                updated = true;
            }

            if (updated)
            {
                // After a direct read or an exhausted window, the window is rebuilt at the wrapped
                // stream's new offset, so Position keeps matching the bytes consumed.
                bufferStart = dataCache.Position;
                bufferOffset = 0;

                bufferLength = dataCache.Read(bufferData, 0, bufferData.Length);
            }

            return actualRead;
        }

        public override int ReadByte()
        {
            if (bufferOffset == bufferLength)
            {
                // Moves the window forward by its own length; at the end of the stream the reload
                // yields 0 bytes and -1 is returned.
                bufferStart += bufferLength;
                dataCache.Position = bufferStart;

                bufferOffset = 0;

                bufferLength = dataCache.Read(bufferData, 0, bufferData.Length);
            }

            if (bufferOffset < bufferLength)
            {
                return bufferData[bufferOffset++];
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Writes go to the wrapped stream's own offset and do not update the window.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            dataCache.Write(buffer, offset, count);
        }

        public override void WriteByte(byte value)
        {
            dataCache.WriteByte(value);
        }

        public override void SetLength(long value)
        {
            dataCache.SetLength(value);
        }

        public override void Flush()
        {
            dataCache.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Begin:
                    Position = offset;
                    break;
                case SeekOrigin.Current:
                    Position = Position + offset;
                    break;
                case SeekOrigin.End:
                    // End adds offset, so a negative offset counts back: offset -10 on a
                    // 100-byte stream gives 90.
                    Position = dataCache.Length + offset;
                    break;
                default:
                    break;
            }

            return Position;
        }

        internal int TestDevice(byte[] lineBuffer)
        {
            // Reads one line, including its terminator, and returns the number of bytes stored. A
            // lone CR ends the line like LF; for CRLF both bytes are stored only if room remains,
            // otherwise the LF is left for the next call.
            int lineIndex = 0;
            int nextChar = 0;

            while (lineIndex < lineBuffer.Length && nextChar != -1)
            {
                nextChar = ReadByte();

                // An end-of-stream -1 is stored as 255 and counted before the loop stops.
                lineBuffer[lineIndex] = (byte)nextChar;
                lineIndex++;

                if (nextChar == 13)
                {
                    nextChar = Peek();
                    if (nextChar == 10 && lineIndex < lineBuffer.Length)
                    {
                        nextChar = ReadByte();

                        lineBuffer[lineIndex] = (byte)nextChar;
                        lineIndex++;
                    }
                    else
                    {
                        nextChar = 10;
                    }
                }

                if (nextChar == 10)
                {
                    break;
                }
            }

            return lineIndex;
        }

        public override int Peek()
        {
            int nextChar = -1;
            if (bufferOffset < bufferLength)
            {
                nextChar = bufferData[bufferOffset];
            }
            else
            {
                // When the window is empty, the byte is read from the wrapped stream and the
                // stream's offset is restored if a byte came back, so Peek never consumes input.
                long ps = dataCache.Position;
                nextChar = dataCache.ReadByte();

                if (nextChar != -1)
                {
                    dataCache.Position = ps;
                }
            }

            return nextChar;
        }
    }
}
