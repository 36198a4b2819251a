/*
 * Three sequential int values, 0 to 2, with currentSession as the zero default.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum CommandDesigner : int
    {
        currentSession = 0,
        valuesDisposed = 1,
        urlDisposed = 2,
    }
}
