/*
 * Adds and reads a trailing pad in which each pad byte holds the number of pad bytes.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ComponentToken
    {
        public ComponentToken()
        {
        }

        /// <summary>
        /// Fills from managerMap to the end, e.g. length 16 and managerMap 11 write five bytes of 5
        /// and return 5; the count is cast to byte.
        /// </summary>
        internal int ShowPane(byte[] lastHandler, int managerMap)
        {
            byte num = (byte)(lastHandler.Length - managerMap);
            while (managerMap < lastHandler.Length)
            {
                lastHandler[managerMap] = num;
                managerMap++;
            }
            return num;
        }

        internal int SortEmulator(byte[] lastHandler)
        {
            // If the last byte n is below the length and the last n bytes all equal n, n is
            // returned; a last byte at or above the length returns the full length.
            int num = lastHandler[(int)lastHandler.Length - 1] & 255;
            if (num < (int)lastHandler.Length)
            {
                for (int i = 1; i <= num; i++)
                {
                    if (lastHandler[(int)lastHandler.Length - i] != num)
                    {
                        num = (int)lastHandler.Length - i;
                    }
                }
            }
            else
            {
                num = (int)lastHandler.Length;
            }
            return num;
        }
    }
}
