namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Two members with implicit values 0 and 1.
    /// </summary>
    public enum NodeQueue
    {
        keywordsID,
        windowAvailable,
        // Names that callers use (FileToken); no file shows which kind each one is, so each matches no other member.
        CRange = 2,
        CDocument = 3,
    }
}
