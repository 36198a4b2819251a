namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Eight-state list with contiguous values 0 to 7.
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
    }
}
