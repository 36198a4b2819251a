namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Values are implicit, 0 to 2. default(MenuInfo) is keywordsID.
    /// </summary>
    public enum MenuInfo
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        // Names that callers use (SolutionSettings); no file shows which kind each one is, so each matches no other member.
        Auto = 3,
        LZW = 4,
    }
}
