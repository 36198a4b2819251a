namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Values are implicit, 0 to 2. default(FileDictionary) is keywordsID.
    /// </summary>
    public enum FileDictionary
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        // Names that callers use (ServerLayout); no file shows which kind each one is, so each matches no other member.
        None = 3,
    }
}
