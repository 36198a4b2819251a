using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Base class of the lookup subtables
    /// </summary>

    internal class MenuList : OtfTable
    {
        /// <summary>
        /// Constructor
        /// </summary>

        public MenuList() { }
    }
}
