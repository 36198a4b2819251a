/*
 * Keeps an in-memory stream in a list of fixed 1024-byte blocks and tracks length and position
 * apart from the allocated capacity, which is the block count times 1024. Reads and writes find a
 * block and offset from the position, then copy across block boundaries. Writes append zeroed
 * blocks when they run past capacity, and length only grows when a write ends past it. SetLength
 * and ResizeTo change the length, and ReadLine, Peek, WriteTo, ToArray and CopyContentsTo read the
 * first Length bytes in block order. Clone shares the block list with its source.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDFEngine.Core;

namespace Pens
{
	internal class BlockStream : PDFStream
	{
		/// <summary>
		/// Starts with one empty block, so capacity is 1024 while Length is 0.
		/// </summary>
		internal BlockStream()
		{
			this.blocks = new List<byte[]>();
			this.blocks.Add(new byte[BlockSize]);
			this.position = 0L;
			this.length = 0L;
		}

		internal BlockStream(Stream source) : this()
		{
			if (source == null)
			{
				throw new ArgumentNullException("stream");
			}
			// The source is written in full, then the position is rewound so reads start at byte
			// 0.
			this.AppendFrom(source);
			this.position = 0L;
		}

		internal List<byte[]> Blocks
		{
			get
			{
				return this.blocks;
			}
		}

		public override long Length
		{
			get
			{
				return this.length;
			}
		}

		public override long Position
		{
			get
			{
				return this.position;
			}
			// Ignored while the stream is empty; values above Length are clamped to Length.
			set
			{
				if (this.length > 0L)
				{
					this.position = ((value > this.length) ? this.length : value);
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

		/// <summary>
		/// Returns 0 when the stream is empty or already at the end. Example: with length 2000,
		/// position 1000 and count 100, it copies 24 bytes from the end of block 0 and 76 from
		/// block 1, then leaves the position at 1100.
		/// </summary>
		public override int Read(byte[] buffer, int offset, int count)
		{
			if (this.length != 0L)
			{
				if (this.position != this.length)
				{
					int blockIndex = (int)(this.position / BlockSize);
					int blockOffset = (int)(this.position - blockIndex * 1024L);
					int bytesToRead = (int)Math.Min(this.length - this.position, count);
					if (bytesToRead <= BlockSize - blockOffset)
					{
						Array.Copy(this.blocks[blockIndex], blockOffset, buffer, offset, bytesToRead);
					}
					else
					{
						Array.Copy(this.blocks[blockIndex], blockOffset, buffer, offset, BlockSize - blockOffset);
						offset += BlockSize - blockOffset;
						blockIndex++;
						int remaining = bytesToRead - (BlockSize - blockOffset);
						while (remaining > 0)
						{
							int chunk = Math.Min(remaining, BlockSize);
							Array.Copy(this.blocks[blockIndex], 0, buffer, offset, chunk);
							offset += chunk;
							blockIndex++;
							remaining -= chunk;
						}
					}
					this.position += bytesToRead;
					return bytesToRead;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns -1 at the end; otherwise returns the byte at the position and advances by one.
		/// </summary>
		public override int ReadByte()
		{
			if (this.position == this.length)
			{
				return -1;
			}
			int blockIndex = (int)(this.position / BlockSize);
			int blockOffset = (int)(this.position - blockIndex * 1024L);
			this.position += 1L;
			return this.blocks[blockIndex][blockOffset];
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			if (count <= 0)
			{
				return;
			}
			// Blocks are added only when the write runs past capacity. With one block, position
			// 1000 and count 100, the overflow is 76, so one block is added.
			if (this.position + count > this.blocks.Count * 1024L)
			{
				long val = this.position + count - this.blocks.Count * 1024L;
				if (val > count)
				{
					val = count;
				}
				long blocksToAdd = (val + BlockSize - 1L) / BlockSize;
				for (int i = 0; i < (int)blocksToAdd; i++)
				{
					this.blocks.Add(new byte[BlockSize]);
				}
			}
			int blockIndex = (int)(this.position / BlockSize);
			int blockOffset = (int)(this.position - blockIndex * 1024L);
			if (count <= BlockSize - blockOffset)
			{
				Array.Copy(buffer, offset, this.blocks[blockIndex], blockOffset, count);
			}
			else
			{
				Array.Copy(buffer, offset, this.blocks[blockIndex], blockOffset, BlockSize - blockOffset);
				offset += BlockSize - blockOffset;
				blockIndex++;
				int remaining = count - (BlockSize - blockOffset);
				while (remaining > 0)
				{
					int chunk = Math.Min(remaining, BlockSize);
					Array.Copy(buffer, offset, this.blocks[blockIndex], 0, chunk);
					offset += chunk;
					blockIndex++;
					remaining -= chunk;
				}
			}
			this.position += count;
			// Length grows only when the write ends past it; overwriting earlier bytes leaves it
			// unchanged.
			if (this.position > this.length)
			{
				this.length = this.position;
			}
		}

		public override void WriteByte(byte value)
		{
			// At exactly full capacity the byte starts a new block at index 0 instead of indexing
			// past the list.
			if (this.position == this.blocks.Count * 1024L)
			{
				byte[] block = new byte[BlockSize];
				block[0] = value;
				this.blocks.Add(block);
			}
			else
			{
				int blockIndex = (int)(this.position / BlockSize);
				int blockOffset = (int)(this.position - blockIndex * 1024L);
				this.blocks[blockIndex][blockOffset] = value;
			}
			this.position += 1L;
			if (this.position > this.length)
			{
				this.length = this.position;
			}
		}

		/// <summary>
		/// Keeps ceil(value / 1024) blocks, so 2500 needs 3. Growing adds zeroed blocks, shrinking
		/// drops trailing blocks, and the position is pulled back to the new length.
		/// </summary>
		public override void SetLength(long value)
		{
			long blockCount = (value + BlockSize - 1L) / BlockSize;
			if (blockCount >= this.blocks.Count)
			{
				blockCount -= this.blocks.Count;
				for (int i = 0; i < (int)blockCount; i++)
				{
					this.blocks.Add(new byte[BlockSize]);
				}
			}
			else
			{
				for (int j = this.blocks.Count - 1; j >= (int)blockCount; j--)
				{
					this.blocks.RemoveAt(j);
				}
			}
			this.length = value;
			if (this.position > this.length)
			{
				this.position = this.length;
			}
		}

		/// <summary>
		/// With reallocate false only the length and position change, and the block list is kept as
		/// it is.
		/// </summary>
		public void ResizeTo(long newLength, bool reallocate)
		{
			if (reallocate)
			{
				this.SetLength(newLength);
				return;
			}
			this.length = newLength;
			if (this.position > this.length)
			{
				this.position = this.length;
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
				// End adds the offset to Length, so offset -10 on a 100-byte stream lands at
				// 90. Every result is clamped to the range 0..Length.
				this.position = this.length + offset;
				break;
			}
			if (this.position < 0L)
			{
				this.position = 0L;
			}
			if (this.position > this.length)
			{
				this.position = this.length;
			}
			return this.position;
		}

		/// <summary>
		/// Same lookup as ReadByte but without advancing. ReadLine uses it to check for LF after
		/// CR.
		/// </summary>
		public override int Peek()
		{
			if (this.position == this.length)
			{
				return -1;
			}
			int blockIndex = (int)(this.position / BlockSize);
			int blockOffset = (int)(this.position - blockIndex * 1024L);
			return this.blocks[blockIndex][blockOffset];
		}

		/// <summary>
		/// Writes the first Length bytes in block order no matter where the position is, and leaves
		/// the position unchanged. A 2500-byte stream goes out as 1024, 1024 and 452 bytes.
		/// </summary>
		public override void WriteTo(Stream stream)
		{
			int blockIndex = 0;
			for (long remaining = this.length; remaining > 0L; remaining -= Math.Min(remaining, BlockSize))
			{
				int count = (int)Math.Min(remaining, BlockSize);
				stream.Write(this.blocks[blockIndex], 0, count);
				blockIndex++;
			}
		}

		/// <summary>
		/// The clone gets the same block list object, so bytes written through either stream appear
		/// in both. Length and position are tracked separately, and the clone starts at 0.
		/// </summary>
		public override PDFStream Clone()
		{
			return new BlockStream
			{
				blocks = this.blocks,
				length = this.length,
				position = 0L
			};
		}

		/// <summary>
		/// Copies in 64 KiB chunks until source.Read returns 0. Each chunk is written at the
		/// current position, which is not necessarily the end.
		/// </summary>
		internal void AppendFrom(Stream source)
		{
			byte[] buffer = new byte[65536];
			int bytesRead = source.Read(buffer, 0, buffer.Length);
			while (bytesRead > 0)
			{
				this.Write(buffer, 0, bytesRead);
				bytesRead = source.Read(buffer, 0, buffer.Length);
			}
		}

		public override byte[] ToArray()
		{
			byte[] result = new byte[this.length];
			int offset = 0;
			int blockIndex = 0;
			for (long remaining = this.length; remaining > 0L; remaining -= Math.Min(remaining, BlockSize))
			{
				int chunk = (int)Math.Min(remaining, BlockSize);
				Array.Copy(this.blocks[blockIndex], 0, result, offset, chunk);
				offset += chunk;
				blockIndex++;
			}
			return result;
		}

		/// <summary>
		/// Copies the smaller of Length and destination.Length, starting at byte 0.
		/// </summary>
		internal void CopyContentsTo(byte[] destination)
		{
			int offset = 0;
			int blockIndex = 0;
			for (long remaining = Math.Min(this.length, destination.Length); remaining > 0L; remaining -= Math.Min(remaining, BlockSize))
			{
				int chunk = (int)Math.Min(remaining, BlockSize);
				Array.Copy(this.blocks[blockIndex], 0, destination, offset, chunk);
				offset += chunk;
				blockIndex++;
			}
		}

		/// <summary>
		/// Copies bytes up to and including a terminator of CR, LF or CR LF, and returns how many
		/// were stored, or 0 at the end. For ab CR LF cd it returns 4 and leaves the position at c.
		/// lineBuffer must be large enough to hold the line and its terminator.
		/// </summary>
		internal int ReadLine(byte[] lineBuffer)
		{
			int count = 0;
			for (int value = this.ReadByte(); value != -1; value = this.ReadByte())
			{
				lineBuffer[count++] = (byte)value;
				if (value == 13)
				{
					value = this.Peek();
					if (value == 10)
					{
						value = this.ReadByte();
						lineBuffer[count++] = (byte)value;
					}
					// A lone CR is turned into 10 here so the check below ends the line, with or
					// without a following LF.
					value = 10;
				}
				if (value == 10)
				{
					break;
				}
			}
			return count;
		}

		internal const int BlockSize = 1024;

		private List<byte[]> blocks;

		private long length;

		private long position;
	}
}
