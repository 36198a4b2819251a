/*
 * Derives each value from arithmetic on 8, 16 and 256. cancelToken is 9 and firstWrapper is 12.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal enum LineSet
    {
        cancelToken = 8 + 1,
        firstWrapper = 8 + 1 + 2 + 1,
        /// <summary>
        /// containerSet is 4096 and pathList is 4097. reasonInstance is 256, and messageToken and
        /// activeSyncObject follow it as 257 and 258.
        /// </summary>
        containerSet = 16 * 256,
        reasonInstance = 256,
        messageToken = 256 + 1,
        activeSyncObject = 256 + 2,
        pathList = 16 * 256 + 1
    }
}
