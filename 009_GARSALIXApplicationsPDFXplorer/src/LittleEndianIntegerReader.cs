namespace GARSALIX.Applications.PDFXplorer
{
    using System.IO;

    /// <summary>
    /// Reads little-endian integers from a stream.
    /// </summary>
    internal class LittleEndianIntegerReader : QueueStream
    {
        /// <summary>
        /// Buffer for the bytes read.
        /// </summary>
        private byte[] buffer;

        /// <summary>
        /// Initializes a new instance of the <see cref="LittleEndianIntegerReader" /> class.
        /// </summary>
        /// <param name="stream">The underlying stream.</param>
        internal LittleEndianIntegerReader(Stream stream)
            : base(stream)
        {
            // A single scratch buffer is reused by every read. This makes instances unsafe to
            // share across threads.
            this.buffer = new byte[(int)FileStream.ProcessOutline(1445306)];
        }

        /// <summary>
        /// Reads a 16-bit signed integer.
        /// </summary>
        /// <returns>short</returns>
        internal override short ProcessOutline()
        {
            // Read may return fewer bytes than asked for, so it is repeated until the value is
            // complete; a stream that ends first throws rather than leave stale bytes in the buffer.
            for (int read = 0, n; read < FileStream.ProcessOutline(1445174); read += n)
            {
                n = this.baseStream.Read(this.buffer, FileStream.ProcessOutline(1445170) + read, FileStream.ProcessOutline(1445174) - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            // Little-endian order puts the low byte first, so bytes 0x34 and 0x12 give 0x1234. The
            // result is then narrowed to a signed short.
            return (short)(this.buffer[FileStream.ProcessOutline(1445178)] + (this.buffer[FileStream.ProcessOutline(1445182)] * FileStream.ProcessOutline(1445186)));
        }

        /// <summary>
        /// Reads a 16-bit unsigned integer.
        /// </summary>
        /// <returns>ushort</returns>
        internal override ushort DetachSolution()
        {
            for (int read = 0, n; read < FileStream.ProcessOutline(1445194); read += n)
            {
                n = this.baseStream.Read(this.buffer, FileStream.ProcessOutline(1445190) + read, FileStream.ProcessOutline(1445194) - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            return (ushort)(this.buffer[FileStream.ProcessOutline(1445198)] + (this.buffer[FileStream.ProcessOutline(1445202)] * FileStream.ProcessOutline(1445206)));
        }

        /// <summary>
        /// Reads a 32-bit signed integer.
        /// </summary>
        /// <returns>int.</returns>
        internal override int AllocateStub()
        {
            for (int read = 0, n; read < FileStream.ProcessOutline(1445214); read += n)
            {
                n = this.baseStream.Read(this.buffer, FileStream.ProcessOutline(1445210) + read, FileStream.ProcessOutline(1445214) - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            // Each following byte is weighted by a higher power of the base, so the first byte is
            // the least significant.
            return this.buffer[FileStream.ProcessOutline(1445218)] + (this.buffer[FileStream.ProcessOutline(1445222)] * FileStream.ProcessOutline(1445226)) +
                (this.buffer[FileStream.ProcessOutline(1445230)] * FileStream.ProcessOutline(1445234) * FileStream.ProcessOutline(1445238)) +
                (this.buffer[FileStream.ProcessOutline(1445242)] * FileStream.ProcessOutline(1445246) * FileStream.ProcessOutline(1445250) * FileStream.ProcessOutline(1445254));
        }

        /// <summary>
        /// Reads a 32-bit unsigned integer.
        /// </summary>
        /// <returns>uint.</returns>
        internal override uint AllocateMenu()
        {
            for (int read = 0, n; read < FileStream.ProcessOutline(1445262); read += n)
            {
                n = this.baseStream.Read(this.buffer, FileStream.ProcessOutline(1445258) + read, FileStream.ProcessOutline(1445262) - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            return (uint)(this.buffer[FileStream.ProcessOutline(1445266)] + (this.buffer[FileStream.ProcessOutline(1445270)] * FileStream.ProcessOutline(1445274)) +
                (this.buffer[FileStream.ProcessOutline(1445278)] * FileStream.ProcessOutline(1445282) * FileStream.ProcessOutline(1445286)) +
                (this.buffer[FileStream.ProcessOutline(1445290)] * FileStream.ProcessOutline(1445294) * FileStream.ProcessOutline(1445298) * FileStream.ProcessOutline(1445302)));
        }
    }
}
