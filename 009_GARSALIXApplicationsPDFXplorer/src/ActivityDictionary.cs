/*
 * Turns the bytes from AttachDirectory into a grid of lineID rows by keywordsList columns and then
 * draws that grid. FreeConnection fills the grid row by row through SearchXmlFile and
 * NavigateQueue. It returns null when the input is not fully consumed, and otherwise appends two
 * position-weighted sums to the last row and a weighted residue to the end of every row.
 * SplitBookmark draws two fixed patterns, then horizontal rules between rows, then one
 * propStoreInitialized pattern per grid byte. FormatControl and CloseAssistant give the matching
 * width and height, both scaled by lastCategory.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{


	public class ActivityDictionary : Pane
    {

        /// <summary>
        /// rootReason and wrapperInitialized are the two fixed patterns that SplitBookmark draws
        /// before the grid, one at the left edge and one past the last column.
        /// </summary>
        static short rootReason = (short)QueueHelper.SearchFile(1296054);
        static short wrapperInitialized = (short)QueueHelper.SearchFile(1296058);

        /// <summary>
        /// Maps each grid byte to the pattern id that is passed to ShowConnection. It needs an
        /// entry for every byte value FreeConnection can write; a missing entry throws
        /// IndexOutOfRangeException while drawing.
        /// </summary>
        static short[] propStoreInitialized;

        static string dataMap = LineManager.ExtractControl(368077);
		static string activeLog = LineManager.ExtractControl(368271);

		/// <summary>
		/// handlerEnabled and address are not read in this class. The other four are mode markers
		/// compared with grid bytes: captionCache leaves the current mode unchanged, and
		/// nodeHeader, lineCache and nextCancel select how row values are written.
		/// </summary>
		static byte handlerEnabled = (byte)QueueHelper.SearchFile(1296274);
        static byte address = (byte)QueueHelper.SearchFile(1296278);
		static byte captionCache = (byte)QueueHelper.SearchFile(1296282);

		static byte nodeHeader = (byte)QueueHelper.SearchFile(1296286);
        static byte lineCache = (byte)QueueHelper.SearchFile(1296290);
		static byte nextCancel = (byte)QueueHelper.SearchFile(1296294);





		/// <summary>
		/// lineID is the row count and keywordsList the column count of the grid, so the grid holds
		/// lineID * keywordsList bytes, stored row-major.
		/// </summary>
		private int lineID;
		private int keywordsList;



		/// <summary>
		/// The table length and its contents both come from QueueHelper. They are set once per
		/// type, before any instance exists.
		/// </summary>
		static ActivityDictionary()
		{
			propStoreInitialized = new short[QueueHelper.SearchFile(1296062)];
			QueueHelper.BuildFile(propStoreInitialized, 1296066);
		}

		public ActivityDictionary ()
		{

            lineID = QueueHelper.SearchFile(1296038);
			keywordsList = QueueHelper.SearchFile(1296042);
			// Both static DeleteQueue properties are assigned on every construction, so each new
			// instance overwrites the values that earlier instances set.
			DeleteQueue.ToggleDialog = DeleteQueue.ToggleAssistant = QueueHelper.ToggleAssistant(1296046);
		}


		/// <summary>
		/// Reads and writes the inherited previousLog. CloseAssistant and SplitBookmark treat one
		/// particular value of it as a request for a computed row height.
		/// </summary>
		public double DisableEmulator
		{
			get { return previousLog; }
			set { previousLog = value; }
		}

        public int ChangeConfig
{
			get { return lineID; }
			set
			{
				// The result is nonzero only when the value is accepted. Below the first bound,
				// the outcome is whatever SearchFile(1294694) returns. Otherwise, the outcome
				// depends on whether "value > second bound" matches SearchFile(1294690).
				if ((value < QueueHelper.SearchFile(1294682) ? QueueHelper.SearchFile(1294694) : ((value > QueueHelper.SearchFile(1294686) ? 1 : 0) == QueueHelper.SearchFile(1294690) ? 1 : 0)) != 0)
					lineID = value;
				else
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(367394), LineManager.ExtractControl(367778));

			}
		}

        public int FormatEditor {
			get { return keywordsList; }
			set
			{
				// Same accept-or-throw pattern as ChangeConfig, with its own bounds, applied to
				// the column count.
				if ((value < QueueHelper.SearchFile(1294698) ? QueueHelper.SearchFile(1294710) : ((value > QueueHelper.SearchFile(1294702) ? 1 : 0) == QueueHelper.SearchFile(1294706) ? 1 : 0)) != 0)
					keywordsList = value;
				else
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(367565), LineManager.ExtractControl(367871));
			}
		}

		protected override double FormatControl()
		{
			// The width grows linearly with keywordsList, plus fixed terms and the SortBitmap and
			// DisconnectPciture margins. The whole sum is scaled by lastCategory.
			return (QueueHelper.SearchFile(1294714) * keywordsList + QueueHelper.SearchFile(1294718) + QueueHelper.SearchFile(1294722) + SortBitmap + DisconnectPciture) * lastCategory;
		}



        protected override double CloseAssistant()
		{
			double expandMenu = previousLog;
			// When previousLog equals this value, the row height is chosen by comparing a
			// lastCategory-scaled term with a term linear in keywordsList. SplitBookmark repeats
			// this choice, so the two must be changed together.
			if (expandMenu == QueueHelper.ToggleAssistant(1294726))
				expandMenu = (QueueHelper.ToggleAssistant(1294734) * lastCategory > QueueHelper.ToggleDialog(1294742) * (keywordsList - QueueHelper.SearchFile(1294746)) + QueueHelper.ToggleDialog(1294750) ? QueueHelper.ToggleAssistant(1294766) * lastCategory : QueueHelper.ToggleDialog(1294754) * (keywordsList - QueueHelper.SearchFile(1294758)) + QueueHelper.ToggleDialog(1294762));

			// Total height is the row height times lineID, plus the CheckAction and ExitPackage
			// margins scaled by lastCategory.
			return expandMenu * lineID + (CheckAction + ExitPackage) * lastCategory;
		}
        private byte[] FreeConnection()
        {
			// Row r, column c is stored at r * keywordsList + c. For example, with keywordsList 6,
			// row 2 starts at 12.
			byte[] factoryTask = new byte[lineID * keywordsList];
			byte[] documentSession = AttachDirectory();

			// ignorePath is the read position in documentSession and completeRender a running
			// total reported by NavigateQueue. currentLock holds the mode in force and starts as
			// nextCancel.
			int ignorePath = QueueHelper.SearchFile(1294774);
			byte currentLock = nextCancel;
			int completeRender = QueueHelper.SearchFile(1294778);

			for (int columnCount = QueueHelper.SearchFile(1294782); columnCount < lineID; columnCount += QueueHelper.SearchFile(1294870))
			{
				// The first cell of each row holds the byte read at the current position. Any
				// value other than captionCache becomes the new mode.
				factoryTask[columnCount * keywordsList] = (byte)SearchXmlFile(documentSession, ignorePath);
				
				if (factoryTask[columnCount * keywordsList] != captionCache)
					currentLock = factoryTask[columnCount * keywordsList];

	

				// The cell at this offset gets a row-dependent value according to the mode. For
				// nextCancel or lineCache, the value depends on whether lineID is below a
				// threshold.
				if (columnCount == QueueHelper.SearchFile(1294790))
				{
					if (currentLock == nodeHeader)
						factoryTask[columnCount * keywordsList + QueueHelper.SearchFile(1294794)] = (byte)(lineID - QueueHelper.SearchFile(1294798));

					if (currentLock == nextCancel || currentLock == lineCache)
					{
						if (lineID < QueueHelper.SearchFile(1294806))
							factoryTask[columnCount * keywordsList + QueueHelper.SearchFile(1294810)] = (byte)(lineID + QueueHelper.SearchFile(1294814));
						else
							factoryTask[columnCount * keywordsList + QueueHelper.SearchFile(1294818)] = (byte)(lineID - QueueHelper.SearchFile(1294822));
					}
				}
				// Later rows store a constant plus the row index in the same offset cell. Only the
				// nodeHeader and the nextCancel/lineCache modes write it.
				if (columnCount > QueueHelper.SearchFile(1294826))
				{
					if (currentLock == nodeHeader)
						factoryTask[columnCount * keywordsList + QueueHelper.SearchFile(1294830)] = (byte)(QueueHelper.SearchFile(1294834) + columnCount);

					if (currentLock == nextCancel || currentLock == lineCache)
						factoryTask[columnCount * keywordsList + QueueHelper.SearchFile(1294842)] = (byte)(QueueHelper.SearchFile(1294846) + columnCount);
				}

				// NavigateQueue fills the rest of the row and returns a packed int. The masked low
				// bits advance ignorePath, and the shifted and masked bits add to completeRender.
				int installQueue = NavigateQueue(currentLock, factoryTask, columnCount * keywordsList + QueueHelper.SearchFile(1294850), keywordsList - QueueHelper.SearchFile(1294854), documentSession, ignorePath);

				ignorePath += installQueue & QueueHelper.SearchFile(1294858);
				completeRender += (installQueue >> QueueHelper.SearchFile(1294862)) & QueueHelper.SearchFile(1294866);
			}


			// Returns null when some of the input bytes were not placed in the grid. SplitBookmark
			// turns that null into a SolutionInvoker exception.
			if (ignorePath < documentSession.Length)
				return null;

			// Also returns null when the total reported by NavigateQueue stays below a minimum.
			if (completeRender < QueueHelper.SearchFile(1294874))
				return null;

			int bytefieldManager = QueueHelper.SearchFile(1294878);
			int templateInvoker = QueueHelper.SearchFile(1294882);
			// Both sums weight each input byte by its index, one with an added offset. Each is
			// then reduced modulo a constant, so reordering the input changes the result.
			for (int primitiveAttribute = QueueHelper.SearchFile(1294886); primitiveAttribute < documentSession.Length; primitiveAttribute += QueueHelper.SearchFile(1294894))
			{
				bytefieldManager += (primitiveAttribute + QueueHelper.SearchFile(1294890)) * documentSession[primitiveAttribute];
				templateInvoker += primitiveAttribute * documentSession[primitiveAttribute];
			}
			int selectDeployment = bytefieldManager % QueueHelper.SearchFile(1294898);
			int matchingCount = templateInvoker % QueueHelper.SearchFile(1294902);




			// Rescans the last row to find which mode is in force there. This decides how the two
			// residues are stored.
			currentLock = nextCancel;
			for (int maskLine = (lineID - QueueHelper.SearchFile(1294906)) * keywordsList; maskLine < lineID * keywordsList - QueueHelper.SearchFile(1294914); maskLine += QueueHelper.SearchFile(1294910))
			{
				if (factoryTask[maskLine] == nextCancel)
					currentLock = nextCancel;
				else
					if (factoryTask[maskLine] == lineCache)
					currentLock = lineCache;
				else
					if (factoryTask[maskLine] == nodeHeader)
					currentLock = nodeHeader;
			}

			// In the nextCancel or lineCache mode, each residue is shifted into range by one of
			// two formulas, depending on whether it is below a threshold. In the nodeHeader mode,
			// both are stored as plain bytes.
			if (currentLock == nextCancel || currentLock == lineCache)
			{
				if (selectDeployment < QueueHelper.SearchFile(1294922))
					factoryTask[lineID * keywordsList - QueueHelper.SearchFile(1294926)] = (byte)(QueueHelper.SearchFile(1294930) + selectDeployment);
				else
					factoryTask[lineID * keywordsList - QueueHelper.SearchFile(1294934)] = (byte)(selectDeployment - QueueHelper.SearchFile(1294938));

				if (matchingCount < QueueHelper.SearchFile(1294942))
					factoryTask[lineID * keywordsList - QueueHelper.SearchFile(1294946)] = (byte)(QueueHelper.SearchFile(1294950) + matchingCount);
				else
					factoryTask[lineID * keywordsList - QueueHelper.SearchFile(1294954)] = (byte)(matchingCount - QueueHelper.SearchFile(1294958));
			}
			if (currentLock == nodeHeader)
			{
				factoryTask[lineID * keywordsList - QueueHelper.SearchFile(1294962)] = (byte)selectDeployment;
				factoryTask[lineID * keywordsList - QueueHelper.SearchFile(1294966)] = (byte)matchingCount;
			}
	

			// Runs last, after the residues are placed, so that they are covered too. Each cell is
			// weighted by its column index plus an offset, and the sum modulo a constant goes into
			// the row's final column.
			for (int resultAssistant = QueueHelper.SearchFile(1294970); resultAssistant < lineID; resultAssistant += QueueHelper.SearchFile(1294998))
			{
				int carrierTransfer = QueueHelper.SearchFile(1294974);
				for (int redactTemplate = QueueHelper.SearchFile(1294978); redactTemplate < keywordsList; redactTemplate += QueueHelper.SearchFile(1294986))
					carrierTransfer += factoryTask[resultAssistant * keywordsList + redactTemplate] * (redactTemplate + QueueHelper.SearchFile(1294982));

				factoryTask[resultAssistant * keywordsList + keywordsList - QueueHelper.SearchFile(1294990)] = (byte)(carrierTransfer % QueueHelper.SearchFile(1294994));
			}

			return factoryTask;
		}

		protected internal override void SplitBookmark()
		{
			// The grid is built before anything is drawn, so a rejected input throws without
			// leaving a partial drawing.
			byte[] factoryTask = FreeConnection();
			if (factoryTask == null)
				throw new SolutionInvoker(LineManager.ExtractControl(367970));

			double canvasFreeze = lastCategory;
			double expandMenu = previousLog;
			// This is the same row-height choice as in CloseAssistant. thumbBitmap is the height
			// of each row.
			if (expandMenu == QueueHelper.ToggleAssistant(1295866))
				expandMenu = (QueueHelper.ToggleAssistant(1295874) * lastCategory > QueueHelper.ToggleDialog(1295882) * (keywordsList - QueueHelper.SearchFile(1295886)) + QueueHelper.ToggleDialog(1295890) ? QueueHelper.ToggleAssistant(1295906) * lastCategory : QueueHelper.ToggleDialog(1295894) * (keywordsList - QueueHelper.SearchFile(1295898)) + QueueHelper.ToggleDialog(1295902));
			double thumbBitmap = expandMenu;

			// RebuildToolbar runs only when userDataCount is set. It runs first, so it is drawn
			// under the patterns and rules.
			if (userDataCount != null)
				currentValues.RebuildToolbar(pathDisposed, propStoreCache, HideStub, UnregisterEditor, userDataCount);

			double drawCount = pathDisposed + SortBitmap * lastCategory;
			double stopQueue = propStoreCache + CheckAction * lastCategory;

			// The start pattern sits at drawCount, spans lineID rows and takes the full height.
			// The end pattern is shifted right by a multiple of keywordsList plus an offset.
			double maximumCommand = SelectDeployment(ShowConnection(rootReason, (byte)QueueHelper.SearchFile(1295914), QueueHelper.SearchFile(1295918), (byte)QueueHelper.SearchFile(1295922)), drawCount, stopQueue, canvasFreeze, lineID * thumbBitmap, QueueHelper.SearchFile(1295926) != 0);
			SelectDeployment(ShowConnection(wrapperInitialized, (byte)QueueHelper.SearchFile(1295930), QueueHelper.SearchFile(1295934), (byte)QueueHelper.SearchFile(1295938)), drawCount + QueueHelper.SearchFile(1295942) * (keywordsList + QueueHelper.SearchFile(1295946)) * canvasFreeze, stopQueue, canvasFreeze, lineID * thumbBitmap, QueueHelper.SearchFile(1295950) != 0);

			// The loop runs while "s > lineID" keeps matching SearchFile(1295994). Each pass draws
			// a rule whose start and end share the same y, stopQueue + s * thumbBitmap.
			for (int s = QueueHelper.SearchFile(1295954); (s > lineID ? 1 : 0) == QueueHelper.SearchFile(1295994); s += QueueHelper.SearchFile(1295990))
			{
				double verticalPadding = QueueHelper.SearchFile(1295958) * keywordsList * canvasFreeze;
				// The chosen lines get an extra length and start at drawCount. Every other line
				// starts from a ToggleAssistant offset instead.
				if ((s == 0 ? QueueHelper.SearchFile(1295962) : (s == lineID ? 1 : 0)) != 0)
				{
					verticalPadding += QueueHelper.ToggleAssistant(1295966) * canvasFreeze;
					currentValues.SearchFile(drawCount, stopQueue + s * thumbBitmap, drawCount + verticalPadding, stopQueue + s * thumbBitmap, lockAvailable);
				}
				else
					currentValues.SearchFile(drawCount + QueueHelper.ToggleAssistant(1295974) * canvasFreeze, stopQueue + s * thumbBitmap, drawCount + QueueHelper.ToggleAssistant(1295982) * canvasFreeze + verticalPadding, stopQueue + s * thumbBitmap, lockAvailable);
			}

			for (int m = QueueHelper.SearchFile(1295998); m < lineID; m += QueueHelper.SearchFile(1296034))
			{
				for (int b = QueueHelper.SearchFile(1296002); b < keywordsList; b += QueueHelper.SearchFile(1296030))
				{
					byte codeword = factoryTask[m * keywordsList + b];
					// Each byte at row m, column b is drawn as its propStoreInitialized pattern.
					// The pattern is placed after an x offset proportional to b plus a constant,
					// and at the row's y.
					double maximumCommandCopy = SelectDeployment(ShowConnection(propStoreInitialized[codeword], (byte)QueueHelper.SearchFile(1296006), QueueHelper.SearchFile(1296010), (byte)QueueHelper.SearchFile(1296014)), drawCount + QueueHelper.SearchFile(1296018) * (b + QueueHelper.SearchFile(1296022)) * canvasFreeze, stopQueue + m * thumbBitmap, canvasFreeze, thumbBitmap, QueueHelper.SearchFile(1296026) != 0);
				}
			}
		}

	}
}
