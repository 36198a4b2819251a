/*
 * Presents a byte array as a fixed-capacity, seekable PDFStream whose Length is always the array
 * length, not the number of bytes written. Reads and writes stop at the end of the array, and any
 * excess write is dropped rather than growing it. Only SetLength reallocates. Buffer, ToArray and
 * Clone expose or share the same array.
 */
#region Using Directives

using System;
using System.ComponentModel;

#endregion

namespace GARSALIX.Components.PDF4NET.Core {
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class PDFMemoryStream : PDFStream {
		#region Class Members

		/// <summary>
		/// Backing array whose size is the stream length; the byte[] constructor, Buffer, ToArray
		/// and clones may all refer to it.
		/// </summary>
		private byte[] data;
		/// <summary>
		/// Next read or write index, held at no more than data.Length by Position, Seek and
		/// SetLength.
		/// </summary>
		private long position;

		#endregion

		#region Constructors

		/// <summary>
		/// Starts as size zero bytes, so Length equals size before anything is written.
		/// </summary>
		public PDFMemoryStream(int size) {
			data = new byte[size];
			position = 0;
		}

		/// <summary>
		/// Wraps the given array without copying, so writes change the caller's array.
		/// </summary>
		public PDFMemoryStream(byte[] data) {
			this.data = data;
			position = 0;
		}

		#endregion

		#region Buffer Access

		[EditorBrowsable(EditorBrowsableState.Never)]
		public byte[] Buffer => data;

		#endregion

		#region Public Properties

		public override long Length => data.Length;

		public override long Position {
			get => position;
			// A value past the end is clamped: 150 on a 100-byte buffer becomes 100.
			set => position = value <= data.Length ? value : data.Length;
		}

		public override bool CanRead => true;

		public override bool CanWrite => true;

		public override bool CanSeek => true;

		#endregion

		#region Public Methods

		public override int Read(byte[] buffer, int offset, int count) {
			if (data.Length == 0 || position == data.Length) {
				return 0;
			}

			// Copies at most the remaining bytes: at position 95 of 100 with count 10, only 5 are
			// read.
			var length = (int) Math.Min(data.Length - position, count);
			System.Buffer.BlockCopy(data, (int) position, buffer, offset, length);
			position += length;
			return length;
		}

		public override int ReadByte() => position == data.Length ? -1 : data[position++];

		public override void Write(byte[] buffer, int offset, int count) {
			// Bytes past the end are dropped without error: at position 98 of 100 with count 5,
			// only 2 are written.
			var length = (int) Math.Min(data.Length - position, count);
			if (length <= 0) {
				return;
			}

			System.Buffer.BlockCopy(buffer, offset, data, (int) position, length);
			position += length;
		}

		public override void WriteByte(byte value) {
			// A write at the end is silently ignored.
			if (position < data.Length) {
				data[position++] = value;
			}
		}

		/// <summary>
		///     Sets the length of this stream to the given value.
		/// </summary>
		/// <param name="value">The new stream length.</param>
		public override void SetLength(long value) {
			if (value != data.Length) {
				// A new array is allocated and the common prefix copied; shrinking truncates and
				// growing pads with zeros. A position past the new end is moved to the new end.
				var buffer = new byte[value];
				int length = Math.Min(data.Length, buffer.Length);
				System.Buffer.BlockCopy(data, 0, buffer, 0, length);
				data = buffer;
				if (position > data.Length) {
					position = data.Length;
				}
			}
		}

		public override void Flush() {}

		public override long Seek(long offset, System.IO.SeekOrigin origin) {
			switch (origin) {
				case System.IO.SeekOrigin.Begin:
					position = offset;
					break;
				case System.IO.SeekOrigin.Current:
					position += offset;
					break;
				case System.IO.SeekOrigin.End:
					// For End, the offset is relative to the end: with length 100 and offset -10,
					// position becomes 90.
					position = data.Length + offset;
					break;
			}

			// Clamping keeps the result within 0 to Length: Seek(-5, Begin) yields 0.
			if (position < 0) {
				position = 0;
			}

			if (position > data.Length) {
				position = data.Length;
			}

			return position;
		}

		/// <summary>
		/// Returns the next byte without advancing, or -1 at the end.
		/// </summary>
		public override int Peek() => position == data.Length ? -1 : data[position];

		public override void WriteTo(System.IO.Stream stream) => stream.Write(data, 0, data.Length);

		public override GARSALIX.Components.PDF4NET.Core.PDFStream Clone() {
			// The clone shares this array, so writes through either are visible in both; only the
			// position is separate.
			return new PDFMemoryStream(data) {position = 0};
		}

		/// <summary>
		/// Returns the backing array itself, at full capacity, not only the bytes written.
		/// </summary>
		public override byte[] ToArray() => data;

		#endregion
	}
}
