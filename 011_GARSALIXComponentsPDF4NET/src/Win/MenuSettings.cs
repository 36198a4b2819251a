/*
 * A base reader over a stream. ReadByte and Read go straight to the stream, while the multi-byte
 * reads return -1 or 0 unless a subclass overrides them.
 */
using System;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class MenuSettings
	{
		protected Stream _baseStream;

		internal MenuSettings(Stream s)
		{
			_baseStream = s;
		}

		internal Stream BaseStream
		{
			get{return _baseStream;}
		}
		
		internal virtual int ReadByte()
		{
			return _baseStream.ReadByte();
		}

		/// <summary>
		/// Uses a single Read call, so it may return fewer than count bytes before the stream ends.
		/// The array is trimmed to what arrived, and null is returned when nothing was read,
		/// including when count is 0.
		/// </summary>
		internal byte[] Read(int count)
		{

			byte[] buffer = new byte[count];
			int readedBytes = _baseStream.Read(buffer, 0, buffer.Length);
			if (readedBytes <= 0)
			{
				return null;				
			}
			if (readedBytes != count)
			{
				byte[] tmpBuffer = new byte[readedBytes];
				Buffer.BlockCopy(buffer, 0, tmpBuffer, 0, readedBytes);
                buffer = tmpBuffer;
			}
			return buffer;
		}

		internal virtual short ReadShort()
		{
			return -1;
		}

		internal virtual ushort ReadUnsignedShort()
		{
			return 0;
		}

		internal virtual int ReadInt()
		{
			return -1;
		}

		internal virtual uint ReadUnsignedInt()
		{
			return 0;
		}
	}
}
