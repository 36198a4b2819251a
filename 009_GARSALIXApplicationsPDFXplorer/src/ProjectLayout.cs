/*
 * Builds a set of read-only lookup tables once, in a static constructor, from integer keys handed
 * to QueueHelper. QueueHelper.SearchFile turns a key into a single int, used here as an array
 * length, an index or a char code. QueueHelper.BuildFile fills a whole array from a key. The
 * jagged keywordsID table is put together row by row through three private helpers. The other
 * fields are filled directly, and the class exposes only the finished tables and scalars.
 */
namespace GARSALIX.Applications.PDFXplorer;

internal class ProjectLayout
{
	/// <summary>
	/// Jagged table whose rows can differ in length. Each row comes from ReadRow, ReadPair or
	/// ReadSingle. Any outer slot that the constructor never assigns stays null, so readers must
	/// not assume every row exists.
	/// </summary>
	internal static readonly char[][] keywordsID;

	/// <summary>
	/// Two-dimensional char grid. Both dimensions and all cells come from QueueHelper. The readonly
	/// modifier only stops the field being reassigned, so cells can still be written by any code in
	/// the assembly.
	/// </summary>
	internal static readonly char[,] windowAvailable;

	internal static readonly char[,] firstCategory;

	/// <summary>
	/// Three scalar ints, each read once from its own key and never recomputed afterwards.
	/// </summary>
	internal static readonly int lastHandler;

	internal static readonly int previousLock;

	internal static readonly int uriSet;

	/// <summary>
	/// One-dimensional int table, sized and then filled wholesale by BuildFile.
	/// </summary>
	internal static readonly int[] urlCollection;

	/// <summary>
	/// Two-dimensional int table, built the same way as the char grids but holding ints.
	/// </summary>
	internal static readonly int[,] urlLength;

	/// <summary>
	/// The runtime runs this once, before the first access to any static member. If any step
	/// throws, for example an index outside its row or a negative length, every later access to
	/// ProjectLayout throws TypeInitializationException instead.
	/// </summary>
	static ProjectLayout()
	{
		// The outer length is fixed first, and every index computed below must fall inside it. If
		// two index keys gave the same slot, the later assignment would silently replace the
		// earlier row.
		char[][] table = new char[QueueHelper.SearchFile(1712490)][];
		// Rows built with ReadRow take all their contents from BuildFile. Rows built with ReadPair
		// or ReadSingle are zero except for the one or two cells they set.
		table[QueueHelper.SearchFile(1712494)] = ReadRow(1712498, 1712502);
		table[QueueHelper.SearchFile(1712535)] = ReadRow(1712539, 1712543);
		table[QueueHelper.SearchFile(1712578)] = ReadRow(1712582, 1712586);
		table[QueueHelper.SearchFile(1712623)] = ReadRow(1712627, 1712631);
		table[QueueHelper.SearchFile(1712670)] = ReadRow(1712674, 1712678);
		table[QueueHelper.SearchFile(1712719)] = ReadRow(1712723, 1712727);
		table[QueueHelper.SearchFile(1712764)] = ReadRow(1712768, 1712772);
		table[QueueHelper.SearchFile(1712815)] = ReadRow(1712819, 1712823);
		table[QueueHelper.SearchFile(1712864)] = ReadRow(1712868, 1712872);
		table[QueueHelper.SearchFile(1712909)] = ReadRow(1712913, 1712917);
		table[QueueHelper.SearchFile(1712956)] = ReadRow(1712960, 1712964);
		table[QueueHelper.SearchFile(1712993)] = ReadRow(1712997, 1713001);
		table[QueueHelper.SearchFile(1713040)] = ReadRow(1713044, 1713048);
		// A ReadPair row sets just two cells, so it suits rows that are mostly empty. The five
		// keys are its length, first index, first value, second index and second value.
		table[QueueHelper.SearchFile(1713095)] = ReadPair(1713099, 1713103, 1713107, 1713111, 1713115);
		table[QueueHelper.SearchFile(1713119)] = ReadRow(1713123, 1713127);
		table[QueueHelper.SearchFile(1713164)] = ReadRow(1713168, 1713172);
		table[QueueHelper.SearchFile(1713221)] = ReadRow(1713225, 1713229);
		table[QueueHelper.SearchFile(1713278)] = ReadRow(1713282, 1713286);
		table[QueueHelper.SearchFile(1713337)] = ReadPair(1713341, 1713345, 1713349, 1713353, 1713357);
		table[QueueHelper.SearchFile(1713361)] = ReadRow(1713365, 1713369);
		table[QueueHelper.SearchFile(1713398)] = ReadPair(1713402, 1713406, 1713410, 1713414, 1713418);
		table[QueueHelper.SearchFile(1713422)] = ReadRow(1713426, 1713430);
		table[QueueHelper.SearchFile(1713459)] = ReadRow(1713463, 1713467);
		table[QueueHelper.SearchFile(1713502)] = ReadRow(1713506, 1713510);
		table[QueueHelper.SearchFile(1713543)] = ReadRow(1713547, 1713551);
		table[QueueHelper.SearchFile(1713586)] = ReadRow(1713590, 1713594);
		table[QueueHelper.SearchFile(1713631)] = ReadRow(1713635, 1713639);
		table[QueueHelper.SearchFile(1713678)] = ReadRow(1713682, 1713686);
		table[QueueHelper.SearchFile(1713727)] = ReadRow(1713731, 1713735);
		table[QueueHelper.SearchFile(1713772)] = ReadRow(1713776, 1713780);
		table[QueueHelper.SearchFile(1713823)] = ReadRow(1713827, 1713831);
		table[QueueHelper.SearchFile(1713872)] = ReadPair(1713876, 1713880, 1713884, 1713888, 1713892);
		table[QueueHelper.SearchFile(1713896)] = ReadRow(1713900, 1713904);
		table[QueueHelper.SearchFile(1713941)] = ReadRow(1713945, 1713949);
		table[QueueHelper.SearchFile(1713988)] = ReadRow(1713992, 1713996);
		table[QueueHelper.SearchFile(1714025)] = ReadRow(1714029, 1714033);
		table[QueueHelper.SearchFile(1714072)] = ReadRow(1714076, 1714080);
		table[QueueHelper.SearchFile(1714127)] = ReadPair(1714131, 1714135, 1714139, 1714143, 1714147);
		table[QueueHelper.SearchFile(1714151)] = ReadRow(1714155, 1714159);
		table[QueueHelper.SearchFile(1714196)] = ReadRow(1714200, 1714204);
		table[QueueHelper.SearchFile(1714253)] = ReadRow(1714257, 1714261);
		table[QueueHelper.SearchFile(1714310)] = ReadRow(1714314, 1714318);
		table[QueueHelper.SearchFile(1714369)] = ReadPair(1714373, 1714377, 1714381, 1714385, 1714389);
		table[QueueHelper.SearchFile(1714393)] = ReadRow(1714397, 1714401);
		table[QueueHelper.SearchFile(1714430)] = ReadPair(1714434, 1714438, 1714442, 1714446, 1714450);
		table[QueueHelper.SearchFile(1714454)] = ReadRow(1714458, 1714462);
		table[QueueHelper.SearchFile(1714491)] = ReadRow(1714495, 1714499);
		table[QueueHelper.SearchFile(1714534)] = ReadRow(1714538, 1714542);
		table[QueueHelper.SearchFile(1714595)] = ReadRow(1714599, 1714603);
		table[QueueHelper.SearchFile(1714622)] = ReadPair(1714626, 1714630, 1714634, 1714638, 1714642);
		table[QueueHelper.SearchFile(1714646)] = ReadRow(1714650, 1714654);
		table[QueueHelper.SearchFile(1714673)] = ReadRow(1714677, 1714681);
		table[QueueHelper.SearchFile(1714700)] = ReadRow(1714704, 1714708);
		table[QueueHelper.SearchFile(1714725)] = ReadRow(1714729, 1714733);
		table[QueueHelper.SearchFile(1714756)] = ReadRow(1714760, 1714764);
		table[QueueHelper.SearchFile(1714783)] = ReadPair(1714787, 1714791, 1714795, 1714799, 1714803);
		table[QueueHelper.SearchFile(1714807)] = ReadRow(1714811, 1714815);
		table[QueueHelper.SearchFile(1714834)] = ReadRow(1714838, 1714842);
		table[QueueHelper.SearchFile(1714861)] = ReadRow(1714865, 1714869);
		table[QueueHelper.SearchFile(1714886)] = ReadRow(1714890, 1714894);
		table[QueueHelper.SearchFile(1714917)] = ReadRow(1714921, 1714925);
		table[QueueHelper.SearchFile(1714944)] = ReadRow(1714948, 1714952);
		table[QueueHelper.SearchFile(1714971)] = ReadPair(1714975, 1714979, 1714983, 1714987, 1714991);
		table[QueueHelper.SearchFile(1714995)] = ReadPair(1714999, 1715003, 1715007, 1715011, 1715015);
		table[QueueHelper.SearchFile(1715019)] = ReadPair(1715023, 1715027, 1715031, 1715035, 1715039);
		table[QueueHelper.SearchFile(1715043)] = ReadPair(1715047, 1715051, 1715055, 1715059, 1715063);
		table[QueueHelper.SearchFile(1715067)] = ReadRow(1715071, 1715075);
		table[QueueHelper.SearchFile(1715104)] = ReadRow(1715108, 1715112);
		table[QueueHelper.SearchFile(1715141)] = ReadRow(1715145, 1715149);
		table[QueueHelper.SearchFile(1715178)] = ReadRow(1715182, 1715186);
		table[QueueHelper.SearchFile(1715215)] = ReadRow(1715219, 1715223);
		table[QueueHelper.SearchFile(1715282)] = ReadRow(1715286, 1715290);
		table[QueueHelper.SearchFile(1715347)] = ReadRow(1715351, 1715355);
		table[QueueHelper.SearchFile(1715414)] = ReadRow(1715418, 1715422);
		table[QueueHelper.SearchFile(1715479)] = ReadRow(1715483, 1715487);
		table[QueueHelper.SearchFile(1715544)] = ReadRow(1715548, 1715552);
		table[QueueHelper.SearchFile(1715609)] = ReadRow(1715613, 1715617);
		table[QueueHelper.SearchFile(1715676)] = ReadRow(1715680, 1715684);
		table[QueueHelper.SearchFile(1715743)] = ReadRow(1715747, 1715751);
		table[QueueHelper.SearchFile(1715808)] = ReadRow(1715812, 1715816);
		table[QueueHelper.SearchFile(1715875)] = ReadRow(1715879, 1715883);
		table[QueueHelper.SearchFile(1715940)] = ReadRow(1715944, 1715948);
		table[QueueHelper.SearchFile(1716005)] = ReadPair(1716009, 1716013, 1716017, 1716021, 1716025);
		table[QueueHelper.SearchFile(1716029)] = ReadRow(1716033, 1716037);
		table[QueueHelper.SearchFile(1716094)] = ReadRow(1716098, 1716102);
		table[QueueHelper.SearchFile(1716161)] = ReadRow(1716165, 1716169);
		table[QueueHelper.SearchFile(1716222)] = ReadRow(1716226, 1716230);
		table[QueueHelper.SearchFile(1716283)] = ReadPair(1716287, 1716291, 1716295, 1716299, 1716303);
		table[QueueHelper.SearchFile(1716307)] = ReadPair(1716311, 1716315, 1716319, 1716323, 1716327);
		table[QueueHelper.SearchFile(1716331)] = ReadRow(1716335, 1716339);
		table[QueueHelper.SearchFile(1716356)] = ReadPair(1716360, 1716364, 1716368, 1716372, 1716376);
		table[QueueHelper.SearchFile(1716380)] = ReadRow(1716384, 1716388);
		table[QueueHelper.SearchFile(1716405)] = ReadRow(1716409, 1716413);
		table[QueueHelper.SearchFile(1716458)] = ReadPair(1716462, 1716466, 1716470, 1716474, 1716478);
		table[QueueHelper.SearchFile(1716482)] = ReadRow(1716486, 1716490);
		table[QueueHelper.SearchFile(1716507)] = ReadPair(1716511, 1716515, 1716519, 1716523, 1716527);
		table[QueueHelper.SearchFile(1716531)] = ReadRow(1716535, 1716539);
		table[QueueHelper.SearchFile(1716556)] = ReadRow(1716560, 1716564);
		// ReadSingle is used where a row needs only one non-zero cell.
		table[QueueHelper.SearchFile(1716609)] = ReadSingle(1716613, 1716617, 1716621);
		table[QueueHelper.SearchFile(1716625)] = ReadPair(1716629, 1716633, 1716637, 1716641, 1716645);
		table[QueueHelper.SearchFile(1716649)] = ReadSingle(1716653, 1716657, 1716661);
		table[QueueHelper.SearchFile(1716665)] = ReadSingle(1716669, 1716673, 1716677);
		table[QueueHelper.SearchFile(1716681)] = ReadSingle(1716685, 1716689, 1716693);
		table[QueueHelper.SearchFile(1716697)] = ReadPair(1716701, 1716705, 1716709, 1716713, 1716717);
		table[QueueHelper.SearchFile(1716721)] = ReadPair(1716725, 1716729, 1716733, 1716737, 1716741);
		table[QueueHelper.SearchFile(1716745)] = ReadRow(1716749, 1716753);
		table[QueueHelper.SearchFile(1716812)] = ReadRow(1716816, 1716820);
		table[QueueHelper.SearchFile(1716879)] = ReadRow(1716883, 1716887);
		table[QueueHelper.SearchFile(1716946)] = ReadRow(1716950, 1716954);
		table[QueueHelper.SearchFile(1717013)] = ReadPair(1717017, 1717021, 1717025, 1717029, 1717033);
		table[QueueHelper.SearchFile(1717037)] = ReadPair(1717041, 1717045, 1717049, 1717053, 1717057);
		table[QueueHelper.SearchFile(1717061)] = ReadPair(1717065, 1717069, 1717073, 1717077, 1717081);
		table[QueueHelper.SearchFile(1717085)] = ReadPair(1717089, 1717093, 1717097, 1717101, 1717105);
		table[QueueHelper.SearchFile(1717109)] = ReadRow(1717113, 1717117);
		table[QueueHelper.SearchFile(1717176)] = ReadRow(1717180, 1717184);
		table[QueueHelper.SearchFile(1717243)] = ReadRow(1717247, 1717251);
		table[QueueHelper.SearchFile(1717310)] = ReadRow(1717314, 1717318);
		table[QueueHelper.SearchFile(1717377)] = ReadRow(1717381, 1717385);
		table[QueueHelper.SearchFile(1717438)] = ReadRow(1717442, 1717446);
		table[QueueHelper.SearchFile(1717499)] = ReadRow(1717503, 1717507);
		table[QueueHelper.SearchFile(1717560)] = ReadRow(1717564, 1717568);
		table[QueueHelper.SearchFile(1717621)] = ReadPair(1717625, 1717629, 1717633, 1717637, 1717641);
		table[QueueHelper.SearchFile(1717645)] = ReadPair(1717649, 1717653, 1717657, 1717661, 1717665);
		table[QueueHelper.SearchFile(1717669)] = ReadPair(1717673, 1717677, 1717681, 1717685, 1717689);
		table[QueueHelper.SearchFile(1717693)] = ReadPair(1717697, 1717701, 1717705, 1717709, 1717713);
		table[QueueHelper.SearchFile(1717717)] = ReadRow(1717721, 1717725);
		table[QueueHelper.SearchFile(1717778)] = ReadRow(1717782, 1717786);
		table[QueueHelper.SearchFile(1717839)] = ReadRow(1717843, 1717847);
		table[QueueHelper.SearchFile(1717900)] = ReadRow(1717904, 1717908);
		table[QueueHelper.SearchFile(1717967)] = ReadRow(1717971, 1717975);
		table[QueueHelper.SearchFile(1718034)] = ReadRow(1718038, 1718042);
		table[QueueHelper.SearchFile(1718101)] = ReadRow(1718105, 1718109);
		table[QueueHelper.SearchFile(1718168)] = ReadRow(1718172, 1718176);
		table[QueueHelper.SearchFile(1718229)] = ReadRow(1718233, 1718237);
		table[QueueHelper.SearchFile(1718290)] = ReadPair(1718294, 1718298, 1718302, 1718306, 1718310);
		table[QueueHelper.SearchFile(1718314)] = ReadPair(1718318, 1718322, 1718326, 1718330, 1718334);
		table[QueueHelper.SearchFile(1718338)] = ReadPair(1718342, 1718346, 1718350, 1718354, 1718358);
		table[QueueHelper.SearchFile(1718362)] = ReadPair(1718366, 1718370, 1718374, 1718378, 1718382);
		table[QueueHelper.SearchFile(1718386)] = ReadPair(1718390, 1718394, 1718398, 1718402, 1718406);
		table[QueueHelper.SearchFile(1718410)] = ReadPair(1718414, 1718418, 1718422, 1718426, 1718430);
		table[QueueHelper.SearchFile(1718434)] = ReadPair(1718438, 1718442, 1718446, 1718450, 1718454);
		table[QueueHelper.SearchFile(1718458)] = ReadPair(1718462, 1718466, 1718470, 1718474, 1718478);
		table[QueueHelper.SearchFile(1718482)] = ReadPair(1718486, 1718490, 1718494, 1718498, 1718502);
		table[QueueHelper.SearchFile(1718506)] = ReadPair(1718510, 1718514, 1718518, 1718522, 1718526);
		// The table is stored in the field only after all rows are assigned, so the field is set
		// once, with the complete table.
		keywordsID = table;
		// Rows and columns come from two separate keys, and BuildFile then fills the whole grid
		// from a third.
		char[,] array = new char[QueueHelper.SearchFile(1718530), QueueHelper.SearchFile(1718534)];
		QueueHelper.BuildFile(array, 1718538);
		windowAvailable = array;
		// Built in the same three steps as windowAvailable but with its own keys, so the two grids
		// can differ in shape.
		char[,] array2 = new char[QueueHelper.SearchFile(1719380), QueueHelper.SearchFile(1719384)];
		QueueHelper.BuildFile(array2, 1719388);
		firstCategory = array2;
		// These three are plain values, with no array behind them.
		lastHandler = QueueHelper.SearchFile(1719437);
		previousLock = QueueHelper.SearchFile(1719441);
		uriSet = QueueHelper.SearchFile(1719445);
		// The length is read before BuildFile is called, because BuildFile receives an array that
		// already has its size.
		int[] array3 = new int[QueueHelper.SearchFile(1719449)];
		QueueHelper.BuildFile(array3, 1719453);
		urlCollection = array3;
		// Last table built. Nothing after it depends on the order, but every field must be
		// assigned before the constructor ends, since readonly statics cannot be set later.
		int[,] array4 = new int[QueueHelper.SearchFile(1719655), QueueHelper.SearchFile(1719659)];
		QueueHelper.BuildFile(array4, 1719663);
		urlLength = array4;
	}

	/// <summary>
	/// Allocates a row of the length given for lengthKey, then lets BuildFile write its contents
	/// from dataKey. A length of 0 gives an empty, non-null row. A negative length throws
	/// OverflowException when the array is created.
	/// </summary>
	private static char[] ReadRow(int lengthKey, int dataKey)
	{
		char[] row = new char[QueueHelper.SearchFile(lengthKey)];
		QueueHelper.BuildFile(row, dataKey);
		return row;
	}

	/// <summary>
	/// Returns a row that is all '\0' except one cell. For example, length 4, index 2 and value 88
	/// give { '\0', '\0', 'X', '\0' }.
	/// </summary>
	private static char[] ReadSingle(int lengthKey, int indexKey, int valueKey)
	{
		char[] row = new char[QueueHelper.SearchFile(lengthKey)];
		// The cast keeps only the low 16 bits of the int, so values above 65535 wrap instead of
		// failing.
		row[QueueHelper.SearchFile(indexKey)] = (char)QueueHelper.SearchFile(valueKey);
		return row;
	}

	/// <summary>
	/// Returns a row that is '\0' except for two cells. For example, length 5, indexes 1 and 3, and
	/// values 65 and 66 give { '\0', 'A', '\0', 'B', '\0' }.
	/// </summary>
	private static char[] ReadPair(int lengthKey, int firstIndexKey, int firstValueKey, int secondIndexKey, int secondValueKey)
	{
		char[] row = new char[QueueHelper.SearchFile(lengthKey)];
		row[QueueHelper.SearchFile(firstIndexKey)] = (char)QueueHelper.SearchFile(firstValueKey);
		// This runs after the first write, so if both index keys gave the same position, the
		// second value is the one kept.
		row[QueueHelper.SearchFile(secondIndexKey)] = (char)QueueHelper.SearchFile(secondValueKey);
		return row;
	}
}
