/*
 * Rebuilds the shared static lookup childNode, which maps strings to integers, inside one
 * parameterless private static method of the partial WindowQueue class. Each key is the string
 * that LineManager.ExtractControl returns for an integer argument, and each value is the integer
 * that QueueHelper.SearchFile returns for another. The entries are written in one fixed sequence
 * of indexer assignments, with no branches, loops or input. Callers see the finished map only
 * after the method returns, and each call discards the previous dictionary and replaces it with a
 * new one.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class WindowQueue : ControlStream
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its only effect is on the static childNode
        /// field. It makes 223 ExtractControl calls and 223 SearchFile calls, one of each per
        /// assignment, so its cost grows with each entry added. An exception from either helper
        /// stops the method partway, leaving childNode holding the new dictionary with only the
        /// entries written before the failing call.
        /// </summary>
        private static void ChangeDomain()
        {
            // A fresh Dictionary is assigned before any entry is written, so entries from an
            // earlier call never carry over. Code that read childNode before this call and kept
            // that reference still holds the old map, not this one. Because the field already
            // points at the new, partly filled dictionary while the assignments below run,
            // anything that reads childNode during this method sees only the entries written so
            // far. With no comparer given, string keys use the default equality comparer, which is
            // ordinal and case-sensitive.
            childNode = new System.Collections.Generic.Dictionary<string, int>();
            // Every entry uses the indexer, not Add, so an equal key later in the list overwrites
            // the earlier value instead of throwing ArgumentException. The key side is evaluated
            // before the value side on each line. A null key from ExtractControl would throw
            // ArgumentNullException and stop the method at that point. The SearchFile arguments
            // rise by four from one line to the next. Here it is 119782, and it reaches 120670 at
            // the end, so (120670 − 119782) / 4 + 1 = 223 assignments.
            childNode[LineManager.ExtractControl(351050)] = QueueHelper.SearchFile(119782);
            childNode[LineManager.ExtractControl(351061)] = QueueHelper.SearchFile(119786);
            childNode[LineManager.ExtractControl(351074)] = QueueHelper.SearchFile(119790);
            childNode[LineManager.ExtractControl(351091)] = QueueHelper.SearchFile(119794);
            childNode[LineManager.ExtractControl(351112)] = QueueHelper.SearchFile(119798);
            childNode[LineManager.ExtractControl(351125)] = QueueHelper.SearchFile(119802);
            childNode[LineManager.ExtractControl(351140)] = QueueHelper.SearchFile(119806);
            childNode[LineManager.ExtractControl(351896)] = QueueHelper.SearchFile(119810);
            childNode[LineManager.ExtractControl(351180)] = QueueHelper.SearchFile(119814);
            childNode[LineManager.ExtractControl(351199)] = QueueHelper.SearchFile(119818);
            childNode[LineManager.ExtractControl(351220)] = QueueHelper.SearchFile(119822);
            childNode[LineManager.ExtractControl(351237)] = QueueHelper.SearchFile(119826);
            childNode[LineManager.ExtractControl(351246)] = QueueHelper.SearchFile(119830);
            // The argument 351257 is passed to ExtractControl again near the end, paired with
            // SearchFile(120342). If both calls give equal strings, the earlier value written here
            // is replaced there, and this pairing has no effect on the final map.
            childNode[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(119834);
            childNode[LineManager.ExtractControl(351270)] = QueueHelper.SearchFile(119838);
            childNode[LineManager.ExtractControl(351283)] = QueueHelper.SearchFile(119842);
            childNode[LineManager.ExtractControl(351294)] = QueueHelper.SearchFile(119846);
            childNode[LineManager.ExtractControl(351303)] = QueueHelper.SearchFile(119850);
            childNode[LineManager.ExtractControl(351310)] = QueueHelper.SearchFile(119854);
            childNode[LineManager.ExtractControl(351317)] = QueueHelper.SearchFile(119858);
            childNode[LineManager.ExtractControl(351328)] = QueueHelper.SearchFile(119862);
            childNode[LineManager.ExtractControl(351337)] = QueueHelper.SearchFile(119866);
            childNode[LineManager.ExtractControl(351346)] = QueueHelper.SearchFile(119870);
            childNode[LineManager.ExtractControl(351353)] = QueueHelper.SearchFile(119874);
            childNode[LineManager.ExtractControl(351364)] = QueueHelper.SearchFile(119878);
            childNode[LineManager.ExtractControl(351375)] = QueueHelper.SearchFile(119882);
            childNode[LineManager.ExtractControl(351384)] = QueueHelper.SearchFile(119886);
            childNode[LineManager.ExtractControl(351395)] = QueueHelper.SearchFile(119890);
            childNode[LineManager.ExtractControl(351414)] = QueueHelper.SearchFile(119894);
            childNode[LineManager.ExtractControl(351423)] = QueueHelper.SearchFile(119898);
            childNode[LineManager.ExtractControl(351434)] = QueueHelper.SearchFile(119902);
            childNode[LineManager.ExtractControl(351449)] = QueueHelper.SearchFile(119906);
            childNode[LineManager.ExtractControl(351466)] = QueueHelper.SearchFile(119910);
            // The ExtractControl arguments follow no fixed step, and small values such as this one
            // sit among the larger ones. Keep each key argument with its SearchFile partner when
            // editing, because each line forms one pair and moving only one side changes which
            // value a key gets.
            childNode[LineManager.ExtractControl(1308)] = QueueHelper.SearchFile(119914);
            childNode[LineManager.ExtractControl(13899)] = QueueHelper.SearchFile(119918);
            childNode[LineManager.ExtractControl(351471)] = QueueHelper.SearchFile(119922);
            childNode[LineManager.ExtractControl(351474)] = QueueHelper.SearchFile(119926);
            childNode[LineManager.ExtractControl(351477)] = QueueHelper.SearchFile(119930);
            childNode[LineManager.ExtractControl(345133)] = QueueHelper.SearchFile(119934);
            childNode[LineManager.ExtractControl(351480)] = QueueHelper.SearchFile(119938);
            childNode[LineManager.ExtractControl(26663)] = QueueHelper.SearchFile(119942);
            childNode[LineManager.ExtractControl(351483)] = QueueHelper.SearchFile(119946);
            childNode[LineManager.ExtractControl(351486)] = QueueHelper.SearchFile(119950);
            childNode[LineManager.ExtractControl(351489)] = QueueHelper.SearchFile(119954);
            childNode[LineManager.ExtractControl(351492)] = QueueHelper.SearchFile(119958);
            childNode[LineManager.ExtractControl(351495)] = QueueHelper.SearchFile(119962);
            childNode[LineManager.ExtractControl(351498)] = QueueHelper.SearchFile(119966);
            childNode[LineManager.ExtractControl(351501)] = QueueHelper.SearchFile(119970);
            childNode[LineManager.ExtractControl(351504)] = QueueHelper.SearchFile(119974);
            childNode[LineManager.ExtractControl(351507)] = QueueHelper.SearchFile(119978);
            childNode[LineManager.ExtractControl(351510)] = QueueHelper.SearchFile(119982);
            childNode[LineManager.ExtractControl(351513)] = QueueHelper.SearchFile(119986);
            childNode[LineManager.ExtractControl(351516)] = QueueHelper.SearchFile(119990);
            childNode[LineManager.ExtractControl(15977)] = QueueHelper.SearchFile(119994);
            childNode[LineManager.ExtractControl(351519)] = QueueHelper.SearchFile(119998);
            childNode[LineManager.ExtractControl(351522)] = QueueHelper.SearchFile(120002);
            childNode[LineManager.ExtractControl(1311)] = QueueHelper.SearchFile(120006);
            childNode[LineManager.ExtractControl(351525)] = QueueHelper.SearchFile(120010);
            childNode[LineManager.ExtractControl(340585)] = QueueHelper.SearchFile(120014);
            childNode[LineManager.ExtractControl(351528)] = QueueHelper.SearchFile(120018);
            childNode[LineManager.ExtractControl(351551)] = QueueHelper.SearchFile(120022);
            childNode[LineManager.ExtractControl(351570)] = QueueHelper.SearchFile(120026);
            childNode[LineManager.ExtractControl(351595)] = QueueHelper.SearchFile(120030);
            childNode[LineManager.ExtractControl(351618)] = QueueHelper.SearchFile(120034);
            childNode[LineManager.ExtractControl(352318)] = QueueHelper.SearchFile(120038);
            childNode[LineManager.ExtractControl(351658)] = QueueHelper.SearchFile(120042);
            childNode[LineManager.ExtractControl(351661)] = QueueHelper.SearchFile(120046);
            childNode[LineManager.ExtractControl(351664)] = QueueHelper.SearchFile(120050);
            childNode[LineManager.ExtractControl(349728)] = QueueHelper.SearchFile(120054);
            childNode[LineManager.ExtractControl(351667)] = QueueHelper.SearchFile(120058);
            childNode[LineManager.ExtractControl(31272)] = QueueHelper.SearchFile(120062);
            childNode[LineManager.ExtractControl(29457)] = QueueHelper.SearchFile(120066);
            childNode[LineManager.ExtractControl(351670)] = QueueHelper.SearchFile(120070);
            childNode[LineManager.ExtractControl(351673)] = QueueHelper.SearchFile(120074);
            childNode[LineManager.ExtractControl(351676)] = QueueHelper.SearchFile(120078);
            childNode[LineManager.ExtractControl(29465)] = QueueHelper.SearchFile(120082);
            childNode[LineManager.ExtractControl(26645)] = QueueHelper.SearchFile(120086);
            childNode[LineManager.ExtractControl(351679)] = QueueHelper.SearchFile(120090);
            childNode[LineManager.ExtractControl(26660)] = QueueHelper.SearchFile(120094);
            childNode[LineManager.ExtractControl(351682)] = QueueHelper.SearchFile(120098);
            childNode[LineManager.ExtractControl(351685)] = QueueHelper.SearchFile(120102);
            childNode[LineManager.ExtractControl(351688)] = QueueHelper.SearchFile(120106);
            childNode[LineManager.ExtractControl(351691)] = QueueHelper.SearchFile(120110);
            childNode[LineManager.ExtractControl(351694)] = QueueHelper.SearchFile(120114);
            childNode[LineManager.ExtractControl(351697)] = QueueHelper.SearchFile(120118);
            childNode[LineManager.ExtractControl(26657)] = QueueHelper.SearchFile(120122);
            childNode[LineManager.ExtractControl(351700)] = QueueHelper.SearchFile(120126);
            childNode[LineManager.ExtractControl(351703)] = QueueHelper.SearchFile(120130);
            childNode[LineManager.ExtractControl(1314)] = QueueHelper.SearchFile(120134);
            childNode[LineManager.ExtractControl(351706)] = QueueHelper.SearchFile(120138);
            childNode[LineManager.ExtractControl(351709)] = QueueHelper.SearchFile(120142);
            childNode[LineManager.ExtractControl(351712)] = QueueHelper.SearchFile(120146);
            childNode[LineManager.ExtractControl(351731)] = QueueHelper.SearchFile(120150);
            childNode[LineManager.ExtractControl(351738)] = QueueHelper.SearchFile(120154);
            childNode[LineManager.ExtractControl(351759)] = QueueHelper.SearchFile(120158);
            // The argument 352130 is passed to ExtractControl here and again with SearchFile
            // 120170, 120218, 120226, 120230, 120250 and 120282. If those calls give equal keys,
            // each write replaces the previous one. Only the last, the pair with
            // SearchFile(120282), remains once the method returns, so the map would then hold
            // fewer than 223 entries.
            childNode[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(120162);
            childNode[LineManager.ExtractControl(358090)] = QueueHelper.SearchFile(120166);
            // This repeats the key argument of the assignment two lines up. With equal keys, the
            // value from SearchFile(120166) is replaced by the one from SearchFile(120170), and
            // the key keeps its original position among the dictionary's entries.
            childNode[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(120170);
            childNode[LineManager.ExtractControl(352143)] = QueueHelper.SearchFile(120174);
            childNode[LineManager.ExtractControl(351851)] = QueueHelper.SearchFile(120178);
            childNode[LineManager.ExtractControl(352172)] = QueueHelper.SearchFile(120182);
            childNode[LineManager.ExtractControl(352253)] = QueueHelper.SearchFile(120186);
            childNode[LineManager.ExtractControl(352050)] = QueueHelper.SearchFile(120190);
            childNode[LineManager.ExtractControl(352063)] = QueueHelper.SearchFile(120194);
            childNode[LineManager.ExtractControl(352340)] = QueueHelper.SearchFile(120198);
            childNode[LineManager.ExtractControl(352270)] = QueueHelper.SearchFile(120202);
            childNode[LineManager.ExtractControl(353364)] = QueueHelper.SearchFile(120206);
            childNode[LineManager.ExtractControl(351971)] = QueueHelper.SearchFile(120210);
            childNode[LineManager.ExtractControl(352572)] = QueueHelper.SearchFile(120214);
            // This is another write for the repeated argument 352130. Any result from
            // SearchFile(120218) that lands here is replaced further down if the later calls
            // return the same string.
            childNode[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(120218);
            childNode[LineManager.ExtractControl(353477)] = QueueHelper.SearchFile(120222);
            // This line and the next pass the same key argument back to back. With equal keys, the
            // value from SearchFile(120226) is overwritten immediately by the one from
            // SearchFile(120230).
            childNode[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(120226);
            childNode[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(120230);
            childNode[LineManager.ExtractControl(351639)] = QueueHelper.SearchFile(120234);
            childNode[LineManager.ExtractControl(351159)] = QueueHelper.SearchFile(120238);
            childNode[LineManager.ExtractControl(351919)] = QueueHelper.SearchFile(120242);
            childNode[LineManager.ExtractControl(352197)] = QueueHelper.SearchFile(120246);
            // This repeats 352130 once more. Its value from SearchFile(120250) lasts only until
            // the final pairing with SearchFile(120282) further down, if that call gives the same
            // key.
            childNode[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(120250);
            childNode[LineManager.ExtractControl(352037)] = QueueHelper.SearchFile(120254);
            childNode[LineManager.ExtractControl(352505)] = QueueHelper.SearchFile(120258);
            childNode[LineManager.ExtractControl(352361)] = QueueHelper.SearchFile(120262);
            childNode[LineManager.ExtractControl(352725)] = QueueHelper.SearchFile(120266);
            childNode[LineManager.ExtractControl(353829)] = QueueHelper.SearchFile(120270);
            childNode[LineManager.ExtractControl(351998)] = QueueHelper.SearchFile(120274);
            childNode[LineManager.ExtractControl(352650)] = QueueHelper.SearchFile(120278);
            // This is the last assignment that passes 352130. With equal keys, SearchFile(120282)
            // supplies the value that remains in the map. Moving this line above the other 352130
            // lines would change which value is kept.
            childNode[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(120282);
            childNode[LineManager.ExtractControl(353942)] = QueueHelper.SearchFile(120286);
            childNode[LineManager.ExtractControl(353458)] = QueueHelper.SearchFile(120290);
            childNode[LineManager.ExtractControl(351780)] = QueueHelper.SearchFile(120294);
            childNode[LineManager.ExtractControl(351801)] = QueueHelper.SearchFile(120298);
            childNode[LineManager.ExtractControl(351810)] = QueueHelper.SearchFile(120302);
            childNode[LineManager.ExtractControl(351879)] = QueueHelper.SearchFile(120306);
            childNode[LineManager.ExtractControl(351844)] = QueueHelper.SearchFile(120310);
            childNode[LineManager.ExtractControl(352830)] = QueueHelper.SearchFile(120314);
            childNode[LineManager.ExtractControl(351864)] = QueueHelper.SearchFile(120318);
            childNode[LineManager.ExtractControl(352415)] = QueueHelper.SearchFile(120322);
            childNode[LineManager.ExtractControl(353006)] = QueueHelper.SearchFile(120326);
            childNode[LineManager.ExtractControl(352523)] = QueueHelper.SearchFile(120330);
            childNode[LineManager.ExtractControl(351944)] = QueueHelper.SearchFile(120334);
            childNode[LineManager.ExtractControl(352699)] = QueueHelper.SearchFile(120338);
            // This is the second use of 351257, after its pairing with SearchFile(119834) near the
            // top. Since later writes win, the value from SearchFile(120342) is the one kept if
            // both calls give equal keys.
            childNode[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(120342);
            childNode[LineManager.ExtractControl(352923)] = QueueHelper.SearchFile(120346);
            childNode[LineManager.ExtractControl(352372)] = QueueHelper.SearchFile(120350);
            childNode[LineManager.ExtractControl(352849)] = QueueHelper.SearchFile(120354);
            childNode[LineManager.ExtractControl(352766)] = QueueHelper.SearchFile(120358);
            childNode[LineManager.ExtractControl(352900)] = QueueHelper.SearchFile(120362);
            childNode[LineManager.ExtractControl(352979)] = QueueHelper.SearchFile(120366);
            childNode[LineManager.ExtractControl(352329)] = QueueHelper.SearchFile(120370);
            childNode[LineManager.ExtractControl(352720)] = QueueHelper.SearchFile(120374);
            childNode[LineManager.ExtractControl(352111)] = QueueHelper.SearchFile(120378);
            childNode[LineManager.ExtractControl(352082)] = QueueHelper.SearchFile(120382);
            childNode[LineManager.ExtractControl(352441)] = QueueHelper.SearchFile(120386);
            childNode[LineManager.ExtractControl(352676)] = QueueHelper.SearchFile(120390);
            childNode[LineManager.ExtractControl(352577)] = QueueHelper.SearchFile(120394);
            childNode[LineManager.ExtractControl(352224)] = QueueHelper.SearchFile(120398);
            childNode[LineManager.ExtractControl(352796)] = QueueHelper.SearchFile(120402);
            childNode[LineManager.ExtractControl(352751)] = QueueHelper.SearchFile(120406);
            childNode[LineManager.ExtractControl(352873)] = QueueHelper.SearchFile(120410);
            childNode[LineManager.ExtractControl(352293)] = QueueHelper.SearchFile(120414);
            childNode[LineManager.ExtractControl(353080)] = QueueHelper.SearchFile(120418);
            childNode[LineManager.ExtractControl(353025)] = QueueHelper.SearchFile(120422);
            childNode[LineManager.ExtractControl(353038)] = QueueHelper.SearchFile(120426);
            // From here the key arguments cluster in the 353000 range while the value arguments
            // keep rising by four. The order of these lines affects the result only where two keys
            // are equal, because an equal key written later replaces the earlier value.
            childNode[LineManager.ExtractControl(353104)] = QueueHelper.SearchFile(120430);
            childNode[LineManager.ExtractControl(353061)] = QueueHelper.SearchFile(120434);
            childNode[LineManager.ExtractControl(353093)] = QueueHelper.SearchFile(120438);
            childNode[LineManager.ExtractControl(352518)] = QueueHelper.SearchFile(120442);
            childNode[LineManager.ExtractControl(353117)] = QueueHelper.SearchFile(120446);
            childNode[LineManager.ExtractControl(353189)] = QueueHelper.SearchFile(120450);
            childNode[LineManager.ExtractControl(353134)] = QueueHelper.SearchFile(120454);
            childNode[LineManager.ExtractControl(353147)] = QueueHelper.SearchFile(120458);
            childNode[LineManager.ExtractControl(353170)] = QueueHelper.SearchFile(120462);
            childNode[LineManager.ExtractControl(353257)] = QueueHelper.SearchFile(120466);
            childNode[LineManager.ExtractControl(353202)] = QueueHelper.SearchFile(120470);
            childNode[LineManager.ExtractControl(353215)] = QueueHelper.SearchFile(120474);
            childNode[LineManager.ExtractControl(353238)] = QueueHelper.SearchFile(120478);
            childNode[LineManager.ExtractControl(352744)] = QueueHelper.SearchFile(120482);
            childNode[LineManager.ExtractControl(353270)] = QueueHelper.SearchFile(120486);
            childNode[LineManager.ExtractControl(353338)] = QueueHelper.SearchFile(120490);
            childNode[LineManager.ExtractControl(353283)] = QueueHelper.SearchFile(120494);
            childNode[LineManager.ExtractControl(353296)] = QueueHelper.SearchFile(120498);
            childNode[LineManager.ExtractControl(353351)] = QueueHelper.SearchFile(120502);
            childNode[LineManager.ExtractControl(353319)] = QueueHelper.SearchFile(120506);
            childNode[LineManager.ExtractControl(352962)] = QueueHelper.SearchFile(120510);
            childNode[LineManager.ExtractControl(352559)] = QueueHelper.SearchFile(120514);
            childNode[LineManager.ExtractControl(353432)] = QueueHelper.SearchFile(120518);
            childNode[LineManager.ExtractControl(353377)] = QueueHelper.SearchFile(120522);
            childNode[LineManager.ExtractControl(353390)] = QueueHelper.SearchFile(120526);
            childNode[LineManager.ExtractControl(353413)] = QueueHelper.SearchFile(120530);
            childNode[LineManager.ExtractControl(353445)] = QueueHelper.SearchFile(120534);
            childNode[LineManager.ExtractControl(352785)] = QueueHelper.SearchFile(120538);
            childNode[LineManager.ExtractControl(352655)] = QueueHelper.SearchFile(120542);
            childNode[LineManager.ExtractControl(353545)] = QueueHelper.SearchFile(120546);
            childNode[LineManager.ExtractControl(353490)] = QueueHelper.SearchFile(120550);
            childNode[LineManager.ExtractControl(353503)] = QueueHelper.SearchFile(120554);
            childNode[LineManager.ExtractControl(353569)] = QueueHelper.SearchFile(120558);
            childNode[LineManager.ExtractControl(353526)] = QueueHelper.SearchFile(120562);
            childNode[LineManager.ExtractControl(353558)] = QueueHelper.SearchFile(120566);
            childNode[LineManager.ExtractControl(352602)] = QueueHelper.SearchFile(120570);
            childNode[LineManager.ExtractControl(353582)] = QueueHelper.SearchFile(120574);
            childNode[LineManager.ExtractControl(353654)] = QueueHelper.SearchFile(120578);
            childNode[LineManager.ExtractControl(353599)] = QueueHelper.SearchFile(120582);
            childNode[LineManager.ExtractControl(353612)] = QueueHelper.SearchFile(120586);
            childNode[LineManager.ExtractControl(353635)] = QueueHelper.SearchFile(120590);
            childNode[LineManager.ExtractControl(353722)] = QueueHelper.SearchFile(120594);
            childNode[LineManager.ExtractControl(353667)] = QueueHelper.SearchFile(120598);
            childNode[LineManager.ExtractControl(353680)] = QueueHelper.SearchFile(120602);
            childNode[LineManager.ExtractControl(353703)] = QueueHelper.SearchFile(120606);
            childNode[LineManager.ExtractControl(352955)] = QueueHelper.SearchFile(120610);
            childNode[LineManager.ExtractControl(353735)] = QueueHelper.SearchFile(120614);
            childNode[LineManager.ExtractControl(353803)] = QueueHelper.SearchFile(120618);
            childNode[LineManager.ExtractControl(353748)] = QueueHelper.SearchFile(120622);
            childNode[LineManager.ExtractControl(353761)] = QueueHelper.SearchFile(120626);
            childNode[LineManager.ExtractControl(353816)] = QueueHelper.SearchFile(120630);
            childNode[LineManager.ExtractControl(353784)] = QueueHelper.SearchFile(120634);
            childNode[LineManager.ExtractControl(352817)] = QueueHelper.SearchFile(120638);
            childNode[LineManager.ExtractControl(352637)] = QueueHelper.SearchFile(120642);
            childNode[LineManager.ExtractControl(353897)] = QueueHelper.SearchFile(120646);
            childNode[LineManager.ExtractControl(353842)] = QueueHelper.SearchFile(120650);
            childNode[LineManager.ExtractControl(353855)] = QueueHelper.SearchFile(120654);
            childNode[LineManager.ExtractControl(353878)] = QueueHelper.SearchFile(120658);
            childNode[LineManager.ExtractControl(353910)] = QueueHelper.SearchFile(120662);
            childNode[LineManager.ExtractControl(352862)] = QueueHelper.SearchFile(120666);
            // This is the final write, with the largest value argument, 120670. After it,
            // childNode holds up to 223 distinct keys, fewer if any ExtractControl calls gave
            // equal strings. Any entry added after this one replaces an existing value only if its
            // key equals one already written.
            childNode[LineManager.ExtractControl(353923)] = QueueHelper.SearchFile(120670);
        }
    }
}
