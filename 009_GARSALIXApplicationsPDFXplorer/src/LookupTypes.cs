namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Substitution lookup types read by the LoaderProvider.cs readers; the values are the ones
    /// their case comments name (1-7, 7 the extension lookup that carries the real type).
    /// </summary>
    internal static class PoolMonitor
    {
        internal const ushort hasInstance = 1;
        internal const ushort disabledPath = 2;
        internal const ushort viewReference = 3;
        internal const ushort containerCondition = 4;
        internal const ushort searchSyncObject = 5;
        internal const ushort searchIcon = 6;
        internal const ushort enableLoader = 7;
        internal const ushort taskDisposed = enableLoader;
    }

    /// <summary>
    /// Null offset / no type: an offset field above it means the part is present.
    /// </summary>
    internal static class SharedMap
    {
        internal const ushort AllocateProcess = 0;
    }
}
