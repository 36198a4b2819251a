namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The content container that the page content items of ChunkQueue.cs (ResourceToken, EditorTable, GroupTree,
    /// EditorSettings) belong to: BatchBuild is the enclosing container (null at the top, the page), DisposeOptions
    /// the key of its entry in the document's structure lookup (0: none).
    /// </summary>
    public class ActionLayout
    {
        internal ActionLayout BatchBuild { get; set; }

        internal int DisposeOptions { get; set; }
    }
}
