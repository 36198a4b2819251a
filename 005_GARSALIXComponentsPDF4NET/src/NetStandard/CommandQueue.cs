/*
 * Index subtable holding one uint offset per glyph of a contiguous range. A glyph's offset is
 * found by its distance from the first glyph of the range, and Read sizes the array from the
 * glyphCount its caller passes.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class CommandQueue : PageProvider
    {
        private uint[] offsets;

        internal CommandQueue()
        {
        }

        internal static CommandQueue Read(
            Stream stream,
            uint glyphCount
        )
        {
            var subTable = new CommandQueue();
            subTable.offsets =
                new uint[(int) glyphCount];

            DisposeDialog(stream, subTable.offsets,
                ref subTable.isValid);
            return subTable;
        }

        internal override uint ReduceMemory(
            ushort glyphIndex,
            ushort firstGlyphIndex
        )
        {
            // Glyphs before firstGlyphIndex or beyond the array return 0; with first glyph 10,
            // glyph 13 reads offsets[3]. The ushort operands are subtracted as int, so the
            // difference cannot wrap.
            if (glyphIndex < firstGlyphIndex || glyphIndex - firstGlyphIndex >= offsets.Length)
            {
                return 0;
            }

            return offsets[glyphIndex - firstGlyphIndex];
        }
    }
}
