/*
 * Builds a table that maps strings to integers and stores it in the static field captionDisposed.
 * ViewToolbox first replaces the field with a new, empty Dictionary. It then fills the dictionary
 * with 223 indexer assignments. Each key comes from LineManager.ExtractControl and each value from
 * QueueHelper.SearchFile, both called with a fixed integer. The indexer overwrites rather than
 * adding, so a key produced more than once keeps only the value from its last assignment. Readers
 * of captionDisposed see the complete table only after this method has returned.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    partial class WindowQueue: ControlStream
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Its effects are the table it leaves in
        /// captionDisposed plus whatever the two helper calls do. Because the method and the field
        /// are static, the table is shared by every WindowQueue instance. Calling the method again
        /// throws away the previous table and rebuilds it by making the same calls in the same
        /// order.
        /// </summary>
        static void ViewToolbox()
        {

			// The field gets its new, empty dictionary before any entry is computed. If
			// ExtractControl or SearchFile throws part-way through, captionDisposed keeps the
			// partial table built up to that point, not the previous one. The default string
			// comparer is ordinal and case-sensitive, so keys that differ only in case become
			// separate entries. A null key would make the indexer throw ArgumentNullException.
			captionDisposed = new Dictionary<string, int>();
			// Each line evaluates the key call first and the value call second, then stores the
			// pair with the indexer. Unlike Dictionary.Add, the indexer never throws on an
			// existing key. It inserts a new entry, or silently replaces the value already stored
			// for that key.
			captionDisposed[LineManager.ExtractControl(351050)] = QueueHelper.SearchFile(116630);
			// The SearchFile arguments rise by exactly 4 from one assignment to the next. They
			// start at 116630 and end at 117518 in the last assignment. (117518 - 116630) / 4 + 1
			// = 223, which is one value argument per assignment. The ExtractControl arguments
			// follow no such order.
			captionDisposed[LineManager.ExtractControl(351061)] = QueueHelper.SearchFile(116634);
			captionDisposed[LineManager.ExtractControl(351074)] = QueueHelper.SearchFile(116638);
			captionDisposed[LineManager.ExtractControl(351091)] = QueueHelper.SearchFile(116642);
			captionDisposed[LineManager.ExtractControl(351112)] = QueueHelper.SearchFile(116646);
			captionDisposed[LineManager.ExtractControl(351125)] = QueueHelper.SearchFile(116650);
			captionDisposed[LineManager.ExtractControl(351140)] = QueueHelper.SearchFile(116654);
			// The key argument 351896 breaks the rising run of its neighbours. Key arguments in
			// this method are used only as given; nothing here depends on their size or order.
			// Reordering lines changes the finished table only for keys that are assigned more
			// than once.
			captionDisposed[LineManager.ExtractControl(351896)] = QueueHelper.SearchFile(116658);
			captionDisposed[LineManager.ExtractControl(351180)] = QueueHelper.SearchFile(116662);
			captionDisposed[LineManager.ExtractControl(351199)] = QueueHelper.SearchFile(116666);
			captionDisposed[LineManager.ExtractControl(351220)] = QueueHelper.SearchFile(116670);
			captionDisposed[LineManager.ExtractControl(351237)] = QueueHelper.SearchFile(116674);
			captionDisposed[LineManager.ExtractControl(351246)] = QueueHelper.SearchFile(116678);
			// ExtractControl(351257) is called again later, paired there with SearchFile(117190).
			// If both calls return the same string, that later assignment replaces the value
			// stored here. The value from this line would then not survive in the finished table.
			captionDisposed[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(116682);
			captionDisposed[LineManager.ExtractControl(351270)] = QueueHelper.SearchFile(116686);
			captionDisposed[LineManager.ExtractControl(351283)] = QueueHelper.SearchFile(116690);
			captionDisposed[LineManager.ExtractControl(351294)] = QueueHelper.SearchFile(116694);
			captionDisposed[LineManager.ExtractControl(351303)] = QueueHelper.SearchFile(116698);
			captionDisposed[LineManager.ExtractControl(351310)] = QueueHelper.SearchFile(116702);
			captionDisposed[LineManager.ExtractControl(351317)] = QueueHelper.SearchFile(116706);
			captionDisposed[LineManager.ExtractControl(351328)] = QueueHelper.SearchFile(116710);
			captionDisposed[LineManager.ExtractControl(351337)] = QueueHelper.SearchFile(116714);
			captionDisposed[LineManager.ExtractControl(351346)] = QueueHelper.SearchFile(116718);
			captionDisposed[LineManager.ExtractControl(351353)] = QueueHelper.SearchFile(116722);
			captionDisposed[LineManager.ExtractControl(351364)] = QueueHelper.SearchFile(116726);
			captionDisposed[LineManager.ExtractControl(351375)] = QueueHelper.SearchFile(116730);
			captionDisposed[LineManager.ExtractControl(351384)] = QueueHelper.SearchFile(116734);
			captionDisposed[LineManager.ExtractControl(351395)] = QueueHelper.SearchFile(116738);
			captionDisposed[LineManager.ExtractControl(351414)] = QueueHelper.SearchFile(116742);
			captionDisposed[LineManager.ExtractControl(351423)] = QueueHelper.SearchFile(116746);
			captionDisposed[LineManager.ExtractControl(351434)] = QueueHelper.SearchFile(116750);
			captionDisposed[LineManager.ExtractControl(351449)] = QueueHelper.SearchFile(116754);
			captionDisposed[LineManager.ExtractControl(351466)] = QueueHelper.SearchFile(116758);
			// Small key arguments such as 1308 sit among the much larger ones. They are handled
			// exactly like the rest: one key call and one value call, stored through the indexer.
			captionDisposed[LineManager.ExtractControl(1308)] = QueueHelper.SearchFile(116762);
			captionDisposed[LineManager.ExtractControl(13899)] = QueueHelper.SearchFile(116766);
			captionDisposed[LineManager.ExtractControl(351471)] = QueueHelper.SearchFile(116770);
			captionDisposed[LineManager.ExtractControl(351474)] = QueueHelper.SearchFile(116774);
			captionDisposed[LineManager.ExtractControl(351477)] = QueueHelper.SearchFile(116778);
			captionDisposed[LineManager.ExtractControl(345133)] = QueueHelper.SearchFile(116782);
			captionDisposed[LineManager.ExtractControl(351480)] = QueueHelper.SearchFile(116786);
			captionDisposed[LineManager.ExtractControl(26663)] = QueueHelper.SearchFile(116790);
			captionDisposed[LineManager.ExtractControl(351483)] = QueueHelper.SearchFile(116794);
			captionDisposed[LineManager.ExtractControl(351486)] = QueueHelper.SearchFile(116798);
			captionDisposed[LineManager.ExtractControl(351489)] = QueueHelper.SearchFile(116802);
			captionDisposed[LineManager.ExtractControl(351492)] = QueueHelper.SearchFile(116806);
			captionDisposed[LineManager.ExtractControl(351495)] = QueueHelper.SearchFile(116810);
			captionDisposed[LineManager.ExtractControl(351498)] = QueueHelper.SearchFile(116814);
			captionDisposed[LineManager.ExtractControl(351501)] = QueueHelper.SearchFile(116818);
			captionDisposed[LineManager.ExtractControl(351504)] = QueueHelper.SearchFile(116822);
			captionDisposed[LineManager.ExtractControl(351507)] = QueueHelper.SearchFile(116826);
			captionDisposed[LineManager.ExtractControl(351510)] = QueueHelper.SearchFile(116830);
			captionDisposed[LineManager.ExtractControl(351513)] = QueueHelper.SearchFile(116834);
			captionDisposed[LineManager.ExtractControl(351516)] = QueueHelper.SearchFile(116838);
			captionDisposed[LineManager.ExtractControl(15977)] = QueueHelper.SearchFile(116842);
			captionDisposed[LineManager.ExtractControl(351519)] = QueueHelper.SearchFile(116846);
			captionDisposed[LineManager.ExtractControl(351522)] = QueueHelper.SearchFile(116850);
			captionDisposed[LineManager.ExtractControl(1311)] = QueueHelper.SearchFile(116854);
			captionDisposed[LineManager.ExtractControl(351525)] = QueueHelper.SearchFile(116858);
			captionDisposed[LineManager.ExtractControl(340585)] = QueueHelper.SearchFile(116862);
			captionDisposed[LineManager.ExtractControl(351528)] = QueueHelper.SearchFile(116866);
			captionDisposed[LineManager.ExtractControl(351551)] = QueueHelper.SearchFile(116870);
			captionDisposed[LineManager.ExtractControl(351570)] = QueueHelper.SearchFile(116874);
			captionDisposed[LineManager.ExtractControl(351595)] = QueueHelper.SearchFile(116878);
			captionDisposed[LineManager.ExtractControl(351618)] = QueueHelper.SearchFile(116882);
			captionDisposed[LineManager.ExtractControl(352318)] = QueueHelper.SearchFile(116886);
			captionDisposed[LineManager.ExtractControl(351658)] = QueueHelper.SearchFile(116890);
			captionDisposed[LineManager.ExtractControl(351661)] = QueueHelper.SearchFile(116894);
			captionDisposed[LineManager.ExtractControl(351664)] = QueueHelper.SearchFile(116898);
			captionDisposed[LineManager.ExtractControl(349728)] = QueueHelper.SearchFile(116902);
			captionDisposed[LineManager.ExtractControl(351667)] = QueueHelper.SearchFile(116906);
			captionDisposed[LineManager.ExtractControl(31272)] = QueueHelper.SearchFile(116910);
			captionDisposed[LineManager.ExtractControl(29457)] = QueueHelper.SearchFile(116914);
			captionDisposed[LineManager.ExtractControl(351670)] = QueueHelper.SearchFile(116918);
			captionDisposed[LineManager.ExtractControl(351673)] = QueueHelper.SearchFile(116922);
			captionDisposed[LineManager.ExtractControl(351676)] = QueueHelper.SearchFile(116926);
			captionDisposed[LineManager.ExtractControl(29465)] = QueueHelper.SearchFile(116930);
			captionDisposed[LineManager.ExtractControl(26645)] = QueueHelper.SearchFile(116934);
			captionDisposed[LineManager.ExtractControl(351679)] = QueueHelper.SearchFile(116938);
			captionDisposed[LineManager.ExtractControl(26660)] = QueueHelper.SearchFile(116942);
			captionDisposed[LineManager.ExtractControl(351682)] = QueueHelper.SearchFile(116946);
			captionDisposed[LineManager.ExtractControl(351685)] = QueueHelper.SearchFile(116950);
			captionDisposed[LineManager.ExtractControl(351688)] = QueueHelper.SearchFile(116954);
			captionDisposed[LineManager.ExtractControl(351691)] = QueueHelper.SearchFile(116958);
			captionDisposed[LineManager.ExtractControl(351694)] = QueueHelper.SearchFile(116962);
			captionDisposed[LineManager.ExtractControl(351697)] = QueueHelper.SearchFile(116966);
			captionDisposed[LineManager.ExtractControl(26657)] = QueueHelper.SearchFile(116970);
			captionDisposed[LineManager.ExtractControl(351700)] = QueueHelper.SearchFile(116974);
			captionDisposed[LineManager.ExtractControl(351703)] = QueueHelper.SearchFile(116978);
			captionDisposed[LineManager.ExtractControl(1314)] = QueueHelper.SearchFile(116982);
			captionDisposed[LineManager.ExtractControl(351706)] = QueueHelper.SearchFile(116986);
			captionDisposed[LineManager.ExtractControl(351709)] = QueueHelper.SearchFile(116990);
			captionDisposed[LineManager.ExtractControl(351712)] = QueueHelper.SearchFile(116994);
			captionDisposed[LineManager.ExtractControl(351731)] = QueueHelper.SearchFile(116998);
			captionDisposed[LineManager.ExtractControl(351738)] = QueueHelper.SearchFile(117002);
			captionDisposed[LineManager.ExtractControl(351759)] = QueueHelper.SearchFile(117006);
			// First of seven assignments whose key comes from ExtractControl(352130). The other
			// six pair it with SearchFile(117018), (117066), (117074), (117078), (117098) and
			// (117130). If every one of these calls returns the same string, only the last pair,
			// with 117130, remains. The six earlier values are computed and then overwritten.
			captionDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(117010);
			captionDisposed[LineManager.ExtractControl(358090)] = QueueHelper.SearchFile(117014);
			// Second assignment for the 352130 key, with one unrelated key assigned in between.
			// Its value, SearchFile(117018), replaces SearchFile(117010) from the first
			// assignment. SearchFile(117010) is still called, so any side effect of that call
			// happens even though its result is discarded.
			captionDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(117018);
			captionDisposed[LineManager.ExtractControl(352143)] = QueueHelper.SearchFile(117022);
			captionDisposed[LineManager.ExtractControl(351851)] = QueueHelper.SearchFile(117026);
			captionDisposed[LineManager.ExtractControl(352172)] = QueueHelper.SearchFile(117030);
			captionDisposed[LineManager.ExtractControl(352253)] = QueueHelper.SearchFile(117034);
			captionDisposed[LineManager.ExtractControl(352050)] = QueueHelper.SearchFile(117038);
			captionDisposed[LineManager.ExtractControl(352063)] = QueueHelper.SearchFile(117042);
			captionDisposed[LineManager.ExtractControl(352340)] = QueueHelper.SearchFile(117046);
			captionDisposed[LineManager.ExtractControl(352270)] = QueueHelper.SearchFile(117050);
			captionDisposed[LineManager.ExtractControl(353364)] = QueueHelper.SearchFile(117054);
			captionDisposed[LineManager.ExtractControl(351971)] = QueueHelper.SearchFile(117058);
			captionDisposed[LineManager.ExtractControl(352572)] = QueueHelper.SearchFile(117062);
			// Third assignment for 352130. Once this line has run, that key maps to
			// SearchFile(117066), until the next assignment for the same key replaces it.
			captionDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(117066);
			captionDisposed[LineManager.ExtractControl(353477)] = QueueHelper.SearchFile(117070);
			// Fourth assignment for 352130, which moves the stored value to SearchFile(117074).
			captionDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(117074);
			// Fifth assignment for 352130, directly after the fourth. The value from
			// SearchFile(117074) is therefore replaced by SearchFile(117078) before any other key
			// is written.
			captionDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(117078);
			captionDisposed[LineManager.ExtractControl(351639)] = QueueHelper.SearchFile(117082);
			captionDisposed[LineManager.ExtractControl(351159)] = QueueHelper.SearchFile(117086);
			captionDisposed[LineManager.ExtractControl(351919)] = QueueHelper.SearchFile(117090);
			captionDisposed[LineManager.ExtractControl(352197)] = QueueHelper.SearchFile(117094);
			// Sixth assignment for 352130, which sets the value to SearchFile(117098). Only one
			// more assignment for this key follows.
			captionDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(117098);
			captionDisposed[LineManager.ExtractControl(352037)] = QueueHelper.SearchFile(117102);
			captionDisposed[LineManager.ExtractControl(352505)] = QueueHelper.SearchFile(117106);
			captionDisposed[LineManager.ExtractControl(352361)] = QueueHelper.SearchFile(117110);
			captionDisposed[LineManager.ExtractControl(352725)] = QueueHelper.SearchFile(117114);
			captionDisposed[LineManager.ExtractControl(353829)] = QueueHelper.SearchFile(117118);
			captionDisposed[LineManager.ExtractControl(351998)] = QueueHelper.SearchFile(117122);
			captionDisposed[LineManager.ExtractControl(352650)] = QueueHelper.SearchFile(117126);
			// Last assignment for 352130. When the method returns, that key holds
			// SearchFile(117130). Deleting or moving this line would leave the key with the value
			// from whichever 352130 assignment then came last; for example, removing it leaves
			// SearchFile(117098).
			captionDisposed[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(117130);
			captionDisposed[LineManager.ExtractControl(353942)] = QueueHelper.SearchFile(117134);
			captionDisposed[LineManager.ExtractControl(353458)] = QueueHelper.SearchFile(117138);
			captionDisposed[LineManager.ExtractControl(351780)] = QueueHelper.SearchFile(117142);
			captionDisposed[LineManager.ExtractControl(351801)] = QueueHelper.SearchFile(117146);
			captionDisposed[LineManager.ExtractControl(351810)] = QueueHelper.SearchFile(117150);
			captionDisposed[LineManager.ExtractControl(351879)] = QueueHelper.SearchFile(117154);
			captionDisposed[LineManager.ExtractControl(351844)] = QueueHelper.SearchFile(117158);
			captionDisposed[LineManager.ExtractControl(352830)] = QueueHelper.SearchFile(117162);
			captionDisposed[LineManager.ExtractControl(351864)] = QueueHelper.SearchFile(117166);
			captionDisposed[LineManager.ExtractControl(352415)] = QueueHelper.SearchFile(117170);
			captionDisposed[LineManager.ExtractControl(353006)] = QueueHelper.SearchFile(117174);
			captionDisposed[LineManager.ExtractControl(352523)] = QueueHelper.SearchFile(117178);
			captionDisposed[LineManager.ExtractControl(351944)] = QueueHelper.SearchFile(117182);
			captionDisposed[LineManager.ExtractControl(352699)] = QueueHelper.SearchFile(117186);
			// Second and final assignment using ExtractControl(351257). If it yields the same
			// string as the earlier call, the key ends with SearchFile(117190), and the value from
			// the earlier line is lost.
			captionDisposed[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(117190);
			captionDisposed[LineManager.ExtractControl(352923)] = QueueHelper.SearchFile(117194);
			captionDisposed[LineManager.ExtractControl(352372)] = QueueHelper.SearchFile(117198);
			captionDisposed[LineManager.ExtractControl(352849)] = QueueHelper.SearchFile(117202);
			captionDisposed[LineManager.ExtractControl(352766)] = QueueHelper.SearchFile(117206);
			captionDisposed[LineManager.ExtractControl(352900)] = QueueHelper.SearchFile(117210);
			captionDisposed[LineManager.ExtractControl(352979)] = QueueHelper.SearchFile(117214);
			captionDisposed[LineManager.ExtractControl(352329)] = QueueHelper.SearchFile(117218);
			captionDisposed[LineManager.ExtractControl(352720)] = QueueHelper.SearchFile(117222);
			captionDisposed[LineManager.ExtractControl(352111)] = QueueHelper.SearchFile(117226);
			captionDisposed[LineManager.ExtractControl(352082)] = QueueHelper.SearchFile(117230);
			captionDisposed[LineManager.ExtractControl(352441)] = QueueHelper.SearchFile(117234);
			captionDisposed[LineManager.ExtractControl(352676)] = QueueHelper.SearchFile(117238);
			captionDisposed[LineManager.ExtractControl(352577)] = QueueHelper.SearchFile(117242);
			captionDisposed[LineManager.ExtractControl(352224)] = QueueHelper.SearchFile(117246);
			captionDisposed[LineManager.ExtractControl(352796)] = QueueHelper.SearchFile(117250);
			captionDisposed[LineManager.ExtractControl(352751)] = QueueHelper.SearchFile(117254);
			captionDisposed[LineManager.ExtractControl(352873)] = QueueHelper.SearchFile(117258);
			// To add an entry, write one more line of the same shape. If the key is new, its
			// position among the assignments does not change the finished table. If it repeats an
			// existing key, its position relative to the other assignments for that key decides
			// which value remains.
			captionDisposed[LineManager.ExtractControl(352293)] = QueueHelper.SearchFile(117262);
			captionDisposed[LineManager.ExtractControl(353080)] = QueueHelper.SearchFile(117266);
			captionDisposed[LineManager.ExtractControl(353025)] = QueueHelper.SearchFile(117270);
			captionDisposed[LineManager.ExtractControl(353038)] = QueueHelper.SearchFile(117274);
			captionDisposed[LineManager.ExtractControl(353104)] = QueueHelper.SearchFile(117278);
			captionDisposed[LineManager.ExtractControl(353061)] = QueueHelper.SearchFile(117282);
			captionDisposed[LineManager.ExtractControl(353093)] = QueueHelper.SearchFile(117286);
			captionDisposed[LineManager.ExtractControl(352518)] = QueueHelper.SearchFile(117290);
			captionDisposed[LineManager.ExtractControl(353117)] = QueueHelper.SearchFile(117294);
			captionDisposed[LineManager.ExtractControl(353189)] = QueueHelper.SearchFile(117298);
			captionDisposed[LineManager.ExtractControl(353134)] = QueueHelper.SearchFile(117302);
			captionDisposed[LineManager.ExtractControl(353147)] = QueueHelper.SearchFile(117306);
			captionDisposed[LineManager.ExtractControl(353170)] = QueueHelper.SearchFile(117310);
			captionDisposed[LineManager.ExtractControl(353257)] = QueueHelper.SearchFile(117314);
			captionDisposed[LineManager.ExtractControl(353202)] = QueueHelper.SearchFile(117318);
			captionDisposed[LineManager.ExtractControl(353215)] = QueueHelper.SearchFile(117322);
			captionDisposed[LineManager.ExtractControl(353238)] = QueueHelper.SearchFile(117326);
			captionDisposed[LineManager.ExtractControl(352744)] = QueueHelper.SearchFile(117330);
			captionDisposed[LineManager.ExtractControl(353270)] = QueueHelper.SearchFile(117334);
			captionDisposed[LineManager.ExtractControl(353338)] = QueueHelper.SearchFile(117338);
			captionDisposed[LineManager.ExtractControl(353283)] = QueueHelper.SearchFile(117342);
			captionDisposed[LineManager.ExtractControl(353296)] = QueueHelper.SearchFile(117346);
			captionDisposed[LineManager.ExtractControl(353351)] = QueueHelper.SearchFile(117350);
			captionDisposed[LineManager.ExtractControl(353319)] = QueueHelper.SearchFile(117354);
			captionDisposed[LineManager.ExtractControl(352962)] = QueueHelper.SearchFile(117358);
			captionDisposed[LineManager.ExtractControl(352559)] = QueueHelper.SearchFile(117362);
			captionDisposed[LineManager.ExtractControl(353432)] = QueueHelper.SearchFile(117366);
			captionDisposed[LineManager.ExtractControl(353377)] = QueueHelper.SearchFile(117370);
			captionDisposed[LineManager.ExtractControl(353390)] = QueueHelper.SearchFile(117374);
			captionDisposed[LineManager.ExtractControl(353413)] = QueueHelper.SearchFile(117378);
			// Every value stored in the table is whatever int SearchFile returns for its argument.
			// This method checks nothing, so a repeated or unexpected value from SearchFile is
			// stored as-is.
			captionDisposed[LineManager.ExtractControl(353445)] = QueueHelper.SearchFile(117382);
			captionDisposed[LineManager.ExtractControl(352785)] = QueueHelper.SearchFile(117386);
			captionDisposed[LineManager.ExtractControl(352655)] = QueueHelper.SearchFile(117390);
			captionDisposed[LineManager.ExtractControl(353545)] = QueueHelper.SearchFile(117394);
			captionDisposed[LineManager.ExtractControl(353490)] = QueueHelper.SearchFile(117398);
			captionDisposed[LineManager.ExtractControl(353503)] = QueueHelper.SearchFile(117402);
			captionDisposed[LineManager.ExtractControl(353569)] = QueueHelper.SearchFile(117406);
			captionDisposed[LineManager.ExtractControl(353526)] = QueueHelper.SearchFile(117410);
			captionDisposed[LineManager.ExtractControl(353558)] = QueueHelper.SearchFile(117414);
			captionDisposed[LineManager.ExtractControl(352602)] = QueueHelper.SearchFile(117418);
			captionDisposed[LineManager.ExtractControl(353582)] = QueueHelper.SearchFile(117422);
			captionDisposed[LineManager.ExtractControl(353654)] = QueueHelper.SearchFile(117426);
			captionDisposed[LineManager.ExtractControl(353599)] = QueueHelper.SearchFile(117430);
			captionDisposed[LineManager.ExtractControl(353612)] = QueueHelper.SearchFile(117434);
			captionDisposed[LineManager.ExtractControl(353635)] = QueueHelper.SearchFile(117438);
			captionDisposed[LineManager.ExtractControl(353722)] = QueueHelper.SearchFile(117442);
			captionDisposed[LineManager.ExtractControl(353667)] = QueueHelper.SearchFile(117446);
			captionDisposed[LineManager.ExtractControl(353680)] = QueueHelper.SearchFile(117450);
			captionDisposed[LineManager.ExtractControl(353703)] = QueueHelper.SearchFile(117454);
			captionDisposed[LineManager.ExtractControl(352955)] = QueueHelper.SearchFile(117458);
			captionDisposed[LineManager.ExtractControl(353735)] = QueueHelper.SearchFile(117462);
			captionDisposed[LineManager.ExtractControl(353803)] = QueueHelper.SearchFile(117466);
			captionDisposed[LineManager.ExtractControl(353748)] = QueueHelper.SearchFile(117470);
			captionDisposed[LineManager.ExtractControl(353761)] = QueueHelper.SearchFile(117474);
			captionDisposed[LineManager.ExtractControl(353816)] = QueueHelper.SearchFile(117478);
			captionDisposed[LineManager.ExtractControl(353784)] = QueueHelper.SearchFile(117482);
			captionDisposed[LineManager.ExtractControl(352817)] = QueueHelper.SearchFile(117486);
			captionDisposed[LineManager.ExtractControl(352637)] = QueueHelper.SearchFile(117490);
			captionDisposed[LineManager.ExtractControl(353897)] = QueueHelper.SearchFile(117494);
			captionDisposed[LineManager.ExtractControl(353842)] = QueueHelper.SearchFile(117498);
			captionDisposed[LineManager.ExtractControl(353855)] = QueueHelper.SearchFile(117502);
			captionDisposed[LineManager.ExtractControl(353878)] = QueueHelper.SearchFile(117506);
			captionDisposed[LineManager.ExtractControl(353910)] = QueueHelper.SearchFile(117510);
			captionDisposed[LineManager.ExtractControl(352862)] = QueueHelper.SearchFile(117514);
			// Last assignment; after it the method returns with the table complete. Counting
			// repeated arguments once, the 223 assignments use 216 distinct ExtractControl
			// arguments. If equal arguments give equal strings, the table therefore holds at most
			// 216 entries. It holds fewer if two different arguments return the same string.
			captionDisposed[LineManager.ExtractControl(353923)] = QueueHelper.SearchFile(117518);

		}
    }
}
