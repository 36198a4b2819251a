using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class WindowQueue : ControlStream
    {
        /// <summary>
        /// Builds the static name-to-code table in lastCategory from scratch. Each line pairs a
        /// string from LineManager.ExtractControl with an Int32 from QueueHelper.SearchFile. The
        /// table is a Dictionary, so it has no order of its own. Where the order of lines matters
        /// is duplicate keys, where the later line decides the stored value.
        /// </summary>
        private static void NavigateSolution()
        {
            // A new dictionary replaces any earlier one rather than clearing it. Calling this
            // method again starts from an empty table. Code that already holds a reference to the
            // old instance keeps seeing the old contents. The default string comparer is used, so
            // keys match ordinally and are case-sensitive.
            lastCategory = new Dictionary<String, Int32>();
            // Entries are stored with the indexer, not Add. A key that is already present has its
            // value overwritten instead of raising an exception. A null key from ExtractControl
            // would still throw ArgumentNullException. The SearchFile arguments rise by 4 on every
            // line, from 115738 here to 116626 on the last line. For example, the 223 lines give
            // 115738 + 4 * 222 = 116626. When inserting a line, keep that step so the neighbouring
            // arguments stay in sequence.
            lastCategory[LineManager.ExtractControl(351050)] = QueueHelper.SearchFile(115738);
            lastCategory[LineManager.ExtractControl(351061)] = QueueHelper.SearchFile(115742);
            lastCategory[LineManager.ExtractControl(351074)] = QueueHelper.SearchFile(115746);
            lastCategory[LineManager.ExtractControl(351091)] = QueueHelper.SearchFile(115750);
            lastCategory[LineManager.ExtractControl(351112)] = QueueHelper.SearchFile(115754);
            lastCategory[LineManager.ExtractControl(351125)] = QueueHelper.SearchFile(115758);
            lastCategory[LineManager.ExtractControl(351140)] = QueueHelper.SearchFile(115762);
            lastCategory[LineManager.ExtractControl(351896)] = QueueHelper.SearchFile(115766);
            lastCategory[LineManager.ExtractControl(351180)] = QueueHelper.SearchFile(115770);
            lastCategory[LineManager.ExtractControl(351199)] = QueueHelper.SearchFile(115774);
            lastCategory[LineManager.ExtractControl(351220)] = QueueHelper.SearchFile(115778);
            lastCategory[LineManager.ExtractControl(351237)] = QueueHelper.SearchFile(115782);
            lastCategory[LineManager.ExtractControl(351246)] = QueueHelper.SearchFile(115786);
            // ExtractControl(351257) is passed again further down. If the same argument yields the
            // same string, the value stored here is replaced by the later line. That later line
            // stores SearchFile(116298) in place of SearchFile(115790).
            lastCategory[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(115790);
            lastCategory[LineManager.ExtractControl(351270)] = QueueHelper.SearchFile(115794);
            lastCategory[LineManager.ExtractControl(351283)] = QueueHelper.SearchFile(115798);
            lastCategory[LineManager.ExtractControl(351294)] = QueueHelper.SearchFile(115802);
            lastCategory[LineManager.ExtractControl(351303)] = QueueHelper.SearchFile(115806);
            lastCategory[LineManager.ExtractControl(351310)] = QueueHelper.SearchFile(115810);
            lastCategory[LineManager.ExtractControl(351317)] = QueueHelper.SearchFile(115814);
            lastCategory[LineManager.ExtractControl(351328)] = QueueHelper.SearchFile(115818);
            lastCategory[LineManager.ExtractControl(351337)] = QueueHelper.SearchFile(115822);
            lastCategory[LineManager.ExtractControl(351346)] = QueueHelper.SearchFile(115826);
            lastCategory[LineManager.ExtractControl(351353)] = QueueHelper.SearchFile(115830);
            lastCategory[LineManager.ExtractControl(351364)] = QueueHelper.SearchFile(115834);
            lastCategory[LineManager.ExtractControl(351375)] = QueueHelper.SearchFile(115838);
            lastCategory[LineManager.ExtractControl(351384)] = QueueHelper.SearchFile(115842);
            lastCategory[LineManager.ExtractControl(351395)] = QueueHelper.SearchFile(115846);
            lastCategory[LineManager.ExtractControl(351414)] = QueueHelper.SearchFile(115850);
            lastCategory[LineManager.ExtractControl(351423)] = QueueHelper.SearchFile(115854);
            lastCategory[LineManager.ExtractControl(351434)] = QueueHelper.SearchFile(115858);
            lastCategory[LineManager.ExtractControl(351449)] = QueueHelper.SearchFile(115862);
            lastCategory[LineManager.ExtractControl(351466)] = QueueHelper.SearchFile(115866);
            lastCategory[LineManager.ExtractControl(1308)] = QueueHelper.SearchFile(115870);
            lastCategory[LineManager.ExtractControl(13899)] = QueueHelper.SearchFile(115874);
            lastCategory[LineManager.ExtractControl(351471)] = QueueHelper.SearchFile(115878);
            lastCategory[LineManager.ExtractControl(351474)] = QueueHelper.SearchFile(115882);
            lastCategory[LineManager.ExtractControl(351477)] = QueueHelper.SearchFile(115886);
            lastCategory[LineManager.ExtractControl(345133)] = QueueHelper.SearchFile(115890);
            lastCategory[LineManager.ExtractControl(351480)] = QueueHelper.SearchFile(115894);
            lastCategory[LineManager.ExtractControl(26663)] = QueueHelper.SearchFile(115898);
            lastCategory[LineManager.ExtractControl(351483)] = QueueHelper.SearchFile(115902);
            lastCategory[LineManager.ExtractControl(351486)] = QueueHelper.SearchFile(115906);
            lastCategory[LineManager.ExtractControl(351489)] = QueueHelper.SearchFile(115910);
            lastCategory[LineManager.ExtractControl(351492)] = QueueHelper.SearchFile(115914);
            lastCategory[LineManager.ExtractControl(351495)] = QueueHelper.SearchFile(115918);
            lastCategory[LineManager.ExtractControl(351498)] = QueueHelper.SearchFile(115922);
            lastCategory[LineManager.ExtractControl(351501)] = QueueHelper.SearchFile(115926);
            lastCategory[LineManager.ExtractControl(351504)] = QueueHelper.SearchFile(115930);
            lastCategory[LineManager.ExtractControl(351507)] = QueueHelper.SearchFile(115934);
            lastCategory[LineManager.ExtractControl(351510)] = QueueHelper.SearchFile(115938);
            lastCategory[LineManager.ExtractControl(351513)] = QueueHelper.SearchFile(115942);
            lastCategory[LineManager.ExtractControl(351516)] = QueueHelper.SearchFile(115946);
            lastCategory[LineManager.ExtractControl(15977)] = QueueHelper.SearchFile(115950);
            lastCategory[LineManager.ExtractControl(351519)] = QueueHelper.SearchFile(115954);
            lastCategory[LineManager.ExtractControl(351522)] = QueueHelper.SearchFile(115958);
            lastCategory[LineManager.ExtractControl(1311)] = QueueHelper.SearchFile(115962);
            lastCategory[LineManager.ExtractControl(351525)] = QueueHelper.SearchFile(115966);
            lastCategory[LineManager.ExtractControl(340585)] = QueueHelper.SearchFile(115970);
            lastCategory[LineManager.ExtractControl(351528)] = QueueHelper.SearchFile(115974);
            lastCategory[LineManager.ExtractControl(351551)] = QueueHelper.SearchFile(115978);
            lastCategory[LineManager.ExtractControl(351570)] = QueueHelper.SearchFile(115982);
            lastCategory[LineManager.ExtractControl(351595)] = QueueHelper.SearchFile(115986);
            lastCategory[LineManager.ExtractControl(351618)] = QueueHelper.SearchFile(115990);
            lastCategory[LineManager.ExtractControl(352318)] = QueueHelper.SearchFile(115994);
            lastCategory[LineManager.ExtractControl(351658)] = QueueHelper.SearchFile(115998);
            lastCategory[LineManager.ExtractControl(351661)] = QueueHelper.SearchFile(116002);
            lastCategory[LineManager.ExtractControl(351664)] = QueueHelper.SearchFile(116006);
            lastCategory[LineManager.ExtractControl(349728)] = QueueHelper.SearchFile(116010);
            lastCategory[LineManager.ExtractControl(351667)] = QueueHelper.SearchFile(116014);
            lastCategory[LineManager.ExtractControl(31272)] = QueueHelper.SearchFile(116018);
            lastCategory[LineManager.ExtractControl(29457)] = QueueHelper.SearchFile(116022);
            lastCategory[LineManager.ExtractControl(351670)] = QueueHelper.SearchFile(116026);
            lastCategory[LineManager.ExtractControl(351673)] = QueueHelper.SearchFile(116030);
            lastCategory[LineManager.ExtractControl(351676)] = QueueHelper.SearchFile(116034);
            lastCategory[LineManager.ExtractControl(29465)] = QueueHelper.SearchFile(116038);
            lastCategory[LineManager.ExtractControl(26645)] = QueueHelper.SearchFile(116042);
            lastCategory[LineManager.ExtractControl(351679)] = QueueHelper.SearchFile(116046);
            lastCategory[LineManager.ExtractControl(26660)] = QueueHelper.SearchFile(116050);
            lastCategory[LineManager.ExtractControl(351682)] = QueueHelper.SearchFile(116054);
            lastCategory[LineManager.ExtractControl(351685)] = QueueHelper.SearchFile(116058);
            lastCategory[LineManager.ExtractControl(351688)] = QueueHelper.SearchFile(116062);
            lastCategory[LineManager.ExtractControl(351691)] = QueueHelper.SearchFile(116066);
            lastCategory[LineManager.ExtractControl(351694)] = QueueHelper.SearchFile(116070);
            lastCategory[LineManager.ExtractControl(351697)] = QueueHelper.SearchFile(116074);
            lastCategory[LineManager.ExtractControl(26657)] = QueueHelper.SearchFile(116078);
            lastCategory[LineManager.ExtractControl(351700)] = QueueHelper.SearchFile(116082);
            lastCategory[LineManager.ExtractControl(351703)] = QueueHelper.SearchFile(116086);
            lastCategory[LineManager.ExtractControl(1314)] = QueueHelper.SearchFile(116090);
            lastCategory[LineManager.ExtractControl(351706)] = QueueHelper.SearchFile(116094);
            lastCategory[LineManager.ExtractControl(351709)] = QueueHelper.SearchFile(116098);
            lastCategory[LineManager.ExtractControl(351712)] = QueueHelper.SearchFile(116102);
            lastCategory[LineManager.ExtractControl(351731)] = QueueHelper.SearchFile(116106);
            lastCategory[LineManager.ExtractControl(351738)] = QueueHelper.SearchFile(116110);
            lastCategory[LineManager.ExtractControl(351759)] = QueueHelper.SearchFile(116114);
            // ExtractControl(352130) is used as the key on this line and on six more below. If it
            // returns the same string each time, only the last assignment, SearchFile(116238),
            // remains in the table. The values from SearchFile(116118), 116126, 116174, 116182,
            // 116186 and 116206 are each overwritten in turn. Moving or removing any of these
            // lines changes which value survives.
            lastCategory[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(116118);
            lastCategory[LineManager.ExtractControl(358090)] = QueueHelper.SearchFile(116122);
            // This is the second assignment to the ExtractControl(352130) key. It replaces the
            // value written a few lines above, and it is itself replaced below.
            lastCategory[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(116126);
            lastCategory[LineManager.ExtractControl(352143)] = QueueHelper.SearchFile(116130);
            lastCategory[LineManager.ExtractControl(351851)] = QueueHelper.SearchFile(116134);
            lastCategory[LineManager.ExtractControl(352172)] = QueueHelper.SearchFile(116138);
            lastCategory[LineManager.ExtractControl(352253)] = QueueHelper.SearchFile(116142);
            lastCategory[LineManager.ExtractControl(352050)] = QueueHelper.SearchFile(116146);
            lastCategory[LineManager.ExtractControl(352063)] = QueueHelper.SearchFile(116150);
            lastCategory[LineManager.ExtractControl(352340)] = QueueHelper.SearchFile(116154);
            lastCategory[LineManager.ExtractControl(352270)] = QueueHelper.SearchFile(116158);
            lastCategory[LineManager.ExtractControl(353364)] = QueueHelper.SearchFile(116162);
            lastCategory[LineManager.ExtractControl(351971)] = QueueHelper.SearchFile(116166);
            lastCategory[LineManager.ExtractControl(352572)] = QueueHelper.SearchFile(116170);
            // This is the third assignment to the ExtractControl(352130) key. Its value is also
            // overwritten by a later line.
            lastCategory[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(116174);
            lastCategory[LineManager.ExtractControl(353477)] = QueueHelper.SearchFile(116178);
            // This is the fourth assignment to the ExtractControl(352130) key. The next line
            // replaces it straight away.
            lastCategory[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(116182);
            // This is the fifth assignment to the ExtractControl(352130) key. It is still not the
            // final value.
            lastCategory[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(116186);
            lastCategory[LineManager.ExtractControl(351639)] = QueueHelper.SearchFile(116190);
            lastCategory[LineManager.ExtractControl(351159)] = QueueHelper.SearchFile(116194);
            lastCategory[LineManager.ExtractControl(351919)] = QueueHelper.SearchFile(116198);
            lastCategory[LineManager.ExtractControl(352197)] = QueueHelper.SearchFile(116202);
            // This is the sixth assignment to the ExtractControl(352130) key. One more assignment
            // follows further down.
            lastCategory[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(116206);
            lastCategory[LineManager.ExtractControl(352037)] = QueueHelper.SearchFile(116210);
            lastCategory[LineManager.ExtractControl(352505)] = QueueHelper.SearchFile(116214);
            lastCategory[LineManager.ExtractControl(352361)] = QueueHelper.SearchFile(116218);
            lastCategory[LineManager.ExtractControl(352725)] = QueueHelper.SearchFile(116222);
            lastCategory[LineManager.ExtractControl(353829)] = QueueHelper.SearchFile(116226);
            lastCategory[LineManager.ExtractControl(351998)] = QueueHelper.SearchFile(116230);
            lastCategory[LineManager.ExtractControl(352650)] = QueueHelper.SearchFile(116234);
            // This is the last assignment to the ExtractControl(352130) key, so SearchFile(116238)
            // is the value that stays in the table. Adding another line with this key after it
            // would silently take over.
            lastCategory[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(116238);
            lastCategory[LineManager.ExtractControl(353942)] = QueueHelper.SearchFile(116242);
            lastCategory[LineManager.ExtractControl(353458)] = QueueHelper.SearchFile(116246);
            lastCategory[LineManager.ExtractControl(351780)] = QueueHelper.SearchFile(116250);
            lastCategory[LineManager.ExtractControl(351801)] = QueueHelper.SearchFile(116254);
            lastCategory[LineManager.ExtractControl(351810)] = QueueHelper.SearchFile(116258);
            lastCategory[LineManager.ExtractControl(351879)] = QueueHelper.SearchFile(116262);
            lastCategory[LineManager.ExtractControl(351844)] = QueueHelper.SearchFile(116266);
            lastCategory[LineManager.ExtractControl(352830)] = QueueHelper.SearchFile(116270);
            lastCategory[LineManager.ExtractControl(351864)] = QueueHelper.SearchFile(116274);
            lastCategory[LineManager.ExtractControl(352415)] = QueueHelper.SearchFile(116278);
            lastCategory[LineManager.ExtractControl(353006)] = QueueHelper.SearchFile(116282);
            lastCategory[LineManager.ExtractControl(352523)] = QueueHelper.SearchFile(116286);
            lastCategory[LineManager.ExtractControl(351944)] = QueueHelper.SearchFile(116290);
            lastCategory[LineManager.ExtractControl(352699)] = QueueHelper.SearchFile(116294);
            // This repeats the ExtractControl(351257) key from near the top. Being later, it
            // determines the stored value for that key. Because of this and the repeated 352130
            // key, the table ends up with fewer entries than there are assignment lines.
            lastCategory[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(116298);
            lastCategory[LineManager.ExtractControl(352923)] = QueueHelper.SearchFile(116302);
            lastCategory[LineManager.ExtractControl(352372)] = QueueHelper.SearchFile(116306);
            lastCategory[LineManager.ExtractControl(352849)] = QueueHelper.SearchFile(116310);
            lastCategory[LineManager.ExtractControl(352766)] = QueueHelper.SearchFile(116314);
            lastCategory[LineManager.ExtractControl(352900)] = QueueHelper.SearchFile(116318);
            lastCategory[LineManager.ExtractControl(352979)] = QueueHelper.SearchFile(116322);
            lastCategory[LineManager.ExtractControl(352329)] = QueueHelper.SearchFile(116326);
            lastCategory[LineManager.ExtractControl(352720)] = QueueHelper.SearchFile(116330);
            lastCategory[LineManager.ExtractControl(352111)] = QueueHelper.SearchFile(116334);
            lastCategory[LineManager.ExtractControl(352082)] = QueueHelper.SearchFile(116338);
            lastCategory[LineManager.ExtractControl(352441)] = QueueHelper.SearchFile(116342);
            lastCategory[LineManager.ExtractControl(352676)] = QueueHelper.SearchFile(116346);
            lastCategory[LineManager.ExtractControl(352577)] = QueueHelper.SearchFile(116350);
            lastCategory[LineManager.ExtractControl(352224)] = QueueHelper.SearchFile(116354);
            lastCategory[LineManager.ExtractControl(352796)] = QueueHelper.SearchFile(116358);
            lastCategory[LineManager.ExtractControl(352751)] = QueueHelper.SearchFile(116362);
            lastCategory[LineManager.ExtractControl(352873)] = QueueHelper.SearchFile(116366);
            lastCategory[LineManager.ExtractControl(352293)] = QueueHelper.SearchFile(116370);
            lastCategory[LineManager.ExtractControl(353080)] = QueueHelper.SearchFile(116374);
            lastCategory[LineManager.ExtractControl(353025)] = QueueHelper.SearchFile(116378);
            lastCategory[LineManager.ExtractControl(353038)] = QueueHelper.SearchFile(116382);
            lastCategory[LineManager.ExtractControl(353104)] = QueueHelper.SearchFile(116386);
            lastCategory[LineManager.ExtractControl(353061)] = QueueHelper.SearchFile(116390);
            lastCategory[LineManager.ExtractControl(353093)] = QueueHelper.SearchFile(116394);
            lastCategory[LineManager.ExtractControl(352518)] = QueueHelper.SearchFile(116398);
            lastCategory[LineManager.ExtractControl(353117)] = QueueHelper.SearchFile(116402);
            lastCategory[LineManager.ExtractControl(353189)] = QueueHelper.SearchFile(116406);
            lastCategory[LineManager.ExtractControl(353134)] = QueueHelper.SearchFile(116410);
            lastCategory[LineManager.ExtractControl(353147)] = QueueHelper.SearchFile(116414);
            lastCategory[LineManager.ExtractControl(353170)] = QueueHelper.SearchFile(116418);
            lastCategory[LineManager.ExtractControl(353257)] = QueueHelper.SearchFile(116422);
            lastCategory[LineManager.ExtractControl(353202)] = QueueHelper.SearchFile(116426);
            lastCategory[LineManager.ExtractControl(353215)] = QueueHelper.SearchFile(116430);
            lastCategory[LineManager.ExtractControl(353238)] = QueueHelper.SearchFile(116434);
            lastCategory[LineManager.ExtractControl(352744)] = QueueHelper.SearchFile(116438);
            lastCategory[LineManager.ExtractControl(353270)] = QueueHelper.SearchFile(116442);
            lastCategory[LineManager.ExtractControl(353338)] = QueueHelper.SearchFile(116446);
            lastCategory[LineManager.ExtractControl(353283)] = QueueHelper.SearchFile(116450);
            lastCategory[LineManager.ExtractControl(353296)] = QueueHelper.SearchFile(116454);
            lastCategory[LineManager.ExtractControl(353351)] = QueueHelper.SearchFile(116458);
            lastCategory[LineManager.ExtractControl(353319)] = QueueHelper.SearchFile(116462);
            lastCategory[LineManager.ExtractControl(352962)] = QueueHelper.SearchFile(116466);
            lastCategory[LineManager.ExtractControl(352559)] = QueueHelper.SearchFile(116470);
            lastCategory[LineManager.ExtractControl(353432)] = QueueHelper.SearchFile(116474);
            lastCategory[LineManager.ExtractControl(353377)] = QueueHelper.SearchFile(116478);
            lastCategory[LineManager.ExtractControl(353390)] = QueueHelper.SearchFile(116482);
            lastCategory[LineManager.ExtractControl(353413)] = QueueHelper.SearchFile(116486);
            lastCategory[LineManager.ExtractControl(353445)] = QueueHelper.SearchFile(116490);
            lastCategory[LineManager.ExtractControl(352785)] = QueueHelper.SearchFile(116494);
            lastCategory[LineManager.ExtractControl(352655)] = QueueHelper.SearchFile(116498);
            lastCategory[LineManager.ExtractControl(353545)] = QueueHelper.SearchFile(116502);
            lastCategory[LineManager.ExtractControl(353490)] = QueueHelper.SearchFile(116506);
            lastCategory[LineManager.ExtractControl(353503)] = QueueHelper.SearchFile(116510);
            lastCategory[LineManager.ExtractControl(353569)] = QueueHelper.SearchFile(116514);
            lastCategory[LineManager.ExtractControl(353526)] = QueueHelper.SearchFile(116518);
            lastCategory[LineManager.ExtractControl(353558)] = QueueHelper.SearchFile(116522);
            lastCategory[LineManager.ExtractControl(352602)] = QueueHelper.SearchFile(116526);
            lastCategory[LineManager.ExtractControl(353582)] = QueueHelper.SearchFile(116530);
            lastCategory[LineManager.ExtractControl(353654)] = QueueHelper.SearchFile(116534);
            lastCategory[LineManager.ExtractControl(353599)] = QueueHelper.SearchFile(116538);
            lastCategory[LineManager.ExtractControl(353612)] = QueueHelper.SearchFile(116542);
            lastCategory[LineManager.ExtractControl(353635)] = QueueHelper.SearchFile(116546);
            lastCategory[LineManager.ExtractControl(353722)] = QueueHelper.SearchFile(116550);
            lastCategory[LineManager.ExtractControl(353667)] = QueueHelper.SearchFile(116554);
            lastCategory[LineManager.ExtractControl(353680)] = QueueHelper.SearchFile(116558);
            lastCategory[LineManager.ExtractControl(353703)] = QueueHelper.SearchFile(116562);
            lastCategory[LineManager.ExtractControl(352955)] = QueueHelper.SearchFile(116566);
            lastCategory[LineManager.ExtractControl(353735)] = QueueHelper.SearchFile(116570);
            lastCategory[LineManager.ExtractControl(353803)] = QueueHelper.SearchFile(116574);
            lastCategory[LineManager.ExtractControl(353748)] = QueueHelper.SearchFile(116578);
            lastCategory[LineManager.ExtractControl(353761)] = QueueHelper.SearchFile(116582);
            lastCategory[LineManager.ExtractControl(353816)] = QueueHelper.SearchFile(116586);
            lastCategory[LineManager.ExtractControl(353784)] = QueueHelper.SearchFile(116590);
            lastCategory[LineManager.ExtractControl(352817)] = QueueHelper.SearchFile(116594);
            lastCategory[LineManager.ExtractControl(352637)] = QueueHelper.SearchFile(116598);
            lastCategory[LineManager.ExtractControl(353897)] = QueueHelper.SearchFile(116602);
            lastCategory[LineManager.ExtractControl(353842)] = QueueHelper.SearchFile(116606);
            lastCategory[LineManager.ExtractControl(353855)] = QueueHelper.SearchFile(116610);
            lastCategory[LineManager.ExtractControl(353878)] = QueueHelper.SearchFile(116614);
            lastCategory[LineManager.ExtractControl(353910)] = QueueHelper.SearchFile(116618);
            lastCategory[LineManager.ExtractControl(352862)] = QueueHelper.SearchFile(116622);
            lastCategory[LineManager.ExtractControl(353923)] = QueueHelper.SearchFile(116626);
        }
    }
}
