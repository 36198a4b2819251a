/*
 * Internal enumeration of four sequential values, 0 through 3.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard {
    internal enum SelectionInfo {
        activeManager = 0,
        parentSyncObject = 1,
        currentHandler = 2,
        variableInstance = 3,
    }
}
