using System;
using System.IO;
using System.IO.Compression;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>Direction of a ZlibStream: Inflate inflates, Deflate (the default)
	/// deflates, as PathEditor passes them; TemplateResolver's encoders pass the default.</summary>
	internal enum ZlibDirection
	{
		Deflate = 0,
		Inflate = 1
	}

	/// <summary>
	/// The zlib stream (RFC 1950) that the Flate filter and the image writers push data through:
	/// bytes given to Write are inflated or deflated into the output stream. Written from
	/// TemplateResolver, ToolboxOptions and BookmarkDictionary, on the framework's DeflateStream.
	/// Inflated data reaches the output when Finish finishes the stream.
	/// </summary>
	internal class ZlibStream
	{
		private Stream output;
		private ZlibDirection direction;
		private MemoryStream compressedInput;
		private DeflateStream deflater;
		private uint adler = 1;
		private bool finished;

		internal ZlibStream(Stream keywordsID, ZlibDirection windowAvailable, GroupContext firstCategory)
		{
			this.output = keywordsID;
			this.direction = windowAvailable;
			if (windowAvailable == ZlibDirection.Inflate)
			{
				this.compressedInput = new MemoryStream();
				return;
			}
			// zlib header: deflate with a 32K window, check bits making it a multiple of 31
			keywordsID.WriteByte(0x78);
			keywordsID.WriteByte(0x9C);
			CompressionLevel level = firstCategory == GroupContext.keywordsID ? CompressionLevel.NoCompression
				: (int)firstCategory < 6 ? CompressionLevel.Fastest : CompressionLevel.Optimal;
			deflater = new DeflateStream(keywordsID, level, true);
		}

		/// <summary>Takes count bytes; returns the number of input bytes left after the end of
		/// the compressed data (always 0 here: the whole input is taken).</summary>
		internal int Write(byte[] keywordsID, int windowAvailable, int firstCategory)
		{
			if (this.direction == ZlibDirection.Inflate)
			{
				this.compressedInput.Write(keywordsID, windowAvailable, firstCategory);
				return 0;
			}
			deflater.Write(keywordsID, windowAvailable, firstCategory);
			// Adler-32 of the uncompressed data, written after the deflate data
			uint a = adler & 0xFFFF, b = adler >> 16;
			for (int i = windowAvailable; i < windowAvailable + firstCategory; i++)
			{
				a = (a + keywordsID[i]) % 65521;
				b = (b + a) % 65521;
			}
			adler = (b << 16) | a;
			return 0;
		}

		/// <summary>Finishes the stream: inflates what was given, or ends the deflate data and
		/// writes the checksum.</summary>
		internal void Finish()
		{
			if (finished)
			{
				return;
			}
			finished = true;
			if (direction == ZlibDirection.Inflate)
			{
				byte[] data = compressedInput.ToArray();
				// a zlib header (CMF 8, check bits) is skipped; gzip data (the compressed SVG documents
				// DomainStream reads) goes through its own reader; raw deflate data is taken as it is
				int start = data.Length >= 2 && (data[0] & 0x0F) == 8 && ((data[0] << 8) | data[1]) % 31 == 0 ? 2 : 0;
				bool gzip = data.Length >= 2 && data[0] == 0x1F && data[1] == 0x8B;
				using (Stream inflater = gzip ? (Stream)new GZipStream(new MemoryStream(data), CompressionMode.Decompress)
					: new DeflateStream(new MemoryStream(data, start, data.Length - start), CompressionMode.Decompress))
				{
					byte[] buffer = new byte[16384];
					try
					{
						int read;
						while ((read = inflater.Read(buffer, 0, buffer.Length)) > 0)
						{
							output.Write(buffer, 0, read);
						}
					}
					catch (InvalidDataException)
					{
						// damaged or cut data: what was inflated before the fault stays written
					}
				}
				return;
			}
			deflater.Dispose();
			output.WriteByte((byte)(adler >> 24));
			output.WriteByte((byte)(adler >> 16));
			output.WriteByte((byte)(adler >> 8));
			output.WriteByte((byte)adler);
		}

		/// <summary>Ends the stream; the output stream stays open.</summary>
		internal void Close()
		{
			Finish();
			output.Flush();
		}
	}
}
