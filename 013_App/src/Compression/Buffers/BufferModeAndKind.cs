namespace Compression.Buffers
{
    /// <summary>
    /// Fixed is zero, so buffers are fixed size unless Growable is set.
    /// </summary>
    internal enum ZlibMode : int
    {
        Compress = 0,
        Decompress = 1        
    }
    internal enum BufferKind : int
    {
        Input = 0,
        Output = 1
    }
}
