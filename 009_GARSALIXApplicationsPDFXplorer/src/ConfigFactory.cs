namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Values are implicit, 0 to 2. default(ConfigFactory) is keywordsID.
    /// </summary>
    public enum ConfigFactory
    {
        keywordsID,
        windowAvailable,
        firstCategory
    }
}
