/*
 * Sparse int constants, ascending from 0xfe (254) to 0x214 (532) with gaps, followed by one
 * outlying member far above the rest. There is no Flags attribute and no value is shared, so each
 * name maps to one distinct number and values compare as whole numbers rather than as bits.
 */
using System.Runtime;
using System.ComponentModel.Design;
using System.Security.Cryptography;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.FDFFormat.Helpers;
using GARSALIX.Components.PDF4NET.PDFFile.ContentStreamSupport;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal enum EmulatorContext
    {
        /// <summary>
        /// This is the lowest member; most values are 0x100 or above, so the type's values do not
        /// fit in a byte.
        /// </summary>
        lastHandler = 0xfe,
        managerMap = 0xff,
        messageCount = 0x100,
        managerPosition = 0x101,
        activeWindow = 0x102,
        urlDisposed = 0x103,
        /// <summary>
        /// This value leaves a gap, because 0x104 and 0x105 have no name; casting those ints gives
        /// values for which Enum.IsDefined is false.
        /// </summary>
        propStoreDisposed = 0x106,
        previousAddress = 0x107,
        variableID = 0x108,
        currentManager = 0x109,
        dataList = 0x10a,
        dataHeader = 0x10d,
        filterAvailable = 0x10e,
        outputHandle = 0x10f,
        handlerCollection = 0x110,
        managerHeader = 0x111,
        lastId = 0x112,
        idLength = 0x115,
        colorAvailable = 0x116,
        rootVersion = 0x117,
        fontCache = 0x118,
        query = 0x119,
        childOptions = 0x11a,
        rootUserData = 0x11b,
        idCache = 0x11c,
        namesCollection = 0x11d,
        addressHandle = 0x11e,
        line = 0x11f,
        previousLine = 0x120,
        reasonDisposed = 0x121,
        optionsID = 0x122,
        nextLock = 0x123,
        pathCount = 0x124,
        reasonList = 0x125,
        lastAddress = 0x128,
        childLog = 0x129,
        parentTimer = 0x12d,
        pathInitialized = 0x131,
        dataLength = 0x132,
        firstUserData = 0x13b,
        childSession = 0x13c,
        namesInitialized = 0x13d,
        currentNode = 0x13e,
        categoryCollection = 0x13f,
        dataEnabled = 0x140,
        rootName = 0x141,
        sessionToken = 0x142,
        managerHandle = 0x143,
        logSet = 0x144,
        firstTimer = 0x145,
        pathID = 0x14c,
        lastContainer = 0x14d,
        lockInstance = 0x14e,
        generatorCollection = 0x150,
        generator = 0x151,
        categoryInitialized = 0x152,
        namesInstance = 0x153,
        outputList = 0x154,
        addressInstance = 0x155,
        pathAvailable = 0x156,
        /// <summary>
        /// The @ prefix is needed because lock is a C# keyword, and the member's name is still
        /// lock. Values jump from 0x156 to 0x200 here.
        /// </summary>
        @lock = 0x200,
        urlMap = 0x201,
        lastUrl = 0x202,
        reasonCache = 0x203,
        syncObjectToken = 0x205,
        timerLength = 0x206,
        parentColor = 0x207,
        addressAvailable = 0x208,
        nextOptions = 0x209,
        colorSet = 0x211,
        firstColor = 0x212,
        categoryCache = 0x213,
        versionCollection = 0x214,
        /// <summary>
        /// At 0x8298 (33432), this member lies far beyond the 0x200 block, so range checks over the
        /// members cannot assume one contiguous span.
        /// </summary>
        propStoreSet = 0x8298
    }
}
