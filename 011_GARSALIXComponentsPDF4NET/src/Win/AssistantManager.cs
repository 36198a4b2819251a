/*
 * Integer constants with no behaviour: AMOUNT and ASMIN share 15, state-like codes range from -5
 * to 2, and NEW and NUMBERED are powers of two.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    #region Class AssistantManager

    internal static class AssistantManager
    {
        internal const int AMOUNT = 15;
        internal const int ASMIN = 15;

        internal const int UNUSED = 0;
        internal const int FREE = 1;
        internal const int INUSE = 2;
        internal const int RESERVED = -2;
        internal const int DONE = -3;
        internal const int REMOVED = -5;
        internal const int NEW = 16384;
        internal const int NUMBERED = 1024;
    }

    #endregion
}
