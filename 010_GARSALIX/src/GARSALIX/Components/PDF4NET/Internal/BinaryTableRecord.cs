/*
 * A plain data holder with no behaviour of its own: public fields of fixed-width unsigned integers
 * and one byte array, all left at their default values by the empty constructor, so whatever reads
 * or writes a record sets each field directly.
 */
namespace GARSALIX.Components.PDF4NET.Internal
{
	internal class BinaryTableRecord
	{
		public BinaryTableRecord()
		{
		}

		public ushort Word1;
		public ulong Long1;
		/// <summary>
		/// Starts out null, since the constructor allocates nothing.
		/// </summary>
		public byte[] Data;
		public ushort Word2;
		public ushort Word3;
		public ushort Word4;
		public ushort Word5;
		public ushort Word6;
		public ushort Word7;
		public ushort Word8;
		public byte Byte1;
		public byte Byte2;
		public byte Byte3;
		public ushort Word9;
		public byte Byte4;
		public ushort Word10;
		public ushort Word11;
		public byte Byte5;
		public ushort Word12;
		public ushort Word13;
		public byte Byte6;
		public byte Byte7;
		public byte Byte8;
		public byte Byte9;
		public ushort Word14;
		public ulong Long2;
		public ulong Long3;
		public ulong Long4;
		public ulong Long5;
		public ushort Word15;
		public ulong Long6;
		public ulong Long7;
		public ulong Long8;
		public ulong Long9;
		public ulong Long10;
		public ulong Long11;
	}
}
