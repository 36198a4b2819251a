/*
 * Error correction levels L, M, Q and H, numbered 0 to 3.
 */
namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
    public enum QRErrorCorrectionLevel
    {
        L,
        M,
        Q,
        H
    }
}
