/*
 * Presents a window of another stream as a stream of its own. Position 0 is wherever the inner
 * stream stood at construction, and Length is the given length. Reads are clamped to the window
 * and advance _position, and setting Position seeks the inner stream to the matching absolute
 * offset. The window assumes nothing else moves the inner stream between calls.
 */
using System.IO;


namespace GARSALIX.Components.PDF4NET.Win
{
	internal class NodeAttribute : Stream
	{		
		private Stream _s;
		private long _position;
		private long _length;
		private long _shift;

		internal NodeAttribute(Stream s, long length)
		{
			_s = s;
			this._length = length;
			this._position = 0;
			this._shift = s.Position;
		}

		public override long Length
		{
			get
			{
				return _length;
			}
		}
		
		public override long Position
		{
			get
			{
				return this._position;
			}
			set
			{
				// An equal value skips the seek; any other accepted value needs an inner stream
				// that can seek.
				if (value != this.Position)
				{
					// A position past the length is ignored, and the current position stays.
					if (value <= _length)
					{
						this._position = value;
						long resultPosition = _s.Seek(_shift + _position, SeekOrigin.Begin);
					}
				}
			}
		}
		
		public override bool CanRead
		{
			get
			{
				return _s.CanRead;
			}
		}

		public override bool CanWrite
		{
			get
			{
				return _s.CanWrite;
			}
		}

		public override bool CanSeek
		{
			get
			{
				return _s.CanSeek;
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			// Shrinks count to the bytes left in the window; for example, 10 requested with 4 left
			// reads 4, and at the end it reads 0.
			if (_position+count > _length)
			{
				count = (int)(_length-_position);
			}
			int result = _s.Read(buffer, offset, count);
			_position += result;
			return result;
		}

		public override int ReadByte()
		{
			if (_position<_length)
			{
				this._position++;
				return _s.ReadByte();
			}
			else
				return -1;
				
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			_s.Write(buffer, offset, count);
		}

		public override void WriteByte(byte value)
		{
			_s.WriteByte(value);
		}

		/// <summary>
		/// Changes only the window length, not the inner stream.
		/// </summary>
		public override void SetLength(long value)
		{
			this._length = value;
		}

		public override void Flush()
		{
			_s.Flush();
		}
		
		/// <summary>
		/// Every origin goes through the Position setter, so a target past the end leaves the
		/// position unchanged and the return value shows where it stayed. For example, with length
		/// 10, Seek(-2, End) gives 8.
		/// </summary>
		public override long Seek(long offset, SeekOrigin origin)
		{
			switch(origin)
			{
				case SeekOrigin.Begin:
					Position = offset;
					break;
				case SeekOrigin.Current:
					Position += offset;
					break;
				case SeekOrigin.End:
					Position = _length + offset;
					break;
			}
			return Position;
		}
	}
}
