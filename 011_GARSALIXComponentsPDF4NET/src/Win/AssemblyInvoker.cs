/*
 * Names small integer codes, with several pairs sharing one value: 0, 1, 6 and 9.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal enum AssemblyInvoker
    {
        /// <summary>
        /// Because cancelToken and firstWrapper are both 0, ToString on that value may return
        /// either name. A switch cannot list both as separate case labels.
        /// </summary>
        cancelToken = 0,
        firstWrapper = 0,
        containerSet = 1,
        reasonInstance = 1,
        messageToken = 2,
        activeSyncObject = 3,
        pathList = 4,
        childData = 5,
        address = 6,
        activeData = 6,
        timerCache = 7,
        valuesLength = 8,
        currentVersion = 9,
        firstNode = 9
    }
}
