namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Values are implicit, 0 to 2. default(MenuInfo) is keywordsID.
    /// </summary>
    public enum MenuInfo
    {
        keywordsID,
        windowAvailable,
        firstCategory
    }
}
