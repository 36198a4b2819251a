/*
 * Groups five integer fields with three four-element arrays, one of bool and two of int, all
 * allocated per instance and starting at zero or false.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ServerInfo
    {
        internal int parentSyncObject = 0;
        internal int parentUri; 
        internal int filterMap; 
        internal int valuesPosition; 
        internal int lastCaption; 
        internal bool[] activeManager = new bool[4];
        internal int[] currentHandler = new int[4];
        internal int[] variableInstance = new int[4];
    }
}
