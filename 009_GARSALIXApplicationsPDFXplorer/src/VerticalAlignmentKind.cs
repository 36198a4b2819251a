namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Vertical alignment kind of a text cell (AddinResolver.AddPage; AspectScope and PcitureResolver,
    /// both left out, pass and compare it). Its callers only cast numbers from the hidden number
    /// table (FileStream.ProcessOutline) to it and compare it as an int, so it names no values here.
    /// </summary>
    public enum VerticalAlignmentKind
    {
    }
}
