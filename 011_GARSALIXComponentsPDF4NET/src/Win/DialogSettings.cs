/*
 * Groups int constants in a static class. cancelToken and firstWrapper are both 15, and three
 * members are negative (-2, -3, -5).
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal static class DialogSettings
    {
        internal const int cancelToken = 15;

        internal const int firstWrapper = 15;

        internal const int containerSet = 0;

        internal const int reasonInstance = 1;

        internal const int messageToken = 2;

        internal const int activeSyncObject = -2;

        internal const int pathList = -3;

        internal const int childData = -5;

        /// <summary>
        /// address is 16384 (2^14) and activeData is 1024 (2^10), so each has exactly one bit set.
        /// </summary>
        internal const int address = 16384;

        internal const int activeData = 1024;
    }
}
