/*
 * Builds a static lookup table from characters to integers. PublishReference replaces the shared
 * windowAvailable field with a new Dictionary<char, int> and fills it from 630 calls to
 * QueueHelper.SearchFile. The calls come in 315 pairs: the first result of a pair is narrowed to a
 * char and becomes the key, and the second result is stored as its value. The arguments rise by 4
 * from 1386998 to 1389514 with no gaps, so each argument is used exactly once. Code that reads
 * windowAvailable sees this table only once the method has finished, and sees the previous table,
 * if there was one, before that.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Xsl;


namespace GARSALIX.Applications.PDFXplorer
{
    partial class FileConverter
    {
        /// <summary>
        /// Takes no input and returns nothing; its only effect is on windowAvailable, which must be
        /// static because a static method assigns it. Each call builds the whole table again from
        /// the start. The new table holds only what SearchFile returns during this run, so if
        /// SearchFile gives different numbers on a later call, the rebuilt table changes with it.
        /// If any SearchFile call throws, the method stops there and windowAvailable keeps the
        /// partly filled dictionary, holding the entries from the lines that already ran.
        /// </summary>
        private static void PublishReference() {

            // The field is pointed at the new, empty dictionary before any entry is added. Any
            // code that still holds the old dictionary keeps that instance and does not see these
            // entries. Any code that reads the field while this method runs sees a map with only
            // some of its entries. Keys use the default char comparer, which compares the 16-bit
            // character values, so letter case and culture play no part in matching.
            windowAvailable = new Dictionary<char, int>();

			// Entry 1 of 315. C# evaluates the indexer's key before the right-hand side, so
			// SearchFile(1386998) runs before SearchFile(1387002). The explicit (char) cast keeps
			// only the low 16 bits of the number in an unchecked context. For example, both 65 and
			// 65601 (65536 + 65) would give the same char. The value side has no cast, so whatever
			// SearchFile returns must convert to int implicitly.
			windowAvailable[(char)QueueHelper.SearchFile(1386998)] = QueueHelper.SearchFile(1387002);
			// Entry 2 starts 8 above entry 1, at 1387006, with its value argument 4 higher at
			// 1387010. This step holds on every line. Entry k (counting from 1) uses key argument
			// 1386998 + 8 × (k − 1) and value argument 1387002 + 8 × (k − 1). That formula lets
			// you find the line for any argument, or check that an added line keeps the sequence
			// without gaps or overlaps.
			windowAvailable[(char)QueueHelper.SearchFile(1387006)] = QueueHelper.SearchFile(1387010);
			// Assignment through the indexer adds the key if it is new and replaces the value if
			// the key already exists. It never throws on a repeated key, unlike Dictionary.Add. If
			// two pairs produce the same char, only the later line's value survives, and the final
			// Count drops below 315 by one for each repeat.
			windowAvailable[(char)QueueHelper.SearchFile(1387014)] = QueueHelper.SearchFile(1387018);
			windowAvailable[(char)QueueHelper.SearchFile(1387022)] = QueueHelper.SearchFile(1387026);
			windowAvailable[(char)QueueHelper.SearchFile(1387030)] = QueueHelper.SearchFile(1387034);
			windowAvailable[(char)QueueHelper.SearchFile(1387038)] = QueueHelper.SearchFile(1387042);
			windowAvailable[(char)QueueHelper.SearchFile(1387046)] = QueueHelper.SearchFile(1387050);
			windowAvailable[(char)QueueHelper.SearchFile(1387054)] = QueueHelper.SearchFile(1387058);
			windowAvailable[(char)QueueHelper.SearchFile(1387062)] = QueueHelper.SearchFile(1387066);
			windowAvailable[(char)QueueHelper.SearchFile(1387070)] = QueueHelper.SearchFile(1387074);
			windowAvailable[(char)QueueHelper.SearchFile(1387078)] = QueueHelper.SearchFile(1387082);
			windowAvailable[(char)QueueHelper.SearchFile(1387086)] = QueueHelper.SearchFile(1387090);
			windowAvailable[(char)QueueHelper.SearchFile(1387094)] = QueueHelper.SearchFile(1387098);
			windowAvailable[(char)QueueHelper.SearchFile(1387102)] = QueueHelper.SearchFile(1387106);
			windowAvailable[(char)QueueHelper.SearchFile(1387110)] = QueueHelper.SearchFile(1387114);
			// Entry 16: key argument 1386998 + 8 × 15 = 1387118 and value argument 1387122, as the
			// formula predicts. Every line follows the same pattern, so the order of the lines
			// matters only where two keys collide, and then the lower line wins.
			windowAvailable[(char)QueueHelper.SearchFile(1387118)] = QueueHelper.SearchFile(1387122);
			windowAvailable[(char)QueueHelper.SearchFile(1387126)] = QueueHelper.SearchFile(1387130);
			windowAvailable[(char)QueueHelper.SearchFile(1387134)] = QueueHelper.SearchFile(1387138);
			windowAvailable[(char)QueueHelper.SearchFile(1387142)] = QueueHelper.SearchFile(1387146);
			windowAvailable[(char)QueueHelper.SearchFile(1387150)] = QueueHelper.SearchFile(1387154);
			windowAvailable[(char)QueueHelper.SearchFile(1387158)] = QueueHelper.SearchFile(1387162);
			windowAvailable[(char)QueueHelper.SearchFile(1387166)] = QueueHelper.SearchFile(1387170);
			windowAvailable[(char)QueueHelper.SearchFile(1387174)] = QueueHelper.SearchFile(1387178);
			windowAvailable[(char)QueueHelper.SearchFile(1387182)] = QueueHelper.SearchFile(1387186);
			windowAvailable[(char)QueueHelper.SearchFile(1387190)] = QueueHelper.SearchFile(1387194);
			windowAvailable[(char)QueueHelper.SearchFile(1387198)] = QueueHelper.SearchFile(1387202);
			windowAvailable[(char)QueueHelper.SearchFile(1387206)] = QueueHelper.SearchFile(1387210);
			windowAvailable[(char)QueueHelper.SearchFile(1387214)] = QueueHelper.SearchFile(1387218);
			windowAvailable[(char)QueueHelper.SearchFile(1387222)] = QueueHelper.SearchFile(1387226);
			windowAvailable[(char)QueueHelper.SearchFile(1387230)] = QueueHelper.SearchFile(1387234);
			windowAvailable[(char)QueueHelper.SearchFile(1387238)] = QueueHelper.SearchFile(1387242);
			windowAvailable[(char)QueueHelper.SearchFile(1387246)] = QueueHelper.SearchFile(1387250);
			windowAvailable[(char)QueueHelper.SearchFile(1387254)] = QueueHelper.SearchFile(1387258);
			windowAvailable[(char)QueueHelper.SearchFile(1387262)] = QueueHelper.SearchFile(1387266);
			windowAvailable[(char)QueueHelper.SearchFile(1387270)] = QueueHelper.SearchFile(1387274);
			// Entry 36: 1386998 + 8 × 35 = 1387278 for the key and 1387282 for the value.
			// Inserting a new pair here with arguments already used elsewhere would call
			// SearchFile on the same number twice. It would add the same key again only if
			// SearchFile returns the same result for the same argument.
			windowAvailable[(char)QueueHelper.SearchFile(1387278)] = QueueHelper.SearchFile(1387282);
			windowAvailable[(char)QueueHelper.SearchFile(1387286)] = QueueHelper.SearchFile(1387290);
			windowAvailable[(char)QueueHelper.SearchFile(1387294)] = QueueHelper.SearchFile(1387298);
			windowAvailable[(char)QueueHelper.SearchFile(1387302)] = QueueHelper.SearchFile(1387306);
			windowAvailable[(char)QueueHelper.SearchFile(1387310)] = QueueHelper.SearchFile(1387314);
			windowAvailable[(char)QueueHelper.SearchFile(1387318)] = QueueHelper.SearchFile(1387322);
			windowAvailable[(char)QueueHelper.SearchFile(1387326)] = QueueHelper.SearchFile(1387330);
			windowAvailable[(char)QueueHelper.SearchFile(1387334)] = QueueHelper.SearchFile(1387338);
			windowAvailable[(char)QueueHelper.SearchFile(1387342)] = QueueHelper.SearchFile(1387346);
			windowAvailable[(char)QueueHelper.SearchFile(1387350)] = QueueHelper.SearchFile(1387354);
			windowAvailable[(char)QueueHelper.SearchFile(1387358)] = QueueHelper.SearchFile(1387362);
			windowAvailable[(char)QueueHelper.SearchFile(1387366)] = QueueHelper.SearchFile(1387370);
			windowAvailable[(char)QueueHelper.SearchFile(1387374)] = QueueHelper.SearchFile(1387378);
			windowAvailable[(char)QueueHelper.SearchFile(1387382)] = QueueHelper.SearchFile(1387386);
			windowAvailable[(char)QueueHelper.SearchFile(1387390)] = QueueHelper.SearchFile(1387394);
			windowAvailable[(char)QueueHelper.SearchFile(1387398)] = QueueHelper.SearchFile(1387402);
			windowAvailable[(char)QueueHelper.SearchFile(1387406)] = QueueHelper.SearchFile(1387410);
			windowAvailable[(char)QueueHelper.SearchFile(1387414)] = QueueHelper.SearchFile(1387418);
			windowAvailable[(char)QueueHelper.SearchFile(1387422)] = QueueHelper.SearchFile(1387426);
			windowAvailable[(char)QueueHelper.SearchFile(1387430)] = QueueHelper.SearchFile(1387434);
			windowAvailable[(char)QueueHelper.SearchFile(1387438)] = QueueHelper.SearchFile(1387442);
			windowAvailable[(char)QueueHelper.SearchFile(1387446)] = QueueHelper.SearchFile(1387450);
			windowAvailable[(char)QueueHelper.SearchFile(1387454)] = QueueHelper.SearchFile(1387458);
			windowAvailable[(char)QueueHelper.SearchFile(1387462)] = QueueHelper.SearchFile(1387466);
			windowAvailable[(char)QueueHelper.SearchFile(1387470)] = QueueHelper.SearchFile(1387474);
			// Entry 61: key argument 1386998 + 480 = 1387478 and value argument 1387482. Each line
			// is independent of the others apart from the shared dictionary, so removing a line
			// drops that one mapping and shifts nothing else.
			windowAvailable[(char)QueueHelper.SearchFile(1387478)] = QueueHelper.SearchFile(1387482);
			windowAvailable[(char)QueueHelper.SearchFile(1387486)] = QueueHelper.SearchFile(1387490);
			windowAvailable[(char)QueueHelper.SearchFile(1387494)] = QueueHelper.SearchFile(1387498);
			windowAvailable[(char)QueueHelper.SearchFile(1387502)] = QueueHelper.SearchFile(1387506);
			windowAvailable[(char)QueueHelper.SearchFile(1387510)] = QueueHelper.SearchFile(1387514);
			windowAvailable[(char)QueueHelper.SearchFile(1387518)] = QueueHelper.SearchFile(1387522);
			windowAvailable[(char)QueueHelper.SearchFile(1387526)] = QueueHelper.SearchFile(1387530);
			windowAvailable[(char)QueueHelper.SearchFile(1387534)] = QueueHelper.SearchFile(1387538);
			windowAvailable[(char)QueueHelper.SearchFile(1387542)] = QueueHelper.SearchFile(1387546);
			windowAvailable[(char)QueueHelper.SearchFile(1387550)] = QueueHelper.SearchFile(1387554);
			windowAvailable[(char)QueueHelper.SearchFile(1387558)] = QueueHelper.SearchFile(1387562);
			windowAvailable[(char)QueueHelper.SearchFile(1387566)] = QueueHelper.SearchFile(1387570);
			windowAvailable[(char)QueueHelper.SearchFile(1387574)] = QueueHelper.SearchFile(1387578);
			windowAvailable[(char)QueueHelper.SearchFile(1387582)] = QueueHelper.SearchFile(1387586);
			windowAvailable[(char)QueueHelper.SearchFile(1387590)] = QueueHelper.SearchFile(1387594);
			windowAvailable[(char)QueueHelper.SearchFile(1387598)] = QueueHelper.SearchFile(1387602);
			windowAvailable[(char)QueueHelper.SearchFile(1387606)] = QueueHelper.SearchFile(1387610);
			windowAvailable[(char)QueueHelper.SearchFile(1387614)] = QueueHelper.SearchFile(1387618);
			windowAvailable[(char)QueueHelper.SearchFile(1387622)] = QueueHelper.SearchFile(1387626);
			windowAvailable[(char)QueueHelper.SearchFile(1387630)] = QueueHelper.SearchFile(1387634);
			windowAvailable[(char)QueueHelper.SearchFile(1387638)] = QueueHelper.SearchFile(1387642);
			windowAvailable[(char)QueueHelper.SearchFile(1387646)] = QueueHelper.SearchFile(1387650);
			windowAvailable[(char)QueueHelper.SearchFile(1387654)] = QueueHelper.SearchFile(1387658);
			windowAvailable[(char)QueueHelper.SearchFile(1387662)] = QueueHelper.SearchFile(1387666);
			windowAvailable[(char)QueueHelper.SearchFile(1387670)] = QueueHelper.SearchFile(1387674);
			// Entry 86: 1386998 + 8 × 85 = 1387678 for the key and 1387682 for the value. When
			// reading this table, a char that none of the 315 key calls produced is simply absent.
			// Dictionary's indexer throws KeyNotFoundException for such a char, while TryGetValue
			// returns false and the default int value 0.
			windowAvailable[(char)QueueHelper.SearchFile(1387678)] = QueueHelper.SearchFile(1387682);
			windowAvailable[(char)QueueHelper.SearchFile(1387686)] = QueueHelper.SearchFile(1387690);
			windowAvailable[(char)QueueHelper.SearchFile(1387694)] = QueueHelper.SearchFile(1387698);
			windowAvailable[(char)QueueHelper.SearchFile(1387702)] = QueueHelper.SearchFile(1387706);
			windowAvailable[(char)QueueHelper.SearchFile(1387710)] = QueueHelper.SearchFile(1387714);
			windowAvailable[(char)QueueHelper.SearchFile(1387718)] = QueueHelper.SearchFile(1387722);
			windowAvailable[(char)QueueHelper.SearchFile(1387726)] = QueueHelper.SearchFile(1387730);
			windowAvailable[(char)QueueHelper.SearchFile(1387734)] = QueueHelper.SearchFile(1387738);
			windowAvailable[(char)QueueHelper.SearchFile(1387742)] = QueueHelper.SearchFile(1387746);
			windowAvailable[(char)QueueHelper.SearchFile(1387750)] = QueueHelper.SearchFile(1387754);
			windowAvailable[(char)QueueHelper.SearchFile(1387758)] = QueueHelper.SearchFile(1387762);
			windowAvailable[(char)QueueHelper.SearchFile(1387766)] = QueueHelper.SearchFile(1387770);
			windowAvailable[(char)QueueHelper.SearchFile(1387774)] = QueueHelper.SearchFile(1387778);
			windowAvailable[(char)QueueHelper.SearchFile(1387782)] = QueueHelper.SearchFile(1387786);
			windowAvailable[(char)QueueHelper.SearchFile(1387790)] = QueueHelper.SearchFile(1387794);
			windowAvailable[(char)QueueHelper.SearchFile(1387798)] = QueueHelper.SearchFile(1387802);
			windowAvailable[(char)QueueHelper.SearchFile(1387806)] = QueueHelper.SearchFile(1387810);
			windowAvailable[(char)QueueHelper.SearchFile(1387814)] = QueueHelper.SearchFile(1387818);
			windowAvailable[(char)QueueHelper.SearchFile(1387822)] = QueueHelper.SearchFile(1387826);
			windowAvailable[(char)QueueHelper.SearchFile(1387830)] = QueueHelper.SearchFile(1387834);
			windowAvailable[(char)QueueHelper.SearchFile(1387838)] = QueueHelper.SearchFile(1387842);
			windowAvailable[(char)QueueHelper.SearchFile(1387846)] = QueueHelper.SearchFile(1387850);
			windowAvailable[(char)QueueHelper.SearchFile(1387854)] = QueueHelper.SearchFile(1387858);
			windowAvailable[(char)QueueHelper.SearchFile(1387862)] = QueueHelper.SearchFile(1387866);
			windowAvailable[(char)QueueHelper.SearchFile(1387870)] = QueueHelper.SearchFile(1387874);
			// Entry 111: 1386998 + 880 = 1387878 for the key and 1387882 for the value. The table
			// needs 630 SearchFile calls. Whatever those calls cost is paid in full each time
			// PublishReference runs, because no earlier result is reused.
			windowAvailable[(char)QueueHelper.SearchFile(1387878)] = QueueHelper.SearchFile(1387882);
			windowAvailable[(char)QueueHelper.SearchFile(1387886)] = QueueHelper.SearchFile(1387890);
			windowAvailable[(char)QueueHelper.SearchFile(1387894)] = QueueHelper.SearchFile(1387898);
			windowAvailable[(char)QueueHelper.SearchFile(1387902)] = QueueHelper.SearchFile(1387906);
			windowAvailable[(char)QueueHelper.SearchFile(1387910)] = QueueHelper.SearchFile(1387914);
			windowAvailable[(char)QueueHelper.SearchFile(1387918)] = QueueHelper.SearchFile(1387922);
			windowAvailable[(char)QueueHelper.SearchFile(1387926)] = QueueHelper.SearchFile(1387930);
			windowAvailable[(char)QueueHelper.SearchFile(1387934)] = QueueHelper.SearchFile(1387938);
			windowAvailable[(char)QueueHelper.SearchFile(1387942)] = QueueHelper.SearchFile(1387946);
			windowAvailable[(char)QueueHelper.SearchFile(1387950)] = QueueHelper.SearchFile(1387954);
			windowAvailable[(char)QueueHelper.SearchFile(1387958)] = QueueHelper.SearchFile(1387962);
			windowAvailable[(char)QueueHelper.SearchFile(1387966)] = QueueHelper.SearchFile(1387970);
			windowAvailable[(char)QueueHelper.SearchFile(1387974)] = QueueHelper.SearchFile(1387978);
			windowAvailable[(char)QueueHelper.SearchFile(1387982)] = QueueHelper.SearchFile(1387986);
			windowAvailable[(char)QueueHelper.SearchFile(1387990)] = QueueHelper.SearchFile(1387994);
			windowAvailable[(char)QueueHelper.SearchFile(1387998)] = QueueHelper.SearchFile(1388002);
			windowAvailable[(char)QueueHelper.SearchFile(1388006)] = QueueHelper.SearchFile(1388010);
			windowAvailable[(char)QueueHelper.SearchFile(1388014)] = QueueHelper.SearchFile(1388018);
			windowAvailable[(char)QueueHelper.SearchFile(1388022)] = QueueHelper.SearchFile(1388026);
			windowAvailable[(char)QueueHelper.SearchFile(1388030)] = QueueHelper.SearchFile(1388034);
			windowAvailable[(char)QueueHelper.SearchFile(1388038)] = QueueHelper.SearchFile(1388042);
			windowAvailable[(char)QueueHelper.SearchFile(1388046)] = QueueHelper.SearchFile(1388050);
			windowAvailable[(char)QueueHelper.SearchFile(1388054)] = QueueHelper.SearchFile(1388058);
			windowAvailable[(char)QueueHelper.SearchFile(1388062)] = QueueHelper.SearchFile(1388066);
			windowAvailable[(char)QueueHelper.SearchFile(1388070)] = QueueHelper.SearchFile(1388074);
			// Entry 136: 1386998 + 8 × 135 = 1388078 for the key and 1388082 for the value. Near
			// the middle of the list, the pattern still holds: the value argument is always the
			// key argument plus 4.
			windowAvailable[(char)QueueHelper.SearchFile(1388078)] = QueueHelper.SearchFile(1388082);
			windowAvailable[(char)QueueHelper.SearchFile(1388086)] = QueueHelper.SearchFile(1388090);
			windowAvailable[(char)QueueHelper.SearchFile(1388094)] = QueueHelper.SearchFile(1388098);
			windowAvailable[(char)QueueHelper.SearchFile(1388102)] = QueueHelper.SearchFile(1388106);
			windowAvailable[(char)QueueHelper.SearchFile(1388110)] = QueueHelper.SearchFile(1388114);
			windowAvailable[(char)QueueHelper.SearchFile(1388118)] = QueueHelper.SearchFile(1388122);
			windowAvailable[(char)QueueHelper.SearchFile(1388126)] = QueueHelper.SearchFile(1388130);
			windowAvailable[(char)QueueHelper.SearchFile(1388134)] = QueueHelper.SearchFile(1388138);
			windowAvailable[(char)QueueHelper.SearchFile(1388142)] = QueueHelper.SearchFile(1388146);
			windowAvailable[(char)QueueHelper.SearchFile(1388150)] = QueueHelper.SearchFile(1388154);
			windowAvailable[(char)QueueHelper.SearchFile(1388158)] = QueueHelper.SearchFile(1388162);
			windowAvailable[(char)QueueHelper.SearchFile(1388166)] = QueueHelper.SearchFile(1388170);
			windowAvailable[(char)QueueHelper.SearchFile(1388174)] = QueueHelper.SearchFile(1388178);
			windowAvailable[(char)QueueHelper.SearchFile(1388182)] = QueueHelper.SearchFile(1388186);
			windowAvailable[(char)QueueHelper.SearchFile(1388190)] = QueueHelper.SearchFile(1388194);
			windowAvailable[(char)QueueHelper.SearchFile(1388198)] = QueueHelper.SearchFile(1388202);
			windowAvailable[(char)QueueHelper.SearchFile(1388206)] = QueueHelper.SearchFile(1388210);
			windowAvailable[(char)QueueHelper.SearchFile(1388214)] = QueueHelper.SearchFile(1388218);
			windowAvailable[(char)QueueHelper.SearchFile(1388222)] = QueueHelper.SearchFile(1388226);
			windowAvailable[(char)QueueHelper.SearchFile(1388230)] = QueueHelper.SearchFile(1388234);
			windowAvailable[(char)QueueHelper.SearchFile(1388238)] = QueueHelper.SearchFile(1388242);
			windowAvailable[(char)QueueHelper.SearchFile(1388246)] = QueueHelper.SearchFile(1388250);
			windowAvailable[(char)QueueHelper.SearchFile(1388254)] = QueueHelper.SearchFile(1388258);
			windowAvailable[(char)QueueHelper.SearchFile(1388262)] = QueueHelper.SearchFile(1388266);
			windowAvailable[(char)QueueHelper.SearchFile(1388270)] = QueueHelper.SearchFile(1388274);
			// Entry 161: 1386998 + 1280 = 1388278 for the key and 1388282 for the value. The
			// dictionary was created without a capacity, so it grows by resizing as entries
			// arrive. The number and order of entries are set entirely by these lines.
			windowAvailable[(char)QueueHelper.SearchFile(1388278)] = QueueHelper.SearchFile(1388282);
			windowAvailable[(char)QueueHelper.SearchFile(1388286)] = QueueHelper.SearchFile(1388290);
			windowAvailable[(char)QueueHelper.SearchFile(1388294)] = QueueHelper.SearchFile(1388298);
			windowAvailable[(char)QueueHelper.SearchFile(1388302)] = QueueHelper.SearchFile(1388306);
			windowAvailable[(char)QueueHelper.SearchFile(1388310)] = QueueHelper.SearchFile(1388314);
			windowAvailable[(char)QueueHelper.SearchFile(1388318)] = QueueHelper.SearchFile(1388322);
			windowAvailable[(char)QueueHelper.SearchFile(1388326)] = QueueHelper.SearchFile(1388330);
			windowAvailable[(char)QueueHelper.SearchFile(1388334)] = QueueHelper.SearchFile(1388338);
			windowAvailable[(char)QueueHelper.SearchFile(1388342)] = QueueHelper.SearchFile(1388346);
			windowAvailable[(char)QueueHelper.SearchFile(1388350)] = QueueHelper.SearchFile(1388354);
			windowAvailable[(char)QueueHelper.SearchFile(1388358)] = QueueHelper.SearchFile(1388362);
			windowAvailable[(char)QueueHelper.SearchFile(1388366)] = QueueHelper.SearchFile(1388370);
			windowAvailable[(char)QueueHelper.SearchFile(1388374)] = QueueHelper.SearchFile(1388378);
			windowAvailable[(char)QueueHelper.SearchFile(1388382)] = QueueHelper.SearchFile(1388386);
			windowAvailable[(char)QueueHelper.SearchFile(1388390)] = QueueHelper.SearchFile(1388394);
			windowAvailable[(char)QueueHelper.SearchFile(1388398)] = QueueHelper.SearchFile(1388402);
			windowAvailable[(char)QueueHelper.SearchFile(1388406)] = QueueHelper.SearchFile(1388410);
			windowAvailable[(char)QueueHelper.SearchFile(1388414)] = QueueHelper.SearchFile(1388418);
			windowAvailable[(char)QueueHelper.SearchFile(1388422)] = QueueHelper.SearchFile(1388426);
			windowAvailable[(char)QueueHelper.SearchFile(1388430)] = QueueHelper.SearchFile(1388434);
			windowAvailable[(char)QueueHelper.SearchFile(1388438)] = QueueHelper.SearchFile(1388442);
			windowAvailable[(char)QueueHelper.SearchFile(1388446)] = QueueHelper.SearchFile(1388450);
			windowAvailable[(char)QueueHelper.SearchFile(1388454)] = QueueHelper.SearchFile(1388458);
			windowAvailable[(char)QueueHelper.SearchFile(1388462)] = QueueHelper.SearchFile(1388466);
			windowAvailable[(char)QueueHelper.SearchFile(1388470)] = QueueHelper.SearchFile(1388474);
			// Entry 186: 1386998 + 8 × 185 = 1388478 for the key and 1388482 for the value. Values
			// are stored as they come back from SearchFile, with no range check. Negative numbers,
			// zero and repeated values are all kept; only the keys have to be distinct to survive.
			windowAvailable[(char)QueueHelper.SearchFile(1388478)] = QueueHelper.SearchFile(1388482);
			windowAvailable[(char)QueueHelper.SearchFile(1388486)] = QueueHelper.SearchFile(1388490);
			windowAvailable[(char)QueueHelper.SearchFile(1388494)] = QueueHelper.SearchFile(1388498);
			windowAvailable[(char)QueueHelper.SearchFile(1388502)] = QueueHelper.SearchFile(1388506);
			windowAvailable[(char)QueueHelper.SearchFile(1388510)] = QueueHelper.SearchFile(1388514);
			windowAvailable[(char)QueueHelper.SearchFile(1388518)] = QueueHelper.SearchFile(1388522);
			windowAvailable[(char)QueueHelper.SearchFile(1388526)] = QueueHelper.SearchFile(1388530);
			windowAvailable[(char)QueueHelper.SearchFile(1388534)] = QueueHelper.SearchFile(1388538);
			windowAvailable[(char)QueueHelper.SearchFile(1388542)] = QueueHelper.SearchFile(1388546);
			windowAvailable[(char)QueueHelper.SearchFile(1388550)] = QueueHelper.SearchFile(1388554);
			windowAvailable[(char)QueueHelper.SearchFile(1388558)] = QueueHelper.SearchFile(1388562);
			windowAvailable[(char)QueueHelper.SearchFile(1388566)] = QueueHelper.SearchFile(1388570);
			windowAvailable[(char)QueueHelper.SearchFile(1388574)] = QueueHelper.SearchFile(1388578);
			windowAvailable[(char)QueueHelper.SearchFile(1388582)] = QueueHelper.SearchFile(1388586);
			windowAvailable[(char)QueueHelper.SearchFile(1388590)] = QueueHelper.SearchFile(1388594);
			windowAvailable[(char)QueueHelper.SearchFile(1388598)] = QueueHelper.SearchFile(1388602);
			windowAvailable[(char)QueueHelper.SearchFile(1388606)] = QueueHelper.SearchFile(1388610);
			windowAvailable[(char)QueueHelper.SearchFile(1388614)] = QueueHelper.SearchFile(1388618);
			windowAvailable[(char)QueueHelper.SearchFile(1388622)] = QueueHelper.SearchFile(1388626);
			windowAvailable[(char)QueueHelper.SearchFile(1388630)] = QueueHelper.SearchFile(1388634);
			windowAvailable[(char)QueueHelper.SearchFile(1388638)] = QueueHelper.SearchFile(1388642);
			windowAvailable[(char)QueueHelper.SearchFile(1388646)] = QueueHelper.SearchFile(1388650);
			windowAvailable[(char)QueueHelper.SearchFile(1388654)] = QueueHelper.SearchFile(1388658);
			windowAvailable[(char)QueueHelper.SearchFile(1388662)] = QueueHelper.SearchFile(1388666);
			windowAvailable[(char)QueueHelper.SearchFile(1388670)] = QueueHelper.SearchFile(1388674);
			// Entry 211: 1386998 + 1680 = 1388678 for the key and 1388682 for the value. A key
			// cast from a number between 0 and 65535 keeps that exact number as its char code.
			// Only larger or negative numbers are wrapped by the unchecked cast.
			windowAvailable[(char)QueueHelper.SearchFile(1388678)] = QueueHelper.SearchFile(1388682);
			windowAvailable[(char)QueueHelper.SearchFile(1388686)] = QueueHelper.SearchFile(1388690);
			windowAvailable[(char)QueueHelper.SearchFile(1388694)] = QueueHelper.SearchFile(1388698);
			windowAvailable[(char)QueueHelper.SearchFile(1388702)] = QueueHelper.SearchFile(1388706);
			windowAvailable[(char)QueueHelper.SearchFile(1388710)] = QueueHelper.SearchFile(1388714);
			windowAvailable[(char)QueueHelper.SearchFile(1388718)] = QueueHelper.SearchFile(1388722);
			windowAvailable[(char)QueueHelper.SearchFile(1388726)] = QueueHelper.SearchFile(1388730);
			windowAvailable[(char)QueueHelper.SearchFile(1388734)] = QueueHelper.SearchFile(1388738);
			windowAvailable[(char)QueueHelper.SearchFile(1388742)] = QueueHelper.SearchFile(1388746);
			windowAvailable[(char)QueueHelper.SearchFile(1388750)] = QueueHelper.SearchFile(1388754);
			windowAvailable[(char)QueueHelper.SearchFile(1388758)] = QueueHelper.SearchFile(1388762);
			windowAvailable[(char)QueueHelper.SearchFile(1388766)] = QueueHelper.SearchFile(1388770);
			windowAvailable[(char)QueueHelper.SearchFile(1388774)] = QueueHelper.SearchFile(1388778);
			windowAvailable[(char)QueueHelper.SearchFile(1388782)] = QueueHelper.SearchFile(1388786);
			windowAvailable[(char)QueueHelper.SearchFile(1388790)] = QueueHelper.SearchFile(1388794);
			windowAvailable[(char)QueueHelper.SearchFile(1388798)] = QueueHelper.SearchFile(1388802);
			windowAvailable[(char)QueueHelper.SearchFile(1388806)] = QueueHelper.SearchFile(1388810);
			windowAvailable[(char)QueueHelper.SearchFile(1388814)] = QueueHelper.SearchFile(1388818);
			windowAvailable[(char)QueueHelper.SearchFile(1388822)] = QueueHelper.SearchFile(1388826);
			windowAvailable[(char)QueueHelper.SearchFile(1388830)] = QueueHelper.SearchFile(1388834);
			windowAvailable[(char)QueueHelper.SearchFile(1388838)] = QueueHelper.SearchFile(1388842);
			windowAvailable[(char)QueueHelper.SearchFile(1388846)] = QueueHelper.SearchFile(1388850);
			windowAvailable[(char)QueueHelper.SearchFile(1388854)] = QueueHelper.SearchFile(1388858);
			windowAvailable[(char)QueueHelper.SearchFile(1388862)] = QueueHelper.SearchFile(1388866);
			windowAvailable[(char)QueueHelper.SearchFile(1388870)] = QueueHelper.SearchFile(1388874);
			// Entry 236: 1386998 + 8 × 235 = 1388878 for the key and 1388882 for the value. If the
			// project compiles with overflow checking turned on, an out-of-range key number would
			// throw OverflowException here instead of wrapping. The method would then stop with
			// the table partly filled.
			windowAvailable[(char)QueueHelper.SearchFile(1388878)] = QueueHelper.SearchFile(1388882);
			windowAvailable[(char)QueueHelper.SearchFile(1388886)] = QueueHelper.SearchFile(1388890);
			windowAvailable[(char)QueueHelper.SearchFile(1388894)] = QueueHelper.SearchFile(1388898);
			windowAvailable[(char)QueueHelper.SearchFile(1388902)] = QueueHelper.SearchFile(1388906);
			windowAvailable[(char)QueueHelper.SearchFile(1388910)] = QueueHelper.SearchFile(1388914);
			windowAvailable[(char)QueueHelper.SearchFile(1388918)] = QueueHelper.SearchFile(1388922);
			windowAvailable[(char)QueueHelper.SearchFile(1388926)] = QueueHelper.SearchFile(1388930);
			windowAvailable[(char)QueueHelper.SearchFile(1388934)] = QueueHelper.SearchFile(1388938);
			windowAvailable[(char)QueueHelper.SearchFile(1388942)] = QueueHelper.SearchFile(1388946);
			windowAvailable[(char)QueueHelper.SearchFile(1388950)] = QueueHelper.SearchFile(1388954);
			windowAvailable[(char)QueueHelper.SearchFile(1388958)] = QueueHelper.SearchFile(1388962);
			windowAvailable[(char)QueueHelper.SearchFile(1388966)] = QueueHelper.SearchFile(1388970);
			windowAvailable[(char)QueueHelper.SearchFile(1388974)] = QueueHelper.SearchFile(1388978);
			windowAvailable[(char)QueueHelper.SearchFile(1388982)] = QueueHelper.SearchFile(1388986);
			windowAvailable[(char)QueueHelper.SearchFile(1388990)] = QueueHelper.SearchFile(1388994);
			windowAvailable[(char)QueueHelper.SearchFile(1388998)] = QueueHelper.SearchFile(1389002);
			windowAvailable[(char)QueueHelper.SearchFile(1389006)] = QueueHelper.SearchFile(1389010);
			windowAvailable[(char)QueueHelper.SearchFile(1389014)] = QueueHelper.SearchFile(1389018);
			windowAvailable[(char)QueueHelper.SearchFile(1389022)] = QueueHelper.SearchFile(1389026);
			windowAvailable[(char)QueueHelper.SearchFile(1389030)] = QueueHelper.SearchFile(1389034);
			windowAvailable[(char)QueueHelper.SearchFile(1389038)] = QueueHelper.SearchFile(1389042);
			windowAvailable[(char)QueueHelper.SearchFile(1389046)] = QueueHelper.SearchFile(1389050);
			windowAvailable[(char)QueueHelper.SearchFile(1389054)] = QueueHelper.SearchFile(1389058);
			windowAvailable[(char)QueueHelper.SearchFile(1389062)] = QueueHelper.SearchFile(1389066);
			windowAvailable[(char)QueueHelper.SearchFile(1389070)] = QueueHelper.SearchFile(1389074);
			// Entry 261: 1386998 + 2080 = 1389078 for the key and 1389082 for the value. The next
			// step in the sequence after the last line is 1389518, so a pair added after the last
			// line would use 1389518 and 1389522 to keep the pattern.
			windowAvailable[(char)QueueHelper.SearchFile(1389078)] = QueueHelper.SearchFile(1389082);
			windowAvailable[(char)QueueHelper.SearchFile(1389086)] = QueueHelper.SearchFile(1389090);
			windowAvailable[(char)QueueHelper.SearchFile(1389094)] = QueueHelper.SearchFile(1389098);
			windowAvailable[(char)QueueHelper.SearchFile(1389102)] = QueueHelper.SearchFile(1389106);
			windowAvailable[(char)QueueHelper.SearchFile(1389110)] = QueueHelper.SearchFile(1389114);
			windowAvailable[(char)QueueHelper.SearchFile(1389118)] = QueueHelper.SearchFile(1389122);
			windowAvailable[(char)QueueHelper.SearchFile(1389126)] = QueueHelper.SearchFile(1389130);
			windowAvailable[(char)QueueHelper.SearchFile(1389134)] = QueueHelper.SearchFile(1389138);
			windowAvailable[(char)QueueHelper.SearchFile(1389142)] = QueueHelper.SearchFile(1389146);
			windowAvailable[(char)QueueHelper.SearchFile(1389150)] = QueueHelper.SearchFile(1389154);
			windowAvailable[(char)QueueHelper.SearchFile(1389158)] = QueueHelper.SearchFile(1389162);
			windowAvailable[(char)QueueHelper.SearchFile(1389166)] = QueueHelper.SearchFile(1389170);
			windowAvailable[(char)QueueHelper.SearchFile(1389174)] = QueueHelper.SearchFile(1389178);
			windowAvailable[(char)QueueHelper.SearchFile(1389182)] = QueueHelper.SearchFile(1389186);
			windowAvailable[(char)QueueHelper.SearchFile(1389190)] = QueueHelper.SearchFile(1389194);
			windowAvailable[(char)QueueHelper.SearchFile(1389198)] = QueueHelper.SearchFile(1389202);
			windowAvailable[(char)QueueHelper.SearchFile(1389206)] = QueueHelper.SearchFile(1389210);
			windowAvailable[(char)QueueHelper.SearchFile(1389214)] = QueueHelper.SearchFile(1389218);
			windowAvailable[(char)QueueHelper.SearchFile(1389222)] = QueueHelper.SearchFile(1389226);
			windowAvailable[(char)QueueHelper.SearchFile(1389230)] = QueueHelper.SearchFile(1389234);
			windowAvailable[(char)QueueHelper.SearchFile(1389238)] = QueueHelper.SearchFile(1389242);
			windowAvailable[(char)QueueHelper.SearchFile(1389246)] = QueueHelper.SearchFile(1389250);
			windowAvailable[(char)QueueHelper.SearchFile(1389254)] = QueueHelper.SearchFile(1389258);
			windowAvailable[(char)QueueHelper.SearchFile(1389262)] = QueueHelper.SearchFile(1389266);
			windowAvailable[(char)QueueHelper.SearchFile(1389270)] = QueueHelper.SearchFile(1389274);
			// Entry 286: 1386998 + 8 × 285 = 1389278 for the key and 1389282 for the value.
			// Twenty-nine more pairs follow, each 8 higher than the one before.
			windowAvailable[(char)QueueHelper.SearchFile(1389278)] = QueueHelper.SearchFile(1389282);
			windowAvailable[(char)QueueHelper.SearchFile(1389286)] = QueueHelper.SearchFile(1389290);
			windowAvailable[(char)QueueHelper.SearchFile(1389294)] = QueueHelper.SearchFile(1389298);
			windowAvailable[(char)QueueHelper.SearchFile(1389302)] = QueueHelper.SearchFile(1389306);
			windowAvailable[(char)QueueHelper.SearchFile(1389310)] = QueueHelper.SearchFile(1389314);
			windowAvailable[(char)QueueHelper.SearchFile(1389318)] = QueueHelper.SearchFile(1389322);
			windowAvailable[(char)QueueHelper.SearchFile(1389326)] = QueueHelper.SearchFile(1389330);
			windowAvailable[(char)QueueHelper.SearchFile(1389334)] = QueueHelper.SearchFile(1389338);
			windowAvailable[(char)QueueHelper.SearchFile(1389342)] = QueueHelper.SearchFile(1389346);
			windowAvailable[(char)QueueHelper.SearchFile(1389350)] = QueueHelper.SearchFile(1389354);
			windowAvailable[(char)QueueHelper.SearchFile(1389358)] = QueueHelper.SearchFile(1389362);
			windowAvailable[(char)QueueHelper.SearchFile(1389366)] = QueueHelper.SearchFile(1389370);
			windowAvailable[(char)QueueHelper.SearchFile(1389374)] = QueueHelper.SearchFile(1389378);
			windowAvailable[(char)QueueHelper.SearchFile(1389382)] = QueueHelper.SearchFile(1389386);
			windowAvailable[(char)QueueHelper.SearchFile(1389390)] = QueueHelper.SearchFile(1389394);
			windowAvailable[(char)QueueHelper.SearchFile(1389398)] = QueueHelper.SearchFile(1389402);
			windowAvailable[(char)QueueHelper.SearchFile(1389406)] = QueueHelper.SearchFile(1389410);
			windowAvailable[(char)QueueHelper.SearchFile(1389414)] = QueueHelper.SearchFile(1389418);
			windowAvailable[(char)QueueHelper.SearchFile(1389422)] = QueueHelper.SearchFile(1389426);
			windowAvailable[(char)QueueHelper.SearchFile(1389430)] = QueueHelper.SearchFile(1389434);
			windowAvailable[(char)QueueHelper.SearchFile(1389438)] = QueueHelper.SearchFile(1389442);
			windowAvailable[(char)QueueHelper.SearchFile(1389446)] = QueueHelper.SearchFile(1389450);
			windowAvailable[(char)QueueHelper.SearchFile(1389454)] = QueueHelper.SearchFile(1389458);
			windowAvailable[(char)QueueHelper.SearchFile(1389462)] = QueueHelper.SearchFile(1389466);
			windowAvailable[(char)QueueHelper.SearchFile(1389470)] = QueueHelper.SearchFile(1389474);
			windowAvailable[(char)QueueHelper.SearchFile(1389478)] = QueueHelper.SearchFile(1389482);
			windowAvailable[(char)QueueHelper.SearchFile(1389486)] = QueueHelper.SearchFile(1389490);
			windowAvailable[(char)QueueHelper.SearchFile(1389494)] = QueueHelper.SearchFile(1389498);
			windowAvailable[(char)QueueHelper.SearchFile(1389502)] = QueueHelper.SearchFile(1389506);
			// Entry 315, the last: 1386998 + 8 × 314 = 1389510 for the key and 1389514 for the
			// value, which closes the run of 630 arguments. After this line the table holds up to
			// 315 mappings, fewer if any keys collided. No step follows that freezes the
			// dictionary or makes it read-only, so other code can still change it through the
			// field.
			windowAvailable[(char)QueueHelper.SearchFile(1389510)] = QueueHelper.SearchFile(1389514);

		}
    }
}
