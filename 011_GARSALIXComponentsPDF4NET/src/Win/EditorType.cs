/*
 * Values run 0 through 6 and then 8; no member has the value 7.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum EditorType
    {
        userDataAvailable = 0,
        uriDisposed = 1,        
        currentNode = 2,
        dataHandle = 3,
        categoryEnabled = 4,
        handlerSet = 5,
        syncObjectDisposed = 6,
        lastTimer = 8
    }
}
