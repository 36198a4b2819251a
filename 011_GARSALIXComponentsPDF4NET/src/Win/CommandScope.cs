/*
 * Four sequential int values, 0 through 3, with no Flags attribute on the enum.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum CommandScope : int
    {
        currentSession = 0,
        valuesDisposed = 1,
        urlDisposed = 2,
        messageInitialized = 3,
    }
}
