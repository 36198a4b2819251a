/*
 * Owns one PaneResolver whose ControlSite counters start at the DirectoryContext's PrintNode, and
 * serves RegisterSymbol by drawing a site from that pool for the given FunctionInvoker.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class ImageStack : DomainLoader
    {
        private PaneResolver captionToken;
        internal ImageStack(AddinDictionary wrapperSet, DirectoryContext colorInitialized) : base(wrapperSet, colorInitialized)
        {
            captionToken = new PaneResolver(colorInitialized.PrintNode);
        }
        
        internal override BookmarkContext RegisterSymbol(FunctionInvoker wrapperSet)
        {
            return captionToken.ProcessOutline(wrapperSet);
        }
    }

}
