/*
 * Declares five members numbered 0 to 4 in declaration order.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal enum DialogContext
    {
        cancelToken,
        firstWrapper,
        containerSet,
        reasonInstance,
        messageToken
    }
}
