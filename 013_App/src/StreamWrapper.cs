/*
 * Forwards length, position, capability flags, seeking, reading, writing, flushing and SetLength
 * straight to an inner stream. The only additions are a null check and a rewind to position 0 at
 * construction.
 */
using System;
using System.IO;

internal class StreamWrapper : Stream
{
	private Stream inner;

	public override long Length => inner.Length;

	public override long Position
	{
		get
		{
			return inner.Position;
		}
		set
		{
			inner.Position = value;
		}
	}

	public override bool CanRead => inner.CanRead;

	public override bool CanSeek => inner.CanSeek;

	public override bool CanWrite => inner.CanWrite;

	public StreamWrapper(Stream stream)
	{
		if (stream == null)
		{
			throw new ArgumentNullException("stream");
		}
		inner = stream;
		// Reading always starts at the beginning, whatever position the caller left; the inner
		// stream must support seeking.
		inner.Position = 0L;
	}

	public override void Flush()
	{
		inner.Flush();
	}

	public override void SetLength(long value)
	{
		inner.SetLength(value);
	}

	public override long Seek(long offset, SeekOrigin loc)
	{
		return inner.Seek(offset, loc);
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		return inner.Read(buffer, offset, count);
	}

	public override int ReadByte()
	{
		return inner.ReadByte();
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		inner.Write(buffer, offset, count);
	}

	public override void WriteByte(byte value)
	{
		inner.WriteByte(value);
	}

	protected override void Dispose(bool disposing)
	{
		// Disposal clears the reference without disposing the inner stream.
		base.Dispose(disposing);
		inner = null;
	}
}
