/*
 * Index subtable that lists the glyph ids it covers, all with images of the same size imageSize. A
 * glyph's offset is its position in that list times imageSize. Read takes imageSize, the metrics
 * block, the glyph count and the id list, in that order.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ClientDictionary : PageProvider
    {
        private uint imageSize;
        private ContextType bigMetrics;
        private ushort[] glyphIds;

        internal ClientDictionary()
        {
        }

        internal static ClientDictionary Read(Stream stream)
        {
            var subTable = new ClientDictionary();
            subTable.imageSize =
                SaveFunction(stream, ref subTable.isValid);
            subTable.bigMetrics =
                ContextType.Read(stream, 0);
            var glyphCount = SaveFunction(stream, ref subTable.isValid);
            subTable.glyphIds = new ushort[glyphCount];
            CheckClient(stream, subTable.glyphIds,
                ref subTable.isValid);
            return subTable;
        }

        internal override uint ReduceMemory(
            ushort glyphIndex,
            ushort firstGlyphIndex
        )
        {
            // Linear search: ids {5, 9, 12} with imageSize 20 give 40 for glyph 12. An unlisted
            // glyph yields 0, as does the first listed one, and firstGlyphIndex is not used.
            var index =
                Array.IndexOf(glyphIds, glyphIndex);
            return (uint) (index != -1 ? index * imageSize : 0);
        }
    }
}
