/*
 * Defines the named numeric codes, bit flags and contracts shared by other code in this namespace;
 * nothing here runs on its own. Most of the types are plain enums whose members are numbered in
 * sequence from 0, while a few start elsewhere, skip a value or jump to a negative number. The
 * flag enums are meant to be combined with bitwise OR and tested with AND. Some enums give two
 * names the same value. The interface and the delegate both pass a save context and a long object
 * number, which lets implementations and callbacks work with the same numbering.
 */
using System;
using System.IO;
using System.ComponentModel.Design.Serialization;
using System.Security;
using System.Xml.Serialization;
using System.Runtime.InteropServices.ComTypes;
namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Runs from -1 to 6 in steps of one. Because default(MenuItemHelper) is 0, an uninitialised
    /// field reads as managerMap, not lastHandler.
    /// </summary>
    enum MenuItemHelper
    {
        lastHandler = -1,
        managerMap = 0,
        messageCount = 1,
        managerPosition = 2,
        activeWindow = 3,
        urlDisposed = 4,
        propStoreDisposed = 5,
        previousAddress = 6
    }
    /// <summary>
    /// Three sequential codes, 0 to 2, so the default value is lastHandler.
    /// </summary>
    enum MethodProvider
    {
        lastHandler = 0,
        managerMap = 1,
        messageCount = 2
    }
    /// <summary>
    /// The five single-bit members use bits 0 to 4. propStoreDisposed is 0x1f, which is 1+2+4+8+16,
    /// so it equals all five flags ORed together. For example, managerMap | messageCount is 3, and
    /// 3 &amp; propStoreDisposed is still 3.
    /// </summary>
    [Flags()]
    enum NetworkCollection : int
    {
        lastHandler = 0x0000,
        managerMap = 0x0001,
        messageCount = 0x0002,
        managerPosition = 0x00000004,
        activeWindow = 0x0000008,
        urlDisposed = 0x000000010,
        propStoreDisposed = 0x00001f
    }
    /// <summary>
    /// Values are implicit. The first member is 0 and each later one is one more than the member
    /// before it, so query is 21. nextLock is given the value of query, so it is also 21, and
    /// childOptions carries on from there at 22, ending with optionsID at 30. Enum.ToString on 21
    /// may return either name.
    /// </summary>
    enum NodeCollection
    {
        lastHandler,
        managerMap,
        messageCount,
        managerPosition,
        activeWindow,
        urlDisposed,
        propStoreDisposed,
        previousAddress,
        variableID,
        currentManager,
        dataList,
        dataHeader,
        filterAvailable,
        outputHandle,
        handlerCollection,
        managerHeader,
        lastId,
        idLength,
        colorAvailable,
        rootVersion,
        fontCache,
        query,
        nextLock = query,
        childOptions,
        rootUserData,
        idCache,
        namesCollection,
        addressHandle,
        line,
        previousLine,
        reasonDisposed,
        optionsID
    }
    /// <summary>
    /// Every named member except lastHandler (0) has an explicit 32-bit value, and the members are
    /// not ordered by value. Some values repeat. namesInstance and syncObjectToken share
    /// 1801547361, nodeCollection and outputDisposed share 1869773153, and nextOutput and
    /// rootFilter share 1869773106. ToString and Enum.GetName on a shared value may report either
    /// name, so comparisons should use the numeric value.
    /// </summary>
    enum OptionsType :int
    {
        lastHandler = 0,
        managerMap = 1633971309,
        messageCount = 1634234221,
        managerPosition = 1751938423,
        activeWindow = 1634885986,
        urlDisposed = 1634889070,
        propStoreDisposed = 1635152756,
        previousAddress = 1650551913,
        variableID = 1650552181,
        currentManager = 1650553715,
        dataList = 1650553963,
        dataHeader = 1650814567,
        filterAvailable = 1651402546,
        outputHandle = 1651010419,
        handlerCollection = 1651470447,
        managerHeader = 1651663208,
        lastId = 1651663209,
        idLength = 1651861353,
        colorAvailable = 1651861604,
        rootVersion = 1652128365,
        fontCache = 1667329651,
        query = 1667330665,
        childOptions = 1634166882,
        rootUserData = 1667328877,
        idCache = 1667785069,
        namesCollection = 1667786098,
        addressHandle = 1751215721,
        line = 1668247668,
        previousLine = 1668313716,
        reasonDisposed = 1668903532,
        optionsID = 1145457748,
        nextLock = 1685287540,
        pathCount = 1684371041,
        reasonList = 1684370994,
        lastAddress = 1685022578,
        childLog = 1685418092,
        parentTimer = 1701280112,
        pathInitialized = 1701601889,
        dataLength = 1701607789,
        firstUserData = 1702127721,
        childSession = 1734700914,
        namesInitialized = 1735156071,
        currentNode = 1735357544,
        categoryCollection = 1735549294,
        dataEnabled = 1735550315,
        rootName = 1735748210,
        sessionToken = 1735029298,
        managerHandle = 1735356007,
        logSet = 1735750261,
        firstTimer = 1735750194,
        pathID = 1751215719,
        lastContainer = 1784769903,
        lockInstance = 1919903847,
        generatorCollection = 1751215727,
        generator = 1751217266,
        categoryInitialized = 1751474802,
        namesInstance = 1801547361,
        outputList = 1634889065,
        addressInstance = 1885891689,
        pathAvailable = 1886549097,
        @lock = 1784772193,
        urlMap = 1802791017,
        lastUrl = 1802396769,
        reasonCache = 1802396722,
        syncObjectToken = 1801547361,
        timerLength = 1801546857,
        parentColor = 1802002802,
        addressAvailable = 1802005874,
        nextOptions = 1802006378,
        colorSet = 1936289380,
        firstColor = 1818324768,
        categoryCache = 1818326126,
        versionCollection = 1818587235,
        propStoreSet = 1818848610,
        propStoreCache = 1818848865,
        keywordsSet = 1818848866,
        userDataDisposed = 1818850165,
        dataPosition = 1819894633,
        previousUserData = 1819894889,
        lastMessage = 1835100266,
        rootCategory = 1835101025,
        queryAvailable = 1835825517,
        outputInitialized = 1835822386,
        currentOptions = 1835101796,
        dataToken = 1835101801,
        activePath = 1835102819,
        userData = 1735356013,
        nodeMap = 1835103336,
        childUri = 2053993576,
        timerInitialized = 1835361382,
        managerCollection = 1836344681,
        wrapperHandle = 1835363940,
        currentLock = 1835364963,
        categoryDisposed = 1835364975,
        lastSyncObject = 1886155364,
        pathLength = 1836016745,
        captionAvailable = 1836019303,
        previousNames = 1836216175,
        propStore = 1836412020,
        syncObjectHandle = 1836413795,
        windowCollection = 1836674418,
        reasonSet = 1836674354,
        pathCollection = 1851941236,
        currentKeywords = 1851879012,
        logCollection = 1852143457,
        cancelSet = 1952541813,
        containerToken = 1311206255,
        nextSession = 1853057141,
        userDataEnabled = 1752002160,
        nodeCollection = 1869773153,
        nextOutput = 1869773106,
        firstSession = 1869046125,
        handlerLength = 1869374315,
        rootOptions = 1769234796,
        generatorToken = 1752526439,
        optionsLength = 1851880034,
        fontLength = 1885696621,
        filterToken = 2020631919,
        childColor = 1936680815,
        versionMap = 1935766114,
        pathList = 1869769576,
        outputDisposed = 1869773153,
        rootFilter = 1869773106,
        fontAvailable = 1869834085,
        parentVersion = 1869835617,
        lockEnabled = 1752002151,
        generatorInitialized = 1885432941,
        urlPosition = 1885435235,
        currentQuery = 1885888871,
        nodePosition = 1885892216,
        wrapperCollection = 1885891696,
        parentSession = 1919577703,
        uriID = 1920298610,
        lastOptions = 1935764850,
        uriDisposed = 1935766898,
        uriPosition = 1936224868,
        keywordsAvailable = 1936220535,
        optionsEnabled = 1936286820,
        parentWindow = 1936158327,
        versionToken = 1936289384,
        categoryID = 1936680804,
        userDataCollection = 1936683617,
        rootPropStore = 1936685423,
        rootLog = 2020832632,
        queryMap = 1937075812,
        handlerCount = 1937337455,
        messageLength = 1937338979,
        queryHandle = 1952935015,
        firstOutput = 1952540514,
        nextQuery = 1952541797,
        firstNode = 1818324577,
        parentSyncObject = 1952544372,
        queryInstance = 1952541554,
        keywordsCache = 1952542060,
        keywordsList = 1953328178,
        urlHandle = 1952542311,
        rootHandler = 1952803957,
        dataMap = 1952803890,
        currentLine = 1952997729,
        reasonPosition = 1952997737,
        linePosition = 1953063540,
        urlSet = 1952869991,
        propStoreMap = 1953067624,
        lastUserData = 1969709426,
        idToken = 1986095392,
        captionHandle = 2003003503,
        idCount = 2002874977,
        wrapperID = 2036932640,
        dataID = 2053205602
    }
    /// <summary>
    /// The five low members each take one bit, 0x01 to 0x10. urlDisposed is the mask 0xff00, which
    /// covers bits 8 to 15 and does not overlap the low bits. For example, 0x1203 &amp; urlDisposed
    /// gives 0x1200, and 0x1203 &amp; (lastHandler | managerMap) gives 0x3.
    /// </summary>
    [Flags()]
    enum OutlineConverter :int
    {
        lastHandler = 0x0001,
        managerMap = 0x0002,
        messageCount = 0x0004,
        managerPosition = 0x0008,
        activeWindow = 0x0010,
        urlDisposed = 0x0ff00
    }
    /// <summary>
    /// Five sequential codes, 0 to 4.
    /// </summary>
    enum PathOptions
    {
        lastHandler,
        managerMap,
        messageCount,
        managerPosition,
        activeWindow
    }
    /// <summary>
    /// Declares a single bit, 0x0001. A value of 0 has no name, so a cleared instance prints as
    /// "0".
    /// </summary>
    [Flags()]
    enum PcitureStack : int
    {
        lastHandler = 0x0001
    }
    /// <summary>
    /// Twenty-four implicit codes, from 0 for lastHandler to 23 for rootUserData. There are no gaps
    /// or aliases, so each value maps back to one name.
    /// </summary>
    enum ProcessLoader
    {
        lastHandler,
        managerMap,
        messageCount,
        managerPosition,
        activeWindow,
        urlDisposed,
        propStoreDisposed,
        previousAddress,
        variableID,
        currentManager,
        dataList,
        dataHeader,
        filterAvailable,
        outputHandle,
        handlerCollection,
        managerHeader,
        lastId,
        idLength,
        colorAvailable,
        rootVersion,
        fontCache,
        query,
        childOptions,
        rootUserData
    }
    /// <summary>
    /// Six sequential codes, 0 to 5.
    /// </summary>
    enum ProcessScope
    {
        lastHandler,
        managerMap,
        messageCount,
        managerPosition,
        activeWindow,
        urlDisposed
    }
    /// <summary>
    /// A static class of internal integer constants, not an enum, so the values are plain ints with
    /// no type checking. lastHandler and managerMap both equal 15. Three values are negative (-2,
    /// -3 and -5), and two are powers of two: variableID is 0x4000 (16384) and currentManager is
    /// 0x400 (1024). As consts, they are fixed into each use at compile time.
    /// </summary>
    static class RegistryEditor
    {
        internal const int lastHandler = 15;
        internal const int managerMap = 15;
        internal const int messageCount = 0;
        internal const int managerPosition = 1;
        internal const int activeWindow = 2;
        internal const int urlDisposed = -2;
        internal const int propStoreDisposed = -3;
        internal const int previousAddress = -5;
        internal const int variableID = 0x4000;
        internal const int currentManager = 0x400;
    }
    /// <summary>
    /// A contract that carries a long Number and pairs each of two operations, assigning an object
    /// number and writing, with a NoCheck variant. Every method receives the save context as an
    /// untyped object, so implementations must cast it to whatever they expect.
    /// </summary>
    interface ResourceManager
    {
        long Number { get; set; }
        /// <summary>
        /// Returns bool, unlike the other methods, so callers can branch on the result for a given
        /// save context.
        /// </summary>
        bool ProcessObject(object saveContext);
        /// <summary>
        /// Takes and returns a long object number. What the NoCheck overload below skips is left to
        /// each implementation.
        /// </summary>
        long AssignObjectNumber(object saveContext, long objectNumber);
        long AssignObjectNumberNoCheck(object saveContext, long objectNumber);
        /// <summary>
        /// Receives the object number as a parameter alongside the Number property, so callers
        /// choose which number is written.
        /// </summary>
        void Write(object saveContext, long objectNumber);
        void WriteNoCheck(object saveContext, long objectNumber);
    }



    /// <summary>
    /// Codes 0 to 6 are implicit. previousAddress is then set to 8, so 7 has no name and ToString
    /// on 7 gives "7".
    /// </summary>
    enum SelectionHelper
    {
        lastHandler,
        managerMap,
        messageCount,
        managerPosition,
        activeWindow,
        urlDisposed,
        propStoreDisposed,
        previousAddress = 8
    }
    /// <summary>
    /// Callback shape for handlers that take a source stream together with a MethodSite save
    /// context and a long object number. Here the context is typed MethodSite, unlike the untyped
    /// object used by the interface methods above.
    /// </summary>
    delegate void SolutionLayout(Stream sourceStream, MethodSite saveContext, long objectNumber);


    /// <summary>
    /// Five sequential codes, 0 to 4.
    /// </summary>
    enum TextFileList
    {
        lastHandler,
        managerMap,
        messageCount,
        managerPosition,
        activeWindow
    }
    /// <summary>
    /// Codes 0 to 8 run in sequence, then currentManager breaks the run at -2. Code that loops from
    /// the lowest to the highest value or casts to an unsigned type must allow for that negative
    /// member.
    /// </summary>
    enum TextFileManager
    {
        lastHandler,
        managerMap,
        messageCount,
        managerPosition,
        activeWindow,
        urlDisposed,
        propStoreDisposed,
        previousAddress,
        variableID,
        currentManager = -2
    }
    /// <summary>
    /// Numbering starts at 2, so the members are 2, 3, 4 and 5. default(TreeNodeCollection) is 0,
    /// which matches no member.
    /// </summary>
    enum TreeNodeCollection
    {
        lastHandler = 2,
        managerMap,
        messageCount,
        managerPosition
    }
    /// <summary>
    /// The members are single bits but are not listed in bit order. propStoreDisposed and
    /// outputHandle are both 0x2000000, so HasFlag on either tests the same bit. For example,
    /// lastHandler | managerMap | messageCount is 0x07, and ORing in previousAddress | variableID
    /// adds 0x3000, giving 0x3007.
    /// </summary>
    [Flags()]
    enum WindowAttribute :int
    {
        lastHandler = 0x01,
        managerMap = 0x02,
        messageCount = 0x04,
        managerPosition = 0x4000,
        activeWindow = 0x8000,
        urlDisposed = 0x10000,
        propStoreDisposed = 0x2000000,
        previousAddress = 0x1000,
        variableID = 0x2000,
        currentManager = 0x100000,
        dataList = 0x400000,
        dataHeader = 0x800000,
        filterAvailable = 0x01000000,
        outputHandle = 0x2000000,
        handlerCollection = 0x20000,
        managerHeader = 0x40000,
        lastId = 0x80000,
        idLength = 0x200000,
        /// <summary>
        /// colorAvailable, 0x4000000, is the highest bit used. All bits at or above 0x8000000 are
        /// unnamed.
        /// </summary>
        colorAvailable = 0x4000000
    }
}
