/*
 * Twenty-four members with consecutive values 0 through 23. Casting an integer outside that range
 * still yields a StoreType without error, so code receiving one cannot assume it matches a named
 * member.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum StoreType
    {
        userDataAvailable = 0,
        uriDisposed = 1,
        currentNode = 2,
        dataHandle = 3,
        categoryEnabled = 4,
        handlerSet = 5,
        syncObjectDisposed = 6,
        lastTimer = 7,
        handlerPosition = 8,
        optionsCount = 9,
        categoryInstance = 10,
        variableID = 11,
        lockAvailable  = 12,
        valuesInitialized = 13,
        querySet = 14,
        handlerLength = 15,
        reasonAvailable = 16,
        urlInitialized = 17,
        firstLog = 18,
        reasonHandle = 19,
        firstFilter = 20,
        path = 21,
        syncObjectMap = 22,
        currentColor = 23
    }
}
