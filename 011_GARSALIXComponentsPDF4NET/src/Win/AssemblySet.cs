/*
 * Numbers the members 0 through 30 in declaration order. The last member, colorHandle, is set
 * explicitly.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal enum AssemblySet
    {
        cancelToken,
        firstWrapper,
        containerSet,
        reasonInstance,
        messageToken,
        activeSyncObject,
        pathList,
        childData,
        address,
        activeData,
        timerCache,
        valuesLength,
        currentVersion,
        firstNode,
        wrapperSet,
        valuesCache,
        dataHandle,
        generatorEnabled,
        timerInitialized,
        windowHandle,
        parentOptions,
        windowID,
        lastUri,
        filterLength,
        nextMessage,
        windowToken,
        previousMessage,
        urlInstance,
        idInitialized,
        variableList,
        pathAvailable,
        /// <summary>
        /// colorHandle = 21 equals windowID (the 22nd member). The two compare equal, and casting
        /// 21 may format as either name.
        /// </summary>
        colorHandle = 21
    }
}
