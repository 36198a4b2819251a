/*
 * Holds one Huffman table as plain arrays: three seventeen-slot arrays and a 256-slot lookup, all
 * starting zeroed.
 */
using System;

namespace PDFRender4NET.Decoding.Huffman {
    internal class HuffmanTable {
        internal int[] CodeLimits = new int[17];
        internal Int16[] ValueOffsets = new Int16[17];
        internal Int16[] CodeStarts = new Int16[17];
        internal int[] Lookup = new int[256];
    }
}
