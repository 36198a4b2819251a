/*
 * Sets up lookup data for WindowQueue from numeric arguments passed to two helpers. The
 * constructor stores two values from QueueHelper.SearchFile in the instance fields dataMap and
 * UnregisterMenu. The static FormatEditor rebuilds the shared idLength table by pairing each
 * string from LineManager.ExtractControl with an int from QueueHelper.SearchFile, using SearchFile
 * arguments that step by 4 from 110166 to 111054 over 223 assignments. The table is static, so all
 * instances share one map, and it holds entries only after FormatEditor has run, since the
 * constructor does not call it. Writes go through the indexer, so a key that comes up more than
 * once keeps the value from its last assignment.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	internal partial class WindowQueue : ControlStream {
		// ===============================================================================================================
		// ===============================================================================================================

		internal WindowQueue() {
			// The SearchFile result is cast to ushort before it is stored. In the default
			// unchecked context, a value outside 0 to 65535 keeps only its low 16 bits. For
			// example, -1 becomes 65535 and a result of 70000 becomes 70000 - 65536 = 4464. In a
			// checked context the same values throw OverflowException, and construction stops
			// before UnregisterMenu is set.
			this.dataMap = (ushort)QueueHelper.SearchFile(1088637);
			// No cast is needed here, so UnregisterMenu keeps the SearchFile result unchanged. Its
			// argument is 4 above the one used for dataMap, the same step the idLength table uses
			// between entries. The constructor does not fill the static idLength map, so creating
			// an instance leaves that table as it was.
			UnregisterMenu = QueueHelper.SearchFile(1088641);
		}

		// ===============================================================================================================
		// ===============================================================================================================

		private static void FormatEditor() {
			// A new dictionary is assigned before any entry is added, so each call throws away the
			// previous table rather than merging into it. Code holding a reference to the old
			// instance still sees the old contents. From this point until the method returns,
			// WindowQueue.idLength points at a partly filled map. Dictionary is not meant for
			// reads while another thread writes, so the table is complete only after this method
			// finishes. No comparer is passed, so keys use the default string equality, which is
			// ordinal and case-sensitive.
			WindowQueue.idLength = new Dictionary<string, int>();
			// Each line evaluates the key first (ExtractControl) and then the value (SearchFile),
			// then stores the pair through the indexer setter. The setter adds a missing key and
			// overwrites an existing one, so repeated keys never throw here, unlike
			// Dictionary.Add. A null key does throw ArgumentNullException. In that case the method
			// stops, and idLength keeps only the entries stored by earlier lines.
			WindowQueue.idLength[LineManager.ExtractControl(351050)] = QueueHelper.SearchFile(110166);
			// From here on, the SearchFile argument rises by exactly 4 per line. The k-th
			// assignment, counting from zero, uses 110166 + 4k. This one is k = 1, giving 110170.
			WindowQueue.idLength[LineManager.ExtractControl(351061)] = QueueHelper.SearchFile(110170);
			WindowQueue.idLength[LineManager.ExtractControl(351074)] = QueueHelper.SearchFile(110174);
			WindowQueue.idLength[LineManager.ExtractControl(351091)] = QueueHelper.SearchFile(110178);
			WindowQueue.idLength[LineManager.ExtractControl(351112)] = QueueHelper.SearchFile(110182);
			WindowQueue.idLength[LineManager.ExtractControl(351125)] = QueueHelper.SearchFile(110186);
			WindowQueue.idLength[LineManager.ExtractControl(351140)] = QueueHelper.SearchFile(110190);
			// Key arguments do not follow the order of the value arguments. Line order matters for
			// the result only where two lines produce equal keys, because the later assignment
			// replaces the earlier value.
			WindowQueue.idLength[LineManager.ExtractControl(351896)] = QueueHelper.SearchFile(110194);
			WindowQueue.idLength[LineManager.ExtractControl(351180)] = QueueHelper.SearchFile(110198);
			WindowQueue.idLength[LineManager.ExtractControl(351199)] = QueueHelper.SearchFile(110202);
			WindowQueue.idLength[LineManager.ExtractControl(351220)] = QueueHelper.SearchFile(110206);
			WindowQueue.idLength[LineManager.ExtractControl(351237)] = QueueHelper.SearchFile(110210);
			WindowQueue.idLength[LineManager.ExtractControl(351246)] = QueueHelper.SearchFile(110214);
			// This is the first assignment that passes 351257 to ExtractControl; it stores
			// SearchFile(110218). The same argument is passed again further down with
			// SearchFile(110726). If both calls give equal strings, that later value is the one
			// left in the table.
			WindowQueue.idLength[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(110218);
			WindowQueue.idLength[LineManager.ExtractControl(351270)] = QueueHelper.SearchFile(110222);
			WindowQueue.idLength[LineManager.ExtractControl(351283)] = QueueHelper.SearchFile(110226);
			WindowQueue.idLength[LineManager.ExtractControl(351294)] = QueueHelper.SearchFile(110230);
			WindowQueue.idLength[LineManager.ExtractControl(351303)] = QueueHelper.SearchFile(110234);
			WindowQueue.idLength[LineManager.ExtractControl(351310)] = QueueHelper.SearchFile(110238);
			WindowQueue.idLength[LineManager.ExtractControl(351317)] = QueueHelper.SearchFile(110242);
			WindowQueue.idLength[LineManager.ExtractControl(351328)] = QueueHelper.SearchFile(110246);
			WindowQueue.idLength[LineManager.ExtractControl(351337)] = QueueHelper.SearchFile(110250);
			WindowQueue.idLength[LineManager.ExtractControl(351346)] = QueueHelper.SearchFile(110254);
			WindowQueue.idLength[LineManager.ExtractControl(351353)] = QueueHelper.SearchFile(110258);
			WindowQueue.idLength[LineManager.ExtractControl(351364)] = QueueHelper.SearchFile(110262);
			WindowQueue.idLength[LineManager.ExtractControl(351375)] = QueueHelper.SearchFile(110266);
			WindowQueue.idLength[LineManager.ExtractControl(351384)] = QueueHelper.SearchFile(110270);
			WindowQueue.idLength[LineManager.ExtractControl(351395)] = QueueHelper.SearchFile(110274);
			WindowQueue.idLength[LineManager.ExtractControl(351414)] = QueueHelper.SearchFile(110278);
			WindowQueue.idLength[LineManager.ExtractControl(351423)] = QueueHelper.SearchFile(110282);
			WindowQueue.idLength[LineManager.ExtractControl(351434)] = QueueHelper.SearchFile(110286);
			WindowQueue.idLength[LineManager.ExtractControl(351449)] = QueueHelper.SearchFile(110290);
			WindowQueue.idLength[LineManager.ExtractControl(351466)] = QueueHelper.SearchFile(110294);
			// The key argument drops to 1308 here and to 13899 on the next line, while the value
			// argument keeps its step. This is assignment k = 33, so the value argument is 110166
			// + 4 * 33 = 110166 + 132 = 110298.
			WindowQueue.idLength[LineManager.ExtractControl(1308)] = QueueHelper.SearchFile(110298);
			WindowQueue.idLength[LineManager.ExtractControl(13899)] = QueueHelper.SearchFile(110302);
			WindowQueue.idLength[LineManager.ExtractControl(351471)] = QueueHelper.SearchFile(110306);
			WindowQueue.idLength[LineManager.ExtractControl(351474)] = QueueHelper.SearchFile(110310);
			WindowQueue.idLength[LineManager.ExtractControl(351477)] = QueueHelper.SearchFile(110314);
			WindowQueue.idLength[LineManager.ExtractControl(345133)] = QueueHelper.SearchFile(110318);
			WindowQueue.idLength[LineManager.ExtractControl(351480)] = QueueHelper.SearchFile(110322);
			WindowQueue.idLength[LineManager.ExtractControl(26663)] = QueueHelper.SearchFile(110326);
			WindowQueue.idLength[LineManager.ExtractControl(351483)] = QueueHelper.SearchFile(110330);
			WindowQueue.idLength[LineManager.ExtractControl(351486)] = QueueHelper.SearchFile(110334);
			WindowQueue.idLength[LineManager.ExtractControl(351489)] = QueueHelper.SearchFile(110338);
			WindowQueue.idLength[LineManager.ExtractControl(351492)] = QueueHelper.SearchFile(110342);
			WindowQueue.idLength[LineManager.ExtractControl(351495)] = QueueHelper.SearchFile(110346);
			WindowQueue.idLength[LineManager.ExtractControl(351498)] = QueueHelper.SearchFile(110350);
			WindowQueue.idLength[LineManager.ExtractControl(351501)] = QueueHelper.SearchFile(110354);
			WindowQueue.idLength[LineManager.ExtractControl(351504)] = QueueHelper.SearchFile(110358);
			WindowQueue.idLength[LineManager.ExtractControl(351507)] = QueueHelper.SearchFile(110362);
			WindowQueue.idLength[LineManager.ExtractControl(351510)] = QueueHelper.SearchFile(110366);
			WindowQueue.idLength[LineManager.ExtractControl(351513)] = QueueHelper.SearchFile(110370);
			WindowQueue.idLength[LineManager.ExtractControl(351516)] = QueueHelper.SearchFile(110374);
			WindowQueue.idLength[LineManager.ExtractControl(15977)] = QueueHelper.SearchFile(110378);
			WindowQueue.idLength[LineManager.ExtractControl(351519)] = QueueHelper.SearchFile(110382);
			WindowQueue.idLength[LineManager.ExtractControl(351522)] = QueueHelper.SearchFile(110386);
			WindowQueue.idLength[LineManager.ExtractControl(1311)] = QueueHelper.SearchFile(110390);
			WindowQueue.idLength[LineManager.ExtractControl(351525)] = QueueHelper.SearchFile(110394);
			WindowQueue.idLength[LineManager.ExtractControl(340585)] = QueueHelper.SearchFile(110398);
			WindowQueue.idLength[LineManager.ExtractControl(351528)] = QueueHelper.SearchFile(110402);
			WindowQueue.idLength[LineManager.ExtractControl(351551)] = QueueHelper.SearchFile(110406);
			WindowQueue.idLength[LineManager.ExtractControl(351570)] = QueueHelper.SearchFile(110410);
			WindowQueue.idLength[LineManager.ExtractControl(351595)] = QueueHelper.SearchFile(110414);
			WindowQueue.idLength[LineManager.ExtractControl(351618)] = QueueHelper.SearchFile(110418);
			WindowQueue.idLength[LineManager.ExtractControl(352318)] = QueueHelper.SearchFile(110422);
			WindowQueue.idLength[LineManager.ExtractControl(351658)] = QueueHelper.SearchFile(110426);
			WindowQueue.idLength[LineManager.ExtractControl(351661)] = QueueHelper.SearchFile(110430);
			WindowQueue.idLength[LineManager.ExtractControl(351664)] = QueueHelper.SearchFile(110434);
			WindowQueue.idLength[LineManager.ExtractControl(349728)] = QueueHelper.SearchFile(110438);
			WindowQueue.idLength[LineManager.ExtractControl(351667)] = QueueHelper.SearchFile(110442);
			WindowQueue.idLength[LineManager.ExtractControl(31272)] = QueueHelper.SearchFile(110446);
			WindowQueue.idLength[LineManager.ExtractControl(29457)] = QueueHelper.SearchFile(110450);
			WindowQueue.idLength[LineManager.ExtractControl(351670)] = QueueHelper.SearchFile(110454);
			WindowQueue.idLength[LineManager.ExtractControl(351673)] = QueueHelper.SearchFile(110458);
			WindowQueue.idLength[LineManager.ExtractControl(351676)] = QueueHelper.SearchFile(110462);
			WindowQueue.idLength[LineManager.ExtractControl(29465)] = QueueHelper.SearchFile(110466);
			WindowQueue.idLength[LineManager.ExtractControl(26645)] = QueueHelper.SearchFile(110470);
			WindowQueue.idLength[LineManager.ExtractControl(351679)] = QueueHelper.SearchFile(110474);
			WindowQueue.idLength[LineManager.ExtractControl(26660)] = QueueHelper.SearchFile(110478);
			WindowQueue.idLength[LineManager.ExtractControl(351682)] = QueueHelper.SearchFile(110482);
			// SearchFile runs once for every line, even for a key whose value a later line will
			// overwrite. The table therefore costs 223 SearchFile calls and 223 ExtractControl
			// calls, however many distinct keys result.
			WindowQueue.idLength[LineManager.ExtractControl(351685)] = QueueHelper.SearchFile(110486);
			WindowQueue.idLength[LineManager.ExtractControl(351688)] = QueueHelper.SearchFile(110490);
			WindowQueue.idLength[LineManager.ExtractControl(351691)] = QueueHelper.SearchFile(110494);
			WindowQueue.idLength[LineManager.ExtractControl(351694)] = QueueHelper.SearchFile(110498);
			WindowQueue.idLength[LineManager.ExtractControl(351697)] = QueueHelper.SearchFile(110502);
			WindowQueue.idLength[LineManager.ExtractControl(26657)] = QueueHelper.SearchFile(110506);
			WindowQueue.idLength[LineManager.ExtractControl(351700)] = QueueHelper.SearchFile(110510);
			WindowQueue.idLength[LineManager.ExtractControl(351703)] = QueueHelper.SearchFile(110514);
			WindowQueue.idLength[LineManager.ExtractControl(1314)] = QueueHelper.SearchFile(110518);
			WindowQueue.idLength[LineManager.ExtractControl(351706)] = QueueHelper.SearchFile(110522);
			WindowQueue.idLength[LineManager.ExtractControl(351709)] = QueueHelper.SearchFile(110526);
			WindowQueue.idLength[LineManager.ExtractControl(351712)] = QueueHelper.SearchFile(110530);
			WindowQueue.idLength[LineManager.ExtractControl(351731)] = QueueHelper.SearchFile(110534);
			WindowQueue.idLength[LineManager.ExtractControl(351738)] = QueueHelper.SearchFile(110538);
			WindowQueue.idLength[LineManager.ExtractControl(351759)] = QueueHelper.SearchFile(110542);
			// This is the first of seven assignments that pass 352130 to ExtractControl. It stores
			// SearchFile(110546).
			WindowQueue.idLength[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(110546);
			WindowQueue.idLength[LineManager.ExtractControl(358090)] = QueueHelper.SearchFile(110550);
			// This assignment passes 352130 again. With equal keys, the value from
			// SearchFile(110546) two lines up is replaced by SearchFile(110554).
			WindowQueue.idLength[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(110554);
			WindowQueue.idLength[LineManager.ExtractControl(352143)] = QueueHelper.SearchFile(110558);
			WindowQueue.idLength[LineManager.ExtractControl(351851)] = QueueHelper.SearchFile(110562);
			WindowQueue.idLength[LineManager.ExtractControl(352172)] = QueueHelper.SearchFile(110566);
			WindowQueue.idLength[LineManager.ExtractControl(352253)] = QueueHelper.SearchFile(110570);
			WindowQueue.idLength[LineManager.ExtractControl(352050)] = QueueHelper.SearchFile(110574);
			WindowQueue.idLength[LineManager.ExtractControl(352063)] = QueueHelper.SearchFile(110578);
			WindowQueue.idLength[LineManager.ExtractControl(352340)] = QueueHelper.SearchFile(110582);
			WindowQueue.idLength[LineManager.ExtractControl(352270)] = QueueHelper.SearchFile(110586);
			WindowQueue.idLength[LineManager.ExtractControl(353364)] = QueueHelper.SearchFile(110590);
			WindowQueue.idLength[LineManager.ExtractControl(351971)] = QueueHelper.SearchFile(110594);
			WindowQueue.idLength[LineManager.ExtractControl(352572)] = QueueHelper.SearchFile(110598);
			// This is the third use of 352130. With equal keys, the entry now holds
			// SearchFile(110602).
			WindowQueue.idLength[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(110602);
			WindowQueue.idLength[LineManager.ExtractControl(353477)] = QueueHelper.SearchFile(110606);
			// This is the fourth use of 352130. It is immediately followed by a fifth, so with
			// equal keys only SearchFile(110614) survives this pair.
			WindowQueue.idLength[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(110610);
			// This fifth use of 352130 leaves SearchFile(110614) as the current value, if the key
			// is the same string as before.
			WindowQueue.idLength[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(110614);
			WindowQueue.idLength[LineManager.ExtractControl(351639)] = QueueHelper.SearchFile(110618);
			WindowQueue.idLength[LineManager.ExtractControl(351159)] = QueueHelper.SearchFile(110622);
			WindowQueue.idLength[LineManager.ExtractControl(351919)] = QueueHelper.SearchFile(110626);
			WindowQueue.idLength[LineManager.ExtractControl(352197)] = QueueHelper.SearchFile(110630);
			// This is the sixth use of 352130. With equal keys, the entry now holds
			// SearchFile(110634).
			WindowQueue.idLength[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(110634);
			WindowQueue.idLength[LineManager.ExtractControl(352037)] = QueueHelper.SearchFile(110638);
			WindowQueue.idLength[LineManager.ExtractControl(352505)] = QueueHelper.SearchFile(110642);
			WindowQueue.idLength[LineManager.ExtractControl(352361)] = QueueHelper.SearchFile(110646);
			WindowQueue.idLength[LineManager.ExtractControl(352725)] = QueueHelper.SearchFile(110650);
			WindowQueue.idLength[LineManager.ExtractControl(353829)] = QueueHelper.SearchFile(110654);
			WindowQueue.idLength[LineManager.ExtractControl(351998)] = QueueHelper.SearchFile(110658);
			WindowQueue.idLength[LineManager.ExtractControl(352650)] = QueueHelper.SearchFile(110662);
			// This is the last assignment that passes 352130. With equal keys, SearchFile(110666)
			// is the value that remains once the method returns. The six earlier results for this
			// argument are computed but leave no trace in the final table.
			WindowQueue.idLength[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(110666);
			WindowQueue.idLength[LineManager.ExtractControl(353942)] = QueueHelper.SearchFile(110670);
			WindowQueue.idLength[LineManager.ExtractControl(353458)] = QueueHelper.SearchFile(110674);
			WindowQueue.idLength[LineManager.ExtractControl(351780)] = QueueHelper.SearchFile(110678);
			WindowQueue.idLength[LineManager.ExtractControl(351801)] = QueueHelper.SearchFile(110682);
			WindowQueue.idLength[LineManager.ExtractControl(351810)] = QueueHelper.SearchFile(110686);
			WindowQueue.idLength[LineManager.ExtractControl(351879)] = QueueHelper.SearchFile(110690);
			WindowQueue.idLength[LineManager.ExtractControl(351844)] = QueueHelper.SearchFile(110694);
			WindowQueue.idLength[LineManager.ExtractControl(352830)] = QueueHelper.SearchFile(110698);
			WindowQueue.idLength[LineManager.ExtractControl(351864)] = QueueHelper.SearchFile(110702);
			WindowQueue.idLength[LineManager.ExtractControl(352415)] = QueueHelper.SearchFile(110706);
			WindowQueue.idLength[LineManager.ExtractControl(353006)] = QueueHelper.SearchFile(110710);
			WindowQueue.idLength[LineManager.ExtractControl(352523)] = QueueHelper.SearchFile(110714);
			WindowQueue.idLength[LineManager.ExtractControl(351944)] = QueueHelper.SearchFile(110718);
			WindowQueue.idLength[LineManager.ExtractControl(352699)] = QueueHelper.SearchFile(110722);
			// This is the second assignment passing 351257; the earlier one stored
			// SearchFile(110218). With equal keys, this value from SearchFile(110726) replaces it.
			// The entry count then stays the same rather than growing.
			WindowQueue.idLength[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(110726);
			WindowQueue.idLength[LineManager.ExtractControl(352923)] = QueueHelper.SearchFile(110730);
			WindowQueue.idLength[LineManager.ExtractControl(352372)] = QueueHelper.SearchFile(110734);
			WindowQueue.idLength[LineManager.ExtractControl(352849)] = QueueHelper.SearchFile(110738);
			WindowQueue.idLength[LineManager.ExtractControl(352766)] = QueueHelper.SearchFile(110742);
			WindowQueue.idLength[LineManager.ExtractControl(352900)] = QueueHelper.SearchFile(110746);
			WindowQueue.idLength[LineManager.ExtractControl(352979)] = QueueHelper.SearchFile(110750);
			WindowQueue.idLength[LineManager.ExtractControl(352329)] = QueueHelper.SearchFile(110754);
			WindowQueue.idLength[LineManager.ExtractControl(352720)] = QueueHelper.SearchFile(110758);
			WindowQueue.idLength[LineManager.ExtractControl(352111)] = QueueHelper.SearchFile(110762);
			WindowQueue.idLength[LineManager.ExtractControl(352082)] = QueueHelper.SearchFile(110766);
			WindowQueue.idLength[LineManager.ExtractControl(352441)] = QueueHelper.SearchFile(110770);
			WindowQueue.idLength[LineManager.ExtractControl(352676)] = QueueHelper.SearchFile(110774);
			WindowQueue.idLength[LineManager.ExtractControl(352577)] = QueueHelper.SearchFile(110778);
			WindowQueue.idLength[LineManager.ExtractControl(352224)] = QueueHelper.SearchFile(110782);
			WindowQueue.idLength[LineManager.ExtractControl(352796)] = QueueHelper.SearchFile(110786);
			WindowQueue.idLength[LineManager.ExtractControl(352751)] = QueueHelper.SearchFile(110790);
			WindowQueue.idLength[LineManager.ExtractControl(352873)] = QueueHelper.SearchFile(110794);
			WindowQueue.idLength[LineManager.ExtractControl(352293)] = QueueHelper.SearchFile(110798);
			WindowQueue.idLength[LineManager.ExtractControl(353080)] = QueueHelper.SearchFile(110802);
			WindowQueue.idLength[LineManager.ExtractControl(353025)] = QueueHelper.SearchFile(110806);
			WindowQueue.idLength[LineManager.ExtractControl(353038)] = QueueHelper.SearchFile(110810);
			WindowQueue.idLength[LineManager.ExtractControl(353104)] = QueueHelper.SearchFile(110814);
			WindowQueue.idLength[LineManager.ExtractControl(353061)] = QueueHelper.SearchFile(110818);
			WindowQueue.idLength[LineManager.ExtractControl(353093)] = QueueHelper.SearchFile(110822);
			WindowQueue.idLength[LineManager.ExtractControl(352518)] = QueueHelper.SearchFile(110826);
			WindowQueue.idLength[LineManager.ExtractControl(353117)] = QueueHelper.SearchFile(110830);
			WindowQueue.idLength[LineManager.ExtractControl(353189)] = QueueHelper.SearchFile(110834);
			WindowQueue.idLength[LineManager.ExtractControl(353134)] = QueueHelper.SearchFile(110838);
			WindowQueue.idLength[LineManager.ExtractControl(353147)] = QueueHelper.SearchFile(110842);
			WindowQueue.idLength[LineManager.ExtractControl(353170)] = QueueHelper.SearchFile(110846);
			WindowQueue.idLength[LineManager.ExtractControl(353257)] = QueueHelper.SearchFile(110850);
			WindowQueue.idLength[LineManager.ExtractControl(353202)] = QueueHelper.SearchFile(110854);
			WindowQueue.idLength[LineManager.ExtractControl(353215)] = QueueHelper.SearchFile(110858);
			WindowQueue.idLength[LineManager.ExtractControl(353238)] = QueueHelper.SearchFile(110862);
			WindowQueue.idLength[LineManager.ExtractControl(352744)] = QueueHelper.SearchFile(110866);
			WindowQueue.idLength[LineManager.ExtractControl(353270)] = QueueHelper.SearchFile(110870);
			WindowQueue.idLength[LineManager.ExtractControl(353338)] = QueueHelper.SearchFile(110874);
			WindowQueue.idLength[LineManager.ExtractControl(353283)] = QueueHelper.SearchFile(110878);
			WindowQueue.idLength[LineManager.ExtractControl(353296)] = QueueHelper.SearchFile(110882);
			// This is assignment k = 180, so the value argument works out to 110166 + 4 * 180 =
			// 110166 + 720 = 110886, as written.
			WindowQueue.idLength[LineManager.ExtractControl(353351)] = QueueHelper.SearchFile(110886);
			WindowQueue.idLength[LineManager.ExtractControl(353319)] = QueueHelper.SearchFile(110890);
			WindowQueue.idLength[LineManager.ExtractControl(352962)] = QueueHelper.SearchFile(110894);
			WindowQueue.idLength[LineManager.ExtractControl(352559)] = QueueHelper.SearchFile(110898);
			WindowQueue.idLength[LineManager.ExtractControl(353432)] = QueueHelper.SearchFile(110902);
			WindowQueue.idLength[LineManager.ExtractControl(353377)] = QueueHelper.SearchFile(110906);
			WindowQueue.idLength[LineManager.ExtractControl(353390)] = QueueHelper.SearchFile(110910);
			WindowQueue.idLength[LineManager.ExtractControl(353413)] = QueueHelper.SearchFile(110914);
			WindowQueue.idLength[LineManager.ExtractControl(353445)] = QueueHelper.SearchFile(110918);
			WindowQueue.idLength[LineManager.ExtractControl(352785)] = QueueHelper.SearchFile(110922);
			WindowQueue.idLength[LineManager.ExtractControl(352655)] = QueueHelper.SearchFile(110926);
			WindowQueue.idLength[LineManager.ExtractControl(353545)] = QueueHelper.SearchFile(110930);
			WindowQueue.idLength[LineManager.ExtractControl(353490)] = QueueHelper.SearchFile(110934);
			WindowQueue.idLength[LineManager.ExtractControl(353503)] = QueueHelper.SearchFile(110938);
			WindowQueue.idLength[LineManager.ExtractControl(353569)] = QueueHelper.SearchFile(110942);
			WindowQueue.idLength[LineManager.ExtractControl(353526)] = QueueHelper.SearchFile(110946);
			WindowQueue.idLength[LineManager.ExtractControl(353558)] = QueueHelper.SearchFile(110950);
			WindowQueue.idLength[LineManager.ExtractControl(352602)] = QueueHelper.SearchFile(110954);
			WindowQueue.idLength[LineManager.ExtractControl(353582)] = QueueHelper.SearchFile(110958);
			WindowQueue.idLength[LineManager.ExtractControl(353654)] = QueueHelper.SearchFile(110962);
			WindowQueue.idLength[LineManager.ExtractControl(353599)] = QueueHelper.SearchFile(110966);
			WindowQueue.idLength[LineManager.ExtractControl(353612)] = QueueHelper.SearchFile(110970);
			WindowQueue.idLength[LineManager.ExtractControl(353635)] = QueueHelper.SearchFile(110974);
			WindowQueue.idLength[LineManager.ExtractControl(353722)] = QueueHelper.SearchFile(110978);
			WindowQueue.idLength[LineManager.ExtractControl(353667)] = QueueHelper.SearchFile(110982);
			WindowQueue.idLength[LineManager.ExtractControl(353680)] = QueueHelper.SearchFile(110986);
			WindowQueue.idLength[LineManager.ExtractControl(353703)] = QueueHelper.SearchFile(110990);
			WindowQueue.idLength[LineManager.ExtractControl(352955)] = QueueHelper.SearchFile(110994);
			WindowQueue.idLength[LineManager.ExtractControl(353735)] = QueueHelper.SearchFile(110998);
			WindowQueue.idLength[LineManager.ExtractControl(353803)] = QueueHelper.SearchFile(111002);
			WindowQueue.idLength[LineManager.ExtractControl(353748)] = QueueHelper.SearchFile(111006);
			WindowQueue.idLength[LineManager.ExtractControl(353761)] = QueueHelper.SearchFile(111010);
			WindowQueue.idLength[LineManager.ExtractControl(353816)] = QueueHelper.SearchFile(111014);
			WindowQueue.idLength[LineManager.ExtractControl(353784)] = QueueHelper.SearchFile(111018);
			WindowQueue.idLength[LineManager.ExtractControl(352817)] = QueueHelper.SearchFile(111022);
			WindowQueue.idLength[LineManager.ExtractControl(352637)] = QueueHelper.SearchFile(111026);
			WindowQueue.idLength[LineManager.ExtractControl(353897)] = QueueHelper.SearchFile(111030);
			WindowQueue.idLength[LineManager.ExtractControl(353842)] = QueueHelper.SearchFile(111034);
			WindowQueue.idLength[LineManager.ExtractControl(353855)] = QueueHelper.SearchFile(111038);
			WindowQueue.idLength[LineManager.ExtractControl(353878)] = QueueHelper.SearchFile(111042);
			WindowQueue.idLength[LineManager.ExtractControl(353910)] = QueueHelper.SearchFile(111046);
			WindowQueue.idLength[LineManager.ExtractControl(352862)] = QueueHelper.SearchFile(111050);
			// This is the final assignment, k = 222, so the value argument is 110166 + 4 * 222 =
			// 110166 + 888 = 111054. That accounts for 223 assignments in all. The map ends with
			// fewer entries whenever keys repeat, as with the arguments 352130 and 351257 when
			// they yield equal strings. Nothing runs after this line, and the method returns no
			// value. Callers learn the result only through the static idLength field.
			WindowQueue.idLength[LineManager.ExtractControl(353923)] = QueueHelper.SearchFile(111054);
		}

		// ===============================================================================================================
		// ===============================================================================================================
	}

	// ===================================================================================================================
	// ===================================================================================================================
}
