using System.IO;

namespace App.Pdf.PageMerging
{
	/// <summary>
	/// Big-endian reads of the binary font tables (TrueType, CIDToGIDMap). The buffer argument is
	/// scratch space of at least four bytes; a read past the end gives zero bytes.
	/// </summary>
	internal static class CidGidReader
	{
		private static void Fill(Stream stream, byte[] buffer, int count)
		{
			int read = 0;
			while (read < count)
			{
				int n = stream.Read(buffer, read, count - read);
				if (n <= 0)
				{
					break;
				}
				read += n;
			}
			for (int i = read; i < count; i++)
			{
				buffer[i] = 0;
			}
		}

		internal static byte ReadUInt8(Stream stream)
		{
			int value = stream.ReadByte();
			return value < 0 ? (byte)0 : (byte)value;
		}

		internal static ushort ReadUInt16(Stream stream, byte[] buffer)
		{
			Fill(stream, buffer, 2);
			return (ushort)((buffer[0] << 8) | buffer[1]);
		}

		internal static short ReadInt16(Stream stream, byte[] buffer)
		{
			return (short)ReadUInt16(stream, buffer);
		}

		internal static uint ReadUInt32(Stream stream, byte[] buffer)
		{
			Fill(stream, buffer, 4);
			return ((uint)buffer[0] << 24) | ((uint)buffer[1] << 16) | ((uint)buffer[2] << 8) | buffer[3];
		}

		internal static int ReadInt32(Stream stream, byte[] buffer)
		{
			return (int)ReadUInt32(stream, buffer);
		}

		/// <summary>A 16.16 fixed-point number.</summary>
		internal static double ReadFixed(Stream stream, byte[] buffer)
		{
			return ReadInt32(stream, buffer) / 65536.0;
		}

		/// <summary>A 2.14 fixed-point number (composite glyph scales).</summary>
		internal static double ReadF2Dot14(Stream stream, byte[] buffer)
		{
			return ReadInt16(stream, buffer) / 16384.0;
		}
	}
}
