/*
 * Index subtable that stores explicit pairs of glyph id and offset, looked up by glyph id through
 * a dictionary.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ToolboxManager : PageProvider
    {
        private Dictionary<ushort, ushort> glyphOffsets;

        internal ToolboxManager()
        {
        }

        internal static ToolboxManager Read(Stream stream)
        {
            var subTable = new ToolboxManager();
            // Allocates one pair more than the count read, two ushorts per pair; a count of 2
            // gives 6 values, or three pairs.
            ushort[] pairs =
                new ushort[
                    (SaveFunction(stream,
                         ref subTable.isValid) + 1) * 2];

            CheckClient(stream, pairs, ref subTable.isValid);
            subTable.glyphOffsets = new Dictionary<ushort, ushort>();
            for (var i = 0; i < pairs.Length; i += 2)
            {
                // Even slots are glyph ids and odd slots offsets; a repeated id keeps its last
                // offset.
                subTable.glyphOffsets[pairs[i]] = pairs[i + 1];
            }

            return subTable;
        }

        internal override uint ReduceMemory(
            ushort glyphIndex,
            ushort firstGlyphIndex
        )
        {
            // Unlisted glyphs return 0; firstGlyphIndex is not used.
            if (!glyphOffsets.ContainsKey(glyphIndex))
            {
                return 0;
            }

            return glyphOffsets[glyphIndex];
        }
    }
}
