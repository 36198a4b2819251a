/*
 * A growable byte array with a separate count of used bytes. AppendByte grows storage to at least
 * 32 bytes or double the count, Reserve never shrinks it, and Set replaces the contents with a
 * copied slice.
 */
using System;
namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal sealed class ByteBuffer
	{
		private const int InitialSize = 32;
		private byte[] bytes;
		private int size;
		internal ByteBuffer()
		{
			this.bytes = null;
			this.size = 0;
		}
		internal ByteBuffer(int size)
		{
			this.bytes = new byte[size];
			// The given size counts as already used, so these zero bytes are content and appends
			// follow them.
			this.size = size;
		}
		internal ByteBuffer(byte[] bytes)
		{
			// Wraps the given array without copying it.
			this.bytes = bytes;
			this.size = this.bytes.Length;
		}
		internal int At(int index)
		{
			return this.bytes[index] & 255;
		}
		internal void Set(int index, int value)
		{
			this.bytes[index] = (byte)value;
		}
		internal int Size()
		{
			return this.size;
		}
		internal bool IsEmpty()
		{
			return this.size == 0;
		}
		internal void AppendByte(int value)
		{
			// An empty buffer with no array gets 32 bytes from Reserve; a full 32-byte buffer
			// grows to 64.
			if (this.size == 0 || this.size >= this.bytes.Length)
			{
				int newCapacity = Math.Max(InitialSize, this.size << 1);
				this.Reserve(newCapacity);
			}
			this.bytes[this.size] = (byte)value;
			this.size++;
		}
		internal void Reserve(int capacity)
		{
			if (this.bytes == null || this.bytes.Length < capacity)
			{
				byte[] newBytes = new byte[capacity];
				if (this.bytes != null)
				{
					Array.Copy(this.bytes, 0, newBytes, 0, this.bytes.Length);
				}
				this.bytes = newBytes;
			}
		}
		internal void Set(byte[] source, int offset, int count)
		{
			this.bytes = new byte[count];
			this.size = count;
			for (int i = 0; i < count; i++)
			{
				this.bytes[i] = source[offset + i];
			}
		}
	}
}
