namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Values are implicit, 0 to 2. default(FileDictionary) is keywordsID.
    /// </summary>
    public enum FileDictionary
    {
        keywordsID,
        windowAvailable,
        firstCategory
    }
}
