/*
 * Holds decoded data as one or more byte strips of rowCount * stride bytes and exposes them as a
 * seekable PDF engine stream. Reads, peeks and writes turn the shared position into a strip index
 * and offset by dividing by the strip size, and cross strip boundaries as needed. Length is kept
 * apart from strip capacity: writes are bounded by capacity and do not change Length, while Seek,
 * Position and reads stop at Length. ToArray and CopyStripsTo flatten the strips into one array.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace Compression.Filters
{
	internal class DecodedStreamResult : GARSALIX.Components.PDFEngine.Core.PDFStream
	{
		/// <summary>
		/// Bytes per strip. The index arithmetic assumes every strip except the last is exactly
		/// this long.
		/// </summary>
		private int stripSize;

		private int stride;

		private byte[][] strips;

		private long length;

		private long position;

		/// <summary>
		/// Allocates a single zeroed strip: 10 rows with a 16-byte stride give one 160-byte strip
		/// and Length 160.
		/// </summary>
		internal DecodedStreamResult(int rowCount, int stride)
		{
			this.stripSize = rowCount * stride;
			this.stride = stride;
			this.strips = new byte[1][];
			for (int i = 0; i < 1; i++)
			{
				this.strips[i] = new byte[this.stripSize];
			}
			this.position = 0L;
			this.length = this.stripSize;
		}

		/// <summary>
		/// Wraps data as the single strip. Null or empty data gives Length 0. Data shorter than
		/// rowCount * stride is copied into a zero-padded strip of full size. Longer data is kept
		/// as is, but only its first rowCount * stride bytes count toward Length.
		/// </summary>
		internal DecodedStreamResult(int rowCount, int stride, byte[] data)
		{
			this.stripSize = rowCount * stride;
			this.stride = stride;
			this.strips = new byte[1][];
			this.strips[0] = data;
			this.position = 0L;
			this.length = this.stripSize;
			if (data == null || data.Length == 0)
			{
				this.length = 0L;
			}
			else if (data.Length < this.length)
			{
				this.strips[0] = new byte[this.length];
				Buffer.BlockCopy(data, 0, this.strips[0], 0, data.Length);
			}
		}

		/// <summary>
		/// Shares the source's strip arrays, so writes through one stream are seen by the other;
		/// only the position starts fresh at 0.
		/// </summary>
		internal DecodedStreamResult(DecodedStreamResult source)
		{
			this.stripSize = source.stripSize;
			this.stride = source.stride;
			this.strips = source.strips;
			this.position = 0L;
			this.length = source.Length;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public byte[][] Strips
		{
			get
			{
				return this.strips;
			}
		}

		public override bool CanRead
		{
			get
			{
				return true;
			}
		}

		public override bool CanWrite
		{
			get
			{
				return true;
			}
		}

		public override bool CanSeek
		{
			get
			{
				return true;
			}
		}

		public override long Length
		{
			get
			{
				return this.length;
			}
		}

		/// <summary>
		/// Replaces the strips and sets Length to the sum of their sizes. The index arithmetic
		/// expects every strip except the last to be rowCount * stride bytes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetStrips(int rowCount, int stride, byte[][] strips)
		{
			this.stripSize = rowCount * stride;
			this.stride = stride;
			this.strips = strips;
			this.position = 0L;
			this.length = 0L;
			foreach (byte[] strip in strips)
			{
				this.length += strip.Length;
			}
		}

		public override long Position
		{
			get
			{
				return this.position;
			}
			set
			{
				// Ignored while Length is 0; otherwise values past the end are clamped to Length.
				if (this.length > 0L)
				{
					this.position = ((value > this.length) ? this.length : value);
				}
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			if (this.length != 0L)
			{
				if (this.position == this.length)
				{
					return 0;
				}
				// With 100-byte strips, position 250 is strip 2, offset 50. Reading 120 bytes
				// copies 50 from strip 2 and then 70 from the start of strip 3.
				int stripIndex = (int)(this.position / this.stripSize);
				int stripOffset = (int)(this.position - (stripIndex * this.stripSize));
				int toRead = (int)Math.Min(this.length - this.position, count);
				if (toRead <= this.stripSize - stripOffset)
				{
					Array.Copy(this.strips[stripIndex], stripOffset, buffer, offset, toRead);
				}
				else
				{
					Array.Copy(this.strips[stripIndex], stripOffset, buffer, offset, this.stripSize - stripOffset);
					offset += this.stripSize - stripOffset;
					stripIndex++;
					int remaining = toRead - (this.stripSize - stripOffset);
					while (remaining > 0)
					{
						int chunk = Math.Min(remaining, this.stripSize);
						Array.Copy(this.strips[stripIndex], 0, buffer, offset, chunk);
						offset += chunk;
						stripIndex++;
						remaining -= chunk;
					}
				}
				this.position += toRead;
				return toRead;
			}
			return 0;
		}

		public override int ReadByte()
		{
			if (this.position == this.length)
			{
				return -1;
			}
			int stripIndex = (int)(this.position / this.stripSize);
			int stripOffset = (int)(this.position - (stripIndex * this.stripSize));
			this.position += 1L;
			return this.strips[stripIndex][stripOffset];
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			// Bounded by total strip capacity, not Length, and Length is left unchanged. Data
			// written past Length stays invisible to reads until SetLength raises it.
			if (this.position + count > (this.strips.Length * this.stripSize))
			{
				count = (int)((this.strips.Length * this.stripSize) - this.position);
			}
			if (count <= 0)
			{
				return;
			}
			int stripIndex = (int)(this.position / this.stripSize);
			int stripOffset = (int)(this.position - (stripIndex * this.stripSize));
			if (count <= this.stripSize - stripOffset)
			{
				Array.Copy(buffer, offset, this.strips[stripIndex], stripOffset, count);
			}
			else
			{
				Array.Copy(buffer, offset, this.strips[stripIndex], stripOffset, this.stripSize - stripOffset);
				offset += this.stripSize - stripOffset;
				stripIndex++;
				int remaining = count - (this.stripSize - stripOffset);
				while (remaining > 0)
				{
					int chunk = Math.Min(remaining, this.stripSize);
					Array.Copy(buffer, offset, this.strips[stripIndex], 0, chunk);
					offset += chunk;
					stripIndex++;
					remaining -= chunk;
				}
			}
			this.position += count;
		}

		public override void WriteByte(byte value)
		{
			if (this.position < (this.strips.Length * this.stripSize))
			{
				int stripIndex = (int)(this.position / this.stripSize);
				int stripOffset = (int)(this.position - (stripIndex * this.stripSize));
				this.strips[stripIndex][stripOffset] = value;
			}
			this.position += 1L;
		}

		/// <summary>
		/// Changes only the reported length; no strip is allocated or resized.
		/// </summary>
		public override void SetLength(long value)
		{
			this.length = value;
		}

		public override void Flush()
		{
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			switch (origin)
			{
			case SeekOrigin.Begin:
				this.position = offset;
				break;
			case SeekOrigin.Current:
				this.position += offset;
				break;
			case SeekOrigin.End:
				this.position = this.length + offset;
				break;
			}
			if (this.position < 0L)
			{
				this.position = 0L;
			}
			if (this.position > this.length)
			{
				this.position = this.length;
			}
			return this.position;
		}

		public override int Peek()
		{
			if (this.position == this.length)
			{
				return -1;
			}
			int stripIndex = (int)(this.position / this.stripSize);
			int stripOffset = (int)(this.position - (stripIndex * this.stripSize));
			return this.strips[stripIndex][stripOffset];
		}

		public override void WriteTo(Stream stream)
		{
			// Writes every strip in full, regardless of Length and the current position.
			foreach (byte[] strip in this.strips)
			{
				stream.Write(strip, 0, strip.Length);
			}
		}

		public override GARSALIX.Components.PDFEngine.Core.PDFStream Clone()
		{
			return new DecodedStreamResult(this);
		}

		internal void ReadFrom(Stream source)
		{
			// Copies the source to its end in 64 KiB chunks through Write, starting at the current
			// position. Bytes beyond strip capacity are dropped.
			byte[] chunk = new byte[65536];
			int read = source.Read(chunk, 0, chunk.Length);
			while (read > 0)
			{
				this.Write(chunk, 0, read);
				read = source.Read(chunk, 0, chunk.Length);
			}
		}

		public override byte[] ToArray()
		{
			// Concatenates exactly Length bytes, taking whole strips and a partial last one.
			byte[] result = new byte[this.length];
			int targetOffset = 0;
			int stripIndex = 0;
			long remaining = this.length;
			while (remaining > 0L)
			{
				int chunk = (int)Math.Min(remaining, this.stripSize);
				Array.Copy(this.strips[stripIndex], 0, result, targetOffset, chunk);
				targetOffset += chunk;
				remaining -= chunk;
				stripIndex++;
			}
			return result;
		}

		internal void CopyStripsTo(byte[] target)
		{
			int targetOffset = 0;
			int stripIndex = 0;
			// Copies at most target.Length bytes, so a smaller target gets only the leading part.
			long remaining = Math.Min(this.length, target.Length);
			while (remaining > 0L)
			{
				int chunk = (int)Math.Min(remaining, this.stripSize);
				Array.Copy(this.strips[stripIndex], 0, target, targetOffset, chunk);
				targetOffset += chunk;
				remaining -= chunk;
				stripIndex++;
			}
		}

		/// <summary>
		/// Copies bytes up to and including the line ending into line and returns their count; CR,
		/// LF and CR LF each end a line. For 'ab', CR, LF, 'cd' it returns 4 and leaves the
		/// position at 'c'. The caller's buffer must hold the whole line.
		/// </summary>
		internal int ReadLine(byte[] line)
		{
			int count = 0;
			for (int c = this.ReadByte(); c != -1; c = this.ReadByte())
			{
				line[count++] = (byte)c;
				if (c == 13)
				{
					c = this.Peek();
					if (c == 10)
					{
						c = this.ReadByte();
						line[count++] = (byte)c;
					}
					// Treats a lone CR as a line end by turning it into LF for the check below.
					c = 10;
				}
				if (c == 10)
				{
					break;
				}
			}
			return count;
		}
	}
}
