/*
 * Lets LibTiff read, write, seek and size a .NET Stream; the client data argument is ignored
 * throughout.
 */
using System.IO;
using TiffStreamBase = BitMiracle.LibTiff.Classic.TiffStream;

    internal class TiffStreamAdapter : TiffStreamBase
{
    private Stream stream;

    public TiffStreamAdapter(Stream baseStream)
    {
        stream = baseStream;
    }

    public override int Read(object clientData, byte[] buffer, int offset, int count)
    {
        return stream.Read(buffer, offset, count);
    }

    public override void Write(object clientData, byte[] buffer, int offset, int count)
    {
        stream.Write(buffer, offset, count);
    }

    public override long Seek(object clientData, long offset, SeekOrigin origin)
    {
        // An offset of -1 is answered with -1, and the stream does not move.
        if (offset == -1L)
        {
            return -1L;
        }

        return stream.Seek(offset, origin);
    }

    /// <summary>
    /// This is empty, so closing the TIFF leaves the wrapped stream open for its owner.
    /// </summary>
    public override void Close(object clientData)
    {
    }

    public override long Size(object clientData)
    {
        return stream.Length;
    }
}
