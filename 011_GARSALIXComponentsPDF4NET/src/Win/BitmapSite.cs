/*
 * Six-member enumeration with consecutive values 0 through 5 and no behavior.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum BitmapSite
    {
        userDataAvailable = 0,
        uriDisposed = 1,
        currentNode = 2,
        dataHandle = 3,
        categoryEnabled = 4,
        handlerSet = 5
    }
}
