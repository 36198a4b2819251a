namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Returns an array of ComponentLoader instances.
    /// </summary>
    internal interface EmulatorContext
    {
        ComponentLoader[] ToggleMenu();
    }
}
