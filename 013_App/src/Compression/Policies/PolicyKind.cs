/*
 * Three policies; Never is zero, so an unset PolicyKind reads as Never.
 */
namespace Compression.Policies
{
    internal enum PolicyKind : int
    {
        Never = 0,
        Sometimes = 1,
        Always = 2
    }
}
