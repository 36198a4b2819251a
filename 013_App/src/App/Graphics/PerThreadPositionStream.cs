/*
 * Wraps a stream so that each managed thread reads from its own position. A dictionary keyed by
 * ManagedThreadId holds each thread's position. Each read takes one lock, moves the wrapped stream
 * to the caller's stored position, reads, then stores where the wrapped stream ended up. Position
 * and Seek touch only the calling thread's entry, while length and capability queries, writes,
 * SetLength and Flush go straight to the wrapped stream.
 */
namespace App.Graphics
{
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;

    using System.Reflection;


    internal class PerThreadPositionStream : Stream
    {
        /// <summary>
        /// Maps a managed thread id to that thread's position; a thread with no entry counts as
        /// being at 0, and entries are never removed here.
        /// </summary>
        private Dictionary<int, long> positions;

        /// <summary>
        /// Guards the dictionary and, during reads, the wrapped stream's shared Position.
        /// </summary>
        private object syncRoot;

        private Stream baseStream;

        internal PerThreadPositionStream(Stream stream)
        {
            this.baseStream = stream;
            this.syncRoot = new object();
            this.positions = new Dictionary<int, long>();
        }

        [Obfuscation(Exclude=true)]
        public override long Length
        {
            get
            {
                return this.baseStream.Length;
            }
        }

        [Obfuscation(Exclude=true)]
        public override long Position
        {
            get
            {
                long length = 0L;
                // The lookup is locked because another thread may be adding its own entry to the
                // dictionary at the same time.
                lock (this.syncRoot)
                {
                    if (this.positions.ContainsKey(Thread.CurrentThread.ManagedThreadId))
                    {
                        length = this.positions[Thread.CurrentThread.ManagedThreadId];
                    }
                }
                return length;
            }
            set
            {
                lock (this.syncRoot)
                {
                    this.positions[Thread.CurrentThread.ManagedThreadId] = value;
                }
            }
        }

        [Obfuscation(Exclude=true)]
        public override bool CanRead
        {
            get
            {
                return this.baseStream.CanRead;
            }
        }

        [Obfuscation(Exclude=true)]
        public override bool CanWrite
        {
            get
            {
                return this.baseStream.CanWrite;
            }
        }

        [Obfuscation(Exclude=true)]
        public override bool CanSeek
        {
            get
            {
                return this.baseStream.CanSeek;
            }
        }

        [Obfuscation(Exclude=true)]
        public override int Read(byte[] buffer, int offset, int count)
        {
            int num;
            lock (this.syncRoot)
            {
                long length = 0L;
                if (this.positions.ContainsKey(Thread.CurrentThread.ManagedThreadId))
                {
                    length = this.positions[Thread.CurrentThread.ManagedThreadId];
                }
                // Reseeking inside the lock keeps threads apart, because another thread may have
                // moved the wrapped stream since this thread's last read.
                this.baseStream.Position = length;
                num = this.baseStream.Read(buffer, offset, count);
                // The next read on this thread continues from here; e.g. from 100 in a 110-byte
                // stream, asking for 16 bytes returns 10 and stores 110.
                this.positions[Thread.CurrentThread.ManagedThreadId] = this.baseStream.Position;
            }
            return num;
        }

        [Obfuscation(Exclude=true)]
        public override int ReadByte()
        {
            int num;
            lock (this.syncRoot)
            {
                long length = 0L;
                if (this.positions.ContainsKey(Thread.CurrentThread.ManagedThreadId))
                {
                    length = this.positions[Thread.CurrentThread.ManagedThreadId];
                }
                this.baseStream.Position = length;
                // At end of stream ReadByte returns -1, and the stored position stays where it
                // was.
                num = this.baseStream.ReadByte();
                this.positions[Thread.CurrentThread.ManagedThreadId] = this.baseStream.Position;
            }
            return num;
        }

        [Obfuscation(Exclude=true)]
        public override void Write(byte[] buffer, int offset, int count)
        {
            // Writes use the wrapped stream's own position, not the caller's stored one, and they
            // do not advance any stored position.
            this.baseStream.Write(buffer, offset, count);
        }

        [Obfuscation(Exclude=true)]
        public override void WriteByte(byte value)
        {
            this.baseStream.WriteByte(value);
        }

        [Obfuscation(Exclude=true)]
        public override void SetLength(long value)
        {
            this.baseStream.SetLength(value);
        }

        [Obfuscation(Exclude=true)]
        public override void Flush()
        {
            this.baseStream.Flush();
        }

        [Obfuscation(Exclude=true)]
        public override long Seek(long offset, SeekOrigin origin)
        {
            // E.g. at 10, Seek(-4, Current) gives 6; with a length of 100, Seek(-1, End) gives 99.
            // The result is stored without any range check.
            switch (origin)
            {
                case SeekOrigin.Begin:
                    this.Position = offset;
                    break;

                case SeekOrigin.Current:
                    this.Position = this.Position + offset;
                    break;

                case SeekOrigin.End:
                    this.Position = this.baseStream.Length + offset;
                    break;
            }
            // An origin outside these three cases leaves the position unchanged and simply returns
            // it.
            return this.Position;
        }
    }
}
