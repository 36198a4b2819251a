/*
 * Stream over an image that tracks only a length and a position. Reads return -1, while writes,
 * SetLength and Flush do nothing, and seeking clamps the position into the range 0 to Length.
 * Subclasses supply the length through addressPosition, and until it is positive, assigning
 * Position has no effect.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	internal abstract class VectorStream : MenuLayout
	{
		protected TreeNodeAttribute keywordsToken;

		protected long addressPosition;

		protected long outputCache;

		internal TreeNodeAttribute ExitPlugin
		{
			get
			{
				return keywordsToken;
			}
		}

		public override long Length
		{
			get
			{
				return addressPosition;
			}
		}

		public override long Position
		{
			get
			{
				return outputCache;
			}
			set
			{
				if (addressPosition > 0)
				{
					// Values above Length are cut to Length; negative values are stored as given.
					outputCache = ((value > addressPosition) ? addressPosition : value);
				}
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

		internal VectorStream(TreeNodeAttribute image)
		{
			keywordsToken = image;
			outputCache = 0L;
		}

		public override int ReadByte()
		{
			return -1;
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
		}

		public override void WriteByte(byte value)
		{
		}

		public override void SetLength(long value)
		{
		}

		public override void Flush()
		{
		}

		/// <summary>
		/// Example: with Length 100, Seek(-10, End) gives 90, and Seek(50, Current) then gives 140,
		/// which is clamped to 100. An unrecognised origin leaves the position unchanged apart from
		/// the clamping.
		/// </summary>
		public override long Seek(long offset, SeekOrigin origin)
		{
			switch (origin)
			{
			case SeekOrigin.Begin:
				outputCache = offset;
				break;
			case SeekOrigin.Current:
				outputCache += offset;
				break;
			case SeekOrigin.End:
				// Measured from the end, so a negative offset moves backwards.
				outputCache = addressPosition + offset;
				break;
			}
			if (outputCache < 0)
			{
				outputCache = 0L;
			}
			if (outputCache > addressPosition)
			{
				outputCache = addressPosition;
			}
			return outputCache;
		}

		public override int Peek()
		{
			return -1;
		}
	}
}
