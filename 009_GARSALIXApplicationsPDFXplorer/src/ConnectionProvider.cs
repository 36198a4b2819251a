namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Values are implicit, 0 to 3. Append new members at the end.
    /// </summary>
    public enum ConnectionProvider
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        // Names that callers use (ActionSettings, FileResolver); no file shows which kind each one is, so each matches no other member.
        BipolarVisorGdi = 4,
        RectangleArea = 5,
        FreelyShape = 6,
        CircleShape = 7,
        TripleAreaGdi = 8,
        PointManager = 9,
        TripleAreaGdip = 10,
        NonePanel = 11,
        BipolarMagnifier = 12,
        File = 13,
        Directory = 14,
    }
}
