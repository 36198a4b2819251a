/*
 * Header kinds numbered 0 to 4; Raw is zero, so an unset HeaderKind reads as Raw.
 */
namespace App.Rendering
{
    internal enum HeaderKind : int
    {
        Raw = 0,
        Zlib = 1,
        Gzip = 2,
        Auto = 3,
        Custom = 4
    }
}
