namespace GARSALIX.Applications.PDFXplorer
{
  /// <summary>
  /// This class is designed to store properties associated with dockingPane controls 
  /// </summary>
  public class DockingPaneOptions
  {
    /// <summary>
    /// Const values are compiled into calling assemblies, so changing one requires rebuilding those
    /// callers.
    /// </summary>
    public const string keywordsID = "Graph";
    public const string windowAvailable = "Paperclip";
    public const string firstCategory = "PushPin";
    public const string lastHandler = "Tag";

    // This class cannot be instantiated since it only contains public fields.
    private DockingPaneOptions()
    { }
  }
}
