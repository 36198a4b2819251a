namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Returns an array of PdfObject instances.
    /// </summary>
    internal interface EmulatorContext
    {
        PdfObject[] ToggleMenu();
    }
}
