using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Uses one bit per member from 1 to 32. childData (63) is the OR of all six bits.
    /// </summary>
    [Flags]
    internal enum IconSite
    {
        cancelToken = 0,
        firstWrapper = 1,
        containerSet = 2,
        reasonInstance = 4,
        messageToken = 8,
        activeSyncObject = 16,
        pathList = 32,
        /// <summary>
        /// 1 + 2 + 4 + 8 + 16 + 32 = 63, so every single-bit member tests true against childData.
        /// </summary>
        childData = 63
    }
}
