/*
 * Internal void callback that receives a ServerType and a ConditionFactory.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal delegate void PackageResolver(ServerType sh, ConditionFactory gs);
}
