/*
 * Base of the index subtables and the factory that builds them. Read reads the shared header,
 * picks the body reader by index format 1 to 5 and stores the header on the result. ReduceMemory
 * is the per-glyph offset query each subtype overrides, and the base version returns 0.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class PageProvider : OtfTable
    {
        protected DeploymentFactory header;

        internal PageProvider()
        {
        }

        internal DeploymentFactory BuildAspect
        {
            get
            {
                return header;
            }
        }

        internal static PageProvider Read(
            Stream stream,
            uint glyphCount
        )
        {
            // An unknown format leaves subTable null, so the caller gets null and the header just
            // read is dropped; glyphCount is only used by formats 1 and 3.
            PageProvider subTable = null;
            var subHeader = DeploymentFactory.Read(stream, 0);
            switch (subHeader.LoadControl)
            {
                case 1:
                    subTable = CommandQueue.Read(stream, glyphCount);
                    break;
                case 2:
                    subTable = ComponentLayout.Read(stream);
                    break;
                case 3:
                    subTable = NodeTable.Read(stream, glyphCount);
                    break;
                case 4:
                    subTable = ToolboxManager.Read(stream);
                    break;
                case 5:
                    subTable = ClientDictionary.Read(stream);
                    break;
            }

            if (subTable != null)
            {
                // The header is set here, not in the subtype readers, so a subtable made by
                // calling a subtype's Read directly has no header.
                subTable.header = subHeader;
            }

            return subTable;
        }

        internal virtual uint ReduceMemory(
            ushort glyphIndex,
            ushort firstGlyphIndex
        )
        {
            return 0;
        }
    }
}
