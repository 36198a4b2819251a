/*
 * Draws a row of bars or characters onto a ServerStack drawing target and computes the geometry it
 * needs. DeploymentProvider holds the shared state: three MethodSerializer styles, a scale, origin
 * offsets and four margins kept in a RegistryFactory. SelectionStack maps each character to a
 * ControlAttribute of bar widths, totals the row width and hands each bar to
 * currentValues.RebuildToolbar. The row is drawn by SplitBookmark after ShowAction and the
 * character map are set. AssistantInvoker computes parity words with Galois-field log/exp tables,
 * and ShowConnection turns the bits of an int into run lengths.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Base for renderers: it keeps the styles, scale, origin and margins, and leaves measuring,
	/// validating and drawing to virtual members that SelectionStack overrides.
	/// </summary>
	public abstract class DeploymentProvider
	{
		/// <summary>Text entries, read under this name by code of another version of the program, whose numbering differs
		/// from LineManager's (the same operator text is 28912 here, 28747 there). That table is hidden and absent as well;
		/// the lookup goes to LineManager's table, so with the tables present these callers would read other entries.</summary>
		internal static string FindCondition(int keywordsID) => LineManager.ExtractControl(keywordsID);
		///<summary>Initializes a new instance of the <see cref='GARSALIX.Applications.PDFXplorer.DeploymentProvider'/> class.</summary>
		public DeploymentProvider()
		{
			// Each of the three styles is built from three bytes read through
			// QueueHelper.SearchFile; the properties RemovePage, OpenReference and DetachReference
			// can later replace them.
			userDataCount =		new ConditionContext((byte) QueueHelper.SearchFile(1300525), (byte) QueueHelper.SearchFile(1300529), (byte) QueueHelper.SearchFile(1300533));
			lockAvailable =		new ConditionContext((byte) QueueHelper.SearchFile(1300537), (byte) QueueHelper.SearchFile(1300541), (byte) QueueHelper.SearchFile(1300545));
			messageHandle =		new ConditionContext((byte) QueueHelper.SearchFile(1300549), (byte) QueueHelper.SearchFile(1300553), (byte) QueueHelper.SearchFile(1300557));
			currentValues =		new ServerStack();
			lastCategory =		QueueHelper.ToggleAssistant(1300561);
			previousLog =		QueueHelper.ToggleAssistant(1300569);
			session =			new RegistryFactory();
			// One value is written to all four margins of the shared RegistryFactory, so
			// SortBitmap, DisconnectPciture, CheckAction and ExitPackage start out equal until a
			// subclass or a caller changes them through DeleteQueue.
			session.ToggleDialog = session.ToggleAssistant = session.BuildFile = session.DeleteDomain = QueueHelper.ToggleAssistant(1300577);
		}

		/// <summary>
		/// Passes straight through to the drawing target, so a value set here is stored on
		/// currentValues and not on this object.
		/// </summary>
		internal DirectoryStream ClearSolution { get { return currentValues.ExtractControl; } set { currentValues.ExtractControl = value; } }
		internal double SortBitmap { get { return session.ToggleDialog; } }
		internal double DisconnectPciture { get { return session.ToggleAssistant; } }
		internal double CheckAction { get { return session.BuildFile; } }
		internal double ExitPackage { get { return session.DeleteDomain; } }
		internal double CopyCommand { get { return pathDisposed; } set { pathDisposed = value; } }
		internal double CopyNetwork { get { return propStoreCache; } set { propStoreCache = value; } }
		/// <summary>
		/// Worked out afresh on every read by the virtual FormatControl, so it follows the current
		/// text, scale and margins; the base class returns a fixed value.
		/// </summary>
		public double HideStub { get { return FormatControl(); } }
		public double UnregisterEditor { get { return CloseAssistant(); } }
		public MethodSerializer RemovePage { get { return userDataCount; } set { userDataCount = value; } }
		public MethodSerializer OpenReference { get { return lockAvailable; } set { lockAvailable = value; } }
		public MethodSerializer DetachReference { get { return messageHandle; } set { messageHandle = value; } }
		public string ShowAction
		{
			get { return sessionCount; }
			set
			{
				// ProcessActivity acts as the validator: its result, as 1 or 0, is compared with a
				// key value, and on a match the value is rejected before it is stored.
				if ((ProcessActivity(value) ? 1 : 0) == QueueHelper.SearchFile(1300401))
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(2005), LineManager.ExtractControl(368764));
				sessionCount = value;
			}
		}
		public RegistryFactory DeleteQueue { get { return session; } }
		public double ReduceResource
		{
			get { return lastCategory; }
			set
			{
				// The value is compared with a limit read through QueueHelper; depending on that
				// comparison the setter throws and lastCategory is left unchanged.
				if ((!(value <= QueueHelper.ToggleAssistant(1300405)) ? 1 : 0) == QueueHelper.SearchFile(1300413))
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(368889), LineManager.ExtractControl(368910));
				lastCategory = value;
			}
		}
		public virtual double DisableEmulator
		{
			get { return previousLog; }
			set
			{
				// Same check as ReduceResource but with its own limit; being virtual, a subclass
				// can replace both the check and where the value goes.
				if ((!(value <= QueueHelper.ToggleAssistant(1300417)) ? 1 : 0) == QueueHelper.SearchFile(1300425))
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(369007), LineManager.ExtractControl(369028));
				previousLog = value;
			}
		}

		protected virtual void		ToggleXmlFile() { }
		protected virtual double	FormatControl() { return QueueHelper.ToggleAssistant(1300429); }
		protected virtual double	CloseAssistant() { return QueueHelper.ToggleAssistant(1300437); }

		/// <summary>
		/// The base validator ignores the text and returns a fixed result; SelectionStack replaces
		/// it with checks on characters and length.
		/// </summary>
		protected internal virtual bool ProcessActivity(string text)
		{
			return QueueHelper.SearchFile(1300445) != 0;
		}

		protected internal virtual void SplitBookmark() { }

		/// <summary>
		/// Draws one character and returns how far the pen moved; the base draws nothing and
		/// returns a fixed advance.
		/// </summary>
		internal virtual double LoadGroup(char symbol, double position, double top, double limit, double scale)
		{
			return QueueHelper.ToggleAssistant(1300449);
		}

		/// <summary>
		/// Walks the widths, advancing the pen by width times scale and drawing a bar only when
		/// drawBar is set; the returned value is the total advance, so the caller's position is not
		/// changed.
		/// </summary>
		protected internal double SelectDeployment(byte[] widths, double position, double top, double scale, double height, bool draw)
		{
			double start = position;
			bool drawBar = draw;

			for (int i = QueueHelper.SearchFile(1300457); i < widths.Length; i += QueueHelper.SearchFile(1300465))
			{
				if (drawBar)
					currentValues.RebuildToolbar(position, top, widths[i] * scale, height, lockAvailable);
				position += widths[i] * scale;
				// drawBar for the next width is derived from its current value, so whether bars
				// and gaps alternate depends on the key value it is compared with.
				drawBar = (drawBar ? 1 : 0) == QueueHelper.SearchFile(1300461);
			}
			return position - start;
		}

		/// <summary>
		/// Turns the low count bits of bits into run lengths, writing them from the end of the
		/// buffer toward its start; a terminator above the threshold takes the last slot and makes
		/// the buffer one element longer.
		/// </summary>
		protected internal byte[] ShowConnection(int bits, byte count, int length, byte terminator)
		{
			byte[] buf = new byte[terminator > QueueHelper.SearchFile(1300469) ? length + QueueHelper.SearchFile(1300473) : length];
			int i = buf.Length - QueueHelper.SearchFile(1300477);

			if (terminator > QueueHelper.SearchFile(1300481))
			{
				buf[i] = terminator;
				i -= QueueHelper.SearchFile(1300485);
			}
			byte run = (byte) QueueHelper.SearchFile(1300489);
			// last starts as the masked first bit, so the first bit continues the run rather than
			// ending it.
			int last = bits & QueueHelper.SearchFile(1300493);
			for (int loop = QueueHelper.SearchFile(1300497); loop < count; loop += QueueHelper.SearchFile(1300521))
			{
				// The shift amount is masked before use, so bit positions beyond the mask wrap
				// around instead of shifting past the int.
				int bit = (bits >> (loop & QueueHelper.SearchFile(1300501))) & QueueHelper.SearchFile(1300505);
				if (bit == last)
					run = (byte) (run + QueueHelper.SearchFile(1300509));
				else
				{
					// On a change of bit the finished run is stored and the index moves one slot
					// toward the start; more changes than slots make the index negative and the
					// store throws IndexOutOfRangeException.
					buf[i] = run;
					i -= QueueHelper.SearchFile(1300513);
					run = (byte) QueueHelper.SearchFile(1300517);
				}
				last = bit;
			}
			// The run still open when the loop ends is stored here; run is a byte, so a run longer
			// than 255 wraps.
			buf[i] = run;
			return buf;
		}

		/// <summary>
		/// Drawing target shared by SelectDeployment, LoadGroup and SplitBookmark; every bar and
		/// the text go through it.
		/// </summary>
		internal ServerStack currentValues;
		/// <summary>
		/// Horizontal origin added to every drawn position; LoadGroup shifts by it and subtracts it
		/// again before returning.
		/// </summary>
		protected double pathDisposed;
		/// <summary>
		/// Vertical origin; SplitBookmark adds the scaled top margin to it to find where bars
		/// start.
		/// </summary>
		internal double propStoreCache;
		protected MethodSerializer userDataCount;
		protected MethodSerializer lockAvailable;
		protected MethodSerializer messageHandle;
		protected string sessionCount;
		/// <summary>
		/// Only reachable through DeleteQueue, which hands out this same instance, so changes made
		/// there are what the margin properties read.
		/// </summary>
		private RegistryFactory session;
		protected double lastCategory;
		protected double previousLog;
	}

	public class SolutionInvoker : ActivityStack
	{
		///<summary>Initializes a new instance of the <see cref='SolutionInvoker'/> class.</summary>
		public SolutionInvoker(string source) : base(source) { }
	}

	/// <summary>
	/// Plain holder for the four margin values read by DeploymentProvider; it does no checking.
	/// </summary>
	public class RegistryFactory
	{
		public RegistryFactory() { }

		public double ToggleDialog { get { return _toggleDialog; } set { _toggleDialog = value; } }
		public double ToggleAssistant { get { return windowAvailable; } set { windowAvailable = value; } }
		public double BuildFile { get { return firstCategory; } set { firstCategory = value; } }
		public double DeleteDomain { get { return lastHandler; } set { lastHandler = value; } }

		private double _toggleDialog;
		protected double windowAvailable;
		protected double firstCategory;
		protected double lastHandler;
	}

	internal class AssistantInvoker
	{
		protected AssistantInvoker() { }

		/// <summary>
		/// Multiplies two field elements by adding their logarithms and looking up the antilog; a
		/// zero operand is caught first, because zero has no logarithm in the table.
		/// </summary>
		private static int ExtractControl(int x, int y, int[] logTable, int[] expTable, int fieldSize)
		{
			if ((x == 0 ? QueueHelper.SearchFile(1300589) : (y == QueueHelper.SearchFile(1300585) ? 1 : 0)) != 0)
				return QueueHelper.SearchFile(1300593);
			else
				return expTable[(logTable[x] + logTable[y]) % (fieldSize - QueueHelper.SearchFile(1300597))];
		}

		public static byte[] SearchFile(byte[] dataIn, int eccLength, int fieldSize, int polynomial)
		{
			return SearchFile(dataIn, dataIn.Length, eccLength, fieldSize, polynomial);
		}

		/// <summary>
		/// Computes the parity words for the first dataLength entries of dataIn: it builds log/exp
		/// tables for the field defined by fieldSize and polynomial, expands the generator
		/// polynomial, then feeds each data word through a shift register.
		/// </summary>
		public static byte[] SearchFile(byte[] dataIn, int dataLength, int eccLength, int fieldSize, int polynomial)
		{
			int j, k, feedback;
			int[] logTable = new int[fieldSize];
			int[] expTable = new int[fieldSize];
			// expTable holds successive powers; whenever a product reaches fieldSize it is reduced
			// by XOR with polynomial, and logTable records the inverse mapping.
			logTable[QueueHelper.SearchFile(1300601)] = QueueHelper.SearchFile(1300605) - fieldSize;
			expTable[QueueHelper.SearchFile(1300609)] = QueueHelper.SearchFile(1300613);
			for (j = QueueHelper.SearchFile(1300617); j < fieldSize; j += QueueHelper.SearchFile(1300633))
			{
				expTable[j] = expTable[j - QueueHelper.SearchFile(1300621)] * QueueHelper.SearchFile(1300625);
				if ((expTable[j] < fieldSize ? 1 : 0) == QueueHelper.SearchFile(1300629))
					expTable[j] = expTable[j] ^ polynomial;
				logTable[expTable[j]] = j;
			}
			// The generator has eccLength plus a key-value number of coefficients and is
			// multiplied out one root at a time, each root taken from expTable.
			int[] generator = new int[eccLength + QueueHelper.SearchFile(1300637)];
			generator[QueueHelper.SearchFile(1300641)] = QueueHelper.SearchFile(1300645);
			for (j = QueueHelper.SearchFile(1300649); (j > eccLength ? 1 : 0) == QueueHelper.SearchFile(1300661); j += QueueHelper.SearchFile(1300657))
				generator[j] = QueueHelper.SearchFile(1300653);
			for (j = QueueHelper.SearchFile(1300665); (j > eccLength ? 1 : 0) == QueueHelper.SearchFile(1300705); j += QueueHelper.SearchFile(1300701))
			{
				generator[j] = generator[j - QueueHelper.SearchFile(1300669)];
				for (k = j - QueueHelper.SearchFile(1300673); (k < QueueHelper.SearchFile(1300685) ? 1 : 0) == QueueHelper.SearchFile(1300689); k -= QueueHelper.SearchFile(1300681))
					generator[k] = generator[k - QueueHelper.SearchFile(1300677)] ^ ExtractControl(generator[k], expTable[j], logTable, expTable, fieldSize);
				generator[QueueHelper.SearchFile(1300693)] = ExtractControl(generator[QueueHelper.SearchFile(1300697)], expTable[j], logTable, expTable, fieldSize);
			}
			byte[] parity = new byte[eccLength + QueueHelper.SearchFile(1300709)];
			// For each data word the feedback is the leading parity word XOR the data; every
			// parity word is then shifted along and mixed with feedback times a generator
			// coefficient.
			for (j = QueueHelper.SearchFile(1300713); j < dataLength; j += QueueHelper.SearchFile(1300737))
			{
				feedback = parity[QueueHelper.SearchFile(1300717)] ^ dataIn[j];
				for (k = QueueHelper.SearchFile(1300721); k < eccLength; k += QueueHelper.SearchFile(1300733))
					parity[k] = (byte) (parity[k + QueueHelper.SearchFile(1300725)] ^ ExtractControl(feedback, generator[eccLength - k - QueueHelper.SearchFile(1300729)], logTable, expTable, fieldSize));
			}
			return parity;
		}

		/// <summary>
		/// Same parity computation as the byte overload, for data and parity held as short, as
		/// needed when field elements do not fit in a byte.
		/// </summary>
		public static short[] SearchFile(short[] dataIn, int dataLength, int eccLength, int fieldSize, int polynomial)
		{
			int j, k, feedback;
			int[] logTable = new int[fieldSize];
			int[] expTable = new int[fieldSize];
			logTable[QueueHelper.SearchFile(1300741)] = QueueHelper.SearchFile(1300745) - fieldSize;
			expTable[QueueHelper.SearchFile(1300749)] = QueueHelper.SearchFile(1300753);
			for (j = QueueHelper.SearchFile(1300757); j < fieldSize; j += QueueHelper.SearchFile(1300773))
			{
				expTable[j] = expTable[j - QueueHelper.SearchFile(1300761)] * QueueHelper.SearchFile(1300765);
				if ((expTable[j] < fieldSize ? 1 : 0) == QueueHelper.SearchFile(1300769))
					expTable[j] = expTable[j] ^ polynomial;
				logTable[expTable[j]] = j;
			}
			int[] generator = new int[eccLength + QueueHelper.SearchFile(1300777)];
			generator[QueueHelper.SearchFile(1300781)] = QueueHelper.SearchFile(1300785);
			for (j = QueueHelper.SearchFile(1300789); (j > eccLength ? 1 : 0) == QueueHelper.SearchFile(1300801); j += QueueHelper.SearchFile(1300797))
				generator[j] = QueueHelper.SearchFile(1300793);
			for (j = QueueHelper.SearchFile(1300805); (j > eccLength ? 1 : 0) == QueueHelper.SearchFile(1300845); j += QueueHelper.SearchFile(1300841))
			{
				generator[j] = generator[j - QueueHelper.SearchFile(1300809)];
				for (k = j - QueueHelper.SearchFile(1300813); (k < QueueHelper.SearchFile(1300825) ? 1 : 0) == QueueHelper.SearchFile(1300829); k -= QueueHelper.SearchFile(1300821))
					generator[k] = generator[k - QueueHelper.SearchFile(1300817)] ^ ExtractControl(generator[k], expTable[j], logTable, expTable, fieldSize);
				generator[QueueHelper.SearchFile(1300833)] = ExtractControl(generator[QueueHelper.SearchFile(1300837)], expTable[j], logTable, expTable, fieldSize);
			}
			short[] parity = new short[eccLength + QueueHelper.SearchFile(1300849)];
			for (j = QueueHelper.SearchFile(1300853); j < dataLength; j += QueueHelper.SearchFile(1300877))
			{
				feedback = parity[QueueHelper.SearchFile(1300857)] ^ dataIn[j];
				for (k = QueueHelper.SearchFile(1300861); k < eccLength; k += QueueHelper.SearchFile(1300873))
					parity[k] = (short) (parity[k + QueueHelper.SearchFile(1300865)] ^ ExtractControl(feedback, generator[eccLength - k - QueueHelper.SearchFile(1300869)], logTable, expTable, fieldSize));
			}
			return parity;
		}
	}

	internal class ControlAttribute
	{
		internal ControlAttribute() { }

		/// <summary>
		/// Binds a character to a numeric value and to the bar widths that draw it.
		/// </summary>
		internal ControlAttribute(char symbol, int value, byte[] widths)
		{
			keywordsID = symbol;
			windowAvailable = value;
			firstCategory = widths;
		}

		internal char ToggleDialog { get { return keywordsID; } set { keywordsID = value; } }
		internal int ToggleAssistant { get { return windowAvailable; } set { windowAvailable = value; } }
		internal byte[] BuildFile { get { return firstCategory; } set { firstCategory = value; } }

		/// <summary>
		/// When width equals the key value the result is the sum of the raw widths; otherwise each
		/// element adds unit or width times unit depending on a threshold. With no widths the
		/// starting value is returned.
		/// </summary>
		internal virtual double RebuildToolbar(double width)
		{
			double someSize = QueueHelper.ToggleAssistant(1300881);
			double unit = QueueHelper.ToggleAssistant(1300889);

			if (firstCategory != null)
			{
				if (width == QueueHelper.ToggleAssistant(1300897))
				{
					for (int j = QueueHelper.SearchFile(1300905); j < firstCategory.Length; j += QueueHelper.SearchFile(1300909))
						someSize += firstCategory[j];
				}
				else
				{
					for (int j = QueueHelper.SearchFile(1300913); j < firstCategory.Length; j += QueueHelper.SearchFile(1300921))
					{
						if (firstCategory[j] > QueueHelper.SearchFile(1300917))
							someSize += width * unit;
						else
							someSize += unit;
					}
				}
			}
			return someSize;
		}

		protected char keywordsID;
		protected int windowAvailable;
		protected byte[] firstCategory;
	}

	internal class StreamQueue : ControlAttribute
	{
		internal StreamQueue() : base() { }

		internal StreamQueue(char symbol, int value, byte[] widths) : base(symbol, value, widths) { }

		/// <summary>
		/// Measures from the number of elements alone, a multiple of their count less a fixed
		/// amount, and ignores both width and the widths' values.
		/// </summary>
		internal override double RebuildToolbar(double width)
		{
			double someSize = QueueHelper.ToggleAssistant(1300925);

			if (firstCategory != null)
				someSize = QueueHelper.SearchFile(1300933) * firstCategory.Length - QueueHelper.SearchFile(1300937);
			return someSize;
		}
	}

	/// <summary>
	/// Renders a string: each character is looked up in variableMap, measured through its
	/// ControlAttribute and drawn as bars, with optional padding characters and captions.
	/// </summary>
	public abstract class SelectionStack : DeploymentProvider
	{
		///<summary>Initializes a new instance of the <see cref='GARSALIX.Applications.PDFXplorer.SelectionStack'/> class.</summary>
		public SelectionStack()
		{
			captionDisposed =	QueueHelper.SearchFile(1301189) != 0;
			lastCategory =		QueueHelper.ToggleAssistant(1301193);
			fontCount =			new FileDesigner((IconSite) QueueHelper.SearchFile(1301201), QueueHelper.ToggleAssistant(1301205));
			categoryID =		(ResourceSite) QueueHelper.SearchFile(1301213);
			timerMap =			QueueHelper.SearchFile(1301217) != 0;
			syncObjectCache =	QueueHelper.SearchFile(1301221) != 0;
			parentNames =		QueueHelper.ToggleAssistant(1301225);
			// Overrides the first two margins set by the base constructor; the other two keep the
			// base value.
			DeleteQueue.ToggleDialog = DeleteQueue.ToggleAssistant = QueueHelper.ToggleAssistant(1301233);
			versionSet =		null;
			previousQuery =		(char) QueueHelper.SearchFile(1301241);
			timerInstance =		(char) QueueHelper.SearchFile(1301245);
			childNode =			"";
			variableMap =		new System.Collections.Generic.Dictionary<char, ControlAttribute>();
			lastWindow =		QueueHelper.ToggleAssistant(1301249);
			// Virtual call from the constructor: an override in a derived class runs before that
			// class's constructor body, so it sees its own fields unset.
			ToggleXmlFile();
		}

		///<summary>Initializes a new instance of the <see cref='GARSALIX.Applications.PDFXplorer.SelectionStack'/> class.</summary>
		public SelectionStack(string source) : this() { ShowAction = source; }

		public double AllocateComponent { get { return lastWindow; } set { lastWindow = value; } }
		public bool DeployComponent { get { return captionDisposed; } set { captionDisposed = value; } }
		public OptionsTree SplitStream { get { return fontCount; } set { fontCount = value; } }
		public ResourceSite SelectConnection { get { return categoryID; } set { categoryID = value; } }
		public bool OpenSelection { get { return timerMap; } set { timerMap = value; } }

		internal int[] DeployPlugin { get { return versionSet; } set { versionSet = value; } }
		internal char rootReason { get { return previousQuery; } set { previousQuery = value; } }
		internal char wrapperInitialized { get { return timerInstance; } set { timerInstance = value; } }
		internal double ExtractSolution { get { return parentNames; } set { parentNames = value; } }
		internal string BatchBuildControl { get { return childNode; } set { childNode = value; } }
		internal System.Collections.Generic.Dictionary<char, ControlAttribute> OpenResource { get { return variableMap; } set { variableMap = value; } }

		protected override void ToggleXmlFile() { }
		/// <summary>
		/// Row width is the unscaled measured width times the scale, so HideStub follows any change
		/// to the text, map or margins.
		/// </summary>
		protected override double FormatControl() { return ConnectMethod() * lastCategory; }
		protected override double CloseAssistant()
		{
			// Height is previousLog plus the scaled third and fourth margins; for example 10 + (2
			// + 3) × 2 = 20. Caption height is added only for the caption kinds tested below.
			double someSize = previousLog + (CheckAction + ExitPackage) * lastCategory;

			if ((!((int) categoryID == QueueHelper.SearchFile(1300941) || (int) categoryID == QueueHelper.SearchFile(1300945)) ? QueueHelper.SearchFile(1300949) : (fontCount != null ? 1 : 0)) != 0)
				someSize += fontCount.SaveConnection;
			return someSize;
		}

		/// <summary>
		/// Validator used by the ShowAction setter: null or empty text, a character that is not in
		/// childNode, and a length that matches an entry of versionSet each return early with their
		/// own result.
		/// </summary>
		protected internal override bool ProcessActivity(string source)
		{
			if ((source == null ? QueueHelper.SearchFile(1300957) : (source.Length == QueueHelper.SearchFile(1300953) ? 1 : 0)) != 0)
				return QueueHelper.SearchFile(1300961) != 0;

			for (int j = QueueHelper.SearchFile(1300965); j < source.Length; j += QueueHelper.SearchFile(1300977))
			{
				if (childNode.IndexOf(source[j]) == QueueHelper.SearchFile(1300969))
					return QueueHelper.SearchFile(1300973) != 0;
			}

			// When versionSet is set, only lengths that appear in it give the matching result;
			// without it any length passes this step.
			if (versionSet != null)
			{
				for (int j = QueueHelper.SearchFile(1300981); j < versionSet.Length; j += QueueHelper.SearchFile(1300989))
				{
					if (source.Length == versionSet[j])
						return QueueHelper.SearchFile(1300985) != 0;
				}
				return QueueHelper.SearchFile(1300993) != 0;
			}
			return QueueHelper.SearchFile(1300997) != 0;
		}

		/// <summary>
		/// Draws the whole row: background rectangle, then one bar group per character, then, for
		/// caption kinds, the text. It stops before drawing when the scaled width equals the key
		/// value.
		/// </summary>
		protected internal override void SplitBookmark()
		{
			string disableString = OpenVector();
			double widthSize = ConnectMethod() * lastCategory;

			if (widthSize == QueueHelper.ToggleAssistant(1301001))
				return;

			double connectTags = QueueHelper.ToggleAssistant(1301009);
			double checkAction = QueueHelper.ToggleAssistant(1301017);
			double saveConnection = UnregisterEditor;
			double selectDeployment = HideStub;
			double startFile = propStoreCache + CheckAction * lastCategory;
			string showConnectionRef = AllocateCondition();

			// The enum is compared as unsigned so that only values above the key value use the
			// caption font's measurements.
			if ((uint) categoryID > (uint) QueueHelper.SearchFile(1301025))
			{
				connectTags = fontCount.DisconnectBitmap(showConnectionRef);
				checkAction = fontCount.SaveConnection;
			}
			// Background is drawn at the origin with the scaled width and full height; it is
			// skipped when no background style is set.
			if (userDataCount != null)
				currentValues.RebuildToolbar(pathDisposed, propStoreCache, selectDeployment, saveConnection, userDataCount);
			// Scaled top and bottom margins are taken off the height; caption kinds then also
			// reserve the caption height, and one kind moves the bars down beneath it.
			saveConnection -= (CheckAction + ExitPackage) * lastCategory;
			double moveLimit = saveConnection;
			if ((uint) categoryID > (uint) QueueHelper.SearchFile(1301029))
			{
				if (((int) categoryID == QueueHelper.SearchFile(1301033) ? QueueHelper.SearchFile(1301041) : ((int) categoryID == QueueHelper.SearchFile(1301037) ? 1 : 0)) != 0)
				{
					moveLimit = saveConnection - checkAction - QueueHelper.ToggleAssistant(1301045);
					if ((int) categoryID == QueueHelper.SearchFile(1301053))
						startFile = startFile + checkAction + QueueHelper.ToggleAssistant(1301057);
				}
			}
			// The pen starts at the scaled left margin; after each character it moves by the
			// advance LoadGroup returns plus the scaled gap parentNames.
			double movePoint = SortBitmap * lastCategory;
			for (int j = QueueHelper.SearchFile(1301065); j < disableString.Length; j += QueueHelper.SearchFile(1301069))
			{
				double ds = LoadGroup(disableString[j], movePoint, startFile, moveLimit, lastCategory);
				movePoint = movePoint + ds + parentNames * lastCategory;
			}
			if ((uint) categoryID > (uint) QueueHelper.SearchFile(1301073))
			{
				// Caption placement is chosen from the kind: the two tested kinds map to one
				// TemplateContext value and the rest to another.
				TemplateContext someBell = (TemplateContext) ((int) categoryID == QueueHelper.SearchFile(1301077) || (int) categoryID == QueueHelper.SearchFile(1301081) ? QueueHelper.SearchFile(1301089) : QueueHelper.SearchFile(1301085));
				currentValues.ToggleDialog(showConnectionRef, fontCount, pathDisposed, propStoreCache + CheckAction * lastCategory, widthSize, saveConnection, connectTags, someBell, messageHandle, userDataCount);
			}
		}

		/// <summary>
		/// Draws one character's bars at position plus the horizontal origin. Elements at positions
		/// chosen by the modulus test are drawn, the others only advance the pen.
		/// </summary>
		internal override double LoadGroup(char source, double position, double top, double limit, double scale)
		{
			// Dictionary indexer: a character missing from variableMap throws
			// KeyNotFoundException, while a stored null entry just draws nothing.
			ControlAttribute ds = variableMap[source];
			double returnValue = position;
			position = pathDisposed + position;
			if (ds != null)
			{
				for (int i = QueueHelper.SearchFile(1301093); i < ds.BuildFile.Length; i += QueueHelper.SearchFile(1301121))
				{
					if ((i % QueueHelper.SearchFile(1301097) != 0 ? QueueHelper.SearchFile(1301109) : (ds.BuildFile[i] * scale - lastWindow > QueueHelper.ToggleAssistant(1301101) ? 1 : 0)) != 0)
						currentValues.RebuildToolbar(position + lastWindow / QueueHelper.ToggleAssistant(1301113), top, ds.BuildFile[i] * scale - lastWindow, limit, lockAvailable);
					position += ds.BuildFile[i] * scale;
				}
			}
			// Returns only the advance; for example with origin 5 and position 10 the pen starts
			// at 15, and after widths adding 6 it ends at 21, giving 21 − 5 − 10 = 6.
			return position - pathDisposed - returnValue;
		}

		/// <summary>
		/// Unlike LoadGroup it checks the key first, so an unknown character gets the default width
		/// instead of throwing.
		/// </summary>
		internal virtual double InsertPath(char source)
		{
			double w = QueueHelper.ToggleAssistant(1301125);

			if (variableMap.ContainsKey(source))
				w = variableMap[source].RebuildToolbar(QueueHelper.ToggleAssistant(1301133));
			return w;
		}

		/// <summary>
		/// Unscaled row width: left margin, each character's measured width, the gap added at the
		/// positions chosen by the index test, and the right margin.
		/// </summary>
		protected internal virtual double ConnectMethod()
		{
			double width = SortBitmap;
			string disableString = OpenVector();
			for (int j = QueueHelper.SearchFile(1301141); j < disableString.Length; j += QueueHelper.SearchFile(1301153))
			{
				width += InsertPath(disableString[j]);
				if ((j == disableString.Length - QueueHelper.SearchFile(1301145) ? 1 : 0) == QueueHelper.SearchFile(1301149))
					width += parentNames;
			}
			width += DisconnectPciture;
			return width;
		}

		/// <summary>
		/// Reverse lookup in the dictionary's enumeration order: the first entry whose value
		/// matches gives its character, and a fixed character is returned when none does.
		/// </summary>
		protected char ConnectContext(int source)
		{
			foreach (System.Collections.Generic.KeyValuePair<char, ControlAttribute> kv in variableMap)
			{
				if (kv.Value.ToggleAssistant == source)
					return kv.Value.ToggleDialog;
			}
			return (char) QueueHelper.SearchFile(1301157);
		}

		protected internal virtual char[] DeleteProject() { return null; }

		/// <summary>
		/// Drawn text: start padding, the text after ExtractOptions, the characters from
		/// DeleteProject, then end padding. Padding is added only when the padding character is
		/// non-zero and syncObjectCache is set.
		/// </summary>
		protected virtual string OpenVector()
		{
			string k = "";
			char[] j = DeleteProject();
			if (j != null)
			{
				for (int i = QueueHelper.SearchFile(1301161); i < j.Length; i += QueueHelper.SearchFile(1301165))
					k = k + j[i];
			}
			string front = previousQuery != '\0' && syncObjectCache ? new string(previousQuery, QueueHelper.SearchFile(1301169)) : "";
			string endFile = timerInstance != '\0' && syncObjectCache ? new string(timerInstance, QueueHelper.SearchFile(1301173)) : "";
			string result = front + ExtractOptions(sessionCount) + k + endFile;
			return result;
		}

		/// <summary>
		/// Caption text: the raw ShowAction value, with DeleteProject's characters appended
		/// depending on timerMap and on that call returning an array.
		/// </summary>
		protected virtual string AllocateCondition()
		{
			string returnPath = sessionCount;
			char[] j = DeleteProject();
			if ((!timerMap ? QueueHelper.SearchFile(1301177) : (j != null ? 1 : 0)) != 0)
			{
				for (int i = QueueHelper.SearchFile(1301181); i < j.Length; i += QueueHelper.SearchFile(1301185))
					returnPath = returnPath + j[i];
			}
			return returnPath;
		}

		/// <summary>
		/// Hook for subclasses to change the text before it is drawn; the base returns it
		/// unchanged.
		/// </summary>
		protected virtual string ExtractOptions(string source) { return source; }

		protected double lastWindow;
		protected bool captionDisposed;
		protected OptionsTree fontCount;
		protected ResourceSite categoryID;
		protected bool timerMap;
		protected bool syncObjectCache;
		protected int[] versionSet;
		protected char previousQuery;
		protected char timerInstance;
		protected double parentNames;
		protected string childNode;
		/// <summary>
		/// Character-to-bars map read by LoadGroup, InsertPath and ConnectContext; it starts empty,
		/// so characters must be added before drawing.
		/// </summary>
		internal System.Collections.Generic.Dictionary<char, ControlAttribute> variableMap;
	}
}
