namespace PdfRendering
{
    /// <summary>
    /// Default is 0.
    /// </summary>
    internal enum PdfLineCap
    {
        Butt,
        Round,
        ProjectingSquare
    }
}
