namespace Compression.Zlib
{
    /// <summary>
    /// Compress is zero, so the default.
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
