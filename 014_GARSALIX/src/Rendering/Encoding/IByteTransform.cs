/*
 * Maps one byte array to another.
 */
namespace Rendering.Encoding
{
    internal interface IByteTransform
    {
        byte[] Transform(byte[] data);
    }
}
