/*
 * Names the sixteen blend modes defined by PDF, Normal through Luminosity, numbered 0 to 15.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Specifies supported blending modes.
    /// </summary>
    public enum PDFBlendMode
    {
        /// <summary>
        /// None takes -1, outside the 0 to 15 range of the named modes.
        /// </summary>
        None = -1,
        Normal = 0,
        Multiply = 1,
        Screen = 2,
        Overlay = 3,
        Darken = 4,
        Lighten = 5,
        ColorDodge = 6,
        ColorBurn = 7,
        HardLight = 8,
        SoftLight = 9,
        Difference = 10,
        Exclusion = 11,
        Hue = 12,
        Saturation = 13,
        Color = 14,
        Luminosity = 15,
    }
}
