/*
 * Six sequential int values from 0 to 5, with the same names and values as AspectSet.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum MenuQueue : int
    {
        currentSession = 0,
        valuesDisposed = 1,
        urlDisposed = 2,
        messageInitialized = 3,
        nextNames = 4,
        wrapperLength = 5,
    }
}
