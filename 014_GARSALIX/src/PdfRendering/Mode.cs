namespace PdfRendering
{
    /// <summary>
    /// Default is 0.
    /// </summary>
    internal enum Mode
    {
        Default,
        Alternate,
        Extended
    }
}
