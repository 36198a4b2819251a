/*
 * Parses one record from a stream into a DeploymentOptions object. UpdateXmlFile notes where the
 * record starts, reads a fixed run of header values into the properties, and then fills the
 * ReduceOptions string array in one of three ways chosen by the first value read (ToggleFunction).
 * Those three ways take strings from the shared static table variableInstance, from indices read
 * from the stream, or from names read later in the same record. Every reader call receives the
 * same logToken flag by reference, and the name loop in the second layout runs only while that
 * flag stays true. The static constructor fills variableInstance once, before any parse can use
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Hidden from editor completion lists by the attribute. Each instance holds the values of one
	/// parsed record, and the static part holds the lookup table that all instances share.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class DeploymentOptions : ViewFactory
	{ 
		/// <summary>
		/// Backs ToggleFunction, the first value UpdateXmlFile reads. Its value decides which of
		/// the three layouts is used to fill ReduceOptions.
		/// </summary>
		private uint lockAvailable;
		/// <summary>
		/// Backs SearchResource and takes the value from BuildNetwork, the second read.
		/// </summary>
		private double syncObject;
		/// <summary>
		/// Backs OpenView, the first of two values read with BatchBuildDomain.
		/// </summary>
		private short queryID;
		/// <summary>
		/// Backs ClearEditor, the second BatchBuildDomain value, read right after OpenView.
		/// </summary>
		private short activeCategory;
		/// <summary>
		/// Backs PublishOptions, the first of five consecutive UnregisterAction values that follow
		/// the two short values.
		/// </summary>
		private uint fontLength;
		private uint rootOptions;
		private uint messageToken;
		private uint sessionHandle;
		private uint timerCollection;
		/// <summary>
		/// Backs OrderImage. UpdateXmlFile does not set it, so it keeps its default of 0 unless a
		/// caller assigns it.
		/// </summary>
		private ushort activeNode;
		/// <summary>
		/// Backs PrintDomain. UpdateXmlFile never assigns it, so it stays null unless a caller
		/// assigns it.
		/// </summary>
		private ushort[] generatorSet;
		/// <summary>
		/// Backs ReduceOptions. After UpdateXmlFile returns it is never null; its length equals the
		/// caller's count, raised to 0 if that count was negative.
		/// </summary>
		private string[] nameMap;

		///<summary>Reads a record and its lines from the stream.</summary>
		internal static DeploymentOptions UpdateXmlFile(Stream keywordsID, uint windowAvailable, int firstCategory)
		{

			// Taken before any read so that it marks where the record begins. The ConnectNode
			// check below compares this start plus the declared size against the stream length.
			long startPos = keywordsID.Position;
			// The constructor sets keywordsCount before any field is read from the stream.
			DeploymentOptions updatePackager = new DeploymentOptions();
			// ConnectNode is set only when the declared size passes the threshold. Otherwise it
			// keeps whatever value construction gave it.
			if (windowAvailable > (uint)QueueHelper.SearchFile(1663119))
			{ 
				// The sum is a long, because long plus uint widens to long, so a large size cannot
				// wrap. For example, a start of 100, a size of 50 and a stream length of 120 give
				// 150 > 120, which yields 1 before the comparison.
				updatePackager.ConnectNode = (startPos + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1663123);
			} 
			// These nine reads consume the stream in sequence, so their order fixes which bytes
			// land in which property. Swapping any two lines would shift every value after them.
			// Each read also receives logToken by reference.
			updatePackager.ToggleFunction = UnregisterAction(keywordsID, ref updatePackager.logToken);
			updatePackager.SearchResource = BuildNetwork(keywordsID, ref updatePackager.logToken);
			updatePackager.OpenView = BatchBuildDomain(keywordsID, ref updatePackager.logToken);
			updatePackager.ClearEditor = BatchBuildDomain(keywordsID, ref updatePackager.logToken);
			updatePackager.PublishOptions = UnregisterAction(keywordsID, ref updatePackager.logToken);
			updatePackager.NavigateWindow = UnregisterAction(keywordsID, ref updatePackager.logToken);
			updatePackager.DetachGroup = UnregisterAction(keywordsID, ref updatePackager.logToken);
			updatePackager.LoadCommand = UnregisterAction(keywordsID, ref updatePackager.logToken);
			updatePackager.ResolveStore = UnregisterAction(keywordsID, ref updatePackager.logToken);
			// A negative count would make the array allocation throw OverflowException. For
			// example, -3 becomes 0 and gives an empty ReduceOptions.
			if (firstCategory < 0)
			{ 
				firstCategory = 0;
			} 
			// The length is fixed here from the caller's count. Later clamps of firstCategory or
			// activeContext only limit how many slots get filled, never the array size, so every
			// index written below stays in range.
			updatePackager.ReduceOptions = new string[firstCategory];
			// Pre-fills slots with empty strings so that any slot a layout does not reach holds ""
			// rather than null. This matters when the format matches none of the branches or when
			// fewer entries are read than the array holds.
			for (int i = QueueHelper.SearchFile(1663127); i < updatePackager.ReduceOptions.Length; i += QueueHelper.SearchFile(1663131))
			{ 
				updatePackager.ReduceOptions[i] = "";
			}  
			int activeContext;
			// The three branches below compare this value against three values from
			// QueueHelper.SearchFile. Any other value leaves ReduceOptions as the pre-filled empty
			// strings and reads nothing more from the stream.
			uint format = updatePackager.ToggleFunction;
			if (format == (uint)QueueHelper.SearchFile(1663143))
			{ 
				// In this layout no indices are read from the stream. Slots are copied straight
				// from the static table in order, up to a limit from SearchFile, and any slots
				// past that limit stay "".
				if (firstCategory > QueueHelper.SearchFile(1663159))
				{ 
					firstCategory = QueueHelper.SearchFile(1663163);
				} 
				for (int count = QueueHelper.SearchFile(1663167); count < firstCategory; count += QueueHelper.SearchFile(1663171))
				{ 
					// The same index is used on both sides, so slot n receives the n-th table
					// entry.
					updatePackager.ReduceOptions[count] = variableInstance[count];
				} 
			}
			else if (format == (uint)QueueHelper.SearchFile(1663147))
			{ 
				// A count of entries is read from the stream and capped at the array length. For
				// example, a stored count of 300 with firstCategory 10 fills at most 10 slots and
				// reads only 10 indices.
				activeContext = AllocateOptions(keywordsID, ref updatePackager.logToken);
				if (activeContext > firstCategory)
				{ 
					activeContext = firstCategory;
				} 

				// Maps a position in the name list read later in this record to the slot that
				// should receive that name. If two slots name the same position, the later slot
				// overwrites the earlier key, so only the last one gets the name.
				var changeNumber = new Dictionary<int, int>();

				for (int count = QueueHelper.SearchFile(1663175); count < activeContext; count += QueueHelper.SearchFile(1663203))
				{ 
					// Each slot reads one index. Whether the index is taken from the static table
					// depends on the inTable test below together with the explicit bounds check.
					int num = AllocateOptions(keywordsID, ref updatePackager.logToken);
					// The test takes one of two forms depending on which side of a SearchFile
					// threshold the index falls. The table is consulted only if this test passes
					// and the index also lies within variableInstance.
					bool inTable = num < QueueHelper.SearchFile(1663179)
						? (byte)QueueHelper.SearchFile(1663191) != 0
						: (num > QueueHelper.SearchFile(1663183) ? 1 : 0) == QueueHelper.SearchFile(1663187);
					// The bounds check guarantees the table read cannot go out of range, whatever
					// the inTable test returned.
					if (inTable && num >= 0 && num < variableInstance.Length) 
					{ 
						updatePackager.ReduceOptions[count] = variableInstance[num];
					} 

					// Indices above a second threshold point into the trailing name list instead.
					// The key is the index minus a SearchFile offset, and the value is the current
					// slot.
					if (num > QueueHelper.SearchFile(1663195))
					{ 
						changeNumber[num - QueueHelper.SearchFile(1663199)] = count;
					} 
				} 

				// Collects the names that follow the index list, in stream order. Their positions
				// are the keys used in changeNumber.
				var defaultAppendsThatAppearLater = new List<string>();
				// One buffer is reused for every name. Encoding.ASCII.GetString copies the bytes
				// into a new string, so overwriting the buffer on the next pass does not alter
				// names already added.
				var encodingBuffer = ProcessDirectory;
				// This loop has no count of its own. It ends only when one of the reader calls
				// leaves logToken false, so every name up to that point is collected.
				while (updatePackager.logToken)
				{ 
					// Reads the length of the next name, then fills that many bytes of the buffer
					// before decoding them. ASCII decoding turns any byte above 127 into '?'.
					int lengthBeforeDecompress = EnablePlugin(keywordsID, ref updatePackager.logToken);
					GenerateNode(keywordsID, encodingBuffer, QueueHelper.SearchFile(1663207), lengthBeforeDecompress, ref updatePackager.logToken);
					defaultAppendsThatAppearLater.Add(Encoding.ASCII.GetString(encodingBuffer, QueueHelper.SearchFile(1663211), lengthBeforeDecompress));
				} 

				// Applied only after all names are read, because an index can refer to a name that
				// appears later in the stream than the slot that uses it.
				foreach (KeyValuePair<int, int> indexItem in changeNumber)
				{ 
					// Keys with no matching name keep the value already in the slot. For example,
					// if key 2 maps to slot 7 but only two names were read (positions 0 and 1),
					// slot 7 keeps its earlier table entry or "".
					if (indexItem.Key < defaultAppendsThatAppearLater.Count)
					{ 
						updatePackager.ReduceOptions[indexItem.Value] = defaultAppendsThatAppearLater[indexItem.Key];
					} 
				} 
			}
			else if (format == (uint)QueueHelper.SearchFile(1663151))
			{ 
				// The entry count is read and capped exactly as in the previous layout. This
				// layout, however, reads no trailing names.
				activeContext = AllocateOptions(keywordsID, ref updatePackager.logToken);
				if (activeContext > firstCategory)
				{ 
					activeContext = firstCategory;
				} 
				for (int count = QueueHelper.SearchFile(1663215); count < activeContext; count += QueueHelper.SearchFile(1663235))
				{ 
					// Each stored value is relative. The slot's own position is added to it to
					// form the table index.
					int activeContextType = EnablePlugin(keywordsID, ref updatePackager.logToken) + count;
					// As in the previous layout, the form of the test depends on which side of a
					// SearchFile threshold the computed index falls, and a false result leaves the
					// slot at "".
					bool inTable = activeContextType <= QueueHelper.SearchFile(1663219)
						? (byte)QueueHelper.SearchFile(1663231) != 0
						: (activeContextType > QueueHelper.SearchFile(1663223) ? 1 : 0) == QueueHelper.SearchFile(1663227);
					// The computed value is used as the table index. For example, a stored offset
					// of 5 at position 3 gives 8 as the table index.
					int tableIndex = activeContextType;
					// The range check keeps the table read valid even when a stored value is
					// negative or large. For example, a stored value of -10 at position 3 gives
					// -7, and that slot is skipped.
					if (inTable && tableIndex >= 0 && tableIndex < variableInstance.Length) 
					{ 
						updatePackager.ReduceOptions[count] = variableInstance[tableIndex];
					} 
				} 
			} 

			// The returned object holds whatever was read, even if logToken went false partway
			// through. Callers that need to know whether the read succeeded must check that flag
			// themselves.
			return updatePackager;
		} 

		/// <summary>
		/// Internal, so outside code can obtain an instance only through UpdateXmlFile or from
		/// inside this assembly.
		/// </summary>
		internal DeploymentOptions()
		{ 
			// Runs before any stream read, so keywordsCount is already set when the header values
			// are assigned.
			keywordsCount = QueueHelper.SearchFile(1663239);
		}

		/// <summary>
		/// Runs once, before the first use of the type. It builds the shared string table that the
		/// first and third layouts of UpdateXmlFile index into, and that the second layout uses for
		/// indices that fall within the table.
		/// </summary>
		static DeploymentOptions()
		{
			// The table size comes from SearchFile. Each following line writes one slot whose
			// position also comes from SearchFile, with text from LineManager.ExtractControl.
			string[] lines = new string[QueueHelper.SearchFile(1663243)];
			lines[QueueHelper.SearchFile(1663247)] = LineManager.ExtractControl(351035);
			lines[QueueHelper.SearchFile(1663251)] = LineManager.ExtractControl(357613);
			lines[QueueHelper.SearchFile(1663255)] = LineManager.ExtractControl(357624);
			lines[QueueHelper.SearchFile(1663259)] = LineManager.ExtractControl(351050);
			lines[QueueHelper.SearchFile(1663263)] = LineManager.ExtractControl(351061);
			lines[QueueHelper.SearchFile(1663267)] = LineManager.ExtractControl(351074);
			lines[QueueHelper.SearchFile(1663271)] = LineManager.ExtractControl(351091);
			lines[QueueHelper.SearchFile(1663275)] = LineManager.ExtractControl(351112);
			lines[QueueHelper.SearchFile(1663279)] = LineManager.ExtractControl(351125);
			lines[QueueHelper.SearchFile(1663283)] = LineManager.ExtractControl(351140);
			lines[QueueHelper.SearchFile(1663287)] = LineManager.ExtractControl(351896);
			lines[QueueHelper.SearchFile(1663291)] = LineManager.ExtractControl(351180);
			lines[QueueHelper.SearchFile(1663295)] = LineManager.ExtractControl(351199);
			lines[QueueHelper.SearchFile(1663299)] = LineManager.ExtractControl(351220);
			lines[QueueHelper.SearchFile(1663303)] = LineManager.ExtractControl(351237);
			lines[QueueHelper.SearchFile(1663307)] = LineManager.ExtractControl(351246);
			lines[QueueHelper.SearchFile(1663311)] = LineManager.ExtractControl(351257);
			lines[QueueHelper.SearchFile(1663315)] = LineManager.ExtractControl(351270);
			lines[QueueHelper.SearchFile(1663319)] = LineManager.ExtractControl(351283);
			lines[QueueHelper.SearchFile(1663323)] = LineManager.ExtractControl(351294);
			lines[QueueHelper.SearchFile(1663327)] = LineManager.ExtractControl(351303);
			lines[QueueHelper.SearchFile(1663331)] = LineManager.ExtractControl(351310);
			lines[QueueHelper.SearchFile(1663335)] = LineManager.ExtractControl(351317);
			lines[QueueHelper.SearchFile(1663339)] = LineManager.ExtractControl(351328);
			lines[QueueHelper.SearchFile(1663343)] = LineManager.ExtractControl(351337);
			lines[QueueHelper.SearchFile(1663347)] = LineManager.ExtractControl(351346);
			lines[QueueHelper.SearchFile(1663351)] = LineManager.ExtractControl(351353);
			lines[QueueHelper.SearchFile(1663355)] = LineManager.ExtractControl(351364);
			lines[QueueHelper.SearchFile(1663359)] = LineManager.ExtractControl(351375);
			lines[QueueHelper.SearchFile(1663363)] = LineManager.ExtractControl(351384);
			lines[QueueHelper.SearchFile(1663367)] = LineManager.ExtractControl(351395);
			lines[QueueHelper.SearchFile(1663371)] = LineManager.ExtractControl(351414);
			lines[QueueHelper.SearchFile(1663375)] = LineManager.ExtractControl(351423);
			lines[QueueHelper.SearchFile(1663379)] = LineManager.ExtractControl(351434);
			lines[QueueHelper.SearchFile(1663383)] = LineManager.ExtractControl(351449);
			lines[QueueHelper.SearchFile(1663387)] = LineManager.ExtractControl(351466);
			lines[QueueHelper.SearchFile(1663391)] = LineManager.ExtractControl(1308);
			lines[QueueHelper.SearchFile(1663395)] = LineManager.ExtractControl(13899);
			lines[QueueHelper.SearchFile(1663399)] = LineManager.ExtractControl(351471);
			lines[QueueHelper.SearchFile(1663403)] = LineManager.ExtractControl(351474);
			lines[QueueHelper.SearchFile(1663407)] = LineManager.ExtractControl(351477);
			lines[QueueHelper.SearchFile(1663411)] = LineManager.ExtractControl(345133);
			lines[QueueHelper.SearchFile(1663415)] = LineManager.ExtractControl(351480);
			lines[QueueHelper.SearchFile(1663419)] = LineManager.ExtractControl(26663);
			lines[QueueHelper.SearchFile(1663423)] = LineManager.ExtractControl(351483);
			lines[QueueHelper.SearchFile(1663427)] = LineManager.ExtractControl(351486);
			lines[QueueHelper.SearchFile(1663431)] = LineManager.ExtractControl(351489);
			lines[QueueHelper.SearchFile(1663435)] = LineManager.ExtractControl(351492);
			lines[QueueHelper.SearchFile(1663439)] = LineManager.ExtractControl(351495);
			lines[QueueHelper.SearchFile(1663443)] = LineManager.ExtractControl(351498);
			lines[QueueHelper.SearchFile(1663447)] = LineManager.ExtractControl(351501);
			lines[QueueHelper.SearchFile(1663451)] = LineManager.ExtractControl(351504);
			lines[QueueHelper.SearchFile(1663455)] = LineManager.ExtractControl(351507);
			lines[QueueHelper.SearchFile(1663459)] = LineManager.ExtractControl(351510);
			lines[QueueHelper.SearchFile(1663463)] = LineManager.ExtractControl(351513);
			lines[QueueHelper.SearchFile(1663467)] = LineManager.ExtractControl(351516);
			lines[QueueHelper.SearchFile(1663471)] = LineManager.ExtractControl(15977);
			lines[QueueHelper.SearchFile(1663475)] = LineManager.ExtractControl(351519);
			lines[QueueHelper.SearchFile(1663479)] = LineManager.ExtractControl(351522);
			lines[QueueHelper.SearchFile(1663483)] = LineManager.ExtractControl(1311);
			lines[QueueHelper.SearchFile(1663487)] = LineManager.ExtractControl(351525);
			lines[QueueHelper.SearchFile(1663491)] = LineManager.ExtractControl(340585);
			lines[QueueHelper.SearchFile(1663495)] = LineManager.ExtractControl(351528);
			lines[QueueHelper.SearchFile(1663499)] = LineManager.ExtractControl(351551);
			lines[QueueHelper.SearchFile(1663503)] = LineManager.ExtractControl(351570);
			lines[QueueHelper.SearchFile(1663507)] = LineManager.ExtractControl(351595);
			lines[QueueHelper.SearchFile(1663511)] = LineManager.ExtractControl(351618);
			lines[QueueHelper.SearchFile(1663515)] = LineManager.ExtractControl(352318);
			lines[QueueHelper.SearchFile(1663519)] = LineManager.ExtractControl(351658);
			lines[QueueHelper.SearchFile(1663523)] = LineManager.ExtractControl(351661);
			lines[QueueHelper.SearchFile(1663527)] = LineManager.ExtractControl(351664);
			lines[QueueHelper.SearchFile(1663531)] = LineManager.ExtractControl(349728);
			lines[QueueHelper.SearchFile(1663535)] = LineManager.ExtractControl(351667);
			lines[QueueHelper.SearchFile(1663539)] = LineManager.ExtractControl(31272);
			lines[QueueHelper.SearchFile(1663543)] = LineManager.ExtractControl(29457);
			lines[QueueHelper.SearchFile(1663547)] = LineManager.ExtractControl(351670);
			lines[QueueHelper.SearchFile(1663551)] = LineManager.ExtractControl(351673);
			lines[QueueHelper.SearchFile(1663555)] = LineManager.ExtractControl(351676);
			lines[QueueHelper.SearchFile(1663559)] = LineManager.ExtractControl(29465);
			lines[QueueHelper.SearchFile(1663563)] = LineManager.ExtractControl(26645);
			lines[QueueHelper.SearchFile(1663567)] = LineManager.ExtractControl(351679);
			lines[QueueHelper.SearchFile(1663571)] = LineManager.ExtractControl(26660);
			lines[QueueHelper.SearchFile(1663575)] = LineManager.ExtractControl(351682);
			lines[QueueHelper.SearchFile(1663579)] = LineManager.ExtractControl(351685);
			lines[QueueHelper.SearchFile(1663583)] = LineManager.ExtractControl(351688);
			lines[QueueHelper.SearchFile(1663587)] = LineManager.ExtractControl(351691);
			lines[QueueHelper.SearchFile(1663591)] = LineManager.ExtractControl(351694);
			lines[QueueHelper.SearchFile(1663595)] = LineManager.ExtractControl(351697);
			lines[QueueHelper.SearchFile(1663599)] = LineManager.ExtractControl(26657);
			lines[QueueHelper.SearchFile(1663603)] = LineManager.ExtractControl(351700);
			lines[QueueHelper.SearchFile(1663607)] = LineManager.ExtractControl(351703);
			lines[QueueHelper.SearchFile(1663611)] = LineManager.ExtractControl(1314);
			lines[QueueHelper.SearchFile(1663615)] = LineManager.ExtractControl(351706);
			lines[QueueHelper.SearchFile(1663619)] = LineManager.ExtractControl(351709);
			lines[QueueHelper.SearchFile(1663623)] = LineManager.ExtractControl(351712);
			lines[QueueHelper.SearchFile(1663627)] = LineManager.ExtractControl(351731);
			lines[QueueHelper.SearchFile(1663631)] = LineManager.ExtractControl(351738);
			lines[QueueHelper.SearchFile(1663635)] = LineManager.ExtractControl(351759);
			lines[QueueHelper.SearchFile(1663639)] = LineManager.ExtractControl(353061);
			lines[QueueHelper.SearchFile(1663643)] = LineManager.ExtractControl(353093);
			lines[QueueHelper.SearchFile(1663647)] = LineManager.ExtractControl(353117);
			lines[QueueHelper.SearchFile(1663651)] = LineManager.ExtractControl(353134);
			lines[QueueHelper.SearchFile(1663655)] = LineManager.ExtractControl(353270);
			lines[QueueHelper.SearchFile(1663659)] = LineManager.ExtractControl(353319);
			lines[QueueHelper.SearchFile(1663663)] = LineManager.ExtractControl(353413);
			lines[QueueHelper.SearchFile(1663667)] = LineManager.ExtractControl(353490);
			lines[QueueHelper.SearchFile(1663671)] = LineManager.ExtractControl(353545);
			lines[QueueHelper.SearchFile(1663675)] = LineManager.ExtractControl(353503);
			lines[QueueHelper.SearchFile(1663679)] = LineManager.ExtractControl(353526);
			lines[QueueHelper.SearchFile(1663683)] = LineManager.ExtractControl(353569);
			lines[QueueHelper.SearchFile(1663687)] = LineManager.ExtractControl(353558);
			lines[QueueHelper.SearchFile(1663691)] = LineManager.ExtractControl(353582);
			lines[QueueHelper.SearchFile(1663695)] = LineManager.ExtractControl(353599);
			lines[QueueHelper.SearchFile(1663699)] = LineManager.ExtractControl(353654);
			lines[QueueHelper.SearchFile(1663703)] = LineManager.ExtractControl(353612);
			lines[QueueHelper.SearchFile(1663707)] = LineManager.ExtractControl(353635);
			lines[QueueHelper.SearchFile(1663711)] = LineManager.ExtractControl(353667);
			lines[QueueHelper.SearchFile(1663715)] = LineManager.ExtractControl(353722);
			lines[QueueHelper.SearchFile(1663719)] = LineManager.ExtractControl(353680);
			lines[QueueHelper.SearchFile(1663723)] = LineManager.ExtractControl(353703);
			lines[QueueHelper.SearchFile(1663727)] = LineManager.ExtractControl(353735);
			lines[QueueHelper.SearchFile(1663731)] = LineManager.ExtractControl(353748);
			lines[QueueHelper.SearchFile(1663735)] = LineManager.ExtractControl(353803);
			lines[QueueHelper.SearchFile(1663739)] = LineManager.ExtractControl(353761);
			lines[QueueHelper.SearchFile(1663743)] = LineManager.ExtractControl(353784);
			lines[QueueHelper.SearchFile(1663747)] = LineManager.ExtractControl(353816);
			lines[QueueHelper.SearchFile(1663751)] = LineManager.ExtractControl(353842);
			lines[QueueHelper.SearchFile(1663755)] = LineManager.ExtractControl(353897);
			lines[QueueHelper.SearchFile(1663759)] = LineManager.ExtractControl(353855);
			lines[QueueHelper.SearchFile(1663763)] = LineManager.ExtractControl(353878);
			lines[QueueHelper.SearchFile(1663767)] = LineManager.ExtractControl(352050);
			lines[QueueHelper.SearchFile(1663771)] = LineManager.ExtractControl(352849);
			lines[QueueHelper.SearchFile(1663775)] = LineManager.ExtractControl(351801);
			lines[QueueHelper.SearchFile(1663779)] = LineManager.ExtractControl(351810);
			lines[QueueHelper.SearchFile(1663783)] = LineManager.ExtractControl(351864);
			lines[QueueHelper.SearchFile(1663787)] = LineManager.ExtractControl(352130);
			lines[QueueHelper.SearchFile(1663791)] = LineManager.ExtractControl(352111);
			lines[QueueHelper.SearchFile(1663795)] = LineManager.ExtractControl(352655);
			lines[QueueHelper.SearchFile(1663799)] = LineManager.ExtractControl(352923);
			lines[QueueHelper.SearchFile(1663803)] = LineManager.ExtractControl(353006);
			lines[QueueHelper.SearchFile(1663807)] = LineManager.ExtractControl(352725);
			lines[QueueHelper.SearchFile(1663811)] = LineManager.ExtractControl(352329);
			lines[QueueHelper.SearchFile(1663815)] = LineManager.ExtractControl(352415);
			lines[QueueHelper.SearchFile(1663819)] = LineManager.ExtractControl(357657);
			lines[QueueHelper.SearchFile(1663823)] = LineManager.ExtractControl(352518);
			lines[QueueHelper.SearchFile(1663827)] = LineManager.ExtractControl(352559);
			lines[QueueHelper.SearchFile(1663831)] = LineManager.ExtractControl(357674);
			lines[QueueHelper.SearchFile(1663835)] = LineManager.ExtractControl(352766);
			lines[QueueHelper.SearchFile(1663839)] = LineManager.ExtractControl(357691);
			lines[QueueHelper.SearchFile(1663843)] = LineManager.ExtractControl(357710);
			lines[QueueHelper.SearchFile(1663847)] = LineManager.ExtractControl(351844);
			lines[QueueHelper.SearchFile(1663851)] = LineManager.ExtractControl(352720);
			lines[QueueHelper.SearchFile(1663855)] = LineManager.ExtractControl(357735);
			lines[QueueHelper.SearchFile(1663859)] = LineManager.ExtractControl(357758);
			lines[QueueHelper.SearchFile(1663863)] = LineManager.ExtractControl(357777);
			lines[QueueHelper.SearchFile(1663867)] = LineManager.ExtractControl(357792);
			lines[QueueHelper.SearchFile(1663871)] = LineManager.ExtractControl(357797);
			lines[QueueHelper.SearchFile(1663875)] = LineManager.ExtractControl(352523);
			lines[QueueHelper.SearchFile(1663879)] = LineManager.ExtractControl(352577);
			lines[QueueHelper.SearchFile(1663883)] = LineManager.ExtractControl(357814);
			lines[QueueHelper.SearchFile(1663887)] = LineManager.ExtractControl(352602);
			lines[QueueHelper.SearchFile(1663891)] = LineManager.ExtractControl(352637);
			lines[QueueHelper.SearchFile(1663895)] = LineManager.ExtractControl(352293);
			lines[QueueHelper.SearchFile(1663899)] = LineManager.ExtractControl(351780);
			lines[QueueHelper.SearchFile(1663903)] = LineManager.ExtractControl(352699);
			lines[QueueHelper.SearchFile(1663907)] = LineManager.ExtractControl(357825);
			lines[QueueHelper.SearchFile(1663911)] = LineManager.ExtractControl(351851);
			lines[QueueHelper.SearchFile(1663915)] = LineManager.ExtractControl(357840);
			lines[QueueHelper.SearchFile(1663919)] = LineManager.ExtractControl(357863);
			lines[QueueHelper.SearchFile(1663923)] = LineManager.ExtractControl(351944);
			lines[QueueHelper.SearchFile(1663927)] = LineManager.ExtractControl(352224);
			lines[QueueHelper.SearchFile(1663931)] = LineManager.ExtractControl(352253);
			lines[QueueHelper.SearchFile(1663935)] = LineManager.ExtractControl(357874);
			lines[QueueHelper.SearchFile(1663939)] = LineManager.ExtractControl(353080);
			lines[QueueHelper.SearchFile(1663943)] = LineManager.ExtractControl(353104);
			lines[QueueHelper.SearchFile(1663947)] = LineManager.ExtractControl(353351);
			lines[QueueHelper.SearchFile(1663951)] = LineManager.ExtractControl(352572);
			lines[QueueHelper.SearchFile(1663955)] = LineManager.ExtractControl(352650);
			lines[QueueHelper.SearchFile(1663959)] = LineManager.ExtractControl(352037);
			lines[QueueHelper.SearchFile(1663963)] = LineManager.ExtractControl(352505);
			lines[QueueHelper.SearchFile(1663967)] = LineManager.ExtractControl(351919);
			lines[QueueHelper.SearchFile(1663971)] = LineManager.ExtractControl(352197);
			lines[QueueHelper.SearchFile(1663975)] = LineManager.ExtractControl(351639);
			lines[QueueHelper.SearchFile(1663979)] = LineManager.ExtractControl(351159);
			lines[QueueHelper.SearchFile(1663983)] = LineManager.ExtractControl(352817);
			lines[QueueHelper.SearchFile(1663987)] = LineManager.ExtractControl(357907);
			lines[QueueHelper.SearchFile(1663991)] = LineManager.ExtractControl(353923);
			lines[QueueHelper.SearchFile(1663995)] = LineManager.ExtractControl(353458);
			lines[QueueHelper.SearchFile(1663999)] = LineManager.ExtractControl(351827);
			lines[QueueHelper.SearchFile(1664003)] = LineManager.ExtractControl(351879);
			lines[QueueHelper.SearchFile(1664007)] = LineManager.ExtractControl(351971);
			lines[QueueHelper.SearchFile(1664011)] = LineManager.ExtractControl(351998);
			lines[QueueHelper.SearchFile(1664015)] = LineManager.ExtractControl(352027);
			lines[QueueHelper.SearchFile(1664019)] = LineManager.ExtractControl(352032);
			lines[QueueHelper.SearchFile(1664023)] = LineManager.ExtractControl(352063);
			lines[QueueHelper.SearchFile(1664027)] = LineManager.ExtractControl(352082);
			lines[QueueHelper.SearchFile(1664031)] = LineManager.ExtractControl(352143);
			lines[QueueHelper.SearchFile(1664035)] = LineManager.ExtractControl(352172);
			lines[QueueHelper.SearchFile(1664039)] = LineManager.ExtractControl(352270);
			lines[QueueHelper.SearchFile(1664043)] = LineManager.ExtractControl(353038);
			lines[QueueHelper.SearchFile(1664047)] = LineManager.ExtractControl(353147);
			lines[QueueHelper.SearchFile(1664051)] = LineManager.ExtractControl(353025);
			lines[QueueHelper.SearchFile(1664055)] = LineManager.ExtractControl(353170);
			lines[QueueHelper.SearchFile(1664059)] = LineManager.ExtractControl(353189);
			lines[QueueHelper.SearchFile(1664063)] = LineManager.ExtractControl(353202);
			lines[QueueHelper.SearchFile(1664067)] = LineManager.ExtractControl(353215);
			lines[QueueHelper.SearchFile(1664071)] = LineManager.ExtractControl(353238);
			lines[QueueHelper.SearchFile(1664075)] = LineManager.ExtractControl(353257);
			lines[QueueHelper.SearchFile(1664079)] = LineManager.ExtractControl(353283);
			lines[QueueHelper.SearchFile(1664083)] = LineManager.ExtractControl(353296);
			lines[QueueHelper.SearchFile(1664087)] = LineManager.ExtractControl(357922);
			lines[QueueHelper.SearchFile(1664091)] = LineManager.ExtractControl(353338);
			lines[QueueHelper.SearchFile(1664095)] = LineManager.ExtractControl(353377);
			lines[QueueHelper.SearchFile(1664099)] = LineManager.ExtractControl(353390);
			lines[QueueHelper.SearchFile(1664103)] = LineManager.ExtractControl(353432);
			lines[QueueHelper.SearchFile(1664107)] = LineManager.ExtractControl(352607);
			lines[QueueHelper.SearchFile(1664111)] = LineManager.ExtractControl(352340);
			lines[QueueHelper.SearchFile(1664115)] = LineManager.ExtractControl(352361);
			lines[QueueHelper.SearchFile(1664119)] = LineManager.ExtractControl(352372);
			lines[QueueHelper.SearchFile(1664123)] = LineManager.ExtractControl(352385);
			lines[QueueHelper.SearchFile(1664127)] = LineManager.ExtractControl(352396);
			lines[QueueHelper.SearchFile(1664131)] = LineManager.ExtractControl(352432);
			lines[QueueHelper.SearchFile(1664135)] = LineManager.ExtractControl(352441);
			lines[QueueHelper.SearchFile(1664139)] = LineManager.ExtractControl(352456);
			lines[QueueHelper.SearchFile(1664143)] = LineManager.ExtractControl(352481);
			lines[QueueHelper.SearchFile(1664147)] = LineManager.ExtractControl(352494);
			lines[QueueHelper.SearchFile(1664151)] = LineManager.ExtractControl(352546);
			lines[QueueHelper.SearchFile(1664155)] = LineManager.ExtractControl(352624);
			lines[QueueHelper.SearchFile(1664159)] = LineManager.ExtractControl(353364);
			lines[QueueHelper.SearchFile(1664163)] = LineManager.ExtractControl(353829);
			lines[QueueHelper.SearchFile(1664167)] = LineManager.ExtractControl(353477);
			lines[QueueHelper.SearchFile(1664171)] = LineManager.ExtractControl(353942);
			lines[QueueHelper.SearchFile(1664175)] = LineManager.ExtractControl(352830);
			lines[QueueHelper.SearchFile(1664179)] = LineManager.ExtractControl(352744);
			lines[QueueHelper.SearchFile(1664183)] = LineManager.ExtractControl(352955);
			lines[QueueHelper.SearchFile(1664187)] = LineManager.ExtractControl(353445);
			lines[QueueHelper.SearchFile(1664191)] = LineManager.ExtractControl(353910);
			lines[QueueHelper.SearchFile(1664195)] = LineManager.ExtractControl(352785);
			lines[QueueHelper.SearchFile(1664199)] = LineManager.ExtractControl(352862);
			lines[QueueHelper.SearchFile(1664203)] = LineManager.ExtractControl(352944);
			lines[QueueHelper.SearchFile(1664207)] = LineManager.ExtractControl(352962);
			lines[QueueHelper.SearchFile(1664211)] = LineManager.ExtractControl(352676);
			lines[QueueHelper.SearchFile(1664215)] = LineManager.ExtractControl(352900);
			lines[QueueHelper.SearchFile(1664219)] = LineManager.ExtractControl(352979);
			lines[QueueHelper.SearchFile(1664223)] = LineManager.ExtractControl(352751);
			lines[QueueHelper.SearchFile(1664227)] = LineManager.ExtractControl(352796);
			lines[QueueHelper.SearchFile(1664231)] = LineManager.ExtractControl(352873);
			lines[QueueHelper.SearchFile(1664235)] = LineManager.ExtractControl(357933);
			lines[QueueHelper.SearchFile(1664239)] = LineManager.ExtractControl(357944);
			lines[QueueHelper.SearchFile(1664243)] = LineManager.ExtractControl(357957);
			lines[QueueHelper.SearchFile(1664247)] = LineManager.ExtractControl(357970);
			lines[QueueHelper.SearchFile(1664251)] = LineManager.ExtractControl(357991);
			lines[QueueHelper.SearchFile(1664255)] = LineManager.ExtractControl(358008);
			lines[QueueHelper.SearchFile(1664259)] = LineManager.ExtractControl(358025);
			lines[QueueHelper.SearchFile(1664263)] = LineManager.ExtractControl(358038);
			lines[QueueHelper.SearchFile(1664267)] = LineManager.ExtractControl(358051);
			lines[QueueHelper.SearchFile(1664271)] = LineManager.ExtractControl(358064);
			lines[QueueHelper.SearchFile(1664275)] = LineManager.ExtractControl(358077);
			// Assigned only after every slot is written. If any ExtractControl call throws, the
			// field is never set, and each later use of the type raises
			// TypeInitializationException.
			variableInstance = lines;
		}

		/// <summary>
		/// A single table shared by every instance and filled only by the static constructor. Any
		/// change to an element is seen by every record parsed afterwards.
		/// </summary>
		private static string[] variableInstance;

		/// <summary>
		/// Holds the value that chose which layout filled ReduceOptions. Changing it after parsing
		/// does not rebuild the array.
		/// </summary>
		internal uint ToggleFunction
		{
			get { return lockAvailable; }
			set { lockAvailable = value; }
		}

		/// <summary>
		/// Holds the single BuildNetwork value read second in the record.
		/// </summary>
		internal double SearchResource
		{
			get { return syncObject; }
			set { syncObject = value; }
		}

		/// <summary>
		/// Hidden from completion lists but public. It holds the first of the two short values read
		/// in sequence.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public short OpenView
		{
			get { return queryID; }
			set { queryID = value; }
		}

		/// <summary>
		/// The second short value, read right after OpenView. Like OpenView, it is public but
		/// hidden from completion lists.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public short ClearEditor
		{
			get { return activeCategory; }
			set { activeCategory = value; }
		}

		/// <summary>
		/// The first of the five UnregisterAction values that follow the two short values. It is
		/// read before NavigateWindow.
		/// </summary>
		internal uint PublishOptions
		{
			get { return fontLength; }
			set { fontLength = value; }
		}

		/// <summary>
		/// The second of the five trailing values, read between PublishOptions and DetachGroup.
		/// </summary>
		internal uint NavigateWindow
		{
			get { return rootOptions; }
			set { rootOptions = value; }
		}

		/// <summary>
		/// The third of the five trailing values.
		/// </summary>
		internal uint DetachGroup
		{
			get { return messageToken; }
			set { messageToken = value; }
		}

		/// <summary>
		/// The fourth of the five trailing values.
		/// </summary>
		internal uint LoadCommand
		{
			get { return sessionHandle; }
			set { sessionHandle = value; }
		}

		/// <summary>
		/// The last header value. Any reading of entries for ReduceOptions happens after it.
		/// </summary>
		internal uint ResolveStore
		{
			get { return timerCollection; }
			set { timerCollection = value; }
		}

		/// <summary>
		/// UpdateXmlFile does not fill this property. It reflects only what a caller stores.
		/// </summary>
		internal ushort OrderImage
		{
			get { return activeNode; }
			set { activeNode = value; }
		}

		/// <summary>
		/// Returns the stored array itself rather than a copy, so callers that change its elements
		/// change this object's data.
		/// </summary>
		internal ushort[] PrintDomain
		{
			get { return generatorSet; }
			set { generatorSet = value; }
		}

		/// <summary>
		/// The parsed strings, one per slot. Slots with nothing assigned hold "", and the array is
		/// returned directly, so callers share it with this object.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string[] ReduceOptions
		{
			get { return nameMap; }
			set { nameMap = value; }
		}
	}
}
