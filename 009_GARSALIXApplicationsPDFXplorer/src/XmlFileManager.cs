namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.ComponentModel;
    using System.IO;

    /// <summary>
    /// An in-memory stream that keeps its data in fixed-size blocks.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class XmlFileManager : StreamBuffer
    {
        /// <summary>
        /// Size of each block in bytes.
        /// </summary>
        private int blockSize;

        /// <summary>
        /// Unit the block size is a multiple of.
        /// </summary>
        private int blockUnit;

        /// <summary>
        /// The data blocks.
        /// </summary>
        private byte[][] blocks;

        /// <summary>
        /// Length of the stream.
        /// </summary>
        private long length;

        /// <summary>
        /// Current position within the stream.
        /// </summary>
        private long position;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlFileManager" /> class.
        /// </summary> 
        /// <param name="blockUnits">Number of units per block.</param>
        /// <param name="blockUnit">Size of a unit.</param>
        public XmlFileManager(int blockUnits, int blockUnit)
        {
            // The block size is the product of the two arguments. For example, 8 units of 64 bytes
            // give 512-byte blocks. The unit is also kept on its own.
            this.blockSize = blockUnits * blockUnit;
            this.blockUnit = blockUnit;
            // The block table has a fixed number of blocks at construction. Write and WriteByte
            // never add blocks, so this count times the block size is the stream's capacity.
            this.blocks = new byte[(int)FileStream.ProcessOutline(1443988)][];
            for (int i = (int)FileStream.ProcessOutline(1443992); i < (int)FileStream.ProcessOutline(1444000); i = i + (int)FileStream.ProcessOutline(1443996)) {
                this.blocks[i] = new byte[this.blockSize];
            }

            this.position = (long)FileStream.ProcessOutline(1444004);
            // The length starts at one block, not at the capacity of every allocated block.
            this.length = this.blockSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlFileManager" /> class that shares the blocks of another instance.
        /// </summary>
        /// <param name="source">The source instance.</param>
        internal XmlFileManager(XmlFileManager source)
        {
            // The new instance keeps the source's block size, so its Read maps positions to the
            // same blocks.
            this.blockSize = source.blockSize;
            this.blockUnit = source.blockUnit;
            // The block arrays are shared, not copied, so writes through either instance show up
            // in the other.
            this.blocks = source.blocks;
            this.position = (long)FileStream.ProcessOutline(1444008);
            this.length = source.Length;
        }

        /// <summary>
        /// Gets the data blocks.
        /// </summary>
        /// <value>
        /// The data blocks.
        /// </value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte[][] SortOutline
        {
            get
            {
                // This returns the live block table, so changes made through it change this
                // stream's data.
                return this.blocks;
            }
        }

        /// <summary>
        /// Gets the length of the stream in bytes.
        /// </summary>
        /// <returns>
        /// The length of the stream.
        /// </returns>
        public override long Length
        {
            get
            {
                return this.length;
            }
        }

        /// <summary>
        /// Sets up the stream over existing blocks.
        /// </summary>
        /// <param name="blockUnits">Number of units per block.</param>
        /// <param name="blockUnit">Size of a unit.</param>
        /// <param name="blocks">The data blocks.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BatchBuild(int blockUnits, int blockUnit, byte[][] blocks)
        {
            // This replaces the layout with caller-owned blocks. The length becomes the sum of the
            // actual block lengths, which need not equal count times block size.
            this.blockSize = blockUnits * blockUnit;
            this.blockUnit = blockUnit;
            this.blocks = blocks;
            this.position = FileStream.ProcessOutline(1443768);
            this.length = FileStream.ProcessOutline(1443772);
            for (int i = FileStream.ProcessOutline(1443776); i < blocks.Length; i = i + FileStream.ProcessOutline(1443780)) {
                byte[] block = blocks[i];
                this.length += block.Length;
            }
        }

        /// <summary>
        /// Gets or sets the position within the current stream.
        /// </summary>
        /// <returns>
        /// The current position within the stream.
        /// </returns>
        public override long Position
        {
            get
            {
                return this.position;
            }

            set
            {
                // Position is only set while the length is above the configured threshold.
                // Otherwise the assignment is ignored. Values past the end are clamped to the
                // length.
                if (this.length > FileStream.ProcessOutline(1443784)) {
                    this.position = value > this.length ? this.length : value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current stream supports reading.
        /// </summary>
        /// <returns>
        /// true if the stream supports reading; otherwise, false.
        /// </returns>
        public override bool CanRead
        {
            get
            {
                return FileStream.ProcessOutline(1443788) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current stream supports writing.
        /// </summary>
        /// <returns>
        /// true if the stream supports writing; otherwise, false.
        /// </returns>
        public override bool CanWrite
        {
            get
            {
                return FileStream.ProcessOutline(1443792) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current stream supports seeking.
        /// </summary>
        /// <value>
        /// <c>true</c> if the current stream supports seeking; otherwise, <c>false</c>.
        /// </value>
        public override bool CanSeek
        {
            get
            {
                return FileStream.ProcessOutline(1443796) != 0;
            }
        }

        /// <summary>
        /// Reads a sequence of bytes from the current stream and advances the position within the stream by the number of bytes read.
        /// </summary>
        /// <param name="buffer">The buffer that receives the bytes read.</param>
        /// <param name="offset">The zero-based byte offset in buffer at which to begin storing the data read from the current stream.</param>
        /// <param name="count">The maximum number of bytes to be read from the current stream.</param>
        /// <returns>
        /// The total number of bytes read into the buffer.
        /// </returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            // The zero-length case is decided separately from the end-of-data test.
            if (this.length == 0 ? FileStream.ProcessOutline(1443800) != 0 : this.position == this.length) {
                return (int)FileStream.ProcessOutline(1443804);
            }
            // This maps the position to a block and an offset within it. For example, with
            // 512-byte blocks, position 1300 gives block 2 and offset 1300 - 1024 = 276.
            int block = (int)(this.position / this.blockSize);
            int blockOffset = (int)(this.position - (block * this.blockSize));
            // A read never goes past the logical length, even when the blocks hold more bytes.
            int toRead = (int)Math.Min(this.length - this.position, count);
            if ((toRead > (this.blockSize - blockOffset) ? 1 : 0) == FileStream.ProcessOutline(1443808)) {
                Array.Copy(this.blocks[block], blockOffset, buffer, offset, toRead);
            }
            else {
                // The first copy fills the rest of the current block. Each following iteration
                // copies at most one whole block from its start.
                Array.Copy(this.blocks[block], blockOffset, buffer, offset, this.blockSize - blockOffset);
                offset = offset + (this.blockSize - blockOffset);
                block = block + (int)FileStream.ProcessOutline(1443812);
                int remaining = toRead - (this.blockSize - blockOffset);
                while (remaining > FileStream.ProcessOutline(1443824)) {
                    int chunk = Math.Min(remaining, this.blockSize);
                    Array.Copy(this.blocks[block], FileStream.ProcessOutline(1443816), buffer, offset, chunk);
                    offset = offset + chunk;
                    block = block + (int)FileStream.ProcessOutline(1443820);
                    remaining -= chunk;
                }
            }

            this.position = this.position + toRead;
            return toRead;
        }

        /// <summary>
        /// Reads a byte from the stream and advances the position within the stream by one byte.
        /// </summary>
        /// <returns>
        /// The byte read, or the end-of-stream value if at the end of the stream.
        /// </returns>
        public override int ReadByte()
        {
            // At the end this returns the end-of-stream value without moving the position.
            if (this.position == this.length) {
                return (int)FileStream.ProcessOutline(1443828);
            }
            int block = (int)(this.position / this.blockSize);
            int blockOffset = (int)(this.position - (block * this.blockSize));
            this.position = this.position + FileStream.ProcessOutline(1443832);
            return this.blocks[block][blockOffset];
        }

        /// <summary>
        /// Writes a sequence of bytes to the current stream and advances the current position within this stream by the number of bytes written.
        /// The write is truncated at the end of the allocated blocks.
        /// </summary>
        /// <param name="buffer">The bytes to write.</param>
        /// <param name="offset">The zero-based byte offset in <paramref name="buffer" /> at which to begin copying bytes to the current stream.</param>
        /// <param name="count">The number of bytes to be written to the current stream.</param>
        public override void Write(byte[] buffer, int offset, int count)
        {
            // A write past the allocated blocks is cut to the space left. For example, 4 blocks of
            // 512 bytes at position 2000 accept 48 bytes. A write that ends past the length extends it.
            if (this.position + count > (this.blocks.Length * this.blockSize)) {
                count = (int)((this.blocks.Length * this.blockSize) - this.position);
            }
            if ((count > FileStream.ProcessOutline(1443836) ? 1 : 0) == FileStream.ProcessOutline(1443840)) {
            }
            else {
                int block = (int)(this.position / this.blockSize);
                int blockOffset = (int)(this.position - (block * this.blockSize));
                if ((count > (this.blockSize - blockOffset) ? 1 : 0) == FileStream.ProcessOutline(1443844)) {
                    Array.Copy(buffer, offset, this.blocks[block], blockOffset, count);
                }
                else {
                    // A write that crosses a block boundary is split, first to the end of the
                    // current block and then in whole-block chunks.
                    Array.Copy(buffer, offset, this.blocks[block], blockOffset, this.blockSize - blockOffset);
                    offset = offset + (this.blockSize - blockOffset);
                    block = block + (int)FileStream.ProcessOutline(1443848);
                    int remaining = count - (this.blockSize - blockOffset);
                    while (remaining > FileStream.ProcessOutline(1443860)) {
                        int chunk = Math.Min(remaining, this.blockSize);
                        Array.Copy(buffer, offset, this.blocks[block], FileStream.ProcessOutline(1443852), chunk);
                        offset = offset + chunk;
                        block = block + (int)FileStream.ProcessOutline(1443856);
                        remaining -= chunk;
                    }
                }

                this.position = this.position + count;
                if (this.position > this.length) {
                    this.length = this.position;
                }
            }
        }

        /// <summary>
        /// Writes a byte to the current position in the stream and advances the position within the stream by one byte.
        /// </summary>
        /// <param name="value">The byte to write to the stream.</param>
        public override void WriteByte(byte value)
        {
            // Past the allocated blocks the byte is dropped, but the position still advances.
            if (this.position < (this.blocks.Length * this.blockSize)) {
                int block = (int)(this.position / this.blockSize);
                int blockOffset = (int)(this.position - (block * this.blockSize));
                this.blocks[block][blockOffset] = value;
            }

            this.position = this.position + FileStream.ProcessOutline(1443864);
        }

        /// <summary>
        /// Sets the length of the current stream.
        /// </summary>
        /// <param name="value">The desired length of the current stream in bytes.</param>
        public override void SetLength(long value)
        {
            // Only the length field changes. No blocks are allocated or freed, so lengths beyond
            // the capacity are not backed by storage.
            this.length = value;
        }

        /// <summary>
        /// Does nothing; the data is kept in memory.
        /// </summary>
        public override void Flush()
        {
        }

        /// <summary>
        /// Sets the position within the current stream, clamped to the stream's bounds.
        /// </summary>
        /// <param name="offset">A byte offset relative to the origin parameter.</param>
        /// <param name="origin">A value of type <see cref="T:System.IO.SeekOrigin" /> indicating the reference point used to obtain the new position.</param>
        /// <returns>
        /// The new position within the current stream.
        /// </returns>
        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin) {
                case SeekOrigin.Begin:
                    this.position = offset;
                    break;
                case SeekOrigin.Current:
                    this.position = this.position + offset;
                    break;
                case SeekOrigin.End:
                    // With SeekOrigin.End a negative offset moves backward from the end.
                    this.position = this.length + offset;
                    break;
            }

            // The result is clamped so the position stays between the lower bound and the length.
            if (this.position < FileStream.ProcessOutline(1443868)) {
                this.position = (int)FileStream.ProcessOutline(1443872);
            }

            if (this.position > this.length) {
                this.position = this.length;
            }

            return this.position;
        }

        /// <summary>
        /// Returns the next byte without advancing the position.
        /// </summary>
        /// <returns>The next byte, or the end-of-stream value if at the end of the stream.</returns>
        public override int Peek()
        {
            if (this.position == this.length) {
                return (int)FileStream.ProcessOutline(1443876);
            }
            int block = (int)(this.position / this.blockSize);
            int blockOffset = (int)(this.position - (block * this.blockSize));
            return this.blocks[block][blockOffset];
        }

        /// <summary>
        /// Writes all blocks to the specified stream.
        /// </summary>
        /// <param name="stream">The destination stream.</param>
        public override void WriteTo(Stream stream)
        {
            // Every allocated block is written out in full, regardless of the logical length.
            for (int i = FileStream.ProcessOutline(1443880); i < this.blocks.Length; i = i + FileStream.ProcessOutline(1443888)) {
                byte[] block = this.blocks[i];
                stream.Write(block, (int)FileStream.ProcessOutline(1443884), block.Length);
            }
        }

        /// <summary>
        /// Creates a copy that shares this instance's blocks.
        /// </summary>
        /// <returns>XmlFileManager</returns>
        public override StreamBuffer GenerateRegistry()
        {
            // The copy shares the blocks and restarts at its own position. It does not duplicate
            // the data.
            XmlFileManager copy = new XmlFileManager(this);
            return copy;
        }

        /// <summary>
        /// Writes the contents of the specified stream into this stream.
        /// </summary>
        /// <param name="source">The source stream.</param>
        internal void DisableDisk(Stream source)
        {
            // The source is copied in fixed-size chunks until a read returns nothing. The Write
            // limit cuts off any data beyond this stream's capacity.
            byte[] buffer = new byte[(int)FileStream.ProcessOutline(1443892)];
            int read = source.Read(buffer, FileStream.ProcessOutline(1443896), buffer.Length);
            while (read > FileStream.ProcessOutline(1443908)) {
                this.Write(buffer, FileStream.ProcessOutline(1443900), read);
                read = source.Read(buffer, FileStream.ProcessOutline(1443904), buffer.Length);
            }
        }
        
        /// <summary>
        /// Returns the stream's data as a byte array.
        /// </summary>
        /// <returns>byte[]</returns>
        public override byte[] DisconnectBitmap()
        {
            // The result holds exactly the logical length. The last block copied may be partial.
            byte[] buffer = new byte[this.length];
            int offset = (int)FileStream.ProcessOutline(1443912);
            int num = (int)FileStream.ProcessOutline(1443916);
            long remaining = this.length;
            while (remaining > FileStream.ProcessOutline(1443928)) {
                int bytesToCopy = (int)Math.Min(remaining, this.blockSize);
                Array.Copy(this.blocks[num], FileStream.ProcessOutline(1443920), buffer, offset, bytesToCopy);
                offset = (int)(offset + bytesToCopy);
                remaining = remaining - bytesToCopy;
                num = num + (int)FileStream.ProcessOutline(1443924);
            }

            return buffer;
        }

        /// <summary>
        /// Copies the stream's data into the specified buffer.
        /// </summary>
        /// <param name="buffer">The destination buffer.</param>
        internal void PrintNode(byte[] buffer)
        {
            int offset = (int)FileStream.ProcessOutline(1443932);
            int num = (int)FileStream.ProcessOutline(1443936);
            // Only as many bytes as both the stream length and the buffer allow are copied. For
            // example, a length of 1000 and a 600-byte buffer copy 600.
            long remaining = Math.Min(this.length, buffer.Length);
            while (remaining > FileStream.ProcessOutline(1443948)) {
                int bytesToCopy = (int)Math.Min(remaining, this.blockSize);
                Array.Copy(this.blocks[num], FileStream.ProcessOutline(1443940), buffer, offset, bytesToCopy);
                offset = offset + bytesToCopy;
                remaining = remaining - bytesToCopy;
                num = num + (int)FileStream.ProcessOutline(1443944);
            }
        }

        /// <summary>
        /// Reads bytes into the specified buffer until a terminator is reached.
        /// </summary>
        /// <param name="buffer">The destination buffer.</param>
        /// <returns>
        /// The number of bytes stored in the buffer.
        /// </returns>
        internal int OpenPartition(byte[] buffer)
        {
            int count = (int)FileStream.ProcessOutline(1443952);
            // Bytes are stored until ReadByte returns the stopping value. The caller's buffer must
            // be large enough, because no bounds check is made.
            for (int c = this.ReadByte(); (c == FileStream.ProcessOutline(1443980) ? 1 : 0) == FileStream.ProcessOutline(1443984); c = this.ReadByte()) {
                buffer[count] = (byte)c;
                count = count + FileStream.ProcessOutline(1443956);
                // When one specific byte is read, a matching next byte is also consumed and stored
                // as a pair. The loop then ends.
                if (c == FileStream.ProcessOutline(1443960)) {
                    c = this.Peek();
                    if (c == FileStream.ProcessOutline(1443964)) {
                        c = this.ReadByte();
                        buffer[count] = (byte)c;
                        count = count + FileStream.ProcessOutline(1443968);
                    }

                    c = (int)FileStream.ProcessOutline(1443972);
                }

                if (c == FileStream.ProcessOutline(1443976)) {
                    break;
                }
            }

            return count;
        }
    }
}
