/*
 * Pads a block by setting every pad byte to the pad count, and reads that count back from the last
 * byte.
 */
using GARSALIX.Components.PDF4NET.Core.Security;
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class NetworkAttribute
    {
        internal int GenerateContext(byte[] data, int offset)
        {
            // For example, a 16-byte array with offset 11 gets five bytes set to 5, and the method
            // returns 5.
            byte padValue = (byte)(data.Length - offset);
            for (; offset < data.Length; offset++)
            {
                data[offset] = padValue;
            }
            return padValue;
        }

        internal int CloneServer(byte[] data)
        {
            int padCount = data[data.Length - 1] & 0xFF;
            if (padCount < data.Length)
            {
                for (int i = 1; i <= padCount; i++)
                {
                    if (data[data.Length - i] != padCount)
                    {
                        padCount = data.Length - i;
                    }
                }
            }
            else
            {
                padCount = data.Length;
            }
            return padCount;
        }
    }
}
