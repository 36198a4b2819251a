/*
 * Declares the state for this part of AssemblyResolver, a PageDictionary subclass, as lookup
 * tables: integer arrays, string-keyed integer dictionaries, jagged byte arrays and one jagged
 * string array. Most are static, so one copy is shared by every instance. Three are per-object. No
 * field has an initializer, so each starts as null until assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GARSALIX.Applications.PDFXplorer
{
    partial class AssemblyResolver : PageDictionary
    {
        /// <summary>
        /// Static int array. It is a reference type, so indexing it before assignment throws
        /// NullReferenceException.
        /// </summary>
        private static int[] colorToken;

        /// <summary>
        /// Indexer lookup of an absent key throws KeyNotFoundException, while TryGetValue returns
        /// false instead.
        /// </summary>
        private static Dictionary<string, int> urlList;

        private static int[] currentUrl;

        /// <summary>
        /// Jagged array: each inner byte array is allocated separately and may differ in length or
        /// be null.
        /// </summary>
        private static byte[][] windowMap;

        private static byte[][] queryPosition;

        private static Dictionary<string, int> nextManager;

        private static int[] lastWindow;

        private static int[] handlerInitialized;

        private static Dictionary<string, int> parentAddress;

        private static Dictionary<string, int> generatorAvailable;

        private static byte[][] handlerHeader;

        /// <summary>
        /// The only string-valued table. It is jagged like the byte tables.
        /// </summary>
        private static string[][] currentAddress;

        private static byte[][] wrapperMap;

        /// <summary>
        /// Instance field, one per object, unlike the static tables around it.
        /// </summary>
        private TreeNodeQueue[] valuesDisposed;

        private static byte[][] sessionDisposed;

        private static byte[][] lineHandle;

        private static byte[][] currentPropStore;

        private static byte[][] nodeLength;

        private static int[] valuesInitialized;

        private static Dictionary<string, int> nextReason;

        private static Dictionary<string, int> timerList;

        private static Dictionary<string, int> firstSyncObject;

        private static int[] previousLine;

        private static Dictionary<string, int> variableHandle;

        private static byte[][] parentGenerator;

        private static Dictionary<string, int> optionsDisposed;

        private static int[] dataAvailable;

        private static int[] variableCache;

        private static int[] nextSyncObject;

        private static byte[][] categoryMap;

        private static int[] lastKeywords;

        private static int[] firstVersion;

        private static Dictionary<string, int> cancelEnabled;

        private static Dictionary<string, int> windowCollection;

        private static byte[][] rootQuery;

        private static byte[][] nameLength;

        private static Dictionary<string, int> parentVersion;

        private static int[] captionCount;

        private static Dictionary<string, int> generatorLength;

        private static byte[][] lockCount;

        /// <summary>
        /// Per-object counterpart of the static string-keyed dictionaries.
        /// </summary>
        private Dictionary<string, int> activeSession;

        /// <summary>
        /// Per-object jagged byte table, not shared between instances.
        /// </summary>
        private byte[][] currentGenerator;

        private static byte[][] nextPath;

        private static Dictionary<string, int> categoryHeader;

        private static int[] activeNode;

        private static int[] activeOutput;
    }
}
