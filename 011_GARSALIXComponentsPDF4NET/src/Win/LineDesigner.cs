/*
 * Values run 2 through 5, so default(LineDesigner) matches no member.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    enum LineDesigner
    {
        userDataAvailable = 2,
        uriDisposed = 3,
        currentNode = 4,
        dataHandle = 5
    }
}
