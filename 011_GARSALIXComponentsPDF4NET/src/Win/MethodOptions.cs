using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Little-endian reads: bytes 34 12 give 0x1234. The read count is not checked, so a short read
	/// leaves bytes from the previous call in the buffer.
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
			int i = _baseStream.Read(_buffer, 0, 2);

			return (short) (_buffer[0] + _buffer[1]*256);
		}

		internal override ushort ReadUnsignedShort()
		{
			int i = _baseStream.Read(_buffer, 0, 2);

			return (ushort) (_buffer[0] + _buffer[1]*256);
		}

		internal override int ReadInt()
		{
			int i = _baseStream.Read(_buffer, 0, 4);

			// Depends on unchecked int overflow, so FF FF FF FF gives -1.
			return _buffer[0] + _buffer[1]*256 + _buffer[2]*256*256+ _buffer[3]*256*256*256;
		}

		internal override uint ReadUnsignedInt()
		{
			int i = _baseStream.Read(_buffer, 0, 4);

			return  _buffer[0] + _buffer[1]*256u + _buffer[2]*256u*256u+ _buffer[3]*256u*256u*256u;
		}
	}
}
