/*
 * Declares named integer constants: 0 and 1, then a gap, then every value from 7 through 36, then
 * scattered values from 84 up to 255.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;

namespace GARSALIX.Applications.PDFXplorer
{
  class DialogDesigner
  {
    /// <summary>
    /// Being const, these values are copied into each caller at compile time, so a change needs
    /// every user rebuilt.
    /// </summary>
    public const int keywordsID = 0;
    public const int windowAvailable = 1;
    public const int firstCategory = 7;
    public const int lastHandler = 8;
    public const int previousLock = 9;
    public const int uriSet = 10;
    public const int urlCollection = 11;
    public const int urlLength = 12;
    public const int firstPropStore = 13;
    public const int linePosition = 14;
    public const int managerCache = 15;
    public const int activeWrapper = 16;
    public const int nextUrl = 17;
    public const int activePropStore = 18;
    public const int rootVariable = 19;
    public const int versionMap = 20;
    public const int pathCollection = 21;
    public const int reasonList = 22;
    public const int logCount = 23;
    public const int nodeInitialized = 24;
    public const int firstValues = 25;
    public const int categoryCount = 26;
    public const int cancelAvailable = 27;
    public const int windowMap = 28;
    public const int rootReason = 29;
    public const int wrapperInitialized = 30;
    public const int lineID = 31;
    public const int keywordsList = 32;
    public const int captionPosition = 33;
    public const int propStoreInitialized = 34;
    public const int dataMap = 35;
    public const int activeLog = 36;
    /// <summary>
    /// From here the values are no longer consecutive: 84, 91, 103, 107, 118, 122, 129, 130 and
    /// 132.
    /// </summary>
    public const int handlerEnabled = 84;
    public const int address = 91;
    public const int captionCache = 103;
    public const int nodeHeader = 107;
    public const int lineCache = 118;
    public const int nextCancel = 122;
    public const int colorHeader = 129;
    public const int idLength = 130;
    public const int dataInitialized = 132;
    /// <summary>
    /// Past 200 the values skip around: 200 and 202, then even numbers from 214 to 232, then 233
    /// and 234.
    /// </summary>
    public const int childLog = 200;
    public const int keywordsDisposed = 202;
    public const int containerToken = 214;
    public const int lastOptions = 216;
    public const int queryDisposed = 218;
    public const int nameDisposed = 220;
    public const int lastUserData = 222;
    public const int messageLength = 224;
    public const int firstReason = 226;
    public const int versionDisposed = 228;
    public const int rootPath = 230;
    public const int currentValues = 232;
    public const int pathDisposed = 233;
    public const int propStoreCache = 234;
    /// <summary>
    /// No two constants here share a value, so each can be told apart by value alone.
    /// </summary>
    public const int userDataCount = 240;
    /// <summary>
    /// lockAvailable is the largest value, 255, so every constant fits in one unsigned byte.
    /// </summary>
    public const int lockAvailable = 255;
  }
}
