/*
 * Rebuilds the static lookup filterPosition, a Dictionary<string, int>, from a fixed table of
 * integer pairs written out in CheckPath. For each pair, the first integer goes to
 * LineManager.ExtractControl to produce the string key, and the second goes to
 * QueueHelper.SearchFile to produce the int value; CheckPath stores nothing else. The field is
 * pointed at a new, empty dictionary before any entry is added, so a call drops the previous table
 * from the field and fills the new one in source order. A later assignment to an equal key
 * replaces the earlier value rather than adding a second entry.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class WindowQueue : ControlStream
    {
        /// <summary>
        /// Takes no input and returns nothing; the only result visible here is the new contents of
        /// filterPosition. It runs 422 indexer assignments with no loop, branch or check between
        /// them, so the table depends entirely on the literals below and on what the two helper
        /// methods return for them. Because it is private and static, it needs no WindowQueue
        /// instance and can be called only from code within WindowQueue. A call costs 844 helper
        /// calls, one ExtractControl and one SearchFile per statement, plus the dictionary's
        /// growth.
        /// </summary>
        private static void CheckPath()
        {
            // The new dictionary is assigned to the field before any helper is called, so the
            // field refers to the new, empty table right away. If ExtractControl or SearchFile
            // throws partway through, or a key comes back null, the method stops at that
            // statement. A null key makes the Dictionary indexer throw ArgumentNullException. In
            // either case filterPosition keeps only the entries added before the failing
            // statement. No initial capacity is given, so the dictionary resizes as entries
            // arrive. The default comparer for string keys is ordinal and case-sensitive.
            filterPosition = new System.Collections.Generic.Dictionary<string, int>();
            // Within one statement, C# evaluates the indexer argument before the right-hand side,
            // so ExtractControl runs before SearchFile, and the pairs run strictly top to bottom.
            // The SearchFile arguments rise by exactly 4 per statement: 122458 here, then 122462,
            // then 122466. The statement at position n, counting this one as 0, therefore passes
            // 122458 + 4n. Every literal stands on its own, so inserting or deleting a statement
            // changes no other statement's arguments, although the +4 progression would then show
            // a gap or a repeat.
            filterPosition[LineManager.ExtractControl(351050)] = QueueHelper.SearchFile(122458);
            // From here the ExtractControl arguments alternate between two groups. One group
            // starts near 351050. The other starts at 360335 and grows by small steps such as 5, 7
            // or 9 (360335, 360340, 360345, 360354). This alternation is a property of the
            // literals only. A Dictionary does not guarantee enumeration order, so callers cannot
            // rely on the order the pairs were written in.
            filterPosition[LineManager.ExtractControl(360335)] = QueueHelper.SearchFile(122462);
            filterPosition[LineManager.ExtractControl(351061)] = QueueHelper.SearchFile(122466);
            filterPosition[LineManager.ExtractControl(360340)] = QueueHelper.SearchFile(122470);
            filterPosition[LineManager.ExtractControl(351074)] = QueueHelper.SearchFile(122474);
            filterPosition[LineManager.ExtractControl(360345)] = QueueHelper.SearchFile(122478);
            filterPosition[LineManager.ExtractControl(351091)] = QueueHelper.SearchFile(122482);
            filterPosition[LineManager.ExtractControl(360354)] = QueueHelper.SearchFile(122486);
            filterPosition[LineManager.ExtractControl(351112)] = QueueHelper.SearchFile(122490);
            filterPosition[LineManager.ExtractControl(360359)] = QueueHelper.SearchFile(122494);
            filterPosition[LineManager.ExtractControl(351125)] = QueueHelper.SearchFile(122498);
            filterPosition[LineManager.ExtractControl(360364)] = QueueHelper.SearchFile(122502);
            filterPosition[LineManager.ExtractControl(351140)] = QueueHelper.SearchFile(122506);
            filterPosition[LineManager.ExtractControl(360369)] = QueueHelper.SearchFile(122510);
            filterPosition[LineManager.ExtractControl(351896)] = QueueHelper.SearchFile(122514);
            filterPosition[LineManager.ExtractControl(360378)] = QueueHelper.SearchFile(122518);
            filterPosition[LineManager.ExtractControl(351180)] = QueueHelper.SearchFile(122522);
            filterPosition[LineManager.ExtractControl(360387)] = QueueHelper.SearchFile(122526);
            filterPosition[LineManager.ExtractControl(351199)] = QueueHelper.SearchFile(122530);
            filterPosition[LineManager.ExtractControl(360396)] = QueueHelper.SearchFile(122534);
            filterPosition[LineManager.ExtractControl(351220)] = QueueHelper.SearchFile(122538);
            filterPosition[LineManager.ExtractControl(360403)] = QueueHelper.SearchFile(122542);
            filterPosition[LineManager.ExtractControl(351237)] = QueueHelper.SearchFile(122546);
            filterPosition[LineManager.ExtractControl(360410)] = QueueHelper.SearchFile(122550);
            filterPosition[LineManager.ExtractControl(351246)] = QueueHelper.SearchFile(122554);
            filterPosition[LineManager.ExtractControl(360417)] = QueueHelper.SearchFile(122558);
            // ExtractControl(351257) appears again further down, paired with SearchFile(123502).
            // If ExtractControl returns equal strings for equal arguments, that later assignment
            // replaces the value set here, SearchFile(122562). The indexer setter overwrites an
            // existing key instead of throwing, as Dictionary.Add would.
            filterPosition[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(122562);
            filterPosition[LineManager.ExtractControl(360424)] = QueueHelper.SearchFile(122566);
            filterPosition[LineManager.ExtractControl(351270)] = QueueHelper.SearchFile(122570);
            filterPosition[LineManager.ExtractControl(360431)] = QueueHelper.SearchFile(122574);
            filterPosition[LineManager.ExtractControl(351283)] = QueueHelper.SearchFile(122578);
            filterPosition[LineManager.ExtractControl(360438)] = QueueHelper.SearchFile(122582);
            filterPosition[LineManager.ExtractControl(351294)] = QueueHelper.SearchFile(122586);
            filterPosition[LineManager.ExtractControl(360447)] = QueueHelper.SearchFile(122590);
            filterPosition[LineManager.ExtractControl(351303)] = QueueHelper.SearchFile(122594);
            filterPosition[LineManager.ExtractControl(360454)] = QueueHelper.SearchFile(122598);
            filterPosition[LineManager.ExtractControl(351310)] = QueueHelper.SearchFile(122602);
            filterPosition[LineManager.ExtractControl(360461)] = QueueHelper.SearchFile(122606);
            filterPosition[LineManager.ExtractControl(351317)] = QueueHelper.SearchFile(122610);
            filterPosition[LineManager.ExtractControl(360468)] = QueueHelper.SearchFile(122614);
            filterPosition[LineManager.ExtractControl(351328)] = QueueHelper.SearchFile(122618);
            // A Dictionary is a reference type, so any code that copied the old filterPosition
            // reference before a repeat call to CheckPath still holds the old table with its old
            // contents. Only reads that go through the field see the rebuilt one. Repeating the
            // call also repeats every ExtractControl and SearchFile call, so the new table
            // reflects whatever those methods return at that time.
            filterPosition[LineManager.ExtractControl(360475)] = QueueHelper.SearchFile(122622);
            filterPosition[LineManager.ExtractControl(351337)] = QueueHelper.SearchFile(122626);
            filterPosition[LineManager.ExtractControl(360482)] = QueueHelper.SearchFile(122630);
            filterPosition[LineManager.ExtractControl(351346)] = QueueHelper.SearchFile(122634);
            filterPosition[LineManager.ExtractControl(360489)] = QueueHelper.SearchFile(122638);
            filterPosition[LineManager.ExtractControl(351353)] = QueueHelper.SearchFile(122642);
            filterPosition[LineManager.ExtractControl(360496)] = QueueHelper.SearchFile(122646);
            filterPosition[LineManager.ExtractControl(351364)] = QueueHelper.SearchFile(122650);
            filterPosition[LineManager.ExtractControl(360503)] = QueueHelper.SearchFile(122654);
            filterPosition[LineManager.ExtractControl(351375)] = QueueHelper.SearchFile(122658);
            filterPosition[LineManager.ExtractControl(360510)] = QueueHelper.SearchFile(122662);
            filterPosition[LineManager.ExtractControl(351384)] = QueueHelper.SearchFile(122666);
            filterPosition[LineManager.ExtractControl(360517)] = QueueHelper.SearchFile(122670);
            filterPosition[LineManager.ExtractControl(351395)] = QueueHelper.SearchFile(122674);
            filterPosition[LineManager.ExtractControl(360524)] = QueueHelper.SearchFile(122678);
            filterPosition[LineManager.ExtractControl(351414)] = QueueHelper.SearchFile(122682);
            filterPosition[LineManager.ExtractControl(360531)] = QueueHelper.SearchFile(122686);
            filterPosition[LineManager.ExtractControl(351423)] = QueueHelper.SearchFile(122690);
            filterPosition[LineManager.ExtractControl(360536)] = QueueHelper.SearchFile(122694);
            filterPosition[LineManager.ExtractControl(351434)] = QueueHelper.SearchFile(122698);
            filterPosition[LineManager.ExtractControl(360541)] = QueueHelper.SearchFile(122702);
            filterPosition[LineManager.ExtractControl(351449)] = QueueHelper.SearchFile(122706);
            filterPosition[LineManager.ExtractControl(360546)] = QueueHelper.SearchFile(122710);
            filterPosition[LineManager.ExtractControl(351466)] = QueueHelper.SearchFile(122714);
            filterPosition[LineManager.ExtractControl(360551)] = QueueHelper.SearchFile(122718);
            // The key arguments are not confined to one numeric range: small values such as 1308
            // here, and 13899 and 1311 elsewhere, sit among six-digit ones. The dictionary does
            // not depend on the numbers themselves, only on the returned strings. Two different
            // arguments that produce equal strings would still collapse into one entry, holding
            // the later statement's value.
            filterPosition[LineManager.ExtractControl(1308)] = QueueHelper.SearchFile(122722);
            filterPosition[LineManager.ExtractControl(360558)] = QueueHelper.SearchFile(122726);
            filterPosition[LineManager.ExtractControl(13899)] = QueueHelper.SearchFile(122730);
            filterPosition[LineManager.ExtractControl(360565)] = QueueHelper.SearchFile(122734);
            filterPosition[LineManager.ExtractControl(351471)] = QueueHelper.SearchFile(122738);
            filterPosition[LineManager.ExtractControl(360572)] = QueueHelper.SearchFile(122742);
            filterPosition[LineManager.ExtractControl(351474)] = QueueHelper.SearchFile(122746);
            filterPosition[LineManager.ExtractControl(360579)] = QueueHelper.SearchFile(122750);
            filterPosition[LineManager.ExtractControl(351477)] = QueueHelper.SearchFile(122754);
            filterPosition[LineManager.ExtractControl(360586)] = QueueHelper.SearchFile(122758);
            filterPosition[LineManager.ExtractControl(345133)] = QueueHelper.SearchFile(122762);
            filterPosition[LineManager.ExtractControl(360593)] = QueueHelper.SearchFile(122766);
            filterPosition[LineManager.ExtractControl(351480)] = QueueHelper.SearchFile(122770);
            filterPosition[LineManager.ExtractControl(360600)] = QueueHelper.SearchFile(122774);
            filterPosition[LineManager.ExtractControl(26663)] = QueueHelper.SearchFile(122778);
            filterPosition[LineManager.ExtractControl(360607)] = QueueHelper.SearchFile(122782);
            filterPosition[LineManager.ExtractControl(351483)] = QueueHelper.SearchFile(122786);
            filterPosition[LineManager.ExtractControl(360614)] = QueueHelper.SearchFile(122790);
            filterPosition[LineManager.ExtractControl(351486)] = QueueHelper.SearchFile(122794);
            filterPosition[LineManager.ExtractControl(360621)] = QueueHelper.SearchFile(122798);
            filterPosition[LineManager.ExtractControl(351489)] = QueueHelper.SearchFile(122802);
            filterPosition[LineManager.ExtractControl(360628)] = QueueHelper.SearchFile(122806);
            filterPosition[LineManager.ExtractControl(351492)] = QueueHelper.SearchFile(122810);
            filterPosition[LineManager.ExtractControl(360635)] = QueueHelper.SearchFile(122814);
            filterPosition[LineManager.ExtractControl(351495)] = QueueHelper.SearchFile(122818);
            // Worked check of the value progression: this statement is at position 91 counting
            // from the first pair, so its SearchFile argument is 122458 + 4 × 91 = 122822, which
            // matches the literal. Keeping this relationship intact makes it easy to spot a pair
            // that has been dropped or repeated during editing.
            filterPosition[LineManager.ExtractControl(360642)] = QueueHelper.SearchFile(122822);
            filterPosition[LineManager.ExtractControl(351498)] = QueueHelper.SearchFile(122826);
            filterPosition[LineManager.ExtractControl(360649)] = QueueHelper.SearchFile(122830);
            filterPosition[LineManager.ExtractControl(351501)] = QueueHelper.SearchFile(122834);
            filterPosition[LineManager.ExtractControl(360656)] = QueueHelper.SearchFile(122838);
            filterPosition[LineManager.ExtractControl(351504)] = QueueHelper.SearchFile(122842);
            filterPosition[LineManager.ExtractControl(360663)] = QueueHelper.SearchFile(122846);
            filterPosition[LineManager.ExtractControl(351507)] = QueueHelper.SearchFile(122850);
            filterPosition[LineManager.ExtractControl(360670)] = QueueHelper.SearchFile(122854);
            filterPosition[LineManager.ExtractControl(351510)] = QueueHelper.SearchFile(122858);
            filterPosition[LineManager.ExtractControl(360677)] = QueueHelper.SearchFile(122862);
            filterPosition[LineManager.ExtractControl(351513)] = QueueHelper.SearchFile(122866);
            filterPosition[LineManager.ExtractControl(360684)] = QueueHelper.SearchFile(122870);
            filterPosition[LineManager.ExtractControl(351516)] = QueueHelper.SearchFile(122874);
            filterPosition[LineManager.ExtractControl(360691)] = QueueHelper.SearchFile(122878);
            filterPosition[LineManager.ExtractControl(15977)] = QueueHelper.SearchFile(122882);
            filterPosition[LineManager.ExtractControl(360698)] = QueueHelper.SearchFile(122886);
            filterPosition[LineManager.ExtractControl(351519)] = QueueHelper.SearchFile(122890);
            filterPosition[LineManager.ExtractControl(360705)] = QueueHelper.SearchFile(122894);
            filterPosition[LineManager.ExtractControl(351522)] = QueueHelper.SearchFile(122898);
            // To add an entry, add one more statement of the same shape. Where it goes matters
            // only if its key equals one already present: the statement written lower in the
            // method decides the stored value, because the assignments run in source order and the
            // setter overwrites.
            filterPosition[LineManager.ExtractControl(360712)] = QueueHelper.SearchFile(122902);
            filterPosition[LineManager.ExtractControl(1311)] = QueueHelper.SearchFile(122906);
            filterPosition[LineManager.ExtractControl(360719)] = QueueHelper.SearchFile(122910);
            filterPosition[LineManager.ExtractControl(351525)] = QueueHelper.SearchFile(122914);
            filterPosition[LineManager.ExtractControl(360726)] = QueueHelper.SearchFile(122918);
            filterPosition[LineManager.ExtractControl(340585)] = QueueHelper.SearchFile(122922);
            filterPosition[LineManager.ExtractControl(360733)] = QueueHelper.SearchFile(122926);
            filterPosition[LineManager.ExtractControl(351528)] = QueueHelper.SearchFile(122930);
            filterPosition[LineManager.ExtractControl(360740)] = QueueHelper.SearchFile(122934);
            filterPosition[LineManager.ExtractControl(351551)] = QueueHelper.SearchFile(122938);
            filterPosition[LineManager.ExtractControl(360747)] = QueueHelper.SearchFile(122942);
            filterPosition[LineManager.ExtractControl(351570)] = QueueHelper.SearchFile(122946);
            filterPosition[LineManager.ExtractControl(360754)] = QueueHelper.SearchFile(122950);
            filterPosition[LineManager.ExtractControl(351595)] = QueueHelper.SearchFile(122954);
            filterPosition[LineManager.ExtractControl(360761)] = QueueHelper.SearchFile(122958);
            filterPosition[LineManager.ExtractControl(351618)] = QueueHelper.SearchFile(122962);
            filterPosition[LineManager.ExtractControl(360768)] = QueueHelper.SearchFile(122966);
            filterPosition[LineManager.ExtractControl(352318)] = QueueHelper.SearchFile(122970);
            filterPosition[LineManager.ExtractControl(360775)] = QueueHelper.SearchFile(122974);
            filterPosition[LineManager.ExtractControl(351658)] = QueueHelper.SearchFile(122978);
            filterPosition[LineManager.ExtractControl(360782)] = QueueHelper.SearchFile(122982);
            filterPosition[LineManager.ExtractControl(351661)] = QueueHelper.SearchFile(122986);
            filterPosition[LineManager.ExtractControl(360789)] = QueueHelper.SearchFile(122990);
            filterPosition[LineManager.ExtractControl(351664)] = QueueHelper.SearchFile(122994);
            filterPosition[LineManager.ExtractControl(360796)] = QueueHelper.SearchFile(122998);
            filterPosition[LineManager.ExtractControl(349728)] = QueueHelper.SearchFile(123002);
            filterPosition[LineManager.ExtractControl(360803)] = QueueHelper.SearchFile(123006);
            filterPosition[LineManager.ExtractControl(351667)] = QueueHelper.SearchFile(123010);
            filterPosition[LineManager.ExtractControl(360810)] = QueueHelper.SearchFile(123014);
            filterPosition[LineManager.ExtractControl(31272)] = QueueHelper.SearchFile(123018);
            // A caller reading filterPosition[key] with a string that none of these calls produced
            // gets KeyNotFoundException from the indexer, while TryGetValue returns false. The
            // values are whatever SearchFile returned, including zero or negative numbers, since
            // nothing here inspects or filters them.
            filterPosition[LineManager.ExtractControl(360817)] = QueueHelper.SearchFile(123022);
            filterPosition[LineManager.ExtractControl(29457)] = QueueHelper.SearchFile(123026);
            filterPosition[LineManager.ExtractControl(360824)] = QueueHelper.SearchFile(123030);
            filterPosition[LineManager.ExtractControl(351670)] = QueueHelper.SearchFile(123034);
            filterPosition[LineManager.ExtractControl(360831)] = QueueHelper.SearchFile(123038);
            filterPosition[LineManager.ExtractControl(351673)] = QueueHelper.SearchFile(123042);
            filterPosition[LineManager.ExtractControl(360838)] = QueueHelper.SearchFile(123046);
            filterPosition[LineManager.ExtractControl(351676)] = QueueHelper.SearchFile(123050);
            filterPosition[LineManager.ExtractControl(360845)] = QueueHelper.SearchFile(123054);
            filterPosition[LineManager.ExtractControl(29465)] = QueueHelper.SearchFile(123058);
            // Only keys must be unique in a Dictionary. Two different keys can hold the same int
            // if SearchFile returns equal results for different arguments, and nothing here
            // prevents or detects that.
            filterPosition[LineManager.ExtractControl(360852)] = QueueHelper.SearchFile(123062);
            filterPosition[LineManager.ExtractControl(26645)] = QueueHelper.SearchFile(123066);
            filterPosition[LineManager.ExtractControl(360859)] = QueueHelper.SearchFile(123070);
            filterPosition[LineManager.ExtractControl(351679)] = QueueHelper.SearchFile(123074);
            filterPosition[LineManager.ExtractControl(360866)] = QueueHelper.SearchFile(123078);
            filterPosition[LineManager.ExtractControl(26660)] = QueueHelper.SearchFile(123082);
            filterPosition[LineManager.ExtractControl(360873)] = QueueHelper.SearchFile(123086);
            filterPosition[LineManager.ExtractControl(351682)] = QueueHelper.SearchFile(123090);
            filterPosition[LineManager.ExtractControl(360880)] = QueueHelper.SearchFile(123094);
            filterPosition[LineManager.ExtractControl(351685)] = QueueHelper.SearchFile(123098);
            filterPosition[LineManager.ExtractControl(360889)] = QueueHelper.SearchFile(123102);
            filterPosition[LineManager.ExtractControl(351688)] = QueueHelper.SearchFile(123106);
            filterPosition[LineManager.ExtractControl(360896)] = QueueHelper.SearchFile(123110);
            filterPosition[LineManager.ExtractControl(351691)] = QueueHelper.SearchFile(123114);
            filterPosition[LineManager.ExtractControl(360905)] = QueueHelper.SearchFile(123118);
            filterPosition[LineManager.ExtractControl(351694)] = QueueHelper.SearchFile(123122);
            filterPosition[LineManager.ExtractControl(360912)] = QueueHelper.SearchFile(123126);
            filterPosition[LineManager.ExtractControl(351697)] = QueueHelper.SearchFile(123130);
            filterPosition[LineManager.ExtractControl(360919)] = QueueHelper.SearchFile(123134);
            filterPosition[LineManager.ExtractControl(26657)] = QueueHelper.SearchFile(123138);
            filterPosition[LineManager.ExtractControl(360926)] = QueueHelper.SearchFile(123142);
            filterPosition[LineManager.ExtractControl(351700)] = QueueHelper.SearchFile(123146);
            filterPosition[LineManager.ExtractControl(360933)] = QueueHelper.SearchFile(123150);
            filterPosition[LineManager.ExtractControl(351703)] = QueueHelper.SearchFile(123154);
            filterPosition[LineManager.ExtractControl(360940)] = QueueHelper.SearchFile(123158);
            filterPosition[LineManager.ExtractControl(1314)] = QueueHelper.SearchFile(123162);
            filterPosition[LineManager.ExtractControl(360947)] = QueueHelper.SearchFile(123166);
            filterPosition[LineManager.ExtractControl(351706)] = QueueHelper.SearchFile(123170);
            filterPosition[LineManager.ExtractControl(360954)] = QueueHelper.SearchFile(123174);
            filterPosition[LineManager.ExtractControl(351709)] = QueueHelper.SearchFile(123178);
            filterPosition[LineManager.ExtractControl(360961)] = QueueHelper.SearchFile(123182);
            filterPosition[LineManager.ExtractControl(351712)] = QueueHelper.SearchFile(123186);
            filterPosition[LineManager.ExtractControl(360968)] = QueueHelper.SearchFile(123190);
            filterPosition[LineManager.ExtractControl(351731)] = QueueHelper.SearchFile(123194);
            filterPosition[LineManager.ExtractControl(360975)] = QueueHelper.SearchFile(123198);
            filterPosition[LineManager.ExtractControl(351738)] = QueueHelper.SearchFile(123202);
            filterPosition[LineManager.ExtractControl(360982)] = QueueHelper.SearchFile(123206);
            // This is the last statement of the strictly alternating run that began at the top.
            // The next statement passes 352130, another argument below 360000, instead of the next
            // 360xxx argument. From there, the 360xxx arguments fall on the other statement of
            // each pair. The SearchFile progression is unaffected and keeps rising by 4.
            filterPosition[LineManager.ExtractControl(351759)] = QueueHelper.SearchFile(123210);
            // This is the first of seven assignments keyed by ExtractControl(352130). The other
            // six pass 123230, 123326, 123334, 123338, 123358 and 123390 to SearchFile. With equal
            // keys, each one replaces the one before, so when the method returns, the entry holds
            // only SearchFile(123390), the last of the seven. SearchFile still runs for the first
            // six, and any effects of those calls still happen, but their results no longer appear
            // in the dictionary.
            filterPosition[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(123214);
            filterPosition[LineManager.ExtractControl(360991)] = QueueHelper.SearchFile(123218);
            filterPosition[LineManager.ExtractControl(358090)] = QueueHelper.SearchFile(123222);
            filterPosition[LineManager.ExtractControl(360998)] = QueueHelper.SearchFile(123226);
            // This is the second ExtractControl(352130) key. Its value, SearchFile(123230),
            // overwrites the one stored four statements earlier and is itself overwritten later.
            filterPosition[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(123230);
            filterPosition[LineManager.ExtractControl(361005)] = QueueHelper.SearchFile(123234);
            filterPosition[LineManager.ExtractControl(352143)] = QueueHelper.SearchFile(123238);
            filterPosition[LineManager.ExtractControl(361012)] = QueueHelper.SearchFile(123242);
            filterPosition[LineManager.ExtractControl(351851)] = QueueHelper.SearchFile(123246);
            filterPosition[LineManager.ExtractControl(361019)] = QueueHelper.SearchFile(123250);
            filterPosition[LineManager.ExtractControl(352172)] = QueueHelper.SearchFile(123254);
            filterPosition[LineManager.ExtractControl(361026)] = QueueHelper.SearchFile(123258);
            filterPosition[LineManager.ExtractControl(352253)] = QueueHelper.SearchFile(123262);
            filterPosition[LineManager.ExtractControl(361033)] = QueueHelper.SearchFile(123266);
            filterPosition[LineManager.ExtractControl(352050)] = QueueHelper.SearchFile(123270);
            filterPosition[LineManager.ExtractControl(361042)] = QueueHelper.SearchFile(123274);
            filterPosition[LineManager.ExtractControl(352063)] = QueueHelper.SearchFile(123278);
            filterPosition[LineManager.ExtractControl(361049)] = QueueHelper.SearchFile(123282);
            filterPosition[LineManager.ExtractControl(352340)] = QueueHelper.SearchFile(123286);
            filterPosition[LineManager.ExtractControl(361058)] = QueueHelper.SearchFile(123290);
            filterPosition[LineManager.ExtractControl(352270)] = QueueHelper.SearchFile(123294);
            filterPosition[LineManager.ExtractControl(361065)] = QueueHelper.SearchFile(123298);
            filterPosition[LineManager.ExtractControl(353364)] = QueueHelper.SearchFile(123302);
            filterPosition[LineManager.ExtractControl(361072)] = QueueHelper.SearchFile(123306);
            filterPosition[LineManager.ExtractControl(351971)] = QueueHelper.SearchFile(123310);
            filterPosition[LineManager.ExtractControl(361079)] = QueueHelper.SearchFile(123314);
            filterPosition[LineManager.ExtractControl(352572)] = QueueHelper.SearchFile(123318);
            filterPosition[LineManager.ExtractControl(361086)] = QueueHelper.SearchFile(123322);
            // From here to the statement just before ExtractControl(361093), the statements stop
            // alternating. Nineteen consecutive pairs use only key arguments below 360000, and
            // five of them are ExtractControl(352130).
            filterPosition[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(123326);
            filterPosition[LineManager.ExtractControl(353477)] = QueueHelper.SearchFile(123330);
            filterPosition[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(123334);
            // Two adjacent statements share the same key argument. The value from
            // SearchFile(123334) lasts only until this statement stores SearchFile(123338) under
            // the same key, assuming equal arguments yield equal strings.
            filterPosition[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(123338);
            filterPosition[LineManager.ExtractControl(351639)] = QueueHelper.SearchFile(123342);
            filterPosition[LineManager.ExtractControl(351159)] = QueueHelper.SearchFile(123346);
            filterPosition[LineManager.ExtractControl(351919)] = QueueHelper.SearchFile(123350);
            filterPosition[LineManager.ExtractControl(352197)] = QueueHelper.SearchFile(123354);
            filterPosition[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(123358);
            filterPosition[LineManager.ExtractControl(352037)] = QueueHelper.SearchFile(123362);
            filterPosition[LineManager.ExtractControl(352505)] = QueueHelper.SearchFile(123366);
            filterPosition[LineManager.ExtractControl(352361)] = QueueHelper.SearchFile(123370);
            filterPosition[LineManager.ExtractControl(352725)] = QueueHelper.SearchFile(123374);
            filterPosition[LineManager.ExtractControl(353829)] = QueueHelper.SearchFile(123378);
            filterPosition[LineManager.ExtractControl(351998)] = QueueHelper.SearchFile(123382);
            filterPosition[LineManager.ExtractControl(352650)] = QueueHelper.SearchFile(123386);
            // This is the last assignment for ExtractControl(352130), so SearchFile(123390) is the
            // value that entry holds once CheckPath finishes. Moving any earlier 352130 statement
            // below this one would change which value survives, because wherever keys repeat, the
            // table depends on statement order.
            filterPosition[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(123390);
            filterPosition[LineManager.ExtractControl(353942)] = QueueHelper.SearchFile(123394);
            filterPosition[LineManager.ExtractControl(353458)] = QueueHelper.SearchFile(123398);
            // Alternation resumes here with the 360xxx group, now stepping mostly by 9 (361093,
            // 361102, 361111, 361120), and continues pair by pair.
            filterPosition[LineManager.ExtractControl(361093)] = QueueHelper.SearchFile(123402);
            filterPosition[LineManager.ExtractControl(351780)] = QueueHelper.SearchFile(123406);
            filterPosition[LineManager.ExtractControl(361102)] = QueueHelper.SearchFile(123410);
            filterPosition[LineManager.ExtractControl(351801)] = QueueHelper.SearchFile(123414);
            filterPosition[LineManager.ExtractControl(361111)] = QueueHelper.SearchFile(123418);
            filterPosition[LineManager.ExtractControl(351810)] = QueueHelper.SearchFile(123422);
            filterPosition[LineManager.ExtractControl(361120)] = QueueHelper.SearchFile(123426);
            filterPosition[LineManager.ExtractControl(351879)] = QueueHelper.SearchFile(123430);
            filterPosition[LineManager.ExtractControl(361129)] = QueueHelper.SearchFile(123434);
            filterPosition[LineManager.ExtractControl(351844)] = QueueHelper.SearchFile(123438);
            filterPosition[LineManager.ExtractControl(361138)] = QueueHelper.SearchFile(123442);
            filterPosition[LineManager.ExtractControl(352830)] = QueueHelper.SearchFile(123446);
            filterPosition[LineManager.ExtractControl(361147)] = QueueHelper.SearchFile(123450);
            filterPosition[LineManager.ExtractControl(351864)] = QueueHelper.SearchFile(123454);
            filterPosition[LineManager.ExtractControl(361156)] = QueueHelper.SearchFile(123458);
            filterPosition[LineManager.ExtractControl(352415)] = QueueHelper.SearchFile(123462);
            filterPosition[LineManager.ExtractControl(361165)] = QueueHelper.SearchFile(123466);
            filterPosition[LineManager.ExtractControl(353006)] = QueueHelper.SearchFile(123470);
            filterPosition[LineManager.ExtractControl(361174)] = QueueHelper.SearchFile(123474);
            filterPosition[LineManager.ExtractControl(352523)] = QueueHelper.SearchFile(123478);
            filterPosition[LineManager.ExtractControl(361183)] = QueueHelper.SearchFile(123482);
            filterPosition[LineManager.ExtractControl(351944)] = QueueHelper.SearchFile(123486);
            filterPosition[LineManager.ExtractControl(361192)] = QueueHelper.SearchFile(123490);
            filterPosition[LineManager.ExtractControl(352699)] = QueueHelper.SearchFile(123494);
            filterPosition[LineManager.ExtractControl(361201)] = QueueHelper.SearchFile(123498);
            // This repeats ExtractControl(351257) from near the top of the table, where it was
            // paired with SearchFile(122562). Because this assignment comes later,
            // SearchFile(123502) is the value that entry keeps, under the same equal-arguments
            // assumption as the other repeats.
            filterPosition[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(123502);
            filterPosition[LineManager.ExtractControl(361210)] = QueueHelper.SearchFile(123506);
            filterPosition[LineManager.ExtractControl(352923)] = QueueHelper.SearchFile(123510);
            filterPosition[LineManager.ExtractControl(361219)] = QueueHelper.SearchFile(123514);
            filterPosition[LineManager.ExtractControl(352372)] = QueueHelper.SearchFile(123518);
            filterPosition[LineManager.ExtractControl(361228)] = QueueHelper.SearchFile(123522);
            filterPosition[LineManager.ExtractControl(352849)] = QueueHelper.SearchFile(123526);
            filterPosition[LineManager.ExtractControl(361237)] = QueueHelper.SearchFile(123530);
            filterPosition[LineManager.ExtractControl(352766)] = QueueHelper.SearchFile(123534);
            filterPosition[LineManager.ExtractControl(361246)] = QueueHelper.SearchFile(123538);
            filterPosition[LineManager.ExtractControl(352900)] = QueueHelper.SearchFile(123542);
            filterPosition[LineManager.ExtractControl(361255)] = QueueHelper.SearchFile(123546);
            filterPosition[LineManager.ExtractControl(352979)] = QueueHelper.SearchFile(123550);
            filterPosition[LineManager.ExtractControl(361264)] = QueueHelper.SearchFile(123554);
            filterPosition[LineManager.ExtractControl(352329)] = QueueHelper.SearchFile(123558);
            filterPosition[LineManager.ExtractControl(361273)] = QueueHelper.SearchFile(123562);
            filterPosition[LineManager.ExtractControl(352720)] = QueueHelper.SearchFile(123566);
            filterPosition[LineManager.ExtractControl(361282)] = QueueHelper.SearchFile(123570);
            filterPosition[LineManager.ExtractControl(352111)] = QueueHelper.SearchFile(123574);
            filterPosition[LineManager.ExtractControl(361291)] = QueueHelper.SearchFile(123578);
            filterPosition[LineManager.ExtractControl(352082)] = QueueHelper.SearchFile(123582);
            filterPosition[LineManager.ExtractControl(361300)] = QueueHelper.SearchFile(123586);
            filterPosition[LineManager.ExtractControl(352441)] = QueueHelper.SearchFile(123590);
            filterPosition[LineManager.ExtractControl(361309)] = QueueHelper.SearchFile(123594);
            filterPosition[LineManager.ExtractControl(352676)] = QueueHelper.SearchFile(123598);
            filterPosition[LineManager.ExtractControl(361318)] = QueueHelper.SearchFile(123602);
            filterPosition[LineManager.ExtractControl(352577)] = QueueHelper.SearchFile(123606);
            filterPosition[LineManager.ExtractControl(361327)] = QueueHelper.SearchFile(123610);
            filterPosition[LineManager.ExtractControl(352224)] = QueueHelper.SearchFile(123614);
            filterPosition[LineManager.ExtractControl(361336)] = QueueHelper.SearchFile(123618);
            // A second worked check: this statement is at position 291, so 122458 + 4 × 291 =
            // 123622, which is the SearchFile argument written here.
            filterPosition[LineManager.ExtractControl(352796)] = QueueHelper.SearchFile(123622);
            filterPosition[LineManager.ExtractControl(361345)] = QueueHelper.SearchFile(123626);
            filterPosition[LineManager.ExtractControl(352751)] = QueueHelper.SearchFile(123630);
            filterPosition[LineManager.ExtractControl(361354)] = QueueHelper.SearchFile(123634);
            filterPosition[LineManager.ExtractControl(352873)] = QueueHelper.SearchFile(123638);
            filterPosition[LineManager.ExtractControl(361363)] = QueueHelper.SearchFile(123642);
            filterPosition[LineManager.ExtractControl(352293)] = QueueHelper.SearchFile(123646);
            filterPosition[LineManager.ExtractControl(361372)] = QueueHelper.SearchFile(123650);
            filterPosition[LineManager.ExtractControl(353080)] = QueueHelper.SearchFile(123654);
            // The 360xxx argument jumps by 18 here, from 361372 to 361390, instead of the usual 9,
            // while the SearchFile argument still rises by 4 to 123658. The two sequences move
            // independently, so a gap in one says nothing about the other.
            filterPosition[LineManager.ExtractControl(361390)] = QueueHelper.SearchFile(123658);
            filterPosition[LineManager.ExtractControl(353038)] = QueueHelper.SearchFile(123662);
            filterPosition[LineManager.ExtractControl(361399)] = QueueHelper.SearchFile(123666);
            filterPosition[LineManager.ExtractControl(353104)] = QueueHelper.SearchFile(123670);
            filterPosition[LineManager.ExtractControl(361408)] = QueueHelper.SearchFile(123674);
            filterPosition[LineManager.ExtractControl(353061)] = QueueHelper.SearchFile(123678);
            filterPosition[LineManager.ExtractControl(361417)] = QueueHelper.SearchFile(123682);
            filterPosition[LineManager.ExtractControl(353093)] = QueueHelper.SearchFile(123686);
            filterPosition[LineManager.ExtractControl(361426)] = QueueHelper.SearchFile(123690);
            filterPosition[LineManager.ExtractControl(352518)] = QueueHelper.SearchFile(123694);
            filterPosition[LineManager.ExtractControl(361435)] = QueueHelper.SearchFile(123698);
            filterPosition[LineManager.ExtractControl(353117)] = QueueHelper.SearchFile(123702);
            filterPosition[LineManager.ExtractControl(361444)] = QueueHelper.SearchFile(123706);
            filterPosition[LineManager.ExtractControl(353189)] = QueueHelper.SearchFile(123710);
            filterPosition[LineManager.ExtractControl(361453)] = QueueHelper.SearchFile(123714);
            filterPosition[LineManager.ExtractControl(353134)] = QueueHelper.SearchFile(123718);
            filterPosition[LineManager.ExtractControl(361462)] = QueueHelper.SearchFile(123722);
            filterPosition[LineManager.ExtractControl(353147)] = QueueHelper.SearchFile(123726);
            filterPosition[LineManager.ExtractControl(361471)] = QueueHelper.SearchFile(123730);
            filterPosition[LineManager.ExtractControl(353170)] = QueueHelper.SearchFile(123734);
            filterPosition[LineManager.ExtractControl(361480)] = QueueHelper.SearchFile(123738);
            filterPosition[LineManager.ExtractControl(353257)] = QueueHelper.SearchFile(123742);
            filterPosition[LineManager.ExtractControl(361489)] = QueueHelper.SearchFile(123746);
            filterPosition[LineManager.ExtractControl(353202)] = QueueHelper.SearchFile(123750);
            filterPosition[LineManager.ExtractControl(361498)] = QueueHelper.SearchFile(123754);
            filterPosition[LineManager.ExtractControl(353215)] = QueueHelper.SearchFile(123758);
            filterPosition[LineManager.ExtractControl(361507)] = QueueHelper.SearchFile(123762);
            filterPosition[LineManager.ExtractControl(353238)] = QueueHelper.SearchFile(123766);
            filterPosition[LineManager.ExtractControl(361516)] = QueueHelper.SearchFile(123770);
            filterPosition[LineManager.ExtractControl(352744)] = QueueHelper.SearchFile(123774);
            filterPosition[LineManager.ExtractControl(361525)] = QueueHelper.SearchFile(123778);
            filterPosition[LineManager.ExtractControl(353270)] = QueueHelper.SearchFile(123782);
            filterPosition[LineManager.ExtractControl(361534)] = QueueHelper.SearchFile(123786);
            filterPosition[LineManager.ExtractControl(353338)] = QueueHelper.SearchFile(123790);
            filterPosition[LineManager.ExtractControl(361543)] = QueueHelper.SearchFile(123794);
            filterPosition[LineManager.ExtractControl(353283)] = QueueHelper.SearchFile(123798);
            filterPosition[LineManager.ExtractControl(361552)] = QueueHelper.SearchFile(123802);
            filterPosition[LineManager.ExtractControl(353296)] = QueueHelper.SearchFile(123806);
            filterPosition[LineManager.ExtractControl(361561)] = QueueHelper.SearchFile(123810);
            filterPosition[LineManager.ExtractControl(353351)] = QueueHelper.SearchFile(123814);
            filterPosition[LineManager.ExtractControl(361570)] = QueueHelper.SearchFile(123818);
            filterPosition[LineManager.ExtractControl(353319)] = QueueHelper.SearchFile(123822);
            filterPosition[LineManager.ExtractControl(361579)] = QueueHelper.SearchFile(123826);
            filterPosition[LineManager.ExtractControl(352962)] = QueueHelper.SearchFile(123830);
            filterPosition[LineManager.ExtractControl(361588)] = QueueHelper.SearchFile(123834);
            filterPosition[LineManager.ExtractControl(352559)] = QueueHelper.SearchFile(123838);
            filterPosition[LineManager.ExtractControl(361597)] = QueueHelper.SearchFile(123842);
            filterPosition[LineManager.ExtractControl(353432)] = QueueHelper.SearchFile(123846);
            filterPosition[LineManager.ExtractControl(361606)] = QueueHelper.SearchFile(123850);
            filterPosition[LineManager.ExtractControl(353377)] = QueueHelper.SearchFile(123854);
            filterPosition[LineManager.ExtractControl(361615)] = QueueHelper.SearchFile(123858);
            filterPosition[LineManager.ExtractControl(353390)] = QueueHelper.SearchFile(123862);
            filterPosition[LineManager.ExtractControl(361624)] = QueueHelper.SearchFile(123866);
            filterPosition[LineManager.ExtractControl(353413)] = QueueHelper.SearchFile(123870);
            filterPosition[LineManager.ExtractControl(361633)] = QueueHelper.SearchFile(123874);
            filterPosition[LineManager.ExtractControl(353445)] = QueueHelper.SearchFile(123878);
            filterPosition[LineManager.ExtractControl(361642)] = QueueHelper.SearchFile(123882);
            filterPosition[LineManager.ExtractControl(352785)] = QueueHelper.SearchFile(123886);
            filterPosition[LineManager.ExtractControl(361651)] = QueueHelper.SearchFile(123890);
            filterPosition[LineManager.ExtractControl(352655)] = QueueHelper.SearchFile(123894);
            filterPosition[LineManager.ExtractControl(361660)] = QueueHelper.SearchFile(123898);
            filterPosition[LineManager.ExtractControl(353545)] = QueueHelper.SearchFile(123902);
            filterPosition[LineManager.ExtractControl(361669)] = QueueHelper.SearchFile(123906);
            filterPosition[LineManager.ExtractControl(353490)] = QueueHelper.SearchFile(123910);
            filterPosition[LineManager.ExtractControl(361678)] = QueueHelper.SearchFile(123914);
            filterPosition[LineManager.ExtractControl(353503)] = QueueHelper.SearchFile(123918);
            filterPosition[LineManager.ExtractControl(361687)] = QueueHelper.SearchFile(123922);
            filterPosition[LineManager.ExtractControl(353569)] = QueueHelper.SearchFile(123926);
            filterPosition[LineManager.ExtractControl(361696)] = QueueHelper.SearchFile(123930);
            filterPosition[LineManager.ExtractControl(353526)] = QueueHelper.SearchFile(123934);
            filterPosition[LineManager.ExtractControl(361705)] = QueueHelper.SearchFile(123938);
            // ExtractControl's results are used exactly as returned, with no trimming or case
            // folding. Under the default ordinal comparer, strings that differ only in case or in
            // surrounding spaces become separate entries.
            filterPosition[LineManager.ExtractControl(353558)] = QueueHelper.SearchFile(123942);
            filterPosition[LineManager.ExtractControl(361714)] = QueueHelper.SearchFile(123946);
            filterPosition[LineManager.ExtractControl(352602)] = QueueHelper.SearchFile(123950);
            filterPosition[LineManager.ExtractControl(361723)] = QueueHelper.SearchFile(123954);
            filterPosition[LineManager.ExtractControl(353582)] = QueueHelper.SearchFile(123958);
            filterPosition[LineManager.ExtractControl(361732)] = QueueHelper.SearchFile(123962);
            filterPosition[LineManager.ExtractControl(353654)] = QueueHelper.SearchFile(123966);
            filterPosition[LineManager.ExtractControl(361741)] = QueueHelper.SearchFile(123970);
            filterPosition[LineManager.ExtractControl(353599)] = QueueHelper.SearchFile(123974);
            filterPosition[LineManager.ExtractControl(361750)] = QueueHelper.SearchFile(123978);
            filterPosition[LineManager.ExtractControl(353612)] = QueueHelper.SearchFile(123982);
            filterPosition[LineManager.ExtractControl(361759)] = QueueHelper.SearchFile(123986);
            filterPosition[LineManager.ExtractControl(353635)] = QueueHelper.SearchFile(123990);
            filterPosition[LineManager.ExtractControl(361768)] = QueueHelper.SearchFile(123994);
            filterPosition[LineManager.ExtractControl(353722)] = QueueHelper.SearchFile(123998);
            filterPosition[LineManager.ExtractControl(361777)] = QueueHelper.SearchFile(124002);
            filterPosition[LineManager.ExtractControl(353667)] = QueueHelper.SearchFile(124006);
            filterPosition[LineManager.ExtractControl(361786)] = QueueHelper.SearchFile(124010);
            filterPosition[LineManager.ExtractControl(353680)] = QueueHelper.SearchFile(124014);
            filterPosition[LineManager.ExtractControl(361795)] = QueueHelper.SearchFile(124018);
            // Two consecutive arguments below 360000, 353703 here and 352955 on the next
            // statement, shift the alternation once more. For the rest of the table, the 360xxx
            // arguments fall on the other statement of each pair.
            filterPosition[LineManager.ExtractControl(353703)] = QueueHelper.SearchFile(124022);
            filterPosition[LineManager.ExtractControl(352955)] = QueueHelper.SearchFile(124026);
            filterPosition[LineManager.ExtractControl(361804)] = QueueHelper.SearchFile(124030);
            filterPosition[LineManager.ExtractControl(353735)] = QueueHelper.SearchFile(124034);
            filterPosition[LineManager.ExtractControl(361813)] = QueueHelper.SearchFile(124038);
            filterPosition[LineManager.ExtractControl(353803)] = QueueHelper.SearchFile(124042);
            filterPosition[LineManager.ExtractControl(361822)] = QueueHelper.SearchFile(124046);
            filterPosition[LineManager.ExtractControl(353748)] = QueueHelper.SearchFile(124050);
            filterPosition[LineManager.ExtractControl(361831)] = QueueHelper.SearchFile(124054);
            filterPosition[LineManager.ExtractControl(353761)] = QueueHelper.SearchFile(124058);
            filterPosition[LineManager.ExtractControl(361840)] = QueueHelper.SearchFile(124062);
            filterPosition[LineManager.ExtractControl(353816)] = QueueHelper.SearchFile(124066);
            filterPosition[LineManager.ExtractControl(361849)] = QueueHelper.SearchFile(124070);
            filterPosition[LineManager.ExtractControl(353784)] = QueueHelper.SearchFile(124074);
            filterPosition[LineManager.ExtractControl(361858)] = QueueHelper.SearchFile(124078);
            filterPosition[LineManager.ExtractControl(352817)] = QueueHelper.SearchFile(124082);
            // Worked check near the end: position 407 gives 122458 + 4 × 407 = 124086, the
            // SearchFile argument on this statement.
            filterPosition[LineManager.ExtractControl(361867)] = QueueHelper.SearchFile(124086);
            filterPosition[LineManager.ExtractControl(352637)] = QueueHelper.SearchFile(124090);
            filterPosition[LineManager.ExtractControl(361876)] = QueueHelper.SearchFile(124094);
            filterPosition[LineManager.ExtractControl(353897)] = QueueHelper.SearchFile(124098);
            filterPosition[LineManager.ExtractControl(361885)] = QueueHelper.SearchFile(124102);
            filterPosition[LineManager.ExtractControl(353842)] = QueueHelper.SearchFile(124106);
            filterPosition[LineManager.ExtractControl(361894)] = QueueHelper.SearchFile(124110);
            filterPosition[LineManager.ExtractControl(353855)] = QueueHelper.SearchFile(124114);
            filterPosition[LineManager.ExtractControl(361903)] = QueueHelper.SearchFile(124118);
            filterPosition[LineManager.ExtractControl(353878)] = QueueHelper.SearchFile(124122);
            filterPosition[LineManager.ExtractControl(361912)] = QueueHelper.SearchFile(124126);
            filterPosition[LineManager.ExtractControl(353910)] = QueueHelper.SearchFile(124130);
            filterPosition[LineManager.ExtractControl(361921)] = QueueHelper.SearchFile(124134);
            filterPosition[LineManager.ExtractControl(352862)] = QueueHelper.SearchFile(124138);
            // This is the final pair. Its SearchFile argument, 124142, equals 122458 + 4 × 421,
            // the 422nd value of the progression, which matches the number of statements. Like the
            // statement before it, it uses a key argument below 360000, so the table ends without
            // a 360xxx key. Once this runs, filterPosition holds at most 422 entries, and fewer
            // when keys repeat. If ExtractControl maps equal arguments to equal strings, the
            // repeated 352130 and 351257 arguments alone bring the total to at most 415.
            filterPosition[LineManager.ExtractControl(353923)] = QueueHelper.SearchFile(124142);
        }
    }
}
