/*
 * Reads big-endian signed and unsigned 16- and 32-bit integers from messageLength through an
 * 8-byte scratch buffer. Each method loops until it has the bytes it needs, because Read may
 * return fewer bytes than asked for. It throws EndOfStreamException if the stream ends before the
 * value is complete.
 */
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
	class ClientDesigner : DialogEditor
	{
		internal ClientDesigner(Stream stream) : base(stream)
		{
			this.readBuffer = new byte[8];
		}
		
		internal override short UnregisterSolution()
		{
			// The loop keeps asking only for the bytes still missing. A return of 0 or less means
			// the stream has no more data, so the value cannot be completed.
			for (int read = 0, n; read < 2; read += n)
			{
				n = messageLength.Read(readBuffer, read, 2 - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
			}
			// Big-endian: bytes 0x01 0x02 give 258.
			return (short) (readBuffer[1] + readBuffer[0] * 256);
		}
		
		internal override ushort ReduceGroup()
		{
			for (int read = 0, n; read < 2; read += n)
			{
				n = messageLength.Read(readBuffer, read, 2 - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
			}
			// Same layout as UnregisterSolution but unsigned: bytes 0xFF 0xFF give 65535, where
			// the short cast above yields -1.
			return (ushort) (readBuffer[1] + readBuffer[0] * 256);
		}
		
		internal override int FindMenu()
		{
			for (int read = 0, n; read < 4; read += n)
			{
				n = messageLength.Read(readBuffer, read, 4 - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
			}
			// The most significant byte comes first: bytes 0x00 0x00 0x01 0x00 give 256.
			return readBuffer[3] + readBuffer[2] * 256 + readBuffer[1] * 256 * 256 + readBuffer[0] * 256 * 256 * 256;
		}
		
		internal override uint GenerateStub()
		{
			for (int read = 0, n; read < 4; read += n)
			{
				n = messageLength.Read(readBuffer, read, 4 - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
			}
			// The 256U factors keep the arithmetic in uint, so bytes 0xFF 0xFF 0xFF 0xFF give
			// 4294967295.
			return (uint) (readBuffer[3] + readBuffer[2] * 256U + readBuffer[1] * 256U * 256U + readBuffer[0] * 256U * 256U * 256U);
		}

		private byte[] readBuffer;
	}
}
