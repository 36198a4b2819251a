namespace PdfRendering
{
    /// <summary>
    /// Butt is 0.
    /// </summary>
    internal enum PdfLineCap
    {
        Butt,
        Round,
        ProjectingSquare
    }
}
