using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>One entry of the LZW decoding table: previous code, first and last byte, length.</summary>
    internal class LzwTableEntry
    {
        internal int Previous;
        internal byte FirstByte;
        internal byte LastByte;
        internal ushort Length;
    }

    /// <summary>Writes codes most significant bit first, as LZWDecode reads them.</summary>
    internal class LzwBitWriter
    {
        private readonly Stream output;
        private int buffer;
        private int count;

        internal LzwBitWriter(Stream output) { this.output = output; }

        internal void Write(int code, int bits)
        {
            buffer = (buffer << bits) | code;
            count += bits;
            while (count >= 8)
            {
                count -= 8;
                output.WriteByte((byte)(buffer >> count));
            }
            buffer &= (1 << count) - 1;
        }

        internal void Flush()
        {
            if (count > 0) output.WriteByte((byte)(buffer << (8 - count)));
            buffer = count = 0;
        }
    }

    /// <summary>
    /// LZW encoder with the PDF/TIFF conventions: 9 to 12 bit codes, clear code 256, end of data
    /// 257, code width growing one code early (written from LzwFilter.Encode's calls).
    /// </summary>
    internal class LzwEncoder
    {
        private const int Clear = 256, EndOfData = 257, MaxCode = 4095;
        private readonly LzwBitWriter writer;
        private Dictionary<long, int> table;
        private int next, width, prefix;

        internal LzwEncoder(LzwBitWriter writer, string name) { this.writer = writer; }

        /// <summary>Starts with an empty table.</summary>
        internal void Reset()
        {
            table = new Dictionary<long, int>();
            next = 258;
            width = 9;
            prefix = -1;
        }

        /// <summary>Writes the clear code that opens the data.</summary>
        internal void WriteClearCode() { writer.Write(Clear, width); }

        /// <summary>Encodes the bytes.</summary>
        internal void Encode(byte[] data, int offset, int count)
        {
            for (int i = offset; i < offset + count; i++)
            {
                int b = data[i];
                if (prefix < 0) { prefix = b; continue; }
                long key = ((long)prefix << 8) | (uint)b;
                int code;
                if (table.TryGetValue(key, out code)) { prefix = code; continue; }
                writer.Write(prefix, width);
                if (next <= MaxCode - 1)
                {
                    table[key] = next++;
                    if (next + 1 >= (1 << width) && width < 12) width++;
                }
                else
                {
                    writer.Write(Clear, width);
                    Reset();
                }
                prefix = b;
            }
        }

        /// <summary>Writes the last code and end of data; true when done.</summary>
        internal bool Finish()
        {
            if (prefix >= 0) writer.Write(prefix, width);
            writer.Write(EndOfData, width);
            writer.Flush();
            return true;
        }
    }
}
