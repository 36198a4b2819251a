/*
 * Five filter kinds numbered 0 to 4; None is zero and so the default.
 */
namespace Compression.Filters
{
    internal enum FilterKind : int
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        Average = 3,
        Paeth = 4
    }
}
