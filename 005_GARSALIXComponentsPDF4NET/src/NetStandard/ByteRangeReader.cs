using System;
using System.IO;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Reads the signed byte ranges of a document (offset, length pairs, as in /ByteRange) one
    /// after another, as the signature digest needs them (written from its uses).
    /// </summary>
    internal class ByteRangeReader
    {
        private readonly Stream stream;
        private readonly long[] ranges;
        private int range;
        private long position;

        internal ByteRangeReader(Stream stream, long[] ranges)
        {
            this.stream = stream;
            this.ranges = ranges;
        }

        /// <summary>Total count of signed bytes.</summary>
        internal long Length
        {
            get
            {
                long length = 0;
                for (int i = 1; i < ranges.Length; i += 2) length += ranges[i];
                return length;
            }
        }

        /// <summary>Reads the next signed bytes; 0 at the end.</summary>
        internal int Read(byte[] buffer, int offset, int count)
        {
            while (range + 1 < ranges.Length && position >= ranges[range + 1])
            {
                range += 2;
                position = 0;
            }
            if (range + 1 >= ranges.Length) return 0;
            stream.Position = ranges[range] + position;
            int read = stream.Read(buffer, offset, (int)Math.Min(count, ranges[range + 1] - position));
            position += read;
            return read;
        }

        /// <summary>All signed bytes.</summary>
        internal byte[] ReadAll()
        {
            MemoryStream result = new MemoryStream();
            byte[] buffer = new byte[8192];
            int read;
            while ((read = Read(buffer, 0, buffer.Length)) > 0) result.Write(buffer, 0, read);
            return result.ToArray();
        }
    }
}
