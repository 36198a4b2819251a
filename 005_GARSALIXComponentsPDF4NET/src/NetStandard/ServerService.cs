/*
 * Internal enumeration of values 2 through 5, so zero has no named member.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard {
    internal enum ServerService {
        activeManager = 2,
        parentSyncObject = 3,
        currentHandler = 4,
        variableInstance = 5,
    }
}
