namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Field kinds 0 to 7; colorToken is the kind of a field that matches no rule.
    /// </summary>
    public enum WindowSet
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
        lastHandler = 3,
        previousLock = 4,
        uriSet = 5,
        urlCollection = 6,
        urlLength = 7,
        colorToken = 8,
    }
}
