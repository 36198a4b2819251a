/*
 * Dash patterns for stroking; Solid is 0, so a zero value means Solid, and Undefined is 7.
 */
namespace Annotations.Handles
{
    internal enum DashStyle2
    {
        Undefined = 7,
        Dash = 1,
        DashDot = 3,
        DashDotDot = 4,
        Dot = 2,
        Solid = 0
    }
}
