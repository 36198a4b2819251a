/*
 * Defines compression strategies numbered 0 to 2 and validation outcomes whose values are distinct
 * single bits.
 */
namespace pdfrender4net_symbol021
{
    internal enum CompressionStrategy
    {
        Default = 0x0000,
        Filtered = 0x0001,
        HuffmanOnly = 0x0002
    }

    internal enum ValidationResult
    {
        Unknown = 0x00,
        Valid = 0x02,
        Invalid = 0x04,
        NeedsUser = 0x08
    }
}
