/*
 * Builds a table from string keys to integer values and stores it in the static field activeLine,
 * which all WindowQueue instances share. ChangeIcon does all the work. It creates an empty
 * Dictionary, then makes 223 indexer assignments. Each one takes its key from
 * LineManager.ExtractControl and its value from QueueHelper.SearchFile, both called with integer
 * literals. Because every assignment goes through the indexer, a key that comes back more than
 * once keeps only its last value, so the order of the lines shapes the result. Each call throws
 * the old table away and builds a new one, running all 446 helper calls again.
 */
using System.Collections.Generic;
namespace GARSALIX.Applications.PDFXplorer
{
    partial class WindowQueue : ControlStream
    {
        /// <summary>
        /// Takes no arguments and reads no instance state, so everything it stores comes from the
        /// two helper calls on fixed numbers. Two calls give equal tables only if ExtractControl
        /// and SearchFile return the same results for the same arguments each time. Because the
        /// method is static and private, only code in this class can rebuild the shared table.
        /// Every other reader just sees whatever dictionary the field holds at the moment. Code
        /// that needs entries many times can read activeLine directly, since calling this method
        /// again repeats every lookup.
        /// </summary>
        private static void ChangeIcon()
        {
            // The new dictionary is stored in the field before any entry is added, so activeLine
            // points at a partly filled table while the lines below run. If any helper call below
            // throws, the field keeps only the entries added up to that point, and the previous
            // table is no longer referenced by it. A reference to an older table that some other
            // code took from activeLine earlier is not affected by this swap. No comparer is
            // passed, so string keys match by exact, case-sensitive ordinal comparison.
            activeLine = new Dictionary<string, int>();
            // Every assignment has the same shape: the key is the string ExtractControl returns
            // for the first number, and the value is SearchFile's result for the second. The
            // indexer setter adds the key when it is new and overwrites the stored value when it
            // is already there, so a repeated key never throws. A null key would still throw
            // ArgumentNullException, because Dictionary rejects null keys. The value arguments
            // rise by 4 on each line, from 121566 here to 122454 on the last one.
            activeLine[LineManager.ExtractControl(351050)] = QueueHelper.SearchFile(121566);
            activeLine[LineManager.ExtractControl(351061)] = QueueHelper.SearchFile(121570);
            activeLine[LineManager.ExtractControl(351074)] = QueueHelper.SearchFile(121574);
            activeLine[LineManager.ExtractControl(351091)] = QueueHelper.SearchFile(121578);
            activeLine[LineManager.ExtractControl(351112)] = QueueHelper.SearchFile(121582);
            activeLine[LineManager.ExtractControl(351125)] = QueueHelper.SearchFile(121586);
            activeLine[LineManager.ExtractControl(351140)] = QueueHelper.SearchFile(121590);
            activeLine[LineManager.ExtractControl(351896)] = QueueHelper.SearchFile(121594);
            activeLine[LineManager.ExtractControl(351180)] = QueueHelper.SearchFile(121598);
            activeLine[LineManager.ExtractControl(351199)] = QueueHelper.SearchFile(121602);
            activeLine[LineManager.ExtractControl(351220)] = QueueHelper.SearchFile(121606);
            activeLine[LineManager.ExtractControl(351237)] = QueueHelper.SearchFile(121610);
            activeLine[LineManager.ExtractControl(351246)] = QueueHelper.SearchFile(121614);
            // The key argument 351257 is used again further down, paired with SearchFile(122126).
            // If ExtractControl returns the same string both times, that later line replaces the
            // value stored here. SearchFile(121618) is still evaluated, but its result is not what
            // the finished table holds for this key.
            activeLine[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(121618);
            activeLine[LineManager.ExtractControl(351270)] = QueueHelper.SearchFile(121622);
            activeLine[LineManager.ExtractControl(351283)] = QueueHelper.SearchFile(121626);
            activeLine[LineManager.ExtractControl(351294)] = QueueHelper.SearchFile(121630);
            activeLine[LineManager.ExtractControl(351303)] = QueueHelper.SearchFile(121634);
            activeLine[LineManager.ExtractControl(351310)] = QueueHelper.SearchFile(121638);
            activeLine[LineManager.ExtractControl(351317)] = QueueHelper.SearchFile(121642);
            activeLine[LineManager.ExtractControl(351328)] = QueueHelper.SearchFile(121646);
            activeLine[LineManager.ExtractControl(351337)] = QueueHelper.SearchFile(121650);
            activeLine[LineManager.ExtractControl(351346)] = QueueHelper.SearchFile(121654);
            activeLine[LineManager.ExtractControl(351353)] = QueueHelper.SearchFile(121658);
            activeLine[LineManager.ExtractControl(351364)] = QueueHelper.SearchFile(121662);
            activeLine[LineManager.ExtractControl(351375)] = QueueHelper.SearchFile(121666);
            activeLine[LineManager.ExtractControl(351384)] = QueueHelper.SearchFile(121670);
            activeLine[LineManager.ExtractControl(351395)] = QueueHelper.SearchFile(121674);
            activeLine[LineManager.ExtractControl(351414)] = QueueHelper.SearchFile(121678);
            activeLine[LineManager.ExtractControl(351423)] = QueueHelper.SearchFile(121682);
            activeLine[LineManager.ExtractControl(351434)] = QueueHelper.SearchFile(121686);
            activeLine[LineManager.ExtractControl(351449)] = QueueHelper.SearchFile(121690);
            activeLine[LineManager.ExtractControl(351466)] = QueueHelper.SearchFile(121694);
            // Key arguments are not in numeric order, and much smaller ones such as 1308, 13899,
            // 15977, 1311, 26663 and 29457 are mixed in here and below. Only the string each one
            // produces matters to the table. If two different arguments produced equal strings,
            // they would share one entry, and the later line would win in the same way as a
            // repeated argument.
            activeLine[LineManager.ExtractControl(1308)] = QueueHelper.SearchFile(121698);
            activeLine[LineManager.ExtractControl(13899)] = QueueHelper.SearchFile(121702);
            activeLine[LineManager.ExtractControl(351471)] = QueueHelper.SearchFile(121706);
            activeLine[LineManager.ExtractControl(351474)] = QueueHelper.SearchFile(121710);
            activeLine[LineManager.ExtractControl(351477)] = QueueHelper.SearchFile(121714);
            activeLine[LineManager.ExtractControl(345133)] = QueueHelper.SearchFile(121718);
            activeLine[LineManager.ExtractControl(351480)] = QueueHelper.SearchFile(121722);
            activeLine[LineManager.ExtractControl(26663)] = QueueHelper.SearchFile(121726);
            activeLine[LineManager.ExtractControl(351483)] = QueueHelper.SearchFile(121730);
            activeLine[LineManager.ExtractControl(351486)] = QueueHelper.SearchFile(121734);
            activeLine[LineManager.ExtractControl(351489)] = QueueHelper.SearchFile(121738);
            activeLine[LineManager.ExtractControl(351492)] = QueueHelper.SearchFile(121742);
            activeLine[LineManager.ExtractControl(351495)] = QueueHelper.SearchFile(121746);
            activeLine[LineManager.ExtractControl(351498)] = QueueHelper.SearchFile(121750);
            activeLine[LineManager.ExtractControl(351501)] = QueueHelper.SearchFile(121754);
            activeLine[LineManager.ExtractControl(351504)] = QueueHelper.SearchFile(121758);
            activeLine[LineManager.ExtractControl(351507)] = QueueHelper.SearchFile(121762);
            activeLine[LineManager.ExtractControl(351510)] = QueueHelper.SearchFile(121766);
            activeLine[LineManager.ExtractControl(351513)] = QueueHelper.SearchFile(121770);
            activeLine[LineManager.ExtractControl(351516)] = QueueHelper.SearchFile(121774);
            activeLine[LineManager.ExtractControl(15977)] = QueueHelper.SearchFile(121778);
            activeLine[LineManager.ExtractControl(351519)] = QueueHelper.SearchFile(121782);
            activeLine[LineManager.ExtractControl(351522)] = QueueHelper.SearchFile(121786);
            activeLine[LineManager.ExtractControl(1311)] = QueueHelper.SearchFile(121790);
            activeLine[LineManager.ExtractControl(351525)] = QueueHelper.SearchFile(121794);
            activeLine[LineManager.ExtractControl(340585)] = QueueHelper.SearchFile(121798);
            activeLine[LineManager.ExtractControl(351528)] = QueueHelper.SearchFile(121802);
            activeLine[LineManager.ExtractControl(351551)] = QueueHelper.SearchFile(121806);
            activeLine[LineManager.ExtractControl(351570)] = QueueHelper.SearchFile(121810);
            activeLine[LineManager.ExtractControl(351595)] = QueueHelper.SearchFile(121814);
            activeLine[LineManager.ExtractControl(351618)] = QueueHelper.SearchFile(121818);
            activeLine[LineManager.ExtractControl(352318)] = QueueHelper.SearchFile(121822);
            activeLine[LineManager.ExtractControl(351658)] = QueueHelper.SearchFile(121826);
            activeLine[LineManager.ExtractControl(351661)] = QueueHelper.SearchFile(121830);
            activeLine[LineManager.ExtractControl(351664)] = QueueHelper.SearchFile(121834);
            activeLine[LineManager.ExtractControl(349728)] = QueueHelper.SearchFile(121838);
            activeLine[LineManager.ExtractControl(351667)] = QueueHelper.SearchFile(121842);
            activeLine[LineManager.ExtractControl(31272)] = QueueHelper.SearchFile(121846);
            activeLine[LineManager.ExtractControl(29457)] = QueueHelper.SearchFile(121850);
            activeLine[LineManager.ExtractControl(351670)] = QueueHelper.SearchFile(121854);
            activeLine[LineManager.ExtractControl(351673)] = QueueHelper.SearchFile(121858);
            activeLine[LineManager.ExtractControl(351676)] = QueueHelper.SearchFile(121862);
            activeLine[LineManager.ExtractControl(29465)] = QueueHelper.SearchFile(121866);
            activeLine[LineManager.ExtractControl(26645)] = QueueHelper.SearchFile(121870);
            activeLine[LineManager.ExtractControl(351679)] = QueueHelper.SearchFile(121874);
            activeLine[LineManager.ExtractControl(26660)] = QueueHelper.SearchFile(121878);
            activeLine[LineManager.ExtractControl(351682)] = QueueHelper.SearchFile(121882);
            activeLine[LineManager.ExtractControl(351685)] = QueueHelper.SearchFile(121886);
            activeLine[LineManager.ExtractControl(351688)] = QueueHelper.SearchFile(121890);
            activeLine[LineManager.ExtractControl(351691)] = QueueHelper.SearchFile(121894);
            activeLine[LineManager.ExtractControl(351694)] = QueueHelper.SearchFile(121898);
            activeLine[LineManager.ExtractControl(351697)] = QueueHelper.SearchFile(121902);
            activeLine[LineManager.ExtractControl(26657)] = QueueHelper.SearchFile(121906);
            activeLine[LineManager.ExtractControl(351700)] = QueueHelper.SearchFile(121910);
            activeLine[LineManager.ExtractControl(351703)] = QueueHelper.SearchFile(121914);
            activeLine[LineManager.ExtractControl(1314)] = QueueHelper.SearchFile(121918);
            activeLine[LineManager.ExtractControl(351706)] = QueueHelper.SearchFile(121922);
            activeLine[LineManager.ExtractControl(351709)] = QueueHelper.SearchFile(121926);
            activeLine[LineManager.ExtractControl(351712)] = QueueHelper.SearchFile(121930);
            activeLine[LineManager.ExtractControl(351731)] = QueueHelper.SearchFile(121934);
            activeLine[LineManager.ExtractControl(351738)] = QueueHelper.SearchFile(121938);
            activeLine[LineManager.ExtractControl(351759)] = QueueHelper.SearchFile(121942);
            // This is the first of seven lines that pass 352130 as the key argument. The others
            // are the lines with SearchFile 121954, 122002, 122010, 122014, 122034 and 122066.
            // With equal keys only the last assignment survives, so the entry ends up holding
            // SearchFile(122066). The value computed here is replaced two lines below.
            activeLine[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(121946);
            activeLine[LineManager.ExtractControl(358090)] = QueueHelper.SearchFile(121950);
            // Same key argument as two lines above, so SearchFile(121954) replaces
            // SearchFile(121946) in the existing entry. The dictionary's Count does not grow on
            // this line.
            activeLine[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(121954);
            activeLine[LineManager.ExtractControl(352143)] = QueueHelper.SearchFile(121958);
            activeLine[LineManager.ExtractControl(351851)] = QueueHelper.SearchFile(121962);
            activeLine[LineManager.ExtractControl(352172)] = QueueHelper.SearchFile(121966);
            activeLine[LineManager.ExtractControl(352253)] = QueueHelper.SearchFile(121970);
            activeLine[LineManager.ExtractControl(352050)] = QueueHelper.SearchFile(121974);
            activeLine[LineManager.ExtractControl(352063)] = QueueHelper.SearchFile(121978);
            activeLine[LineManager.ExtractControl(352340)] = QueueHelper.SearchFile(121982);
            activeLine[LineManager.ExtractControl(352270)] = QueueHelper.SearchFile(121986);
            activeLine[LineManager.ExtractControl(353364)] = QueueHelper.SearchFile(121990);
            activeLine[LineManager.ExtractControl(351971)] = QueueHelper.SearchFile(121994);
            activeLine[LineManager.ExtractControl(352572)] = QueueHelper.SearchFile(121998);
            // Third use of 352130 as the key argument. With this and the repeated 351257, the
            // finished table holds at most 216 entries for its 223 assignments: 223 minus the six
            // extra uses of 352130 and the one extra use of 351257. Code that counts entries
            // cannot assume one entry per line.
            activeLine[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(122002);
            activeLine[LineManager.ExtractControl(353477)] = QueueHelper.SearchFile(122006);
            // Fourth use of 352130; the value from SearchFile(122002) two lines up is overwritten
            // by SearchFile(122006)'s neighbour SearchFile(122010) here.
            activeLine[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(122010);
            // Fifth use of 352130, on the line straight after the fourth, so SearchFile(122010)'s
            // result stays in the entry only for this one step before SearchFile(122014) replaces
            // it.
            activeLine[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(122014);
            activeLine[LineManager.ExtractControl(351639)] = QueueHelper.SearchFile(122018);
            activeLine[LineManager.ExtractControl(351159)] = QueueHelper.SearchFile(122022);
            activeLine[LineManager.ExtractControl(351919)] = QueueHelper.SearchFile(122026);
            activeLine[LineManager.ExtractControl(352197)] = QueueHelper.SearchFile(122030);
            // Sixth use of 352130. Moving this line below the one with SearchFile(122066) would
            // change which value the entry finally keeps.
            activeLine[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(122034);
            activeLine[LineManager.ExtractControl(352037)] = QueueHelper.SearchFile(122038);
            activeLine[LineManager.ExtractControl(352505)] = QueueHelper.SearchFile(122042);
            activeLine[LineManager.ExtractControl(352361)] = QueueHelper.SearchFile(122046);
            activeLine[LineManager.ExtractControl(352725)] = QueueHelper.SearchFile(122050);
            activeLine[LineManager.ExtractControl(353829)] = QueueHelper.SearchFile(122054);
            activeLine[LineManager.ExtractControl(351998)] = QueueHelper.SearchFile(122058);
            activeLine[LineManager.ExtractControl(352650)] = QueueHelper.SearchFile(122062);
            // Last line that passes 352130 as the key argument. If ExtractControl returns the same
            // string each time, SearchFile(122066) is the value lookups on that key find after the
            // method ends. The six earlier results for this key were all overwritten, even though
            // SearchFile was still called for each of them.
            activeLine[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(122066);
            activeLine[LineManager.ExtractControl(353942)] = QueueHelper.SearchFile(122070);
            activeLine[LineManager.ExtractControl(353458)] = QueueHelper.SearchFile(122074);
            activeLine[LineManager.ExtractControl(351780)] = QueueHelper.SearchFile(122078);
            activeLine[LineManager.ExtractControl(351801)] = QueueHelper.SearchFile(122082);
            activeLine[LineManager.ExtractControl(351810)] = QueueHelper.SearchFile(122086);
            activeLine[LineManager.ExtractControl(351879)] = QueueHelper.SearchFile(122090);
            activeLine[LineManager.ExtractControl(351844)] = QueueHelper.SearchFile(122094);
            activeLine[LineManager.ExtractControl(352830)] = QueueHelper.SearchFile(122098);
            activeLine[LineManager.ExtractControl(351864)] = QueueHelper.SearchFile(122102);
            activeLine[LineManager.ExtractControl(352415)] = QueueHelper.SearchFile(122106);
            activeLine[LineManager.ExtractControl(353006)] = QueueHelper.SearchFile(122110);
            activeLine[LineManager.ExtractControl(352523)] = QueueHelper.SearchFile(122114);
            activeLine[LineManager.ExtractControl(351944)] = QueueHelper.SearchFile(122118);
            activeLine[LineManager.ExtractControl(352699)] = QueueHelper.SearchFile(122122);
            // Second use of 351257 as the key argument, matching the line with SearchFile(121618)
            // near the top. Because this line runs later, SearchFile(122126) is the value that key
            // holds when the method finishes. Swapping the two lines would swap which result wins.
            activeLine[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(122126);
            activeLine[LineManager.ExtractControl(352923)] = QueueHelper.SearchFile(122130);
            activeLine[LineManager.ExtractControl(352372)] = QueueHelper.SearchFile(122134);
            activeLine[LineManager.ExtractControl(352849)] = QueueHelper.SearchFile(122138);
            activeLine[LineManager.ExtractControl(352766)] = QueueHelper.SearchFile(122142);
            activeLine[LineManager.ExtractControl(352900)] = QueueHelper.SearchFile(122146);
            activeLine[LineManager.ExtractControl(352979)] = QueueHelper.SearchFile(122150);
            activeLine[LineManager.ExtractControl(352329)] = QueueHelper.SearchFile(122154);
            activeLine[LineManager.ExtractControl(352720)] = QueueHelper.SearchFile(122158);
            activeLine[LineManager.ExtractControl(352111)] = QueueHelper.SearchFile(122162);
            activeLine[LineManager.ExtractControl(352082)] = QueueHelper.SearchFile(122166);
            activeLine[LineManager.ExtractControl(352441)] = QueueHelper.SearchFile(122170);
            activeLine[LineManager.ExtractControl(352676)] = QueueHelper.SearchFile(122174);
            activeLine[LineManager.ExtractControl(352577)] = QueueHelper.SearchFile(122178);
            activeLine[LineManager.ExtractControl(352224)] = QueueHelper.SearchFile(122182);
            activeLine[LineManager.ExtractControl(352796)] = QueueHelper.SearchFile(122186);
            activeLine[LineManager.ExtractControl(352751)] = QueueHelper.SearchFile(122190);
            activeLine[LineManager.ExtractControl(352873)] = QueueHelper.SearchFile(122194);
            activeLine[LineManager.ExtractControl(352293)] = QueueHelper.SearchFile(122198);
            activeLine[LineManager.ExtractControl(353080)] = QueueHelper.SearchFile(122202);
            activeLine[LineManager.ExtractControl(353025)] = QueueHelper.SearchFile(122206);
            activeLine[LineManager.ExtractControl(353038)] = QueueHelper.SearchFile(122210);
            activeLine[LineManager.ExtractControl(353104)] = QueueHelper.SearchFile(122214);
            activeLine[LineManager.ExtractControl(353061)] = QueueHelper.SearchFile(122218);
            activeLine[LineManager.ExtractControl(353093)] = QueueHelper.SearchFile(122222);
            // Lines in this part of the method keep the same one-key, one-value shape. Each line
            // depends only on its own two literals and on the state of the dictionary left by the
            // lines above it.
            activeLine[LineManager.ExtractControl(352518)] = QueueHelper.SearchFile(122226);
            activeLine[LineManager.ExtractControl(353117)] = QueueHelper.SearchFile(122230);
            activeLine[LineManager.ExtractControl(353189)] = QueueHelper.SearchFile(122234);
            activeLine[LineManager.ExtractControl(353134)] = QueueHelper.SearchFile(122238);
            activeLine[LineManager.ExtractControl(353147)] = QueueHelper.SearchFile(122242);
            activeLine[LineManager.ExtractControl(353170)] = QueueHelper.SearchFile(122246);
            activeLine[LineManager.ExtractControl(353257)] = QueueHelper.SearchFile(122250);
            activeLine[LineManager.ExtractControl(353202)] = QueueHelper.SearchFile(122254);
            activeLine[LineManager.ExtractControl(353215)] = QueueHelper.SearchFile(122258);
            activeLine[LineManager.ExtractControl(353238)] = QueueHelper.SearchFile(122262);
            activeLine[LineManager.ExtractControl(352744)] = QueueHelper.SearchFile(122266);
            activeLine[LineManager.ExtractControl(353270)] = QueueHelper.SearchFile(122270);
            activeLine[LineManager.ExtractControl(353338)] = QueueHelper.SearchFile(122274);
            activeLine[LineManager.ExtractControl(353283)] = QueueHelper.SearchFile(122278);
            activeLine[LineManager.ExtractControl(353296)] = QueueHelper.SearchFile(122282);
            activeLine[LineManager.ExtractControl(353351)] = QueueHelper.SearchFile(122286);
            activeLine[LineManager.ExtractControl(353319)] = QueueHelper.SearchFile(122290);
            activeLine[LineManager.ExtractControl(352962)] = QueueHelper.SearchFile(122294);
            activeLine[LineManager.ExtractControl(352559)] = QueueHelper.SearchFile(122298);
            activeLine[LineManager.ExtractControl(353432)] = QueueHelper.SearchFile(122302);
            activeLine[LineManager.ExtractControl(353377)] = QueueHelper.SearchFile(122306);
            activeLine[LineManager.ExtractControl(353390)] = QueueHelper.SearchFile(122310);
            activeLine[LineManager.ExtractControl(353413)] = QueueHelper.SearchFile(122314);
            activeLine[LineManager.ExtractControl(353445)] = QueueHelper.SearchFile(122318);
            // An entry added anywhere in this list is visible to readers of activeLine as soon as
            // its line runs, because the dictionary is already stored in the field. Nothing here
            // marks the table as finished.
            activeLine[LineManager.ExtractControl(352785)] = QueueHelper.SearchFile(122322);
            activeLine[LineManager.ExtractControl(352655)] = QueueHelper.SearchFile(122326);
            activeLine[LineManager.ExtractControl(353545)] = QueueHelper.SearchFile(122330);
            activeLine[LineManager.ExtractControl(353490)] = QueueHelper.SearchFile(122334);
            activeLine[LineManager.ExtractControl(353503)] = QueueHelper.SearchFile(122338);
            activeLine[LineManager.ExtractControl(353569)] = QueueHelper.SearchFile(122342);
            activeLine[LineManager.ExtractControl(353526)] = QueueHelper.SearchFile(122346);
            activeLine[LineManager.ExtractControl(353558)] = QueueHelper.SearchFile(122350);
            activeLine[LineManager.ExtractControl(352602)] = QueueHelper.SearchFile(122354);
            activeLine[LineManager.ExtractControl(353582)] = QueueHelper.SearchFile(122358);
            activeLine[LineManager.ExtractControl(353654)] = QueueHelper.SearchFile(122362);
            activeLine[LineManager.ExtractControl(353599)] = QueueHelper.SearchFile(122366);
            activeLine[LineManager.ExtractControl(353612)] = QueueHelper.SearchFile(122370);
            activeLine[LineManager.ExtractControl(353635)] = QueueHelper.SearchFile(122374);
            activeLine[LineManager.ExtractControl(353722)] = QueueHelper.SearchFile(122378);
            activeLine[LineManager.ExtractControl(353667)] = QueueHelper.SearchFile(122382);
            activeLine[LineManager.ExtractControl(353680)] = QueueHelper.SearchFile(122386);
            activeLine[LineManager.ExtractControl(353703)] = QueueHelper.SearchFile(122390);
            activeLine[LineManager.ExtractControl(352955)] = QueueHelper.SearchFile(122394);
            activeLine[LineManager.ExtractControl(353735)] = QueueHelper.SearchFile(122398);
            activeLine[LineManager.ExtractControl(353803)] = QueueHelper.SearchFile(122402);
            activeLine[LineManager.ExtractControl(353748)] = QueueHelper.SearchFile(122406);
            activeLine[LineManager.ExtractControl(353761)] = QueueHelper.SearchFile(122410);
            activeLine[LineManager.ExtractControl(353816)] = QueueHelper.SearchFile(122414);
            activeLine[LineManager.ExtractControl(353784)] = QueueHelper.SearchFile(122418);
            activeLine[LineManager.ExtractControl(352817)] = QueueHelper.SearchFile(122422);
            activeLine[LineManager.ExtractControl(352637)] = QueueHelper.SearchFile(122426);
            activeLine[LineManager.ExtractControl(353897)] = QueueHelper.SearchFile(122430);
            activeLine[LineManager.ExtractControl(353842)] = QueueHelper.SearchFile(122434);
            activeLine[LineManager.ExtractControl(353855)] = QueueHelper.SearchFile(122438);
            activeLine[LineManager.ExtractControl(353878)] = QueueHelper.SearchFile(122442);
            activeLine[LineManager.ExtractControl(353910)] = QueueHelper.SearchFile(122446);
            activeLine[LineManager.ExtractControl(352862)] = QueueHelper.SearchFile(122450);
            // Final assignment, pairing ExtractControl(353923) with SearchFile(122454). After it
            // the method returns and the field keeps the finished dictionary. No copy or read-only
            // wrapper is made, so later writes through activeLine change the shared table itself.
            // A new pair added after this line would override any earlier entry whose key string
            // it matches.
            activeLine[LineManager.ExtractControl(353923)] = QueueHelper.SearchFile(122454);
        }
    }
}
