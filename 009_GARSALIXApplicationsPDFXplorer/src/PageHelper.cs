namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The FormSerializer entries of a FunctionTree (FunctionTree's constructors in StreamResolver.cs; ServerLayout adds to
    /// it and reads entry 0 through FunctionTree.ToggleDialog), the level above CommandList. No file names the key under
    /// which FunctionTree's dictionary would hold them, so the entries live in this list only and nothing is loaded
    /// from a read dictionary.
    /// </summary>
    public class PageHelper : System.Collections.ObjectModel.Collection<FormSerializer>
    {
        readonly FunctionTree keywordsID;
        readonly PackageQueue windowAvailable;

        internal PageHelper(FunctionTree keywordsID, PackageQueue windowAvailable)
        {
            this.keywordsID = keywordsID;
            this.windowAvailable = windowAvailable;
        }
    }
}
