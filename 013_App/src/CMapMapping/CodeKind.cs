/*
 * Four code kinds, each valued as its name, Zero to Three.
 */
namespace CMapMapping
{
    internal enum CodeKind : int
    {
        Zero = 0,
        One = 1,
        Two = 2,
        Three = 3
    }
}
