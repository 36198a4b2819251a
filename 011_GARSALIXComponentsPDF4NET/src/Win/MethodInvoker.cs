/*
 * Five sequential int values, 0 through 4, with currentSession as the default.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum MethodInvoker : int
    {
        currentSession = 0,
        valuesDisposed = 1,
        urlDisposed = 2,
        messageInitialized = 3,
        nextNames = 4,
    }
}
