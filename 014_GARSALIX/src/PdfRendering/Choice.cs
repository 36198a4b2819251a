namespace PdfRendering
{
    /// <summary>
    /// Primary is 0.
    /// </summary>
    internal enum Choice
    {
        Primary,
        Secondary,
        Tertiary
    }
}
