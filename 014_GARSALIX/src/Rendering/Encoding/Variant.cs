/*
 * Five variants, numbered 0 to 4.
 */
namespace Rendering.Encoding
{
    internal enum Variant
    {
        Variant0,
        Variant1,
        Variant2,
        Variant3,
        Variant4
    }
}
