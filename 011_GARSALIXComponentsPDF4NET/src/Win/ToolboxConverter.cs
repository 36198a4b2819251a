/*
 * Builds content in memory as a doubly linked chain of byte chunks: an optional fixed header, a
 * replaceable prefix, one or more 1024-byte data chunks, and a fixed trailer. Writes fill the data
 * chunks and add new ones just before the trailer as needed. Length counts every byte in the
 * chain, including header, prefix and trailer. Reads walk the same chain from a cursor that Seek
 * places. WriteTo, Encrypt and SaveDirectory visit the chain from its first chunk to its end and
 * pass on only each chunk's used bytes.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using System;
    using System.IO;
    using global::GARSALIX.Components.PDF4NET.Core;
    using global::GARSALIX.Components.PDF4NET.Core.Security;

    /// <summary>
    /// A chunked content stream whose data is wrapped in graphics state save and restore operators.
    /// </summary>
    internal class ToolboxConverter : PDFStream
    {
        /// <summary>
        /// The header is 4 bytes when restoreBeforeSave is set and 2 otherwise; the trailer is 5
        /// bytes when saveAfterRestore is set and 3 otherwise. messageCount starts as their sum: 2
        /// + 3 = 5 with a header and neither flag set, or just 3 without a header. Without a
        /// header, headerChunk and prefixChunk stay null, and each chain walk starts at headerChunk
        /// ?? firstDataChunk.
        /// </summary>
        internal ToolboxConverter(bool addHeader, bool saveAfterRestore, bool restoreBeforeSave)
        {
            singleByte = new byte[1];
            firstDataChunk = new ToolboxConverter.Chunk();
            firstDataChunk.Data = new byte[reasonDisposed];
            firstDataChunk.Count = 0;
            lastDataChunk = firstDataChunk;
            writeChunk = firstDataChunk;
            managerPosition = 0;
            this.messageCount = 0;
            writeOffset = 0;
            capacity = reasonDisposed;
            byte[] header;
            
            if (addHeader)
            {
                header = restoreBeforeSave ? restoreAndSaveHeader : saveHeader;
                headerChunk = new Chunk();
                headerChunk.Data = header;
                headerChunk.Count = header.Length;
                this.messageCount = header.Length;
                prefixChunk = new Chunk();
                prefixChunk.Data = new byte[0];
                prefixChunk.Count = 0;
                prefixChunk.Previous = headerChunk;
                headerChunk.Next = prefixChunk;
                prefixChunk.Next = firstDataChunk;
                firstDataChunk.Previous = prefixChunk;
            }

            endsWithSave = saveAfterRestore;
            byte[] trailer = saveAfterRestore ? restoreAndSaveTrailer : restoreTrailer;
            trailerChunk = new Chunk();
            trailerChunk.Data = trailer;
            trailerChunk.Count = trailer.Length;
            this.messageCount += trailer.Length;
            trailerChunk.Previous = firstDataChunk;
            firstDataChunk.Next = trailerChunk;
        }
        
        /// <summary>
        /// The copy shares the same chunk objects, not copies of them. Writing through either
        /// stream changes the bytes the other one sees. Only the read/write cursors, counters,
        /// the prefix chunk and the end flag are copied.
        /// </summary>
        internal ToolboxConverter(ToolboxConverter source)
        {
            headerChunk = source.headerChunk;
            trailerChunk = source.trailerChunk;
            firstDataChunk = source.firstDataChunk;
            lastDataChunk = source.lastDataChunk;
            writeChunk = source.writeChunk;
            writeOffset = source.writeOffset;
            readChunk = source.readChunk;
            readOffset = source.readOffset;
            messageCount = source.messageCount;
            managerPosition = source.managerPosition;
            capacity = source.capacity;
            prefixChunk = source.prefixChunk;
            endsWithSave = source.endsWithSave;
            // A fresh one-byte scratch buffer keeps ReadByte and WriteByte on the copy from
            // sharing that buffer with the source.
            singleByte = new byte[1];
        }
        
        private byte[] singleByte;
        private Chunk headerChunk;
        private Chunk trailerChunk;
        private Chunk prefixChunk;
        private bool endsWithSave;
        private Chunk writeChunk;
        private int writeOffset;
        private Chunk readChunk;
        private int readOffset;
        private Chunk firstDataChunk;
        private Chunk lastDataChunk;
        /// <summary>
        /// Total bytes allocated across data chunks, grown 1024 at a time. Write compares it with
        /// the position to decide how many chunks to add.
        /// </summary>
        private long capacity;
        internal const int reasonDisposed = 1024;
        protected long messageCount;
        protected long managerPosition;
        private static readonly byte[] saveHeader = new byte[] { 113, 10 };
        private static readonly byte[] restoreAndSaveHeader = new byte[] { 81, 10, 113, 10 };
        private static readonly byte[] restoreTrailer = new byte[] { 32, 81, 10 };
        private static readonly byte[] restoreAndSaveTrailer = new byte[] { 32, 81, 10, 113, 10 };

        /// <summary>
        /// Reports the saveAfterRestore choice made at construction, which decided which of the two
        /// trailers was used.
        /// </summary>
        internal bool CloseMethod
        {
            get { return endsWithSave; }
        }

        /// <summary>
        /// Replaces the prefix with a copy of the given slice and adjusts the length by the
        /// difference; for example, replacing a 6-byte prefix with 10 bytes raises messageCount by
        /// 4. Without a header there is no prefix chunk and the call does nothing. The position is
        /// not moved.
        /// </summary>
        internal void BatchBuildMenu(byte[] buffer, int offset, int count)
        {
            if (prefixChunk != null)
            {
                this.messageCount -= prefixChunk.Count;
                prefixChunk.Data = new byte[count];
                prefixChunk.Count = count;
                Buffer.BlockCopy(buffer, offset, prefixChunk.Data, 0, count);
                
                this.messageCount += count;
            }
        }
        
        /// <summary>
        /// Cuts the link from the last data chunk to the trailer, so the chain walks stop after the
        /// data. Chunks added by later writes take the last chunk's Next, now null, so the trailer
        /// stays detached.
        /// </summary>
        internal void RemoveWindow()
        {
            lastDataChunk.Next = null;
        }

        public override long Length
        {
            get { return messageCount; }
        }
        public override long Position
        {
            get { return managerPosition; }
            set
            {
                long result = Seek(value, SeekOrigin.Begin);
            }
        }

        public override bool CanRead
        {
            get { return false; }
        }
        public override bool CanWrite
        {
            get { return true; }
        }
        public override bool CanSeek
        {
            get { return false; }
        }
        /// <summary>
        /// readChunk is only placed by Seek with SeekOrigin.Begin or copied by Clone, so Position
        /// must be set before the first read on a new instance.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (messageCount == 0 || managerPosition == messageCount)
            {
                return 0;
            }
            
            // Clamped to the bytes left: with a length of 10 and a position of 8, a request for 5
            // reads 2.
            int bytesToRead = (int)Math.Min(messageCount - managerPosition, count);
            if (bytesToRead <= readChunk.Count - readOffset)
            {
                Array.Copy(readChunk.Data, readOffset, buffer, offset, bytesToRead);
                readOffset += bytesToRead;
            }
            else
            {
                // The request crosses a chunk boundary. Take the rest of the current chunk, then
                // copy from the following chunks until the request is met. Empty chunks, such as
                // an unfilled prefix, pass with zero bytes copied.
                int firstPart = readChunk.Count - readOffset;
                Array.Copy(readChunk.Data, readOffset, buffer, offset, firstPart);
                offset += firstPart;
                readChunk = readChunk.Next;
                readOffset = 0;
                Chunk lastChunk = null;
                int remaining = bytesToRead - firstPart;
                int copied = 0;
                
                while (remaining > 0)
                {
                    copied = Math.Min(remaining, readChunk.Count);
                    Array.Copy(readChunk.Data, 0, buffer, offset, copied);
                    offset += copied;
                    readOffset = copied;
                    lastChunk = readChunk;
                    readChunk = readChunk.Next;
                    remaining -= copied;
                }
                // The loop has already moved readChunk past the last chunk it touched. This fix-up
                // puts the cursor back on that chunk if it was only partly read, or keeps it on
                // the next chunk at offset 0 if it was read to its end, so the next read resumes
                // at the right byte.
                if (readChunk == null)
                {
                    if (readOffset < lastChunk.Count)
                    {
                        readChunk = lastChunk;
                    }
                }
                else if (copied != 0)
                {
                    if (copied == readChunk.Previous.Count)
                    {
                        readOffset = 0;
                    }
                    else
                    {
                        readChunk = readChunk.Previous;
                    }
                }
            }
            
            managerPosition += bytesToRead;
            return bytesToRead;
        }
        public override int ReadByte()
        {
            if (Read(singleByte, 0, 1) != 0)
            {
                return singleByte[0];
            }
            return -1;
        }
        public override void Write(byte[] buffer, int offset, int count)
        {
            // A zero or negative count changes nothing, not even the position.
            if (count <= 0)
            {
                return;
            }
            
            // Adds enough 1024-byte chunks to cover the shortfall, capped at count. With capacity
            // 1024, position 1000 and count 100, 76 bytes are missing, so one chunk is added and
            // capacity becomes 2048.
            if (managerPosition + count > capacity)
            {
                long missing = managerPosition + count - capacity;
                if (missing > count)
                {
                    missing = count;
                }
                long chunkCount = (missing + reasonDisposed - 1) / reasonDisposed;
                for (int i = 0; i < chunkCount; i++)
                {
                    Chunk chunk = new Chunk();
                    chunk.Data = new byte[reasonDisposed];
                    chunk.Previous = lastDataChunk;
                    // Linking after the current last data chunk places the new chunk just before
                    // the trailer, and the trailer's back link moves to it.
                    chunk.Next = lastDataChunk.Next;
                    lastDataChunk.Next = chunk;
                    lastDataChunk = chunk;
                    trailerChunk.Previous = lastDataChunk;
                    capacity += reasonDisposed;
                }
            }
            
            if (count <= writeChunk.Data.Length - writeOffset)
            {
                Array.Copy(buffer, offset, writeChunk.Data, writeOffset, count);
                writeOffset += count;
                writeChunk.Count = writeOffset;
            }
            else
            {
                // Fill what is left of the current chunk, then continue in the following chunks,
                // which the growth step has already allocated. With writeOffset 1000 and count
                // 100, 24 bytes go here and 76 into the next chunk.
                int firstPart = writeChunk.Data.Length - writeOffset;
                Array.Copy(buffer, offset, writeChunk.Data, writeOffset, firstPart);
                writeChunk.Count = writeOffset + firstPart;
                offset += firstPart;
                writeChunk = writeChunk.Next;
                writeOffset = 0;
                int remaining = count - firstPart;
                int copied = 0;
                
                while (remaining > 0)
                {
                    copied = Math.Min(remaining, writeChunk.Data.Length);
                    Array.Copy(buffer, offset, writeChunk.Data, 0, copied);
                    writeChunk.Count = copied;
                    offset += copied;
                    writeChunk = writeChunk.Next;
                    writeOffset = copied;
                    remaining -= copied;
                }
                // When the last chunk filled is the last data chunk, the loop has stepped onto the
                // trailer. Stepping back keeps later writes out of the trailer bytes.
                if (writeChunk == trailerChunk)
                {
                    writeChunk = writeChunk.Previous;
                }
            }
            
            managerPosition += count;
            messageCount += count;
        }
        public override void WriteByte(byte value)
        {
            singleByte[0] = value;
            Write(singleByte, 0, 1);
        }
        
        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
        
        public override void Flush()
        {
        }
        
        public override long Seek(long offset, SeekOrigin origin)
        {
            if (origin == SeekOrigin.Begin)
            {
                // Subtracts each chunk's count until the offset falls inside a chunk. With a
                // 2-byte header, an empty prefix and offset 5, the header leaves 3, the prefix is
                // skipped, and the cursor lands at byte 3 of the first data chunk. Only the read
                // cursor moves.
                managerPosition = offset;
                
                for (readChunk = headerChunk ?? firstDataChunk; offset >= readChunk.Count; readChunk = readChunk.Next)
                {
                    offset -= readChunk.Count;
                }
                
                readOffset = (int)offset;
                return offset;
            }
            else
            {
                // Stepping back one byte is the only relative move accepted. At the start of a
                // chunk, it moves to the last byte of the previous chunk.
                if (origin == SeekOrigin.Current && offset == -1)
                {
                    readOffset--;
                    if (readOffset < 0)
                    {
                        readChunk = readChunk.Previous;
                        readOffset = readChunk.Count - 1;
                    }
                    managerPosition--;
                    return offset;
                }
                else
                {
                    if (origin == SeekOrigin.End && offset == 0)
                    {
                        return offset;
                    }
                    throw new NotSupportedException();
                }
            }
        }
        public override int Peek()
        {
            throw new NotSupportedException();
        }
        public override void WriteTo(Stream stream)
        {
            // Only each chunk's used bytes are written, so the unfilled space in the 1024-byte
            // buffers is never emitted.
            for (Chunk chunk = headerChunk ?? firstDataChunk; chunk != null; chunk = chunk.Next)
            {
                stream.Write(chunk.Data, 0, chunk.Count);
            }
        }
        public override PDFStream Clone()
        {
            return new ToolboxConverter(this);
        }
        public override byte[] ToArray()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Calls FindControl with the object and generation numbers, then hands each chunk's used
        /// bytes, in chain order, to DisposeMemory along with the output block stream. It calls
        /// CheckAssembly once at the end and returns that stream.
        /// </summary>
        public override PDFStream Encrypt(PDFSecurityHandler securityHandler, int objectNumber, int generationNumber)
        {
            PDFBlockStream encrypted = new PDFBlockStream();
            securityHandler.FindControl(objectNumber, generationNumber);
            for (Chunk chunk = headerChunk ?? firstDataChunk; chunk != null; chunk = chunk.Next)
            {
                securityHandler.DisposeMemory(chunk.Data, 0, chunk.Count, encrypted);
            }
            securityHandler.CheckAssembly(encrypted);
            
            return encrypted;
        }
        
        /// <summary>
        /// Feeds each chunk's used bytes, in chain order, through a NodeTable writer over a new
        /// block stream. It calls SaveConfig after the last chunk and then returns the stream.
        /// </summary>
        public PDFStream SaveDirectory()
        {
            PDFBlockStream result = new PDFBlockStream();
            NodeTable writer = new NodeTable(result);
            
            for (Chunk chunk = headerChunk ?? firstDataChunk; chunk != null; chunk = chunk.Next)
            {
                writer.ToggleFunction(chunk.Data, 0, chunk.Count);
            }
            
            writer.SaveConfig();
            return result;
        }
        private class Chunk
        {
            internal byte[] Data;
            internal int Count;
            internal Chunk Previous;
            internal Chunk Next;
        }
    }
}
