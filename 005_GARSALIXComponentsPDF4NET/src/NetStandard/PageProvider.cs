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

        internal static PageProvider ViewAddin(
            Stream stream,
            uint glyphCount
        )
        {
            PageProvider subTable = null;
            var subHeader = DeploymentFactory.ViewAddin(stream, 0);
            switch (subHeader.LoadControl)
            {
                case 1:
                    subTable = CommandQueue.ViewAddin(stream, glyphCount);
                    break;
                case 2:
                    subTable = ComponentLayout.ViewAddin(stream);
                    break;
                case 3:
                    subTable = NodeTable.ViewAddin(stream, glyphCount);
                    break;
                case 4:
                    subTable = ToolboxManager.ViewAddin(stream);
                    break;
                case 5:
                    subTable = ClientDictionary.ViewAddin(stream);
                    break;
            }

            if (subTable != null)
            {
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
