using System.IO;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Reads bits from a stream, continuing with a second stream when the first one is exhausted.
	/// </summary>
	internal class BuilderToken: GARSALIX.Components.PDF4NET.Core.BitStreamReader
	{
		// Stream to continue with when the current one is exhausted.
		private Stream _streamSaver = null;
		// Number of bits left in the bit buffer.
		private int _backlog = 0;
		/// <summary>
		/// This holds the last byte read; its low _backlog bits have not been used yet.
		/// </summary>
		private int _bitBuffer = 0;

		internal BuilderToken(): base(){}
		public BuilderToken(Stream inputStream): base(inputStream){}

		/// <summary>
		/// The first stream given becomes current. Any later call only replaces the stream to
		/// continue with.
		/// </summary>
		internal override void DeployMenu(Stream stream)
		{
			if (base.stream == null)
			{
				base.stream = stream;
				_streamSaver = null;
				return;
			}

			_streamSaver = stream;
		}

		public override int ReadBits(int bitCount)
		{
			int val;

			// If user buffer has enough bits, then return them.
			if (bitCount <= _backlog)
			{
				_backlog -= bitCount;
				// Bits come from the high end of what remains in the buffered byte, so values are
				// read most significant bit first.
				val = (int)((uint)(_bitBuffer >> _backlog)) & ((1 << bitCount) - 1);
			}
			else
			{
				// This counts only the current stream and the buffered bits. If a continuation
				// exists, the read goes ahead even when too few bits are here. Otherwise the
				// result is -1.
				long available = (stream.Length - stream.Position) * 8L + _backlog;
				if ((bitCount > available) && (_streamSaver == null))
					val = -1;
				else
				{
					// Create value using remaining stream bits.
					val = _bitBuffer & ((1 << _backlog) - 1);
					bitCount -= _backlog;
					_backlog = 0; // User buffer is empty.


					// Read bytes until we have enough bytes for value.
					for (; bitCount > 8; bitCount -= 8)
					{
						int newVal = stream.ReadByte();
						if (newVal == -1)
						{
							// When the current stream ends, the continuation becomes current and
							// is cleared, so it is used once.
							stream = _streamSaver;
							_streamSaver = null;
							newVal = stream.ReadByte();
						}
						val = (val << 8) | (byte)newVal;
					}

					// Read byte, that contains unput bits.
					if (bitCount > 0)
					{
						_bitBuffer = stream.ReadByte();
						if (_bitBuffer == -1)
						{
							stream = _streamSaver;
							_streamSaver = null;
							_bitBuffer = stream.ReadByte();
						}
						
						// Calculate user buffer length.
						_backlog = 8 - bitCount;
						// For 12 bits with 3 buffered: one whole byte gives 8, and 1 bit comes
						// from the next byte, which leaves 7 buffered.
						val = (val << bitCount) | (_bitBuffer >> _backlog);
					}
				}
			}

			return val;
		}

	}
}
