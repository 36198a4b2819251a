/*
 * Two orientations: NORMAL at zero, the default, and ROTATED.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    #region Enum PcitureSite

    internal enum PcitureSite
    {
        NORMAL = 0,
        ROTATED = 1
    }

    #endregion
}
