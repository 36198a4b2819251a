namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Values 0 to 5 by position; the default value is cancelToken.
    /// </summary>
    internal enum VectorLoader
    {
        cancelToken,
        firstWrapper,
        containerSet,
        reasonInstance,
        messageToken,
        activeSyncObject
    }
}
