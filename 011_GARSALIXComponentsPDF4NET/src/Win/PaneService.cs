/*
 * Reads big-endian 16- and 32-bit integers from the inherited valuesDisposed stream, so the first
 * byte read is the most significant. Each call makes a single Read into an 8-byte scratch buffer.
 */
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class PaneService : Partition 
    {
          private byte[] _array;

        internal PaneService( System.IO.Stream stream ) : base( stream )
		{
			_array = new byte[ 8 ];
		}

        internal override short FreePciture()
		{
             int n=  valuesDisposed.Read(_array, 0, 2);
			// Example: bytes 0x12 0x34 give 0x34 + 0x12*256 = 0x1234.
			return ( short )( (_array[ 1 ]) + (_array[ 0 ])*256)   ; 
		}

        internal override ushort UncheckAssembly()
        {
            int n = valuesDisposed.Read(_array, 0, 2);
            return (ushort)( (_array[ 1 ]) + (_array[ 0 ])*256); 
        }

        internal override int HideAssistant()
		{
             int n=  valuesDisposed.Read(_array, 0, 4);
			return	(_array[ 3 ]) + (_array[ 2 ])*256
				+ (_array[ 1 ])*256*256 + (_array[ 0 ])*256*256*256;
		}

        internal override uint ConnectAssistant()
        {
            int n = valuesDisposed.Read(_array, 0, 4);
            return (uint)( (_array[ 3 ]) + (_array[ 2 ]) * 256
                + (_array[ 1 ]) * 256 * 256 + (_array[ 0 ]) * 256 * 256 * 256);
        }
    }
}
