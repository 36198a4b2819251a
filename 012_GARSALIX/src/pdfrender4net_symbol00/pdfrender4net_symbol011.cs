/*
 * Reads big-endian unsigned integers of one to four bytes, a signed 16-bit value, and 2.14 and
 * 16.16 fixed-point numbers from a BinaryReader, and packs a four-character ASCII tag into a uint.
 * The signed and fixed-point readers build on the 16- and 32-bit readers.
 */
using System.IO;

namespace pdfrender4net_symbol00
{
	internal class pdfrender4net_symbol011
	{
		public pdfrender4net_symbol011()
		{
		}

		/// <summary>
		/// The first character goes into the top byte, so "ABCD" gives 0x41424344. A tag shorter
		/// than four characters throws, and characters past the fourth are ignored.
		/// </summary>
		public static uint pdfrender4net_symbol00(string tag)
		{
			byte[] array = System.Text.Encoding.ASCII.GetBytes(tag);
			return (uint)((int)array[0] << 24 | (int)array[1] << 16 | (int)array[2] << 8 | (int)array[3]);
		}

		public static byte pdfrender4net_symbol00(BinaryReader b)
		{
			return b.ReadByte();
		}

		/// <summary>
		/// The top two bits are a signed integer part and the low 14 bits a fraction of 16384, so
		/// 0x7000 gives 1.75 and 0xC000 gives -1.0.
		/// </summary>
		public static double cds(BinaryReader b)
		{
			ushort raw = cdu(b);
			ushort integerPart = (ushort)(raw >> 14);
			bool isNegative = (integerPart & 2) == 2;
			if (isNegative)
			{
				// Sign-extends the two-bit field: 2 becomes 0xFFFE (-2) and 3 becomes 0xFFFF (-1).
				integerPart |= 65534;
			}
			short signedInteger = (short)integerPart;
			return (double)signedInteger + (double)(raw & 16383) / 16384.0;
		}

		public static uint cdt(BinaryReader b)
		{
			byte[] array = b.ReadBytes(4);
			return ((uint)array[0] << 24) + ((uint)array[1] << 16) + ((uint)array[2] << 8) + (uint)array[3];
		}

		public static uint pdfrender4net_symbol01(BinaryReader b)
		{
			byte[] array = b.ReadBytes(3);
			return ((uint)array[0] << 16) + ((uint)array[1] << 8) + (uint)array[2];
		}

		/// <summary>
		/// Signed 16.16 fixed-point read, so 0x00018000 gives 1.5 and
		/// 0xFFFF8000 gives -0.5.
		/// </summary>
		public static double cdw(BinaryReader b)
		{
			return (double)unchecked((int)cdt(b)) / 65536.0;
		}

		public static ushort cdu(BinaryReader b)
		{
			byte[] array = b.ReadBytes(2);
			return (ushort)((int)array[0] << 8 | (int)array[1]);
		}

		public static short cdv(BinaryReader b)
		{
			// Reinterprets the bits, so 0xFFFF gives -1.
			return (short)cdu(b);
		}
	}
}
