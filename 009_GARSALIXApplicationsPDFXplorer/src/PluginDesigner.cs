/*
 * Builds a group of read-only static lookup tables of characters and integers once, when the type
 * is first used. The static constructor gets every array size, slot index, scalar and single
 * character value by passing an integer key to FileStream.ProcessOutline. It hands whole arrays to
 * FileStream.GenerateLine together with a data key. Three private helpers build the rows of the
 * jagged table, either through GenerateLine or as rows with one or two set characters. Each table
 * is built in a local and stored in its readonly field only once it is complete, and nothing in
 * this class reads the tables back.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Summary description for PluginDesigner.
	/// </summary>
	internal class PluginDesigner
	{
		/// <summary>
		/// Jagged table whose rows can differ in length. Each slot is filled by one of the three
		/// row helpers. A slot whose index none of the keys yields stays null.
		/// </summary>
		internal static readonly char[][] wrapperSet;
		/// <summary>
		/// Rectangular char table. Both dimensions come from ProcessOutline, and its contents are
		/// whatever GenerateLine writes for its data key.
		/// </summary>
		internal static readonly char[,] colorInitialized;
		/// <summary>
		/// Built the same way as colorInitialized, from its own two dimension keys and data key.
		/// </summary>
		internal static readonly char[,] childCaption;
		/// <summary>
		/// These three plain integers are read straight from ProcessOutline, and no other code in
		/// this class uses them.
		/// </summary>
		internal static readonly int idInstance;
		internal static readonly int currentCategory;
		internal static readonly int containerHandle;
		/// <summary>
		/// Integer counterparts of the char tables: one one-dimensional and one two-dimensional
		/// array, each sized by ProcessOutline and passed to GenerateLine.
		/// </summary>
		internal static readonly int[] outputInitialized;
		internal static readonly int[,] rootName;
		/// <summary>
		/// Does nothing, because every table is static and shared, so creating an instance neither
		/// builds nor changes them.
		/// </summary>
		public PluginDesigner()
		{
		}
		/// <summary>
		/// Runs once, before the first access to any member of the type, and readonly static fields
		/// can be assigned only here. If any call throws, for example a negative size
		/// (OverflowException) or an index outside a row (IndexOutOfRangeException), the runtime
		/// wraps it in TypeInitializationException, and the type stays unusable for the rest of the
		/// process.
		/// </summary>
		static PluginDesigner()
		{
			// The outer length comes from one key, and each following line fills the slot whose
			// index another key yields. If two keys yield the same index, the later row replaces
			// the earlier one without any error.
			char[][] rows = new char[FileStream.ProcessOutline(1483887)][];
			// ReadRow rows get their whole content from GenerateLine, while ReadPair and
			// ReadSingle rows are zero characters except at the one or two positions they set.
			rows[FileStream.ProcessOutline(1483891)] = ReadRow(1483895, 1483899);
			rows[FileStream.ProcessOutline(1483932)] = ReadRow(1483936, 1483940);
			rows[FileStream.ProcessOutline(1483975)] = ReadRow(1483979, 1483983);
			rows[FileStream.ProcessOutline(1484020)] = ReadRow(1484024, 1484028);
			rows[FileStream.ProcessOutline(1484067)] = ReadRow(1484071, 1484075);
			rows[FileStream.ProcessOutline(1484116)] = ReadRow(1484120, 1484124);
			rows[FileStream.ProcessOutline(1484161)] = ReadRow(1484165, 1484169);
			rows[FileStream.ProcessOutline(1484212)] = ReadRow(1484216, 1484220);
			rows[FileStream.ProcessOutline(1484261)] = ReadRow(1484265, 1484269);
			rows[FileStream.ProcessOutline(1484306)] = ReadRow(1484310, 1484314);
			rows[FileStream.ProcessOutline(1484353)] = ReadRow(1484357, 1484361);
			rows[FileStream.ProcessOutline(1484390)] = ReadRow(1484394, 1484398);
			rows[FileStream.ProcessOutline(1484437)] = ReadRow(1484441, 1484445);
			rows[FileStream.ProcessOutline(1484492)] = ReadPair(1484496, 1484500, 1484504, 1484508, 1484512);
			rows[FileStream.ProcessOutline(1484516)] = ReadRow(1484520, 1484524);
			rows[FileStream.ProcessOutline(1484561)] = ReadRow(1484565, 1484569);
			rows[FileStream.ProcessOutline(1484618)] = ReadRow(1484622, 1484626);
			rows[FileStream.ProcessOutline(1484675)] = ReadRow(1484679, 1484683);
			rows[FileStream.ProcessOutline(1484734)] = ReadPair(1484738, 1484742, 1484746, 1484750, 1484754);
			rows[FileStream.ProcessOutline(1484758)] = ReadRow(1484762, 1484766);
			rows[FileStream.ProcessOutline(1484795)] = ReadPair(1484799, 1484803, 1484807, 1484811, 1484815);
			rows[FileStream.ProcessOutline(1484819)] = ReadRow(1484823, 1484827);
			rows[FileStream.ProcessOutline(1484856)] = ReadRow(1484860, 1484864);
			rows[FileStream.ProcessOutline(1484899)] = ReadRow(1484903, 1484907);
			rows[FileStream.ProcessOutline(1484940)] = ReadRow(1484944, 1484948);
			rows[FileStream.ProcessOutline(1484983)] = ReadRow(1484987, 1484991);
			rows[FileStream.ProcessOutline(1485028)] = ReadRow(1485032, 1485036);
			rows[FileStream.ProcessOutline(1485075)] = ReadRow(1485079, 1485083);
			rows[FileStream.ProcessOutline(1485124)] = ReadRow(1485128, 1485132);
			rows[FileStream.ProcessOutline(1485169)] = ReadRow(1485173, 1485177);
			rows[FileStream.ProcessOutline(1485220)] = ReadRow(1485224, 1485228);
			rows[FileStream.ProcessOutline(1485269)] = ReadPair(1485273, 1485277, 1485281, 1485285, 1485289);
			rows[FileStream.ProcessOutline(1485293)] = ReadRow(1485297, 1485301);
			rows[FileStream.ProcessOutline(1485338)] = ReadRow(1485342, 1485346);
			rows[FileStream.ProcessOutline(1485385)] = ReadRow(1485389, 1485393);
			rows[FileStream.ProcessOutline(1485422)] = ReadRow(1485426, 1485430);
			rows[FileStream.ProcessOutline(1485469)] = ReadRow(1485473, 1485477);
			rows[FileStream.ProcessOutline(1485524)] = ReadPair(1485528, 1485532, 1485536, 1485540, 1485544);
			rows[FileStream.ProcessOutline(1485548)] = ReadRow(1485552, 1485556);
			rows[FileStream.ProcessOutline(1485593)] = ReadRow(1485597, 1485601);
			rows[FileStream.ProcessOutline(1485650)] = ReadRow(1485654, 1485658);
			rows[FileStream.ProcessOutline(1485707)] = ReadRow(1485711, 1485715);
			rows[FileStream.ProcessOutline(1485766)] = ReadPair(1485770, 1485774, 1485778, 1485782, 1485786);
			rows[FileStream.ProcessOutline(1485790)] = ReadRow(1485794, 1485798);
			rows[FileStream.ProcessOutline(1485827)] = ReadPair(1485831, 1485835, 1485839, 1485843, 1485847);
			rows[FileStream.ProcessOutline(1485851)] = ReadRow(1485855, 1485859);
			rows[FileStream.ProcessOutline(1485888)] = ReadRow(1485892, 1485896);
			rows[FileStream.ProcessOutline(1485931)] = ReadRow(1485935, 1485939);
			rows[FileStream.ProcessOutline(1485992)] = ReadRow(1485996, 1486000);
			rows[FileStream.ProcessOutline(1486019)] = ReadPair(1486023, 1486027, 1486031, 1486035, 1486039);
			rows[FileStream.ProcessOutline(1486043)] = ReadRow(1486047, 1486051);
			rows[FileStream.ProcessOutline(1486070)] = ReadRow(1486074, 1486078);
			rows[FileStream.ProcessOutline(1486097)] = ReadRow(1486101, 1486105);
			rows[FileStream.ProcessOutline(1486122)] = ReadRow(1486126, 1486130);
			rows[FileStream.ProcessOutline(1486153)] = ReadRow(1486157, 1486161);
			rows[FileStream.ProcessOutline(1486180)] = ReadPair(1486184, 1486188, 1486192, 1486196, 1486200);
			rows[FileStream.ProcessOutline(1486204)] = ReadRow(1486208, 1486212);
			rows[FileStream.ProcessOutline(1486231)] = ReadRow(1486235, 1486239);
			rows[FileStream.ProcessOutline(1486258)] = ReadRow(1486262, 1486266);
			rows[FileStream.ProcessOutline(1486283)] = ReadRow(1486287, 1486291);
			rows[FileStream.ProcessOutline(1486314)] = ReadRow(1486318, 1486322);
			rows[FileStream.ProcessOutline(1486341)] = ReadRow(1486345, 1486349);
			rows[FileStream.ProcessOutline(1486368)] = ReadPair(1486372, 1486376, 1486380, 1486384, 1486388);
			rows[FileStream.ProcessOutline(1486392)] = ReadPair(1486396, 1486400, 1486404, 1486408, 1486412);
			rows[FileStream.ProcessOutline(1486416)] = ReadPair(1486420, 1486424, 1486428, 1486432, 1486436);
			rows[FileStream.ProcessOutline(1486440)] = ReadPair(1486444, 1486448, 1486452, 1486456, 1486460);
			rows[FileStream.ProcessOutline(1486464)] = ReadRow(1486468, 1486472);
			rows[FileStream.ProcessOutline(1486501)] = ReadRow(1486505, 1486509);
			rows[FileStream.ProcessOutline(1486538)] = ReadRow(1486542, 1486546);
			rows[FileStream.ProcessOutline(1486575)] = ReadRow(1486579, 1486583);
			rows[FileStream.ProcessOutline(1486612)] = ReadRow(1486616, 1486620);
			rows[FileStream.ProcessOutline(1486679)] = ReadRow(1486683, 1486687);
			rows[FileStream.ProcessOutline(1486744)] = ReadRow(1486748, 1486752);
			rows[FileStream.ProcessOutline(1486811)] = ReadRow(1486815, 1486819);
			rows[FileStream.ProcessOutline(1486876)] = ReadRow(1486880, 1486884);
			rows[FileStream.ProcessOutline(1486941)] = ReadRow(1486945, 1486949);
			rows[FileStream.ProcessOutline(1487006)] = ReadRow(1487010, 1487014);
			rows[FileStream.ProcessOutline(1487073)] = ReadRow(1487077, 1487081);
			rows[FileStream.ProcessOutline(1487140)] = ReadRow(1487144, 1487148);
			rows[FileStream.ProcessOutline(1487205)] = ReadRow(1487209, 1487213);
			rows[FileStream.ProcessOutline(1487272)] = ReadRow(1487276, 1487280);
			rows[FileStream.ProcessOutline(1487337)] = ReadRow(1487341, 1487345);
			rows[FileStream.ProcessOutline(1487402)] = ReadPair(1487406, 1487410, 1487414, 1487418, 1487422);
			rows[FileStream.ProcessOutline(1487426)] = ReadRow(1487430, 1487434);
			rows[FileStream.ProcessOutline(1487491)] = ReadRow(1487495, 1487499);
			rows[FileStream.ProcessOutline(1487558)] = ReadRow(1487562, 1487566);
			rows[FileStream.ProcessOutline(1487619)] = ReadRow(1487623, 1487627);
			rows[FileStream.ProcessOutline(1487680)] = ReadPair(1487684, 1487688, 1487692, 1487696, 1487700);
			rows[FileStream.ProcessOutline(1487704)] = ReadPair(1487708, 1487712, 1487716, 1487720, 1487724);
			rows[FileStream.ProcessOutline(1487728)] = ReadRow(1487732, 1487736);
			rows[FileStream.ProcessOutline(1487753)] = ReadPair(1487757, 1487761, 1487765, 1487769, 1487773);
			rows[FileStream.ProcessOutline(1487777)] = ReadRow(1487781, 1487785);
			rows[FileStream.ProcessOutline(1487802)] = ReadRow(1487806, 1487810);
			rows[FileStream.ProcessOutline(1487855)] = ReadPair(1487859, 1487863, 1487867, 1487871, 1487875);
			rows[FileStream.ProcessOutline(1487879)] = ReadRow(1487883, 1487887);
			rows[FileStream.ProcessOutline(1487904)] = ReadPair(1487908, 1487912, 1487916, 1487920, 1487924);
			rows[FileStream.ProcessOutline(1487928)] = ReadRow(1487932, 1487936);
			rows[FileStream.ProcessOutline(1487953)] = ReadRow(1487957, 1487961);
			// A ReadSingle row carries one set character. For example, length 5, index 2 and value
			// 65 give a row that is '\0' everywhere except 'A' at position 2.
			rows[FileStream.ProcessOutline(1488006)] = ReadSingle(1488010, 1488014, 1488018);
			rows[FileStream.ProcessOutline(1488022)] = ReadPair(1488026, 1488030, 1488034, 1488038, 1488042);
			rows[FileStream.ProcessOutline(1488046)] = ReadSingle(1488050, 1488054, 1488058);
			rows[FileStream.ProcessOutline(1488062)] = ReadSingle(1488066, 1488070, 1488074);
			rows[FileStream.ProcessOutline(1488078)] = ReadSingle(1488082, 1488086, 1488090);
			rows[FileStream.ProcessOutline(1488094)] = ReadPair(1488098, 1488102, 1488106, 1488110, 1488114);
			rows[FileStream.ProcessOutline(1488118)] = ReadPair(1488122, 1488126, 1488130, 1488134, 1488138);
			rows[FileStream.ProcessOutline(1488142)] = ReadRow(1488146, 1488150);
			rows[FileStream.ProcessOutline(1488209)] = ReadRow(1488213, 1488217);
			rows[FileStream.ProcessOutline(1488276)] = ReadRow(1488280, 1488284);
			rows[FileStream.ProcessOutline(1488343)] = ReadRow(1488347, 1488351);
			rows[FileStream.ProcessOutline(1488410)] = ReadPair(1488414, 1488418, 1488422, 1488426, 1488430);
			rows[FileStream.ProcessOutline(1488434)] = ReadPair(1488438, 1488442, 1488446, 1488450, 1488454);
			rows[FileStream.ProcessOutline(1488458)] = ReadPair(1488462, 1488466, 1488470, 1488474, 1488478);
			rows[FileStream.ProcessOutline(1488482)] = ReadPair(1488486, 1488490, 1488494, 1488498, 1488502);
			rows[FileStream.ProcessOutline(1488506)] = ReadRow(1488510, 1488514);
			rows[FileStream.ProcessOutline(1488573)] = ReadRow(1488577, 1488581);
			rows[FileStream.ProcessOutline(1488640)] = ReadRow(1488644, 1488648);
			rows[FileStream.ProcessOutline(1488707)] = ReadRow(1488711, 1488715);
			rows[FileStream.ProcessOutline(1488774)] = ReadRow(1488778, 1488782);
			rows[FileStream.ProcessOutline(1488835)] = ReadRow(1488839, 1488843);
			rows[FileStream.ProcessOutline(1488896)] = ReadRow(1488900, 1488904);
			rows[FileStream.ProcessOutline(1488957)] = ReadRow(1488961, 1488965);
			rows[FileStream.ProcessOutline(1489018)] = ReadPair(1489022, 1489026, 1489030, 1489034, 1489038);
			rows[FileStream.ProcessOutline(1489042)] = ReadPair(1489046, 1489050, 1489054, 1489058, 1489062);
			rows[FileStream.ProcessOutline(1489066)] = ReadPair(1489070, 1489074, 1489078, 1489082, 1489086);
			rows[FileStream.ProcessOutline(1489090)] = ReadPair(1489094, 1489098, 1489102, 1489106, 1489110);
			rows[FileStream.ProcessOutline(1489114)] = ReadRow(1489118, 1489122);
			rows[FileStream.ProcessOutline(1489175)] = ReadRow(1489179, 1489183);
			rows[FileStream.ProcessOutline(1489236)] = ReadRow(1489240, 1489244);
			rows[FileStream.ProcessOutline(1489297)] = ReadRow(1489301, 1489305);
			rows[FileStream.ProcessOutline(1489364)] = ReadRow(1489368, 1489372);
			rows[FileStream.ProcessOutline(1489431)] = ReadRow(1489435, 1489439);
			rows[FileStream.ProcessOutline(1489498)] = ReadRow(1489502, 1489506);
			rows[FileStream.ProcessOutline(1489565)] = ReadRow(1489569, 1489573);
			rows[FileStream.ProcessOutline(1489626)] = ReadRow(1489630, 1489634);
			rows[FileStream.ProcessOutline(1489687)] = ReadPair(1489691, 1489695, 1489699, 1489703, 1489707);
			rows[FileStream.ProcessOutline(1489711)] = ReadPair(1489715, 1489719, 1489723, 1489727, 1489731);
			rows[FileStream.ProcessOutline(1489735)] = ReadPair(1489739, 1489743, 1489747, 1489751, 1489755);
			rows[FileStream.ProcessOutline(1489759)] = ReadPair(1489763, 1489767, 1489771, 1489775, 1489779);
			rows[FileStream.ProcessOutline(1489783)] = ReadPair(1489787, 1489791, 1489795, 1489799, 1489803);
			rows[FileStream.ProcessOutline(1489807)] = ReadPair(1489811, 1489815, 1489819, 1489823, 1489827);
			rows[FileStream.ProcessOutline(1489831)] = ReadPair(1489835, 1489839, 1489843, 1489847, 1489851);
			rows[FileStream.ProcessOutline(1489855)] = ReadPair(1489859, 1489863, 1489867, 1489871, 1489875);
			rows[FileStream.ProcessOutline(1489879)] = ReadPair(1489883, 1489887, 1489891, 1489895, 1489899);
			rows[FileStream.ProcessOutline(1489903)] = ReadPair(1489907, 1489911, 1489915, 1489919, 1489923);
			// Assigned only after every slot assignment above, so the field never refers to a
			// partly filled table.
			wrapperSet = rows;
			// Both dimensions must be read first, because a rectangular array's size is fixed when
			// it is created. GenerateLine then receives the new, all-zero array along with its
			// data key.
			char[,] colors = new char[FileStream.ProcessOutline(1489927), FileStream.ProcessOutline(1489931)];
			FileStream.GenerateLine(colors, 1489935);
			colorInitialized = colors;
			// Same order as the table above: dimensions, then GenerateLine, then the field.
			char[,] captions = new char[FileStream.ProcessOutline(1490777), FileStream.ProcessOutline(1490781)];
			FileStream.GenerateLine(captions, 1490785);
			childCaption = captions;
			// Scalars need no array, so the value ProcessOutline returns for the key is stored
			// directly.
			idInstance = FileStream.ProcessOutline(1490834);
			currentCategory = FileStream.ProcessOutline(1490838);
			containerHandle = FileStream.ProcessOutline(1490842);
			// The int tables follow the same pattern of size first, then GenerateLine, then
			// assignment to the readonly field.
			int[] outputs = new int[FileStream.ProcessOutline(1490846)];
			FileStream.GenerateLine(outputs, 1490850);
			outputInitialized = outputs;
			int[,] roots = new int[FileStream.ProcessOutline(1491052), FileStream.ProcessOutline(1491056)];
			FileStream.GenerateLine(roots, 1491060);
			rootName = roots;
		}

		/// <summary>
		/// Creates a row whose length comes from lengthKey and passes it to GenerateLine with
		/// dataKey. The content is whatever that call writes, and any element it leaves alone keeps
		/// the default '\0'. A length of zero yields an empty row rather than null.
		/// </summary>
		private static char[] ReadRow(int lengthKey, int dataKey)
		{
			char[] row = new char[FileStream.ProcessOutline(lengthKey)];
			FileStream.GenerateLine(row, dataKey);
			return row;
		}

		/// <summary>
		/// Creates a row from lengthKey and sets just one position. Every other element keeps '\0'.
		/// With a length of zero, any index is out of range and the call throws.
		/// </summary>
		private static char[] ReadSingle(int lengthKey, int indexKey, int valueKey)
		{
			char[] row = new char[FileStream.ProcessOutline(lengthKey)];
			// The int from valueKey is narrowed to char by the cast. In the default unchecked
			// context only its low 16 bits survive, so 65601 becomes 65, which is 'A'. A build
			// with checked arithmetic would throw OverflowException instead.
			row[FileStream.ProcessOutline(indexKey)] = (char)FileStream.ProcessOutline(valueKey);
			return row;
		}

		/// <summary>
		/// Works like ReadSingle but sets two positions in order. If both index keys give the same
		/// position, the second value wins. For example, index 3 twice with values 'x' then 'y'
		/// leaves 'y' at position 3 and no 'x' anywhere.
		/// </summary>
		private static char[] ReadPair(int lengthKey, int firstIndexKey, int firstValueKey, int secondIndexKey, int secondValueKey)
		{
			char[] row = new char[FileStream.ProcessOutline(lengthKey)];
			row[FileStream.ProcessOutline(firstIndexKey)] = (char)FileStream.ProcessOutline(firstValueKey);
			// The second write happens after the first, so the result depends on this order only
			// when both indices coincide.
			row[FileStream.ProcessOutline(secondIndexKey)] = (char)FileStream.ProcessOutline(secondValueKey);
			return row;
		}
	}
}
