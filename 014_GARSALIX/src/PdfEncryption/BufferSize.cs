/*
 * Each value equals the number in its name (40, 128 and 256), and 0 has no name.
 */
namespace PdfEncryption
{
    internal enum BufferSize
    {
        Size40 = 40,
        Size128 = 128,
        Size256 = 256
    }
}
