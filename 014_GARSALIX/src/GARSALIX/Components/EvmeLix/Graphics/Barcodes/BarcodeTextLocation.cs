/*
 * Barcode text positions; None is 0, followed by Above, AboveEmbedded, Below and BelowEmbedded.
 */
namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
    public enum BarcodeTextLocation
    {
        None,
        Above,
        AboveEmbedded,
        Below,
        BelowEmbedded
    }
}
