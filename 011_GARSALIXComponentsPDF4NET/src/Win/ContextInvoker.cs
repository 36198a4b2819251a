/*
 * Five-member enumeration with consecutive values 0 through 4, no behavior.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum ContextInvoker
    {
        userDataAvailable = 0,
        uriDisposed = 1,
        currentNode = 2,
        dataHandle = 3,
        categoryEnabled = 4,
    }
}
