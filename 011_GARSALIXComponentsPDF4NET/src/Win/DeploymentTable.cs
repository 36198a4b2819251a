using System;
using System.IO;

using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Read-only buffer of up to 64 KB over a base stream; Position is bufferStart + bufferPosition
	/// and bufferLength counts valid bytes.
	/// </summary>
	class DeploymentTable : PDFStream
	{
		#region [.members.]
		#region [.variables.]		
		// file read-only byte buffer and associated parameters
		private Stream baseStream;
		private byte[] readBuffer;
		private int bufferLength;
		private int bufferPosition;
		private long bufferStart;
		#endregion		
		#region [.constructors.]

		/// <summary>
		/// Initializes a new instance of the buffered stream over 
		/// the specified stream.
		/// </summary>
		/// <param name="stream">The input stream</param>
		internal DeploymentTable(Stream stream) : base()
		{
			baseStream = stream;
			bufferPosition = 0;
			// The buffer is filled at construction, so the base stream's position moves to the end
			// of the first block.
			bufferStart = stream.Position;
			readBuffer = new byte[65536];
			bufferLength = stream.Read(readBuffer, 0, readBuffer.Length);
		}

		#endregion
		#region [.properties.]
		/// <summary>
		/// Gets the length in bytes of the stream.
		/// </summary>
		override public long Length
		{
			get
			{
				return baseStream.Length;
			}
		}
		
		/// <summary>
		/// Wraps the base Position property with logic to temporarily reposition 
		/// the file's internal position.
		/// </summary>
		override public long Position
		{
			get
			{
				return bufferStart + bufferPosition;
			}
			set
			{
				if (value != Position)
				{
					// 1) special case if we're trying to seek to the current start
					if (value == bufferStart)
					{
						// Stays inside the current buffer without touching the base stream.
						bufferPosition = 0;
						return;
					}
					
					// 2) seek to a arbitrary position before the current read-only buffer
					if (value < bufferStart)
					{
						baseStream.Position = value;
						bufferStart = baseStream.Position;
						bufferPosition = 0;
						bufferLength = baseStream.Read(readBuffer, 0, readBuffer.Length);
						return ;
					}
					
					// now working with position after the buffer start
					// check if it is in the read-only buffer
					if (value - bufferStart < bufferLength)
					{
						// The cast is safe because the distance is below bufferLength, which never
						// exceeds 65536.
						bufferPosition = (int) (value - bufferStart);
						return ;
					}
					
					// position is outside of our buffer, re-read buffer
					
					baseStream.Position = value;
					bufferStart = baseStream.Position;
					bufferPosition = 0;
					bufferLength = baseStream.Read(readBuffer, 0, readBuffer.Length);
				}
			}
		}
		
		/// <summary>
		/// Determines whether the current stream supports reading.
		/// </summary>
		public override bool CanRead
		{
			get
			{
				return baseStream.CanRead;
			}
		}
		
		/// <summary>
		/// Determines whether the current stream supports writing.
		/// </summary>
		public override bool CanWrite
		{
			get
			{
				return baseStream.CanWrite;
			}
		}
		
		/// <summary>
		/// Determines whether the current stream supports seeking.
		/// </summary>
		public override bool CanSeek
		{
			get
			{
				return baseStream.CanSeek;
			}
		}

		#endregion
		#region [.Unchanged base class.]
		
		/// <summary>
		/// Reads a sequence of bytes from the current file into the provided buffer.
		/// </summary>
		/// <param name="buffer">The byte array to which bytes are read.</param>
		/// <param name="offset">The offset of the existing buffer where bytes should first be written.</param>
		/// <param name="count">The number of bytes to be read from the file.</param>
		/// <returns>The number of bytes read from the file.</returns>
		public override int Read(byte [] buffer, int offset, int count)
		{
			// Takes as much as possible from the buffer first; the rest comes directly from the
			// base stream.
			int bytesRead = count < bufferLength - bufferPosition?count:bufferLength - bufferPosition;
			Array.Copy(readBuffer, bufferPosition, buffer, offset, bytesRead);
			
			bufferPosition += bytesRead;
			count -= bytesRead;
			offset += bytesRead;
			
			// now we have to copy from the buffer and read from the base stream
			bool refill = false;
			
			if (count > 0)
			{
				// we're not finished, read from the base stream
				// note that this call will position the base stream
				// as well such that subsequent reads will work
				// but note that it may move beyond the buffer end,
				// which is ok because we reposition it in the else case
				bytesRead += baseStream.Read(buffer, offset, count);
				refill = true;
			}
			else if (bufferPosition == bufferLength)
			{
				// The base stream may sit elsewhere after Peek or seeks, so it is moved to the
				// buffer end before refilling.
				baseStream.Position = bufferStart + bufferLength;
				refill = true;
			}
			
			// if we read past our buffer, we must re-read
			if (refill)
			{
				// The buffer is refilled from wherever the base stream now stands, so Position
				// stays consistent with it.
				bufferStart = baseStream.Position;
				bufferPosition = 0;
				bufferLength = baseStream.Read(readBuffer, 0, readBuffer.Length);
			}
			return bytesRead;
		}
		
		public override int ReadByte()
		{
			// test for reading past current buffer and reposition/re-read if necessary
			if (bufferPosition == bufferLength)
			{
				bufferStart += bufferLength;
				baseStream.Position = bufferStart;
				bufferPosition = 0;
				bufferLength = baseStream.Read(readBuffer, 0, readBuffer.Length);
			}
			// Returns -1 at end of stream, after one attempt to refill.
			return bufferPosition < bufferLength?readBuffer[bufferPosition++]:-1;
		}
		
		/// <summary>
		/// Writes the specified byte array to the underlying stream.
		/// </summary>
		/// <param name="buffer">A byte array to write to the stream.</param>
		/// <param name="offset">A byte offset with respect to the start of the buffer array.</param>
		/// <param name="count">A Int32 that contains the number of bytes to write to the current stream.</param>
		public override void Write(byte [] buffer, int offset, int count)
		{
			baseStream.Write(buffer, offset, count);
		}
		
		/// <summary>
		/// Writes the specified byte to the underlying stream.
		/// </summary>
		/// <param name="value">A byte to write to the stream.</param>
		public override void WriteByte(byte value)
		{
			baseStream.WriteByte(value);
		}
		
		/// <summary>
		/// Sets the length of the underlying stream.
		/// </summary>
		public override void SetLength(long value)
		{
			baseStream.SetLength(value);
		}
		
		/// <summary>
		/// Flushes the underlying stream.
		/// </summary>
		public override void Flush()
		{
			baseStream.Flush();
		}
		
		/// <summary>
		/// Computes the new stream position.
		/// </summary>
		public override long Seek(long offset, SeekOrigin origin)
		{
			switch (origin)
			{
				case SeekOrigin.Begin: 
					Position = offset;
                    break;
				case SeekOrigin.Current: 
					Position = Position + offset;
                    break;
				case SeekOrigin.End: 
					// Moves relative to the end by offset, so a negative offset means before the
					// end.
					Position = baseStream.Length + offset;
					break;
			}
			return Position;
		}
		#endregion
		#region [.additional methods.]
		
		/// <summary>
		///  Reads the specified byte array starting at the current position
		///  Fills the specified buffer with all available data until reach end of stream
		///  or byte 10 included
		/// </summary>
		/// <param name="line">A byte array to read from the stream.</param>
		/// <returns>Actual number of bytes read from stream</returns>
		internal int FreeActivity(byte[] line)
		{
			int count = 0;
			int current = 0;
			
			while (count < line.Length && current != - 1)
			{
				current = ReadByte();
				// Read with -1 at end of stream
				line[count] = (byte) current;
				count++;
				if (current == (int) ('\r'))
				{
					current = Peek();
					if (current == (int) ('\n') && count < line.Length)
					{
						current = ReadByte();
						// Only taken when a free slot remains after the '\r'.
						line[count] = (byte) current;
						count++;
					}
					else
					{
						current = (int) ('\n');
					}
				}
				if (current == (int) ('\n'))
				{
					break;
				}
			}
			return count;
		}
		
		/// <summary>
		/// Returns the next available byte without actually reading it from the stream,
		/// or -1 if there no bytes available.
		/// </summary>
		/// <returns>Next available byte without actually reading it from the stream,
		/// or -1 if there no bytes available</returns>
		public override int Peek()
		{
			int result = - 1;
			if (bufferPosition < bufferLength)
			{
				result = readBuffer[bufferPosition];
			}
			else
			{
				// Past the buffer, the base stream is read and put back so the byte is not
				// consumed.
				long position = baseStream.Position;
				result = baseStream.ReadByte();
				if (result != - 1)
				{
					baseStream.Position = position;
				}
			}
			return result;
		}
		#endregion
		#endregion
	}
}
