using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Reads integers in little-endian order. Example: bytes 01 02 give 513.
    /// </summary>
    internal class CommandSite : Partition 
    {
          private byte[] _array;

        internal CommandSite( System.IO.Stream stream ) : base( stream )
		{
			_array = new byte[ 8 ];
		}

        internal override short FreePciture()
		{
             int n=  valuesDisposed.Read(_array, 0, 2);
			return ( short )( (_array[ 0 ]) + (_array[ 1 ])*256)   ; 
		}

        internal override ushort UncheckAssembly()
        {
            int n = valuesDisposed.Read(_array, 0, 2);
            return (ushort)( (_array[ 0 ]) + (_array[ 1 ])*256); 
        }

        /// <summary>
        /// The arithmetic is unchecked, so a high byte of 0x80 or more yields the negative signed
        /// value.
        /// </summary>
        internal override int HideAssistant()
		{
             int n=  valuesDisposed.Read(_array, 0, 4);
			return	(_array[ 0 ]) + (_array[ 1 ])*256
				+ (_array[ 2 ])*256*256 + (_array[ 3 ])*256*256*256;
		}

        internal override uint ConnectAssistant()
        {
            int n = valuesDisposed.Read(_array, 0, 4);
            return (uint)( (_array[ 0 ]) + (_array[ 1 ])*256
                + (_array[ 2 ])*256*256 + (_array[ 3 ])*256*256*256);
        }
    }
}
