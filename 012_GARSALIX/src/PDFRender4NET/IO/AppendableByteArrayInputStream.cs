using System;
namespace PdfRender4Net.IO
{
	/// <summary>An input stream that reads from a byte array which can be replaced or appended to.</summary>
	/// <remarks>An input stream that reads from a byte array which can be replaced or appended to.</remarks>
	internal class AppendableByteArrayInputStream
	{
		private byte[] buffer;

		/// <summary>
		/// This is an exclusive end index into buffer, not a byte count. Reads stop when position
		/// reaches it.
		/// </summary>
		private int count;

		private int position;

		/// <summary>
		/// Creates an
		/// <c>InputStream</c>
		/// based on the specified byte array.
		/// </summary>
		/// <remarks>
		/// Creates an
		/// <c>InputStream</c>
		/// based on the specified byte array.
		/// </remarks>
		/// <param name="buf">the buffer.</param>
		internal AppendableByteArrayInputStream(byte[] buf)
		{
			buffer = buf;
			count = buf.Length;
		}

		/// <summary>
		/// Creates an
		/// <c>InputStream</c>
		/// based on a subset of the specified byte
		/// array.
		/// </summary>
		/// <remarks>
		/// Creates an
		/// <c>InputStream</c>
		/// based on a subset of the specified byte
		/// array.
		/// </remarks>
		/// <param name="buf">
		/// the buffer.
		/// </param>
		/// <param name="offset">
		/// the initial position.
		/// </param>
		/// <param name="length">
		/// the length of the subset.
		/// </param>
		internal AppendableByteArrayInputStream(byte[] buf, int offset, int length)
		{
			buffer = buf;
			position = offset;
			// The end is kept as an index, so offset 4 and length 6 give count 10.
			count = offset + length;
		}

		/// <summary>
		/// Sets the specified
		/// <c>byte</c>
		/// array as the buffer of this
		/// <c>InputStream</c>
		/// .
		/// </summary>
		/// <remarks>
		/// Sets the specified
		/// <c>byte</c>
		/// array as the buffer of this
		/// <c>InputStream</c>
		/// . If the array is null, the current buffer is kept and only the readable range changes.
		/// </remarks>
		/// <param name="newBuffer">
		/// the
		/// new buffer.
		/// </param>
		/// <param name="offset">
		/// the start offset.
		/// </param>
		/// <param name="length">
		/// the length.
		/// </param>
		/// <exception cref="System.ArgumentException">if the offset or length is out of range.
		/// 	</exception>
		internal virtual void SetBuffer(byte[] newBuffer, int offset, int length)
		{
			if (newBuffer == null)
			{
				if (length < 0 || (offset < 0 ? count : offset) + length > buffer.Length)
				{
					throw new System.ArgumentException();
				}
				// A negative offset makes the bytes after the current end readable next. With
				// count 10 and length 5, the bytes at 10 to 14 are read next.
				if (offset < 0)
				{
					position = count;
					count += length;
				}
				else
				{
					count = offset + length;
					position = offset;
				}
			}
			else
			{
				if (offset < 0 || length < 0 || offset + length > newBuffer.Length)
				{
					throw new System.ArgumentException();
				}
				buffer = newBuffer;
				count = offset + length;
				position = offset;
			}
		}

		/// <summary>
		/// Appends more data to the buffer of this
		/// <c>InputStream</c>
		/// .
		/// </summary>
		/// <remarks>
		/// Appends more data to the buffer of this
		/// <c>InputStream</c>
		/// .
		/// </remarks>
		/// <param name="data">the additional buffer.</param>
		/// <param name="offset">the start offset.</param>
		/// <param name="length">the length.</param>
		/// <exception cref="System.ArgumentException">if the offset or length is out of range.
		/// 	</exception>
		internal virtual void Append(byte[] data, int offset, int length)
		{
			lock (this)
			{
				if (length < 0 || offset < 0 || length + offset > data.Length)
				{
					throw new System.ArgumentException();
				}
				// The new bytes fit after the current end, so bytes not yet read stay where they
				// are.
				if (count + length <= buffer.Length)
				{
					System.Array.Copy(data, offset, buffer, count, length);
					count += length;
				}
				else
				{
					// If the new bytes don't fit after the current end, the unread bytes move to
					// the front of the array and it is reused when they and the new data fit. For
					// example, a 16-byte buffer with position 10, count 14 and 6 new bytes ends
					// with position 0 and count 10.
					if (count - position + length <= buffer.Length)
					{
						// Array.Copy handles an overlapping source and destination within one
						// array.
						System.Array.Copy(buffer, position, buffer, 0, count - position);
					}
					else
					{
						byte[] oldBuffer = buffer;
						// The new array is sized to hold exactly the unread bytes plus the
						// appended ones.
						buffer = new byte[count - position + length];
						System.Array.Copy(oldBuffer, position, buffer, 0, count - position);
					}
					// This must run before position is reset, since it subtracts the old position.
					count -= position;
					position = 0;
					System.Array.Copy(data, offset, buffer, count, length);
					count += length;
				}
			}
		}

		/// <summary>
		/// Reads the next byte from this stream.
		/// </summary>
		/// <remarks>
		/// Reads the next byte from this stream.
		/// </remarks>
		/// <returns>
		/// the byte read, as a value from 0 to 255.
		/// </returns>
		/// <exception cref="System.IO.EndOfStreamException">if the end of the data has been reached.</exception>
		internal virtual int ReadByteOrThrow()
		{
			if (position < count)
			{
				return buffer[position++] & unchecked((int)(0xff));
			}
			throw new System.IO.EndOfStreamException();
		}

		internal virtual int Read()
		{
			if (position < count)
			{
				return buffer[position++] & unchecked((int)(0xff));
			}
			// -1 lies outside 0 to 255, so it can't be mistaken for data. Position is left
			// unchanged.
			return -1;
		}
	}
}
