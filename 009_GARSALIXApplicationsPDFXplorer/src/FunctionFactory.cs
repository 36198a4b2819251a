namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Values are implicit, 0 to 10. Reordering changes the numeric value of every later member.
    /// </summary>
    internal enum FunctionFactory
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
        // The names the selection tool (BuilderSet) and the shapes (PageList) use: no handle, move,
        // the shape's own handle, then the eight resize handles clockwise from the left edge, in the order of BuilderSet's switches.
        QuoteMRU = keywordsID, Empty = keywordsID, OpenNetwork = windowAvailable, OpenVector = firstCategory,
        ReplaceActivity = lastHandler, ClearDisk = previousLock, MoveNetwork = uriSet, UnregisterActivity = urlCollection,
        CheckPlugin = urlLength, AssemblyEditor = firstPropStore, Sqlquotes = linePosition, ToggleCondition = managerCache
    }
}
