namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Values are implicit, 0 to 2. default(OutlineAttribute) is keywordsID.
    /// </summary>
    public enum OutlineAttribute
    {
        keywordsID,
        windowAvailable,
        firstCategory
    }
}
