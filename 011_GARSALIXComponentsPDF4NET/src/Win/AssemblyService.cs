/*
 * Base for parsed substitution subtables: GenerateCondition maps one glyph id and ConnectMenu
 * rewrites a glyph sequence, returning -1 and null unless overridden.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class AssemblyService : OtfTable
    {
        public AssemblyService()
        {
        }

        internal virtual int GenerateCondition(int nameDisposed)
        {
            return -1;
        }

        internal virtual ushort[] ConnectMenu(params ushort[] values)
        {
            return null;
        }
    }
}
