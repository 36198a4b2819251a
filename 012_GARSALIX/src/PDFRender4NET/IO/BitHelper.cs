/*
 * Reads bit fields from a BinaryReader most significant bit first, with the caller keeping the
 * current byte and its count of unread low bits between calls. It also writes 16- and 32-bit
 * integers to a stream, high byte first.
 */
using System.IO;
namespace PDFRender4NET.IO
{
	internal class BitHelper
	{
		/// <summary>
		/// Indexed by a bit count from 0 to 8 in both branches of ReadBits.
		/// </summary>
		private static byte[] BitMasks = new byte[]
		{
			0,
			1,
			3,
			7,
			15,
			31,
			63,
			127,
			255
		};
		public static bool ReadBits(int count, BinaryReader reader, ref byte currentByte, ref int bitsLeft, out int value)
		{
			bool result = true;
			value = 0;
			if (count <= bitsLeft)
			{
				// The field fits in the unread bits of currentByte, so it is taken from the top of
				// them and bitsLeft shrinks. When bitsLeft reaches 0 the next byte is preloaded,
				// and the end of the stream is reported by returning false.
				int shift = bitsLeft - count;
				value = (int)(currentByte >> shift & BitHelper.BitMasks[count]);
				bitsLeft -= count;
				if (bitsLeft == 0)
				{
					int next = reader.BaseStream.ReadByte();
					if (next >= 0)
					{
						currentByte = (byte)next;
						bitsLeft = 8;
					}
					else
					{
						result = false;
					}
				}
			}
			else
			{
				// The field spans bytes. The unread bits of currentByte become the high part of
				// value, whole bytes follow, and a final partial byte gives its top bits. In this
				// branch reader.ReadByte throws at the end of the stream instead of returning
				// false.
				int maskIndex = bitsLeft;
				int shift = 0;
				int taken = bitsLeft;
				int leftShift = count - taken;
				while (true)
				{
					int bits = currentByte >> shift & BitHelper.BitMasks[maskIndex];
					bits <<= leftShift;
					value += bits;
					count -= taken;
					if (count == 0)
					{
						break;
					}
					currentByte = reader.ReadByte();
					bitsLeft = 8;
					if (count >= 8)
					{
						taken = 8;
						maskIndex = 8;
						leftShift = count - taken;
					}
					else
					{
						taken = count;
						maskIndex = taken;
						shift = 8 - taken;
						leftShift = 0;
						bitsLeft -= taken;
					}
				}
				// The field ended exactly on a byte boundary, so the next byte is preloaded and
				// currentByte again holds unread bits.
				if (bitsLeft == 8)
				{
					currentByte = reader.ReadByte();
				}
			}
			return result;
		}
		/// <summary>
		/// Big-endian: 0x01020304 is written as 01 02 03 04.
		/// </summary>
		internal static void WriteInt32(Stream stream, int value)
		{
			stream.WriteByte((byte)(value >> 24 & 255));
			stream.WriteByte((byte)(value >> 16 & 255));
			stream.WriteByte((byte)(value >> 8 & 255));
			stream.WriteByte((byte)(value & 255));
		}
		internal static void WriteInt16(Stream stream, short value)
		{
			stream.WriteByte((byte)(value >> 8 & 255));
			stream.WriteByte((byte)(value & 255));
		}
	}
}
