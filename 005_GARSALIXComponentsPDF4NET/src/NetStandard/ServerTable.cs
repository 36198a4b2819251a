/*
 * Holds five integer fields with no behaviour, all starting at zero.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ServerTable
    {
        internal int activeManager;
        internal int parentSyncObject; 
        internal int currentHandler; 
        internal int variableInstance; 
        internal int parentUri; 
    }
}
