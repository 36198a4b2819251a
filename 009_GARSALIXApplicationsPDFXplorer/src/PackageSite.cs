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
        activePropStore,
        // Names that callers use (BuilderSet, ElementListControl); no file shows which kind each one is, so each matches no other member.
        OpenVector = 14,
        OpenNetwork = 15,
        InsertCommand = 16,
        RemoveCommand = 17,
        ClearCommand = 18,
        RenameCommand = 19,
        RemoveRangeCommand = 20,
        ClearRangeCommand = 21,
        ReplaceRangeCommand = 22,
        ChangeBrush = 23,
        ChangeProperty = 24,
    }
}
