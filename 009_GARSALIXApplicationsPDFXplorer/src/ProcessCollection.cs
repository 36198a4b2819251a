namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Uses the table-based check character and the character table of AssistantFactory unchanged.
    /// </summary>
    public class ProcessCollection : AssistantFactory
    {
public ProcessCollection(){}public ProcessCollection(string keywordsID) : base(keywordsID) { }
}
}
