/*
 * Builds a static lookup table that maps strings to integers. Each key comes from
 * LineManager.ExtractControl and each value from QueueHelper.SearchFile, both called with integer
 * literals. The single method CopyGroup creates a fresh Dictionary<string, int>, stores it in the
 * shared static field previousQuery, and then fills it with 223 indexer assignments in a fixed
 * order. Because the indexer is used rather than Add, a key produced twice overwrites the earlier
 * value instead of throwing. Until CopyGroup has run, the field holds null, so any reader of
 * previousQuery depends on that call having happened first.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	partial class WindowQueue : ControlStream
	{
		/// <summary>
		/// Being static, this table is shared by every part of the partial WindowQueue class. It
		/// starts as null and is only given a value inside CopyGroup. Each call to CopyGroup points
		/// it at a new dictionary, so a reference taken from it earlier keeps the old table, which
		/// CopyGroup does not touch again. No comparer is passed, so string keys are matched with
		/// the default ordinal, case-sensitive equality.
		/// </summary>
		static Dictionary<string, int> previousQuery;

		/// <summary>
		/// Rebuilds the whole table on each call rather than adding to the current one, so entries
		/// from an earlier call never carry over into the new table. Every key and value is
		/// computed eagerly here: a later lookup reads the stored int and does not call
		/// QueueHelper.SearchFile again. If any ExtractControl or SearchFile call throws, the
		/// method stops at that point and previousQuery is left holding the partly filled
		/// dictionary created at its start.
		/// </summary>
		private static void CopyGroup()
		{
			// The new dictionary is stored in the field before any entry is added, so it is empty
			// at first and grows as the following assignments run. Nothing here checks whether the
			// field already held a table.
			previousQuery = new Dictionary<string, int>();
			// Each entry pairs one ExtractControl argument with one SearchFile argument. The
			// SearchFile arguments rise by 4 from one assignment to the next, from 118890 here to
			// 119778 in the last one. A null string from ExtractControl would make the indexer
			// throw ArgumentNullException, because Dictionary does not allow null keys.
			previousQuery[LineManager.ExtractControl(351050)] = QueueHelper.SearchFile(118890);
			previousQuery[LineManager.ExtractControl(351061)] = QueueHelper.SearchFile(118894);
			previousQuery[LineManager.ExtractControl(351074)] = QueueHelper.SearchFile(118898);
			previousQuery[LineManager.ExtractControl(351091)] = QueueHelper.SearchFile(118902);
			previousQuery[LineManager.ExtractControl(351112)] = QueueHelper.SearchFile(118906);
			previousQuery[LineManager.ExtractControl(351125)] = QueueHelper.SearchFile(118910);
			previousQuery[LineManager.ExtractControl(351140)] = QueueHelper.SearchFile(118914);
			previousQuery[LineManager.ExtractControl(351896)] = QueueHelper.SearchFile(118918);
			previousQuery[LineManager.ExtractControl(351180)] = QueueHelper.SearchFile(118922);
			previousQuery[LineManager.ExtractControl(351199)] = QueueHelper.SearchFile(118926);
			previousQuery[LineManager.ExtractControl(351220)] = QueueHelper.SearchFile(118930);
			previousQuery[LineManager.ExtractControl(351237)] = QueueHelper.SearchFile(118934);
			previousQuery[LineManager.ExtractControl(351246)] = QueueHelper.SearchFile(118938);
			previousQuery[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(118942);
			previousQuery[LineManager.ExtractControl(351270)] = QueueHelper.SearchFile(118946);
			previousQuery[LineManager.ExtractControl(351283)] = QueueHelper.SearchFile(118950);
			previousQuery[LineManager.ExtractControl(351294)] = QueueHelper.SearchFile(118954);
			previousQuery[LineManager.ExtractControl(351303)] = QueueHelper.SearchFile(118958);
			previousQuery[LineManager.ExtractControl(351310)] = QueueHelper.SearchFile(118962);
			previousQuery[LineManager.ExtractControl(351317)] = QueueHelper.SearchFile(118966);
			previousQuery[LineManager.ExtractControl(351328)] = QueueHelper.SearchFile(118970);
			previousQuery[LineManager.ExtractControl(351337)] = QueueHelper.SearchFile(118974);
			previousQuery[LineManager.ExtractControl(351346)] = QueueHelper.SearchFile(118978);
			previousQuery[LineManager.ExtractControl(351353)] = QueueHelper.SearchFile(118982);
			previousQuery[LineManager.ExtractControl(351364)] = QueueHelper.SearchFile(118986);
			previousQuery[LineManager.ExtractControl(351375)] = QueueHelper.SearchFile(118990);
			previousQuery[LineManager.ExtractControl(351384)] = QueueHelper.SearchFile(118994);
			previousQuery[LineManager.ExtractControl(351395)] = QueueHelper.SearchFile(118998);
			previousQuery[LineManager.ExtractControl(351414)] = QueueHelper.SearchFile(119002);
			previousQuery[LineManager.ExtractControl(351423)] = QueueHelper.SearchFile(119006);
			previousQuery[LineManager.ExtractControl(351434)] = QueueHelper.SearchFile(119010);
			previousQuery[LineManager.ExtractControl(351449)] = QueueHelper.SearchFile(119014);
			previousQuery[LineManager.ExtractControl(351466)] = QueueHelper.SearchFile(119018);
			// The ExtractControl arguments do not rise steadily: smaller ones such as 1308 and
			// 13899 sit between arguments in the 351000 range. Dictionary lookups do not depend on
			// insertion order, so the order of these lines matters only when two of them produce
			// the same key, and then the later one wins.
			previousQuery[LineManager.ExtractControl(1308)] = QueueHelper.SearchFile(119022);
			previousQuery[LineManager.ExtractControl(13899)] = QueueHelper.SearchFile(119026);
			previousQuery[LineManager.ExtractControl(351471)] = QueueHelper.SearchFile(119030);
			previousQuery[LineManager.ExtractControl(351474)] = QueueHelper.SearchFile(119034);
			previousQuery[LineManager.ExtractControl(351477)] = QueueHelper.SearchFile(119038);
			previousQuery[LineManager.ExtractControl(345133)] = QueueHelper.SearchFile(119042);
			previousQuery[LineManager.ExtractControl(351480)] = QueueHelper.SearchFile(119046);
			previousQuery[LineManager.ExtractControl(26663)] = QueueHelper.SearchFile(119050);
			previousQuery[LineManager.ExtractControl(351483)] = QueueHelper.SearchFile(119054);
			previousQuery[LineManager.ExtractControl(351486)] = QueueHelper.SearchFile(119058);
			previousQuery[LineManager.ExtractControl(351489)] = QueueHelper.SearchFile(119062);
			previousQuery[LineManager.ExtractControl(351492)] = QueueHelper.SearchFile(119066);
			previousQuery[LineManager.ExtractControl(351495)] = QueueHelper.SearchFile(119070);
			previousQuery[LineManager.ExtractControl(351498)] = QueueHelper.SearchFile(119074);
			previousQuery[LineManager.ExtractControl(351501)] = QueueHelper.SearchFile(119078);
			previousQuery[LineManager.ExtractControl(351504)] = QueueHelper.SearchFile(119082);
			previousQuery[LineManager.ExtractControl(351507)] = QueueHelper.SearchFile(119086);
			previousQuery[LineManager.ExtractControl(351510)] = QueueHelper.SearchFile(119090);
			previousQuery[LineManager.ExtractControl(351513)] = QueueHelper.SearchFile(119094);
			previousQuery[LineManager.ExtractControl(351516)] = QueueHelper.SearchFile(119098);
			previousQuery[LineManager.ExtractControl(15977)] = QueueHelper.SearchFile(119102);
			previousQuery[LineManager.ExtractControl(351519)] = QueueHelper.SearchFile(119106);
			previousQuery[LineManager.ExtractControl(351522)] = QueueHelper.SearchFile(119110);
			previousQuery[LineManager.ExtractControl(1311)] = QueueHelper.SearchFile(119114);
			previousQuery[LineManager.ExtractControl(351525)] = QueueHelper.SearchFile(119118);
			previousQuery[LineManager.ExtractControl(340585)] = QueueHelper.SearchFile(119122);
			previousQuery[LineManager.ExtractControl(351528)] = QueueHelper.SearchFile(119126);
			previousQuery[LineManager.ExtractControl(351551)] = QueueHelper.SearchFile(119130);
			previousQuery[LineManager.ExtractControl(351570)] = QueueHelper.SearchFile(119134);
			previousQuery[LineManager.ExtractControl(351595)] = QueueHelper.SearchFile(119138);
			previousQuery[LineManager.ExtractControl(351618)] = QueueHelper.SearchFile(119142);
			previousQuery[LineManager.ExtractControl(352318)] = QueueHelper.SearchFile(119146);
			previousQuery[LineManager.ExtractControl(351658)] = QueueHelper.SearchFile(119150);
			previousQuery[LineManager.ExtractControl(351661)] = QueueHelper.SearchFile(119154);
			previousQuery[LineManager.ExtractControl(351664)] = QueueHelper.SearchFile(119158);
			previousQuery[LineManager.ExtractControl(349728)] = QueueHelper.SearchFile(119162);
			previousQuery[LineManager.ExtractControl(351667)] = QueueHelper.SearchFile(119166);
			previousQuery[LineManager.ExtractControl(31272)] = QueueHelper.SearchFile(119170);
			previousQuery[LineManager.ExtractControl(29457)] = QueueHelper.SearchFile(119174);
			previousQuery[LineManager.ExtractControl(351670)] = QueueHelper.SearchFile(119178);
			previousQuery[LineManager.ExtractControl(351673)] = QueueHelper.SearchFile(119182);
			previousQuery[LineManager.ExtractControl(351676)] = QueueHelper.SearchFile(119186);
			previousQuery[LineManager.ExtractControl(29465)] = QueueHelper.SearchFile(119190);
			previousQuery[LineManager.ExtractControl(26645)] = QueueHelper.SearchFile(119194);
			previousQuery[LineManager.ExtractControl(351679)] = QueueHelper.SearchFile(119198);
			previousQuery[LineManager.ExtractControl(26660)] = QueueHelper.SearchFile(119202);
			previousQuery[LineManager.ExtractControl(351682)] = QueueHelper.SearchFile(119206);
			previousQuery[LineManager.ExtractControl(351685)] = QueueHelper.SearchFile(119210);
			previousQuery[LineManager.ExtractControl(351688)] = QueueHelper.SearchFile(119214);
			previousQuery[LineManager.ExtractControl(351691)] = QueueHelper.SearchFile(119218);
			previousQuery[LineManager.ExtractControl(351694)] = QueueHelper.SearchFile(119222);
			previousQuery[LineManager.ExtractControl(351697)] = QueueHelper.SearchFile(119226);
			previousQuery[LineManager.ExtractControl(26657)] = QueueHelper.SearchFile(119230);
			previousQuery[LineManager.ExtractControl(351700)] = QueueHelper.SearchFile(119234);
			previousQuery[LineManager.ExtractControl(351703)] = QueueHelper.SearchFile(119238);
			// The small argument 1314, like 1308 and 1311 earlier, goes to the same ExtractControl
			// as the larger ones. Nothing here keeps the two groups apart, so all keys share one
			// dictionary and must differ from each other to stay as separate entries.
			previousQuery[LineManager.ExtractControl(1314)] = QueueHelper.SearchFile(119242);
			previousQuery[LineManager.ExtractControl(351706)] = QueueHelper.SearchFile(119246);
			previousQuery[LineManager.ExtractControl(351709)] = QueueHelper.SearchFile(119250);
			previousQuery[LineManager.ExtractControl(351712)] = QueueHelper.SearchFile(119254);
			previousQuery[LineManager.ExtractControl(351731)] = QueueHelper.SearchFile(119258);
			previousQuery[LineManager.ExtractControl(351738)] = QueueHelper.SearchFile(119262);
			previousQuery[LineManager.ExtractControl(351759)] = QueueHelper.SearchFile(119266);
			// ExtractControl(352130) is first called here and again in six later assignments, each
			// time with a different SearchFile argument. If it returns the same string each time,
			// this value from SearchFile(119270) is replaced by the next such assignment. Only the
			// last one, with 119390, stays in the table.
			previousQuery[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(119270);
			// The argument 358090 lies well outside the range of its neighbours. It still makes
			// its own assignment with SearchFile(119274), and the surrounding 352130 lines replace
			// it only if ExtractControl gives both arguments the same string.
			previousQuery[LineManager.ExtractControl(358090)] = QueueHelper.SearchFile(119274);
			// This is the second assignment with argument 352130. When the key is already present,
			// the indexer overwrites the value in place instead of adding an entry, so the
			// dictionary's Count does not grow when the key repeats.
			previousQuery[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(119278);
			previousQuery[LineManager.ExtractControl(352143)] = QueueHelper.SearchFile(119282);
			previousQuery[LineManager.ExtractControl(351851)] = QueueHelper.SearchFile(119286);
			previousQuery[LineManager.ExtractControl(352172)] = QueueHelper.SearchFile(119290);
			previousQuery[LineManager.ExtractControl(352253)] = QueueHelper.SearchFile(119294);
			previousQuery[LineManager.ExtractControl(352050)] = QueueHelper.SearchFile(119298);
			previousQuery[LineManager.ExtractControl(352063)] = QueueHelper.SearchFile(119302);
			previousQuery[LineManager.ExtractControl(352340)] = QueueHelper.SearchFile(119306);
			previousQuery[LineManager.ExtractControl(352270)] = QueueHelper.SearchFile(119310);
			previousQuery[LineManager.ExtractControl(353364)] = QueueHelper.SearchFile(119314);
			previousQuery[LineManager.ExtractControl(351971)] = QueueHelper.SearchFile(119318);
			previousQuery[LineManager.ExtractControl(352572)] = QueueHelper.SearchFile(119322);
			// This is the third use of argument 352130. The SearchFile call still runs even though
			// its result may be overwritten later, so any work it does happens for each of these
			// lines, not just for the value that survives.
			previousQuery[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(119326);
			previousQuery[LineManager.ExtractControl(353477)] = QueueHelper.SearchFile(119330);
			previousQuery[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(119334);
			// This follows directly on another assignment with the same ExtractControl argument.
			// With equal keys, the value from SearchFile(119334) is replaced at once by the value
			// from SearchFile(119338).
			previousQuery[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(119338);
			previousQuery[LineManager.ExtractControl(351639)] = QueueHelper.SearchFile(119342);
			previousQuery[LineManager.ExtractControl(351159)] = QueueHelper.SearchFile(119346);
			previousQuery[LineManager.ExtractControl(351919)] = QueueHelper.SearchFile(119350);
			previousQuery[LineManager.ExtractControl(352197)] = QueueHelper.SearchFile(119354);
			previousQuery[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(119358);
			previousQuery[LineManager.ExtractControl(352037)] = QueueHelper.SearchFile(119362);
			previousQuery[LineManager.ExtractControl(352505)] = QueueHelper.SearchFile(119366);
			previousQuery[LineManager.ExtractControl(352361)] = QueueHelper.SearchFile(119370);
			previousQuery[LineManager.ExtractControl(352725)] = QueueHelper.SearchFile(119374);
			previousQuery[LineManager.ExtractControl(353829)] = QueueHelper.SearchFile(119378);
			previousQuery[LineManager.ExtractControl(351998)] = QueueHelper.SearchFile(119382);
			previousQuery[LineManager.ExtractControl(352650)] = QueueHelper.SearchFile(119386);
			// This is the last assignment with argument 352130, so with equal keys a lookup
			// returns this SearchFile(119390) result. Moving any of the earlier 352130 lines below
			// this one would change which value survives.
			previousQuery[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(119390);
			previousQuery[LineManager.ExtractControl(353942)] = QueueHelper.SearchFile(119394);
			previousQuery[LineManager.ExtractControl(353458)] = QueueHelper.SearchFile(119398);
			previousQuery[LineManager.ExtractControl(351780)] = QueueHelper.SearchFile(119402);
			previousQuery[LineManager.ExtractControl(351801)] = QueueHelper.SearchFile(119406);
			previousQuery[LineManager.ExtractControl(351810)] = QueueHelper.SearchFile(119410);
			previousQuery[LineManager.ExtractControl(351879)] = QueueHelper.SearchFile(119414);
			previousQuery[LineManager.ExtractControl(351844)] = QueueHelper.SearchFile(119418);
			previousQuery[LineManager.ExtractControl(352830)] = QueueHelper.SearchFile(119422);
			previousQuery[LineManager.ExtractControl(351864)] = QueueHelper.SearchFile(119426);
			previousQuery[LineManager.ExtractControl(352415)] = QueueHelper.SearchFile(119430);
			previousQuery[LineManager.ExtractControl(353006)] = QueueHelper.SearchFile(119434);
			previousQuery[LineManager.ExtractControl(352523)] = QueueHelper.SearchFile(119438);
			previousQuery[LineManager.ExtractControl(351944)] = QueueHelper.SearchFile(119442);
			previousQuery[LineManager.ExtractControl(352699)] = QueueHelper.SearchFile(119446);
			previousQuery[LineManager.ExtractControl(352944)] = QueueHelper.SearchFile(119450);
			previousQuery[LineManager.ExtractControl(352923)] = QueueHelper.SearchFile(119454);
			previousQuery[LineManager.ExtractControl(352372)] = QueueHelper.SearchFile(119458);
			previousQuery[LineManager.ExtractControl(352849)] = QueueHelper.SearchFile(119462);
			previousQuery[LineManager.ExtractControl(352766)] = QueueHelper.SearchFile(119466);
			previousQuery[LineManager.ExtractControl(352900)] = QueueHelper.SearchFile(119470);
			previousQuery[LineManager.ExtractControl(352979)] = QueueHelper.SearchFile(119474);
			previousQuery[LineManager.ExtractControl(352329)] = QueueHelper.SearchFile(119478);
			previousQuery[LineManager.ExtractControl(352720)] = QueueHelper.SearchFile(119482);
			previousQuery[LineManager.ExtractControl(352111)] = QueueHelper.SearchFile(119486);
			previousQuery[LineManager.ExtractControl(352082)] = QueueHelper.SearchFile(119490);
			previousQuery[LineManager.ExtractControl(352441)] = QueueHelper.SearchFile(119494);
			previousQuery[LineManager.ExtractControl(352676)] = QueueHelper.SearchFile(119498);
			previousQuery[LineManager.ExtractControl(352577)] = QueueHelper.SearchFile(119502);
			previousQuery[LineManager.ExtractControl(352224)] = QueueHelper.SearchFile(119506);
			previousQuery[LineManager.ExtractControl(352796)] = QueueHelper.SearchFile(119510);
			previousQuery[LineManager.ExtractControl(352751)] = QueueHelper.SearchFile(119514);
			previousQuery[LineManager.ExtractControl(352873)] = QueueHelper.SearchFile(119518);
			previousQuery[LineManager.ExtractControl(352293)] = QueueHelper.SearchFile(119522);
			// Each SearchFile argument equals 118890 plus four times the number of assignments
			// before it. Here 159 come before, giving 118890 + 4 × 159 = 119526. The literals are
			// fixed, so inserting a line in the middle does not shift the later arguments to keep
			// that pattern.
			previousQuery[LineManager.ExtractControl(353080)] = QueueHelper.SearchFile(119526);
			previousQuery[LineManager.ExtractControl(353025)] = QueueHelper.SearchFile(119530);
			previousQuery[LineManager.ExtractControl(353038)] = QueueHelper.SearchFile(119534);
			previousQuery[LineManager.ExtractControl(353104)] = QueueHelper.SearchFile(119538);
			previousQuery[LineManager.ExtractControl(353061)] = QueueHelper.SearchFile(119542);
			previousQuery[LineManager.ExtractControl(353093)] = QueueHelper.SearchFile(119546);
			previousQuery[LineManager.ExtractControl(352518)] = QueueHelper.SearchFile(119550);
			previousQuery[LineManager.ExtractControl(353117)] = QueueHelper.SearchFile(119554);
			previousQuery[LineManager.ExtractControl(353189)] = QueueHelper.SearchFile(119558);
			previousQuery[LineManager.ExtractControl(353134)] = QueueHelper.SearchFile(119562);
			previousQuery[LineManager.ExtractControl(353147)] = QueueHelper.SearchFile(119566);
			previousQuery[LineManager.ExtractControl(353170)] = QueueHelper.SearchFile(119570);
			previousQuery[LineManager.ExtractControl(353257)] = QueueHelper.SearchFile(119574);
			previousQuery[LineManager.ExtractControl(353202)] = QueueHelper.SearchFile(119578);
			previousQuery[LineManager.ExtractControl(353215)] = QueueHelper.SearchFile(119582);
			previousQuery[LineManager.ExtractControl(353238)] = QueueHelper.SearchFile(119586);
			previousQuery[LineManager.ExtractControl(352744)] = QueueHelper.SearchFile(119590);
			previousQuery[LineManager.ExtractControl(353270)] = QueueHelper.SearchFile(119594);
			previousQuery[LineManager.ExtractControl(353338)] = QueueHelper.SearchFile(119598);
			previousQuery[LineManager.ExtractControl(353283)] = QueueHelper.SearchFile(119602);
			previousQuery[LineManager.ExtractControl(353296)] = QueueHelper.SearchFile(119606);
			previousQuery[LineManager.ExtractControl(353351)] = QueueHelper.SearchFile(119610);
			previousQuery[LineManager.ExtractControl(353319)] = QueueHelper.SearchFile(119614);
			previousQuery[LineManager.ExtractControl(352962)] = QueueHelper.SearchFile(119618);
			previousQuery[LineManager.ExtractControl(352559)] = QueueHelper.SearchFile(119622);
			previousQuery[LineManager.ExtractControl(353432)] = QueueHelper.SearchFile(119626);
			previousQuery[LineManager.ExtractControl(353377)] = QueueHelper.SearchFile(119630);
			previousQuery[LineManager.ExtractControl(353390)] = QueueHelper.SearchFile(119634);
			previousQuery[LineManager.ExtractControl(353413)] = QueueHelper.SearchFile(119638);
			previousQuery[LineManager.ExtractControl(353445)] = QueueHelper.SearchFile(119642);
			previousQuery[LineManager.ExtractControl(352785)] = QueueHelper.SearchFile(119646);
			previousQuery[LineManager.ExtractControl(352655)] = QueueHelper.SearchFile(119650);
			previousQuery[LineManager.ExtractControl(353545)] = QueueHelper.SearchFile(119654);
			previousQuery[LineManager.ExtractControl(353490)] = QueueHelper.SearchFile(119658);
			previousQuery[LineManager.ExtractControl(353503)] = QueueHelper.SearchFile(119662);
			previousQuery[LineManager.ExtractControl(353569)] = QueueHelper.SearchFile(119666);
			previousQuery[LineManager.ExtractControl(353526)] = QueueHelper.SearchFile(119670);
			previousQuery[LineManager.ExtractControl(353558)] = QueueHelper.SearchFile(119674);
			previousQuery[LineManager.ExtractControl(352602)] = QueueHelper.SearchFile(119678);
			previousQuery[LineManager.ExtractControl(353582)] = QueueHelper.SearchFile(119682);
			previousQuery[LineManager.ExtractControl(353654)] = QueueHelper.SearchFile(119686);
			previousQuery[LineManager.ExtractControl(353599)] = QueueHelper.SearchFile(119690);
			previousQuery[LineManager.ExtractControl(353612)] = QueueHelper.SearchFile(119694);
			previousQuery[LineManager.ExtractControl(353635)] = QueueHelper.SearchFile(119698);
			previousQuery[LineManager.ExtractControl(353722)] = QueueHelper.SearchFile(119702);
			previousQuery[LineManager.ExtractControl(353667)] = QueueHelper.SearchFile(119706);
			previousQuery[LineManager.ExtractControl(353680)] = QueueHelper.SearchFile(119710);
			previousQuery[LineManager.ExtractControl(353703)] = QueueHelper.SearchFile(119714);
			previousQuery[LineManager.ExtractControl(352955)] = QueueHelper.SearchFile(119718);
			previousQuery[LineManager.ExtractControl(353735)] = QueueHelper.SearchFile(119722);
			previousQuery[LineManager.ExtractControl(353803)] = QueueHelper.SearchFile(119726);
			previousQuery[LineManager.ExtractControl(353748)] = QueueHelper.SearchFile(119730);
			previousQuery[LineManager.ExtractControl(353761)] = QueueHelper.SearchFile(119734);
			previousQuery[LineManager.ExtractControl(353816)] = QueueHelper.SearchFile(119738);
			previousQuery[LineManager.ExtractControl(353784)] = QueueHelper.SearchFile(119742);
			previousQuery[LineManager.ExtractControl(352817)] = QueueHelper.SearchFile(119746);
			previousQuery[LineManager.ExtractControl(352637)] = QueueHelper.SearchFile(119750);
			previousQuery[LineManager.ExtractControl(353897)] = QueueHelper.SearchFile(119754);
			previousQuery[LineManager.ExtractControl(353842)] = QueueHelper.SearchFile(119758);
			previousQuery[LineManager.ExtractControl(353855)] = QueueHelper.SearchFile(119762);
			previousQuery[LineManager.ExtractControl(353878)] = QueueHelper.SearchFile(119766);
			previousQuery[LineManager.ExtractControl(353910)] = QueueHelper.SearchFile(119770);
			previousQuery[LineManager.ExtractControl(352862)] = QueueHelper.SearchFile(119774);
			// When this final assignment completes, the table is full and previousQuery holds it.
			// Adding a new pair means adding another indexer line like this one. If its key
			// matches an existing key, whichever assignment runs later replaces the other.
			previousQuery[LineManager.ExtractControl(353923)] = QueueHelper.SearchFile(119778);
		}
	}
}
