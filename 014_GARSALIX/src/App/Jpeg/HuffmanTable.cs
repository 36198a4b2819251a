/*
 * Holds arrays allocated per instance at construction, with no logic.
 */
namespace App.Jpeg
{
    internal class HuffmanTable
    {
        /// <summary>
        /// Size 0x11 allows indexes 0 through 16.
        /// </summary>
        internal int[] LengthCounts = new int[0x11];
        internal short[] FirstCodes = new short[0x11];
        internal short[] SymbolOffsets = new short[0x11];
        internal int[] SymbolTable = new int[0x100];
    }
}
