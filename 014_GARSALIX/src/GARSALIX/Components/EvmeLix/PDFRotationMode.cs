/*
 * Each value equals its angle in degrees, matching PDFPageRotation number for number.
 */
namespace GARSALIX.Components.EvmeLix
{
    public enum PDFRotationMode
    {
        Rotate0Degrees = 0,
        Rotate90Degrees = 90,
        Rotate180Degrees = 180,
        Rotate270Degrees = 270
    }
}
