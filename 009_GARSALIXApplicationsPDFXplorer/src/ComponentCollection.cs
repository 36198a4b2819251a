/*
 * Abstract SelectionStack subclass that turns a main character string (sessionCount, plus optional
 * prefix and computed check characters) and an optional add-on string (filterPosition) into
 * encoded character sequences, then into positioned drawing calls and text runs. ToggleXmlFile
 * fills the lookup tables lastPath, nextVersion, rootFilter and the per-character ControlAttribute
 * entries in variableMap. Those private tables stay null until it runs, so it must run before
 * ExtractOptions, UncheckTemplate, PrintAssembly or LoadGroup. SplitBookmark drives one pass:
 * AllocateCondition builds the text, OpenVector encodes it, LoadGroup walks each character's width
 * pattern, and QuoteXmlFile places the add-on through UncheckTemplate. FormatControl and
 * CloseAssistant report the total extent and start offset that the same pieces occupy; nearly
 * every constant comes from QueueHelper lookups.
 */
using System;
using System.Text;
using System.Security;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Subclasses can prefix the main text by overriding GenerateDatabase and can reshape the
	/// measured leading text by overriding Enable; the rest of the pipeline reads only the fields
	/// below and inherited state.
	/// </summary>
	public abstract class ComponentCollection : SelectionStack
	{
		/// <summary>
		/// Read by SplitBookmark: when true, the leading text keeps the unadjusted baseline and
		/// offset; when false, both are shifted by the SaveConnection value.
		/// </summary>
		bool firstCaption;
		/// <summary>
		/// Add-on string, validated by CloneDirectory. PrintAssembly and QuoteXmlFile skip all
		/// add-on work unless their length test on it passes.
		/// </summary>
		protected string filterPosition;
		/// <summary>
		/// Steers QuoteXmlFile: compared as unsigned against a looked-up threshold to decide
		/// whether the add-on offset grows and whether its text is drawn at all, and matched
		/// against specific values to pick the text context.
		/// </summary>
		protected ResourceSite optionsToken;
		/// <summary>
		/// Base offset for the add-on in QuoteXmlFile, set through CheckEditor.
		/// </summary>
		protected double colorCount;
		/// <summary>
		/// Magnitude of the per-character shift in LoadGroup; the character decides whether it is
		/// added or negated.
		/// </summary>
		double filterMap;
		/// <summary>
		/// Multiplier, with addressToken and the current scale, for the split-text width in
		/// SplitBookmark's addressList branch.
		/// </summary>
		protected int childId;
		/// <summary>
		/// Length of the first text segment cut from the resolved text in addressList mode; also
		/// where the second segment starts, counted after the skipped leading characters.
		/// </summary>
		protected int activeLock;
		int addressToken;
		/// <summary>
		/// When set, a check character from DeleteProject is measured and drawn on its own, and
		/// trailing characters are trimmed from the other text runs.
		/// </summary>
		protected bool propStoreSet;
		/// <summary>
		/// Selects split-text mode in SplitBookmark and adds an extra flagged position at the
		/// middle of the encoded string.
		/// </summary>
		protected bool addressList;
		/// <summary>
		/// Separator that ExtractOptions inserts between the remapped first part and the untouched
		/// remainder.
		/// </summary>
		protected char childUrl;

		/// <summary>
		/// Shift patterns for ExtractOptions, one row per possible first character of the main
		/// text.
		/// </summary>
		byte[][] lastPath;
		/// <summary>
		/// Shift patterns for add-ons of one particular length; UncheckTemplate picks a row by
		/// FindBitmap.
		/// </summary>
		byte[][] nextVersion;
		/// <summary>
		/// Shift patterns for add-ons of every other length, also indexed by FindBitmap.
		/// </summary>
		byte[][] rootFilter;
		/// <summary>
		/// Trailing extent added to the add-on width in PrintAssembly and taken back out in
		/// QuoteXmlFile.
		/// </summary>
		double lastKeywords;

		/// <summary>
		/// Both constructors seed the same two fields from lookups. Unlike the tables, these are
		/// ready before ToggleXmlFile runs.
		/// </summary>
		public ComponentCollection() {
			filterMap = QueueHelper.ToggleAssistant(1327704);
			firstCaption = (QueueHelper.SearchFile(1327712) != 0);
		}

		/// <summary>
		/// Same seeding as the parameterless constructor, after handing the argument to the
		/// SelectionStack constructor.
		/// </summary>
		public ComponentCollection(string keywordsID)
			: base(keywordsID) {
			filterMap = QueueHelper.ToggleAssistant(1327716);
			firstCaption = (QueueHelper.SearchFile(1327724) != 0);
		}

		public bool FormatVector {
			get {
				return firstCaption;
			}
			set {
				firstCaption = value;
			}
		}

		/// <summary>
		/// Add-on text. The setter only checks; it never trims or converts the value.
		/// </summary>
		public string CloneDirectory {
			get {
				return filterPosition;
			} set {
				// Only values that pass this test are validated; for null the result comes from a
				// looked-up flag, so Length is never read on null.
				if (value == null ? QueueHelper.SearchFile(1325580) != 0 : value.Length > QueueHelper.SearchFile(1325576)) {
					for (int i = QueueHelper.SearchFile(1325584); i < value.Length; i = i + QueueHelper.SearchFile(1325592)) {
						// Each character must appear in childNode, the allowed-character string
						// set in ToggleXmlFile. A character whose IndexOf equals the looked-up
						// sentinel is rejected.
						if (childNode.IndexOf(value[i]) == QueueHelper.SearchFile(1325588)) {
							throw new ArgumentOutOfRangeException(LineManager.ExtractControl(370317),
								LineManager.ExtractControl(370338));
						}
					}

					// The length is compared against two looked-up lengths. An exact match on the
					// first gives a fixed flag; otherwise the match on the second is compared with
					// a looked-up value. A true result rejects the string.
					bool invalidLength = (value.Length == QueueHelper.SearchFile(1325596))
						? QueueHelper.SearchFile(1325608) != 0
						: ((value.Length == QueueHelper.SearchFile(1325600) ? 1 : 0) == QueueHelper.SearchFile(1325604));
					if (invalidLength) {
						throw new ArgumentOutOfRangeException(LineManager.ExtractControl(370317), LineManager.ExtractControl(370413));
					}
				}

				// Stored only after every check passes, so a throwing set leaves the previous
				// value in place.
				filterPosition = value;
			}
		}

		public ResourceSite UnregisterReference {
			get {
				return optionsToken;
			}
			set {
				optionsToken = value;
			}
		}

		public double CheckEditor {
			get {
				return colorCount;
			}
			set {
				// Rejects values outside a looked-up bound before they become the add-on base
				// offset.
				if ((!(value <= QueueHelper.ToggleAssistant(1325612)) ? 1 : 0) == QueueHelper.SearchFile(1325620)) {
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(370488), LineManager.ExtractControl(370529));
				}

				colorCount = value;
			}
		}

		/// <summary>
		/// Allocates a zeroed array of the requested length and lets QueueHelper.BuildFile fill it
		/// from the data token; the content depends entirely on that call.
		/// </summary>
		static byte[] LoadPattern(int length, int dataToken) {
			byte[] pattern = new byte[length];
			QueueHelper.BuildFile(pattern, dataToken);
			return pattern;
		}

		/// <summary>
		/// Builds a mostly zero array from (index, value) pairs. For example, CreatePattern(4, 1,
		/// 3) gives {0, 3, 0, 0}. An odd trailing argument is ignored by the i + 1 bound, a value
		/// of 300 is truncated to 44 by the byte cast, and an index outside the length throws
		/// IndexOutOfRangeException.
		/// </summary>
		static byte[] CreatePattern(int length, params int[] indexValuePairs) {
			byte[] pattern = new byte[length];
			for (int i = 0; i + 1 < indexValuePairs.Length; i += 2) {
				pattern[indexValuePairs[i]] = (byte)indexValuePairs[i + 1];
			}
			return pattern;
		}

		/// <summary>
		/// Initialization override that sets both inherited state and this class's private tables.
		/// It is the only place here that assigns lastPath, nextVersion, rootFilter, addressToken
		/// and lastKeywords.
		/// </summary>
		protected override void ToggleXmlFile() {
			addressToken = QueueHelper.SearchFile(1325624);
			lastKeywords = QueueHelper.ToggleAssistant(1325628);
			fontCount.SaveConnection = QueueHelper.ToggleAssistant(1325636);
			previousQuery = (char)QueueHelper.SearchFile(1325644);
			childUrl = (char)QueueHelper.SearchFile(1325648);
			timerInstance = (char)QueueHelper.SearchFile(1325652);
			// Becomes the allowed-character set that CloneDirectory checks against.
			childNode = LineManager.ExtractControl(369883);
			parentNames = QueueHelper.ToggleAssistant(1325656);
			captionDisposed = (QueueHelper.SearchFile(1325664) != 0);
			timerMap = (QueueHelper.SearchFile(1325668) != 0);
			categoryID = (ResourceSite)QueueHelper.SearchFile(1325672);
			optionsToken = (ResourceSite)QueueHelper.SearchFile(1325676);

			// One slot holds a zero-filled array, so characters mapped through it are not shifted;
			// the rest come from BuildFile data.
			lastPath = new byte[QueueHelper.SearchFile(1325680)][];
			lastPath[QueueHelper.SearchFile(1325684)] = new byte[QueueHelper.SearchFile(1325688)];
			lastPath[QueueHelper.SearchFile(1325692)] = LoadPattern(QueueHelper.SearchFile(1325696), 1325700);
			lastPath[QueueHelper.SearchFile(1325707)] = LoadPattern(QueueHelper.SearchFile(1325711), 1325715);
			lastPath[QueueHelper.SearchFile(1325722)] = LoadPattern(QueueHelper.SearchFile(1325726), 1325730);
			lastPath[QueueHelper.SearchFile(1325737)] = LoadPattern(QueueHelper.SearchFile(1325741), 1325745);
			lastPath[QueueHelper.SearchFile(1325752)] = LoadPattern(QueueHelper.SearchFile(1325756), 1325760);
			lastPath[QueueHelper.SearchFile(1325767)] = LoadPattern(QueueHelper.SearchFile(1325771), 1325775);
			lastPath[QueueHelper.SearchFile(1325782)] = LoadPattern(QueueHelper.SearchFile(1325786), 1325790);
			lastPath[QueueHelper.SearchFile(1325797)] = LoadPattern(QueueHelper.SearchFile(1325801), 1325805);
			lastPath[QueueHelper.SearchFile(1325812)] = LoadPattern(QueueHelper.SearchFile(1325816), 1325820);

			// Rows built from (index, value) pairs; positions not named in a pair add nothing in
			// UncheckTemplate.
			nextVersion = new byte[QueueHelper.SearchFile(1325827)][];
			nextVersion[QueueHelper.SearchFile(1325831)] = new byte[QueueHelper.SearchFile(1325835)];
			nextVersion[QueueHelper.SearchFile(1325839)] = CreatePattern(QueueHelper.SearchFile(1325843), QueueHelper.SearchFile(1325847), QueueHelper.SearchFile(1325851));
			nextVersion[QueueHelper.SearchFile(1325855)] = CreatePattern(QueueHelper.SearchFile(1325859), QueueHelper.SearchFile(1325863), QueueHelper.SearchFile(1325867));
			nextVersion[QueueHelper.SearchFile(1325871)] = CreatePattern(QueueHelper.SearchFile(1325875), QueueHelper.SearchFile(1325879), QueueHelper.SearchFile(1325883), QueueHelper.SearchFile(1325887), QueueHelper.SearchFile(1325891));

			// Each row sets two positions; UncheckTemplate adds row[i] to the i-th add-on
			// character, so a row must be at least as long as the add-on.
			rootFilter = new byte[QueueHelper.SearchFile(1325895)][];
			rootFilter[QueueHelper.SearchFile(1325899)] = CreatePattern(QueueHelper.SearchFile(1325903), QueueHelper.SearchFile(1325907), QueueHelper.SearchFile(1325911), QueueHelper.SearchFile(1325915), QueueHelper.SearchFile(1325919));
			rootFilter[QueueHelper.SearchFile(1325923)] = CreatePattern(QueueHelper.SearchFile(1325927), QueueHelper.SearchFile(1325931), QueueHelper.SearchFile(1325935), QueueHelper.SearchFile(1325939), QueueHelper.SearchFile(1325943));
			rootFilter[QueueHelper.SearchFile(1325947)] = CreatePattern(QueueHelper.SearchFile(1325951), QueueHelper.SearchFile(1325955), QueueHelper.SearchFile(1325959), QueueHelper.SearchFile(1325963), QueueHelper.SearchFile(1325967));
			rootFilter[QueueHelper.SearchFile(1325971)] = CreatePattern(QueueHelper.SearchFile(1325975), QueueHelper.SearchFile(1325979), QueueHelper.SearchFile(1325983), QueueHelper.SearchFile(1325987), QueueHelper.SearchFile(1325991));
			rootFilter[QueueHelper.SearchFile(1325995)] = CreatePattern(QueueHelper.SearchFile(1325999), QueueHelper.SearchFile(1326003), QueueHelper.SearchFile(1326007), QueueHelper.SearchFile(1326011), QueueHelper.SearchFile(1326015));
			rootFilter[QueueHelper.SearchFile(1326019)] = CreatePattern(QueueHelper.SearchFile(1326023), QueueHelper.SearchFile(1326027), QueueHelper.SearchFile(1326031), QueueHelper.SearchFile(1326035), QueueHelper.SearchFile(1326039));
			rootFilter[QueueHelper.SearchFile(1326043)] = CreatePattern(QueueHelper.SearchFile(1326047), QueueHelper.SearchFile(1326051), QueueHelper.SearchFile(1326055), QueueHelper.SearchFile(1326059), QueueHelper.SearchFile(1326063));
			rootFilter[QueueHelper.SearchFile(1326067)] = CreatePattern(QueueHelper.SearchFile(1326071), QueueHelper.SearchFile(1326075), QueueHelper.SearchFile(1326079), QueueHelper.SearchFile(1326083), QueueHelper.SearchFile(1326087));
			rootFilter[QueueHelper.SearchFile(1326091)] = CreatePattern(QueueHelper.SearchFile(1326095), QueueHelper.SearchFile(1326099), QueueHelper.SearchFile(1326103), QueueHelper.SearchFile(1326107), QueueHelper.SearchFile(1326111));
			rootFilter[QueueHelper.SearchFile(1326115)] = CreatePattern(QueueHelper.SearchFile(1326119), QueueHelper.SearchFile(1326123), QueueHelper.SearchFile(1326127), QueueHelper.SearchFile(1326131), QueueHelper.SearchFile(1326135));

			// Each entry keys a character to a ControlAttribute whose BuildFile array is the
			// element-width pattern LoadGroup walks and whose RebuildToolbar PrintAssembly uses
			// for width. Every character produced by ExtractOptions or UncheckTemplate needs an
			// entry here.
			variableMap[(char)QueueHelper.SearchFile(1326139)] = new ControlAttribute((char)QueueHelper.SearchFile(1326143), QueueHelper.SearchFile(1326147), LoadPattern(QueueHelper.SearchFile(1326151), 1326155));
			variableMap[(char)QueueHelper.SearchFile(1326161)] = new ControlAttribute((char)QueueHelper.SearchFile(1326165), QueueHelper.SearchFile(1326169), LoadPattern(QueueHelper.SearchFile(1326173), 1326177));
			variableMap[(char)QueueHelper.SearchFile(1326183)] = new ControlAttribute((char)QueueHelper.SearchFile(1326187), QueueHelper.SearchFile(1326191), LoadPattern(QueueHelper.SearchFile(1326195), 1326199));
			variableMap[(char)QueueHelper.SearchFile(1326205)] = new ControlAttribute((char)QueueHelper.SearchFile(1326209), QueueHelper.SearchFile(1326213), LoadPattern(QueueHelper.SearchFile(1326217), 1326221));
			variableMap[(char)QueueHelper.SearchFile(1326227)] = new ControlAttribute((char)QueueHelper.SearchFile(1326231), QueueHelper.SearchFile(1326235), LoadPattern(QueueHelper.SearchFile(1326239), 1326243));
			variableMap[(char)QueueHelper.SearchFile(1326249)] = new ControlAttribute((char)QueueHelper.SearchFile(1326253), QueueHelper.SearchFile(1326257), LoadPattern(QueueHelper.SearchFile(1326261), 1326265));
			variableMap[(char)QueueHelper.SearchFile(1326271)] = new ControlAttribute((char)QueueHelper.SearchFile(1326275), QueueHelper.SearchFile(1326279), LoadPattern(QueueHelper.SearchFile(1326283), 1326287));
			variableMap[(char)QueueHelper.SearchFile(1326293)] = new ControlAttribute((char)QueueHelper.SearchFile(1326297), QueueHelper.SearchFile(1326301), LoadPattern(QueueHelper.SearchFile(1326305), 1326309));
			variableMap[(char)QueueHelper.SearchFile(1326315)] = new ControlAttribute((char)QueueHelper.SearchFile(1326319), QueueHelper.SearchFile(1326323), LoadPattern(QueueHelper.SearchFile(1326327), 1326331));
			variableMap[(char)QueueHelper.SearchFile(1326337)] = new ControlAttribute((char)QueueHelper.SearchFile(1326341), QueueHelper.SearchFile(1326345), LoadPattern(QueueHelper.SearchFile(1326349), 1326353));
			variableMap[(char)QueueHelper.SearchFile(1326359)] = new ControlAttribute((char)QueueHelper.SearchFile(1326363), QueueHelper.SearchFile(1326367), LoadPattern(QueueHelper.SearchFile(1326371), 1326375));
			variableMap[(char)QueueHelper.SearchFile(1326381)] = new ControlAttribute((char)QueueHelper.SearchFile(1326385), QueueHelper.SearchFile(1326389), LoadPattern(QueueHelper.SearchFile(1326393), 1326397));
			variableMap[(char)QueueHelper.SearchFile(1326403)] = new ControlAttribute((char)QueueHelper.SearchFile(1326407), QueueHelper.SearchFile(1326411), LoadPattern(QueueHelper.SearchFile(1326415), 1326419));
			variableMap[(char)QueueHelper.SearchFile(1326425)] = new ControlAttribute((char)QueueHelper.SearchFile(1326429), QueueHelper.SearchFile(1326433), LoadPattern(QueueHelper.SearchFile(1326437), 1326441));
			variableMap[(char)QueueHelper.SearchFile(1326447)] = new ControlAttribute((char)QueueHelper.SearchFile(1326451), QueueHelper.SearchFile(1326455), LoadPattern(QueueHelper.SearchFile(1326459), 1326463));
			variableMap[(char)QueueHelper.SearchFile(1326469)] = new ControlAttribute((char)QueueHelper.SearchFile(1326473), QueueHelper.SearchFile(1326477), LoadPattern(QueueHelper.SearchFile(1326481), 1326485));
			variableMap[(char)QueueHelper.SearchFile(1326491)] = new ControlAttribute((char)QueueHelper.SearchFile(1326495), QueueHelper.SearchFile(1326499), LoadPattern(QueueHelper.SearchFile(1326503), 1326507));
			variableMap[(char)QueueHelper.SearchFile(1326513)] = new ControlAttribute((char)QueueHelper.SearchFile(1326517), QueueHelper.SearchFile(1326521), LoadPattern(QueueHelper.SearchFile(1326525), 1326529));
			variableMap[(char)QueueHelper.SearchFile(1326535)] = new ControlAttribute((char)QueueHelper.SearchFile(1326539), QueueHelper.SearchFile(1326543), LoadPattern(QueueHelper.SearchFile(1326547), 1326551));
			variableMap[(char)QueueHelper.SearchFile(1326557)] = new ControlAttribute((char)QueueHelper.SearchFile(1326561), QueueHelper.SearchFile(1326565), LoadPattern(QueueHelper.SearchFile(1326569), 1326573));
			variableMap[(char)QueueHelper.SearchFile(1326579)] = new ControlAttribute((char)QueueHelper.SearchFile(1326583), QueueHelper.SearchFile(1326587), LoadPattern(QueueHelper.SearchFile(1326591), 1326595));
			variableMap[(char)QueueHelper.SearchFile(1326600)] = new ControlAttribute((char)QueueHelper.SearchFile(1326604), QueueHelper.SearchFile(1326608), LoadPattern(QueueHelper.SearchFile(1326612), 1326616));
			variableMap[(char)QueueHelper.SearchFile(1326621)] = new ControlAttribute((char)QueueHelper.SearchFile(1326625), QueueHelper.SearchFile(1326629), LoadPattern(QueueHelper.SearchFile(1326633), 1326637));
			variableMap[(char)QueueHelper.SearchFile(1326642)] = new ControlAttribute((char)QueueHelper.SearchFile(1326646), QueueHelper.SearchFile(1326650), LoadPattern(QueueHelper.SearchFile(1326654), 1326658));
			variableMap[(char)QueueHelper.SearchFile(1326663)] = new ControlAttribute((char)QueueHelper.SearchFile(1326667), QueueHelper.SearchFile(1326671), LoadPattern(QueueHelper.SearchFile(1326675), 1326679));
			variableMap[(char)QueueHelper.SearchFile(1326684)] = new ControlAttribute((char)QueueHelper.SearchFile(1326688), QueueHelper.SearchFile(1326692), LoadPattern(QueueHelper.SearchFile(1326696), 1326700));
			variableMap[(char)QueueHelper.SearchFile(1326705)] = new ControlAttribute((char)QueueHelper.SearchFile(1326709), QueueHelper.SearchFile(1326713), LoadPattern(QueueHelper.SearchFile(1326717), 1326721));
			variableMap[(char)QueueHelper.SearchFile(1326726)] = new ControlAttribute((char)QueueHelper.SearchFile(1326730), QueueHelper.SearchFile(1326734), LoadPattern(QueueHelper.SearchFile(1326738), 1326742));
			variableMap[(char)QueueHelper.SearchFile(1326747)] = new ControlAttribute((char)QueueHelper.SearchFile(1326751), QueueHelper.SearchFile(1326755), LoadPattern(QueueHelper.SearchFile(1326759), 1326763));
			variableMap[(char)QueueHelper.SearchFile(1326768)] = new ControlAttribute((char)QueueHelper.SearchFile(1326772), QueueHelper.SearchFile(1326776), LoadPattern(QueueHelper.SearchFile(1326780), 1326784));
			variableMap[(char)QueueHelper.SearchFile(1326789)] = new ControlAttribute((char)QueueHelper.SearchFile(1326793), QueueHelper.SearchFile(1326797), LoadPattern(QueueHelper.SearchFile(1326801), 1326805));
			// This one entry takes its pattern from pairs rather than from BuildFile data.
			variableMap[(char)QueueHelper.SearchFile(1326809)] = new ControlAttribute((char)QueueHelper.SearchFile(1326813), QueueHelper.SearchFile(1326817), CreatePattern(QueueHelper.SearchFile(1326821), QueueHelper.SearchFile(1326825), QueueHelper.SearchFile(1326829), QueueHelper.SearchFile(1326833), QueueHelper.SearchFile(1326837)));
			variableMap[(char)QueueHelper.SearchFile(1326841)] = new ControlAttribute((char)QueueHelper.SearchFile(1326845), QueueHelper.SearchFile(1326849), LoadPattern(QueueHelper.SearchFile(1326853), 1326857));
			variableMap[(char)QueueHelper.SearchFile(1326861)] = new ControlAttribute((char)QueueHelper.SearchFile(1326865), QueueHelper.SearchFile(1326869), LoadPattern(QueueHelper.SearchFile(1326873), 1326877));
			variableMap[(char)QueueHelper.SearchFile(1326884)] = new ControlAttribute((char)QueueHelper.SearchFile(1326888), QueueHelper.SearchFile(1326892), LoadPattern(QueueHelper.SearchFile(1326896), 1326900));
		}

		/// <summary>
		/// Leading text to measure and draw apart from the encoded string: a fixed-position slice
		/// of AllocateCondition's result. It throws ArgumentOutOfRangeException if that text is
		/// shorter than start plus length.
		/// </summary>
		protected virtual string Enable() {
			string keywordsID = AllocateCondition();
			return keywordsID.Substring(QueueHelper.SearchFile(1326904), QueueHelper.SearchFile(1326908));
		}

		/// <summary>
		/// Total extent: the base figure, plus for two looked-up categories the measured leading
		/// text and either the check character (propStoreSet) or the leading text again once it
		/// exceeds a length threshold, plus the add-on extent from PrintAssembly.
		/// </summary>
		protected override double FormatControl() {
			double lookupCategory = base.FormatControl();

			// The categoryID matches either of two looked-up values; the first match is gated by a
			// looked-up flag. This same test shape recurs below.
			if ((int)categoryID == QueueHelper.SearchFile(1326912) ? QueueHelper.SearchFile(1326920) != 0 : (int)categoryID == QueueHelper.SearchFile(1326916)) {
				string templateContext = Enable();
				if (templateContext.Length > QueueHelper.SearchFile(1326924)) {
					lookupCategory += fontCount.DisconnectBitmap(templateContext);
				}

				if (propStoreSet) {
					char[] queueToken = DeleteProject();
					lookupCategory += fontCount.DisconnectBitmap(new string(queueToken));
				} else {
					if (templateContext.Length > QueueHelper.SearchFile(1326928)) {
						lookupCategory += fontCount.DisconnectBitmap(templateContext);
					}
				}
			}

			lookupCategory += PrintAssembly();

			return lookupCategory;
		}

		/// <summary>
		/// Start offset: previousLog plus the two margins scaled by lastCategory. Categories above
		/// a threshold add SaveConnection, either whole or divided by a looked-up divisor,
		/// depending on which of two category tests passes.
		/// </summary>
		protected override double CloseAssistant() {
			double lookupCategory = previousLog + (CheckAction + ExitPackage) * lastCategory;

			if ((uint)categoryID > (uint)QueueHelper.SearchFile(1326932)) {
				double statsCount = fontCount.SaveConnection;
				if ((int)categoryID == QueueHelper.SearchFile(1326936) ? QueueHelper.SearchFile(1326944) != 0 : (int)categoryID == QueueHelper.SearchFile(1326940)) {
					lookupCategory += statsCount;
				}
				if ((int)categoryID == QueueHelper.SearchFile(1326948) ? QueueHelper.SearchFile(1326956) != 0 : (int)categoryID == QueueHelper.SearchFile(1326952)) {
					lookupCategory += statsCount / QueueHelper.ToggleAssistant(1326960);
				}
			}

			return lookupCategory;
		}

		/// <summary>
		/// Check characters for the current main text.
		/// </summary>
		protected internal override char[] DeleteProject() {
			return DeleteProject(sessionCount);
		}

		/// <summary>
		/// Weighted checksum over GenerateDatabase() + keywordsID, read from near the end
		/// backwards. Each character's offset from a base character is multiplied by one of two
		/// looked-up weights and summed. For sum S and modulus M, a remainder equal to the
		/// looked-up value gives a fixed character; otherwise it gives base + (M - S % M). Only one
		/// slot of the result array is written.
		/// </summary>
		protected char[] DeleteProject(string keywordsID) {
			char[] lowest = new char[QueueHelper.SearchFile(1326968)];

			int porcentage = QueueHelper.SearchFile(1326972);
			bool port = (QueueHelper.SearchFile(1326976) != 0);
			string first = GenerateDatabase() + keywordsID;
			// Continues while the comparison of i with the lower bound matches a looked-up flag,
			// stepping i down by a looked-up amount each pass.
			for (int i = first.Length - QueueHelper.SearchFile(1326980); (i < QueueHelper.SearchFile(1327004) ? 1 : 0) == QueueHelper.SearchFile(1327008); i = i - QueueHelper.SearchFile(1327000)) {
				int temp = (port ? QueueHelper.SearchFile(1326988) : QueueHelper.SearchFile(1326984));
				int current = first[i] - QueueHelper.SearchFile(1326992);
				int result = current * temp;
				porcentage += result;

				// The flag is recomputed from its own previous value each pass, which is how the
				// weight choice can flip between the two looked-up weights.
				port = (port ? 1 : 0) == QueueHelper.SearchFile(1326996);
			}

			if (porcentage % QueueHelper.SearchFile(1327012) == QueueHelper.SearchFile(1327016)) {
				lowest[QueueHelper.SearchFile(1327020)] = (char)QueueHelper.SearchFile(1327024);
			} else {
				lowest[QueueHelper.SearchFile(1327028)] = (char)(QueueHelper.SearchFile(1327032) + (QueueHelper.SearchFile(1327036) - porcentage % QueueHelper.SearchFile(1327040)));
			}

			return lowest;
		}

		/// <summary>
		/// Full main text: optional prefix, sessionCount, then the check characters when
		/// captionDisposed is set; otherwise nothing is appended. Enable, OpenVector and
		/// SplitBookmark all slice this result, so its layout fixes their offsets.
		/// </summary>
		protected override string AllocateCondition() {
			char[] encrypted = null;
			string decrypted = "";
			if (captionDisposed) {
				encrypted = DeleteProject();
				// Copies the check array from a looked-up start index, so leading slots can be
				// skipped.
				for (int i = QueueHelper.SearchFile(1327044); i < encrypted.Length; i = i + QueueHelper.SearchFile(1327048)) {
					decrypted = decrypted + encrypted[i];
				}
			}

			return GenerateDatabase() + sessionCount + decrypted;
		}

		/// <summary>
		/// Prefix hook; empty here, so by default both the checksum and the text cover sessionCount
		/// alone.
		/// </summary>
		protected virtual string GenerateDatabase() {
			return "";
		}

		/// <summary>
		/// Encoded string: ExtractOptions output wrapped by repeated previousQuery and
		/// timerInstance characters. Each wrapper is dropped when its character is zero or
		/// syncObjectCache is off.
		/// </summary>
		protected override string OpenVector() {
			string rightEdit = (previousQuery == 0 || !syncObjectCache) ? "" : new string(previousQuery, QueueHelper.SearchFile(1327052));
			string rightShift = (timerInstance == 0 || !syncObjectCache) ? "" : new string(timerInstance, QueueHelper.SearchFile(1327056));
			string operatorNode = AllocateCondition();

			string resolution = rightEdit + ExtractOptions(operatorNode) + rightShift;

			return resolution;
		}

		/// <summary>
		/// Remaps the main text. The first character's offset from a base character picks a
		/// lastPath row, so it must fall inside that table. Characters in the first part are
		/// shifted by subtracting a base and adding the row entry at a lagged index; childUrl
		/// follows, then the remainder of the text unchanged. The split point is (length - a) / b
		/// with looked-up a and b.
		/// </summary>
		protected override string ExtractOptions(string keywordsID) {
			StringBuilder rootPending = new StringBuilder();

			int differenceValue = keywordsID[QueueHelper.SearchFile(1327060)] - QueueHelper.SearchFile(1327064);
			byte[] provide = lastPath[differenceValue];

			int changedResult = (keywordsID.Length - QueueHelper.SearchFile(1327068)) / QueueHelper.SearchFile(1327072);

			// The loop runs while the comparison of i with the split point matches a looked-up
			// flag.
			for (int i = QueueHelper.SearchFile(1327076); (i > changedResult ? 1 : 0) == QueueHelper.SearchFile(1327092); i = i + QueueHelper.SearchFile(1327088)) {
				int prior = keywordsID[i] - QueueHelper.SearchFile(1327080);
				prior += provide[i - QueueHelper.SearchFile(1327084)];
				rootPending.Append((char)prior);
			}

			rootPending.Append(childUrl);

			// Starts the copied tail a looked-up distance past the split point, so characters
			// between the split and that start are neither remapped nor copied.
			rootPending.Append(keywordsID.Substring(changedResult + QueueHelper.SearchFile(1327096)));

			return rootPending.ToString();
		}

		/// <summary>
		/// Row index into nextVersion or rootFilter, derived from the add-on digits. For one
		/// length, the whole string is parsed as an integer and reduced by a modulus; int.Parse
		/// throws FormatException on non-digits. For another length, positions i, k, m share one
		/// weight and j, l another, and the weighted sum is reduced by a modulus. Any other length
		/// keeps the looked-up default.
		/// </summary>
		int FindBitmap() {
			int elements = QueueHelper.SearchFile(1327100);

			if (filterPosition.Length == QueueHelper.SearchFile(1327104)) {
				int toResult = int.Parse(filterPosition);
				elements = toResult % QueueHelper.SearchFile(1327108);
			}

			if (filterPosition.Length == QueueHelper.SearchFile(1327112)) {
				int i = filterPosition[QueueHelper.SearchFile(1327116)] - QueueHelper.SearchFile(1327120);
				int j = filterPosition[QueueHelper.SearchFile(1327124)] - QueueHelper.SearchFile(1327128);
				int k = filterPosition[QueueHelper.SearchFile(1327132)] - QueueHelper.SearchFile(1327136);
				int l = filterPosition[QueueHelper.SearchFile(1327140)] - QueueHelper.SearchFile(1327144);
				int m = filterPosition[QueueHelper.SearchFile(1327148)] - QueueHelper.SearchFile(1327152);

				int firstElementResult = (i + k + m) * QueueHelper.SearchFile(1327156);
				int secondElementResult = (j + l) * QueueHelper.SearchFile(1327160);
				elements = (firstElementResult + secondElementResult) % QueueHelper.SearchFile(1327164);
			}

			return elements;
		}

		/// <summary>
		/// Encoded add-on: a looked-up start character, then each add-on character shifted by a
		/// base and by the FindBitmap-selected row entry at the same position. A looked-up
		/// separator follows positions whose comparison with the last index matches a flag.
		/// </summary>
		string UncheckTemplate() {
			StringBuilder rootPending = new StringBuilder();

			rootPending.Append((char)QueueHelper.SearchFile(1327168));

			int t = FindBitmap();

			byte[] components = (filterPosition.Length == QueueHelper.SearchFile(1327172)) ? nextVersion[t] : rootFilter[t];

			for (int i = QueueHelper.SearchFile(1327176); i < filterPosition.Length; i = i + QueueHelper.SearchFile(1327196)) {
				int sourcePending = filterPosition[i] - QueueHelper.SearchFile(1327180);
				sourcePending += components[i];
				rootPending.Append((char)sourcePending);

				if ((i == filterPosition.Length - QueueHelper.SearchFile(1327184) ? 1 : 0) == QueueHelper.SearchFile(1327188)) {
					rootPending.Append((char)QueueHelper.SearchFile(1327192));
				}
			}

			return rootPending.ToString();
		}

		/// <summary>
		/// Add-on extent: starting from a looked-up value, the scaled RebuildToolbar width of each
		/// encoded add-on character's variableMap entry, plus lastKeywords and DisconnectPciture
		/// scaled by lastCategory. It returns just the starting value when the add-on test fails.
		/// </summary>
		double PrintAssembly() {
			double transform = QueueHelper.ToggleAssistant(1327200);

			if (filterPosition == null ? QueueHelper.SearchFile(1327212) != 0 : filterPosition.Length > QueueHelper.SearchFile(1327208)) {
				string virtualValue = UncheckTemplate();
				for (int i = QueueHelper.SearchFile(1327216); i < virtualValue.Length; i = i + QueueHelper.SearchFile(1327228)) {
					ControlAttribute currentCount = variableMap[virtualValue[i]];
					transform += currentCount.RebuildToolbar(QueueHelper.ToggleAssistant(1327220)) * lastCategory;
				}

				transform = transform + lastKeywords * lastCategory + DisconnectPciture * lastCategory;
			}

			return transform;
		}

		/// <summary>
		/// Renders one pass. Values are snapshotted first because later steps reuse the original
		/// scale, start and offset. Two looked-up categories delegate the main body to the base
		/// class; all others are drawn here. Both paths finish by placing the add-on through
		/// QuoteXmlFile.
		/// </summary>
		protected internal override void SplitBookmark() {
			double handle = lastCategory;
			double background = previousLog;
			double consumer = CloseAssistant();
			double results = HideStub;
			double regValue = QueueHelper.ToggleAssistant(1327232);
			double template = QueueHelper.ToggleAssistant(1327240);

			string resolved = AllocateCondition();
			// Measured here but overwritten in every branch before use; SaveConnection on the next
			// line is what later offsets rely on.
			regValue = fontCount.DisconnectBitmap(resolved);
			template = fontCount.SaveConnection;

			if ((int)categoryID == QueueHelper.SearchFile(1327248)
				? QueueHelper.SearchFile(1327260) != 0
				: ((int)categoryID == QueueHelper.SearchFile(1327252) ? 1 : 0) == QueueHelper.SearchFile(1327256)) {
				base.SplitBookmark();

				QuoteXmlFile(consumer - (CheckAction + ExitPackage) * handle, template);
			} else {
				string provide = OpenVector();
				double leftVersion = ConnectMethod();
				// Stops without drawing anything, the add-on included, when ConnectMethod returns
				// the looked-up value.
				if (leftVersion == QueueHelper.ToggleAssistant(1327264)) {
					return;
				}

				double decimalValue = propStoreCache + CheckAction * handle;

				if (userDataCount != null) {
					currentValues.RebuildToolbar(pathDisposed, propStoreCache, results, consumer, userDataCount);
				}

				// Moves the offset past both margins once the optional userDataCount call has used
				// the unadjusted value.
				consumer -= (CheckAction + ExitPackage) * handle;

				double pathMap = fontCount.DisconnectBitmap(Enable());
				double disposed = QueueHelper.ToggleAssistant(1327272);

				if (propStoreSet) {
					char[] temporaryValue = DeleteProject();
					disposed = fontCount.DisconnectBitmap(new string(temporaryValue));
				}

				// The pen starts after the leading text and the SortBitmap gap; each LoadGroup
				// call returns its advance, which is added here.
				double bitmap = pathMap + SortBitmap * handle;

				double writeValue = QueueHelper.ToggleAssistant(1327280);
				double currentCategory = QueueHelper.ToggleAssistant(1327288);
				double filterCount = QueueHelper.ToggleAssistant(1327296);

				for (int i = QueueHelper.SearchFile(1327304); i < provide.Length; i = i + QueueHelper.SearchFile(1327352)) {
					bool guardBar;
					// The first and last characters take a looked-up flag. Inner characters are
					// flagged, in addressList mode, only at the position provide.Length / n;
					// otherwise they take another looked-up flag.
					if (i != 0 && i != provide.Length - QueueHelper.SearchFile(1327308)) {
						guardBar = addressList ? i == provide.Length / QueueHelper.SearchFile(1327312) : QueueHelper.SearchFile(1327316) != 0;
					} else {
						guardBar = QueueHelper.SearchFile(1327320) != 0;
					}

					// Flagged characters get a fixed looked-up offset; others get the
					// SaveConnection value divided by a looked-up divisor.
					if (guardBar) {
						currentCategory = QueueHelper.ToggleAssistant(1327324);
					} else {
						currentCategory = template / QueueHelper.ToggleAssistant(1327332);
					}

					if ((int)categoryID == QueueHelper.SearchFile(1327340)) {
						filterCount = currentCategory + template / QueueHelper.ToggleAssistant(1327344);
					}

					writeValue = LoadGroup(provide[i], bitmap, decimalValue + filterCount, background - currentCategory, handle);
					bitmap = bitmap + writeValue;
				}

				TemplateContext dscTemplate = (TemplateContext)((int)categoryID == QueueHelper.SearchFile(1327356) ? QueueHelper.SearchFile(1327364) : QueueHelper.SearchFile(1327360));
				// The leading text is drawn only when it has measurable width; firstCaption
				// decides whether its baseline and offset are shifted by template.
				if (pathMap > QueueHelper.ToggleAssistant(1327368)) {
					double conversion = firstCaption ? decimalValue : decimalValue + template / QueueHelper.ToggleAssistant(1327376);
					double ascii = firstCaption ? consumer : consumer - template;
					currentValues.ToggleDialog(Enable(), fontCount, pathDisposed + SortBitmap * handle, conversion, pathMap, ascii, pathMap, (ActivityEventArgs)QueueHelper.SearchFile(1327384), dscTemplate, messageHandle, null);
				}

				double dscTemplate2 = QueueHelper.ToggleAssistant(1327388) * handle;

				if (addressList) {
					int samples1 = (pathMap > QueueHelper.ToggleAssistant(1327396)) ? QueueHelper.SearchFile(1327408) : QueueHelper.SearchFile(1327404);

					double samples2 = addressToken * handle * childId;
					// First segment: activeLock characters after the one or more skipped leading
					// characters. Substring throws when resolved is too short for them.
					string samples3 = resolved.Substring(samples1, activeLock);
					regValue = fontCount.DisconnectBitmap(samples3);

					currentValues.ToggleDialog(samples3, fontCount, pathDisposed + SortBitmap * handle + pathMap + dscTemplate2,
					                           decimalValue, samples2, consumer, regValue, dscTemplate, messageHandle, null);

					// Second segment: everything after the first, minus trailing characters when
					// propStoreSet, since those are drawn separately below.
					string source = resolved.Substring(activeLock + samples1);

					if (propStoreSet) {
						source = source.Substring(QueueHelper.SearchFile(1327412), source.Length - QueueHelper.SearchFile(1327416));
					}

					regValue = fontCount.DisconnectBitmap(source);

					currentValues.ToggleDialog(source, fontCount, pathDisposed + SortBitmap * handle + pathMap + dscTemplate2 + samples2 + dscTemplate2 + handle,
												decimalValue, samples2, consumer, regValue, dscTemplate, messageHandle, null);
				} else {
					// Without split mode, the whole text is drawn once, after the leading text is
					// removed when it was drawn and the tail is trimmed when propStoreSet.
					regValue = addressToken * handle * versionSet[QueueHelper.SearchFile(1327420)] + dscTemplate2;
					string courseValue = resolved;
					if (pathMap > QueueHelper.ToggleAssistant(1327424)) {
						courseValue = courseValue.Substring(QueueHelper.SearchFile(1327432));
					}
					if (propStoreSet) {
						courseValue = courseValue.Substring(QueueHelper.SearchFile(1327436), courseValue.Length - QueueHelper.SearchFile(1327440));
					}

					currentValues.ToggleDialog(courseValue, fontCount, pathDisposed + SortBitmap * handle + pathMap + QueueHelper.ToggleAssistant(1327444) + dscTemplate2,
						decimalValue, regValue, consumer, regValue, dscTemplate, messageHandle, null);
				}

				// Draws the trailing characters of the resolved text on their own, positioned past
				// the main extent from base.FormatControl.
				if (propStoreSet) {
					TemplateContext conversion2 = (TemplateContext)((int)categoryID == QueueHelper.SearchFile(1327452) ? QueueHelper.SearchFile(1327460) : QueueHelper.SearchFile(1327456));
					double vInstances = base.FormatControl() - (SortBitmap + DisconnectPciture) * handle;

					string vwsDeclaratives = resolved.Substring(resolved.Length - QueueHelper.SearchFile(1327464));

					currentValues.ToggleDialog(vwsDeclaratives, fontCount, pathDisposed + SortBitmap * handle + pathMap + vInstances,
					                           decimalValue + template / QueueHelper.ToggleAssistant(1327468), disposed, consumer - template,
					                           disposed, (ActivityEventArgs)QueueHelper.SearchFile(1327476), conversion2, messageHandle, null);
				}

				QuoteXmlFile(consumer - (CheckAction + ExitPackage) * handle, template);
			}
		}

		/// <summary>
		/// Draws one encoded character and returns how far the pen moved. A set of specific
		/// characters fixes the sign of the filterMap shift and the starting import sign; any other
		/// character keeps the looked-up defaults. A character with no variableMap entry returns 0.
		/// </summary>
		internal override double LoadGroup(char keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock) {
			int import = QueueHelper.SearchFile(1327480);
			double settingsCount = QueueHelper.ToggleAssistant(1327484);

			if (keywordsID == QueueHelper.SearchFile(1327500)) {
				settingsCount = filterMap;
				import = QueueHelper.SearchFile(1327552);
			} else if (keywordsID == QueueHelper.SearchFile(1327504)) {
				settingsCount = filterMap;
				import = QueueHelper.SearchFile(1327556);
			} else if (keywordsID == QueueHelper.SearchFile(1327508)) {
				settingsCount = -filterMap;
				import = QueueHelper.SearchFile(1327560);
			} else if (keywordsID == QueueHelper.SearchFile(1327512)) {
				settingsCount = -filterMap;
				import = QueueHelper.SearchFile(1327564);
			} else if (keywordsID == QueueHelper.SearchFile(1327516)) {
				settingsCount = -filterMap;
				import = QueueHelper.SearchFile(1327568);
			} else if (keywordsID == QueueHelper.SearchFile(1327520)) {
				settingsCount = -filterMap;
				import = QueueHelper.SearchFile(1327572);
			} else if (keywordsID == QueueHelper.SearchFile(1327528)) {
				settingsCount = filterMap;
				import = QueueHelper.SearchFile(1327576);
			} else if (keywordsID == QueueHelper.SearchFile(1327532)) {
				settingsCount = filterMap;
				import = QueueHelper.SearchFile(1327580);
			} else if (keywordsID == QueueHelper.SearchFile(1327536)) {
				settingsCount = -filterMap;
				import = QueueHelper.SearchFile(1327584);
			} else if (keywordsID == QueueHelper.SearchFile(1327540)) {
				settingsCount = -filterMap;
				import = QueueHelper.SearchFile(1327588);
			} else if (keywordsID == QueueHelper.SearchFile(1327544)) {
				settingsCount = filterMap;
				import = QueueHelper.SearchFile(1327592);
			} else if (keywordsID == QueueHelper.SearchFile(1327548)) {
				settingsCount = filterMap;
				import = QueueHelper.SearchFile(1327596);
			}

			ControlAttribute currentCount = variableMap[keywordsID];

			double samples1 = windowAvailable;

			// Works in absolute coordinates, offset by pathDisposed; the return value removes both
			// that offset and the starting position.
			windowAvailable = pathDisposed + windowAvailable;

			if (currentCount != null) {
				double currentInstances = previousLock * settingsCount;

				// Walks the width pattern. At one parity the draw call happens only when the
				// element's width exceeds a threshold; at the other, only when a looked-up flag is
				// set.
				for (int count = QueueHelper.SearchFile(1327600); count < currentCount.BuildFile.Length; count = count + QueueHelper.SearchFile(1327632)) {
					double samples3 = currentCount.BuildFile[count] * previousLock - lastWindow;
					if (count % QueueHelper.SearchFile(1327604) != 0 ? QueueHelper.SearchFile(1327616) != 0 : samples3 > QueueHelper.ToggleAssistant(1327608)) {
						currentValues.RebuildToolbar(windowAvailable + lastWindow / QueueHelper.ToggleAssistant(1327620), firstCategory, samples3 - currentInstances,
						                lastHandler, lockAvailable);
					}

					// Advances by every element above a threshold and flips the import sign each
					// time. With previousLock 1, shift c and elements 2 and 1 both above threshold
					// and import starting at 1, the steps are 2 + c and 1 - c, so the function
					// returns 3.
					if (currentCount.BuildFile[count] > QueueHelper.SearchFile(1327628)) {
						windowAvailable = windowAvailable + currentCount.BuildFile[count] * previousLock + import * currentInstances;
						import = -import;
					}
				}
			}

			return windowAvailable - pathDisposed - samples1;
		}

		/// <summary>
		/// Places the add-on: the same length test as PrintAssembly, then each encoded character
		/// goes through LoadGroup, starting so that the add-on extent ends at HideStub.
		/// </summary>
		void QuoteXmlFile(double keywordsID, double windowAvailable) {
			if (filterPosition == null ? QueueHelper.SearchFile(1327640) != 0 : filterPosition.Length > QueueHelper.SearchFile(1327636)) {
				double handle = lastCategory;
				double attributes = colorCount;
				double addressSet = attributes;

				if ((uint)optionsToken > (uint)QueueHelper.SearchFile(1327644)) {
					addressSet += windowAvailable;
				}

				// Add-on width without its trailing extent, so subtracting it from HideStub gives
				// the start position.
				double diacritics = PrintAssembly() - lastKeywords * handle;
				double queryCategory = HideStub - diacritics;
				double regExpResult = QueueHelper.ToggleAssistant(1327648);
				// Baseline derived from the caller's offset minus the add-on base, divided by a
				// looked-up divisor; two optionsToken values also add the caller's width.
				double firstCategory = propStoreCache + CheckAction * handle + (keywordsID - addressSet) / QueueHelper.ToggleAssistant(1327656);
				double settingsValue = firstCategory;

				if ((int)optionsToken == QueueHelper.SearchFile(1327664) ? QueueHelper.SearchFile(1327672) != 0 : (int)optionsToken == QueueHelper.SearchFile(1327668)) {
					settingsValue = settingsValue + windowAvailable;
				}

				string templateContext = UncheckTemplate();
				for (int i = QueueHelper.SearchFile(1327676); i < templateContext.Length; i = i + QueueHelper.SearchFile(1327680)) {
					regExpResult = LoadGroup(templateContext[i], queryCategory, settingsValue, attributes, handle);
					queryCategory += regExpResult;
				}

				// The add-on text is drawn only for optionsToken above a threshold; two specific
				// values choose the looked-up text context.
				if ((uint)optionsToken > (uint)QueueHelper.SearchFile(1327684)) {
					bool lookupOption = (int)optionsToken == QueueHelper.SearchFile(1327688) || (int)optionsToken == QueueHelper.SearchFile(1327692);
					TemplateContext supplementContext = (TemplateContext)(lookupOption ? QueueHelper.SearchFile(1327700) : QueueHelper.SearchFile(1327696));
					double supplementWidth = fontCount.DisconnectBitmap(filterPosition);

					currentValues.ToggleDialog(filterPosition, fontCount, pathDisposed + HideStub - diacritics, firstCategory, diacritics, addressSet, supplementWidth, supplementContext, messageHandle, null);
				}
			}
		}
	}
}
