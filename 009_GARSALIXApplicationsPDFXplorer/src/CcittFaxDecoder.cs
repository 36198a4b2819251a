/*
 * Holds the decoder's working state, which its constructor fills in. Integer settings are read
 * from a PdfDictionary through ToggleMemory and boolean settings through SelectFile, each paired
 * with a second argument taken from QueueHelper.SearchFile. The integer setting stored in
 * previousLock sets the length of two equal-sized byte buffers. The remaining counters and flags
 * are set from SearchFile alone. The static tables are declared here but not filled in this file.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal partial class CcittFaxDecoder
	{
		private const int firstValues = 8;

		private const int categoryCount = 7;

		private const int cancelAvailable = 7;

		private const int windowMap = 6;

		private const int rootReason = -1;

		private const int wrapperInitialized = -2;

		private const int lineID = -3;

		private const int keywordsList = -4;

		private const int captionPosition = -5;

		private const int propStoreInitialized = 0;

		private const int dataMap = 1;

		private const int activeLog = 2;

		private const int handlerEnabled = 3;

		private const int address = 4;

		private const int captionCache = 5;

		private const int nodeHeader = 6;

		private int keywordsID;

		private bool windowAvailable;

		private bool firstCategory;

		private bool lastHandler;

		private int previousLock;

		private int uriSet;

		private bool urlCollection;

		private int urlLength;

		private int firstPropStore;

		private int linePosition;

		private int managerCache;

		private int activeWrapper;

		private int nextUrl;

		private bool activePropStore;

		private uint rootVariable;

		private byte[] versionMap;

		private byte[] pathCollection;

		private TextFileList reasonList;

		private static byte[] logCount;

		private static byte[] nodeInitialized;

		private static int[][] lineCache;

		private static int[][] nextCancel;

		private static int[][] colorHeader;

		private static byte[] idLength;

		private static byte[] dataInitialized;

		/// <summary>
		/// Builds the working state from a settings object; a null settings object is replaced by a
		/// new default PdfDictionary, so every value below falls back to its defaults.
		/// </summary>
		internal CcittFaxDecoder(PdfDictionary keywordsID)
		{
			if (keywordsID == null)
			{
				keywordsID = new PdfDictionary();
			}
			// The this. prefix selects the int field. The unqualified keywordsID in the following
			// lines still means the dictionary parameter, which shares the field's name.
			this.keywordsID = keywordsID.ToggleMemory(LineManager.ExtractControl(28799), QueueHelper.SearchFile(1812406));
			// Each boolean's second argument is an int from SearchFile compared with zero, so any
			// non-zero value gives true.
			windowAvailable = keywordsID.SelectFile(LineManager.ExtractControl(501191), QueueHelper.SearchFile(1812410) != 0);
			firstCategory = keywordsID.SelectFile(LineManager.ExtractControl(501168), QueueHelper.SearchFile(1812414) != 0);
			lastHandler = keywordsID.SelectFile(LineManager.ExtractControl(501100), QueueHelper.SearchFile(1812418) != 0);
			urlCollection = keywordsID.SelectFile(LineManager.ExtractControl(499624), QueueHelper.SearchFile(1812422) != 0);
			previousLock = keywordsID.ToggleMemory(LineManager.ExtractControl(500269), QueueHelper.SearchFile(1812426));
			// In C# subtraction binds tighter than the shift, so the difference is shifted right
			// before the last value is added. The result sizes both buffers below.
			urlLength = (previousLock - QueueHelper.SearchFile(1812430) >> QueueHelper.SearchFile(1812434)) + QueueHelper.SearchFile(1812438);
			versionMap = new byte[urlLength];
			pathCollection = new byte[urlLength];
			// From here on no value is read from the dictionary, so these starting values do not
			// depend on the settings passed in.
			firstPropStore = QueueHelper.SearchFile(1812442);
			linePosition = QueueHelper.SearchFile(1812446);
			rootVariable = (uint)QueueHelper.SearchFile(1812450);
			reasonList = (TextFileList)QueueHelper.SearchFile(1812454);
			managerCache = QueueHelper.SearchFile(1812458);
			activePropStore = QueueHelper.SearchFile(1812462) != 0;
			activeWrapper = QueueHelper.SearchFile(1812466);
			// This compares the int field set at the top, not the dictionary, to choose between
			// two SearchFile values.
			nextUrl = this.keywordsID < QueueHelper.SearchFile(1812470) ? QueueHelper.SearchFile(1812478) : QueueHelper.SearchFile(1812474);
			uriSet = QueueHelper.SearchFile(1812482);
		}
	}
}
