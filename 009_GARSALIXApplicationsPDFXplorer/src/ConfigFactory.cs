namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Values are implicit, 0 to 2. default(ConfigFactory) is keywordsID.
    /// </summary>
    public enum ConfigFactory
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        // Names that callers use (SolutionSettings); no file shows which kind each one is, so each matches no other member.
        MonoChrome = 3,
        Color = 4,
    }
}
