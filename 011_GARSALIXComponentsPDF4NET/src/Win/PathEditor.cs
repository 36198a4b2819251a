/*
 * Declares six members numbered 0 to 5 in declaration order.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal enum PathEditor
    {
        cancelToken,
        firstWrapper,
        containerSet,
        reasonInstance,
        messageToken,
        activeSyncObject
    }
}
