/*
 * Modes Auto 0, Manual 1 and Hybrid 2; a zero value means Auto.
 */
namespace PdfForms
{
    internal enum Option
    {
        Auto,
        Manual,
        Hybrid
    }
}
