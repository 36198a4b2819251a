using System;
using System.IO;
using System.IO.Compression;

namespace Compression.Zlib
{
	/// <summary>
	/// The zlib (RFC 1950) stream for the FlateDecode filter, handing on to
	/// System.IO.Compression.DeflateStream: with ZlibMode.Compress the bytes written are compressed
	/// into the output (2-byte header, deflate data, Adler-32), with ZlibMode.Decompress they are
	/// inflated into it. Write gathers the bytes, Finish runs them through, Close flushes the output.
	/// </summary>
	internal class Deflater
	{
		private readonly Stream output;

		private readonly ZlibMode mode;

		private readonly ZlibCompressionLevel level;

		private readonly MemoryStream input = new MemoryStream();

		internal Deflater(Stream output, ZlibMode mode, ZlibCompressionLevel level)
		{
			this.output = output;
			this.mode = mode;
			this.level = level;
		}

		internal void Write(byte[] buffer, int offset, int count)
		{
			this.input.Write(buffer, offset, count);
		}

		internal void Finish()
		{
			byte[] data = this.input.ToArray();
			this.input.SetLength(0);
			if (this.mode == ZlibMode.Compress)
			{
				this.output.WriteByte(0x78);
				this.output.WriteByte(0x9C);
				using (DeflateStream deflate = new DeflateStream(this.output, CompressionLevel.Optimal, true))
				{
					deflate.Write(data, 0, data.Length);
				}
				uint adler = Adler32(data);
				this.output.WriteByte((byte)(adler >> 24));
				this.output.WriteByte((byte)(adler >> 16));
				this.output.WriteByte((byte)(adler >> 8));
				this.output.WriteByte((byte)adler);
			}
			else
			{
				// The 2-byte zlib header is skipped; the trailing checksum is left unread.
				int start = data.Length >= 2 && (data[0] & 0x0F) == 8 ? 2 : 0;
				using (DeflateStream inflate = new DeflateStream(new MemoryStream(data, start, data.Length - start), CompressionMode.Decompress))
				{
					inflate.CopyTo(this.output);
				}
			}
		}

		internal void Close()
		{
			this.output.Flush();
		}

		private static uint Adler32(byte[] data)
		{
			uint a = 1, b = 0;
			foreach (byte value in data)
			{
				a = (a + value) % 65521;
				b = (b + a) % 65521;
			}
			return (b << 16) | a;
		}
	}
}
