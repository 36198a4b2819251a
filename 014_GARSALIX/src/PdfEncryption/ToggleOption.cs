/*
 * Disabled is 0, so a zero value means Disabled; Enabled is 1.
 */
namespace PdfEncryption
{
    internal enum ToggleOption
    {
        Disabled,
        Enabled
    }
}
