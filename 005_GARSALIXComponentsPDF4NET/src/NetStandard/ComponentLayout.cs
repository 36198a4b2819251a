/*
 * Index subtable in which every glyph image has the same size, so offsets are computed rather than
 * stored. Read takes imageSize and then the metrics block.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ComponentLayout : PageProvider
    {
        private uint imageSize;
        private ContextType bigMetrics;

        internal ComponentLayout()
        {
        }

        internal static ComponentLayout Read(
            Stream stream
        )
        {
            var subTable = new ComponentLayout();
            subTable.imageSize =
                SaveFunction(stream, ref subTable.isValid);
            subTable.bigMetrics =
                ContextType.Read(stream, 0);
            return subTable;
        }

        internal override uint ReduceMemory(
            ushort glyphIndex,
            ushort firstGlyphIndex
        )
        {
            // First glyph 10, glyph 13 and imageSize 24 give (13 - 10) * 24 = 72.
            return (uint) ((glyphIndex - firstGlyphIndex) *
                            imageSize);
        }
    }
}
