/*
 * Reads little-endian 16- and 32-bit integers from the inherited valuesDisposed stream, one value
 * per call. It uses an 8-byte scratch buffer, of which only the first two or four bytes are
 * filled. Each reader loops until it holds the full count of bytes, so short reads are joined. A
 * read that returns zero or less raises EndOfStreamException.
 */
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class CommandSite : Partition 
    {
          private byte[] _array;

        internal CommandSite( System.IO.Stream stream ) : base( stream )
		{
			_array = new byte[ 8 ];
		}

        internal override short FreePciture()
		{
             // Example: bytes 0x34 0x12 give 0x34 + 0x12*256 = 0x1234. Bytes 0xFF 0xFF give 65535,
             // which the short cast in an unchecked context turns into -1.
             for (int read = 0, n; read < 2; read += n)
             {
                 n = valuesDisposed.Read(_array, read, 2 - read);
                 if (n <= 0)
                 {
                     throw new EndOfStreamException();
                 }
             }
			return ( short )( (_array[ 0 ]) + (_array[ 1 ])*256)   ; 
		}

        internal override ushort UncheckAssembly()
        {
            for (int read = 0, n; read < 2; read += n)
            {
                n = valuesDisposed.Read(_array, read, 2 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            return (ushort)( (_array[ 0 ]) + (_array[ 1 ])*256); 
        }

        internal override int HideAssistant()
		{
             for (int read = 0, n; read < 4; read += n)
             {
                 n = valuesDisposed.Read(_array, read, 4 - read);
                 if (n <= 0)
                 {
                     throw new EndOfStreamException();
                 }
             }
			// The last byte is multiplied by 256 cubed, so a top byte of 0x80 or more overflows
			// int. Unless overflow checking is on, this wraps to the two's-complement value, and
			// the uint cast in the unsigned reader gives the unsigned one.
			return	(_array[ 0 ]) + (_array[ 1 ])*256
				+ (_array[ 2 ])*256*256 + (_array[ 3 ])*256*256*256;
		}

        internal override uint ConnectAssistant()
        {
            for (int read = 0, n; read < 4; read += n)
            {
                n = valuesDisposed.Read(_array, read, 4 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            return (uint)( (_array[ 0 ]) + (_array[ 1 ])*256
                + (_array[ 2 ])*256*256 + (_array[ 3 ])*256*256*256);
        }
    }
}
