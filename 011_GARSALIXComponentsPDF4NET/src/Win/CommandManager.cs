namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Numbers members 0 to 6. childData is set to 8, so 7 has no name.
    /// </summary>
    internal enum CommandManager
    {
        cancelToken,
        firstWrapper,
        containerSet,
        reasonInstance,
        messageToken,
        activeSyncObject,
        pathList,
        /// <summary>
        /// A value of 7 can still be cast to this enum, but Enum.IsDefined returns false for it.
        /// </summary>
        childData = 8
    }
}
