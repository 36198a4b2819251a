/*
 * Twenty-nine enum members are numbered implicitly from 0 (keywordsID) to 28 (captionPosition).
 * The type is public, but it is marked to stay out of editor completion lists.
 */
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// EditorBrowsable Never hides the type from IntelliSense in projects that reference the
    /// compiled assembly. It stays public, and any code can still name and use it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum ContextTree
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
        firstValues,
        categoryCount,
        cancelAvailable,
        windowMap,
        rootReason,
        wrapperInitialized,
        lineID,
        keywordsList,
        captionPosition
    }
}
