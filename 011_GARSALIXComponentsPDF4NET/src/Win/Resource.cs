/*
 * Two-member enumeration; default(Resource) is userDataAvailable, whose value is 0.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum Resource
    {
        userDataAvailable = 0,
        uriDisposed = 1
    }
}
