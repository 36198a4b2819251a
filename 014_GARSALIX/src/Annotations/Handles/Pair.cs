/*
 * Two named values, Alpha 1 and Beta 2; 0 has no name.
 */
namespace Annotations.Handles
{
    internal enum Pair
    {
        Beta = 2,
        Alpha = 1
    }
}
