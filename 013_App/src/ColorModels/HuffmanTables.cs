/*
 * Plain data holder: three seventeen-entry arrays and a 256-entry symbol array, all preallocated.
 */
namespace ColorModels
{
    internal class HuffmanTables
    {
        internal int[] sizeCounts = new int[17];
        internal short[] maxCodes = new short[17];
        internal short[] valueOffsets = new short[17];
        internal int[] symbols = new int[256];
    }
}
