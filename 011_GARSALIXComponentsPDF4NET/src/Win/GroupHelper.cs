using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Uses one bit per member from 1 to 16. pathList (31) is the OR of all five bits.
    /// </summary>
    [Flags]
    internal enum GroupHelper
    {
        cancelToken = 0,
        firstWrapper = 1,
        containerSet = 2,
        reasonInstance = 4,
        messageToken = 8,
        activeSyncObject = 16,
        /// <summary>
        /// 1 + 2 + 4 + 8 + 16 = 31, so HasFlag of any single member is true for pathList.
        /// </summary>
        pathList = 31
    }
}
