/*
 * Declares two members, 0 and 1. default(DeploymentSet) is cancelToken.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal enum DeploymentSet
    {
        cancelToken,
        firstWrapper
    }
}
