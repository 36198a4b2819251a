/*
 * Base type for the parsed subtables. Its defaults are overridden by subclasses: EnableClient
 * gives -1 and PublishView gives null.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ControlManager : GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable
    {

        public ControlManager()
        {

        }

        internal virtual int EnableClient(int lastHandler)
        {
            return -1;
        }

        internal virtual ushort[] PublishView(params ushort[] lastHandler)
        {
            return null;
        }
    }
}
