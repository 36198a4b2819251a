/*
 * Three tree kinds; Static is zero, so a default value reads as Static.
 */
namespace Compression.Trees
{
    internal enum TreeKind : int
    {
        Static = 0,
        Dynamic = 1,
        Bit = 2
    }
}
