namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Values are implicit, 0 to 6. Append new members at the end.
    /// </summary>
    public enum IconAttribute
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection,
        // Names that callers use (QueryProvider); no file shows which kind each one is, so each matches no other member.
        up = 7,
    }
}
