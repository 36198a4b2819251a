/*
 * Four sequential int values starting at 2, so 0, the default, matches no member.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum MenuItemDesigner : int
    {
        currentSession = 2,
        valuesDisposed = 3,
        urlDisposed = 4,
        messageInitialized = 5,
    }
}
