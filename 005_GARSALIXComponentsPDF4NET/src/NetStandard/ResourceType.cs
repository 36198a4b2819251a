/*
 * Holds four arrays that are allocated and zero-filled with each instance: three of length 17 and
 * one of length 256.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ResourceType
    {
        internal int[] activeManager = new int[17];
        internal short[] parentSyncObject = new short[17];
        internal short[] currentHandler = new short[17];
        internal int[] variableInstance = new int[256];
    }
}
