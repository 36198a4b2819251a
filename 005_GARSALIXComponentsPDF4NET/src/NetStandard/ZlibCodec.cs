using System.IO;
using System.IO.Compression;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>Direction of a ZlibCodec: compress or decompress.</summary>
    internal enum ZlibDirection
    {
        Compress,
        Decompress
    }

    /// <summary>Compression level of a ZlibCodec.</summary>
    internal enum ZlibLevel
    {
        Default
    }

    /// <summary>
    /// zlib (RFC 1950) stream codec that writes its result to the output stream: data is pushed
    /// with Push, Finish finishes and End ends (written from its uses;
    /// the deflate work is handed to System.IO.Compression).
    /// </summary>
    internal class ZlibCodec
    {
        private readonly Stream output;
        private readonly bool compress;
        private DeflateStream deflate;
        private MemoryStream input;
        private long adler = 1;
        private readonly Adler32 checksum = new Adler32();
        private bool finished;
        private bool started;

        internal ZlibCodec(Stream output, ZlibDirection mode, ZlibLevel level)
        {
            this.output = output;
            this.compress = mode == ZlibDirection.Compress;
            if (compress)
            {
                deflate = new DeflateStream(output, CompressionMode.Compress, true);
            }
            else
            {
                input = new MemoryStream();
            }
        }

        /// <summary>Pushes data; returns the count of input bytes left unused (always 0 here).</summary>
        internal int Push(byte[] buffer, int offset, int count)
        {
            if (compress)
            {
                Start();
                adler = checksum.ComputeChecksum(adler, buffer, offset, count);
                deflate.Write(buffer, offset, count);
            }
            else
            {
                input.Write(buffer, offset, count);
            }
            return 0;
        }

        /// <summary>Finishes: writes the compressed tail and checksum, or inflates the data.</summary>
        internal void Finish()
        {
            if (finished) return;
            finished = true;
            if (compress)
            {
                bool empty = !started;
                Start();
                deflate.Dispose();
                // Given no data, the deflate stream writes no block: an empty final block stands in.
                if (empty)
                {
                    output.WriteByte(0x03);
                    output.WriteByte(0x00);
                }
                output.WriteByte((byte)(adler >> 24));
                output.WriteByte((byte)(adler >> 16));
                output.WriteByte((byte)(adler >> 8));
                output.WriteByte((byte)adler);
            }
            else if (input.Length > 2)
            {
                input.Position = 2;
                try
                {
                    using (DeflateStream inflate = new DeflateStream(input, CompressionMode.Decompress, true))
                    {
                        byte[] buffer = new byte[4096];
                        int read;
                        while ((read = inflate.Read(buffer, 0, buffer.Length)) > 0) output.Write(buffer, 0, read);
                    }
                }
                catch (InvalidDataException)
                {
                    // A damaged stream keeps what was inflated before the damage.
                }
            }
        }

        /// <summary>Writes the zlib header with the first output, so a caller that writes each
        /// output piece from position 0 of its buffer keeps it.</summary>
        private void Start()
        {
            if (started) return;
            started = true;
            output.WriteByte(0x78);
            output.WriteByte(0x9C);
        }

        /// <summary>Ends the codec.</summary>
        internal void End()
        {
            Finish();
        }
    }
}
