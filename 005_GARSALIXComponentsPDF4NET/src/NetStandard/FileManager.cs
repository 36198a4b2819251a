/*
 * Reads bit fields from a stream as its base reader does, but a second stream can be queued so
 * that a read running past the end of the first carries on in the second. ResolvePartition sets
 * the first stream or queues the next one, and ReadBits switches streams when ReadByte returns -1.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class FileManager : BitStreamReader
	{
		private Stream nextStream;

		/// <summary>
		/// These are separate from the base class's private fields of the same names, and only the
		/// ReadBits override here reads and updates them.
		/// </summary>
		private int bitsInBuffer;

		private int buffer;

		internal FileManager()
		{
		}

		public FileManager(Stream stream)
			: base(stream)
		{
		}

		internal override void ResolvePartition(Stream stream)
		{
			if (base.stream == null)
			{
				base.stream = stream;
				nextStream = null;
			}
			else
			{
				// A stream given while one is already current is queued, replacing any stream
				// queued before it.
				nextStream = stream;
			}
		}

		public override int ReadBits(int bitCount)
		{
			int result;
			if (bitCount <= bitsInBuffer)
			{
				bitsInBuffer -= bitCount;
				result = (buffer >> bitsInBuffer & (1 << bitCount) - 1);
			}
			else
			{
				long bitsAvailable = (base.stream.Length - base.stream.Position) * 8 + bitsInBuffer;
				// Returns -1 without consuming any bits when the current stream cannot supply them
				// and no stream is queued.
				if (bitCount > bitsAvailable && nextStream == null)
				{
					result = -1;
				}
				else
				{
					result = (buffer & (1 << bitsInBuffer) - 1);
					bitCount -= bitsInBuffer;
					bitsInBuffer = 0;
					while (bitCount > 8)
					{
						int nextByte = base.stream.ReadByte();
						if (nextByte == -1)
						{
							// The current stream is at its end, so reading continues with the
							// queued stream.
							base.stream = nextStream;
							nextStream = null;
							nextByte = base.stream.ReadByte();
						}
						result = (result << 8 | (byte)nextByte);
						bitCount -= 8;
					}
					if (bitCount > 0)
					{
						buffer = base.stream.ReadByte();
						if (buffer == -1)
						{
							base.stream = nextStream;
							nextStream = null;
							buffer = base.stream.ReadByte();
						}
						bitsInBuffer = 8 - bitCount;
						result = (result << bitCount | (buffer >> bitsInBuffer));
					}
				}
			}
			return result;
		}
	}
}
