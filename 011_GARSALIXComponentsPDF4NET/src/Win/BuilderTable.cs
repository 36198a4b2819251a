/*
 * Two-member int enum, 0 and 1, so default(BuilderTable) is currentSession.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum BuilderTable : int
    {
        currentSession = 0,
        valuesDisposed = 1,
    }
}
