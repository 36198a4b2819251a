using System;

namespace pdf4net_symbol00004
{
    /// <summary>
    /// A padder that adds PKCS7 style padding to a block.
    /// </summary>
    internal class pdf4net_symbol00006
    {
        /**
        * add the pad bytes to the passed in block, returning the
        * number of bytes added.
        */

        public int pdf4net_symbol00001(byte[] block, int offset)
        {
            // The pad byte value equals the number of bytes added. With a 16-byte block and offset
            // 11, the value is 5, and bytes 11 through 15 are each set to 5. Because of the byte
            // cast, only a gap of 255 or less keeps the value and the count equal.
            byte padCount = (byte) (block.Length - offset);

            // This fills from offset to the end of the block. If offset already equals the length,
            // nothing is written and 0 is returned.
            for (; offset < block.Length; offset++)
            {
                block[offset] = padCount;
            }

            return padCount;
        }

        /**
        * return the number of pad bytes present in the block.
        */

        public int pdf4net_symbol00001(byte[] block)
        {
            // The last byte says how many pad bytes there are. A block ending in 5,5,5,5,5 yields
            // 5.
            int padCount = block[block.Length - 1] & 0xff;

            // A count larger than the block cannot be valid, so it is rejected before any
            // indexing.
            if (padCount > block.Length)
            {
                throw new ArgumentException("pad block corrupted");
            }
            // Every one of the trailing padCount bytes must hold padCount itself, or the block is
            // rejected. A final byte of 0 skips this loop and returns 0.
            for (int i = 1; i <= padCount; i++)
            {
                if (block[block.Length - i] != padCount)
                {
                    throw new ArgumentException("pad block corrupted");
                }
            }

            return padCount;
        }
    }
}
