/*
 * Static holder of integer constants: two equal 0x0f, three are small negatives, and 16384 and
 * 1024 are powers of two.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    static class PaneType
    {
        internal const int userDataAvailable = 0x0f;
        internal const int uriDisposed = 0x0f;
        internal const int currentNode = 0;
        internal const int dataHandle = 1;
        internal const int categoryEnabled = 2;
        internal const int handlerSet = -2;
        internal const int syncObjectDisposed = -3;
        internal const int lastTimer = -5;
        internal const int handlerPosition = 16384;
        internal const int optionsCount = 1024;
    }
}
