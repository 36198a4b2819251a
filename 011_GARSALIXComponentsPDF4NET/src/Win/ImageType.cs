/*
 * Decodes one signed integer, one bit at a time, through AssemblyDictionary.CheckPlugin, using the
 * SelectionEditor's 512-byte table as per-context state indexed by hp. The first bit is the sign.
 * Up to five prefix bits follow, and they select how many magnitude bits come next and what offset
 * to add. The result is written to currentNode, and the return value is 1 only for a negative
 * zero.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ImageType
    {
        internal static int EditActivator(SelectionEditor userDataAvailable, GroupToken uriDisposed, ref int currentNode)
        {
            byte[] syncObjectMap = userDataAvailable.userDataAvailable;
            // hp starts at 1, so every bit appended by shifting leaves a leading 1, and each
            // decoding path so far maps to its own table index.
            int hp = 1;
            int y = AssemblyDictionary.CheckPlugin(uriDisposed, ref syncObjectMap[hp]);
            hp = (hp << 1) | y;
            int z = AssemblyDictionary.CheckPlugin(uriDisposed, ref syncObjectMap[hp]);
            hp = (hp << 1) | z;
            int LeftBits;
            int BaseMask;
            // Prefix bits choose the range. 0 gives 0 to 3, 10 gives 4 to 19, and 110 gives 20 to
            // 83. A longer run of 1s moves to larger ranges, ending with 32 magnitude bits above
            // 4436.
            if (z != 0)
            {
                z = AssemblyDictionary.CheckPlugin(uriDisposed, ref syncObjectMap[hp]);
                hp = (hp << 1) | z;
                if (z != 0)
                {
                    z = AssemblyDictionary.CheckPlugin(uriDisposed, ref syncObjectMap[hp]);
                    hp = (hp << 1) | z;
                    if (z != 0)
                    {
                        z = AssemblyDictionary.CheckPlugin(uriDisposed, ref syncObjectMap[hp]);
                        hp = (hp << 1) | z;
                        if (z != 0)
                        {
                            z = AssemblyDictionary.CheckPlugin(uriDisposed, ref syncObjectMap[hp]);
                            hp = (hp << 1) | z;
                            if (z != 0)
                            {
                                LeftBits = 32;
                                BaseMask = 4436;
                            }
                            else
                            {
                                LeftBits = 12;
                                BaseMask = 340;
                            }
                        }
                        else
                        {
                            LeftBits = 8;
                            BaseMask = 84;
                        }
                    }
                    else
                    {
                        LeftBits = 6;
                        BaseMask = 20;
                    }
                }
                else
                {
                    LeftBits = 4;
                    BaseMask = 4;
                }
            }
            else
            {
                LeftBits = 2;
                BaseMask = 0;
            }

            int currentNodevar = 0;
            for (int i = 0; i < LeftBits; i++)
            {
                z = AssemblyDictionary.CheckPlugin(uriDisposed, ref syncObjectMap[hp]);
                // Before this loop hp is at most 255. Masking with 511 and keeping bit 8 once it
                // is set holds hp within 256 to 511, inside the 512-byte table. For example, hp
                // 300 becomes (600 & 511) | 256 = 344, then the new bit is ORed in.
                hp = ((hp << 1) & 511) | (hp & 256) | z;
                currentNodevar = (currentNodevar << 1) | z;
            }

            // Worked example: prefix 10 gives 4 magnitude bits; bits 0101 give 5, plus 4 gives 9,
            // and a sign bit of 1 turns it into -9.
            currentNodevar = currentNodevar + BaseMask;
            currentNodevar = (y != 0) ? -currentNodevar : currentNodevar;
            currentNode = currentNodevar;
            // A sign of 1 with a magnitude of 0 is the only case that returns 1. Any other value,
            // including a positive zero, returns 0.
            if (y == 0 || currentNodevar != 0)
            {
                return 0;
            }

            return 1;
        }
    }
}
