namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Two members with implicit values 0 and 1.
    /// </summary>
    public enum IconType
    {
        keywordsID,
        windowAvailable
    }
}
