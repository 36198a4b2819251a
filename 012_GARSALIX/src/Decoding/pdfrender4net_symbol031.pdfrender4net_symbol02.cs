using System;

namespace Decoding
{
	/// <summary>
	/// Sliding output window used while decoding compressed data.
	/// </summary>
	internal class OutputWindow
	{
		/// <summary>
		/// The window size must stay a power of two so that "&amp; WINDOW_MASK" wraps indices.
		/// 32768 gives mask 32767.
		/// </summary>
		private static int WINDOW_SIZE = 32768;
		private static int WINDOW_MASK = WINDOW_SIZE - 1;

		private byte[] _window = new byte[WINDOW_SIZE];
		private int _writeCursor;
		private int _count;

		/// <summary>
		/// Writes literal to the window.
		/// </summary>
		/// <param name="by">The byte to write.</param>
		public void Write(int by)
		{
			// _count is the number of bytes written and not yet copied out. A write when it
			// already equals the window size throws.
			if( _count++ == WINDOW_SIZE )
			{
				throw new InvalidOperationException("Window full"); 
			}
			_window[_writeCursor++] = (byte)by;
			_writeCursor &= WINDOW_MASK;
		}

		/// <summary>
		/// Writes match data to the window.
		/// </summary>
		/// <param name="start">The cursor to start copying.</param>
		/// <param name="matchLength">The length to copy.</param>
		/// <param name="matchOffset">The offset length of the match.</param>
        private void SlowRepeat(int start, int matchLength, int matchOffset)
		{
			// Both indices wrap after every byte, so the source and destination may each cross the
			// window end.
			while( matchLength-- > 0 )
			{
				_window[_writeCursor++] = _window[start++];
				_writeCursor &= WINDOW_MASK;
				start &= WINDOW_MASK;
			}
		}

		/// <summary>
		/// Copies from the data to the window.
		/// </summary>
		/// <param name="matchLength">The length to copy.</param>
		/// <param name="matchOffset">The offset length of the match.</param>
		public void Repeat(int matchLength, int matchOffset)
		{
			// The match length is added to _count before the check.
			if ( (_count += matchLength) > WINDOW_SIZE )
			{
				throw new InvalidOperationException("Window full"); 
			}
			// The source starts matchOffset bytes behind the cursor, wrapped. For example, cursor
			// 10 with offset 20 gives start 32758.
			int start = ((_writeCursor - matchOffset) & WINDOW_MASK);
			int border = WINDOW_SIZE - matchLength;
			// The block copy is used only when neither the source nor the destination run past the
			// window end.
			if ( start <= border && _writeCursor < border )
			{
				// When the length exceeds the offset, the bytes being copied include ones written
				// earlier in this same match. The byte loop then repeats the last matchOffset
				// bytes: offset 1 with length 5 writes the same byte five times.
				if( matchLength <= matchOffset )
				{
					Array.Copy(_window,start,_window,_writeCursor,matchLength);
					_writeCursor += matchLength;
				}
				else
				{
					// Regions overlap, do it the old fashioned way
					while (matchLength-- > 0) 
					{
						_window[_writeCursor++] = _window[start++];
					}
				}
			}
			else
			{
				// Region isn't contiguous, must do it the old fashioned way
				SlowRepeat(start, matchLength, matchOffset);
			}
		}

		/// <summary>
		/// Copies from the input buffer to the window.
		/// </summary>
		/// <param name="input">The input buffer.</param>
		/// <param name="n">The amount to read.</param>
		/// <returns>The amount read.</returns>
        public int CopyStored(pdfrender4net_symbol041.pdfrender4net_symbol031 input, int n)
		{
			// n is capped by the free space and by the amount the input reports as available.
			n = Math.Min( Math.Min(n, WINDOW_SIZE - _count), input.pdfrender4net_symbol01());
			int bytesRead;
			int spaceToWrapAround = WINDOW_SIZE - _writeCursor;
			// A read that would cross the window end is split in two. The part at index 0 is read
			// only if the first part came back complete.
			if ( n > spaceToWrapAround )
			{
				bytesRead = input.pdfrender4net_symbol00(_window, _writeCursor, spaceToWrapAround);
				if ( bytesRead == spaceToWrapAround )
				{
					// Bytes till wrap around were successfully read, now try the rest
					bytesRead += input.pdfrender4net_symbol00(_window, 0, n - spaceToWrapAround);
				}
			} 
			else
			{
				bytesRead = input.pdfrender4net_symbol00(_window, _writeCursor, n);
			}
			// The cursor and count advance by the bytes actually read, not by n.
			_writeCursor = (_writeCursor + bytesRead) & WINDOW_MASK;
			_count = _count + bytesRead;

			return bytesRead;
		}

		/// <summary>
		/// Fills the empty window with a preset dictionary.
		/// </summary>
		public void CopyDict(byte[] dictionary, int b, int length)
		{
			// Allowed only on an empty window. _count is left unchanged, so preset bytes can be
			// reached by Repeat but are not returned by CopyOutput.
			if (_count > 0)
			{
				throw new InvalidOperationException();
			}

			// Only the last WINDOW_SIZE bytes are kept. With length 40000 and b 0, copying starts
			// at 7232, and a full 32768 bytes wraps the cursor to 0.
			if (length > WINDOW_SIZE)
			{
				// The Window is longer than us
				b += length - WINDOW_SIZE;
				length = WINDOW_SIZE;
			}

			// Fill the buffer
			Array.Copy(dictionary, b, _window, 0, length);

			// Set the writeCursor
			_writeCursor = length & WINDOW_MASK;
		}

		/// <summary>
		/// Returns the free space in the window.
		/// </summary>
		public int GetFreeSpace()
		{
			return WINDOW_SIZE - _count;
		}

		/// <summary>
		/// Returns the number of bytes available in the window.
		/// </summary>
		public int GetAvailable()
		{
			return _count;
		}

		/// <summary>
		/// Copies bytes from the window to the output buffer.
		/// </summary>
		public int CopyOutput(byte[] output, int b, int length)
		{
			// Copies the oldest unread bytes. start ends as the index just past the chunk, and the
			// chunk begins at cursor minus _count.
			int start = _writeCursor;

			if (length > _count)
			{
				length = _count;
			} 
			else 
			{
				start = (_writeCursor - _count + length) & WINDOW_MASK;
			}
		
			int toRead = length;
			// A positive toClear means the chunk wraps. For example, cursor 100, _count 300 and
			// length 300 give start 100: 200 bytes come from 32568 and then 100 from 0.
			int toClear = length - start;

			if (toClear > 0) 
			{
				Array.Copy(_window, WINDOW_SIZE-toClear, output, b, toClear);
				b += toClear;
				length = start;
			}
			Array.Copy(_window, start-length, output, b, length);
		
			// Only the count drops; the window bytes stay in place for later Repeat calls.
			_count -= toRead;
			if (_count < 0) 
			{
				throw new InvalidOperationException();
			}

			return toRead;
		}

		/// <summary>
		/// Resets the window.
		/// </summary>
		public void Reset()
		{
			_count = _writeCursor = 0;
		}
	}
}
