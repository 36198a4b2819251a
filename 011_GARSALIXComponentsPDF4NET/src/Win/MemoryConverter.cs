/*
 * Marked as flags, yet values run 0 to 6, so 3 equals uriDisposed | currentNode.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    [Flags]
    enum MemoryConverter
    {
        userDataAvailable = 0,
        uriDisposed = 1,
        currentNode = 2,
        dataHandle = 3,
        categoryEnabled = 4,
        handlerSet = 5,
        syncObjectDisposed = 6
    }
}
