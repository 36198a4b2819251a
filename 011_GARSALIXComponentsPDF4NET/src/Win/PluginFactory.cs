/*
 * Declares four members numbered 0 to 3. The trailing comma is allowed.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal enum PluginFactory
    {
        cancelToken,
        firstWrapper,
        containerSet,
        reasonInstance,
    }
}
