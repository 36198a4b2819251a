/*
 * Several names share one value: VERTICAL_ZERO and VERTICAL, HORIZONTAL and HORIZONTAL_ZERO,
 * CURRENT and NOVERTICALZERO, ZOOM2 and NOVERTICAL, so each pair is interchangeable at runtime.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    #region Enum PackageConverter

    internal enum PackageConverter
    {
        VERTICAL_ZERO = 0,
        VERTICAL = 0,
        HORIZONTAL = 1,
        HORIZONTAL_ZERO = 1,
        ASPECTS = 2,
        CAPTION = 3,
        PARENT = 4,
        ZOOM = 5,
        CURRENT = 6,
        NOVERTICALZERO = 6,
        NATIVE_I = 7,
        FIRST = 8,
        ZOOM2 = 9,
        NOVERTICAL = 9
    }

    #endregion
}
