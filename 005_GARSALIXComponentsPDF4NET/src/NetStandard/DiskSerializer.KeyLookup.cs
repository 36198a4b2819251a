/*
 * Translates a key through two parallel static arrays: the key's index in the first array selects
 * the result from the second.
 */
using System;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    partial class DiskSerializer
    {
        private static string[] activeManager;
        private static string[] parentSyncObject;

        // Methods
        internal static string AddAddin(string key)
        {
            string result = "";
            int index = Array.IndexOf<string>(activeManager, key);
            // An absent key, or an index past the end of the second array, gives an empty string.
            if (index >= 0 && index < parentSyncObject.Length)
            {
                result = parentSyncObject[index];
            }
            return result;
        }
    }
}
