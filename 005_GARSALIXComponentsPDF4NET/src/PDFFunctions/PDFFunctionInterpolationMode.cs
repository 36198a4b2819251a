namespace GARSALIX.Components.PDF4NET.PDFFunctions
{
    /// <summary>
    /// Function interpolation mode.
    /// </summary>
    public enum PDFFunctionInterpolationMode
    {
        /// <summary>
        /// Linear
        /// </summary>
        Linear = 0x1,

        /// <summary>
        /// CubicSpline
        /// </summary>
        CubicSpline = 0x3,
    }
}
