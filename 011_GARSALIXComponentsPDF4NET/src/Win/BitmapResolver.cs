/*
 * Declares four members numbered 0 to 3 in declaration order.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal enum BitmapResolver
    {
        cancelToken,
        firstWrapper,
        containerSet,
        reasonInstance
    }
}
