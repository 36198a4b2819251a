namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Exposes a single read-only ComponentLoader property.
    /// </summary>
    public interface DeploymentQueue
    {
        ComponentLoader ExitProject { get; }
    }
}
