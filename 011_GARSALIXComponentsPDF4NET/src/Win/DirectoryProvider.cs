/*
 * Sequential int values starting at -1 rather than 0, so default(DirectoryProvider) is
 * valuesDisposed, not currentSession.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum DirectoryProvider : int
    {
        currentSession = -1,
        valuesDisposed = 0,
        urlDisposed = 1,
        messageInitialized = 2,
        nextNames = 3,
        wrapperLength = 4,
        urlCache = 5,
        variableHeader = 6,
    }
}
