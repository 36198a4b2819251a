/*
 * Declares one part of an internal partial class, with an empty public parameterless constructor.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal partial class NetworkDesigner
    {
        public NetworkDesigner()
        {
        }
    }
}
