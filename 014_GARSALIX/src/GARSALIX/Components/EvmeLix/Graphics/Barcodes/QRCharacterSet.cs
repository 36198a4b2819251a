/*
 * Character sets for QR text: Cp437 is 0, ShiftJIS is 1, and the nine ISO 8859 parts take 2 to 10.
 */
namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
    public enum QRCharacterSet
    {
        Cp437,
        ShiftJIS,
        ISO8859_1,
        ISO8859_2,
        ISO8859_3,
        ISO8859_4,
        ISO8859_5,
        ISO8859_6,
        ISO8859_7,
        ISO8859_8,
        ISO8859_9
    }
}
