/*
 * Builds seven static lookup tables once, when the type is first used, and exposes them as
 * internal fields to the rest of the assembly. String entries come from
 * LineManager.ExtractControl, and every array length and slot index from QueueHelper.SearchFile,
 * each called with a fixed integer argument. The int and double tables are handed whole to
 * QueueHelper.BuildFile with a key instead of being filled slot by slot. Each table is assembled
 * in a local and stored in its field only after its last step. There are no branches, so the
 * tables' shapes and contents rest entirely on what those helpers return for the given arguments.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Has only static members, so callers use the fields directly and never need an instance.
	/// </summary>
	internal class PluginService
	{
		/// <summary>
		/// Filled by 32 assignments in the constructor. Its length comes from a separate call, so
		/// if that length is larger than 32, the unassigned slots stay null.
		/// </summary>
		internal static string[] keywordsID;

		/// <summary>
		/// Jagged table of eight rows, each a separate string array with its own length and its own
		/// slot in the outer array.
		/// </summary>
		internal static string[][] windowAvailable;

		internal static string[] firstCategory;

		internal static string[] lastHandler;

		/// <summary>
		/// Its contents come from QueueHelper.BuildFile rather than from individual assignments.
		/// </summary>
		internal static int[] previousLock;

		internal static string[] uriSet;

		/// <summary>
		/// Jagged table of eight double rows, each built and stored the same way as the int table.
		/// </summary>
		internal static double[][] urlCollection;

		/// <summary>
		/// The runtime runs this once, before the first access to any field. If any helper call
		/// throws, the runtime wraps the failure in a TypeInitializationException, and every later
		/// access to the type throws again.
		/// </summary>
		static PluginService()
		{
			// The length and every index are results of calls rather than literals. An index at or
			// beyond the returned length throws IndexOutOfRangeException and fails the whole type
			// initializer.
			string[] array = new string[QueueHelper.SearchFile(1382869)];
			array[QueueHelper.SearchFile(1382873)] = LineManager.ExtractControl(405911);
			array[QueueHelper.SearchFile(1382877)] = LineManager.ExtractControl(405944);
			array[QueueHelper.SearchFile(1382881)] = LineManager.ExtractControl(405987);
			array[QueueHelper.SearchFile(1382885)] = LineManager.ExtractControl(406034);
			array[QueueHelper.SearchFile(1382889)] = LineManager.ExtractControl(406089);
			array[QueueHelper.SearchFile(1382893)] = LineManager.ExtractControl(406116);
			array[QueueHelper.SearchFile(1382897)] = LineManager.ExtractControl(406153);
			array[QueueHelper.SearchFile(1382901)] = LineManager.ExtractControl(406194);
			array[QueueHelper.SearchFile(1382905)] = LineManager.ExtractControl(406243);
			array[QueueHelper.SearchFile(1382909)] = LineManager.ExtractControl(406282);
			array[QueueHelper.SearchFile(1382913)] = LineManager.ExtractControl(406331);
			array[QueueHelper.SearchFile(1382917)] = LineManager.ExtractControl(406384);
			array[QueueHelper.SearchFile(1382921)] = LineManager.ExtractControl(406445);
			array[QueueHelper.SearchFile(1382925)] = LineManager.ExtractControl(406478);
			array[QueueHelper.SearchFile(1382929)] = LineManager.ExtractControl(406521);
			array[QueueHelper.SearchFile(1382933)] = LineManager.ExtractControl(406568);
			array[QueueHelper.SearchFile(1382937)] = LineManager.ExtractControl(406623);
			array[QueueHelper.SearchFile(1382941)] = LineManager.ExtractControl(406662);
			array[QueueHelper.SearchFile(1382945)] = LineManager.ExtractControl(406711);
			array[QueueHelper.SearchFile(1382949)] = LineManager.ExtractControl(406764);
			array[QueueHelper.SearchFile(1382953)] = LineManager.ExtractControl(406825);
			array[QueueHelper.SearchFile(1382957)] = LineManager.ExtractControl(406850);
			array[QueueHelper.SearchFile(1382961)] = LineManager.ExtractControl(406885);
			array[QueueHelper.SearchFile(1382965)] = LineManager.ExtractControl(406924);
			array[QueueHelper.SearchFile(1382969)] = LineManager.ExtractControl(406971);
			array[QueueHelper.SearchFile(1382973)] = LineManager.ExtractControl(406996);
			array[QueueHelper.SearchFile(1382977)] = LineManager.ExtractControl(407031);
			array[QueueHelper.SearchFile(1382981)] = LineManager.ExtractControl(407070);
			array[QueueHelper.SearchFile(1382985)] = LineManager.ExtractControl(407117);
			array[QueueHelper.SearchFile(1382989)] = LineManager.ExtractControl(407144);
			array[QueueHelper.SearchFile(1382993)] = LineManager.ExtractControl(407181);
			array[QueueHelper.SearchFile(1382997)] = LineManager.ExtractControl(407222);
			// The field is published only after all 32 entries are set.
			keywordsID = array;
			string[][] obj = new string[QueueHelper.SearchFile(1383001)][];
			// Rows come in related pairs. This row and the next share their first three
			// ExtractControl arguments and differ only in the last (407295 versus 407320). The
			// same holds for row4 and row5 (407348, 13896) and for row6 and row7 (407361, 1305).
			// Row3 and row8 have no partner.
			string[] row1 = new string[QueueHelper.SearchFile(1383009)];
			row1[QueueHelper.SearchFile(1383013)] = LineManager.ExtractControl(407271);
			row1[QueueHelper.SearchFile(1383017)] = LineManager.ExtractControl(407282);
			row1[QueueHelper.SearchFile(1383021)] = LineManager.ExtractControl(15974);
			row1[QueueHelper.SearchFile(1383025)] = LineManager.ExtractControl(407295);
			// The row's position in the outer array comes from its own SearchFile call, so the row
			// order in windowAvailable is set by those results and not by the order of these
			// blocks or the local names.
			obj[QueueHelper.SearchFile(1383005)] = row1;
			string[] obj2 = new string[QueueHelper.SearchFile(1383033)];
			obj2[QueueHelper.SearchFile(1383037)] = LineManager.ExtractControl(407271);
			obj2[QueueHelper.SearchFile(1383041)] = LineManager.ExtractControl(407282);
			obj2[QueueHelper.SearchFile(1383045)] = LineManager.ExtractControl(15974);
			obj2[QueueHelper.SearchFile(1383049)] = LineManager.ExtractControl(407320);
			obj[QueueHelper.SearchFile(1383029)] = obj2;
			string[] row3 = new string[QueueHelper.SearchFile(1383057)];
			row3[QueueHelper.SearchFile(1383061)] = LineManager.ExtractControl(407271);
			row3[QueueHelper.SearchFile(1383065)] = LineManager.ExtractControl(407282);
			row3[QueueHelper.SearchFile(1383069)] = LineManager.ExtractControl(407345);
			row3[QueueHelper.SearchFile(1383073)] = LineManager.ExtractControl(407295);
			obj[QueueHelper.SearchFile(1383053)] = row3;
			string[] row4 = new string[QueueHelper.SearchFile(1383081)];
			row4[QueueHelper.SearchFile(1383085)] = LineManager.ExtractControl(407271);
			row4[QueueHelper.SearchFile(1383089)] = LineManager.ExtractControl(407348);
			row4[QueueHelper.SearchFile(1383093)] = LineManager.ExtractControl(13896);
			row4[QueueHelper.SearchFile(1383097)] = LineManager.ExtractControl(407295);
			obj[QueueHelper.SearchFile(1383077)] = row4;
			string[] row5 = new string[QueueHelper.SearchFile(1383105)];
			row5[QueueHelper.SearchFile(1383109)] = LineManager.ExtractControl(407271);
			row5[QueueHelper.SearchFile(1383113)] = LineManager.ExtractControl(407348);
			row5[QueueHelper.SearchFile(1383117)] = LineManager.ExtractControl(13896);
			row5[QueueHelper.SearchFile(1383121)] = LineManager.ExtractControl(407320);
			obj[QueueHelper.SearchFile(1383101)] = row5;
			string[] row6 = new string[QueueHelper.SearchFile(1383129)];
			row6[QueueHelper.SearchFile(1383133)] = LineManager.ExtractControl(407271);
			row6[QueueHelper.SearchFile(1383137)] = LineManager.ExtractControl(407361);
			row6[QueueHelper.SearchFile(1383141)] = LineManager.ExtractControl(1305);
			row6[QueueHelper.SearchFile(1383145)] = LineManager.ExtractControl(407295);
			obj[QueueHelper.SearchFile(1383125)] = row6;
			string[] row7 = new string[QueueHelper.SearchFile(1383153)];
			row7[QueueHelper.SearchFile(1383157)] = LineManager.ExtractControl(407271);
			row7[QueueHelper.SearchFile(1383161)] = LineManager.ExtractControl(407361);
			row7[QueueHelper.SearchFile(1383165)] = LineManager.ExtractControl(1305);
			row7[QueueHelper.SearchFile(1383169)] = LineManager.ExtractControl(407320);
			obj[QueueHelper.SearchFile(1383149)] = row7;
			string[] row8 = new string[QueueHelper.SearchFile(1383177)];
			row8[QueueHelper.SearchFile(1383181)] = LineManager.ExtractControl(407271);
			row8[QueueHelper.SearchFile(1383185)] = LineManager.ExtractControl(407370);
			row8[QueueHelper.SearchFile(1383189)] = LineManager.ExtractControl(15974);
			row8[QueueHelper.SearchFile(1383193)] = LineManager.ExtractControl(407320);
			obj[QueueHelper.SearchFile(1383173)] = row8;
			// Any outer slot not assigned by the eight blocks above stays null, so a reader
			// walking the table must allow for missing rows if that length is larger than eight.
			windowAvailable = obj;
			// The eight entries use only four distinct ExtractControl arguments. 407377 and 407437
			// each fill two slots, 407464 fills two, and 407406 and 407493 one each. Repeated
			// arguments therefore give repeated inputs at different indices.
			string[] array2 = new string[QueueHelper.SearchFile(1383197)];
			array2[QueueHelper.SearchFile(1383201)] = LineManager.ExtractControl(407377);
			array2[QueueHelper.SearchFile(1383205)] = LineManager.ExtractControl(407377);
			array2[QueueHelper.SearchFile(1383209)] = LineManager.ExtractControl(407406);
			array2[QueueHelper.SearchFile(1383213)] = LineManager.ExtractControl(407437);
			array2[QueueHelper.SearchFile(1383217)] = LineManager.ExtractControl(407437);
			array2[QueueHelper.SearchFile(1383221)] = LineManager.ExtractControl(407464);
			array2[QueueHelper.SearchFile(1383225)] = LineManager.ExtractControl(407464);
			array2[QueueHelper.SearchFile(1383229)] = LineManager.ExtractControl(407493);
			firstCategory = array2;
			// Same shape as firstCategory: 407520 fills three slots, 407569 two, 407622 two and
			// 407679 one. Entry positions line up with firstCategory only if the index calls
			// return matching values.
			string[] obj3 = new string[QueueHelper.SearchFile(1383233)];
			obj3[QueueHelper.SearchFile(1383237)] = LineManager.ExtractControl(407520);
			obj3[QueueHelper.SearchFile(1383241)] = LineManager.ExtractControl(407520);
			obj3[QueueHelper.SearchFile(1383245)] = LineManager.ExtractControl(407520);
			obj3[QueueHelper.SearchFile(1383249)] = LineManager.ExtractControl(407569);
			obj3[QueueHelper.SearchFile(1383253)] = LineManager.ExtractControl(407569);
			obj3[QueueHelper.SearchFile(1383257)] = LineManager.ExtractControl(407622);
			obj3[QueueHelper.SearchFile(1383261)] = LineManager.ExtractControl(407622);
			obj3[QueueHelper.SearchFile(1383265)] = LineManager.ExtractControl(407679);
			lastHandler = obj3;
			// The array is allocated with its length first, because BuildFile receives an existing
			// array plus a key rather than returning a new one.
			int[] array3 = new int[QueueHelper.SearchFile(1383269)];
			QueueHelper.BuildFile(array3, 1383273);
			previousLock = array3;
			// Eight assignments, each with a distinct ExtractControl argument, unlike the two
			// tables above.
			string[] uris = new string[QueueHelper.SearchFile(1383306)];
			uris[QueueHelper.SearchFile(1383310)] = LineManager.ExtractControl(407780);
			uris[QueueHelper.SearchFile(1383314)] = LineManager.ExtractControl(407819);
			uris[QueueHelper.SearchFile(1383318)] = LineManager.ExtractControl(407860);
			uris[QueueHelper.SearchFile(1383322)] = LineManager.ExtractControl(407903);
			uris[QueueHelper.SearchFile(1383326)] = LineManager.ExtractControl(407940);
			uris[QueueHelper.SearchFile(1383330)] = LineManager.ExtractControl(407975);
			uris[QueueHelper.SearchFile(1383334)] = LineManager.ExtractControl(408014);
			uris[QueueHelper.SearchFile(1383338)] = LineManager.ExtractControl(408055);
			uriSet = uris;
			// Each of the eight rows follows the same three steps: allocate with its own length,
			// pass it to BuildFile with its own key, then place it in the outer array. The row
			// must be handed to BuildFile before it is stored, so that the table is complete when
			// urlCollection is assigned.
			double[][] obj4 = new double[QueueHelper.SearchFile(1383342)][];
			double[] values1 = new double[QueueHelper.SearchFile(1383350)];
			QueueHelper.BuildFile(values1, 1383354);
			obj4[QueueHelper.SearchFile(1383346)] = values1;
			double[] values2 = new double[QueueHelper.SearchFile(1383447)];
			QueueHelper.BuildFile(values2, 1383451);
			obj4[QueueHelper.SearchFile(1383443)] = values2;
			double[] values3 = new double[QueueHelper.SearchFile(1383544)];
			QueueHelper.BuildFile(values3, 1383548);
			obj4[QueueHelper.SearchFile(1383540)] = values3;
			double[] values4 = new double[QueueHelper.SearchFile(1383641)];
			QueueHelper.BuildFile(values4, 1383645);
			obj4[QueueHelper.SearchFile(1383637)] = values4;
			double[] values5 = new double[QueueHelper.SearchFile(1383738)];
			QueueHelper.BuildFile(values5, 1383742);
			obj4[QueueHelper.SearchFile(1383734)] = values5;
			double[] values6 = new double[QueueHelper.SearchFile(1383835)];
			QueueHelper.BuildFile(values6, 1383839);
			obj4[QueueHelper.SearchFile(1383831)] = values6;
			double[] values7 = new double[QueueHelper.SearchFile(1383932)];
			QueueHelper.BuildFile(values7, 1383936);
			obj4[QueueHelper.SearchFile(1383928)] = values7;
			double[] array4 = new double[QueueHelper.SearchFile(1384029)];
			QueueHelper.BuildFile(array4, 1384033);
			obj4[QueueHelper.SearchFile(1384025)] = array4;
			// This is the last field set. Because a failed static constructor leaves the whole
			// type unusable, no caller can observe a state where only some tables exist.
			urlCollection = obj4;
		}
	}
}
