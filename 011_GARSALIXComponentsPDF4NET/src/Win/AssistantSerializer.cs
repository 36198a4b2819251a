/*
 * Wraps a byte array with a marker byte 0xE7 and a length header, then shifts every byte after the
 * marker by a position-dependent offset. Lengths up to 249 take one header byte; longer ones take
 * two, so 600 gives 251 then 100 before shifting.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    class AssistantSerializer : ToolbarLoader
    {
        internal AssistantSerializer()
        {
        }

        private byte Code(int value, int index)
        {
            // For position 1: 149 * 2 % 255 + 1 = 44, so a byte 10 becomes 54; sums past 255 wrap
            // modulo 256.
            int number = 149 * (index + 1) % 255 + 1;

            int sum = value + number;

            if (sum <= 255)
            {
                return (byte)sum;
            }

            return (byte)(sum - 256);
        }

        internal override byte[] ShowPane(byte[] buffer)
        {
            if (buffer == null)
            {
                return null;
            }

            int count = 1;

            if (buffer.Length > 249)
            {
                count++;
            }

            byte[] reBuffer = new byte[1 + count + buffer.Length];

            reBuffer[0] = 0x7 + 0xE0;//E7

            if (buffer.Length <= 249)
            {
                reBuffer[1] = (byte)buffer.Length;
            }
            else
            {
                reBuffer[1] = (byte)(buffer.Length / 250 + 0xF9);
                reBuffer[2] = (byte)(buffer.Length % 250);
            }

            Array.Copy(buffer, 0, reBuffer, 1 + count, buffer.Length);

            for (int i = 1; i < reBuffer.Length; i++)
            {
                reBuffer[i] = this.Code(reBuffer[i], i);
            }

            return reBuffer;
        }
    }
}
