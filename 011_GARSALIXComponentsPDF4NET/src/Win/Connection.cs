/*
 * Reads little-endian integers from the wrapped stream into a reusable 8-byte buffer, overriding
 * the DiskSerializer stubs. Each call takes 2 or 4 bytes and puts them together low byte first.
 */
using System;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// PDF file reader (access to the content stream)
    /// </summary>
    internal class Connection : DiskSerializer
    {
        /// <summary>
        /// Buffer that used for internal direct calls.
        /// </summary>
        byte[] buffer;

        internal Connection(Stream stream) : base(stream)
        {
            this.buffer = new byte[8];
        }

        internal override short FindProject()
        {
            this.managerMap.Read(this.buffer, 0, 2);
            // Bytes 0x34 0x12 give 0x1234 = 4660; the cast to short makes 0xFF 0xFF read as -1.
            return (short)(this.buffer[0] + this.buffer[1] * 256);
        }

        internal override ushort ToggleFunction()
        {
            int result = this.managerMap.Read(this.buffer, 0, 2);
            return (ushort)(this.buffer[0] + this.buffer[1] * 256);
        }

        internal override int SaveConfig()
        {
            int result = this.managerMap.Read(this.buffer, 0, 4);

            // The sum is computed as int, so in an unchecked context a last byte of 0x80 or more
            // gives a negative result.
            return this.buffer[0] + this.buffer[1] * 256 + this.buffer[2] * 256 * 256 + this.buffer[3] * 256 * 256 * 256;
        }

        internal override uint AddBuilder()
        {
            this.managerMap.Read(this.buffer, 0, 4);

            // The 256U factors keep the arithmetic unsigned, so 0xFF 0xFF 0xFF 0xFF reads as
            // 4294967295.
            return (uint)(this.buffer[0] + this.buffer[1] * 256U
                + this.buffer[2] * 256U * 256U + this.buffer[3] * 256U * 256U * 256U);
        }
    }
}
