/*
 * Internal enum of twenty-one members numbered implicitly in declaration order, from keywordsID at
 * 0 to firstValues at 20.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal enum DriveStream
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection,
        urlLength,
        firstPropStore,
        linePosition,
        managerCache,
        activeWrapper,
        nextUrl,
        activePropStore,
        rootVariable,
        versionMap,
        pathCollection,
        reasonList,
        logCount,
        nodeInitialized,
        /// <summary>
        /// This last member has the value 20. Reordering or inserting members above it changes its
        /// value.
        /// </summary>
        firstValues
    }
}
