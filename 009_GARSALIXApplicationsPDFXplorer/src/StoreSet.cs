/*
 * Sets up one-time static tables for the rest of the assembly: five ushort arrays and one string
 * array, all created and filled in StoreSet's static initialization. Each array's length comes
 * from QueueHelper.SearchFile called with an integer key. Each ushort array is then filled in
 * place by QueueHelper.BuildFile, using a key four above its length key. The string array is
 * filled slot by slot: the slot index comes from SearchFile and the stored value from
 * LineManager.ExtractControl. The fields are internal, static and not readonly, so after
 * construction any class in the assembly can read them, change their elements or replace them.
 */
using System.Windows.Forms;


namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Has no instance members; all of its state lives in static fields. Because the class declares
	/// an explicit static constructor, the runtime initializes it exactly when a static member is
	/// first accessed, not earlier. Other threads that touch the type during that first
	/// initialization wait until it completes.
	/// </summary>
	internal class StoreSet
	{
		/// <summary>
		/// Length is SearchFile(96251); the new array starts with every element zero until
		/// BuildFile runs with key 96255, which is 96251 plus four. Field initializers run in
		/// textual order and all finish before the static constructor body starts, so all six
		/// arrays exist before any filling begins. If SearchFile yields a negative value here,
		/// creating the array throws OverflowException.
		/// </summary>
		internal static ushort[] keywordsID = new ushort[QueueHelper.SearchFile(96251)];
		/// <summary>
		/// Same pattern as keywordsID: length key 96715, fill key 96719, four apart. Until the
		/// constructor reaches its BuildFile call, every element is zero.
		/// </summary>
		internal static ushort[] windowAvailable = new ushort[QueueHelper.SearchFile(96715)];
		/// <summary>
		/// Length key 97053, fill key 97057. The length must be at least as large as whatever
		/// BuildFile writes, or BuildFile fails inside the static constructor and the type stays
		/// unusable.
		/// </summary>
		internal static ushort[] firstCategory = new ushort[QueueHelper.SearchFile(97053)];
		/// <summary>
		/// Length key 97233, fill key 97237. The same plus-four pairing holds for each of the five
		/// ushort tables, so changing one key without its partner breaks the pairing.
		/// </summary>
		internal static ushort[] lastHandler = new ushort[QueueHelper.SearchFile(97233)];
		/// <summary>
		/// Length key 97751, fill key 97755; the last ushort table to be allocated and, in the
		/// constructor, the last one filled.
		/// </summary>
		internal static ushort[] previousLock = new ushort[QueueHelper.SearchFile(97751)];
		/// <summary>
		/// Length is SearchFile(98269). Every slot written in the constructor uses an index that
		/// SearchFile returns, so this length must exceed each of those 391 returned indices, or
		/// the assignment throws IndexOutOfRangeException. Any slot that no assignment reaches
		/// stays null. If two keys return the same index, the later line overwrites the earlier
		/// one, because the assignments run strictly top to bottom.
		/// </summary>
		internal static string[] uriSet = new string[QueueHelper.SearchFile(98269)];

		/// <summary>
		/// Runs once per application domain, after the field initializers above. If any call in it
		/// throws, the runtime wraps the exception in TypeInitializationException, and every later
		/// access to StoreSet in that domain rethrows it instead of retrying. If a helper called
		/// from here reads StoreSet on the same thread, it sees the arrays only partly filled,
		/// because initialization has not finished yet.
		/// </summary>
		static StoreSet()
		{
			// BuildFile gets the array reference, not the field itself, so it can write elements
			// in place but cannot make keywordsID point at a different array. The field keeps the
			// instance allocated above. Its key 96255 is four above the length key 96251.
			QueueHelper.BuildFile(keywordsID, 96255);
			// Fills windowAvailable in place with key 96719, that is 96715 plus four. Its order
			// relative to the other BuildFile calls matters only if BuildFile keeps state between
			// calls.
			QueueHelper.BuildFile(windowAvailable, 96719);
			// Fill key 97057 pairs with length key 97053 under the same plus-four rule.
			QueueHelper.BuildFile(firstCategory, 97057);
			// Fill key 97237 pairs with length key 97233.
			QueueHelper.BuildFile(lastHandler, 97237);
			// Fill key 97755 pairs with length key 97751. After this call all five ushort tables
			// are filled, and the string assignments below begin.
			QueueHelper.BuildFile(previousLock, 97755);
			// Starts 391 slot assignments. Their index keys run from 98273 to 99833 in steps of
			// four, the first being four above the length key 98269. Each slot gets whatever
			// ExtractControl returns for that line's own argument. No result is checked for null
			// or duplicates before it is stored.
			uriSet[QueueHelper.SearchFile(98273)] = LineManager.ExtractControl(351035);
			// Worked step: the index key 98277 is 98273 plus four. The argument 351050 is 15 above
			// the previous line's 351035, and the next line's 351061 is only 11 above this one.
			// Because the gaps vary, the arguments cannot be computed from the index keys, and
			// each pairing has to stay exactly as written.
			uriSet[QueueHelper.SearchFile(98277)] = LineManager.ExtractControl(351050);
			uriSet[QueueHelper.SearchFile(98281)] = LineManager.ExtractControl(351061);
			uriSet[QueueHelper.SearchFile(98285)] = LineManager.ExtractControl(351074);
			uriSet[QueueHelper.SearchFile(98289)] = LineManager.ExtractControl(351091);
			uriSet[QueueHelper.SearchFile(98293)] = LineManager.ExtractControl(351112);
			uriSet[QueueHelper.SearchFile(98297)] = LineManager.ExtractControl(351125);
			uriSet[QueueHelper.SearchFile(98301)] = LineManager.ExtractControl(351140);
			uriSet[QueueHelper.SearchFile(98305)] = LineManager.ExtractControl(351159);
			uriSet[QueueHelper.SearchFile(98309)] = LineManager.ExtractControl(351180);
			uriSet[QueueHelper.SearchFile(98313)] = LineManager.ExtractControl(351199);
			uriSet[QueueHelper.SearchFile(98317)] = LineManager.ExtractControl(351220);
			uriSet[QueueHelper.SearchFile(98321)] = LineManager.ExtractControl(351237);
			uriSet[QueueHelper.SearchFile(98325)] = LineManager.ExtractControl(351246);
			uriSet[QueueHelper.SearchFile(98329)] = LineManager.ExtractControl(351257);
			uriSet[QueueHelper.SearchFile(98333)] = LineManager.ExtractControl(351270);
			uriSet[QueueHelper.SearchFile(98337)] = LineManager.ExtractControl(351283);
			uriSet[QueueHelper.SearchFile(98341)] = LineManager.ExtractControl(351294);
			uriSet[QueueHelper.SearchFile(98345)] = LineManager.ExtractControl(351303);
			uriSet[QueueHelper.SearchFile(98349)] = LineManager.ExtractControl(351310);
			uriSet[QueueHelper.SearchFile(98353)] = LineManager.ExtractControl(351317);
			uriSet[QueueHelper.SearchFile(98357)] = LineManager.ExtractControl(351328);
			uriSet[QueueHelper.SearchFile(98361)] = LineManager.ExtractControl(351337);
			uriSet[QueueHelper.SearchFile(98365)] = LineManager.ExtractControl(351346);
			uriSet[QueueHelper.SearchFile(98369)] = LineManager.ExtractControl(351353);
			uriSet[QueueHelper.SearchFile(98373)] = LineManager.ExtractControl(351364);
			uriSet[QueueHelper.SearchFile(98377)] = LineManager.ExtractControl(351375);
			uriSet[QueueHelper.SearchFile(98381)] = LineManager.ExtractControl(351384);
			uriSet[QueueHelper.SearchFile(98385)] = LineManager.ExtractControl(351395);
			uriSet[QueueHelper.SearchFile(98389)] = LineManager.ExtractControl(351414);
			uriSet[QueueHelper.SearchFile(98393)] = LineManager.ExtractControl(351423);
			uriSet[QueueHelper.SearchFile(98397)] = LineManager.ExtractControl(351434);
			uriSet[QueueHelper.SearchFile(98401)] = LineManager.ExtractControl(351449);
			uriSet[QueueHelper.SearchFile(98405)] = LineManager.ExtractControl(351466);
			// The argument 1308 falls far below the surrounding run of values near 351466, and
			// 13899 on the next line does too. The run resumes at 351471 two lines later. The
			// index keys keep their plus-four step throughout, so deleting or reordering a line
			// here pairs later index keys with the wrong arguments.
			uriSet[QueueHelper.SearchFile(98409)] = LineManager.ExtractControl(1308);
			uriSet[QueueHelper.SearchFile(98413)] = LineManager.ExtractControl(13899);
			// From here the large arguments mostly grow by three per line: 351471, 351474 and
			// 351477. Lower values are mixed in, such as 345133 on a later line.
			uriSet[QueueHelper.SearchFile(98417)] = LineManager.ExtractControl(351471);
			uriSet[QueueHelper.SearchFile(98421)] = LineManager.ExtractControl(351474);
			uriSet[QueueHelper.SearchFile(98425)] = LineManager.ExtractControl(351477);
			// The argument 345133 is below both 351477 just before it and 351480 just after it,
			// which confirms the arguments are not sorted. Any tool that regenerates this list by
			// sorting would change which value lands in which slot.
			uriSet[QueueHelper.SearchFile(98429)] = LineManager.ExtractControl(345133);
			uriSet[QueueHelper.SearchFile(98433)] = LineManager.ExtractControl(351480);
			uriSet[QueueHelper.SearchFile(98437)] = LineManager.ExtractControl(26663);
			// A regular stretch: the arguments rise by exactly three per line, from 351483 here to
			// 351516 eleven lines later. The only interruptions are out-of-run values on other
			// lines, such as 15977 and 1311.
			uriSet[QueueHelper.SearchFile(98441)] = LineManager.ExtractControl(351483);
			uriSet[QueueHelper.SearchFile(98445)] = LineManager.ExtractControl(351486);
			uriSet[QueueHelper.SearchFile(98449)] = LineManager.ExtractControl(351489);
			uriSet[QueueHelper.SearchFile(98453)] = LineManager.ExtractControl(351492);
			uriSet[QueueHelper.SearchFile(98457)] = LineManager.ExtractControl(351495);
			uriSet[QueueHelper.SearchFile(98461)] = LineManager.ExtractControl(351498);
			uriSet[QueueHelper.SearchFile(98465)] = LineManager.ExtractControl(351501);
			uriSet[QueueHelper.SearchFile(98469)] = LineManager.ExtractControl(351504);
			uriSet[QueueHelper.SearchFile(98473)] = LineManager.ExtractControl(351507);
			uriSet[QueueHelper.SearchFile(98477)] = LineManager.ExtractControl(351510);
			uriSet[QueueHelper.SearchFile(98481)] = LineManager.ExtractControl(351513);
			uriSet[QueueHelper.SearchFile(98485)] = LineManager.ExtractControl(351516);
			uriSet[QueueHelper.SearchFile(98489)] = LineManager.ExtractControl(15977);
			uriSet[QueueHelper.SearchFile(98493)] = LineManager.ExtractControl(351519);
			uriSet[QueueHelper.SearchFile(98497)] = LineManager.ExtractControl(351522);
			uriSet[QueueHelper.SearchFile(98501)] = LineManager.ExtractControl(1311);
			uriSet[QueueHelper.SearchFile(98505)] = LineManager.ExtractControl(351525);
			// The argument 340585 is another out-of-run value. The three-per-line run continues on
			// the next line at 351528, three above 351525 two lines earlier.
			uriSet[QueueHelper.SearchFile(98509)] = LineManager.ExtractControl(340585);
			uriSet[QueueHelper.SearchFile(98513)] = LineManager.ExtractControl(351528);
			// The step widens here: 351528 to 351551 is 23. The next lines climb by 19, 25, 23, 21
			// and 19 before the three-per-line pattern returns at 351661.
			uriSet[QueueHelper.SearchFile(98517)] = LineManager.ExtractControl(351551);
			uriSet[QueueHelper.SearchFile(98521)] = LineManager.ExtractControl(351570);
			uriSet[QueueHelper.SearchFile(98525)] = LineManager.ExtractControl(351595);
			uriSet[QueueHelper.SearchFile(98529)] = LineManager.ExtractControl(351618);
			uriSet[QueueHelper.SearchFile(98533)] = LineManager.ExtractControl(351639);
			uriSet[QueueHelper.SearchFile(98537)] = LineManager.ExtractControl(351658);
			uriSet[QueueHelper.SearchFile(98541)] = LineManager.ExtractControl(351661);
			uriSet[QueueHelper.SearchFile(98545)] = LineManager.ExtractControl(351664);
			uriSet[QueueHelper.SearchFile(98549)] = LineManager.ExtractControl(349728);
			uriSet[QueueHelper.SearchFile(98553)] = LineManager.ExtractControl(351667);
			// The arguments 31272 here and 29457 on the next line are both low values between
			// 351667 and 351670. A later stretch mixes in 29465, 26645, 26660 and 26657 the same
			// way.
			uriSet[QueueHelper.SearchFile(98557)] = LineManager.ExtractControl(31272);
			uriSet[QueueHelper.SearchFile(98561)] = LineManager.ExtractControl(29457);
			uriSet[QueueHelper.SearchFile(98565)] = LineManager.ExtractControl(351670);
			uriSet[QueueHelper.SearchFile(98569)] = LineManager.ExtractControl(351673);
			uriSet[QueueHelper.SearchFile(98573)] = LineManager.ExtractControl(351676);
			uriSet[QueueHelper.SearchFile(98577)] = LineManager.ExtractControl(29465);
			uriSet[QueueHelper.SearchFile(98581)] = LineManager.ExtractControl(26645);
			uriSet[QueueHelper.SearchFile(98585)] = LineManager.ExtractControl(351679);
			uriSet[QueueHelper.SearchFile(98589)] = LineManager.ExtractControl(26660);
			uriSet[QueueHelper.SearchFile(98593)] = LineManager.ExtractControl(351682);
			uriSet[QueueHelper.SearchFile(98597)] = LineManager.ExtractControl(351685);
			uriSet[QueueHelper.SearchFile(98601)] = LineManager.ExtractControl(351688);
			uriSet[QueueHelper.SearchFile(98605)] = LineManager.ExtractControl(351691);
			uriSet[QueueHelper.SearchFile(98609)] = LineManager.ExtractControl(351694);
			uriSet[QueueHelper.SearchFile(98613)] = LineManager.ExtractControl(351697);
			uriSet[QueueHelper.SearchFile(98617)] = LineManager.ExtractControl(26657);
			uriSet[QueueHelper.SearchFile(98621)] = LineManager.ExtractControl(351700);
			uriSet[QueueHelper.SearchFile(98625)] = LineManager.ExtractControl(351703);
			// The argument 1314 is three above the 1311 used earlier and six above the 1308 used
			// further up. The larger run continues on the next line at 351706.
			uriSet[QueueHelper.SearchFile(98629)] = LineManager.ExtractControl(1314);
			uriSet[QueueHelper.SearchFile(98633)] = LineManager.ExtractControl(351706);
			uriSet[QueueHelper.SearchFile(98637)] = LineManager.ExtractControl(351709);
			uriSet[QueueHelper.SearchFile(98641)] = LineManager.ExtractControl(351712);
			// The three-per-line run ends: 351712 to 351731 is 19. From here to the end, most
			// neighbouring arguments differ by larger, uneven amounts.
			uriSet[QueueHelper.SearchFile(98645)] = LineManager.ExtractControl(351731);
			uriSet[QueueHelper.SearchFile(98649)] = LineManager.ExtractControl(351738);
			uriSet[QueueHelper.SearchFile(98653)] = LineManager.ExtractControl(351759);
			uriSet[QueueHelper.SearchFile(98657)] = LineManager.ExtractControl(351780);
			uriSet[QueueHelper.SearchFile(98661)] = LineManager.ExtractControl(351801);
			uriSet[QueueHelper.SearchFile(98665)] = LineManager.ExtractControl(351810);
			uriSet[QueueHelper.SearchFile(98669)] = LineManager.ExtractControl(351827);
			uriSet[QueueHelper.SearchFile(98673)] = LineManager.ExtractControl(351844);
			uriSet[QueueHelper.SearchFile(98677)] = LineManager.ExtractControl(351851);
			uriSet[QueueHelper.SearchFile(98681)] = LineManager.ExtractControl(351864);
			uriSet[QueueHelper.SearchFile(98685)] = LineManager.ExtractControl(351879);
			uriSet[QueueHelper.SearchFile(98689)] = LineManager.ExtractControl(351896);
			uriSet[QueueHelper.SearchFile(98693)] = LineManager.ExtractControl(351919);
			uriSet[QueueHelper.SearchFile(98697)] = LineManager.ExtractControl(351944);
			uriSet[QueueHelper.SearchFile(98701)] = LineManager.ExtractControl(351971);
			uriSet[QueueHelper.SearchFile(98705)] = LineManager.ExtractControl(351998);
			uriSet[QueueHelper.SearchFile(98709)] = LineManager.ExtractControl(352027);
			// Small steps of five appear here: 352027, 352032 and 352037. The gap then jumps to 13
			// on the next line, so no single stride describes this region.
			uriSet[QueueHelper.SearchFile(98713)] = LineManager.ExtractControl(352032);
			uriSet[QueueHelper.SearchFile(98717)] = LineManager.ExtractControl(352037);
			uriSet[QueueHelper.SearchFile(98721)] = LineManager.ExtractControl(352050);
			uriSet[QueueHelper.SearchFile(98725)] = LineManager.ExtractControl(352063);
			uriSet[QueueHelper.SearchFile(98729)] = LineManager.ExtractControl(352082);
			uriSet[QueueHelper.SearchFile(98733)] = LineManager.ExtractControl(352111);
			uriSet[QueueHelper.SearchFile(98737)] = LineManager.ExtractControl(352130);
			uriSet[QueueHelper.SearchFile(98741)] = LineManager.ExtractControl(352143);
			uriSet[QueueHelper.SearchFile(98745)] = LineManager.ExtractControl(352172);
			uriSet[QueueHelper.SearchFile(98749)] = LineManager.ExtractControl(352197);
			uriSet[QueueHelper.SearchFile(98753)] = LineManager.ExtractControl(352224);
			uriSet[QueueHelper.SearchFile(98757)] = LineManager.ExtractControl(352253);
			uriSet[QueueHelper.SearchFile(98761)] = LineManager.ExtractControl(352270);
			uriSet[QueueHelper.SearchFile(98765)] = LineManager.ExtractControl(352293);
			uriSet[QueueHelper.SearchFile(98769)] = LineManager.ExtractControl(352318);
			uriSet[QueueHelper.SearchFile(98773)] = LineManager.ExtractControl(352329);
			uriSet[QueueHelper.SearchFile(98777)] = LineManager.ExtractControl(352340);
			uriSet[QueueHelper.SearchFile(98781)] = LineManager.ExtractControl(352361);
			uriSet[QueueHelper.SearchFile(98785)] = LineManager.ExtractControl(352372);
			uriSet[QueueHelper.SearchFile(98789)] = LineManager.ExtractControl(352385);
			uriSet[QueueHelper.SearchFile(98793)] = LineManager.ExtractControl(352396);
			uriSet[QueueHelper.SearchFile(98797)] = LineManager.ExtractControl(352415);
			uriSet[QueueHelper.SearchFile(98801)] = LineManager.ExtractControl(352432);
			uriSet[QueueHelper.SearchFile(98805)] = LineManager.ExtractControl(352441);
			uriSet[QueueHelper.SearchFile(98809)] = LineManager.ExtractControl(352456);
			uriSet[QueueHelper.SearchFile(98813)] = LineManager.ExtractControl(352481);
			uriSet[QueueHelper.SearchFile(98817)] = LineManager.ExtractControl(352494);
			uriSet[QueueHelper.SearchFile(98821)] = LineManager.ExtractControl(352505);
			uriSet[QueueHelper.SearchFile(98825)] = LineManager.ExtractControl(352518);
			uriSet[QueueHelper.SearchFile(98829)] = LineManager.ExtractControl(352523);
			uriSet[QueueHelper.SearchFile(98833)] = LineManager.ExtractControl(352546);
			uriSet[QueueHelper.SearchFile(98837)] = LineManager.ExtractControl(352559);
			uriSet[QueueHelper.SearchFile(98841)] = LineManager.ExtractControl(352572);
			uriSet[QueueHelper.SearchFile(98845)] = LineManager.ExtractControl(352577);
			uriSet[QueueHelper.SearchFile(98849)] = LineManager.ExtractControl(352602);
			uriSet[QueueHelper.SearchFile(98853)] = LineManager.ExtractControl(352607);
			uriSet[QueueHelper.SearchFile(98857)] = LineManager.ExtractControl(352624);
			uriSet[QueueHelper.SearchFile(98861)] = LineManager.ExtractControl(352637);
			uriSet[QueueHelper.SearchFile(98865)] = LineManager.ExtractControl(352650);
			uriSet[QueueHelper.SearchFile(98869)] = LineManager.ExtractControl(352655);
			uriSet[QueueHelper.SearchFile(98873)] = LineManager.ExtractControl(352676);
			uriSet[QueueHelper.SearchFile(98877)] = LineManager.ExtractControl(352699);
			uriSet[QueueHelper.SearchFile(98881)] = LineManager.ExtractControl(352720);
			uriSet[QueueHelper.SearchFile(98885)] = LineManager.ExtractControl(352725);
			uriSet[QueueHelper.SearchFile(98889)] = LineManager.ExtractControl(352744);
			uriSet[QueueHelper.SearchFile(98893)] = LineManager.ExtractControl(352751);
			uriSet[QueueHelper.SearchFile(98897)] = LineManager.ExtractControl(352766);
			uriSet[QueueHelper.SearchFile(98901)] = LineManager.ExtractControl(352785);
			uriSet[QueueHelper.SearchFile(98905)] = LineManager.ExtractControl(352796);
			uriSet[QueueHelper.SearchFile(98909)] = LineManager.ExtractControl(352817);
			uriSet[QueueHelper.SearchFile(98913)] = LineManager.ExtractControl(352830);
			uriSet[QueueHelper.SearchFile(98917)] = LineManager.ExtractControl(352849);
			uriSet[QueueHelper.SearchFile(98921)] = LineManager.ExtractControl(352862);
			uriSet[QueueHelper.SearchFile(98925)] = LineManager.ExtractControl(352873);
			uriSet[QueueHelper.SearchFile(98929)] = LineManager.ExtractControl(352900);
			uriSet[QueueHelper.SearchFile(98933)] = LineManager.ExtractControl(352923);
			uriSet[QueueHelper.SearchFile(98937)] = LineManager.ExtractControl(352944);
			uriSet[QueueHelper.SearchFile(98941)] = LineManager.ExtractControl(352955);
			uriSet[QueueHelper.SearchFile(98945)] = LineManager.ExtractControl(352962);
			uriSet[QueueHelper.SearchFile(98949)] = LineManager.ExtractControl(352979);
			uriSet[QueueHelper.SearchFile(98953)] = LineManager.ExtractControl(353006);
			uriSet[QueueHelper.SearchFile(98957)] = LineManager.ExtractControl(353025);
			uriSet[QueueHelper.SearchFile(98961)] = LineManager.ExtractControl(353038);
			uriSet[QueueHelper.SearchFile(98965)] = LineManager.ExtractControl(353061);
			uriSet[QueueHelper.SearchFile(98969)] = LineManager.ExtractControl(353080);
			uriSet[QueueHelper.SearchFile(98973)] = LineManager.ExtractControl(353093);
			uriSet[QueueHelper.SearchFile(98977)] = LineManager.ExtractControl(353104);
			uriSet[QueueHelper.SearchFile(98981)] = LineManager.ExtractControl(353117);
			uriSet[QueueHelper.SearchFile(98985)] = LineManager.ExtractControl(353134);
			uriSet[QueueHelper.SearchFile(98989)] = LineManager.ExtractControl(353147);
			uriSet[QueueHelper.SearchFile(98993)] = LineManager.ExtractControl(353170);
			uriSet[QueueHelper.SearchFile(98997)] = LineManager.ExtractControl(353189);
			uriSet[QueueHelper.SearchFile(99001)] = LineManager.ExtractControl(353202);
			uriSet[QueueHelper.SearchFile(99005)] = LineManager.ExtractControl(353215);
			uriSet[QueueHelper.SearchFile(99009)] = LineManager.ExtractControl(353238);
			uriSet[QueueHelper.SearchFile(99013)] = LineManager.ExtractControl(353257);
			uriSet[QueueHelper.SearchFile(99017)] = LineManager.ExtractControl(353270);
			uriSet[QueueHelper.SearchFile(99021)] = LineManager.ExtractControl(353283);
			uriSet[QueueHelper.SearchFile(99025)] = LineManager.ExtractControl(353296);
			uriSet[QueueHelper.SearchFile(99029)] = LineManager.ExtractControl(353319);
			uriSet[QueueHelper.SearchFile(99033)] = LineManager.ExtractControl(353338);
			uriSet[QueueHelper.SearchFile(99037)] = LineManager.ExtractControl(353351);
			uriSet[QueueHelper.SearchFile(99041)] = LineManager.ExtractControl(353364);
			uriSet[QueueHelper.SearchFile(99045)] = LineManager.ExtractControl(353377);
			uriSet[QueueHelper.SearchFile(99049)] = LineManager.ExtractControl(353390);
			uriSet[QueueHelper.SearchFile(99053)] = LineManager.ExtractControl(353413);
			uriSet[QueueHelper.SearchFile(99057)] = LineManager.ExtractControl(353432);
			uriSet[QueueHelper.SearchFile(99061)] = LineManager.ExtractControl(353445);
			uriSet[QueueHelper.SearchFile(99065)] = LineManager.ExtractControl(353458);
			uriSet[QueueHelper.SearchFile(99069)] = LineManager.ExtractControl(353477);
			uriSet[QueueHelper.SearchFile(99073)] = LineManager.ExtractControl(353490);
			uriSet[QueueHelper.SearchFile(99077)] = LineManager.ExtractControl(353503);
			uriSet[QueueHelper.SearchFile(99081)] = LineManager.ExtractControl(353526);
			uriSet[QueueHelper.SearchFile(99085)] = LineManager.ExtractControl(353545);
			uriSet[QueueHelper.SearchFile(99089)] = LineManager.ExtractControl(353558);
			uriSet[QueueHelper.SearchFile(99093)] = LineManager.ExtractControl(353569);
			uriSet[QueueHelper.SearchFile(99097)] = LineManager.ExtractControl(353582);
			uriSet[QueueHelper.SearchFile(99101)] = LineManager.ExtractControl(353599);
			uriSet[QueueHelper.SearchFile(99105)] = LineManager.ExtractControl(353612);
			uriSet[QueueHelper.SearchFile(99109)] = LineManager.ExtractControl(353635);
			uriSet[QueueHelper.SearchFile(99113)] = LineManager.ExtractControl(353654);
			uriSet[QueueHelper.SearchFile(99117)] = LineManager.ExtractControl(353667);
			uriSet[QueueHelper.SearchFile(99121)] = LineManager.ExtractControl(353680);
			uriSet[QueueHelper.SearchFile(99125)] = LineManager.ExtractControl(353703);
			uriSet[QueueHelper.SearchFile(99129)] = LineManager.ExtractControl(353722);
			uriSet[QueueHelper.SearchFile(99133)] = LineManager.ExtractControl(353735);
			uriSet[QueueHelper.SearchFile(99137)] = LineManager.ExtractControl(353748);
			uriSet[QueueHelper.SearchFile(99141)] = LineManager.ExtractControl(353761);
			uriSet[QueueHelper.SearchFile(99145)] = LineManager.ExtractControl(353784);
			uriSet[QueueHelper.SearchFile(99149)] = LineManager.ExtractControl(353803);
			uriSet[QueueHelper.SearchFile(99153)] = LineManager.ExtractControl(353816);
			uriSet[QueueHelper.SearchFile(99157)] = LineManager.ExtractControl(353829);
			uriSet[QueueHelper.SearchFile(99161)] = LineManager.ExtractControl(353842);
			uriSet[QueueHelper.SearchFile(99165)] = LineManager.ExtractControl(353855);
			uriSet[QueueHelper.SearchFile(99169)] = LineManager.ExtractControl(353878);
			uriSet[QueueHelper.SearchFile(99173)] = LineManager.ExtractControl(353897);
			uriSet[QueueHelper.SearchFile(99177)] = LineManager.ExtractControl(353910);
			uriSet[QueueHelper.SearchFile(99181)] = LineManager.ExtractControl(353923);
			uriSet[QueueHelper.SearchFile(99185)] = LineManager.ExtractControl(353942);
			uriSet[QueueHelper.SearchFile(99189)] = LineManager.ExtractControl(353955);
			uriSet[QueueHelper.SearchFile(99193)] = LineManager.ExtractControl(353978);
			uriSet[QueueHelper.SearchFile(99197)] = LineManager.ExtractControl(354013);
			uriSet[QueueHelper.SearchFile(99201)] = LineManager.ExtractControl(354042);
			uriSet[QueueHelper.SearchFile(99205)] = LineManager.ExtractControl(354071);
			uriSet[QueueHelper.SearchFile(99209)] = LineManager.ExtractControl(354100);
			uriSet[QueueHelper.SearchFile(99213)] = LineManager.ExtractControl(354121);
			uriSet[QueueHelper.SearchFile(99217)] = LineManager.ExtractControl(354156);
			uriSet[QueueHelper.SearchFile(99221)] = LineManager.ExtractControl(354193);
			uriSet[QueueHelper.SearchFile(99225)] = LineManager.ExtractControl(354222);
			uriSet[QueueHelper.SearchFile(99229)] = LineManager.ExtractControl(354251);
			uriSet[QueueHelper.SearchFile(99233)] = LineManager.ExtractControl(354276);
			uriSet[QueueHelper.SearchFile(99237)] = LineManager.ExtractControl(354299);
			uriSet[QueueHelper.SearchFile(99241)] = LineManager.ExtractControl(354322);
			uriSet[QueueHelper.SearchFile(99245)] = LineManager.ExtractControl(354349);
			uriSet[QueueHelper.SearchFile(99249)] = LineManager.ExtractControl(354374);
			uriSet[QueueHelper.SearchFile(99253)] = LineManager.ExtractControl(354399);
			uriSet[QueueHelper.SearchFile(99257)] = LineManager.ExtractControl(354422);
			uriSet[QueueHelper.SearchFile(99261)] = LineManager.ExtractControl(354449);
			uriSet[QueueHelper.SearchFile(99265)] = LineManager.ExtractControl(354476);
			uriSet[QueueHelper.SearchFile(99269)] = LineManager.ExtractControl(354501);
			uriSet[QueueHelper.SearchFile(99273)] = LineManager.ExtractControl(354528);
			uriSet[QueueHelper.SearchFile(99277)] = LineManager.ExtractControl(354567);
			uriSet[QueueHelper.SearchFile(99281)] = LineManager.ExtractControl(354596);
			uriSet[QueueHelper.SearchFile(99285)] = LineManager.ExtractControl(354623);
			uriSet[QueueHelper.SearchFile(99289)] = LineManager.ExtractControl(354642);
			uriSet[QueueHelper.SearchFile(99293)] = LineManager.ExtractControl(354661);
			uriSet[QueueHelper.SearchFile(99297)] = LineManager.ExtractControl(354686);
			uriSet[QueueHelper.SearchFile(99301)] = LineManager.ExtractControl(354705);
			uriSet[QueueHelper.SearchFile(99305)] = LineManager.ExtractControl(354724);
			uriSet[QueueHelper.SearchFile(99309)] = LineManager.ExtractControl(354743);
			uriSet[QueueHelper.SearchFile(99313)] = LineManager.ExtractControl(354762);
			uriSet[QueueHelper.SearchFile(99317)] = LineManager.ExtractControl(354781);
			uriSet[QueueHelper.SearchFile(99321)] = LineManager.ExtractControl(354800);
			uriSet[QueueHelper.SearchFile(99325)] = LineManager.ExtractControl(354819);
			uriSet[QueueHelper.SearchFile(99329)] = LineManager.ExtractControl(354838);
			uriSet[QueueHelper.SearchFile(99333)] = LineManager.ExtractControl(354857);
			uriSet[QueueHelper.SearchFile(99337)] = LineManager.ExtractControl(354876);
			// After 354876 the arguments step by 5, then by 7 twice (354881, 354888, 354895),
			// before jumping by 35 to 354930.
			uriSet[QueueHelper.SearchFile(99341)] = LineManager.ExtractControl(354881);
			uriSet[QueueHelper.SearchFile(99345)] = LineManager.ExtractControl(354888);
			uriSet[QueueHelper.SearchFile(99349)] = LineManager.ExtractControl(354895);
			uriSet[QueueHelper.SearchFile(99353)] = LineManager.ExtractControl(354930);
			uriSet[QueueHelper.SearchFile(99357)] = LineManager.ExtractControl(354967);
			uriSet[QueueHelper.SearchFile(99361)] = LineManager.ExtractControl(354998);
			uriSet[QueueHelper.SearchFile(99365)] = LineManager.ExtractControl(355027);
			uriSet[QueueHelper.SearchFile(99369)] = LineManager.ExtractControl(355048);
			// The longest even stretch: from 355048 on the line above, each argument is 13 higher
			// than the last, for 26 lines up to 355386. 355061 plus 13 times 25 gives 355386. The
			// gap then becomes 27 at 355413.
			uriSet[QueueHelper.SearchFile(99373)] = LineManager.ExtractControl(355061);
			uriSet[QueueHelper.SearchFile(99377)] = LineManager.ExtractControl(355074);
			uriSet[QueueHelper.SearchFile(99381)] = LineManager.ExtractControl(355087);
			uriSet[QueueHelper.SearchFile(99385)] = LineManager.ExtractControl(355100);
			uriSet[QueueHelper.SearchFile(99389)] = LineManager.ExtractControl(355113);
			uriSet[QueueHelper.SearchFile(99393)] = LineManager.ExtractControl(355126);
			uriSet[QueueHelper.SearchFile(99397)] = LineManager.ExtractControl(355139);
			uriSet[QueueHelper.SearchFile(99401)] = LineManager.ExtractControl(355152);
			uriSet[QueueHelper.SearchFile(99405)] = LineManager.ExtractControl(355165);
			uriSet[QueueHelper.SearchFile(99409)] = LineManager.ExtractControl(355178);
			uriSet[QueueHelper.SearchFile(99413)] = LineManager.ExtractControl(355191);
			uriSet[QueueHelper.SearchFile(99417)] = LineManager.ExtractControl(355204);
			uriSet[QueueHelper.SearchFile(99421)] = LineManager.ExtractControl(355217);
			uriSet[QueueHelper.SearchFile(99425)] = LineManager.ExtractControl(355230);
			uriSet[QueueHelper.SearchFile(99429)] = LineManager.ExtractControl(355243);
			uriSet[QueueHelper.SearchFile(99433)] = LineManager.ExtractControl(355256);
			uriSet[QueueHelper.SearchFile(99437)] = LineManager.ExtractControl(355269);
			uriSet[QueueHelper.SearchFile(99441)] = LineManager.ExtractControl(355282);
			uriSet[QueueHelper.SearchFile(99445)] = LineManager.ExtractControl(355295);
			uriSet[QueueHelper.SearchFile(99449)] = LineManager.ExtractControl(355308);
			uriSet[QueueHelper.SearchFile(99453)] = LineManager.ExtractControl(355321);
			uriSet[QueueHelper.SearchFile(99457)] = LineManager.ExtractControl(355334);
			uriSet[QueueHelper.SearchFile(99461)] = LineManager.ExtractControl(355347);
			uriSet[QueueHelper.SearchFile(99465)] = LineManager.ExtractControl(355360);
			uriSet[QueueHelper.SearchFile(99469)] = LineManager.ExtractControl(355373);
			uriSet[QueueHelper.SearchFile(99473)] = LineManager.ExtractControl(355386);
			// The regular 13-step run ends here with a gap of 27. The following arguments again
			// differ by uneven amounts, mostly between about 13 and 35.
			uriSet[QueueHelper.SearchFile(99477)] = LineManager.ExtractControl(355413);
			uriSet[QueueHelper.SearchFile(99481)] = LineManager.ExtractControl(355432);
			uriSet[QueueHelper.SearchFile(99485)] = LineManager.ExtractControl(355445);
			uriSet[QueueHelper.SearchFile(99489)] = LineManager.ExtractControl(355466);
			uriSet[QueueHelper.SearchFile(99493)] = LineManager.ExtractControl(355497);
			uriSet[QueueHelper.SearchFile(99497)] = LineManager.ExtractControl(355522);
			uriSet[QueueHelper.SearchFile(99501)] = LineManager.ExtractControl(355545);
			uriSet[QueueHelper.SearchFile(99505)] = LineManager.ExtractControl(355568);
			uriSet[QueueHelper.SearchFile(99509)] = LineManager.ExtractControl(355591);
			uriSet[QueueHelper.SearchFile(99513)] = LineManager.ExtractControl(355618);
			uriSet[QueueHelper.SearchFile(99517)] = LineManager.ExtractControl(355639);
			uriSet[QueueHelper.SearchFile(99521)] = LineManager.ExtractControl(355660);
			uriSet[QueueHelper.SearchFile(99525)] = LineManager.ExtractControl(355689);
			uriSet[QueueHelper.SearchFile(99529)] = LineManager.ExtractControl(355712);
			uriSet[QueueHelper.SearchFile(99533)] = LineManager.ExtractControl(355733);
			uriSet[QueueHelper.SearchFile(99537)] = LineManager.ExtractControl(355762);
			uriSet[QueueHelper.SearchFile(99541)] = LineManager.ExtractControl(355785);
			uriSet[QueueHelper.SearchFile(99545)] = LineManager.ExtractControl(355804);
			uriSet[QueueHelper.SearchFile(99549)] = LineManager.ExtractControl(355829);
			uriSet[QueueHelper.SearchFile(99553)] = LineManager.ExtractControl(355864);
			uriSet[QueueHelper.SearchFile(99557)] = LineManager.ExtractControl(355883);
			uriSet[QueueHelper.SearchFile(99561)] = LineManager.ExtractControl(355908);
			uriSet[QueueHelper.SearchFile(99565)] = LineManager.ExtractControl(355931);
			uriSet[QueueHelper.SearchFile(99569)] = LineManager.ExtractControl(355956);
			uriSet[QueueHelper.SearchFile(99573)] = LineManager.ExtractControl(355973);
			uriSet[QueueHelper.SearchFile(99577)] = LineManager.ExtractControl(355992);
			uriSet[QueueHelper.SearchFile(99581)] = LineManager.ExtractControl(356017);
			uriSet[QueueHelper.SearchFile(99585)] = LineManager.ExtractControl(356042);
			uriSet[QueueHelper.SearchFile(99589)] = LineManager.ExtractControl(356067);
			uriSet[QueueHelper.SearchFile(99593)] = LineManager.ExtractControl(356090);
			uriSet[QueueHelper.SearchFile(99597)] = LineManager.ExtractControl(356117);
			uriSet[QueueHelper.SearchFile(99601)] = LineManager.ExtractControl(356144);
			uriSet[QueueHelper.SearchFile(99605)] = LineManager.ExtractControl(356169);
			uriSet[QueueHelper.SearchFile(99609)] = LineManager.ExtractControl(356194);
			uriSet[QueueHelper.SearchFile(99613)] = LineManager.ExtractControl(356217);
			uriSet[QueueHelper.SearchFile(99617)] = LineManager.ExtractControl(356240);
			uriSet[QueueHelper.SearchFile(99621)] = LineManager.ExtractControl(356267);
			uriSet[QueueHelper.SearchFile(99625)] = LineManager.ExtractControl(356292);
			uriSet[QueueHelper.SearchFile(99629)] = LineManager.ExtractControl(356317);
			uriSet[QueueHelper.SearchFile(99633)] = LineManager.ExtractControl(356340);
			uriSet[QueueHelper.SearchFile(99637)] = LineManager.ExtractControl(356367);
			uriSet[QueueHelper.SearchFile(99641)] = LineManager.ExtractControl(356394);
			uriSet[QueueHelper.SearchFile(99645)] = LineManager.ExtractControl(356419);
			uriSet[QueueHelper.SearchFile(99649)] = LineManager.ExtractControl(356444);
			uriSet[QueueHelper.SearchFile(99653)] = LineManager.ExtractControl(356473);
			uriSet[QueueHelper.SearchFile(99657)] = LineManager.ExtractControl(356502);
			uriSet[QueueHelper.SearchFile(99661)] = LineManager.ExtractControl(356529);
			uriSet[QueueHelper.SearchFile(99665)] = LineManager.ExtractControl(356552);
			uriSet[QueueHelper.SearchFile(99669)] = LineManager.ExtractControl(356575);
			uriSet[QueueHelper.SearchFile(99673)] = LineManager.ExtractControl(356608);
			uriSet[QueueHelper.SearchFile(99677)] = LineManager.ExtractControl(356631);
			uriSet[QueueHelper.SearchFile(99681)] = LineManager.ExtractControl(356660);
			uriSet[QueueHelper.SearchFile(99685)] = LineManager.ExtractControl(356681);
			uriSet[QueueHelper.SearchFile(99689)] = LineManager.ExtractControl(356696);
			uriSet[QueueHelper.SearchFile(99693)] = LineManager.ExtractControl(356723);
			uriSet[QueueHelper.SearchFile(99697)] = LineManager.ExtractControl(356746);
			uriSet[QueueHelper.SearchFile(99701)] = LineManager.ExtractControl(356769);
			uriSet[QueueHelper.SearchFile(99705)] = LineManager.ExtractControl(356802);
			uriSet[QueueHelper.SearchFile(99709)] = LineManager.ExtractControl(356831);
			uriSet[QueueHelper.SearchFile(99713)] = LineManager.ExtractControl(356854);
			uriSet[QueueHelper.SearchFile(99717)] = LineManager.ExtractControl(356877);
			uriSet[QueueHelper.SearchFile(99721)] = LineManager.ExtractControl(356910);
			uriSet[QueueHelper.SearchFile(99725)] = LineManager.ExtractControl(356939);
			uriSet[QueueHelper.SearchFile(99729)] = LineManager.ExtractControl(356956);
			uriSet[QueueHelper.SearchFile(99733)] = LineManager.ExtractControl(356979);
			uriSet[QueueHelper.SearchFile(99737)] = LineManager.ExtractControl(357002);
			uriSet[QueueHelper.SearchFile(99741)] = LineManager.ExtractControl(357025);
			uriSet[QueueHelper.SearchFile(99745)] = LineManager.ExtractControl(357058);
			uriSet[QueueHelper.SearchFile(99749)] = LineManager.ExtractControl(357081);
			uriSet[QueueHelper.SearchFile(99753)] = LineManager.ExtractControl(357110);
			uriSet[QueueHelper.SearchFile(99757)] = LineManager.ExtractControl(357125);
			uriSet[QueueHelper.SearchFile(99761)] = LineManager.ExtractControl(357148);
			uriSet[QueueHelper.SearchFile(99765)] = LineManager.ExtractControl(357171);
			uriSet[QueueHelper.SearchFile(99769)] = LineManager.ExtractControl(357194);
			uriSet[QueueHelper.SearchFile(99773)] = LineManager.ExtractControl(357227);
			uriSet[QueueHelper.SearchFile(99777)] = LineManager.ExtractControl(357256);
			uriSet[QueueHelper.SearchFile(99781)] = LineManager.ExtractControl(357279);
			uriSet[QueueHelper.SearchFile(99785)] = LineManager.ExtractControl(357300);
			uriSet[QueueHelper.SearchFile(99789)] = LineManager.ExtractControl(357329);
			uriSet[QueueHelper.SearchFile(99793)] = LineManager.ExtractControl(357336);
			uriSet[QueueHelper.SearchFile(99797)] = LineManager.ExtractControl(357351);
			uriSet[QueueHelper.SearchFile(99801)] = LineManager.ExtractControl(357366);
			// The argument 345206 is an out-of-run value between 357366 and 357381. The index key
			// 99805 still follows the plus-four sequence, so only the argument breaks the pattern.
			uriSet[QueueHelper.SearchFile(99805)] = LineManager.ExtractControl(345206);
			uriSet[QueueHelper.SearchFile(99809)] = LineManager.ExtractControl(357381);
			uriSet[QueueHelper.SearchFile(99813)] = LineManager.ExtractControl(357390);
			uriSet[QueueHelper.SearchFile(99817)] = LineManager.ExtractControl(357399);
			uriSet[QueueHelper.SearchFile(99821)] = LineManager.ExtractControl(357410);
			uriSet[QueueHelper.SearchFile(99825)] = LineManager.ExtractControl(357423);
			uriSet[QueueHelper.SearchFile(99829)] = LineManager.ExtractControl(357438);
			// Last assignment: the index key 99833 equals 98273 plus 4 times 390, giving 391
			// assignments in all. When this line completes, the static constructor returns, and
			// other threads waiting on StoreSet can read all six fields fully populated.
			uriSet[QueueHelper.SearchFile(99833)] = LineManager.ExtractControl(357449);
		}
	}
}
