/*
 * Names come in pairs sharing a value, so converting a value back to a name gives only one name of
 * each pair, and a switch cannot list both as separate cases.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum DatabaseTree
    {
        userDataAvailable = 0,
        uriDisposed = 0,
        currentNode = 1,
        dataHandle = 1,
        categoryEnabled = 2,
        handlerSet = 3,
        syncObjectDisposed = 4,
        lastTimer = 5,
        handlerPosition = 6,
        optionsCount = 6,
        categoryInstance = 7,
        variableID = 8,
        lockAvailable = 9,
        valuesInitialized = 9
    }
}
