/*
 * Internal enumeration of three sequential values, 0 through 2.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard {
    internal enum SolutionSet {
        activeManager = 0,
        parentSyncObject = 1,
        currentHandler = 2,
    }
}
