/*
 * Rebuilds the static lookup queryDisposed, pairing string keys from LineManager.ExtractControl
 * with integer values from QueueHelper.SearchFile, one pair per statement across 223 statements.
 * PrintTemplate is the only method here. It takes no input and returns nothing, so its whole
 * effect is the new Dictionary<string, int> it leaves in the shared field, and its entries exist
 * only once it has run. The value arguments rise in steps of four from 111950 to 112838, while the
 * key arguments follow no order. Because every pair is written through the indexer, not Add, a key
 * produced more than once keeps the value from its last write instead of throwing.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    partial class WindowQueue : ControlStream
    {
        /// <summary>
        /// Its only output is the table left in queryDisposed. Each call repeats all 223
        /// ExtractControl and SearchFile calls and builds the table from scratch, so calling it
        /// again refreshes the entries instead of adding to them.
        /// </summary>
        static void PrintTemplate()
        {
            // A new dictionary is assigned before any entry is written, so whatever queryDisposed
            // held before is discarded, not merged. The default string comparer compares ordinally
            // and is case-sensitive, so two keys that differ only in letter case stay separate
            // entries. Code that reads queryDisposed while this method is still running sees a
            // table that is only partly filled.
            queryDisposed = new Dictionary<string, int>();
            // Each statement follows the same steps: the key is evaluated first, then the value,
            // and then the pair is stored through the indexer. For example, this first pair stores
            // the string returned for 351050 together with the integer returned for 111950. If
            // ExtractControl returns null, the indexer throws ArgumentNullException, and the
            // method stops with only the earlier pairs stored.
            queryDisposed[LineManager.ExtractControl(351050)] = QueueHelper.SearchFile(111950);
            // The value argument grows by exactly four per statement: 111950 on the line above,
            // 111954 here, and so on to the end. The method itself never depends on that step. It
            // is only the pattern the arguments follow, so a new line can use any argument without
            // affecting the others.
            queryDisposed[LineManager.ExtractControl(351061)] = QueueHelper.SearchFile(111954);
            // The table keeps the integers SearchFile returned during this call. Later lookups
            // read the stored number and do not call SearchFile again, so if SearchFile would
            // later return something different, the table shows the change only after this method
            // runs again.
            queryDisposed[LineManager.ExtractControl(351074)] = QueueHelper.SearchFile(111958);
            queryDisposed[LineManager.ExtractControl(351091)] = QueueHelper.SearchFile(111962);
            queryDisposed[LineManager.ExtractControl(351112)] = QueueHelper.SearchFile(111966);
            queryDisposed[LineManager.ExtractControl(351125)] = QueueHelper.SearchFile(111970);
            queryDisposed[LineManager.ExtractControl(351140)] = QueueHelper.SearchFile(111974);
            queryDisposed[LineManager.ExtractControl(351896)] = QueueHelper.SearchFile(111978);
            queryDisposed[LineManager.ExtractControl(351180)] = QueueHelper.SearchFile(111982);
            queryDisposed[LineManager.ExtractControl(351199)] = QueueHelper.SearchFile(111986);
            queryDisposed[LineManager.ExtractControl(351220)] = QueueHelper.SearchFile(111990);
            queryDisposed[LineManager.ExtractControl(351237)] = QueueHelper.SearchFile(111994);
            queryDisposed[LineManager.ExtractControl(351246)] = QueueHelper.SearchFile(111998);
            // Key argument 351257 is used again much further down, with SearchFile(112510). Both
            // are indexer writes, so if ExtractControl returns the same string both times, the
            // value from SearchFile(112002) stored here is replaced by the later one.
            queryDisposed[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(112002);
            queryDisposed[LineManager.ExtractControl(351270)] = QueueHelper.SearchFile(112006);
            queryDisposed[LineManager.ExtractControl(351283)] = QueueHelper.SearchFile(112010);
            queryDisposed[LineManager.ExtractControl(351294)] = QueueHelper.SearchFile(112014);
            queryDisposed[LineManager.ExtractControl(351303)] = QueueHelper.SearchFile(112018);
            queryDisposed[LineManager.ExtractControl(351310)] = QueueHelper.SearchFile(112022);
            queryDisposed[LineManager.ExtractControl(351317)] = QueueHelper.SearchFile(112026);
            queryDisposed[LineManager.ExtractControl(351328)] = QueueHelper.SearchFile(112030);
            queryDisposed[LineManager.ExtractControl(351337)] = QueueHelper.SearchFile(112034);
            queryDisposed[LineManager.ExtractControl(351346)] = QueueHelper.SearchFile(112038);
            queryDisposed[LineManager.ExtractControl(351353)] = QueueHelper.SearchFile(112042);
            queryDisposed[LineManager.ExtractControl(351364)] = QueueHelper.SearchFile(112046);
            queryDisposed[LineManager.ExtractControl(351375)] = QueueHelper.SearchFile(112050);
            queryDisposed[LineManager.ExtractControl(351384)] = QueueHelper.SearchFile(112054);
            queryDisposed[LineManager.ExtractControl(351395)] = QueueHelper.SearchFile(112058);
            queryDisposed[LineManager.ExtractControl(351414)] = QueueHelper.SearchFile(112062);
            queryDisposed[LineManager.ExtractControl(351423)] = QueueHelper.SearchFile(112066);
            queryDisposed[LineManager.ExtractControl(351434)] = QueueHelper.SearchFile(112070);
            queryDisposed[LineManager.ExtractControl(351449)] = QueueHelper.SearchFile(112074);
            queryDisposed[LineManager.ExtractControl(351466)] = QueueHelper.SearchFile(112078);
            // The key arguments are not ordered: after a run of values in the 351 thousands, this
            // line uses 1308 and the next uses 13899. A Dictionary lookup does not depend on
            // insertion order, so statement order matters only where the same key is written
            // twice.
            queryDisposed[LineManager.ExtractControl(1308)] = QueueHelper.SearchFile(112082);
            // The calls run one after another in the order written, so an exception from either
            // ExtractControl or SearchFile stops the build at that statement and leaves only the
            // pairs already written.
            queryDisposed[LineManager.ExtractControl(13899)] = QueueHelper.SearchFile(112086);
            queryDisposed[LineManager.ExtractControl(351471)] = QueueHelper.SearchFile(112090);
            queryDisposed[LineManager.ExtractControl(351474)] = QueueHelper.SearchFile(112094);
            queryDisposed[LineManager.ExtractControl(351477)] = QueueHelper.SearchFile(112098);
            queryDisposed[LineManager.ExtractControl(345133)] = QueueHelper.SearchFile(112102);
            queryDisposed[LineManager.ExtractControl(351480)] = QueueHelper.SearchFile(112106);
            queryDisposed[LineManager.ExtractControl(26663)] = QueueHelper.SearchFile(112110);
            queryDisposed[LineManager.ExtractControl(351483)] = QueueHelper.SearchFile(112114);
            queryDisposed[LineManager.ExtractControl(351486)] = QueueHelper.SearchFile(112118);
            queryDisposed[LineManager.ExtractControl(351489)] = QueueHelper.SearchFile(112122);
            queryDisposed[LineManager.ExtractControl(351492)] = QueueHelper.SearchFile(112126);
            queryDisposed[LineManager.ExtractControl(351495)] = QueueHelper.SearchFile(112130);
            queryDisposed[LineManager.ExtractControl(351498)] = QueueHelper.SearchFile(112134);
            queryDisposed[LineManager.ExtractControl(351501)] = QueueHelper.SearchFile(112138);
            queryDisposed[LineManager.ExtractControl(351504)] = QueueHelper.SearchFile(112142);
            queryDisposed[LineManager.ExtractControl(351507)] = QueueHelper.SearchFile(112146);
            queryDisposed[LineManager.ExtractControl(351510)] = QueueHelper.SearchFile(112150);
            queryDisposed[LineManager.ExtractControl(351513)] = QueueHelper.SearchFile(112154);
            queryDisposed[LineManager.ExtractControl(351516)] = QueueHelper.SearchFile(112158);
            queryDisposed[LineManager.ExtractControl(15977)] = QueueHelper.SearchFile(112162);
            queryDisposed[LineManager.ExtractControl(351519)] = QueueHelper.SearchFile(112166);
            queryDisposed[LineManager.ExtractControl(351522)] = QueueHelper.SearchFile(112170);
            queryDisposed[LineManager.ExtractControl(1311)] = QueueHelper.SearchFile(112174);
            queryDisposed[LineManager.ExtractControl(351525)] = QueueHelper.SearchFile(112178);
            queryDisposed[LineManager.ExtractControl(340585)] = QueueHelper.SearchFile(112182);
            queryDisposed[LineManager.ExtractControl(351528)] = QueueHelper.SearchFile(112186);
            queryDisposed[LineManager.ExtractControl(351551)] = QueueHelper.SearchFile(112190);
            queryDisposed[LineManager.ExtractControl(351570)] = QueueHelper.SearchFile(112194);
            queryDisposed[LineManager.ExtractControl(351595)] = QueueHelper.SearchFile(112198);
            queryDisposed[LineManager.ExtractControl(351618)] = QueueHelper.SearchFile(112202);
            queryDisposed[LineManager.ExtractControl(352318)] = QueueHelper.SearchFile(112206);
            queryDisposed[LineManager.ExtractControl(351658)] = QueueHelper.SearchFile(112210);
            queryDisposed[LineManager.ExtractControl(351661)] = QueueHelper.SearchFile(112214);
            queryDisposed[LineManager.ExtractControl(351664)] = QueueHelper.SearchFile(112218);
            queryDisposed[LineManager.ExtractControl(349728)] = QueueHelper.SearchFile(112222);
            queryDisposed[LineManager.ExtractControl(351667)] = QueueHelper.SearchFile(112226);
            queryDisposed[LineManager.ExtractControl(31272)] = QueueHelper.SearchFile(112230);
            queryDisposed[LineManager.ExtractControl(29457)] = QueueHelper.SearchFile(112234);
            queryDisposed[LineManager.ExtractControl(351670)] = QueueHelper.SearchFile(112238);
            queryDisposed[LineManager.ExtractControl(351673)] = QueueHelper.SearchFile(112242);
            queryDisposed[LineManager.ExtractControl(351676)] = QueueHelper.SearchFile(112246);
            queryDisposed[LineManager.ExtractControl(29465)] = QueueHelper.SearchFile(112250);
            queryDisposed[LineManager.ExtractControl(26645)] = QueueHelper.SearchFile(112254);
            queryDisposed[LineManager.ExtractControl(351679)] = QueueHelper.SearchFile(112258);
            queryDisposed[LineManager.ExtractControl(26660)] = QueueHelper.SearchFile(112262);
            queryDisposed[LineManager.ExtractControl(351682)] = QueueHelper.SearchFile(112266);
            queryDisposed[LineManager.ExtractControl(351685)] = QueueHelper.SearchFile(112270);
            queryDisposed[LineManager.ExtractControl(351688)] = QueueHelper.SearchFile(112274);
            queryDisposed[LineManager.ExtractControl(351691)] = QueueHelper.SearchFile(112278);
            queryDisposed[LineManager.ExtractControl(351694)] = QueueHelper.SearchFile(112282);
            queryDisposed[LineManager.ExtractControl(351697)] = QueueHelper.SearchFile(112286);
            queryDisposed[LineManager.ExtractControl(26657)] = QueueHelper.SearchFile(112290);
            queryDisposed[LineManager.ExtractControl(351700)] = QueueHelper.SearchFile(112294);
            queryDisposed[LineManager.ExtractControl(351703)] = QueueHelper.SearchFile(112298);
            queryDisposed[LineManager.ExtractControl(1314)] = QueueHelper.SearchFile(112302);
            queryDisposed[LineManager.ExtractControl(351706)] = QueueHelper.SearchFile(112306);
            queryDisposed[LineManager.ExtractControl(351709)] = QueueHelper.SearchFile(112310);
            queryDisposed[LineManager.ExtractControl(351712)] = QueueHelper.SearchFile(112314);
            queryDisposed[LineManager.ExtractControl(351731)] = QueueHelper.SearchFile(112318);
            queryDisposed[LineManager.ExtractControl(351738)] = QueueHelper.SearchFile(112322);
            queryDisposed[LineManager.ExtractControl(351759)] = QueueHelper.SearchFile(112326);
            // 352130 is the most repeated key argument in the method, used seven times. This first
            // write for it is replaced by each later write with the same argument, so the value
            // from SearchFile(112330) does not survive to the end.
            queryDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(112330);
            queryDisposed[LineManager.ExtractControl(358090)] = QueueHelper.SearchFile(112334);
            // This is the second write for 352130. SearchFile(112338) replaces the value stored
            // two lines above. A repeated key updates the existing entry and does not add to the
            // count.
            queryDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(112338);
            queryDisposed[LineManager.ExtractControl(352143)] = QueueHelper.SearchFile(112342);
            queryDisposed[LineManager.ExtractControl(351851)] = QueueHelper.SearchFile(112346);
            queryDisposed[LineManager.ExtractControl(352172)] = QueueHelper.SearchFile(112350);
            queryDisposed[LineManager.ExtractControl(352253)] = QueueHelper.SearchFile(112354);
            queryDisposed[LineManager.ExtractControl(352050)] = QueueHelper.SearchFile(112358);
            queryDisposed[LineManager.ExtractControl(352063)] = QueueHelper.SearchFile(112362);
            queryDisposed[LineManager.ExtractControl(352340)] = QueueHelper.SearchFile(112366);
            queryDisposed[LineManager.ExtractControl(352270)] = QueueHelper.SearchFile(112370);
            queryDisposed[LineManager.ExtractControl(353364)] = QueueHelper.SearchFile(112374);
            queryDisposed[LineManager.ExtractControl(351971)] = QueueHelper.SearchFile(112378);
            queryDisposed[LineManager.ExtractControl(352572)] = QueueHelper.SearchFile(112382);
            // This is the third write for 352130, and the entry now holds the value from
            // SearchFile(112386). SearchFile is still called for every repeat, even though only
            // the last result is kept.
            queryDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(112386);
            queryDisposed[LineManager.ExtractControl(353477)] = QueueHelper.SearchFile(112390);
            // This is the fourth write for 352130, replacing the value with SearchFile(112394).
            queryDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(112394);
            // This is the fifth write for 352130, directly after the fourth, so the value from
            // SearchFile(112394) is replaced by SearchFile(112398) before anything in this method
            // could read it.
            queryDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(112398);
            queryDisposed[LineManager.ExtractControl(351639)] = QueueHelper.SearchFile(112402);
            queryDisposed[LineManager.ExtractControl(351159)] = QueueHelper.SearchFile(112406);
            queryDisposed[LineManager.ExtractControl(351919)] = QueueHelper.SearchFile(112410);
            queryDisposed[LineManager.ExtractControl(352197)] = QueueHelper.SearchFile(112414);
            // This is the sixth write for 352130, and the entry now holds the value from
            // SearchFile(112418).
            queryDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(112418);
            queryDisposed[LineManager.ExtractControl(352037)] = QueueHelper.SearchFile(112422);
            queryDisposed[LineManager.ExtractControl(352505)] = QueueHelper.SearchFile(112426);
            queryDisposed[LineManager.ExtractControl(352361)] = QueueHelper.SearchFile(112430);
            queryDisposed[LineManager.ExtractControl(352725)] = QueueHelper.SearchFile(112434);
            queryDisposed[LineManager.ExtractControl(353829)] = QueueHelper.SearchFile(112438);
            queryDisposed[LineManager.ExtractControl(351998)] = QueueHelper.SearchFile(112442);
            queryDisposed[LineManager.ExtractControl(352650)] = QueueHelper.SearchFile(112446);
            // This is the seventh and last write for 352130, so once the method finishes, the
            // entry for that key holds the value from SearchFile(112450). Removing this line would
            // leave the value from SearchFile(112418) instead.
            queryDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(112450);
            queryDisposed[LineManager.ExtractControl(353942)] = QueueHelper.SearchFile(112454);
            queryDisposed[LineManager.ExtractControl(353458)] = QueueHelper.SearchFile(112458);
            queryDisposed[LineManager.ExtractControl(351780)] = QueueHelper.SearchFile(112462);
            queryDisposed[LineManager.ExtractControl(351801)] = QueueHelper.SearchFile(112466);
            queryDisposed[LineManager.ExtractControl(351810)] = QueueHelper.SearchFile(112470);
            queryDisposed[LineManager.ExtractControl(351879)] = QueueHelper.SearchFile(112474);
            queryDisposed[LineManager.ExtractControl(351844)] = QueueHelper.SearchFile(112478);
            queryDisposed[LineManager.ExtractControl(352830)] = QueueHelper.SearchFile(112482);
            queryDisposed[LineManager.ExtractControl(351864)] = QueueHelper.SearchFile(112486);
            queryDisposed[LineManager.ExtractControl(352415)] = QueueHelper.SearchFile(112490);
            queryDisposed[LineManager.ExtractControl(353006)] = QueueHelper.SearchFile(112494);
            queryDisposed[LineManager.ExtractControl(352523)] = QueueHelper.SearchFile(112498);
            queryDisposed[LineManager.ExtractControl(351944)] = QueueHelper.SearchFile(112502);
            queryDisposed[LineManager.ExtractControl(352699)] = QueueHelper.SearchFile(112506);
            // This is the second write for 351257. If ExtractControl gives the same string as it
            // did near the top of the method, the value from SearchFile(112002) is replaced here
            // by SearchFile(112510), and this later value is the one that remains.
            queryDisposed[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(112510);
            queryDisposed[LineManager.ExtractControl(352923)] = QueueHelper.SearchFile(112514);
            queryDisposed[LineManager.ExtractControl(352372)] = QueueHelper.SearchFile(112518);
            queryDisposed[LineManager.ExtractControl(352849)] = QueueHelper.SearchFile(112522);
            queryDisposed[LineManager.ExtractControl(352766)] = QueueHelper.SearchFile(112526);
            queryDisposed[LineManager.ExtractControl(352900)] = QueueHelper.SearchFile(112530);
            queryDisposed[LineManager.ExtractControl(352979)] = QueueHelper.SearchFile(112534);
            queryDisposed[LineManager.ExtractControl(352329)] = QueueHelper.SearchFile(112538);
            queryDisposed[LineManager.ExtractControl(352720)] = QueueHelper.SearchFile(112542);
            queryDisposed[LineManager.ExtractControl(352111)] = QueueHelper.SearchFile(112546);
            queryDisposed[LineManager.ExtractControl(352082)] = QueueHelper.SearchFile(112550);
            queryDisposed[LineManager.ExtractControl(352441)] = QueueHelper.SearchFile(112554);
            queryDisposed[LineManager.ExtractControl(352676)] = QueueHelper.SearchFile(112558);
            queryDisposed[LineManager.ExtractControl(352577)] = QueueHelper.SearchFile(112562);
            queryDisposed[LineManager.ExtractControl(352224)] = QueueHelper.SearchFile(112566);
            queryDisposed[LineManager.ExtractControl(352796)] = QueueHelper.SearchFile(112570);
            queryDisposed[LineManager.ExtractControl(352751)] = QueueHelper.SearchFile(112574);
            queryDisposed[LineManager.ExtractControl(352873)] = QueueHelper.SearchFile(112578);
            queryDisposed[LineManager.ExtractControl(352293)] = QueueHelper.SearchFile(112582);
            // From here the key arguments are mostly in the 353 thousands, still with no order.
            // Lookups find each key by its hash, whatever its position in this list.
            queryDisposed[LineManager.ExtractControl(353080)] = QueueHelper.SearchFile(112586);
            queryDisposed[LineManager.ExtractControl(353025)] = QueueHelper.SearchFile(112590);
            queryDisposed[LineManager.ExtractControl(353038)] = QueueHelper.SearchFile(112594);
            queryDisposed[LineManager.ExtractControl(353104)] = QueueHelper.SearchFile(112598);
            queryDisposed[LineManager.ExtractControl(353061)] = QueueHelper.SearchFile(112602);
            queryDisposed[LineManager.ExtractControl(353093)] = QueueHelper.SearchFile(112606);
            queryDisposed[LineManager.ExtractControl(352518)] = QueueHelper.SearchFile(112610);
            queryDisposed[LineManager.ExtractControl(353117)] = QueueHelper.SearchFile(112614);
            queryDisposed[LineManager.ExtractControl(353189)] = QueueHelper.SearchFile(112618);
            queryDisposed[LineManager.ExtractControl(353134)] = QueueHelper.SearchFile(112622);
            queryDisposed[LineManager.ExtractControl(353147)] = QueueHelper.SearchFile(112626);
            queryDisposed[LineManager.ExtractControl(353170)] = QueueHelper.SearchFile(112630);
            queryDisposed[LineManager.ExtractControl(353257)] = QueueHelper.SearchFile(112634);
            queryDisposed[LineManager.ExtractControl(353202)] = QueueHelper.SearchFile(112638);
            queryDisposed[LineManager.ExtractControl(353215)] = QueueHelper.SearchFile(112642);
            queryDisposed[LineManager.ExtractControl(353238)] = QueueHelper.SearchFile(112646);
            queryDisposed[LineManager.ExtractControl(352744)] = QueueHelper.SearchFile(112650);
            queryDisposed[LineManager.ExtractControl(353270)] = QueueHelper.SearchFile(112654);
            queryDisposed[LineManager.ExtractControl(353338)] = QueueHelper.SearchFile(112658);
            queryDisposed[LineManager.ExtractControl(353283)] = QueueHelper.SearchFile(112662);
            queryDisposed[LineManager.ExtractControl(353296)] = QueueHelper.SearchFile(112666);
            queryDisposed[LineManager.ExtractControl(353351)] = QueueHelper.SearchFile(112670);
            queryDisposed[LineManager.ExtractControl(353319)] = QueueHelper.SearchFile(112674);
            queryDisposed[LineManager.ExtractControl(352962)] = QueueHelper.SearchFile(112678);
            queryDisposed[LineManager.ExtractControl(352559)] = QueueHelper.SearchFile(112682);
            queryDisposed[LineManager.ExtractControl(353432)] = QueueHelper.SearchFile(112686);
            queryDisposed[LineManager.ExtractControl(353377)] = QueueHelper.SearchFile(112690);
            queryDisposed[LineManager.ExtractControl(353390)] = QueueHelper.SearchFile(112694);
            queryDisposed[LineManager.ExtractControl(353413)] = QueueHelper.SearchFile(112698);
            queryDisposed[LineManager.ExtractControl(353445)] = QueueHelper.SearchFile(112702);
            queryDisposed[LineManager.ExtractControl(352785)] = QueueHelper.SearchFile(112706);
            queryDisposed[LineManager.ExtractControl(352655)] = QueueHelper.SearchFile(112710);
            queryDisposed[LineManager.ExtractControl(353545)] = QueueHelper.SearchFile(112714);
            queryDisposed[LineManager.ExtractControl(353490)] = QueueHelper.SearchFile(112718);
            queryDisposed[LineManager.ExtractControl(353503)] = QueueHelper.SearchFile(112722);
            queryDisposed[LineManager.ExtractControl(353569)] = QueueHelper.SearchFile(112726);
            queryDisposed[LineManager.ExtractControl(353526)] = QueueHelper.SearchFile(112730);
            queryDisposed[LineManager.ExtractControl(353558)] = QueueHelper.SearchFile(112734);
            queryDisposed[LineManager.ExtractControl(352602)] = QueueHelper.SearchFile(112738);
            queryDisposed[LineManager.ExtractControl(353582)] = QueueHelper.SearchFile(112742);
            queryDisposed[LineManager.ExtractControl(353654)] = QueueHelper.SearchFile(112746);
            queryDisposed[LineManager.ExtractControl(353599)] = QueueHelper.SearchFile(112750);
            queryDisposed[LineManager.ExtractControl(353612)] = QueueHelper.SearchFile(112754);
            queryDisposed[LineManager.ExtractControl(353635)] = QueueHelper.SearchFile(112758);
            queryDisposed[LineManager.ExtractControl(353722)] = QueueHelper.SearchFile(112762);
            queryDisposed[LineManager.ExtractControl(353667)] = QueueHelper.SearchFile(112766);
            queryDisposed[LineManager.ExtractControl(353680)] = QueueHelper.SearchFile(112770);
            queryDisposed[LineManager.ExtractControl(353703)] = QueueHelper.SearchFile(112774);
            queryDisposed[LineManager.ExtractControl(352955)] = QueueHelper.SearchFile(112778);
            queryDisposed[LineManager.ExtractControl(353735)] = QueueHelper.SearchFile(112782);
            queryDisposed[LineManager.ExtractControl(353803)] = QueueHelper.SearchFile(112786);
            queryDisposed[LineManager.ExtractControl(353748)] = QueueHelper.SearchFile(112790);
            queryDisposed[LineManager.ExtractControl(353761)] = QueueHelper.SearchFile(112794);
            queryDisposed[LineManager.ExtractControl(353816)] = QueueHelper.SearchFile(112798);
            queryDisposed[LineManager.ExtractControl(353784)] = QueueHelper.SearchFile(112802);
            queryDisposed[LineManager.ExtractControl(352817)] = QueueHelper.SearchFile(112806);
            queryDisposed[LineManager.ExtractControl(352637)] = QueueHelper.SearchFile(112810);
            queryDisposed[LineManager.ExtractControl(353897)] = QueueHelper.SearchFile(112814);
            queryDisposed[LineManager.ExtractControl(353842)] = QueueHelper.SearchFile(112818);
            queryDisposed[LineManager.ExtractControl(353855)] = QueueHelper.SearchFile(112822);
            queryDisposed[LineManager.ExtractControl(353878)] = QueueHelper.SearchFile(112826);
            queryDisposed[LineManager.ExtractControl(353910)] = QueueHelper.SearchFile(112830);
            queryDisposed[LineManager.ExtractControl(352862)] = QueueHelper.SearchFile(112834);
            // In this last pair, the value argument 112838 equals 111950 plus 4 × 222, which
            // accounts for 223 statements. The dictionary ends with at most 223 entries, and fewer
            // because the key arguments 352130 and 351257 repeat.
            queryDisposed[LineManager.ExtractControl(353923)] = QueueHelper.SearchFile(112838);
        }
    }
}
