namespace PdfRendering
{
    /// <summary>
    /// Miter is 0.
    /// </summary>
    internal enum PdfLineJoin
    {
        Miter,
        Round,
        Bevel
    }
}
