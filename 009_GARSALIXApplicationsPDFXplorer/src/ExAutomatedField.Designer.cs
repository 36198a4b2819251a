#pragma warning disable 1591

namespace GARSALIX.Applications.PDFXplorer
{
    public enum PaneLayout
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
    }

    interface PaneManager
    {
        bool ExtractControl(IconProvider keywordsID, ReferenceContext windowAvailable, GlyphBuffer firstCategory);
    }
    public enum PaneProvider
    {
        keywordsID,
        windowAvailable,
    }
    [System.Flags]
    public enum PaneScope
    {
        keywordsID,
        windowAvailable,
        firstCategory,
    }
    public enum PartitionSet
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection,
        // Names that callers use (SymbolSite); no file shows which kind each one is, so each matches no other member.
        Filled = 7,
    }

    enum PathContext
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
    }
    public enum PathOptions
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
    }
    public enum PathStack
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        // The page modes under the names FileLayout uses, in the same order.
        DetachOutline = keywordsID, BuildConfig = windowAvailable, MoveToken = firstCategory,
        ExtractConfig = lastHandler, OpenHandler = previousLock, AssignProcess,
    }
    public enum PcitureEditor
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
    }
    public enum PluginAttribute
    {
        keywordsID,
        windowAvailable,
        firstCategory,
    }
    public enum PluginStack
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection,
        urlLength,
    }
    public interface ProcessQueue
    {

        char ExtractControl(byte keywordsID);
        byte SearchFile(char keywordsID);
    }
    public enum ProjectProvider
    {
        keywordsID = -1,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock = 101,
        uriSet,
        urlCollection,
        urlLength = 201,
        firstPropStore,
    }

    enum ProjectSite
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
        // Names ContentStreamParser's content loop uses, seen from the renderer's twin loop (013 PDFContentParser: const_13 operator,
        // const_10/const_14 end (pair, one shared branch), const_16 dictionary, const_18 array, const_22 name, const_23 string), whose
        // const_N match these members by position in 013 ObjectReader.ParseArray and this part's ReferenceService.BuildFile.
        NAVIGATE_TEXTFILE = activePropStore, EXIT_MENUITEM = managerCache, EXIT_TEXTFILE = rootVariable, GROUP_PARSING = pathCollection,
        GROUP_SNIPPETS = logCount, PUBLISH_MENU = cancelAvailable, PUBLISH_TEXTFILE = windowMap,
        // PackageOptions' kinds, seen from the twin 011 PDFPostScriptFunction.ParseInstructions, whose lexer enum ProcessLoader (011 Win.2.cs:303,
        // declared in order; its content parser uses the same positions as above): outputHandle 13 operator, fontCache 20 '{', query 21 '}'.
        Keyword = activePropStore, ProcedureStart = firstValues, ProcedureEnd = categoryCount,
        // Assistant's object scan, seen from its twin 011 PaneScope.cs:2141-2222 (lexer enum PaneInvoker, declared in order): urlCache 6 obj,
        // cancelInstance 16 dictionary, idToken 15 skip a byte, currentData 14 end (013 PdfDocument.cs:1689-1784 agrees for 6, 16, 14).
        actionResource = urlCollection, availableResource = pathCollection, dataContainer = versionMap, unDefined = rootVariable,
        // StubHelper's CMap loop, seen from its twin 011 NodeProvider.cs:459-590 (ProcessLoader: dataList/handlerCollection end (pair),
        // lastHandler number, colorAvailable '[' also copied raw inside the array, rootVersion ']', rootUserData string, outputHandle operator).
        Error = managerCache, EndOfFile = rootVariable, ArrayStart = logCount, LiteralString = logCount, ArrayEnd = nodeInitialized,
        HexString = windowMap, Operator = activePropStore, Number = keywordsID,
        // Names that callers use (PackageOptions); no file shows which kind each one is, so each matches no other member.
        Comment = 24,
    }
    public enum QueueQueue
    {
        keywordsID = -1,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection,
        urlLength,
        firstPropStore,
    }

    enum ReferenceDesigner
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock = lastHandler,
    }
    public enum ReferenceList
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
    }
    public enum RegistryDesigner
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
    }

    enum RegistryHelper
    {
        keywordsID,
        windowAvailable = 1633971309,
        firstCategory = 1634234221,
        lastHandler = 1751938423,
        previousLock = 1634885986,
        uriSet = 1634889070,
        urlCollection = 1635152756,
        urlLength = 1650551913,
        firstPropStore = 1650552181,
        linePosition = 1650553715,
        managerCache = 1650553963,
        activeWrapper = 1650814567,
        nextUrl = 1651402546,
        activePropStore = 1651010419,
        rootVariable = 1651470447,
        versionMap = 1651663208,
        pathCollection = 1651663209,
        reasonList = 1651861353,
        logCount = 1651861604,
        nodeInitialized = 1652128365,
        firstValues = 1667329651,
        categoryCount = 1667330665,
        cancelAvailable = 1634166882,
        windowMap = 1667328877,
        rootReason = 1667785069,
        wrapperInitialized = 1667786098,
        lineID = 1751215721,
        keywordsList = 1668247668,
        captionPosition = 1668313716,
        propStoreInitialized = 1668903532,
        dataMap = 1145457748,
        activeLog = 1685287540,
        handlerEnabled = 1684371041,
        address = 1684370994,
        captionCache = 1685022578,
        nodeHeader = 1685418092,
        lineCache = 1701280112,
        nextCancel = 1701601889,
        colorHeader = 1701607789,
        idLength = 1702127721,
        dataInitialized = 1734700914,
        childLog = 1735156071,
        keywordsDisposed = 1735357544,
        containerToken = 1735549294,
        lastOptions = 1735550315,
        queryDisposed = 1735748210,
        nameDisposed = 1735029298,
        lastUserData = 1735356007,
        messageLength = 1735750261,
        firstReason = 1735750194,
        versionDisposed = 1751215719,
        rootPath = 1784769903,
        currentValues = 1919903847,
        pathDisposed = 1751215727,
        propStoreCache = 1751217266,
        userDataCount = 1751474802,
        lockAvailable = 1801547361,
        messageHandle = 1634889065,
        sessionCount = 1885891689,
        session = 1886549097,
        lastCategory = 1784772193,
        previousLog = 1802791017,
        lastWindow = 1802396769,
        captionDisposed = 1802396722,
        fontCount = 1801547361,
        categoryID = 1801546857,
        timerMap = 1802002802,
        syncObjectCache = 1802005874,
        versionSet = 1802006378,
        previousQuery = 1936289380,
        timerInstance = 1818324768,
        parentNames = 1818326126,
        childNode = 1818587235,
        variableMap = 1818848610,
        activeName = 1818848865,
        messageInstance = 1818848866,
        childTimer = 1818850165,
        variableAvailable = 1819894633,
        activeLine = 1819894889,
        filterCount = 1835100266,
        firstCaption = 1835101025,
        filterPosition = 1835825517,
        optionsToken = 1835822386,
        colorCount = 1835101796,
        filterMap = 1835101801,
        childId = 1835102819,
        activeLock = 1735356013,
        addressToken = 1835103336,
        propStoreSet = 2053993576,
        addressList = 1835361382,
        childUrl = 1836344681,
        lastPath = 1835363940,
        nextVersion = 1835364963,
        rootFilter = 1835364975,
        lastKeywords = 1886155364,
        userDataHeader = 1836016745,
        activeNode = 1836019303,
        reasonID = 1836216175,
        variableHandle = 1836412020,
        logInitialized = 1836413795,
        currentOptions = 1836674418,
        fontEnabled = 1836674354,
        firstCancel = 1851941236,
        lockCache = 1851879012,
        keywordsHandle = 1852143457,
        idList = 1952541813,
        versionLength = 1311206255,
        uri = 1853057141,
        nodePosition = 1752002160,
        firstWrapper = 1869773153,
        childLine = 1869773106,
        filterCollection = 1869046125,
        lastAddress = 1869374315,
        nextFont = 1769234796,
        nodeCollection = 1752526439,
        firstMessage = 1851880034,
        currentPropStore = 1885696621,
        activeOutput = 2020631919,
        colorID = 1936680815,
        namesID = 1935766114,
        lineInitialized = 1869769576,
        versionID = 1869773153,
        addressMap = 1869773106,
        valuesInitialized = 1869834085,
        propStoreList = 1869835617,
        versionAvailable = 1752002151,
        handlerHeader = 1885432941,
        namesHandle = 1885435235,
        rootWindow = 1885888871,
        fontCollection = 1885892216,
        parentKeywords = 1885891696,
        parentVariable = 1919577703,
        cancelCollection = 1920298610,
        uriHandle = 1935764850,
        generatorID = 1935766898,
        pathHeader = 1936224868,
        firstAddress = 1936220535,
        currentFont = 1936286820,
        reasonToken = 1936158327,
        optionsDisposed = 1936289384,
        filterEnabled = 1936680804,
        captionInstance = 1936683617,
        reasonCount = 1936685423,
        outputHandle = 2020832632,
        childContainer = 1937075812,
        filterDisposed = 1937337455,
        urlDisposed = 1937338979,
        timerPosition = 1952935015,
        lastSyncObject = 1952540514,
        activeContainer = 1952541797,
        nextVariable = 1818324577,
        idHeader = 1952544372,
        colorInitialized = 1952541554,
        firstName = 1952542060,
        firstLock = 1953328178,
        nextManager = 1952542311,
        keywordsSet = 1952803957,
        idEnabled = 1952803890,
        namesToken = 1952997729,
        propStoreID = 1952997737,
        logID = 1953063540,
        outputSet = 1952869991,
        nodeSet = 1953067624,
        valuesSet = 1969709426,
        outputDisposed = 1986095392,
        currentWindow = 2003003503,
        lockLength = 2002874977,
        handlerToken = 2036932640,
        managerSet = 2053205602,
    }

    delegate void RegistryList(PdfDictionary cosPattern, ConditionFactory gs, bool isStroke);
    public enum RegistryToken
    {
        keywordsID,
        windowAvailable,
        // Names that callers use (SolutionSettings); no file shows which kind each one is, so each matches no other member.
        Merge = 2,
    }
    public enum ResourceFactory
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        // The names the wavelet-kind callers use; no code turns the kind into a number, so any distinct pairing serves.
        None = keywordsID, Haar = windowAvailable, Bior53 = firstCategory, Bior97 = lastHandler,
    }
    public enum ResourceSite
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
    }
    public enum ResourceTable
    {
        keywordsID = 1,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection = 101,
        urlLength,
        firstPropStore,
        linePosition,
        managerCache,
        activeWrapper,
        nextUrl = 201,
        activePropStore,
    }
    public enum SelectionCollection
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
    }

    enum ServerContext
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
    }
    public enum ServerDesigner
    {
        keywordsID,
        windowAvailable,
        firstCategory,
    }
    public enum ServerTable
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
        // Names that callers use (ClientOptions, ConditionLoader, DeploymentEventArgs, LineSet, PackageInfo); no file shows which kind each one is, so each matches no other member.
        EnumerateSupport = 11,
        ChangeTheme = 12,
    }
    public enum SolutionEditor
    {
        keywordsID,
        windowAvailable,
        firstCategory,
    }
    public enum SolutionFactory
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        // Names that callers use (ServerLayout); no file shows which kind each one is, so each matches no other member.
        None = 3,
    }
    public enum SolutionTree
    {
        keywordsID,
        // Names that callers use (PageList); no file shows which kind each one is, so each matches no other member.
        Rectangular = 1,
    }
    public enum StoreLoader
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
    }
    public enum StoreStack
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
    }
    public enum StoreStream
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
        // The colour-space kinds in the order of the PDF creation library's PDFColorSpaceType (Rgb,
        // Cmyk, Gray, DeviceN, IccBased, CalGray, Pattern, CalRgb, Separation, Indexed, Lab,
        // Unknown), under the names Methods.cs uses, seen from the class each one is set in or picks,
        // and the two that ContentStreamParser's colour operators cast to (Indexed, profile-based).
        PdfJpxCodec = keywordsID, PdfDctCodec = windowAvailable, PdfVectorCodec = firstCategory,
        PdfDeviceNCodec = lastHandler, PdfIccCodec = previousLock, PdfImageCodec = uriSet,
        Png = urlLength, PdfIndexedCodec = linePosition, List = linePosition, Dictionary = previousLock,
        // The names EditorDictionary's colour switch uses, seen from the name each branch sets
        // (PaneContext's, BookmarkFactory's, the grey space's) and the class it casts to; within
        // the two pairs that share a branch the order is not known and does not matter.
        TriggerDropdown = keywordsID, LogoutForm = urlLength, ClosestConverter = windowAvailable,
        ReasonContext = firstCategory, NavigateproviderHandler = uriSet, OrderOverlay = linePosition,
        NavigatereasonController = previousLock,
        // The names DriveLayout's image writers use, seen from their twins in the PDF creation library (005 PDFVisualImage
        // SaveTiff/SavePng: Gray default, {Gray,CalGray}, {Rgb,CalRgb} pairs (within the RGB pair the order does not matter), Cmyk alone).
        InputFile = PdfVectorCodec, TextModuleLoad = PdfVectorCodec, BinaryModuleLoad = PdfImageCodec, BinaryDeviceLoad = PdfJpxCodec,
        TextDeviceLoad = Png, TextActivityLoad = PdfDctCodec,
        // The Lab space's equivalent device space (DisableOutline), as in 005 PDFLabColorSpace.ChangeMemory: Rgb (the device space Methods.cs puts for PdfJpxCodec).
        CreatePart = PdfJpxCodec,
        // ActionProvider.cs:126's three accepted colour kinds (written there as PlotSetup.*), a set test as in 005 PDFCircleAnnotation.cs:97-99 (Gray, Rgb, Cmyk).
        A4 = PdfVectorCodec, LETTER = PdfJpxCodec, LEGAL = PdfDctCodec,
        // Names that callers use (DatabaseEditor, DirectoryQueue, FileService.TextDetails, FileService, FileService.ShadingDetails, PcitureType, SymbolDictionary, ContentStreamParser); no file shows which kind each one is, so each matches no other member.
        Up = 12,
        Wipe = 13,
        Down = 14,
        DistributedIndex = 15,
        FindProperty = 16,
        GroupState = 17,
        GroupIndex = 18,
        BackwardSeek = 19,
        CurrentGraphic = 20,
        PlayBibp = 21,
        ForwardIndex = 22,
        ScrollPage = 23,
        DefaultMultilineText = 24,
        Default = 25,
        DatabaseCollection = 26,
        TableName = 27,
        FileCollection = 28,
        CreateInner = 29,
        CreateSingle = 30,
        CalRGB = 31,
        Lab = 32,
        Separation = 33,
        Null = 34,
        None = 35,
    }

    enum StreamConverter
    {
        keywordsID = 2,
        windowAvailable,
        firstCategory,
        lastHandler,
    }
    public enum StreamManager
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
    }
    [System.Flags]

    enum StreamSet
    {
        keywordsID = 0x1,
        windowAvailable = 0x2,
        firstCategory = 0x4,
        lastHandler = 0x4000,
        previousLock = 0x8000,
        uriSet = 0x10000,
        urlCollection = 0x2000000,
        urlLength = 0x1000,
        firstPropStore = 0x2000,
        linePosition = 0x100000,
        managerCache = 0x400000,
        activeWrapper = 0x800000,
        nextUrl = 0x1000000,
        activePropStore = 0x2000000,
        rootVariable = 0x20000,
        versionMap = 0x40000,
        pathCollection = 0x80000,
        reasonList = 0x200000,
        logCount = 0x4000000,
    }
    public enum StubSettings
    {
        keywordsID,
        windowAvailable,
    }
    public enum SymbolContext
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
    }
    public enum SymbolEditor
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
        linePosition = 10,
        // The same kinds under the names other callers use: a reference number pair, a direct
        // dictionary and an array are seen to be keywordsID, lastHandler and previousLock; the
        // other kinds keep values of their own.
        LINEHASH = keywordsID,
        MAINSETTING = lastHandler, Dictionary = lastHandler,
        BITDLG = previousLock, Array = previousLock,
        CUSTOMDLG = 11, Reference = CUSTOMDLG,
        DICTIONARY = 12,
        DEVICEOBJ = 13, Name = DEVICEOBJ,
        NUMBER = 14, Real = NUMBER,
        ExtractControl = 15, String = ExtractControl,
        NULLCHR = 16,
        IDENTIFIER = 17,
        Boolean = 18,
        Integer = 19,
        frameDirectory = 20,
        windowTemplate = 21,
    }

    enum SymbolInfo
    {
        keywordsID = 9,
        windowAvailable = 12,
        firstCategory = 4096,
        lastHandler = 256,
        previousLock = lastHandler + 1,
        uriSet = lastHandler + 2,
        urlCollection = 4097,
    }
    public enum SymbolSet
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
    }
    public enum TemplateContext
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        // Names that callers use (ConditionSite); no file shows which kind each one is, so each matches no other member.
        DisplayText = 3,
        Right = 4,
        Justify = 5,
    }

    enum TemplateFactory
    {
        keywordsID = 1633774708,
        windowAvailable = 1633842790,
        firstCategory = 1633842797,
        lastHandler = 1633842803,
        previousLock = 1634103907,
        uriSet = 1634429038,
        urlCollection = 1651275622,
        urlLength = 1651275629,
        firstPropStore = 1651275635,
        linePosition = 1667329140,
        managerCache = 1667330917,
        activeWrapper = 1667460464,
        nextUrl = 1667654002,
        activePropStore = 1667916660,
        rootVariable = 1668049255,
        versionMap = 1668309876,
        pathCollection = 1668313968,
        reasonList = 1668511592,
        logCount = 1668641395,
        nodeInitialized = 1668689969,
        firstValues = 1668689970,
        categoryCount = 1668689971,
        cancelAvailable = 1668689972,
        windowMap = 1668689973,
        rootReason = 1668689974,
        wrapperInitialized = 1668689975,
        lineID = 1668689976,
        keywordsList = 1668689977,
        captionPosition = 1668690224,
        propStoreInitialized = 1668690225,
        dataMap = 1668690226,
        activeLog = 1668690227,
        handlerEnabled = 1668690228,
        address = 1668690229,
        captionCache = 1668690230,
        nodeHeader = 1668690231,
        lineCache = 1668690232,
        nextCancel = 1668690233,
        colorHeader = 1668690480,
        idLength = 1668690481,
        dataInitialized = 1668690482,
        childLog = 1668690483,
        keywordsDisposed = 1668690484,
        containerToken = 1668690485,
        lastOptions = 1668690486,
        queryDisposed = 1668690487,
        nameDisposed = 1668690488,
        lastUserData = 1668690489,
        messageLength = 1668690736,
        firstReason = 1668690737,
        versionDisposed = 1668690738,
        rootPath = 1668690739,
        currentValues = 1668690740,
        pathDisposed = 1668690741,
        propStoreCache = 1668690742,
        userDataCount = 1668690743,
        lockAvailable = 1668690744,
        messageHandle = 1668690745,
        sessionCount = 1668690992,
        session = 1668690993,
        lastCategory = 1668690994,
        previousLog = 1668690995,
        lastWindow = 1668690996,
        captionDisposed = 1668690997,
        fontCount = 1668690998,
        categoryID = 1668690999,
        timerMap = 1668691000,
        syncObjectCache = 1668691001,
        versionSet = 1668691248,
        previousQuery = 1668691249,
        timerInstance = 1668691250,
        parentNames = 1668691251,
        childNode = 1668691252,
        variableMap = 1668691253,
        activeName = 1668691254,
        messageInstance = 1668691255,
        childTimer = 1668691256,
        variableAvailable = 1668691257,
        activeLine = 1668691504,
        filterCount = 1668691505,
        firstCaption = 1668691506,
        filterPosition = 1668691507,
        optionsToken = 1668691508,
        colorCount = 1668691509,
        filterMap = 1668691510,
        childId = 1668691511,
        activeLock = 1668691512,
        addressToken = 1668691513,
        propStoreSet = 1668691760,
        addressList = 1668691761,
        childUrl = 1668691762,
        lastPath = 1668691763,
        nextVersion = 1668691764,
        rootFilter = 1668691765,
        lastKeywords = 1668691766,
        userDataHeader = 1668691767,
        activeNode = 1668691768,
        reasonID = 1668691769,
        variableHandle = 1668692016,
        logInitialized = 1668692017,
        currentOptions = 1668692018,
        fontEnabled = 1668692019,
        firstCancel = 1668692020,
        lockCache = 1668692021,
        keywordsHandle = 1668692022,
        idList = 1668692023,
        versionLength = 1668692024,
        uri = 1668692025,
        nodePosition = 1668692272,
        firstWrapper = 1668692273,
        childLine = 1668692274,
        filterCollection = 1668692275,
        lastAddress = 1668692276,
        nextFont = 1668692277,
        nodeCollection = 1668692278,
        firstMessage = 1668692279,
        currentPropStore = 1668692280,
        activeOutput = 1668692281,
        colorID = 1664249955,
        namesID = 1664250723,
        lineInitialized = 1684632436,
        versionID = 1684826471,
        addressMap = 1684959085,
        valuesInitialized = 1685351539,
        propStoreList = 1702391924,
        versionAvailable = 1717660788,
        handlerHeader = 1718185522,
        namesHandle = 1718185523,
        rootWindow = 1718185569,
        fontCollection = 1718378851,
        parentKeywords = 1718772067,
        parentVariable = 1719101796,
        cancelCollection = 1751215206,
        uriHandle = 1751215214,
        generatorID = 1751215220,
        pathHeader = 1751741300,
        firstAddress = 1751871073,
        currentFont = 1751935335,
        reasonToken = 1752065900,
        optionsDisposed = 1752132207,
        filterEnabled = 1752656228,
        captionInstance = 1768843636,
        reasonCount = 1769172844,
        outputHandle = 1769234796,
        childContainer = 1784769652,
        filterDisposed = 1785739064,
        urlDisposed = 1785739315,
        timerPosition = 1785739568,
        lastSyncObject = 1785737268,
        activeContainer = 1801810542,
        nextVariable = 1818649188,
        idHeader = 1818847073,
        colorInitialized = 1818914159,
        firstName = 1819178349,
        firstLock = 1819239276,
        nextManager = 1819570785,
        keywordsSet = 1819570797,
        idEnabled = 1835102827,
        namesToken = 1835361330,
        propStoreID = 1835361385,
        logID = 1835496043,
        outputSet = 1835756907,
        nodeSet = 1836279156,
        valuesSet = 1851878516,
        outputDisposed = 1852597099,
        currentWindow = 1853188980,
        lockLength = 1853189490,
        handlerToken = 1869509997,
        managerSet = 1869636196,
        lockID = 1869767790,
        childColor = 1869770349,
        currentCaption = 1885432948,
        parentColor = 1885561200,
        rootName = 1886088801,
        childSession = 1886287213,
        previousNames = 1886545254,
        activeData = 1886545267,
        timerEnabled = 1886614630,
        logLength = 1886614643,
        parentWindow = 1886873956,
        keywordsEnabled = 1903651172,
        wrapperMap = 1918987876,
        managerToken = 1919118452,
        cancelToken = 1919644262,
        wrapperHandle = 1919707495,
        managerPosition = 1919969382,
        variableInstance = 1920229988,
        syncObject = 1920232545,
        queryID = 1920232557,
        activeCategory = 1920295545,
        fontLength = 1920365166,
        rootOptions = 1935764596,
        messageToken = 1936289382,
        sessionHandle = 1936292453,
        timerCollection = 1936548720,
        generatorSet = 1936552044,
        nameMap = 1936928817,
        activeUserData = 1936928818,
        reasonDisposed = 1936928819,
        managerLength = 1936928820,
        addressLength = 1936928821,
        addressDisposed = 1936928822,
        logToken = 1936928823,
        keywordsCount = 1936928824,
        sessionCollection = 1936928825,
        messageAvailable = 1936929072,
        categoryPosition = 1936929073,
        activeNames = 1936929074,
        windowInitialized = 1936929075,
        managerInitialized = 1936929076,
        parentLog = 1936929077,
        lockHeader = 1936929078,
        pathMap = 1936929079,
        containerAvailable = 1936929080,
        idCollection = 1936929081,
        optionsEnabled = 1936929328,
        lastLock = 1936946297,
        namesCache = 1937007464,
        outputID = 1937072755,
        syncObjectInitialized = 1937076339,
        reasonSet = 1937208168,
        lineEnabled = 1953068140,
        optionsInitialized = 1953131887,
        syncObjectInstance = 1953390957,
        propStore = 1953396077,
        fontPosition = 1953653092,
        nextSession = 1953982820,
        filterAvailable = 1970170211,
        logCollection = 1986096244,
        childGenerator = 1986098293,
        generatorInstance = 1986359924,
        parentManager = 1986552172,
        rootId = 1986686319,
        nextAddress = 1986752097,
        outputToken = 1986753134,
        colorCollection = 1987076460,
        captionInitialized = 1987212338,
        previousWindow = 1987212402,
        previousId = 2053468783,
    }
     [System.Flags]
    enum TemplateLoader
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
        lastHandler = 4,
        previousLock = 8,
        uriSet = 12,
        urlCollection = 13,
        urlLength = 3,
        firstPropStore = 16,
        linePosition = 32,
        managerCache = 64,
    }
    delegate void TemplateSite(PathBuilder path, ConditionFactory gs, bool isTextPath);
    enum TextFileDesigner
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
    }
    public enum TextFileInfo
    {
        keywordsID = 2,
        windowAvailable = 1,
        // Names that callers use (ConditionSite); no file shows which kind each one is, so each matches no other member.
        Tiling = 3,
        Shading = 4,
    }
    enum TextFileList
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection,
        // Names that callers use (CcittFaxDecoder); no file shows which kind each one is, so each matches no other member.
        WriteData = 7,
        DisplayXSLT = 8,
        ExitGtk = 9,
        QueryText = 10,
        WinForm = 11,
        ExitTemplate = 12,
    }

    public interface TextFileSite
    {
        object JoinStub { get; }
        ReferenceInfo FormatTextFile { get; }
        TextFileSite DisableOutline(ReferenceInfo keywordsID);
        TextFileSite SortEmulator(ReferenceInfo keywordsID);
        TextFileSite PublishReference(TextFileSite keywordsID, ReferenceInfo windowAvailable);
        TextFileSite PublishReference(TextFileSite keywordsID, TextFileSite windowAvailable, ReferenceInfo firstCategory);
        TextFileSite BatchBuildToolbar(TextFileSite keywordsID, TextFileSite windowAvailable);
        int BuildDevice(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock);
        byte[] IncreaseForm(int keywordsID, int windowAvailable);
        void SaveComponent(byte keywordsID);
        void NavigateAssembly(VectorDictionary keywordsID);
        object UncheckTextFile();
    }
    enum ToolbarHelper
    {
        keywordsID,
        windowAvailable,
        firstCategory,
    }
    public enum ToolbarQueue
    {
        keywordsID,
        windowAvailable,
    }
    public enum ToolbarResolver
    {
        keywordsID = -1,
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
        captionPosition,
        propStoreInitialized,
        dataMap,
        activeLog,
        handlerEnabled,
        address,
        captionCache,
    }
    public enum ToolbarSite
    {
        keywordsID,
        windowAvailable,
        firstCategory,
    }
    public enum ToolbarStack
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
    }
    public enum ToolbarTable
    {
        keywordsID,
        windowAvailable,
        firstCategory,
    }

    enum ToolbarType
    {
        keywordsID = 254,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection = 262,
        urlLength,
        firstPropStore,
        linePosition,
        managerCache,
        activeWrapper = 269,
        nextUrl,
        activePropStore,
        rootVariable,
        versionMap,
        pathCollection,
        reasonList = 277,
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
        captionPosition,
        propStoreInitialized,
        dataMap,
        activeLog,
        handlerEnabled,
        address,
        captionCache = 296,
        nodeHeader,
        lineCache = 301,
        nextCancel = 305,
        colorHeader = 306,
        idLength = 315,
        dataInitialized,
        childLog,
        keywordsDisposed,
        containerToken,
        lastOptions,
        queryDisposed,
        nameDisposed,
        lastUserData,
        messageLength,
        firstReason,
        versionDisposed = 332,
        rootPath,
        currentValues,
        pathDisposed = 336,
        propStoreCache,
        userDataCount,
        lockAvailable,
        messageHandle,
        sessionCount,
        session,
        lastCategory = 512,
        previousLog,
        lastWindow,
        captionDisposed,
        fontCount = 517,
        categoryID,
        timerMap,
        syncObjectCache,
        versionSet,
        previousQuery = 529,
        timerInstance,
        parentNames,
        childNode,
        variableMap = 33432,
    }
    public enum ToolboxInvoker
    {
        keywordsID,
        windowAvailable = 10,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection,
        urlLength,
        firstPropStore,
        linePosition = 20,
    }
    public enum ToolboxQueue
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection,
    }
    public interface ToolboxToken
    {

        byte AttachView(long keywordsID);
        void ExitProject(long keywordsID, byte windowAvailable);
        void ResolvePane(long keywordsID, byte[] windowAvailable);
        void CheckBookmark(long keywordsID, long windowAvailable);
        event System.EventHandler lastHandler;
        bool OpenNetwork();
        long OpenOutline { get; }
        void ListActivity();
        event System.EventHandler firstCategory;
        bool JoinStub();
        bool FormatTextFile();
        bool DisableOutline();
    }
    public enum TreeNodeConverter
    {
        keywordsID,
        windowAvailable,
        firstCategory,
    }

    enum TreeNodeInvoker
    {
        keywordsID = -1,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection,
        urlLength,
    }

    interface TreeNodeStream
    {
        bool GenerateView(object keywordsID);
        long OpenStream { get; set; }
        long AllocateTemplate(object keywordsID, long windowAvailable);
        long ReplaceFunction(object keywordsID, long windowAvailable);
        void AttachProcess(object keywordsID, long windowAvailable);
        void JoinEmulator(object keywordsID, long windowAvailable);
    }
    public enum VectorList
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        // Names that callers use (DriveLayout); no file shows which kind each one is, so each matches no other member.
        FlateVector = 3,
        FlateVectorLossy = 4,
    }
    public enum VectorManager
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        // Names that callers use (IconConverter, SymbolDictionary); no file shows which kind each one is, so each matches no other member.
        Linear = 5,
        Radial = 6,
        Freeform = 7,
        LatticeFormMesh = 8,
        IndexSheet = 9,
        SolidDot = 10,
        NthPage = 11,
        IndexDictionary = 12,
        StartMid = 13,
    }

    public enum VectorSite
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
    }
    public enum VectorToken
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
        // Names that callers use (NodeInvoker, ActionProvider, BuilderSet, ConnectionQueue, DirectoryQueue, FileResolver, IconConverter, SelectionType, ServerLayout, SymbolDictionary); no file shows which kind each one is, so each matches no other member.
        My = 22,
        Architecture = 23,
        Created = 24,
        Loaded = 25,
        Sqlquotes = 26,
        AssemblyEditor = 27,
        ALL = 28,
        None = 29,
        API = 30,
        Command = 31,
        Parameter = 32,
        FilterByKey = 33,
        GrayScale = 34,
        Triangle = 35,
        AND = 36,
    }
}

#pragma warning restore 1591
