namespace GARSALIX.Applications.PDFXplorer
{
    using System.IO;

    /// <summary>
    /// Wraps a stream and reads values from it.
    /// </summary>
    internal class QueueStream
    {
        /// <summary>
        /// The underlying stream.
        /// </summary>
        protected Stream baseStream;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueStream" /> class.
        /// </summary>
        /// <param name="stream">The underlying stream.</param>
        internal QueueStream(Stream stream)
        {
            // The stream is neither owned nor disposed here. The caller keeps responsibility for
            // it.
            this.baseStream = stream;
        }

        /// <summary>
        /// Gets the underlying stream.
        /// </summary>
        /// <value>
        /// The underlying stream.
        /// </value>
        internal Stream ReplaceFunction
        {
            get
            {
                return this.baseStream;
            }
        }

        /// <summary>
        /// Reads a byte.
        /// </summary>
        /// <returns>int</returns>
        internal virtual int GenerateLine()
        {
            // This returns -1 at end of stream, following the Stream.ReadByte contract.
            return this.baseStream.ReadByte();
        }

        /// <summary>
        /// Reads up to the specified number of bytes.
        /// </summary>
        /// <param name="count">The number of bytes to read.</param>
        /// <returns>byte[], or null if nothing was read.</returns>
        internal byte[] ResolveControl(int count)
        {
            byte[] buf = new byte[count];
            // A single Read call may return fewer bytes than asked for. No retry is made.
            int read = this.baseStream.Read(buf, FileStream.ProcessOutline(1445310), buf.Length);
            // This returns null when nothing was read, rather than an empty array.
            if ((read > FileStream.ProcessOutline(1445314) ? 1 : 0) == FileStream.ProcessOutline(1445318)) {
                return null;
            }
            else {
                if ((read == count ? 1 : 0) == FileStream.ProcessOutline(1445322)) {
                    // On a short read the result is trimmed so its length equals the bytes
                    // actually read.
                    byte[] trimmed = new byte[read];
                    System.Buffer.BlockCopy(buf, FileStream.ProcessOutline(1445326), trimmed, FileStream.ProcessOutline(1445330), read);
                    buf = trimmed;
                }

                return buf;
            }
        }

        /// <summary>
        /// Reads a 16-bit signed integer.
        /// </summary>
        /// <returns>short</returns>
        internal virtual short ProcessOutline()
        {
            // The base class reads nothing and returns a fixed value. Subclasses such as LittleEndianIntegerReader
            // do the actual decoding.
            return (short)FileStream.ProcessOutline(1445334);
        }

        /// <summary>
        /// Reads a 16-bit unsigned integer.
        /// </summary>
        /// <returns>ushort</returns>
        internal virtual ushort DetachSolution()
        {
            return (ushort)FileStream.ProcessOutline(1445338);
        }

        /// <summary>
        /// Reads a 32-bit signed integer.
        /// </summary>
        /// <returns>int</returns>
        internal virtual int AllocateStub()
        {
            return FileStream.ProcessOutline(1445342);
        }

        /// <summary>
        /// Reads a 32-bit unsigned integer.
        /// </summary>
        /// <returns>uint</returns>
        internal virtual uint AllocateMenu()
        {
            return (uint)FileStream.ProcessOutline(1445346);
        }
    }
}
