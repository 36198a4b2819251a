/*
 * Exposes a window of a given length inside another stream, starting where that stream stood at
 * construction. Position counts from the window start. Setting it seeks the base stream to start
 * plus position, and reads rely on that alignment and are clipped at the window end. Writes and
 * Flush pass straight to the base stream without updating position. SetLength only changes the
 * window size.
 */
using System.IO;

using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
	class NodeDictionary : PDFStream
	{
		
		private Stream baseStream;
		private long position;
		private long start;
		private long length;
		
		internal NodeDictionary(Stream stream, long length) : base()
		{
			baseStream = stream;
			this.length = length;
			position = 0;
			start = stream.Position;
		}
		
		override public long Length
		{
			get
			{
				return length;
			}
		}
		
		override public long Position
		{
			get
			{
				return position;
			}
			set
			{
				if (value != Position)
				{
					// Positions past the window length are ignored and leave Position
					// unchanged.
					if (value <= length)
					{
						position = value;
						// Reads never seek, so this keeps the base stream aligned with the window
						// position.
						baseStream.Seek(start + position, SeekOrigin.Begin);
					}
				}
			}
		}
		
		public override bool CanRead
		{
			get
			{
				return baseStream.CanRead;
			}
		}
		
		public override bool CanWrite
		{
			get
			{
				return baseStream.CanWrite;
			}
		}
		
		public override bool CanSeek
		{
			get
			{
				return baseStream.CanSeek;
			}
		}
		
		public override int Read(byte [] buffer, int offset, int count)
		{
			// Clips the request to what remains: with length 100 and position 90, a count of 20
			// becomes 10.
			if (position + count > length)
			{
				count = (int) (length - position);
			}
			int bytesRead = baseStream.Read(buffer, offset, count);
			position += bytesRead;
			return bytesRead;
		}
		
		public override int ReadByte()
		{
			if (position < length)
			{
				position++;
				return baseStream.ReadByte();
			}
			return - 1;
		}
		
		public override void Write(byte [] buffer, int offset, int count)
		{
			baseStream.Write(buffer, offset, count);
		}
		
		public override void WriteByte(byte value)
		{
			baseStream.WriteByte(value);
		}
		
		public override void SetLength(long value)
		{
			length = value;
		}
		
		public override void Flush()
		{
			baseStream.Flush();
		}
		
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
					// End is measured from the window length, not from the base stream's length.
					Position = length + offset;
					break;
				
			}
			return Position;
		}
	}
}
