/*
 * Maps a fixed set of stamp keys to a display name and a style through three parallel static
 * tables that the static constructor fills once. Each lookup finds the key's position in
 * rootVariable with Array.IndexOf and, when a test on that index passes, reads the same position
 * in versionMap or pathCollection. Otherwise it returns an empty name or
 * ConditionContext.DisableOutline. AspectQueue uses FormatTextFile to gate rebuilds and
 * OpenOutline to get the name it passes to ComponentScope.RebuildToolbar.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents helper functions to watermark properties.
    /// </summary>
    public class BookmarkHelper
    {
        /// <summary>
        /// The <b>Approved</b> watermark key.
        /// </summary>
        public const string keywordsID = "Approved";
        /// <summary>
        /// The <b>AsIs</b> watermark key.
        /// </summary>
        public const string windowAvailable = "AsIs";
        /// <summary>
        /// The <b>Confidential</b> watermark key.
        /// </summary>
        public const string firstCategory = "Confidential";
        /// <summary>
        /// The <b>Departmental</b> watermark key.
        /// </summary>
        public const string lastHandler = "Departmental";
        /// <summary>
        /// The <b>Draft</b> watermark key.
        /// </summary>
        public const string previousLock = "Draft";
        /// <summary>
        /// The <b>Experimental</b> watermark key.
        /// </summary>
        public const string uriSet = "Experimental";
        /// <summary>
        /// The <b>Expired</b> watermark key.
        /// </summary>
        public const string urlCollection = "Expired";
        /// <summary>
        /// The <b>Final</b> watermark key.
        /// </summary>
        public const string urlLength = "Final";
        /// <summary>
        /// The <b>ForComment</b> watermark key.
        /// </summary>
        public const string firstPropStore = "ForComment";
        /// <summary>
        /// The <b>ForPublicRelease</b> watermark key.
        /// </summary>
        public const string linePosition = "ForPublicRelease";
        /// <summary>
        /// The <b>NotApproved</b> watermark key.
        /// </summary>
        public const string managerCache = "NotApproved";
        /// <summary>
        /// The <b>NotForPublicRelease</b> watermark key.
        /// </summary>
        public const string activeWrapper = "NotForPublicRelease";
        /// <summary>
        /// The <b>Sold</b> watermark key.
        /// </summary>
        public const string nextUrl = "Sold";
        /// <summary>
        /// The <b>TopSecret</b> watermark key.
        /// </summary>
        public const string activePropStore = "TopSecret";
        /// <summary>
        /// Stores watermark keys.
        /// </summary>
        private static string[] rootVariable;
        /// <summary>
        /// Stores names associated with watermarks.
        /// </summary>
        private static string[] versionMap;
        /// <summary>
        /// Stores styles associated with watermarks.
        /// </summary>
        private static ConditionContext[] pathCollection;

        /// <summary>
        /// Creates a new instance of the <b>BookmarkHelper</b> class.
        /// </summary>
        private BookmarkHelper()
        {
        }

        /// <summary>
        /// The three tables must stay in the same order: the entries at one index belong to one
        /// key, and reordering a single table would pair keys with another key's name or style.
        /// </summary>
        static BookmarkHelper()
        {
            // Sizes and indices come from QueueHelper.SearchFile and the strings from
            // LineManager.ExtractControl, all resolved at type initialisation; an exception there
            // surfaces as TypeInitializationException on first use of the class.
            rootVariable = new string[QueueHelper.SearchFile(2652630)];
            rootVariable[QueueHelper.SearchFile(2652634)] = LineManager.ExtractControl(345732);
            rootVariable[QueueHelper.SearchFile(2652638)] = LineManager.ExtractControl(345749);
            rootVariable[QueueHelper.SearchFile(2652642)] = LineManager.ExtractControl(345758);
            rootVariable[QueueHelper.SearchFile(2652646)] = LineManager.ExtractControl(345783);
            rootVariable[QueueHelper.SearchFile(2652650)] = LineManager.ExtractControl(345721);
            rootVariable[QueueHelper.SearchFile(2652654)] = LineManager.ExtractControl(345808);
            rootVariable[QueueHelper.SearchFile(2652658)] = LineManager.ExtractControl(345833);
            rootVariable[QueueHelper.SearchFile(2652662)] = LineManager.ExtractControl(345848);
            rootVariable[QueueHelper.SearchFile(2652666)] = LineManager.ExtractControl(345859);
            rootVariable[QueueHelper.SearchFile(2652670)] = LineManager.ExtractControl(345880);
            rootVariable[QueueHelper.SearchFile(2652674)] = LineManager.ExtractControl(345913);
            rootVariable[QueueHelper.SearchFile(2652678)] = LineManager.ExtractControl(345936);
            rootVariable[QueueHelper.SearchFile(2652682)] = LineManager.ExtractControl(345975);
            rootVariable[QueueHelper.SearchFile(2652686)] = LineManager.ExtractControl(345984);

            versionMap = new string[QueueHelper.SearchFile(2652690)];
            versionMap[QueueHelper.SearchFile(2652694)] = LineManager.ExtractControl(638030);
            versionMap[QueueHelper.SearchFile(2652698)] = LineManager.ExtractControl(638047);
            versionMap[QueueHelper.SearchFile(2652702)] = LineManager.ExtractControl(638058);
            versionMap[QueueHelper.SearchFile(2652706)] = LineManager.ExtractControl(638083);
            versionMap[QueueHelper.SearchFile(2652710)] = LineManager.ExtractControl(638108);
            versionMap[QueueHelper.SearchFile(2652714)] = LineManager.ExtractControl(638119);
            versionMap[QueueHelper.SearchFile(2652718)] = LineManager.ExtractControl(638144);
            versionMap[QueueHelper.SearchFile(2652722)] = LineManager.ExtractControl(638159);
            versionMap[QueueHelper.SearchFile(2652726)] = LineManager.ExtractControl(638170);
            versionMap[QueueHelper.SearchFile(2652730)] = LineManager.ExtractControl(638193);
            versionMap[QueueHelper.SearchFile(2652734)] = LineManager.ExtractControl(638230);
            versionMap[QueueHelper.SearchFile(2652738)] = LineManager.ExtractControl(638255);
            versionMap[QueueHelper.SearchFile(2652742)] = LineManager.ExtractControl(638300);
            versionMap[QueueHelper.SearchFile(2652746)] = LineManager.ExtractControl(638309);

            pathCollection = new ConditionContext[QueueHelper.SearchFile(2652750)];
            // Only three distinct ConditionContext values appear here, so several keys share the
            // same style.
            pathCollection[QueueHelper.SearchFile(2652754)] = ConditionContext.ChangeProcess;
            pathCollection[QueueHelper.SearchFile(2652758)] = ConditionContext.DisableNode;
            pathCollection[QueueHelper.SearchFile(2652762)] = ConditionContext.DisableOutline;
            pathCollection[QueueHelper.SearchFile(2652766)] = ConditionContext.DisableNode;
            pathCollection[QueueHelper.SearchFile(2652770)] = ConditionContext.DisableNode;
            pathCollection[QueueHelper.SearchFile(2652774)] = ConditionContext.DisableNode;
            pathCollection[QueueHelper.SearchFile(2652778)] = ConditionContext.DisableOutline;
            pathCollection[QueueHelper.SearchFile(2652782)] = ConditionContext.ChangeProcess;
            pathCollection[QueueHelper.SearchFile(2652786)] = ConditionContext.DisableNode;
            pathCollection[QueueHelper.SearchFile(2652790)] = ConditionContext.ChangeProcess;
            pathCollection[QueueHelper.SearchFile(2652794)] = ConditionContext.DisableOutline;
            pathCollection[QueueHelper.SearchFile(2652798)] = ConditionContext.DisableOutline;
            pathCollection[QueueHelper.SearchFile(2652802)] = ConditionContext.ChangeProcess;
            pathCollection[QueueHelper.SearchFile(2652806)] = ConditionContext.DisableOutline;
        }

        /// <summary>
        /// Gets a list of available watermark keys.
        /// </summary> 
        public static string[] ResolvePane()
        {
            // The stored array itself is returned, so a caller writing into it changes the keys
            // every lookup below matches against.
            return rootVariable;
        }

        /// <summary>
        /// Gets the name for a watermark key.
        /// </summary> 
        public static string OpenOutline(string data)
        {
            // Array.IndexOf compares with the default string equality, which is ordinal and
            // case-sensitive, and returns -1 when no element matches; a key that differs only in
            // letter case is therefore not found.
            int iindex = System.Array.IndexOf(rootVariable, data);
            // The index is compared with one constant and that result with another, and the table
            // entry is returned only when the test passes; otherwise the empty string is returned.
            if ((iindex == QueueHelper.SearchFile(2652606) ? 1 : 0) == QueueHelper.SearchFile(2652610))
            {
                return versionMap[iindex];
            }

            return "";
        }

        /// <summary>
        /// Gets the style for a watermark key.
        /// </summary> 
        public static ConditionContext JoinStub(string data)
        {
            int iindex = System.Array.IndexOf(rootVariable, data);
            if ((iindex == QueueHelper.SearchFile(2652614) ? 1 : 0) == QueueHelper.SearchFile(2652618))
            {
                return pathCollection[iindex];
            }

            // DisableOutline is both the fallback and the style stored for several listed keys, so
            // the returned style alone does not show whether the key was listed.
            return ConditionContext.DisableOutline;
        }

        public static bool FormatTextFile(string data)
        {
            // AspectQueue calls this when ResolvePackage or SelectFile change, so this result
            // decides whether those changes rebuild the appearance.
            return (System.Array.IndexOf(rootVariable, data) == QueueHelper.SearchFile(2652622) ? 1 : 0) == QueueHelper.SearchFile(2652626);
        }
    }
}
