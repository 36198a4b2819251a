/*
 * Overrides the number reads of MenuSettings to build little-endian values in an 8-byte scratch
 * buffer. All four methods share this buffer, and at most four of its bytes are used.
 */
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Little-endian reads: bytes 34 12 give 0x1234. A stream that ends before a value is complete
	/// throws rather than leave bytes from the previous call in the buffer.
	/// </summary>
	internal class MethodOptions: MenuSettings
	{
		private byte[] _buffer;
		internal MethodOptions(Stream s): base(s)
		{
			this._buffer = new byte[8];
		}

		internal override short ReadShort()
		{
			// Stream.Read may return fewer bytes than asked for, so the loop keeps reading until
			// both bytes arrive.
			for (int read = 0, n; read < 2; read += n)
			{
				n = _baseStream.Read(_buffer, read, 2 - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
			}

			// The sum is cast to short, so FE FF gives 65534, which becomes -2.
			return (short) (_buffer[0] + _buffer[1]*256);
		}

		internal override ushort ReadUnsignedShort()
		{
			for (int read = 0, n; read < 2; read += n)
			{
				n = _baseStream.Read(_buffer, read, 2 - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
			}

			return (ushort) (_buffer[0] + _buffer[1]*256);
		}

		internal override int ReadInt()
		{
			for (int read = 0, n; read < 4; read += n)
			{
				n = _baseStream.Read(_buffer, read, 4 - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
			}

			// In the default unchecked context, a top byte of 128 or more wraps the sum negative,
			// so FF FF FF FF gives -1.
			return _buffer[0] + _buffer[1]*256 + _buffer[2]*256*256+ _buffer[3]*256*256*256;
		}

		internal override uint ReadUnsignedInt()
		{
			for (int read = 0, n; read < 4; read += n)
			{
				n = _baseStream.Read(_buffer, read, 4 - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
			}

			// The uint literals keep the arithmetic unsigned, so FF FF FF FF gives 4294967295.
			return  _buffer[0] + _buffer[1]*256u + _buffer[2]*256u*256u+ _buffer[3]*256u*256u*256u;
		}
	}
}
