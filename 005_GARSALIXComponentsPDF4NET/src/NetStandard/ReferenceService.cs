/*
 * Internal enumeration of five sequential values, 0 through 4; the default value is activeManager.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard {
    internal enum ReferenceService {
        activeManager = 0,
        parentSyncObject = 1,
        currentHandler = 2,
        variableInstance = 3,
        parentUri = 4,
    }
}
