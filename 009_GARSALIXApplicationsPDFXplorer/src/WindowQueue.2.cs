/*
 * Builds a static lookup from strings to integers: CopyMenu replaces keywordsDisposed with a new
 * Dictionary and fills it in a single pass. Each key comes from LineManager.ExtractControl and
 * each value from QueueHelper.SearchFile, and both are called with integer arguments. The value
 * arguments climb by 4 from 111058 to 111946 over 223 assignments. Entries are written through the
 * indexer, so a repeated key keeps only its last value instead of throwing. Code that reads
 * keywordsDisposed depends on CopyMenu having run to the end, because the field points at the new,
 * still empty dictionary before any entry is added.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraBars.Ribbon;

namespace GARSALIX.Applications.PDFXplorer
{
    partial class WindowQueue : ControlStream
    {
        /// <summary>
        /// Takes no input and returns nothing; its only effect is the map it leaves in
        /// keywordsDisposed. Each call starts over with an empty dictionary and calls both helpers
        /// 223 times again. It drops any entries that other code added to the earlier instance,
        /// while anyone still holding that earlier instance keeps it unchanged.
        /// </summary>
        static void CopyMenu()
        {
            // The field is set before the first entry is written. Any reader that runs between
            // here and the end of the method, whether on another thread or from inside one of the
            // helper calls, sees a partly filled map. The default string comparer is ordinal and
            // case-sensitive, so keys that differ only in letter case stay separate entries.
            keywordsDisposed = new Dictionary<string, int>();
            // For an indexer assignment C# evaluates the key expression before the right-hand
            // side, so on every line ExtractControl runs before SearchFile, and any side effects
            // of the two helpers happen in that alternating order. Here the string from
            // ExtractControl(351050) is stored with the int from SearchFile(111058). A null key
            // makes the indexer throw ArgumentNullException, which ends the method with the later
            // lines unrun and the field holding only the entries written so far.
            keywordsDisposed[LineManager.ExtractControl(351050)] = QueueHelper.SearchFile(111058);
            // From here on each value argument is the previous one plus 4: 111058 + 4 = 111062,
            // and the 223rd write reaches 111058 + 4 × 222 = 111946. The key arguments follow no
            // such step, so a pairing is fixed only by which two arguments share a line. Edit each
            // line as a unit, because shifting one column by a line would rebind every entry below
            // it.
            keywordsDisposed[LineManager.ExtractControl(351061)] = QueueHelper.SearchFile(111062);
            keywordsDisposed[LineManager.ExtractControl(351074)] = QueueHelper.SearchFile(111066);
            keywordsDisposed[LineManager.ExtractControl(351091)] = QueueHelper.SearchFile(111070);
            keywordsDisposed[LineManager.ExtractControl(351112)] = QueueHelper.SearchFile(111074);
            keywordsDisposed[LineManager.ExtractControl(351125)] = QueueHelper.SearchFile(111078);
            keywordsDisposed[LineManager.ExtractControl(351140)] = QueueHelper.SearchFile(111082);
            keywordsDisposed[LineManager.ExtractControl(351896)] = QueueHelper.SearchFile(111086);
            keywordsDisposed[LineManager.ExtractControl(351180)] = QueueHelper.SearchFile(111090);
            keywordsDisposed[LineManager.ExtractControl(351199)] = QueueHelper.SearchFile(111094);
            keywordsDisposed[LineManager.ExtractControl(351220)] = QueueHelper.SearchFile(111098);
            keywordsDisposed[LineManager.ExtractControl(351237)] = QueueHelper.SearchFile(111102);
            keywordsDisposed[LineManager.ExtractControl(351246)] = QueueHelper.SearchFile(111106);
            // The argument 351257 is passed again further down with SearchFile(111618). If
            // ExtractControl gives the same string both times, that later write replaces the value
            // stored here from SearchFile(111110).
            keywordsDisposed[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(111110);
            keywordsDisposed[LineManager.ExtractControl(351270)] = QueueHelper.SearchFile(111114);
            keywordsDisposed[LineManager.ExtractControl(351283)] = QueueHelper.SearchFile(111118);
            keywordsDisposed[LineManager.ExtractControl(351294)] = QueueHelper.SearchFile(111122);
            keywordsDisposed[LineManager.ExtractControl(351303)] = QueueHelper.SearchFile(111126);
            keywordsDisposed[LineManager.ExtractControl(351310)] = QueueHelper.SearchFile(111130);
            keywordsDisposed[LineManager.ExtractControl(351317)] = QueueHelper.SearchFile(111134);
            keywordsDisposed[LineManager.ExtractControl(351328)] = QueueHelper.SearchFile(111138);
            keywordsDisposed[LineManager.ExtractControl(351337)] = QueueHelper.SearchFile(111142);
            keywordsDisposed[LineManager.ExtractControl(351346)] = QueueHelper.SearchFile(111146);
            keywordsDisposed[LineManager.ExtractControl(351353)] = QueueHelper.SearchFile(111150);
            keywordsDisposed[LineManager.ExtractControl(351364)] = QueueHelper.SearchFile(111154);
            keywordsDisposed[LineManager.ExtractControl(351375)] = QueueHelper.SearchFile(111158);
            keywordsDisposed[LineManager.ExtractControl(351384)] = QueueHelper.SearchFile(111162);
            keywordsDisposed[LineManager.ExtractControl(351395)] = QueueHelper.SearchFile(111166);
            keywordsDisposed[LineManager.ExtractControl(351414)] = QueueHelper.SearchFile(111170);
            keywordsDisposed[LineManager.ExtractControl(351423)] = QueueHelper.SearchFile(111174);
            keywordsDisposed[LineManager.ExtractControl(351434)] = QueueHelper.SearchFile(111178);
            keywordsDisposed[LineManager.ExtractControl(351449)] = QueueHelper.SearchFile(111182);
            keywordsDisposed[LineManager.ExtractControl(351466)] = QueueHelper.SearchFile(111186);
            // The key argument drops to 1308 while the value argument carries on at 111190. The
            // two argument columns are independent, and the key arguments need not rise for the
            // map to be built.
            keywordsDisposed[LineManager.ExtractControl(1308)] = QueueHelper.SearchFile(111190);
            keywordsDisposed[LineManager.ExtractControl(13899)] = QueueHelper.SearchFile(111194);
            // From 351471 the key arguments step by 3 for a run, with values such as 345133 and
            // 26663 mixed in. A missing or reordered argument in this run would still compile; it
            // would only attach a value to a different key.
            keywordsDisposed[LineManager.ExtractControl(351471)] = QueueHelper.SearchFile(111198);
            keywordsDisposed[LineManager.ExtractControl(351474)] = QueueHelper.SearchFile(111202);
            keywordsDisposed[LineManager.ExtractControl(351477)] = QueueHelper.SearchFile(111206);
            keywordsDisposed[LineManager.ExtractControl(345133)] = QueueHelper.SearchFile(111210);
            keywordsDisposed[LineManager.ExtractControl(351480)] = QueueHelper.SearchFile(111214);
            keywordsDisposed[LineManager.ExtractControl(26663)] = QueueHelper.SearchFile(111218);
            keywordsDisposed[LineManager.ExtractControl(351483)] = QueueHelper.SearchFile(111222);
            keywordsDisposed[LineManager.ExtractControl(351486)] = QueueHelper.SearchFile(111226);
            keywordsDisposed[LineManager.ExtractControl(351489)] = QueueHelper.SearchFile(111230);
            keywordsDisposed[LineManager.ExtractControl(351492)] = QueueHelper.SearchFile(111234);
            keywordsDisposed[LineManager.ExtractControl(351495)] = QueueHelper.SearchFile(111238);
            keywordsDisposed[LineManager.ExtractControl(351498)] = QueueHelper.SearchFile(111242);
            keywordsDisposed[LineManager.ExtractControl(351501)] = QueueHelper.SearchFile(111246);
            keywordsDisposed[LineManager.ExtractControl(351504)] = QueueHelper.SearchFile(111250);
            keywordsDisposed[LineManager.ExtractControl(351507)] = QueueHelper.SearchFile(111254);
            keywordsDisposed[LineManager.ExtractControl(351510)] = QueueHelper.SearchFile(111258);
            keywordsDisposed[LineManager.ExtractControl(351513)] = QueueHelper.SearchFile(111262);
            keywordsDisposed[LineManager.ExtractControl(351516)] = QueueHelper.SearchFile(111266);
            keywordsDisposed[LineManager.ExtractControl(15977)] = QueueHelper.SearchFile(111270);
            keywordsDisposed[LineManager.ExtractControl(351519)] = QueueHelper.SearchFile(111274);
            keywordsDisposed[LineManager.ExtractControl(351522)] = QueueHelper.SearchFile(111278);
            keywordsDisposed[LineManager.ExtractControl(1311)] = QueueHelper.SearchFile(111282);
            keywordsDisposed[LineManager.ExtractControl(351525)] = QueueHelper.SearchFile(111286);
            keywordsDisposed[LineManager.ExtractControl(340585)] = QueueHelper.SearchFile(111290);
            keywordsDisposed[LineManager.ExtractControl(351528)] = QueueHelper.SearchFile(111294);
            keywordsDisposed[LineManager.ExtractControl(351551)] = QueueHelper.SearchFile(111298);
            keywordsDisposed[LineManager.ExtractControl(351570)] = QueueHelper.SearchFile(111302);
            keywordsDisposed[LineManager.ExtractControl(351595)] = QueueHelper.SearchFile(111306);
            keywordsDisposed[LineManager.ExtractControl(351618)] = QueueHelper.SearchFile(111310);
            keywordsDisposed[LineManager.ExtractControl(352318)] = QueueHelper.SearchFile(111314);
            keywordsDisposed[LineManager.ExtractControl(351658)] = QueueHelper.SearchFile(111318);
            keywordsDisposed[LineManager.ExtractControl(351661)] = QueueHelper.SearchFile(111322);
            keywordsDisposed[LineManager.ExtractControl(351664)] = QueueHelper.SearchFile(111326);
            keywordsDisposed[LineManager.ExtractControl(349728)] = QueueHelper.SearchFile(111330);
            keywordsDisposed[LineManager.ExtractControl(351667)] = QueueHelper.SearchFile(111334);
            keywordsDisposed[LineManager.ExtractControl(31272)] = QueueHelper.SearchFile(111338);
            keywordsDisposed[LineManager.ExtractControl(29457)] = QueueHelper.SearchFile(111342);
            keywordsDisposed[LineManager.ExtractControl(351670)] = QueueHelper.SearchFile(111346);
            keywordsDisposed[LineManager.ExtractControl(351673)] = QueueHelper.SearchFile(111350);
            keywordsDisposed[LineManager.ExtractControl(351676)] = QueueHelper.SearchFile(111354);
            keywordsDisposed[LineManager.ExtractControl(29465)] = QueueHelper.SearchFile(111358);
            keywordsDisposed[LineManager.ExtractControl(26645)] = QueueHelper.SearchFile(111362);
            keywordsDisposed[LineManager.ExtractControl(351679)] = QueueHelper.SearchFile(111366);
            keywordsDisposed[LineManager.ExtractControl(26660)] = QueueHelper.SearchFile(111370);
            keywordsDisposed[LineManager.ExtractControl(351682)] = QueueHelper.SearchFile(111374);
            keywordsDisposed[LineManager.ExtractControl(351685)] = QueueHelper.SearchFile(111378);
            keywordsDisposed[LineManager.ExtractControl(351688)] = QueueHelper.SearchFile(111382);
            keywordsDisposed[LineManager.ExtractControl(351691)] = QueueHelper.SearchFile(111386);
            keywordsDisposed[LineManager.ExtractControl(351694)] = QueueHelper.SearchFile(111390);
            keywordsDisposed[LineManager.ExtractControl(351697)] = QueueHelper.SearchFile(111394);
            keywordsDisposed[LineManager.ExtractControl(26657)] = QueueHelper.SearchFile(111398);
            keywordsDisposed[LineManager.ExtractControl(351700)] = QueueHelper.SearchFile(111402);
            keywordsDisposed[LineManager.ExtractControl(351703)] = QueueHelper.SearchFile(111406);
            keywordsDisposed[LineManager.ExtractControl(1314)] = QueueHelper.SearchFile(111410);
            keywordsDisposed[LineManager.ExtractControl(351706)] = QueueHelper.SearchFile(111414);
            keywordsDisposed[LineManager.ExtractControl(351709)] = QueueHelper.SearchFile(111418);
            keywordsDisposed[LineManager.ExtractControl(351712)] = QueueHelper.SearchFile(111422);
            keywordsDisposed[LineManager.ExtractControl(351731)] = QueueHelper.SearchFile(111426);
            keywordsDisposed[LineManager.ExtractControl(351738)] = QueueHelper.SearchFile(111430);
            keywordsDisposed[LineManager.ExtractControl(351759)] = QueueHelper.SearchFile(111434);
            // 352130 is the most repeated key argument in the method and is passed seven times. If
            // each call returns the same string, the value written here from SearchFile(111438)
            // lasts only until the next use two lines later.
            keywordsDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(111438);
            // 358090 is the largest key argument in the method and sits between two uses of
            // 352130. Its entry is untouched by them unless ExtractControl returns the same string
            // for both arguments.
            keywordsDisposed[LineManager.ExtractControl(358090)] = QueueHelper.SearchFile(111442);
            // Overwrites the entry written two lines above when ExtractControl(352130) returns the
            // same string again, because the indexer replaces an existing value where
            // Dictionary.Add would throw.
            keywordsDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(111446);
            keywordsDisposed[LineManager.ExtractControl(352143)] = QueueHelper.SearchFile(111450);
            keywordsDisposed[LineManager.ExtractControl(351851)] = QueueHelper.SearchFile(111454);
            keywordsDisposed[LineManager.ExtractControl(352172)] = QueueHelper.SearchFile(111458);
            keywordsDisposed[LineManager.ExtractControl(352253)] = QueueHelper.SearchFile(111462);
            keywordsDisposed[LineManager.ExtractControl(352050)] = QueueHelper.SearchFile(111466);
            keywordsDisposed[LineManager.ExtractControl(352063)] = QueueHelper.SearchFile(111470);
            keywordsDisposed[LineManager.ExtractControl(352340)] = QueueHelper.SearchFile(111474);
            keywordsDisposed[LineManager.ExtractControl(352270)] = QueueHelper.SearchFile(111478);
            keywordsDisposed[LineManager.ExtractControl(353364)] = QueueHelper.SearchFile(111482);
            keywordsDisposed[LineManager.ExtractControl(351971)] = QueueHelper.SearchFile(111486);
            keywordsDisposed[LineManager.ExtractControl(352572)] = QueueHelper.SearchFile(111490);
            keywordsDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(111494);
            keywordsDisposed[LineManager.ExtractControl(353477)] = QueueHelper.SearchFile(111498);
            keywordsDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(111502);
            keywordsDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(111506);
            keywordsDisposed[LineManager.ExtractControl(351639)] = QueueHelper.SearchFile(111510);
            keywordsDisposed[LineManager.ExtractControl(351159)] = QueueHelper.SearchFile(111514);
            keywordsDisposed[LineManager.ExtractControl(351919)] = QueueHelper.SearchFile(111518);
            keywordsDisposed[LineManager.ExtractControl(352197)] = QueueHelper.SearchFile(111522);
            keywordsDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(111526);
            keywordsDisposed[LineManager.ExtractControl(352037)] = QueueHelper.SearchFile(111530);
            keywordsDisposed[LineManager.ExtractControl(352505)] = QueueHelper.SearchFile(111534);
            keywordsDisposed[LineManager.ExtractControl(352361)] = QueueHelper.SearchFile(111538);
            keywordsDisposed[LineManager.ExtractControl(352725)] = QueueHelper.SearchFile(111542);
            keywordsDisposed[LineManager.ExtractControl(353829)] = QueueHelper.SearchFile(111546);
            keywordsDisposed[LineManager.ExtractControl(351998)] = QueueHelper.SearchFile(111550);
            keywordsDisposed[LineManager.ExtractControl(352650)] = QueueHelper.SearchFile(111554);
            // This is the last use of 352130. If the strings are equal, the value left for that
            // key is SearchFile(111558), and the earlier writes from 111438, 111446, 111494,
            // 111502, 111506 and 111526 leave no trace in the map.
            keywordsDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(111558);
            keywordsDisposed[LineManager.ExtractControl(353942)] = QueueHelper.SearchFile(111562);
            keywordsDisposed[LineManager.ExtractControl(353458)] = QueueHelper.SearchFile(111566);
            keywordsDisposed[LineManager.ExtractControl(351780)] = QueueHelper.SearchFile(111570);
            keywordsDisposed[LineManager.ExtractControl(351801)] = QueueHelper.SearchFile(111574);
            keywordsDisposed[LineManager.ExtractControl(351810)] = QueueHelper.SearchFile(111578);
            keywordsDisposed[LineManager.ExtractControl(351879)] = QueueHelper.SearchFile(111582);
            keywordsDisposed[LineManager.ExtractControl(351844)] = QueueHelper.SearchFile(111586);
            keywordsDisposed[LineManager.ExtractControl(352830)] = QueueHelper.SearchFile(111590);
            keywordsDisposed[LineManager.ExtractControl(351864)] = QueueHelper.SearchFile(111594);
            keywordsDisposed[LineManager.ExtractControl(352415)] = QueueHelper.SearchFile(111598);
            keywordsDisposed[LineManager.ExtractControl(353006)] = QueueHelper.SearchFile(111602);
            keywordsDisposed[LineManager.ExtractControl(352523)] = QueueHelper.SearchFile(111606);
            keywordsDisposed[LineManager.ExtractControl(351944)] = QueueHelper.SearchFile(111610);
            keywordsDisposed[LineManager.ExtractControl(352699)] = QueueHelper.SearchFile(111614);
            // Second use of 351257; when both calls return the same string, the value from
            // SearchFile(111618) is the one that survives for that key. Counting this repeat and
            // the six extra uses of 352130, the map then ends with at most 216 entries from 223
            // writes, and with fewer if other arguments also yield equal strings.
            keywordsDisposed[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(111618);
            keywordsDisposed[LineManager.ExtractControl(352923)] = QueueHelper.SearchFile(111622);
            keywordsDisposed[LineManager.ExtractControl(352372)] = QueueHelper.SearchFile(111626);
            keywordsDisposed[LineManager.ExtractControl(352849)] = QueueHelper.SearchFile(111630);
            keywordsDisposed[LineManager.ExtractControl(352766)] = QueueHelper.SearchFile(111634);
            keywordsDisposed[LineManager.ExtractControl(352900)] = QueueHelper.SearchFile(111638);
            keywordsDisposed[LineManager.ExtractControl(352979)] = QueueHelper.SearchFile(111642);
            keywordsDisposed[LineManager.ExtractControl(352329)] = QueueHelper.SearchFile(111646);
            keywordsDisposed[LineManager.ExtractControl(352720)] = QueueHelper.SearchFile(111650);
            keywordsDisposed[LineManager.ExtractControl(352111)] = QueueHelper.SearchFile(111654);
            keywordsDisposed[LineManager.ExtractControl(352082)] = QueueHelper.SearchFile(111658);
            keywordsDisposed[LineManager.ExtractControl(352441)] = QueueHelper.SearchFile(111662);
            keywordsDisposed[LineManager.ExtractControl(352676)] = QueueHelper.SearchFile(111666);
            keywordsDisposed[LineManager.ExtractControl(352577)] = QueueHelper.SearchFile(111670);
            keywordsDisposed[LineManager.ExtractControl(352224)] = QueueHelper.SearchFile(111674);
            keywordsDisposed[LineManager.ExtractControl(352796)] = QueueHelper.SearchFile(111678);
            keywordsDisposed[LineManager.ExtractControl(352751)] = QueueHelper.SearchFile(111682);
            keywordsDisposed[LineManager.ExtractControl(352873)] = QueueHelper.SearchFile(111686);
            keywordsDisposed[LineManager.ExtractControl(352293)] = QueueHelper.SearchFile(111690);
            keywordsDisposed[LineManager.ExtractControl(353080)] = QueueHelper.SearchFile(111694);
            keywordsDisposed[LineManager.ExtractControl(353025)] = QueueHelper.SearchFile(111698);
            keywordsDisposed[LineManager.ExtractControl(353038)] = QueueHelper.SearchFile(111702);
            keywordsDisposed[LineManager.ExtractControl(353104)] = QueueHelper.SearchFile(111706);
            keywordsDisposed[LineManager.ExtractControl(353061)] = QueueHelper.SearchFile(111710);
            keywordsDisposed[LineManager.ExtractControl(353093)] = QueueHelper.SearchFile(111714);
            keywordsDisposed[LineManager.ExtractControl(352518)] = QueueHelper.SearchFile(111718);
            keywordsDisposed[LineManager.ExtractControl(353117)] = QueueHelper.SearchFile(111722);
            // Apart from repeated keys, the order of these lines does not change which pairs the
            // finished map holds. Dictionary does not guarantee an enumeration order, so readers
            // should look entries up by key rather than by position.
            keywordsDisposed[LineManager.ExtractControl(353189)] = QueueHelper.SearchFile(111726);
            keywordsDisposed[LineManager.ExtractControl(353134)] = QueueHelper.SearchFile(111730);
            keywordsDisposed[LineManager.ExtractControl(353147)] = QueueHelper.SearchFile(111734);
            keywordsDisposed[LineManager.ExtractControl(353170)] = QueueHelper.SearchFile(111738);
            keywordsDisposed[LineManager.ExtractControl(353257)] = QueueHelper.SearchFile(111742);
            keywordsDisposed[LineManager.ExtractControl(353202)] = QueueHelper.SearchFile(111746);
            keywordsDisposed[LineManager.ExtractControl(353215)] = QueueHelper.SearchFile(111750);
            keywordsDisposed[LineManager.ExtractControl(353238)] = QueueHelper.SearchFile(111754);
            keywordsDisposed[LineManager.ExtractControl(352744)] = QueueHelper.SearchFile(111758);
            keywordsDisposed[LineManager.ExtractControl(353270)] = QueueHelper.SearchFile(111762);
            keywordsDisposed[LineManager.ExtractControl(353338)] = QueueHelper.SearchFile(111766);
            keywordsDisposed[LineManager.ExtractControl(353283)] = QueueHelper.SearchFile(111770);
            keywordsDisposed[LineManager.ExtractControl(353296)] = QueueHelper.SearchFile(111774);
            keywordsDisposed[LineManager.ExtractControl(353351)] = QueueHelper.SearchFile(111778);
            keywordsDisposed[LineManager.ExtractControl(353319)] = QueueHelper.SearchFile(111782);
            keywordsDisposed[LineManager.ExtractControl(352962)] = QueueHelper.SearchFile(111786);
            keywordsDisposed[LineManager.ExtractControl(352559)] = QueueHelper.SearchFile(111790);
            keywordsDisposed[LineManager.ExtractControl(353432)] = QueueHelper.SearchFile(111794);
            keywordsDisposed[LineManager.ExtractControl(353377)] = QueueHelper.SearchFile(111798);
            keywordsDisposed[LineManager.ExtractControl(353390)] = QueueHelper.SearchFile(111802);
            keywordsDisposed[LineManager.ExtractControl(353413)] = QueueHelper.SearchFile(111806);
            keywordsDisposed[LineManager.ExtractControl(353445)] = QueueHelper.SearchFile(111810);
            keywordsDisposed[LineManager.ExtractControl(352785)] = QueueHelper.SearchFile(111814);
            keywordsDisposed[LineManager.ExtractControl(352655)] = QueueHelper.SearchFile(111818);
            keywordsDisposed[LineManager.ExtractControl(353545)] = QueueHelper.SearchFile(111822);
            keywordsDisposed[LineManager.ExtractControl(353490)] = QueueHelper.SearchFile(111826);
            keywordsDisposed[LineManager.ExtractControl(353503)] = QueueHelper.SearchFile(111830);
            keywordsDisposed[LineManager.ExtractControl(353569)] = QueueHelper.SearchFile(111834);
            keywordsDisposed[LineManager.ExtractControl(353526)] = QueueHelper.SearchFile(111838);
            keywordsDisposed[LineManager.ExtractControl(353558)] = QueueHelper.SearchFile(111842);
            keywordsDisposed[LineManager.ExtractControl(352602)] = QueueHelper.SearchFile(111846);
            keywordsDisposed[LineManager.ExtractControl(353582)] = QueueHelper.SearchFile(111850);
            keywordsDisposed[LineManager.ExtractControl(353654)] = QueueHelper.SearchFile(111854);
            keywordsDisposed[LineManager.ExtractControl(353599)] = QueueHelper.SearchFile(111858);
            keywordsDisposed[LineManager.ExtractControl(353612)] = QueueHelper.SearchFile(111862);
            keywordsDisposed[LineManager.ExtractControl(353635)] = QueueHelper.SearchFile(111866);
            keywordsDisposed[LineManager.ExtractControl(353722)] = QueueHelper.SearchFile(111870);
            keywordsDisposed[LineManager.ExtractControl(353667)] = QueueHelper.SearchFile(111874);
            keywordsDisposed[LineManager.ExtractControl(353680)] = QueueHelper.SearchFile(111878);
            keywordsDisposed[LineManager.ExtractControl(353703)] = QueueHelper.SearchFile(111882);
            keywordsDisposed[LineManager.ExtractControl(352955)] = QueueHelper.SearchFile(111886);
            keywordsDisposed[LineManager.ExtractControl(353735)] = QueueHelper.SearchFile(111890);
            keywordsDisposed[LineManager.ExtractControl(353803)] = QueueHelper.SearchFile(111894);
            keywordsDisposed[LineManager.ExtractControl(353748)] = QueueHelper.SearchFile(111898);
            keywordsDisposed[LineManager.ExtractControl(353761)] = QueueHelper.SearchFile(111902);
            keywordsDisposed[LineManager.ExtractControl(353816)] = QueueHelper.SearchFile(111906);
            keywordsDisposed[LineManager.ExtractControl(353784)] = QueueHelper.SearchFile(111910);
            keywordsDisposed[LineManager.ExtractControl(352817)] = QueueHelper.SearchFile(111914);
            keywordsDisposed[LineManager.ExtractControl(352637)] = QueueHelper.SearchFile(111918);
            keywordsDisposed[LineManager.ExtractControl(353897)] = QueueHelper.SearchFile(111922);
            keywordsDisposed[LineManager.ExtractControl(353842)] = QueueHelper.SearchFile(111926);
            keywordsDisposed[LineManager.ExtractControl(353855)] = QueueHelper.SearchFile(111930);
            keywordsDisposed[LineManager.ExtractControl(353878)] = QueueHelper.SearchFile(111934);
            keywordsDisposed[LineManager.ExtractControl(353910)] = QueueHelper.SearchFile(111938);
            keywordsDisposed[LineManager.ExtractControl(352862)] = QueueHelper.SearchFile(111942);
            // Final write, with value argument 111946. The map is complete only after this line
            // returns, and since the method keeps no other state, the dictionary in the field is
            // its whole result.
            keywordsDisposed[LineManager.ExtractControl(353923)] = QueueHelper.SearchFile(111946);
        }
    }
}
