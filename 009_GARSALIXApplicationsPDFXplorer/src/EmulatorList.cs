namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Values are implicit, 0 to 3. Append new members at the end.
    /// </summary>
    public enum EmulatorList
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        // Names that callers use (QueryProvider); no file shows which kind each one is, so each matches no other member.
        left = 4,
        up = 5,
        down = 6,
        right = 7,
    }
}
