namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Orientation kind of an image source (QueueService.DisableOutline, RegistryType) and of a text item
    /// (ResourceToken.RebuildMethod, ChunkQueue.cs). Its callers only cast numbers from the hidden number table
    /// (QueueHelper.SearchFile) to it, so it names no values here.
    /// </summary>
    public enum OrientationKind
    {
    }
}
