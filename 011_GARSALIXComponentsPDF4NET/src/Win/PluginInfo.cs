/*
 * Values run -1 through 6, so default(PluginInfo) is uriDisposed, not userDataAvailable.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum PluginInfo
    {
        userDataAvailable = -1,        
        uriDisposed = 0, 
        currentNode = 1, 
        dataHandle = 2, 
        categoryEnabled = 3, 
        handlerSet = 4, 
        syncObjectDisposed = 5, 
        lastTimer = 6
    }
}
