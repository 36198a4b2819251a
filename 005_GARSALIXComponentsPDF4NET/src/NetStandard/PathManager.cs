/*
 * Eight sequential internal values running from -1 to 6.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard {
    internal enum PathManager {
        /// <summary>
        /// Because this member is -1, default(PathManager) is parentSyncObject rather than
        /// activeManager.
        /// </summary>
        activeManager = -1,
        parentSyncObject = 0,
        currentHandler = 1,
        variableInstance = 2,
        parentUri = 3,
        filterMap = 4,
        valuesPosition = 5,
        lastCaption = 6,
    }
}
