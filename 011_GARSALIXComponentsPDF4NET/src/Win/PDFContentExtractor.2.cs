/*
 * Declares internal enumerations and one static class of integer constants that reuse a common set
 * of member names. It holds values only, with no methods, and every member takes the explicit
 * number written beside it.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Members count up from 0 by one, so each value equals the member's position in the list.
    /// </summary>
    internal enum BuilderStream
    {
        reasonLength = 0,
        lineDisposed = 1,
        variableDisposed = 2,
        queryAvailable = 3,
        filterMap = 4,
    }

    internal enum DialogStream
    {
        reasonLength = 0,
        lineDisposed = 1,
        variableDisposed = 2,
    }

    internal enum DomainAttribute
    {
        reasonLength = 0,
        lineDisposed = 1,
    }

    internal enum DomainQueue
    {
        reasonLength = 0,
        lineDisposed = 1,
        variableDisposed = 2,
        queryAvailable = 3,
        filterMap = 4,
        namesAvailable = 5,
        activeVariable = 6,
        nodeMap = 7,
        idAvailable = 8,
        /// <summary>
        /// generatorList breaks the ascending run: it is -2 while the other members count 0 through
        /// 8, so a check for values from 0 to 8 excludes it.
        /// </summary>
        generatorList = -2,
    }

    internal enum EmulatorLoader
    {
        reasonLength = 0,
        lineDisposed = 1,
        variableDisposed = 2,
        queryAvailable = 3,
        filterMap = 4,
        namesAvailable = 5,
    }

    /// <summary>
    /// The only named bit is 1; the zero value and any other bits carry no name, so ToString prints
    /// them as plain numbers.
    /// </summary>
    [Flags]
    internal enum FunctionAttribute
    {
        reasonLength = 1,
    }

    internal enum LineContext
    {
        reasonLength = 0,
        lineDisposed = 1,
    }

    /// <summary>
    /// Numbering starts at 2, so default(MemorySerializer), which is 0, equals no named member.
    /// </summary>
    internal enum MemorySerializer
    {
        reasonLength = 2,
        lineDisposed = 3,
        variableDisposed = 4,
        queryAvailable = 5,
    }

    internal static class MenuItemEditor
    {
        /// <summary>
        /// reasonLength and lineDisposed are both 15, so comparisons cannot tell them apart.
        /// idAvailable (16384) and generatorList (1024) are powers of two, unlike the small and
        /// negative values beside them.
        /// </summary>
        internal const int reasonLength = 15;
        internal const int lineDisposed = 15;
        internal const int variableDisposed = 0;
        internal const int queryAvailable = 1;
        internal const int filterMap = 2;
        internal const int namesAvailable = -2;
        internal const int activeVariable = -3;
        internal const int nodeMap = -5;
        internal const int idAvailable = 16384;
        internal const int generatorList = 1024;
    }

    internal enum PageProvider
    {
        reasonLength = 0,
        lineDisposed = 1,
        variableDisposed = 2,
    }

    internal enum PaneDictionary
    {
        /// <summary>
        /// Values start at 254 and climb with gaps, such as 259 to 262 and 342 to 512, and lineSet
        /// stands far apart at 33432. Casting an integer that is not in this list gives an unnamed
        /// value rather than an error.
        /// </summary>
        reasonLength = 254,
        lineDisposed = 255,
        variableDisposed = 256,
        queryAvailable = 257,
        filterMap = 258,
        namesAvailable = 259,
        activeVariable = 262,
        nodeMap = 263,
        idAvailable = 264,
        generatorList = 265,
        userDataCount = 266,
        previousQuery = 269,
        namesInstance = 270,
        outputCollection = 271,
        variableLength = 272,
        lastGenerator = 273,
        rootVariable = 274,
        rootPath = 277,
        lastUserData = 278,
        firstWindow = 279,
        previousColor = 280,
        lockHandle = 281,
        colorID = 282,
        filterCollection = 283,
        propStoreEnabled = 284,
        currentFont = 285,
        logHeader = 286,
        previousName = 287,
        syncObjectInitialized = 288,
        logLength = 289,
        queryEnabled = 290,
        valuesSet = 291,
        uriLength = 292,
        sessionCache = 293,
        propStoreCollection = 296,
        lastColor = 297,
        managerInstance = 301,
        handlerSet = 305,
        childContainer = 306,
        reasonMap = 315,
        parentColor = 316,
        filterHandle = 317,
        addressInstance = 318,
        firstWrapper = 319,
        currentTimer = 320,
        syncObjectMap = 321,
        previousFilter = 322,
        variable = 323,
        addressInitialized = 324,
        urlMap = 325,
        lockList = 332,
        syncObjectCache = 333,
        namesCache = 334,
        windowToken = 336,
        uriInstance = 337,
        categoryToken = 338,
        rootVersion = 339,
        userDataPosition = 340,
        nextKeywords = 341,
        categoryHandle = 342,
        captionMap = 512,
        handlerDisposed = 513,
        nameDisposed = 514,
        windowSet = 515,
        childSyncObject = 517,
        uri = 518,
        nextOptions = 519,
        previousNames = 520,
        childVersion = 521,
        activeValues = 529,
        lastName = 530,
        lineToken = 531,
        logMap = 532,
        lineSet = 33432,
    }

    internal enum RegistryOptions
    {
        reasonLength = 0,
        lineDisposed = 1,
        variableDisposed = 2,
        queryAvailable = 3,
        filterMap = 4,
    }

    [Flags]
    internal enum ServerProvider
    {
        reasonLength = 0,
        lineDisposed = 1,
        variableDisposed = 2,
        queryAvailable = 3,
        filterMap = 4,
        namesAvailable = 5,
        activeVariable = 6,
    }
}
