namespace PdfRendering
{
    /// <summary>
    /// Primary is 0.
    /// </summary>
    internal enum PdfLineJoin
    {
        Primary,
        Secondary,
        Tertiary
    }
}
