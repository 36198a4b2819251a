/*
 * Index subtable like CommandQueue, but its offsets are ushort values, one per glyph of a
 * contiguous range, widened to uint when returned.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class NodeTable : PageProvider
    {
        private ushort[] offsets;

        internal NodeTable()
        {
        }

        internal static NodeTable Read(Stream stream,
            uint glyphCount
        )
        {
            var subTable = new NodeTable();
            subTable.offsets =
                new ushort[(int) glyphCount];

            CheckClient(stream, subTable.offsets,
                ref subTable.isValid);
            return subTable;
        }

        internal override uint ReduceMemory(
            ushort glyphIndex,
            ushort firstGlyphIndex
        )
        {
            // Glyphs outside the range give 0; with first glyph 4, glyph 6 reads offsets[2], and
            // glyph 3 gives 0.
            if (glyphIndex < firstGlyphIndex || glyphIndex - firstGlyphIndex >=
                offsets.Length)
            {
                return 0;
            }

            return offsets[glyphIndex - firstGlyphIndex];
        }
    }
}
