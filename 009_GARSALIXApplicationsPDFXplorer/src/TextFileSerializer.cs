namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Base for document checkers. The default members do nothing, so a subclass overrides only the
    /// stages it needs.
    /// </summary>
    public abstract class TextFileSerializer
    {
        /// <summary>Text entries, read under this name by its callers: the same string table as LineManager.</summary>
        internal static string ShowBuilder(int keywordsID) => LineManager.ExtractControl(keywordsID);
        protected TextFileSerializer()        
        {            
        }

        internal virtual void DeleteDomain(ClientSerializer keywordsID, bool windowAvailable)
        {
        }

        internal virtual void DeployEditor(ClientSerializer keywordsID)
        {
        }               
    }
}
