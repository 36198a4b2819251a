/*
 * Sets only a table tag and declares no fields or reading logic.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ConnectionInvoker : OtfTable
    {
        internal ConnectionInvoker()
        {
            this.tag = 1195656518;
        }
    }
}
