/*
 * Exposes a .NET Stream through the codec's IJ2kStream interface, forwarding every call directly
 * to the wrapped stream.
 */
using System.IO;

internal class J2kStreamAdapter : IJ2kStream
{
    public const uint BufferSize = 1048576u;

    private const uint EndOfStream = uint.MaxValue;

    private Stream stream;

    public J2kStreamAdapter(Stream baseStream)
    {
        stream = baseStream;
    }

    public uint Read(byte[] buffer, long offset, uint count)
    {
        uint num = (uint)stream.Read(buffer, (int)offset, (int)count);
        // A read that returns zero bytes is reported as uint.MaxValue, the same value the
        // EndOfStream constant holds.
        return num == 0 ? uint.MaxValue : num;
    }

    public uint Write(byte[] buffer, long offset, uint count)
    {
        stream.Write(buffer, (int)offset, (int)count);
        return count;
    }

    public long Skip(long count)
    {
        // Returns the requested count, not the distance the stream actually moved.
        stream.Seek(count, SeekOrigin.Current);
        return count;
    }

    public bool Seek(long position)
    {
        stream.Seek(position, SeekOrigin.Begin);
        return true;
    }

    public void Release()
    {
        // Drops the reference without disposing the stream, which stays with its owner.
        stream = null;
    }

    public ulong GetLength()
    {
        return (ulong)stream.Length;
    }

    public bool CanSeek()
    {
        return true;
    }
}
