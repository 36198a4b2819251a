using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Marked [Flags], but the values run 0 to 6 in sequence. Their bits therefore overlap:
    /// reasonInstance (3) is firstWrapper | containerSet.
    /// </summary>
    [Flags]
    internal enum FunctionLayout
    {
        cancelToken = 0,
        firstWrapper = 1,
        containerSet = 2,
        reasonInstance = 3,
        messageToken = 4,
        /// <summary>
        /// activeSyncObject (5) equals firstWrapper | messageToken, so HasFlag(firstWrapper) is
        /// true for it.
        /// </summary>
        activeSyncObject = 5,
        pathList = 6
    }
}
