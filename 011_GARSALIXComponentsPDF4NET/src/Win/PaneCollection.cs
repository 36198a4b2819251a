/*
 * Two modes: NATIVE at zero, the default value, and NW.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    #region Enum PaneCollection

    internal enum PaneCollection
    {
        NATIVE = 0,
        NW = 1
    }

    #endregion
}
