/*
 * A byte reader with index, length, remaining and capacity queries, Seek, and reads of a byte, a
 * short or a run of bytes into a buffer.
 */
namespace Streams
{
    internal interface IByteSource
    {
        int GetIndex();

        short ReadShort();

        int GetLength();

        int GetRemaining();

        int GetCapacity();

        void Seek(int position);

        byte ReadByte();

        void ReadBytes(byte[] buffer, int offset, int count);
    }
}
