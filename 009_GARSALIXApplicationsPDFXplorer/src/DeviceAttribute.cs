/*
 * Lays out and draws a coded block whose row count and column count follow from the template
 * length and the integer value of captionPosition. CheckPlugin and ResolvePackage compute those
 * counts, or return the fixed lineID or keywordsList when one is set above a threshold.
 * FormatControl and CloseAssistant reuse them for the size. SplitBookmark validates the template,
 * gets ids from FreeConnection and draws fixed start and end patterns. For every row it also draws
 * two flanking entries, chosen through ExtractDomain and IncreaseDialog, and one entry per column.
 * All lookups go through pathCollection rows selected by row index modulo a constant.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{

	public class DeviceAttribute : ActivityInfo
	{
		/// <summary>
		/// Two fixed byte patterns drawn before and after the block by ClearQueue.
		/// </summary>
		static byte[] rootReason;
		static byte[] wrapperInitialized;
		/// <summary>
		/// A jagged table indexed by the integer value of captionPosition, returned whole by
		/// FreeBitmap. Rows the static constructor does not fill stay null.
		/// </summary>
		static int[][] cancelAvailable;




		private int lineID;
		private int keywordsList;



		/// <summary>
		/// Its integer value does two jobs: its masked bits set the shift in CheckPlugin,
		/// ResolvePackage and ReplaceFile, and it picks the cancelAvailable row. It is also passed
		/// to ExtractDomain and IncreaseDialog.
		/// </summary>
		private StreamManager captionPosition;


		public DeviceAttribute()
		{

            lineID = QueueHelper.SearchFile(1290462);
			keywordsList = QueueHelper.SearchFile(1290466);

		}

		/// <summary>
		/// Runs once per type. Both the row indices and the row lengths come from QueueHelper. The
		/// first row gets two individual entries, and each later row is filled in bulk by
		/// BuildFile.
		/// </summary>
		static DeviceAttribute()
		{

			rootReason = new byte[QueueHelper.SearchFile(1290470)];
			QueueHelper.BuildFile(rootReason, 1290474);
			wrapperInitialized = new byte[QueueHelper.SearchFile(1290483)];
			QueueHelper.BuildFile(wrapperInitialized, 1290487);
			cancelAvailable = new int[QueueHelper.SearchFile(1290497)][];

			int rowIndex = QueueHelper.SearchFile(1290501);
			int[] row = new int[QueueHelper.SearchFile(1290505)];
			row[QueueHelper.SearchFile(1290509)] = QueueHelper.SearchFile(1290513);
			row[QueueHelper.SearchFile(1290517)] = QueueHelper.SearchFile(1290521);
			cancelAvailable[rowIndex] = row;

			rowIndex = QueueHelper.SearchFile(1290525);
			row = new int[QueueHelper.SearchFile(1290529)];
			QueueHelper.BuildFile(row, 1290533);
			cancelAvailable[rowIndex] = row;

			rowIndex = QueueHelper.SearchFile(1290550);
			row = new int[QueueHelper.SearchFile(1290554)];
			QueueHelper.BuildFile(row, 1290558);
			cancelAvailable[rowIndex] = row;

			rowIndex = QueueHelper.SearchFile(1290591);
			row = new int[QueueHelper.SearchFile(1290595)];
			QueueHelper.BuildFile(row, 1290599);
			cancelAvailable[rowIndex] = row;

			rowIndex = QueueHelper.SearchFile(1290664);
			row = new int[QueueHelper.SearchFile(1290668)];
			QueueHelper.BuildFile(row, 1290672);
			cancelAvailable[rowIndex] = row;

			rowIndex = QueueHelper.SearchFile(1290802);
			row = new int[QueueHelper.SearchFile(1290806)];
			QueueHelper.BuildFile(row, 1290810);
			cancelAvailable[rowIndex] = row;

			rowIndex = QueueHelper.SearchFile(1291068);
			row = new int[QueueHelper.SearchFile(1291072)];
			QueueHelper.BuildFile(row, 1291076);
			cancelAvailable[rowIndex] = row;

			rowIndex = QueueHelper.SearchFile(1291590);
			row = new int[QueueHelper.SearchFile(1291594)];
			QueueHelper.BuildFile(row, 1291598);
			cancelAvailable[rowIndex] = row;

			rowIndex = QueueHelper.SearchFile(1292624);
			row = new int[QueueHelper.SearchFile(1292628)];
			QueueHelper.BuildFile(row, 1292632);
			cancelAvailable[rowIndex] = row;
		}


        public int ChangeConfig
{
			get { return lineID; }
			set
			{
				// The first check throws for some combinations. For a nonzero value, the result of
				// SearchFile(1290074) decides. For zero, it throws only when keywordsList equals
				// SearchFile(1290070), which ties a zero row count to the column setting.
				if ((value != 0 ? QueueHelper.SearchFile(1290074) : (keywordsList == QueueHelper.SearchFile(1290070) ? 1 : 0)) != 0)
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(367394), LineManager.ExtractControl(367403));
				// Zero takes its own accept path here. Any other value must pass the same
				// two-bound test used for the column count.
				if ((value == 0 ? QueueHelper.SearchFile(1290094) : (value < QueueHelper.SearchFile(1290078) ? QueueHelper.SearchFile(1290090) : ((value > QueueHelper.SearchFile(1290082) ? 1 : 0) == QueueHelper.SearchFile(1290086) ? 1 : 0))) != 0)
					lineID = value;
				else
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(367394), LineManager.ExtractControl(367472));

			}
		}

        /// <summary>
        /// Passing null makes CheckPlugin fetch the template itself through UnregisterTemplate.
        /// CopyMenu does the same through ResolvePackage.
        /// </summary>
        internal int BuildAssistant { get { return CheckPlugin(null); } }
        public int FormatEditor {
			get { return keywordsList; }
			set
			{
                // This mirrors the ChangeConfig check with the roles reversed: a zero column count
                // is rejected depending on lineID.
                if ((value != 0 ? QueueHelper.SearchFile(1290102) : (lineID == QueueHelper.SearchFile(1290098) ? 1 : 0)) != 0)
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(367565), LineManager.ExtractControl(367403));
				if ((value < QueueHelper.SearchFile(1290106) ? QueueHelper.SearchFile(1290118) : ((value > QueueHelper.SearchFile(1290110) ? 1 : 0) == QueueHelper.SearchFile(1290114) ? 1 : 0)) != 0)
					keywordsList = value;
				else
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(367565), LineManager.ExtractControl(367580));
			}
		}

		internal int CopyMenu {
			get { return ResolvePackage(null); }
		}

		public StreamManager PrintTemplate
		{
			get { return captionPosition; }
			set { captionPosition = value; }
		}

		protected override double FormatControl()
		{
			double scanImage =  QueueHelper.ToggleAssistant(1290122);
			int treeEditor = CopyMenu;
			// The width stays at its default unless the comparison of CopyMenu with
			// SearchFile(1290130) matches SearchFile(1290134). Otherwise it grows linearly with
			// CopyMenu and is scaled by lastCategory.
			if ((treeEditor == QueueHelper.SearchFile(1290130) ? 1 : 0) == QueueHelper.SearchFile(1290134))
				scanImage = (QueueHelper.SearchFile(1290138) * treeEditor + QueueHelper.SearchFile(1290142) + QueueHelper.SearchFile(1290146) + QueueHelper.SearchFile(1290150) + SortBitmap + DisconnectPciture) * lastCategory;
			return scanImage;
		}

		protected override double CloseAssistant()
		{
			double captionCheck =  QueueHelper.ToggleAssistant(1290154);
			int templateQueue = BuildAssistant;
			// Height follows the same gate as the width. It is BuildAssistant rows of height
			// previousLog plus the CheckAction and ExitPackage margins.
			if ((templateQueue == QueueHelper.SearchFile(1290162) ? 1 : 0) == QueueHelper.SearchFile(1290166))
				captionCheck = templateQueue * previousLog + (CheckAction + ExitPackage) * lastCategory;
			return captionCheck;
		}
		protected internal override int CheckPlugin(short[] keywordsID)
        {
			// A lineID above the threshold is returned unchanged. The unsigned cast means a
			// negative lineID also counts as above it.
			if ((uint)lineID > (uint)QueueHelper.SearchFile(1290170))
				return lineID;

			// Shifting left by the masked captionPosition doubles the term with each step. For
			// example, a shift of 3 gives eight times the base value.
			int extraBits = QueueHelper.SearchFile(1290174) << ((int)captionPosition & QueueHelper.SearchFile(1290178));
			if (keywordsID == null)
				keywordsID = UnregisterTemplate();

			int codewordsLine = (keywordsID != null ? keywordsID.Length : QueueHelper.SearchFile(1290182));
			int codewordsBits = QueueHelper.SearchFile(1290186) + codewordsLine + extraBits;
			// The division rounds down. If the remainder exceeds the threshold, one step is added,
			// and the result is capped. For example, 23 / 5 gives 4 with remainder 3; when 3
			// passes the threshold the result rises by the increment.
			int codewordsKWs = codewordsBits / keywordsList;
			if ((uint)(codewordsBits % keywordsList) > (uint)QueueHelper.SearchFile(1290190))
				codewordsKWs += QueueHelper.SearchFile(1290194);

			if (codewordsKWs > QueueHelper.SearchFile(1290198))
				codewordsKWs = QueueHelper.SearchFile(1290202);

			return codewordsKWs;
		}

		protected internal override int ResolvePackage(short[] keywordsID)
        {
			// Mirrors CheckPlugin with the roles swapped: a fixed keywordsList is returned as is,
			// and otherwise the total is divided by lineID. That makes it depend on lineID being
			// nonzero, or a DivideByZeroException follows.
			if ((uint)keywordsList > (uint)QueueHelper.SearchFile(1290206))
				return keywordsList;

			int extraBits = QueueHelper.SearchFile(1290210) << ((int)captionPosition & QueueHelper.SearchFile(1290214));

			if (keywordsID == null)
				keywordsID = UnregisterTemplate();

			int codewordsKWs = (keywordsID != null ? keywordsID.Length : QueueHelper.SearchFile(1290218));
			int codewordsBits = QueueHelper.SearchFile(1290222) + codewordsKWs + extraBits;
			int codewordsLines = codewordsBits / lineID;
			if ((uint)(codewordsBits % lineID) > (uint)QueueHelper.SearchFile(1290226))
				codewordsLines += QueueHelper.SearchFile(1290230);

			if (codewordsLines > QueueHelper.SearchFile(1290234))
				codewordsLines = QueueHelper.SearchFile(1290238);

			return codewordsLines;
		}

		protected internal override int ReplaceFile(short[] keywordsID)
		{
			// Returns the same shifted term that CheckPlugin and ResolvePackage add to their
			// totals.
			return QueueHelper.SearchFile(1290242) << ((int)this.captionPosition & QueueHelper.SearchFile(1290246));
		}

		protected internal override int[] FreeBitmap(short[] keywordsID)
		{
			// Throws when the integer value of captionPosition lies outside the table.
			return cancelAvailable[(int)captionPosition];
		}


		    /// <summary>
		    /// Chooses a formula by previousLock, which SplitBookmark passes as the row index
		    /// modulo a constant. The tests are not else-if, so if none match the default is
		    /// returned, and if several match the last one wins.
		    /// </summary>
		    private int ExtractDomain(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
        {
			int rectInch = QueueHelper.SearchFile(1290250);
			if (previousLock == QueueHelper.SearchFile(1290254))
			{
				rectInch = QueueHelper.SearchFile(1290258) * (keywordsID / QueueHelper.SearchFile(1290262)) + (windowAvailable - QueueHelper.SearchFile(1290266)) / QueueHelper.SearchFile(1290270);
			}
			if (previousLock == QueueHelper.SearchFile(1290274))
			{
				rectInch = QueueHelper.SearchFile(1290278) * (keywordsID / QueueHelper.SearchFile(1290282)) + lastHandler * QueueHelper.SearchFile(1290286) + (windowAvailable - QueueHelper.SearchFile(1290290)) % QueueHelper.SearchFile(1290294);
			}
			if (previousLock == QueueHelper.SearchFile(1290298))
			{
				rectInch = QueueHelper.SearchFile(1290302) * (keywordsID / QueueHelper.SearchFile(1290306)) + firstCategory - QueueHelper.SearchFile(1290310);
			}
			return rectInch;
		}

		/// <summary>
		/// Uses the same three formulas as ExtractDomain, rotated so that each previousLock value
		/// gets a different one. Keep both in step when changing either.
		/// </summary>
		private int IncreaseDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
		{
			int rectInch = QueueHelper.SearchFile(1290314);
			if (previousLock == QueueHelper.SearchFile(1290318))
			{
				rectInch = QueueHelper.SearchFile(1290322) * (keywordsID / QueueHelper.SearchFile(1290326)) + firstCategory - QueueHelper.SearchFile(1290330);
			}
			if (previousLock == QueueHelper.SearchFile(1290334))
			{
				rectInch = QueueHelper.SearchFile(1290338) * (keywordsID / QueueHelper.SearchFile(1290342)) + (windowAvailable - QueueHelper.SearchFile(1290346)) / QueueHelper.SearchFile(1290350);
			}
			if (previousLock == QueueHelper.SearchFile(1290354))
			{
				rectInch = QueueHelper.SearchFile(1290358) * (keywordsID / QueueHelper.SearchFile(1290362)) + lastHandler * QueueHelper.SearchFile(1290366) + (windowAvailable - QueueHelper.SearchFile(1290370)) % QueueHelper.SearchFile(1290374);
			}
			return rectInch;
		}


        protected internal override void SplitBookmark()
        {
			short[] keywordsID = UnregisterTemplate();
			// The template must pass HideClient against reasonList. If it does not,
			// SolutionInvoker is thrown before any drawing happens.
			if ((HideClient(keywordsID, reasonList) ? 1 : 0) == QueueHelper.SearchFile(1290378))
				throw new SolutionInvoker(LineManager.ExtractControl(367679));

			// One template feeds both counts, so the id array from FreeConnection has
			// extraBitsPerLayer * codewordsKWs entries, read row-major.
			int extraBitsPerLayer = CheckPlugin(keywordsID);
			int codewordsKWs = ResolvePackage(keywordsID);
			short[] attributeIDs = FreeConnection(keywordsID, extraBitsPerLayer, codewordsKWs);

			double canvasFreeze = lastCategory;
			double fontCache = previousLog;


			if (userDataCount != null)
				currentValues.RebuildToolbar(pathDisposed, propStoreCache, HideStub, UnregisterEditor, userDataCount);



			double drawCount = pathDisposed + QueueHelper.ToggleAssistant(1290382) * canvasFreeze;
			double stopQueue = propStoreCache + QueueHelper.ToggleAssistant(1290390) * canvasFreeze;

			// The start pattern is drawn at drawCount. The end pattern is shifted by a multiple of
			// the column count plus an offset. Both span the full height, fontCache times the row
			// count.
			ClearQueue(drawCount, stopQueue, canvasFreeze, fontCache * extraBitsPerLayer, rootReason, lockAvailable);
			ClearQueue(drawCount + QueueHelper.SearchFile(1290398) * (codewordsKWs + QueueHelper.SearchFile(1290402)) * canvasFreeze, stopQueue, canvasFreeze, fontCache * extraBitsPerLayer, wrapperInitialized, lockAvailable);

			for (int y = QueueHelper.SearchFile(1290406); y < extraBitsPerLayer; y += QueueHelper.SearchFile(1290458))
			{
				// trimMenu selects both the pathCollection row and the formula used by
				// ExtractDomain and IncreaseDialog, so consecutive rows cycle through them.
				int trimMenu = y % QueueHelper.SearchFile(1290410);
				int[] numeralTask = pathCollection[trimMenu];
				int resolvePackage = ExtractDomain(y, extraBitsPerLayer, codewordsKWs, (int)captionPosition, trimMenu);
				int siblingNodeIDs = numeralTask[resolvePackage];

				int hypernymIDs = IncreaseDialog(y, extraBitsPerLayer, codewordsKWs, (int)captionPosition, trimMenu);
				int replaceTemplate = numeralTask[hypernymIDs];

				// The two flanking entries sit before the first column and after the last. The
				// right one is shifted by a multiple of codewordsKWs.
				ClearQueue(drawCount + QueueHelper.ToggleAssistant(1290414) * canvasFreeze, stopQueue + y * fontCache, canvasFreeze, fontCache, OrderStub(siblingNodeIDs), lockAvailable);
				ClearQueue(drawCount + QueueHelper.ToggleAssistant(1290422) * canvasFreeze + QueueHelper.ToggleAssistant(1290430) * canvasFreeze * codewordsKWs, stopQueue + y * fontCache, canvasFreeze, fontCache, OrderStub(replaceTemplate), lockAvailable);

				for (int x = QueueHelper.SearchFile(1290438); x < codewordsKWs; x += QueueHelper.SearchFile(1290454))
				{
					// Each id indexes the same pathCollection row used for the flanks. OrderStub
					// turns the resulting value into the drawn pattern.
					int attributeID = attributeIDs[y * codewordsKWs + x];
					ClearQueue(drawCount + QueueHelper.ToggleAssistant(1290442) * canvasFreeze * (QueueHelper.SearchFile(1290450) + x), stopQueue + y * fontCache, canvasFreeze, fontCache, OrderStub(numeralTask[attributeID]), lockAvailable);
				}
			}
		}


	}
}
