/*
 * Abstract base whose WriteTo copies everything from the current Position onward into another
 * stream, chunk by chunk, then restores Position so this object's read point is unchanged.
 */
using System.IO;


namespace GARSALIX.Applications.PDFXplorer
{

internal abstract class DiskTree : SymbolInfo
{
    internal DiskTree(PartitionSettings wrapperSet) : base(wrapperSet)
    {
    }
    
    public override void WriteTo(Stream stream)
    {
        byte[] buffer = new byte[FileStream.ProcessOutline(66169)];
        int read = buffer.Length;
        long position = Position;
        // A read that fills the buffer may have more behind it; the first short read ends the
        // loop.
        while (read == buffer.Length)
        {
            read = Read(buffer, FileStream.ProcessOutline(66173), buffer.Length);
            stream.Write(buffer, FileStream.ProcessOutline(66177), read);
        }
        Position = position;
    }
}


}
