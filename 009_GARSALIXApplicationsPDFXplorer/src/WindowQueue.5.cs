/*
 * Builds a string-to-integer lookup table and stores it in the static propStoreCache field of
 * WindowQueue. One private static method replaces the field with a new Dictionary, then makes 224
 * assignments. Each assignment pairs a key returned by LineManager.ExtractControl with a value
 * returned by QueueHelper.SearchFile. The SearchFile arguments rise by 4, from 113950 to 114842,
 * in the order they are written, while the ExtractControl arguments follow no sequence and two of
 * them repeat. Entries go through the indexer, so a repeated key overwrites instead of throwing,
 * and the last write for a key decides its value.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{

    internal partial class WindowQueue : ControlStream
    {
        /// <summary>
        /// Rebuilds the table from scratch on every call. The old dictionary object is replaced
        /// rather than cleared in place, so any code that kept a reference to it keeps the old
        /// entries. The method takes no input, so its result depends only on what ExtractControl
        /// and SearchFile return. Being private, it can be reached only from WindowQueue code.
        /// </summary>
        static void DetachPlugin()
        {
            // The field points at the new, empty dictionary before any entry is added. Code that
            // reads propStoreCache while this method runs can therefore find it empty or partly
            // filled. The parameterless constructor uses the default string comparer, which is
            // ordinal and case-sensitive, so keys that differ only in letter case stay separate
            // entries.
            propStoreCache = new Dictionary<string, int>();
            // For each assignment, C# evaluates the ExtractControl call first, then the SearchFile
            // call, and then stores the pair. The indexer adds a missing key or replaces the value
            // of an existing one and never throws on a duplicate, unlike Add. A null key would
            // throw ArgumentNullException, leaving the entries already written in place and
            // skipping the rest. Value arguments start at 113950 here and grow by 4 per
            // assignment.
            propStoreCache[LineManager.ExtractControl(351050)] = QueueHelper.SearchFile(113950);
            propStoreCache[LineManager.ExtractControl(351061)] = QueueHelper.SearchFile(113954);
            propStoreCache[LineManager.ExtractControl(351074)] = QueueHelper.SearchFile(113958);
            propStoreCache[LineManager.ExtractControl(351091)] = QueueHelper.SearchFile(113962);
            propStoreCache[LineManager.ExtractControl(351112)] = QueueHelper.SearchFile(113966);
            propStoreCache[LineManager.ExtractControl(351125)] = QueueHelper.SearchFile(113970);
            propStoreCache[LineManager.ExtractControl(351140)] = QueueHelper.SearchFile(113974);
            propStoreCache[LineManager.ExtractControl(351896)] = QueueHelper.SearchFile(113978);
            propStoreCache[LineManager.ExtractControl(351180)] = QueueHelper.SearchFile(113982);
            propStoreCache[LineManager.ExtractControl(351199)] = QueueHelper.SearchFile(113986);
            propStoreCache[LineManager.ExtractControl(351220)] = QueueHelper.SearchFile(113990);
            propStoreCache[LineManager.ExtractControl(351237)] = QueueHelper.SearchFile(113994);
            propStoreCache[LineManager.ExtractControl(351246)] = QueueHelper.SearchFile(113998);
            // Key argument 351257 is used again further down, paired with SearchFile(114510). If
            // ExtractControl returns the same string both times, that later write replaces the
            // value from SearchFile(114002) stored here, so this entry only counts until then.
            propStoreCache[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(114002);
            propStoreCache[LineManager.ExtractControl(351270)] = QueueHelper.SearchFile(114006);
            propStoreCache[LineManager.ExtractControl(351283)] = QueueHelper.SearchFile(114010);
            propStoreCache[LineManager.ExtractControl(351294)] = QueueHelper.SearchFile(114014);
            propStoreCache[LineManager.ExtractControl(351303)] = QueueHelper.SearchFile(114018);
            propStoreCache[LineManager.ExtractControl(351310)] = QueueHelper.SearchFile(114022);
            propStoreCache[LineManager.ExtractControl(351317)] = QueueHelper.SearchFile(114026);
            propStoreCache[LineManager.ExtractControl(351328)] = QueueHelper.SearchFile(114030);
            propStoreCache[LineManager.ExtractControl(351337)] = QueueHelper.SearchFile(114034);
            propStoreCache[LineManager.ExtractControl(351346)] = QueueHelper.SearchFile(114038);
            propStoreCache[LineManager.ExtractControl(351353)] = QueueHelper.SearchFile(114042);
            propStoreCache[LineManager.ExtractControl(351364)] = QueueHelper.SearchFile(114046);
            propStoreCache[LineManager.ExtractControl(351375)] = QueueHelper.SearchFile(114050);
            propStoreCache[LineManager.ExtractControl(351384)] = QueueHelper.SearchFile(114054);
            propStoreCache[LineManager.ExtractControl(351395)] = QueueHelper.SearchFile(114058);
            propStoreCache[LineManager.ExtractControl(351414)] = QueueHelper.SearchFile(114062);
            propStoreCache[LineManager.ExtractControl(351423)] = QueueHelper.SearchFile(114066);
            propStoreCache[LineManager.ExtractControl(351434)] = QueueHelper.SearchFile(114070);
            propStoreCache[LineManager.ExtractControl(351449)] = QueueHelper.SearchFile(114074);
            propStoreCache[LineManager.ExtractControl(351466)] = QueueHelper.SearchFile(114078);
            // Key arguments leave the 351xxx range here with 1308 and 13899, and again at a few
            // later assignments. Only the argument differs, so these entries are stored exactly
            // like their neighbours, and the value argument keeps its steady step of 4.
            propStoreCache[LineManager.ExtractControl(1308)] = QueueHelper.SearchFile(114082);
            propStoreCache[LineManager.ExtractControl(13899)] = QueueHelper.SearchFile(114086);
            propStoreCache[LineManager.ExtractControl(351471)] = QueueHelper.SearchFile(114090);
            propStoreCache[LineManager.ExtractControl(351474)] = QueueHelper.SearchFile(114094);
            propStoreCache[LineManager.ExtractControl(351477)] = QueueHelper.SearchFile(114098);
            propStoreCache[LineManager.ExtractControl(345133)] = QueueHelper.SearchFile(114102);
            propStoreCache[LineManager.ExtractControl(351480)] = QueueHelper.SearchFile(114106);
            propStoreCache[LineManager.ExtractControl(26663)] = QueueHelper.SearchFile(114110);
            propStoreCache[LineManager.ExtractControl(351483)] = QueueHelper.SearchFile(114114);
            propStoreCache[LineManager.ExtractControl(351486)] = QueueHelper.SearchFile(114118);
            propStoreCache[LineManager.ExtractControl(351489)] = QueueHelper.SearchFile(114122);
            propStoreCache[LineManager.ExtractControl(351492)] = QueueHelper.SearchFile(114126);
            propStoreCache[LineManager.ExtractControl(351495)] = QueueHelper.SearchFile(114130);
            propStoreCache[LineManager.ExtractControl(351498)] = QueueHelper.SearchFile(114134);
            propStoreCache[LineManager.ExtractControl(351501)] = QueueHelper.SearchFile(114138);
            propStoreCache[LineManager.ExtractControl(351504)] = QueueHelper.SearchFile(114142);
            propStoreCache[LineManager.ExtractControl(351507)] = QueueHelper.SearchFile(114146);
            propStoreCache[LineManager.ExtractControl(351510)] = QueueHelper.SearchFile(114150);
            propStoreCache[LineManager.ExtractControl(351513)] = QueueHelper.SearchFile(114154);
            propStoreCache[LineManager.ExtractControl(351516)] = QueueHelper.SearchFile(114158);
            // To find the value argument of any assignment, count its position n from zero and
            // compute 113950 + 4 × n. For example, this is the assignment at position 53, so
            // 113950 + 212 gives 114162, the argument shown.
            propStoreCache[LineManager.ExtractControl(15977)] = QueueHelper.SearchFile(114162);
            propStoreCache[LineManager.ExtractControl(351519)] = QueueHelper.SearchFile(114166);
            propStoreCache[LineManager.ExtractControl(351522)] = QueueHelper.SearchFile(114170);
            propStoreCache[LineManager.ExtractControl(1311)] = QueueHelper.SearchFile(114174);
            propStoreCache[LineManager.ExtractControl(351525)] = QueueHelper.SearchFile(114178);
            propStoreCache[LineManager.ExtractControl(340585)] = QueueHelper.SearchFile(114182);
            propStoreCache[LineManager.ExtractControl(351528)] = QueueHelper.SearchFile(114186);
            propStoreCache[LineManager.ExtractControl(351551)] = QueueHelper.SearchFile(114190);
            propStoreCache[LineManager.ExtractControl(351570)] = QueueHelper.SearchFile(114194);
            propStoreCache[LineManager.ExtractControl(351595)] = QueueHelper.SearchFile(114198);
            propStoreCache[LineManager.ExtractControl(351618)] = QueueHelper.SearchFile(114202);
            propStoreCache[LineManager.ExtractControl(352318)] = QueueHelper.SearchFile(114206);
            propStoreCache[LineManager.ExtractControl(351658)] = QueueHelper.SearchFile(114210);
            propStoreCache[LineManager.ExtractControl(351661)] = QueueHelper.SearchFile(114214);
            propStoreCache[LineManager.ExtractControl(351664)] = QueueHelper.SearchFile(114218);
            propStoreCache[LineManager.ExtractControl(349728)] = QueueHelper.SearchFile(114222);
            propStoreCache[LineManager.ExtractControl(351667)] = QueueHelper.SearchFile(114226);
            propStoreCache[LineManager.ExtractControl(31272)] = QueueHelper.SearchFile(114230);
            propStoreCache[LineManager.ExtractControl(29457)] = QueueHelper.SearchFile(114234);
            propStoreCache[LineManager.ExtractControl(351670)] = QueueHelper.SearchFile(114238);
            propStoreCache[LineManager.ExtractControl(351673)] = QueueHelper.SearchFile(114242);
            propStoreCache[LineManager.ExtractControl(351676)] = QueueHelper.SearchFile(114246);
            propStoreCache[LineManager.ExtractControl(29465)] = QueueHelper.SearchFile(114250);
            propStoreCache[LineManager.ExtractControl(26645)] = QueueHelper.SearchFile(114254);
            propStoreCache[LineManager.ExtractControl(351679)] = QueueHelper.SearchFile(114258);
            propStoreCache[LineManager.ExtractControl(26660)] = QueueHelper.SearchFile(114262);
            propStoreCache[LineManager.ExtractControl(351682)] = QueueHelper.SearchFile(114266);
            propStoreCache[LineManager.ExtractControl(351685)] = QueueHelper.SearchFile(114270);
            propStoreCache[LineManager.ExtractControl(351688)] = QueueHelper.SearchFile(114274);
            propStoreCache[LineManager.ExtractControl(351691)] = QueueHelper.SearchFile(114278);
            propStoreCache[LineManager.ExtractControl(351694)] = QueueHelper.SearchFile(114282);
            propStoreCache[LineManager.ExtractControl(351697)] = QueueHelper.SearchFile(114286);
            propStoreCache[LineManager.ExtractControl(26657)] = QueueHelper.SearchFile(114290);
            propStoreCache[LineManager.ExtractControl(351700)] = QueueHelper.SearchFile(114294);
            propStoreCache[LineManager.ExtractControl(351703)] = QueueHelper.SearchFile(114298);
            // This is the assignment at position 88, so its value argument is 113950 + 4 × 88 =
            // 114302. Inserting or removing an assignment above shifts the positions but not the
            // arguments, because each argument is written out literally rather than computed.
            propStoreCache[LineManager.ExtractControl(1314)] = QueueHelper.SearchFile(114302);
            propStoreCache[LineManager.ExtractControl(351706)] = QueueHelper.SearchFile(114306);
            propStoreCache[LineManager.ExtractControl(351709)] = QueueHelper.SearchFile(114310);
            propStoreCache[LineManager.ExtractControl(351712)] = QueueHelper.SearchFile(114314);
            propStoreCache[LineManager.ExtractControl(351731)] = QueueHelper.SearchFile(114318);
            propStoreCache[LineManager.ExtractControl(351738)] = QueueHelper.SearchFile(114322);
            propStoreCache[LineManager.ExtractControl(351759)] = QueueHelper.SearchFile(114326);
            // Key argument 352130 appears seven times from here on, paired with SearchFile 114330,
            // 114338, 114386, 114394, 114398, 114418 and 114450. If equal arguments give equal
            // strings, only the last of these writes survives under that key. Every one of the
            // seven SearchFile calls still runs, and any exception it throws still stops the
            // method.
            propStoreCache[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(114330);
            // 358090 is written only once. Its entry sits between two 352130 writes but is not
            // affected by them, because it has a different key argument.
            propStoreCache[LineManager.ExtractControl(358090)] = QueueHelper.SearchFile(114334);
            // This is the second 352130 write. It replaces whatever the previous 352130 write
            // stored, this time with the value from SearchFile(114338).
            propStoreCache[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(114338);
            propStoreCache[LineManager.ExtractControl(352143)] = QueueHelper.SearchFile(114342);
            propStoreCache[LineManager.ExtractControl(351851)] = QueueHelper.SearchFile(114346);
            propStoreCache[LineManager.ExtractControl(352172)] = QueueHelper.SearchFile(114350);
            propStoreCache[LineManager.ExtractControl(352253)] = QueueHelper.SearchFile(114354);
            propStoreCache[LineManager.ExtractControl(352050)] = QueueHelper.SearchFile(114358);
            propStoreCache[LineManager.ExtractControl(352063)] = QueueHelper.SearchFile(114362);
            propStoreCache[LineManager.ExtractControl(352340)] = QueueHelper.SearchFile(114366);
            propStoreCache[LineManager.ExtractControl(352270)] = QueueHelper.SearchFile(114370);
            propStoreCache[LineManager.ExtractControl(353364)] = QueueHelper.SearchFile(114374);
            propStoreCache[LineManager.ExtractControl(351971)] = QueueHelper.SearchFile(114378);
            propStoreCache[LineManager.ExtractControl(352572)] = QueueHelper.SearchFile(114382);
            propStoreCache[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(114386);
            propStoreCache[LineManager.ExtractControl(353477)] = QueueHelper.SearchFile(114390);
            // The next two assignments both use 352130. The value from SearchFile(114394) is
            // replaced immediately by the one from SearchFile(114398), and a later 352130 write
            // replaces that one too.
            propStoreCache[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(114394);
            propStoreCache[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(114398);
            propStoreCache[LineManager.ExtractControl(351639)] = QueueHelper.SearchFile(114402);
            propStoreCache[LineManager.ExtractControl(351159)] = QueueHelper.SearchFile(114406);
            propStoreCache[LineManager.ExtractControl(351919)] = QueueHelper.SearchFile(114410);
            propStoreCache[LineManager.ExtractControl(352197)] = QueueHelper.SearchFile(114414);
            // This is the sixth 352130 write. Its value from SearchFile(114418) is still
            // temporary, because one more write to the same key argument follows.
            propStoreCache[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(114418);
            propStoreCache[LineManager.ExtractControl(352037)] = QueueHelper.SearchFile(114422);
            propStoreCache[LineManager.ExtractControl(352505)] = QueueHelper.SearchFile(114426);
            propStoreCache[LineManager.ExtractControl(352361)] = QueueHelper.SearchFile(114430);
            propStoreCache[LineManager.ExtractControl(352725)] = QueueHelper.SearchFile(114434);
            propStoreCache[LineManager.ExtractControl(353829)] = QueueHelper.SearchFile(114438);
            propStoreCache[LineManager.ExtractControl(351998)] = QueueHelper.SearchFile(114442);
            propStoreCache[LineManager.ExtractControl(352650)] = QueueHelper.SearchFile(114446);
            // This is the last 352130 write, so the value from SearchFile(114450) is what the
            // finished table holds under that key. Moving, adding or deleting any 352130
            // assignment changes which value wins.
            propStoreCache[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(114450);
            propStoreCache[LineManager.ExtractControl(353942)] = QueueHelper.SearchFile(114454);
            propStoreCache[LineManager.ExtractControl(353458)] = QueueHelper.SearchFile(114458);
            propStoreCache[LineManager.ExtractControl(351780)] = QueueHelper.SearchFile(114462);
            propStoreCache[LineManager.ExtractControl(351801)] = QueueHelper.SearchFile(114466);
            propStoreCache[LineManager.ExtractControl(351810)] = QueueHelper.SearchFile(114470);
            propStoreCache[LineManager.ExtractControl(351879)] = QueueHelper.SearchFile(114474);
            propStoreCache[LineManager.ExtractControl(351844)] = QueueHelper.SearchFile(114478);
            propStoreCache[LineManager.ExtractControl(352830)] = QueueHelper.SearchFile(114482);
            propStoreCache[LineManager.ExtractControl(351864)] = QueueHelper.SearchFile(114486);
            propStoreCache[LineManager.ExtractControl(352415)] = QueueHelper.SearchFile(114490);
            propStoreCache[LineManager.ExtractControl(353006)] = QueueHelper.SearchFile(114494);
            propStoreCache[LineManager.ExtractControl(352523)] = QueueHelper.SearchFile(114498);
            propStoreCache[LineManager.ExtractControl(351944)] = QueueHelper.SearchFile(114502);
            propStoreCache[LineManager.ExtractControl(352699)] = QueueHelper.SearchFile(114506);
            // This is the second write for key argument 351257. It replaces the value stored by
            // the earlier write with the one from SearchFile(114510), so swapping these two
            // assignments would change the stored result.
            propStoreCache[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(114510);
            propStoreCache[LineManager.ExtractControl(352923)] = QueueHelper.SearchFile(114514);
            propStoreCache[LineManager.ExtractControl(352372)] = QueueHelper.SearchFile(114518);
            propStoreCache[LineManager.ExtractControl(352849)] = QueueHelper.SearchFile(114522);
            propStoreCache[LineManager.ExtractControl(352766)] = QueueHelper.SearchFile(114526);
            propStoreCache[LineManager.ExtractControl(352900)] = QueueHelper.SearchFile(114530);
            propStoreCache[LineManager.ExtractControl(352979)] = QueueHelper.SearchFile(114534);
            propStoreCache[LineManager.ExtractControl(352329)] = QueueHelper.SearchFile(114538);
            // 352720 is a different argument from 352725, which is used earlier, so this
            // assignment adds its own entry instead of overwriting that one.
            propStoreCache[LineManager.ExtractControl(352720)] = QueueHelper.SearchFile(114542);
            propStoreCache[LineManager.ExtractControl(352111)] = QueueHelper.SearchFile(114546);
            propStoreCache[LineManager.ExtractControl(352082)] = QueueHelper.SearchFile(114550);
            propStoreCache[LineManager.ExtractControl(352441)] = QueueHelper.SearchFile(114554);
            propStoreCache[LineManager.ExtractControl(352676)] = QueueHelper.SearchFile(114558);
            propStoreCache[LineManager.ExtractControl(352577)] = QueueHelper.SearchFile(114562);
            propStoreCache[LineManager.ExtractControl(352224)] = QueueHelper.SearchFile(114566);
            propStoreCache[LineManager.ExtractControl(352796)] = QueueHelper.SearchFile(114570);
            propStoreCache[LineManager.ExtractControl(352751)] = QueueHelper.SearchFile(114574);
            propStoreCache[LineManager.ExtractControl(352873)] = QueueHelper.SearchFile(114578);
            propStoreCache[LineManager.ExtractControl(352293)] = QueueHelper.SearchFile(114582);
            propStoreCache[LineManager.ExtractControl(353080)] = QueueHelper.SearchFile(114586);
            propStoreCache[LineManager.ExtractControl(353025)] = QueueHelper.SearchFile(114590);
            propStoreCache[LineManager.ExtractControl(353038)] = QueueHelper.SearchFile(114594);
            propStoreCache[LineManager.ExtractControl(353104)] = QueueHelper.SearchFile(114598);
            propStoreCache[LineManager.ExtractControl(353061)] = QueueHelper.SearchFile(114602);
            propStoreCache[LineManager.ExtractControl(353093)] = QueueHelper.SearchFile(114606);
            propStoreCache[LineManager.ExtractControl(352518)] = QueueHelper.SearchFile(114610);
            propStoreCache[LineManager.ExtractControl(353117)] = QueueHelper.SearchFile(114614);
            propStoreCache[LineManager.ExtractControl(353189)] = QueueHelper.SearchFile(114618);
            propStoreCache[LineManager.ExtractControl(353134)] = QueueHelper.SearchFile(114622);
            propStoreCache[LineManager.ExtractControl(353147)] = QueueHelper.SearchFile(114626);
            propStoreCache[LineManager.ExtractControl(353170)] = QueueHelper.SearchFile(114630);
            propStoreCache[LineManager.ExtractControl(353257)] = QueueHelper.SearchFile(114634);
            propStoreCache[LineManager.ExtractControl(353202)] = QueueHelper.SearchFile(114638);
            propStoreCache[LineManager.ExtractControl(353215)] = QueueHelper.SearchFile(114642);
            // Code that enumerates propStoreCache should not rely on this write order. Dictionary
            // does not define the order in which entries are enumerated, and lookups by key do not
            // depend on it.
            propStoreCache[LineManager.ExtractControl(353238)] = QueueHelper.SearchFile(114646);
            propStoreCache[LineManager.ExtractControl(352744)] = QueueHelper.SearchFile(114650);
            propStoreCache[LineManager.ExtractControl(353270)] = QueueHelper.SearchFile(114654);
            propStoreCache[LineManager.ExtractControl(353338)] = QueueHelper.SearchFile(114658);
            propStoreCache[LineManager.ExtractControl(353283)] = QueueHelper.SearchFile(114662);
            propStoreCache[LineManager.ExtractControl(353296)] = QueueHelper.SearchFile(114666);
            propStoreCache[LineManager.ExtractControl(353351)] = QueueHelper.SearchFile(114670);
            propStoreCache[LineManager.ExtractControl(353319)] = QueueHelper.SearchFile(114674);
            propStoreCache[LineManager.ExtractControl(352962)] = QueueHelper.SearchFile(114678);
            propStoreCache[LineManager.ExtractControl(352559)] = QueueHelper.SearchFile(114682);
            propStoreCache[LineManager.ExtractControl(353432)] = QueueHelper.SearchFile(114686);
            propStoreCache[LineManager.ExtractControl(353377)] = QueueHelper.SearchFile(114690);
            propStoreCache[LineManager.ExtractControl(353390)] = QueueHelper.SearchFile(114694);
            propStoreCache[LineManager.ExtractControl(353413)] = QueueHelper.SearchFile(114698);
            propStoreCache[LineManager.ExtractControl(353445)] = QueueHelper.SearchFile(114702);
            propStoreCache[LineManager.ExtractControl(352785)] = QueueHelper.SearchFile(114706);
            propStoreCache[LineManager.ExtractControl(352655)] = QueueHelper.SearchFile(114710);
            propStoreCache[LineManager.ExtractControl(353545)] = QueueHelper.SearchFile(114714);
            propStoreCache[LineManager.ExtractControl(353490)] = QueueHelper.SearchFile(114718);
            propStoreCache[LineManager.ExtractControl(353503)] = QueueHelper.SearchFile(114722);
            propStoreCache[LineManager.ExtractControl(353569)] = QueueHelper.SearchFile(114726);
            propStoreCache[LineManager.ExtractControl(353526)] = QueueHelper.SearchFile(114730);
            propStoreCache[LineManager.ExtractControl(353558)] = QueueHelper.SearchFile(114734);
            propStoreCache[LineManager.ExtractControl(352602)] = QueueHelper.SearchFile(114738);
            // An exception from ExtractControl or SearchFile at any assignment ends the method
            // there. The field still points at the new dictionary, holding only the entries
            // written before the failure, because nothing rolls it back.
            propStoreCache[LineManager.ExtractControl(353582)] = QueueHelper.SearchFile(114742);
            propStoreCache[LineManager.ExtractControl(353654)] = QueueHelper.SearchFile(114746);
            propStoreCache[LineManager.ExtractControl(353599)] = QueueHelper.SearchFile(114750);
            propStoreCache[LineManager.ExtractControl(353612)] = QueueHelper.SearchFile(114754);
            propStoreCache[LineManager.ExtractControl(353635)] = QueueHelper.SearchFile(114758);
            propStoreCache[LineManager.ExtractControl(353722)] = QueueHelper.SearchFile(114762);
            propStoreCache[LineManager.ExtractControl(353667)] = QueueHelper.SearchFile(114766);
            propStoreCache[LineManager.ExtractControl(353680)] = QueueHelper.SearchFile(114770);
            propStoreCache[LineManager.ExtractControl(353703)] = QueueHelper.SearchFile(114774);
            propStoreCache[LineManager.ExtractControl(352955)] = QueueHelper.SearchFile(114778);
            propStoreCache[LineManager.ExtractControl(353735)] = QueueHelper.SearchFile(114782);
            propStoreCache[LineManager.ExtractControl(353803)] = QueueHelper.SearchFile(114786);
            propStoreCache[LineManager.ExtractControl(353748)] = QueueHelper.SearchFile(114790);
            propStoreCache[LineManager.ExtractControl(353761)] = QueueHelper.SearchFile(114794);
            propStoreCache[LineManager.ExtractControl(353816)] = QueueHelper.SearchFile(114798);
            propStoreCache[LineManager.ExtractControl(353784)] = QueueHelper.SearchFile(114802);
            propStoreCache[LineManager.ExtractControl(352817)] = QueueHelper.SearchFile(114806);
            propStoreCache[LineManager.ExtractControl(352637)] = QueueHelper.SearchFile(114810);
            propStoreCache[LineManager.ExtractControl(353897)] = QueueHelper.SearchFile(114814);
            propStoreCache[LineManager.ExtractControl(353842)] = QueueHelper.SearchFile(114818);
            propStoreCache[LineManager.ExtractControl(353855)] = QueueHelper.SearchFile(114822);
            propStoreCache[LineManager.ExtractControl(353878)] = QueueHelper.SearchFile(114826);
            propStoreCache[LineManager.ExtractControl(353910)] = QueueHelper.SearchFile(114830);
            propStoreCache[LineManager.ExtractControl(352862)] = QueueHelper.SearchFile(114834);
            propStoreCache[LineManager.ExtractControl(353923)] = QueueHelper.SearchFile(114838);
            // This is the final assignment, at position 223, with value argument 113950 + 4 × 223
            // = 114842. The 224 writes use 217 distinct ExtractControl arguments. If equal
            // arguments yield equal strings, the table ends with at most 217 entries, and fewer if
            // different arguments happen to yield the same string. It stays as built here until
            // the next call replaces it.
            propStoreCache[LineManager.ExtractControl(352944)] = QueueHelper.SearchFile(114842);
        }
    }

}
