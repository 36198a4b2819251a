/*
 * Reads big-endian integers from the wrapped stream into a reusable 8-byte buffer, overriding the
 * DiskSerializer stubs; each call takes 2 or 4 bytes, high byte first.
 */
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Stream reader for big-endian integers
    /// </summary>
    internal class XmlFileDesigner : DiskSerializer
    {
        /// <summary>
        /// Buffer that used for internal inderect calls.
        /// </summary>
        byte[] buffer;

        internal XmlFileDesigner(Stream stream) : base(stream)
        {
            this.buffer = new byte[ 8 ];
        }

        internal override short FindProject()
        {
            this.managerMap.Read(this.buffer, 0, 2 );
            // Bytes 0x12 0x34 give 0x1234 = 4660, the same value Connection builds from 0x34 0x12.
            return (short) (this.buffer[ 1 ] + this.buffer[ 0 ] * 256);
        }

        internal override ushort ToggleFunction()
        {
            this.managerMap.Read(this.buffer, 0, 2 );
            return (ushort) (this.buffer[ 1 ] + this.buffer[ 0 ] * 256);
        }

        internal override int SaveConfig()
        {
            this.managerMap.Read(this.buffer, 0, 4 );

            // The first byte read weighs most: 0x00 0x00 0x01 0x00 gives 256; a first byte of 0x80
            // or more gives a negative int in an unchecked context.
            return this.buffer[ 3 ] + this.buffer[ 2 ] * 256 + this.buffer[ 1 ] * 256 * 256 + this.buffer[ 0 ] * 256 * 256 * 256;
        }

        internal override uint AddBuilder()
        {
            int result = this.managerMap.Read( this.buffer, 0, 4 );

            // Unsigned factors keep all 32 bits, so 0xFF 0xFF 0xFF 0xFE reads as 4294967294.
            return (uint) (this.buffer[ 3 ] + this.buffer[ 2 ] * 256U 
                + this.buffer[ 1 ] * 256U * 256U + this.buffer[ 0 ] * 256U * 256U * 256U);
        }
    }
}
