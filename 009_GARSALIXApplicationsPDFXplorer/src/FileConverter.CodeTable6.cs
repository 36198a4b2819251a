using System.Collections.Generic;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	partial class FileConverter
	{

		/// <summary>
		/// Rebuilds the table from scratch on every call. The field gets a new dictionary rather
		/// than being cleared, so nothing from an earlier call survives. The table holds at most
		/// 315 entries, one per assignment below, and fewer when two keys come out equal.
		/// </summary>
		private static void UncheckTextFile()
		{
// The field is replaced before any entry is added. If a later read throws partway, the field keeps
// a table with only the entries added before the failure, and the previous table is gone. Code
// that kept a reference to the old dictionary still sees the old contents.
urlLength = new System.Collections.Generic.Dictionary<char, int>();
// Each line reads two constants four apart: the key from offset n and the value from n + 4. The
// next line starts at n + 8. Here the key comes from 1402118 and the value from 1402122, and
// 1402126 begins the next pair. The indexer setter is used, not Add, so a repeated key never
// throws; the later line silently overwrites the earlier value. Within a line the key's offset is
// read before the value's, because C# evaluates the index argument before the right-hand side.
urlLength[(char)QueueHelper.SearchFile(1402118)]  = QueueHelper.SearchFile(1402122);
// The (char) cast runs in the default unchecked context and keeps only the low 16 bits. A returned
// 65601 (0x10041) therefore lands on the same key as 65 (0x41), and a returned -1 becomes 0xFFFF.
// Two different constants can collide on one key this way, and the later line wins. Keys compare
// with the default char comparer, an exact code-unit match, so an upper and a lower case letter
// are separate keys.
urlLength[(char)QueueHelper.SearchFile(1402126)]  = QueueHelper.SearchFile(1402130);
urlLength[(char)QueueHelper.SearchFile(1402134)]  = QueueHelper.SearchFile(1402138);
urlLength[(char)QueueHelper.SearchFile(1402142)]  = QueueHelper.SearchFile(1402146);
urlLength[(char)QueueHelper.SearchFile(1402150)]  = QueueHelper.SearchFile(1402154);
urlLength[(char)QueueHelper.SearchFile(1402158)]  = QueueHelper.SearchFile(1402162);
urlLength[(char)QueueHelper.SearchFile(1402166)]  = QueueHelper.SearchFile(1402170);
urlLength[(char)QueueHelper.SearchFile(1402174)]  = QueueHelper.SearchFile(1402178);
urlLength[(char)QueueHelper.SearchFile(1402182)]  = QueueHelper.SearchFile(1402186);
urlLength[(char)QueueHelper.SearchFile(1402190)]  = QueueHelper.SearchFile(1402194);
urlLength[(char)QueueHelper.SearchFile(1402198)]  = QueueHelper.SearchFile(1402202);
urlLength[(char)QueueHelper.SearchFile(1402206)]  = QueueHelper.SearchFile(1402210);
urlLength[(char)QueueHelper.SearchFile(1402214)]  = QueueHelper.SearchFile(1402218);
urlLength[(char)QueueHelper.SearchFile(1402222)]  = QueueHelper.SearchFile(1402226);
urlLength[(char)QueueHelper.SearchFile(1402230)]  = QueueHelper.SearchFile(1402234);
urlLength[(char)QueueHelper.SearchFile(1402238)]  = QueueHelper.SearchFile(1402242);
urlLength[(char)QueueHelper.SearchFile(1402246)]  = QueueHelper.SearchFile(1402250);
urlLength[(char)QueueHelper.SearchFile(1402254)]  = QueueHelper.SearchFile(1402258);
urlLength[(char)QueueHelper.SearchFile(1402262)]  = QueueHelper.SearchFile(1402266);
urlLength[(char)QueueHelper.SearchFile(1402270)]  = QueueHelper.SearchFile(1402274);
urlLength[(char)QueueHelper.SearchFile(1402278)]  = QueueHelper.SearchFile(1402282);
urlLength[(char)QueueHelper.SearchFile(1402286)]  = QueueHelper.SearchFile(1402290);
urlLength[(char)QueueHelper.SearchFile(1402294)]  = QueueHelper.SearchFile(1402298);
urlLength[(char)QueueHelper.SearchFile(1402302)]  = QueueHelper.SearchFile(1402306);
urlLength[(char)QueueHelper.SearchFile(1402310)]  = QueueHelper.SearchFile(1402314);
urlLength[(char)QueueHelper.SearchFile(1402318)]  = QueueHelper.SearchFile(1402322);
urlLength[(char)QueueHelper.SearchFile(1402326)]  = QueueHelper.SearchFile(1402330);
urlLength[(char)QueueHelper.SearchFile(1402334)]  = QueueHelper.SearchFile(1402338);
urlLength[(char)QueueHelper.SearchFile(1402342)]  = QueueHelper.SearchFile(1402346);
urlLength[(char)QueueHelper.SearchFile(1402350)]  = QueueHelper.SearchFile(1402354);
urlLength[(char)QueueHelper.SearchFile(1402358)]  = QueueHelper.SearchFile(1402362);
urlLength[(char)QueueHelper.SearchFile(1402366)]  = QueueHelper.SearchFile(1402370);
urlLength[(char)QueueHelper.SearchFile(1402374)]  = QueueHelper.SearchFile(1402378);
urlLength[(char)QueueHelper.SearchFile(1402382)]  = QueueHelper.SearchFile(1402386);
urlLength[(char)QueueHelper.SearchFile(1402390)]  = QueueHelper.SearchFile(1402394);
urlLength[(char)QueueHelper.SearchFile(1402398)]  = QueueHelper.SearchFile(1402402);
urlLength[(char)QueueHelper.SearchFile(1402406)]  = QueueHelper.SearchFile(1402410);
urlLength[(char)QueueHelper.SearchFile(1402414)]  = QueueHelper.SearchFile(1402418);
urlLength[(char)QueueHelper.SearchFile(1402422)]  = QueueHelper.SearchFile(1402426);
urlLength[(char)QueueHelper.SearchFile(1402430)]  = QueueHelper.SearchFile(1402434);
urlLength[(char)QueueHelper.SearchFile(1402438)]  = QueueHelper.SearchFile(1402442);
urlLength[(char)QueueHelper.SearchFile(1402446)]  = QueueHelper.SearchFile(1402450);
urlLength[(char)QueueHelper.SearchFile(1402454)]  = QueueHelper.SearchFile(1402458);
urlLength[(char)QueueHelper.SearchFile(1402462)]  = QueueHelper.SearchFile(1402466);
urlLength[(char)QueueHelper.SearchFile(1402470)]  = QueueHelper.SearchFile(1402474);
urlLength[(char)QueueHelper.SearchFile(1402478)]  = QueueHelper.SearchFile(1402482);
urlLength[(char)QueueHelper.SearchFile(1402486)]  = QueueHelper.SearchFile(1402490);
urlLength[(char)QueueHelper.SearchFile(1402494)]  = QueueHelper.SearchFile(1402498);
urlLength[(char)QueueHelper.SearchFile(1402502)]  = QueueHelper.SearchFile(1402506);
urlLength[(char)QueueHelper.SearchFile(1402510)]  = QueueHelper.SearchFile(1402514);
urlLength[(char)QueueHelper.SearchFile(1402518)]  = QueueHelper.SearchFile(1402522);
urlLength[(char)QueueHelper.SearchFile(1402526)]  = QueueHelper.SearchFile(1402530);
urlLength[(char)QueueHelper.SearchFile(1402534)]  = QueueHelper.SearchFile(1402538);
urlLength[(char)QueueHelper.SearchFile(1402542)]  = QueueHelper.SearchFile(1402546);
urlLength[(char)QueueHelper.SearchFile(1402550)]  = QueueHelper.SearchFile(1402554);
urlLength[(char)QueueHelper.SearchFile(1402558)]  = QueueHelper.SearchFile(1402562);
urlLength[(char)QueueHelper.SearchFile(1402566)]  = QueueHelper.SearchFile(1402570);
urlLength[(char)QueueHelper.SearchFile(1402574)]  = QueueHelper.SearchFile(1402578);
urlLength[(char)QueueHelper.SearchFile(1402582)]  = QueueHelper.SearchFile(1402586);
urlLength[(char)QueueHelper.SearchFile(1402590)]  = QueueHelper.SearchFile(1402594);
urlLength[(char)QueueHelper.SearchFile(1402598)]  = QueueHelper.SearchFile(1402602);
urlLength[(char)QueueHelper.SearchFile(1402606)]  = QueueHelper.SearchFile(1402610);
urlLength[(char)QueueHelper.SearchFile(1402614)]  = QueueHelper.SearchFile(1402618);
urlLength[(char)QueueHelper.SearchFile(1402622)]  = QueueHelper.SearchFile(1402626);
urlLength[(char)QueueHelper.SearchFile(1402630)]  = QueueHelper.SearchFile(1402634);
urlLength[(char)QueueHelper.SearchFile(1402638)]  = QueueHelper.SearchFile(1402642);
urlLength[(char)QueueHelper.SearchFile(1402646)]  = QueueHelper.SearchFile(1402650);
urlLength[(char)QueueHelper.SearchFile(1402654)]  = QueueHelper.SearchFile(1402658);
urlLength[(char)QueueHelper.SearchFile(1402662)]  = QueueHelper.SearchFile(1402666);
urlLength[(char)QueueHelper.SearchFile(1402670)]  = QueueHelper.SearchFile(1402674);
urlLength[(char)QueueHelper.SearchFile(1402678)]  = QueueHelper.SearchFile(1402682);
urlLength[(char)QueueHelper.SearchFile(1402686)]  = QueueHelper.SearchFile(1402690);
urlLength[(char)QueueHelper.SearchFile(1402694)]  = QueueHelper.SearchFile(1402698);
urlLength[(char)QueueHelper.SearchFile(1402702)]  = QueueHelper.SearchFile(1402706);
urlLength[(char)QueueHelper.SearchFile(1402710)]  = QueueHelper.SearchFile(1402714);
urlLength[(char)QueueHelper.SearchFile(1402718)]  = QueueHelper.SearchFile(1402722);
urlLength[(char)QueueHelper.SearchFile(1402726)]  = QueueHelper.SearchFile(1402730);
urlLength[(char)QueueHelper.SearchFile(1402734)]  = QueueHelper.SearchFile(1402738);
urlLength[(char)QueueHelper.SearchFile(1402742)]  = QueueHelper.SearchFile(1402746);
urlLength[(char)QueueHelper.SearchFile(1402750)]  = QueueHelper.SearchFile(1402754);
urlLength[(char)QueueHelper.SearchFile(1402758)]  = QueueHelper.SearchFile(1402762);
urlLength[(char)QueueHelper.SearchFile(1402766)]  = QueueHelper.SearchFile(1402770);
urlLength[(char)QueueHelper.SearchFile(1402774)]  = QueueHelper.SearchFile(1402778);
urlLength[(char)QueueHelper.SearchFile(1402782)]  = QueueHelper.SearchFile(1402786);
urlLength[(char)QueueHelper.SearchFile(1402790)]  = QueueHelper.SearchFile(1402794);
urlLength[(char)QueueHelper.SearchFile(1402798)]  = QueueHelper.SearchFile(1402802);
urlLength[(char)QueueHelper.SearchFile(1402806)]  = QueueHelper.SearchFile(1402810);
urlLength[(char)QueueHelper.SearchFile(1402814)]  = QueueHelper.SearchFile(1402818);
urlLength[(char)QueueHelper.SearchFile(1402822)]  = QueueHelper.SearchFile(1402826);
urlLength[(char)QueueHelper.SearchFile(1402830)]  = QueueHelper.SearchFile(1402834);
urlLength[(char)QueueHelper.SearchFile(1402838)]  = QueueHelper.SearchFile(1402842);
urlLength[(char)QueueHelper.SearchFile(1402846)]  = QueueHelper.SearchFile(1402850);
urlLength[(char)QueueHelper.SearchFile(1402854)]  = QueueHelper.SearchFile(1402858);
urlLength[(char)QueueHelper.SearchFile(1402862)]  = QueueHelper.SearchFile(1402866);
urlLength[(char)QueueHelper.SearchFile(1402870)]  = QueueHelper.SearchFile(1402874);
urlLength[(char)QueueHelper.SearchFile(1402878)]  = QueueHelper.SearchFile(1402882);
urlLength[(char)QueueHelper.SearchFile(1402886)]  = QueueHelper.SearchFile(1402890);
urlLength[(char)QueueHelper.SearchFile(1402894)]  = QueueHelper.SearchFile(1402898);
urlLength[(char)QueueHelper.SearchFile(1402902)]  = QueueHelper.SearchFile(1402906);
urlLength[(char)QueueHelper.SearchFile(1402910)]  = QueueHelper.SearchFile(1402914);
urlLength[(char)QueueHelper.SearchFile(1402918)]  = QueueHelper.SearchFile(1402922);
urlLength[(char)QueueHelper.SearchFile(1402926)]  = QueueHelper.SearchFile(1402930);
urlLength[(char)QueueHelper.SearchFile(1402934)]  = QueueHelper.SearchFile(1402938);
urlLength[(char)QueueHelper.SearchFile(1402942)]  = QueueHelper.SearchFile(1402946);
urlLength[(char)QueueHelper.SearchFile(1402950)]  = QueueHelper.SearchFile(1402954);
urlLength[(char)QueueHelper.SearchFile(1402958)]  = QueueHelper.SearchFile(1402962);
urlLength[(char)QueueHelper.SearchFile(1402966)]  = QueueHelper.SearchFile(1402970);
urlLength[(char)QueueHelper.SearchFile(1402974)]  = QueueHelper.SearchFile(1402978);
urlLength[(char)QueueHelper.SearchFile(1402982)]  = QueueHelper.SearchFile(1402986);
urlLength[(char)QueueHelper.SearchFile(1402990)]  = QueueHelper.SearchFile(1402994);
urlLength[(char)QueueHelper.SearchFile(1402998)]  = QueueHelper.SearchFile(1403002);
urlLength[(char)QueueHelper.SearchFile(1403006)]  = QueueHelper.SearchFile(1403010);
urlLength[(char)QueueHelper.SearchFile(1403014)]  = QueueHelper.SearchFile(1403018);
urlLength[(char)QueueHelper.SearchFile(1403022)]  = QueueHelper.SearchFile(1403026);
urlLength[(char)QueueHelper.SearchFile(1403030)]  = QueueHelper.SearchFile(1403034);
urlLength[(char)QueueHelper.SearchFile(1403038)]  = QueueHelper.SearchFile(1403042);
urlLength[(char)QueueHelper.SearchFile(1403046)]  = QueueHelper.SearchFile(1403050);
urlLength[(char)QueueHelper.SearchFile(1403054)]  = QueueHelper.SearchFile(1403058);
urlLength[(char)QueueHelper.SearchFile(1403062)]  = QueueHelper.SearchFile(1403066);
urlLength[(char)QueueHelper.SearchFile(1403070)]  = QueueHelper.SearchFile(1403074);
urlLength[(char)QueueHelper.SearchFile(1403078)]  = QueueHelper.SearchFile(1403082);
urlLength[(char)QueueHelper.SearchFile(1403086)]  = QueueHelper.SearchFile(1403090);
urlLength[(char)QueueHelper.SearchFile(1403094)]  = QueueHelper.SearchFile(1403098);
urlLength[(char)QueueHelper.SearchFile(1403102)]  = QueueHelper.SearchFile(1403106);
urlLength[(char)QueueHelper.SearchFile(1403110)]  = QueueHelper.SearchFile(1403114);
urlLength[(char)QueueHelper.SearchFile(1403118)]  = QueueHelper.SearchFile(1403122);
urlLength[(char)QueueHelper.SearchFile(1403126)]  = QueueHelper.SearchFile(1403130);
urlLength[(char)QueueHelper.SearchFile(1403134)]  = QueueHelper.SearchFile(1403138);
urlLength[(char)QueueHelper.SearchFile(1403142)]  = QueueHelper.SearchFile(1403146);
urlLength[(char)QueueHelper.SearchFile(1403150)]  = QueueHelper.SearchFile(1403154);
urlLength[(char)QueueHelper.SearchFile(1403158)]  = QueueHelper.SearchFile(1403162);
urlLength[(char)QueueHelper.SearchFile(1403166)]  = QueueHelper.SearchFile(1403170);
urlLength[(char)QueueHelper.SearchFile(1403174)]  = QueueHelper.SearchFile(1403178);
urlLength[(char)QueueHelper.SearchFile(1403182)]  = QueueHelper.SearchFile(1403186);
urlLength[(char)QueueHelper.SearchFile(1403190)]  = QueueHelper.SearchFile(1403194);
urlLength[(char)QueueHelper.SearchFile(1403198)]  = QueueHelper.SearchFile(1403202);
urlLength[(char)QueueHelper.SearchFile(1403206)]  = QueueHelper.SearchFile(1403210);
urlLength[(char)QueueHelper.SearchFile(1403214)]  = QueueHelper.SearchFile(1403218);
urlLength[(char)QueueHelper.SearchFile(1403222)]  = QueueHelper.SearchFile(1403226);
urlLength[(char)QueueHelper.SearchFile(1403230)]  = QueueHelper.SearchFile(1403234);
urlLength[(char)QueueHelper.SearchFile(1403238)]  = QueueHelper.SearchFile(1403242);
urlLength[(char)QueueHelper.SearchFile(1403246)]  = QueueHelper.SearchFile(1403250);
urlLength[(char)QueueHelper.SearchFile(1403254)]  = QueueHelper.SearchFile(1403258);
urlLength[(char)QueueHelper.SearchFile(1403262)]  = QueueHelper.SearchFile(1403266);
urlLength[(char)QueueHelper.SearchFile(1403270)]  = QueueHelper.SearchFile(1403274);
urlLength[(char)QueueHelper.SearchFile(1403278)]  = QueueHelper.SearchFile(1403282);
urlLength[(char)QueueHelper.SearchFile(1403286)]  = QueueHelper.SearchFile(1403290);
urlLength[(char)QueueHelper.SearchFile(1403294)]  = QueueHelper.SearchFile(1403298);
urlLength[(char)QueueHelper.SearchFile(1403302)]  = QueueHelper.SearchFile(1403306);
urlLength[(char)QueueHelper.SearchFile(1403310)]  = QueueHelper.SearchFile(1403314);
urlLength[(char)QueueHelper.SearchFile(1403318)]  = QueueHelper.SearchFile(1403322);
urlLength[(char)QueueHelper.SearchFile(1403326)]  = QueueHelper.SearchFile(1403330);
urlLength[(char)QueueHelper.SearchFile(1403334)]  = QueueHelper.SearchFile(1403338);
urlLength[(char)QueueHelper.SearchFile(1403342)]  = QueueHelper.SearchFile(1403346);
urlLength[(char)QueueHelper.SearchFile(1403350)]  = QueueHelper.SearchFile(1403354);
urlLength[(char)QueueHelper.SearchFile(1403358)]  = QueueHelper.SearchFile(1403362);
urlLength[(char)QueueHelper.SearchFile(1403366)]  = QueueHelper.SearchFile(1403370);
// Dictionary makes no promise that enumeration follows insertion order. Code reading this table
// must look entries up by key and must not depend on them coming back in the order of these lines.
urlLength[(char)QueueHelper.SearchFile(1403374)]  = QueueHelper.SearchFile(1403378);
urlLength[(char)QueueHelper.SearchFile(1403382)]  = QueueHelper.SearchFile(1403386);
urlLength[(char)QueueHelper.SearchFile(1403390)]  = QueueHelper.SearchFile(1403394);
urlLength[(char)QueueHelper.SearchFile(1403398)]  = QueueHelper.SearchFile(1403402);
urlLength[(char)QueueHelper.SearchFile(1403406)]  = QueueHelper.SearchFile(1403410);
urlLength[(char)QueueHelper.SearchFile(1403414)]  = QueueHelper.SearchFile(1403418);
urlLength[(char)QueueHelper.SearchFile(1403422)]  = QueueHelper.SearchFile(1403426);
urlLength[(char)QueueHelper.SearchFile(1403430)]  = QueueHelper.SearchFile(1403434);
urlLength[(char)QueueHelper.SearchFile(1403438)]  = QueueHelper.SearchFile(1403442);
urlLength[(char)QueueHelper.SearchFile(1403446)]  = QueueHelper.SearchFile(1403450);
urlLength[(char)QueueHelper.SearchFile(1403454)]  = QueueHelper.SearchFile(1403458);
urlLength[(char)QueueHelper.SearchFile(1403462)]  = QueueHelper.SearchFile(1403466);
urlLength[(char)QueueHelper.SearchFile(1403470)]  = QueueHelper.SearchFile(1403474);
urlLength[(char)QueueHelper.SearchFile(1403478)]  = QueueHelper.SearchFile(1403482);
urlLength[(char)QueueHelper.SearchFile(1403486)]  = QueueHelper.SearchFile(1403490);
urlLength[(char)QueueHelper.SearchFile(1403494)]  = QueueHelper.SearchFile(1403498);
urlLength[(char)QueueHelper.SearchFile(1403502)]  = QueueHelper.SearchFile(1403506);
urlLength[(char)QueueHelper.SearchFile(1403510)]  = QueueHelper.SearchFile(1403514);
urlLength[(char)QueueHelper.SearchFile(1403518)]  = QueueHelper.SearchFile(1403522);
urlLength[(char)QueueHelper.SearchFile(1403526)]  = QueueHelper.SearchFile(1403530);
urlLength[(char)QueueHelper.SearchFile(1403534)]  = QueueHelper.SearchFile(1403538);
urlLength[(char)QueueHelper.SearchFile(1403542)]  = QueueHelper.SearchFile(1403546);
urlLength[(char)QueueHelper.SearchFile(1403550)]  = QueueHelper.SearchFile(1403554);
urlLength[(char)QueueHelper.SearchFile(1403558)]  = QueueHelper.SearchFile(1403562);
urlLength[(char)QueueHelper.SearchFile(1403566)]  = QueueHelper.SearchFile(1403570);
urlLength[(char)QueueHelper.SearchFile(1403574)]  = QueueHelper.SearchFile(1403578);
urlLength[(char)QueueHelper.SearchFile(1403582)]  = QueueHelper.SearchFile(1403586);
urlLength[(char)QueueHelper.SearchFile(1403590)]  = QueueHelper.SearchFile(1403594);
urlLength[(char)QueueHelper.SearchFile(1403598)]  = QueueHelper.SearchFile(1403602);
urlLength[(char)QueueHelper.SearchFile(1403606)]  = QueueHelper.SearchFile(1403610);
urlLength[(char)QueueHelper.SearchFile(1403614)]  = QueueHelper.SearchFile(1403618);
urlLength[(char)QueueHelper.SearchFile(1403622)]  = QueueHelper.SearchFile(1403626);
urlLength[(char)QueueHelper.SearchFile(1403630)]  = QueueHelper.SearchFile(1403634);
urlLength[(char)QueueHelper.SearchFile(1403638)]  = QueueHelper.SearchFile(1403642);
urlLength[(char)QueueHelper.SearchFile(1403646)]  = QueueHelper.SearchFile(1403650);
urlLength[(char)QueueHelper.SearchFile(1403654)]  = QueueHelper.SearchFile(1403658);
urlLength[(char)QueueHelper.SearchFile(1403662)]  = QueueHelper.SearchFile(1403666);
urlLength[(char)QueueHelper.SearchFile(1403670)]  = QueueHelper.SearchFile(1403674);
urlLength[(char)QueueHelper.SearchFile(1403678)]  = QueueHelper.SearchFile(1403682);
urlLength[(char)QueueHelper.SearchFile(1403686)]  = QueueHelper.SearchFile(1403690);
urlLength[(char)QueueHelper.SearchFile(1403694)]  = QueueHelper.SearchFile(1403698);
urlLength[(char)QueueHelper.SearchFile(1403702)]  = QueueHelper.SearchFile(1403706);
urlLength[(char)QueueHelper.SearchFile(1403710)]  = QueueHelper.SearchFile(1403714);
urlLength[(char)QueueHelper.SearchFile(1403718)]  = QueueHelper.SearchFile(1403722);
urlLength[(char)QueueHelper.SearchFile(1403726)]  = QueueHelper.SearchFile(1403730);
urlLength[(char)QueueHelper.SearchFile(1403734)]  = QueueHelper.SearchFile(1403738);
urlLength[(char)QueueHelper.SearchFile(1403742)]  = QueueHelper.SearchFile(1403746);
urlLength[(char)QueueHelper.SearchFile(1403750)]  = QueueHelper.SearchFile(1403754);
urlLength[(char)QueueHelper.SearchFile(1403758)]  = QueueHelper.SearchFile(1403762);
urlLength[(char)QueueHelper.SearchFile(1403766)]  = QueueHelper.SearchFile(1403770);
urlLength[(char)QueueHelper.SearchFile(1403774)]  = QueueHelper.SearchFile(1403778);
urlLength[(char)QueueHelper.SearchFile(1403782)]  = QueueHelper.SearchFile(1403786);
urlLength[(char)QueueHelper.SearchFile(1403790)]  = QueueHelper.SearchFile(1403794);
urlLength[(char)QueueHelper.SearchFile(1403798)]  = QueueHelper.SearchFile(1403802);
urlLength[(char)QueueHelper.SearchFile(1403806)]  = QueueHelper.SearchFile(1403810);
urlLength[(char)QueueHelper.SearchFile(1403814)]  = QueueHelper.SearchFile(1403818);
urlLength[(char)QueueHelper.SearchFile(1403822)]  = QueueHelper.SearchFile(1403826);
urlLength[(char)QueueHelper.SearchFile(1403830)]  = QueueHelper.SearchFile(1403834);
urlLength[(char)QueueHelper.SearchFile(1403838)]  = QueueHelper.SearchFile(1403842);
urlLength[(char)QueueHelper.SearchFile(1403846)]  = QueueHelper.SearchFile(1403850);
urlLength[(char)QueueHelper.SearchFile(1403854)]  = QueueHelper.SearchFile(1403858);
urlLength[(char)QueueHelper.SearchFile(1403862)]  = QueueHelper.SearchFile(1403866);
urlLength[(char)QueueHelper.SearchFile(1403870)]  = QueueHelper.SearchFile(1403874);
urlLength[(char)QueueHelper.SearchFile(1403878)]  = QueueHelper.SearchFile(1403882);
urlLength[(char)QueueHelper.SearchFile(1403886)]  = QueueHelper.SearchFile(1403890);
urlLength[(char)QueueHelper.SearchFile(1403894)]  = QueueHelper.SearchFile(1403898);
urlLength[(char)QueueHelper.SearchFile(1403902)]  = QueueHelper.SearchFile(1403906);
urlLength[(char)QueueHelper.SearchFile(1403910)]  = QueueHelper.SearchFile(1403914);
urlLength[(char)QueueHelper.SearchFile(1403918)]  = QueueHelper.SearchFile(1403922);
urlLength[(char)QueueHelper.SearchFile(1403926)]  = QueueHelper.SearchFile(1403930);
urlLength[(char)QueueHelper.SearchFile(1403934)]  = QueueHelper.SearchFile(1403938);
urlLength[(char)QueueHelper.SearchFile(1403942)]  = QueueHelper.SearchFile(1403946);
urlLength[(char)QueueHelper.SearchFile(1403950)]  = QueueHelper.SearchFile(1403954);
urlLength[(char)QueueHelper.SearchFile(1403958)]  = QueueHelper.SearchFile(1403962);
urlLength[(char)QueueHelper.SearchFile(1403966)]  = QueueHelper.SearchFile(1403970);
urlLength[(char)QueueHelper.SearchFile(1403974)]  = QueueHelper.SearchFile(1403978);
urlLength[(char)QueueHelper.SearchFile(1403982)]  = QueueHelper.SearchFile(1403986);
urlLength[(char)QueueHelper.SearchFile(1403990)]  = QueueHelper.SearchFile(1403994);
urlLength[(char)QueueHelper.SearchFile(1403998)]  = QueueHelper.SearchFile(1404002);
urlLength[(char)QueueHelper.SearchFile(1404006)]  = QueueHelper.SearchFile(1404010);
urlLength[(char)QueueHelper.SearchFile(1404014)]  = QueueHelper.SearchFile(1404018);
urlLength[(char)QueueHelper.SearchFile(1404022)]  = QueueHelper.SearchFile(1404026);
urlLength[(char)QueueHelper.SearchFile(1404030)]  = QueueHelper.SearchFile(1404034);
urlLength[(char)QueueHelper.SearchFile(1404038)]  = QueueHelper.SearchFile(1404042);
urlLength[(char)QueueHelper.SearchFile(1404046)]  = QueueHelper.SearchFile(1404050);
urlLength[(char)QueueHelper.SearchFile(1404054)]  = QueueHelper.SearchFile(1404058);
urlLength[(char)QueueHelper.SearchFile(1404062)]  = QueueHelper.SearchFile(1404066);
urlLength[(char)QueueHelper.SearchFile(1404070)]  = QueueHelper.SearchFile(1404074);
urlLength[(char)QueueHelper.SearchFile(1404078)]  = QueueHelper.SearchFile(1404082);
urlLength[(char)QueueHelper.SearchFile(1404086)]  = QueueHelper.SearchFile(1404090);
urlLength[(char)QueueHelper.SearchFile(1404094)]  = QueueHelper.SearchFile(1404098);
urlLength[(char)QueueHelper.SearchFile(1404102)]  = QueueHelper.SearchFile(1404106);
urlLength[(char)QueueHelper.SearchFile(1404110)]  = QueueHelper.SearchFile(1404114);
urlLength[(char)QueueHelper.SearchFile(1404118)]  = QueueHelper.SearchFile(1404122);
urlLength[(char)QueueHelper.SearchFile(1404126)]  = QueueHelper.SearchFile(1404130);
urlLength[(char)QueueHelper.SearchFile(1404134)]  = QueueHelper.SearchFile(1404138);
urlLength[(char)QueueHelper.SearchFile(1404142)]  = QueueHelper.SearchFile(1404146);
urlLength[(char)QueueHelper.SearchFile(1404150)]  = QueueHelper.SearchFile(1404154);
urlLength[(char)QueueHelper.SearchFile(1404158)]  = QueueHelper.SearchFile(1404162);
urlLength[(char)QueueHelper.SearchFile(1404166)]  = QueueHelper.SearchFile(1404170);
urlLength[(char)QueueHelper.SearchFile(1404174)]  = QueueHelper.SearchFile(1404178);
urlLength[(char)QueueHelper.SearchFile(1404182)]  = QueueHelper.SearchFile(1404186);
urlLength[(char)QueueHelper.SearchFile(1404190)]  = QueueHelper.SearchFile(1404194);
urlLength[(char)QueueHelper.SearchFile(1404198)]  = QueueHelper.SearchFile(1404202);
urlLength[(char)QueueHelper.SearchFile(1404206)]  = QueueHelper.SearchFile(1404210);
urlLength[(char)QueueHelper.SearchFile(1404214)]  = QueueHelper.SearchFile(1404218);
urlLength[(char)QueueHelper.SearchFile(1404222)]  = QueueHelper.SearchFile(1404226);
urlLength[(char)QueueHelper.SearchFile(1404230)]  = QueueHelper.SearchFile(1404234);
urlLength[(char)QueueHelper.SearchFile(1404238)]  = QueueHelper.SearchFile(1404242);
urlLength[(char)QueueHelper.SearchFile(1404246)]  = QueueHelper.SearchFile(1404250);
urlLength[(char)QueueHelper.SearchFile(1404254)]  = QueueHelper.SearchFile(1404258);
urlLength[(char)QueueHelper.SearchFile(1404262)]  = QueueHelper.SearchFile(1404266);
urlLength[(char)QueueHelper.SearchFile(1404270)]  = QueueHelper.SearchFile(1404274);
urlLength[(char)QueueHelper.SearchFile(1404278)]  = QueueHelper.SearchFile(1404282);
urlLength[(char)QueueHelper.SearchFile(1404286)]  = QueueHelper.SearchFile(1404290);
urlLength[(char)QueueHelper.SearchFile(1404294)]  = QueueHelper.SearchFile(1404298);
urlLength[(char)QueueHelper.SearchFile(1404302)]  = QueueHelper.SearchFile(1404306);
urlLength[(char)QueueHelper.SearchFile(1404310)]  = QueueHelper.SearchFile(1404314);
urlLength[(char)QueueHelper.SearchFile(1404318)]  = QueueHelper.SearchFile(1404322);
urlLength[(char)QueueHelper.SearchFile(1404326)]  = QueueHelper.SearchFile(1404330);
urlLength[(char)QueueHelper.SearchFile(1404334)]  = QueueHelper.SearchFile(1404338);
urlLength[(char)QueueHelper.SearchFile(1404342)]  = QueueHelper.SearchFile(1404346);
urlLength[(char)QueueHelper.SearchFile(1404350)]  = QueueHelper.SearchFile(1404354);
urlLength[(char)QueueHelper.SearchFile(1404358)]  = QueueHelper.SearchFile(1404362);
urlLength[(char)QueueHelper.SearchFile(1404366)]  = QueueHelper.SearchFile(1404370);
urlLength[(char)QueueHelper.SearchFile(1404374)]  = QueueHelper.SearchFile(1404378);
urlLength[(char)QueueHelper.SearchFile(1404382)]  = QueueHelper.SearchFile(1404386);
urlLength[(char)QueueHelper.SearchFile(1404390)]  = QueueHelper.SearchFile(1404394);
urlLength[(char)QueueHelper.SearchFile(1404398)]  = QueueHelper.SearchFile(1404402);
urlLength[(char)QueueHelper.SearchFile(1404406)]  = QueueHelper.SearchFile(1404410);
urlLength[(char)QueueHelper.SearchFile(1404414)]  = QueueHelper.SearchFile(1404418);
urlLength[(char)QueueHelper.SearchFile(1404422)]  = QueueHelper.SearchFile(1404426);
urlLength[(char)QueueHelper.SearchFile(1404430)]  = QueueHelper.SearchFile(1404434);
urlLength[(char)QueueHelper.SearchFile(1404438)]  = QueueHelper.SearchFile(1404442);
urlLength[(char)QueueHelper.SearchFile(1404446)]  = QueueHelper.SearchFile(1404450);
urlLength[(char)QueueHelper.SearchFile(1404454)]  = QueueHelper.SearchFile(1404458);
urlLength[(char)QueueHelper.SearchFile(1404462)]  = QueueHelper.SearchFile(1404466);
urlLength[(char)QueueHelper.SearchFile(1404470)]  = QueueHelper.SearchFile(1404474);
urlLength[(char)QueueHelper.SearchFile(1404478)]  = QueueHelper.SearchFile(1404482);
urlLength[(char)QueueHelper.SearchFile(1404486)]  = QueueHelper.SearchFile(1404490);
urlLength[(char)QueueHelper.SearchFile(1404494)]  = QueueHelper.SearchFile(1404498);
urlLength[(char)QueueHelper.SearchFile(1404502)]  = QueueHelper.SearchFile(1404506);
urlLength[(char)QueueHelper.SearchFile(1404510)]  = QueueHelper.SearchFile(1404514);
urlLength[(char)QueueHelper.SearchFile(1404518)]  = QueueHelper.SearchFile(1404522);
urlLength[(char)QueueHelper.SearchFile(1404526)]  = QueueHelper.SearchFile(1404530);
urlLength[(char)QueueHelper.SearchFile(1404534)]  = QueueHelper.SearchFile(1404538);
urlLength[(char)QueueHelper.SearchFile(1404542)]  = QueueHelper.SearchFile(1404546);
urlLength[(char)QueueHelper.SearchFile(1404550)]  = QueueHelper.SearchFile(1404554);
urlLength[(char)QueueHelper.SearchFile(1404558)]  = QueueHelper.SearchFile(1404562);
urlLength[(char)QueueHelper.SearchFile(1404566)]  = QueueHelper.SearchFile(1404570);
urlLength[(char)QueueHelper.SearchFile(1404574)]  = QueueHelper.SearchFile(1404578);
urlLength[(char)QueueHelper.SearchFile(1404582)]  = QueueHelper.SearchFile(1404586);
urlLength[(char)QueueHelper.SearchFile(1404590)]  = QueueHelper.SearchFile(1404594);
urlLength[(char)QueueHelper.SearchFile(1404598)]  = QueueHelper.SearchFile(1404602);
urlLength[(char)QueueHelper.SearchFile(1404606)]  = QueueHelper.SearchFile(1404610);
urlLength[(char)QueueHelper.SearchFile(1404614)]  = QueueHelper.SearchFile(1404618);
urlLength[(char)QueueHelper.SearchFile(1404622)]  = QueueHelper.SearchFile(1404626);
// This is the last pair: key at 1404630, value at 1404634. From the first key offset to one past
// this pair spans 1404638 − 1402118 = 2520 = 315 × 8, so the 315 pairs run without gaps or
// overlaps. A pair added later must keep key and value four apart and use offsets no line here
// reads; otherwise one constant would serve as both a key and a value.
urlLength[(char)QueueHelper.SearchFile(1404630)]  = QueueHelper.SearchFile(1404634);
		}
	}
}
