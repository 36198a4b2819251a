/*
 * Exposes one fixed-size byte array as a seekable PDF engine stream that can be read, written,
 * peeked at and cloned. Reads and writes share one position, which Seek keeps between zero and the
 * array length. Writes never grow the array; only SetLength replaces it with a resized copy.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace App.Pdf.PageMerging
{
	internal class ByteArrayStream : GARSALIX.Components.PDFEngine.Core.PDFStream
	{
		private byte[] data;

		private long position;

		public ByteArrayStream(int size)
		{
			this.data = new byte[size];
			this.position = 0L;
		}

		public ByteArrayStream(byte[] data)
		{
			this.data = data;
			this.position = 0L;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public byte[] Buffer
		{
			get
			{
				return this.data;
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
				return this.data.Length;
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
				// Values past the end are clamped, so setting 500 on a 100-byte array leaves the
				// position at 100.
				this.position = ((value > this.data.Length) ? (this.data.Length) : value);
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			if (this.data.Length != 0)
			{
				if (this.position == this.data.Length)
				{
					return 0;
				}
				// Copies at most the bytes left after the position, so asking for 50 bytes at
				// position 90 of 100 returns 10.
				int toRead = (int)Math.Min(this.data.Length - this.position, count);
				System.Buffer.BlockCopy(this.data, (int)this.position, buffer, offset, toRead);
				this.position += toRead;
				return toRead;
			}
			return 0;
		}

		public override int ReadByte()
		{
			if (this.position == this.data.Length)
			{
				return -1;
			}
			return this.data[(int)this.position++];
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			// Output past the end of the array is dropped: the count is cut to the room left, and
			// nothing is written when no room is left.
			int toWrite = (int)Math.Min(this.data.Length - this.position, count);
			if (toWrite <= 0)
			{
				return;
			}
			System.Buffer.BlockCopy(buffer, offset, this.data, (int)this.position, toWrite);
			this.position += toWrite;
		}

		public override void WriteByte(byte value)
		{
			if (this.position < this.data.Length)
			{
				this.data[(int)this.position++] = value;
			}
		}

		public override void SetLength(long value)
		{
			if (value != this.data.Length)
			{
				// Allocates a new array of the requested size and copies the common prefix into
				// it, so shrinking truncates and growing pads with zeros.
				byte[] resized = new byte[value];
				int toCopy = Math.Min(this.data.Length, resized.Length);
				System.Buffer.BlockCopy(this.data, 0, resized, 0, toCopy);
				this.data = resized;
			}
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
				this.position = this.data.Length + offset;
				break;
			}
			if (this.position < 0L)
			{
				this.position = 0L;
			}
			if (this.position > this.data.Length)
			{
				this.position = this.data.Length;
			}
			return this.position;
		}

		public override int Peek()
		{
			if (this.position == this.data.Length)
			{
				return -1;
			}
			return this.data[(int)this.position];
		}

		public override void WriteTo(Stream stream)
		{
			// Writes the whole array regardless of the current position, and the position does not
			// move.
			stream.Write(this.data, 0, this.data.Length);
		}

		public override GARSALIX.Components.PDFEngine.Core.PDFStream Clone()
		{
			// The clone wraps the same array, so writes through either stream are visible to both;
			// only the position is separate.
			return new ByteArrayStream(this.data)
			{
				position = 0L
			};
		}

		public override byte[] ToArray()
		{
			// Returns the live internal array, not a copy.
			return this.data;
		}
	}
}
