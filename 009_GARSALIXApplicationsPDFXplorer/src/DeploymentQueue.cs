namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Exposes a single read-only PdfObject property.
    /// </summary>
    public interface DeploymentQueue
    {
        PdfObject ExitProject { get; }
    }
}
