/*
 * Data Matrix encoding choices; Auto is 0, so a zero value means Auto.
 */
namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
    public enum DataMatrixEncoding
    {
        Auto,
        ASCII,
        Base256,
        Numeric
    }
}
