namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Values are implicit, 0 to 2. default(OutlineAttribute) is keywordsID.
    /// </summary>
    public enum OutlineAttribute
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        // Names that callers use (SolutionSettings); no file shows which kind each one is, so each matches no other member.
        ResizeFactor = 3,
        SubsampleOrigin = 4,
    }
}
