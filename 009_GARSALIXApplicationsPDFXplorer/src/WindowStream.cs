namespace GARSALIX.Applications.PDFXplorer
{
	internal partial class WindowStream
	{
		/// <summary>
		/// Set once in the constructor from the PublishAddin result. The constructor's parameter
		/// has the same name, so inside the constructor only this.wrapperSet refers to this field.
		/// </summary>
		private int wrapperSet;

		private bool colorInitialized;

		private bool childCaption;

		private bool idInstance;

		private int currentCategory;

		private int containerHandle;

		private bool outputInitialized;

		private int rootName;

		private int managerID;

		private int propStoreCount;

		private int syncObjectEnabled;

		private int activeCancel;

		private int outputHandle;

		private bool captionToken;

		private uint messageMap;

		private byte[] valuesCount;

		private byte[] queryHeader;

		private Toolbox propStoreAvailable;

		private static byte[] currentColor;

		private static byte[] activeLog;

		private const int namesToken = 8;

		private const int activeUserData = 7;

		private const int valuesCache = 7;

		private const int lastReason = 6;

		private const int userDataPosition = -1;

		private const int fontAvailable = -2;

		private const int currentVersion = -3;

		private const int activeWrapper = -4;

		private const int syncObjectToken = -5;

		private const int firstId = 0;

		private const int valuesMap = 1;

		private const int messageToken = 2;

		private const int optionsDisposed = 3;

		private const int dataPosition = 4;

		private const int wrapperID = 5;

		private const int logList = 6;

		private static int[][] rootFont;

		private static int[][] lineCache;

		private static int[][] linePosition;

		private static byte[] nodeLength;

		private static byte[] wrapperInstance;

		/// <summary>
		/// Reads its settings from the given MethodStack, or from a new one when null is passed, so
		/// callers may omit the stack. The fields after the stack reads take their values directly
		/// from FileStream.ProcessOutline.
		/// </summary>
		internal WindowStream(MethodStack wrapperSet)
		{
			if (wrapperSet == null)
			{
				wrapperSet = new MethodStack();
			}
			// This must run before outputHandle is chosen at the end, because that choice compares
			// this field against a threshold.
			this.wrapperSet = wrapperSet.PublishAddin(DeploymentProvider.FindCondition(28967), FileStream.ProcessOutline(1583779));
			// Each flag is read with OpenBookmark, passing a FindCondition key and a bool that is
			// true when a ProcessOutline value is non-zero.
			colorInitialized = wrapperSet.OpenBookmark(DeploymentProvider.FindCondition(423402), FileStream.ProcessOutline(1583783) != 0);
			childCaption = wrapperSet.OpenBookmark(DeploymentProvider.FindCondition(423379), FileStream.ProcessOutline(1583787) != 0);
			idInstance = wrapperSet.OpenBookmark(DeploymentProvider.FindCondition(423311), FileStream.ProcessOutline(1583791) != 0);
			outputInitialized = wrapperSet.OpenBookmark(DeploymentProvider.FindCondition(421835), FileStream.ProcessOutline(1583795) != 0);
			currentCategory = wrapperSet.PublishAddin(DeploymentProvider.FindCondition(422480), FileStream.ProcessOutline(1583799));
			// C# applies the subtraction before the shift, so this is (currentCategory - a) >> b,
			// then plus c. It relies on currentCategory having been read on the line above.
			rootName = (currentCategory - FileStream.ProcessOutline(1583803) >> FileStream.ProcessOutline(1583807)) + FileStream.ProcessOutline(1583811);
			// Both buffers take rootName as their length, so a negative result above makes this
			// allocation throw OverflowException.
			valuesCount = new byte[rootName];
			queryHeader = new byte[rootName];
			managerID = FileStream.ProcessOutline(1583815);
			propStoreCount = FileStream.ProcessOutline(1583819);
			messageMap = (uint)FileStream.ProcessOutline(1583823);
			propStoreAvailable = (Toolbox)FileStream.ProcessOutline(1583827);
			syncObjectEnabled = FileStream.ProcessOutline(1583831);
			captionToken = FileStream.ProcessOutline(1583835) != 0;
			activeCancel = FileStream.ProcessOutline(1583839);
			// Picks one of two ProcessOutline values depending on whether the wrapperSet field
			// falls below a ProcessOutline threshold.
			outputHandle = this.wrapperSet < FileStream.ProcessOutline(1583843) ? FileStream.ProcessOutline(1583851) : FileStream.ProcessOutline(1583847);
			containerHandle = FileStream.ProcessOutline(1583855);
		}
	}
}
