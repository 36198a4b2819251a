/*
 * Starts counting at -1, so firstWrapper is 0 and childData is 6.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal enum DockingPaneCollection
    {
        /// <summary>
        /// default(DockingPaneCollection) is 0, which is firstWrapper rather than this member.
        /// </summary>
        cancelToken = -1,
        firstWrapper,
        containerSet,
        reasonInstance,
        messageToken,
        activeSyncObject,
        pathList,
        childData
    }
}
