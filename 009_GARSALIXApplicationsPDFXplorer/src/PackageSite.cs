namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Values are implicit, 0 to 13. Reordering changes the numeric value of every later member.
    /// </summary>
    public enum PackageSite
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection,
        urlLength,
        firstPropStore,
        linePosition,
        managerCache,
        activeWrapper,
        nextUrl,
        activePropStore
    }
}
