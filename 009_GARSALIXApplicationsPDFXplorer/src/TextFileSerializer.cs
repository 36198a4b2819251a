namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Base for document checkers. The default members do nothing, so a subclass overrides only the
    /// stages it needs.
    /// </summary>
    public abstract class TextFileSerializer
    {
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
