/*
 * Fills the shared static field nextReason with a new string-to-int map, one entry per statement,
 * in the order the statements appear. Each key is the string that TextFileSerializer.ShowBuilder
 * returns for an integer argument. Each value is whatever AspectSettings.DisposeTreeNode returns
 * for a second integer argument. Neither helper is defined here, so the stored text and numbers
 * depend entirely on them. The value arguments rise by exactly 4, from 131795 to 132683, giving
 * 223 writes, while the key arguments follow no order and 216 of them are distinct. Each call
 * replaces the field instead of adding to it, so readers of nextReason see only what the last call
 * to TestView stored.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class AssemblyResolver : PageDictionary
    {
        /// <summary>
        /// Writes every entry through the indexer rather than Add, so a key string that comes back
        /// a second time overwrites the earlier value instead of throwing ArgumentException. The
        /// map therefore ends with at most 223 entries, and fewer whenever ShowBuilder returns
        /// equal strings for different statements. Keys use the default string comparer, which is
        /// ordinal and case-sensitive, so strings that differ only in case stay separate entries.
        /// Enumeration order of the result is not guaranteed to follow the order of these
        /// statements.
        /// </summary>
        private static void TestView()
        {
            // A fresh instance is created on each call instead of clearing the old one. Entries
            // from an earlier call never survive a rebuild, and any reference already taken to the
            // previous dictionary keeps its old contents, because this method never touches that
            // object again.
            nextReason = new Dictionary<string, int>();
            // In an indexer assignment C# evaluates the key before the right-hand side, so
            // ShowBuilder runs before DisposeTreeNode in each statement, and the statements run
            // top to bottom. If either helper throws, the field is left holding only the entries
            // stored up to that point, because the new dictionary was already assigned. A null key
            // would make the indexer throw ArgumentNullException.
            nextReason[TextFileSerializer.ShowBuilder(347788)] = AspectSettings.DisposeTreeNode(131795);
            // From here on, each value argument is 4 more than the one before: 131795, 131799,
            // 131803 and so on. The statement at zero-based index n therefore passes 131795 + 4n,
            // which makes it easy to check that no statement was dropped or doubled.
            nextReason[TextFileSerializer.ShowBuilder(347799)] = AspectSettings.DisposeTreeNode(131799);
            nextReason[TextFileSerializer.ShowBuilder(347812)] = AspectSettings.DisposeTreeNode(131803);
            nextReason[TextFileSerializer.ShowBuilder(347829)] = AspectSettings.DisposeTreeNode(131807);
            nextReason[TextFileSerializer.ShowBuilder(347850)] = AspectSettings.DisposeTreeNode(131811);
            nextReason[TextFileSerializer.ShowBuilder(347863)] = AspectSettings.DisposeTreeNode(131815);
            nextReason[TextFileSerializer.ShowBuilder(347878)] = AspectSettings.DisposeTreeNode(131819);
            // Key arguments need not rise with the value arguments. This one, 348634, lies far
            // above its neighbours 347878 and 347918. The keys follow only the statement order,
            // not any sorting, and nothing here requires them to be in order.
            nextReason[TextFileSerializer.ShowBuilder(348634)] = AspectSettings.DisposeTreeNode(131823);
            nextReason[TextFileSerializer.ShowBuilder(347918)] = AspectSettings.DisposeTreeNode(131827);
            nextReason[TextFileSerializer.ShowBuilder(347937)] = AspectSettings.DisposeTreeNode(131831);
            nextReason[TextFileSerializer.ShowBuilder(347958)] = AspectSettings.DisposeTreeNode(131835);
            nextReason[TextFileSerializer.ShowBuilder(347975)] = AspectSettings.DisposeTreeNode(131839);
            nextReason[TextFileSerializer.ShowBuilder(347984)] = AspectSettings.DisposeTreeNode(131843);
            // Key argument 347995 is passed again much further down, paired with value argument
            // 132355. If ShowBuilder gives the same string both times, that later write replaces
            // the value produced here from 131847.
            nextReason[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(131847);
            nextReason[TextFileSerializer.ShowBuilder(348008)] = AspectSettings.DisposeTreeNode(131851);
            nextReason[TextFileSerializer.ShowBuilder(348021)] = AspectSettings.DisposeTreeNode(131855);
            nextReason[TextFileSerializer.ShowBuilder(348032)] = AspectSettings.DisposeTreeNode(131859);
            nextReason[TextFileSerializer.ShowBuilder(348041)] = AspectSettings.DisposeTreeNode(131863);
            nextReason[TextFileSerializer.ShowBuilder(348048)] = AspectSettings.DisposeTreeNode(131867);
            nextReason[TextFileSerializer.ShowBuilder(348055)] = AspectSettings.DisposeTreeNode(131871);
            nextReason[TextFileSerializer.ShowBuilder(348066)] = AspectSettings.DisposeTreeNode(131875);
            nextReason[TextFileSerializer.ShowBuilder(348075)] = AspectSettings.DisposeTreeNode(131879);
            nextReason[TextFileSerializer.ShowBuilder(348084)] = AspectSettings.DisposeTreeNode(131883);
            nextReason[TextFileSerializer.ShowBuilder(348091)] = AspectSettings.DisposeTreeNode(131887);
            nextReason[TextFileSerializer.ShowBuilder(348102)] = AspectSettings.DisposeTreeNode(131891);
            nextReason[TextFileSerializer.ShowBuilder(348113)] = AspectSettings.DisposeTreeNode(131895);
            nextReason[TextFileSerializer.ShowBuilder(348122)] = AspectSettings.DisposeTreeNode(131899);
            nextReason[TextFileSerializer.ShowBuilder(348133)] = AspectSettings.DisposeTreeNode(131903);
            nextReason[TextFileSerializer.ShowBuilder(348152)] = AspectSettings.DisposeTreeNode(131907);
            nextReason[TextFileSerializer.ShowBuilder(348161)] = AspectSettings.DisposeTreeNode(131911);
            nextReason[TextFileSerializer.ShowBuilder(348172)] = AspectSettings.DisposeTreeNode(131915);
            nextReason[TextFileSerializer.ShowBuilder(348187)] = AspectSettings.DisposeTreeNode(131919);
            nextReason[TextFileSerializer.ShowBuilder(348204)] = AspectSettings.DisposeTreeNode(131923);
            // Small key arguments such as 1308 and 13593 sit among the 348xxx ones and are passed
            // to ShowBuilder the same way; nothing in this method limits that argument to a range.
            // Worked number: this is the statement at index 33, so its value argument is 131795 +
            // 4 × 33 = 131927, as written.
            nextReason[TextFileSerializer.ShowBuilder(1308)] = AspectSettings.DisposeTreeNode(131927);
            nextReason[TextFileSerializer.ShowBuilder(13593)] = AspectSettings.DisposeTreeNode(131931);
            // From here the key arguments mostly climb by 3 (348209, 348212, 348215…) while the
            // value arguments keep their step of 4. The two sequences are independent, so
            // inserting or removing a statement changes no argument in any other statement.
            nextReason[TextFileSerializer.ShowBuilder(348209)] = AspectSettings.DisposeTreeNode(131935);
            nextReason[TextFileSerializer.ShowBuilder(348212)] = AspectSettings.DisposeTreeNode(131939);
            nextReason[TextFileSerializer.ShowBuilder(348215)] = AspectSettings.DisposeTreeNode(131943);
            nextReason[TextFileSerializer.ShowBuilder(348218)] = AspectSettings.DisposeTreeNode(131947);
            nextReason[TextFileSerializer.ShowBuilder(348221)] = AspectSettings.DisposeTreeNode(131951);
            nextReason[TextFileSerializer.ShowBuilder(26433)] = AspectSettings.DisposeTreeNode(131955);
            nextReason[TextFileSerializer.ShowBuilder(348224)] = AspectSettings.DisposeTreeNode(131959);
            nextReason[TextFileSerializer.ShowBuilder(348227)] = AspectSettings.DisposeTreeNode(131963);
            nextReason[TextFileSerializer.ShowBuilder(348230)] = AspectSettings.DisposeTreeNode(131967);
            nextReason[TextFileSerializer.ShowBuilder(348233)] = AspectSettings.DisposeTreeNode(131971);
            nextReason[TextFileSerializer.ShowBuilder(348236)] = AspectSettings.DisposeTreeNode(131975);
            nextReason[TextFileSerializer.ShowBuilder(348239)] = AspectSettings.DisposeTreeNode(131979);
            nextReason[TextFileSerializer.ShowBuilder(348242)] = AspectSettings.DisposeTreeNode(131983);
            nextReason[TextFileSerializer.ShowBuilder(348245)] = AspectSettings.DisposeTreeNode(131987);
            nextReason[TextFileSerializer.ShowBuilder(348248)] = AspectSettings.DisposeTreeNode(131991);
            nextReason[TextFileSerializer.ShowBuilder(348251)] = AspectSettings.DisposeTreeNode(131995);
            nextReason[TextFileSerializer.ShowBuilder(348254)] = AspectSettings.DisposeTreeNode(131999);
            nextReason[TextFileSerializer.ShowBuilder(348257)] = AspectSettings.DisposeTreeNode(132003);
            nextReason[TextFileSerializer.ShowBuilder(15656)] = AspectSettings.DisposeTreeNode(132007);
            nextReason[TextFileSerializer.ShowBuilder(348260)] = AspectSettings.DisposeTreeNode(132011);
            nextReason[TextFileSerializer.ShowBuilder(348263)] = AspectSettings.DisposeTreeNode(132015);
            nextReason[TextFileSerializer.ShowBuilder(1311)] = AspectSettings.DisposeTreeNode(132019);
            nextReason[TextFileSerializer.ShowBuilder(348266)] = AspectSettings.DisposeTreeNode(132023);
            nextReason[TextFileSerializer.ShowBuilder(340339)] = AspectSettings.DisposeTreeNode(132027);
            nextReason[TextFileSerializer.ShowBuilder(348269)] = AspectSettings.DisposeTreeNode(132031);
            nextReason[TextFileSerializer.ShowBuilder(348292)] = AspectSettings.DisposeTreeNode(132035);
            nextReason[TextFileSerializer.ShowBuilder(348311)] = AspectSettings.DisposeTreeNode(132039);
            nextReason[TextFileSerializer.ShowBuilder(348336)] = AspectSettings.DisposeTreeNode(132043);
            nextReason[TextFileSerializer.ShowBuilder(348359)] = AspectSettings.DisposeTreeNode(132047);
            // A key argument outside the local run, such as 349056 between 348359 and 348399, is
            // handled like any other. The only rule the map keeps is that each distinct key string
            // ends up with the value from its last assignment.
            nextReason[TextFileSerializer.ShowBuilder(349056)] = AspectSettings.DisposeTreeNode(132051);
            nextReason[TextFileSerializer.ShowBuilder(348399)] = AspectSettings.DisposeTreeNode(132055);
            nextReason[TextFileSerializer.ShowBuilder(348402)] = AspectSettings.DisposeTreeNode(132059);
            nextReason[TextFileSerializer.ShowBuilder(348405)] = AspectSettings.DisposeTreeNode(132063);
            // Worked check: index 68 gives 131795 + 4 × 68 = 132067, matching the value argument
            // here, so the value sequence is still unbroken at this point.
            nextReason[TextFileSerializer.ShowBuilder(346475)] = AspectSettings.DisposeTreeNode(132067);
            nextReason[TextFileSerializer.ShowBuilder(348408)] = AspectSettings.DisposeTreeNode(132071);
            nextReason[TextFileSerializer.ShowBuilder(31056)] = AspectSettings.DisposeTreeNode(132075);
            nextReason[TextFileSerializer.ShowBuilder(29230)] = AspectSettings.DisposeTreeNode(132079);
            nextReason[TextFileSerializer.ShowBuilder(343359)] = AspectSettings.DisposeTreeNode(132083);
            nextReason[TextFileSerializer.ShowBuilder(348411)] = AspectSettings.DisposeTreeNode(132087);
            nextReason[TextFileSerializer.ShowBuilder(348414)] = AspectSettings.DisposeTreeNode(132091);
            nextReason[TextFileSerializer.ShowBuilder(29238)] = AspectSettings.DisposeTreeNode(132095);
            nextReason[TextFileSerializer.ShowBuilder(26415)] = AspectSettings.DisposeTreeNode(132099);
            nextReason[TextFileSerializer.ShowBuilder(348417)] = AspectSettings.DisposeTreeNode(132103);
            nextReason[TextFileSerializer.ShowBuilder(26430)] = AspectSettings.DisposeTreeNode(132107);
            nextReason[TextFileSerializer.ShowBuilder(348420)] = AspectSettings.DisposeTreeNode(132111);
            nextReason[TextFileSerializer.ShowBuilder(348423)] = AspectSettings.DisposeTreeNode(132115);
            nextReason[TextFileSerializer.ShowBuilder(348426)] = AspectSettings.DisposeTreeNode(132119);
            nextReason[TextFileSerializer.ShowBuilder(348429)] = AspectSettings.DisposeTreeNode(132123);
            nextReason[TextFileSerializer.ShowBuilder(348432)] = AspectSettings.DisposeTreeNode(132127);
            nextReason[TextFileSerializer.ShowBuilder(348435)] = AspectSettings.DisposeTreeNode(132131);
            nextReason[TextFileSerializer.ShowBuilder(26427)] = AspectSettings.DisposeTreeNode(132135);
            nextReason[TextFileSerializer.ShowBuilder(348438)] = AspectSettings.DisposeTreeNode(132139);
            nextReason[TextFileSerializer.ShowBuilder(348441)] = AspectSettings.DisposeTreeNode(132143);
            nextReason[TextFileSerializer.ShowBuilder(1314)] = AspectSettings.DisposeTreeNode(132147);
            nextReason[TextFileSerializer.ShowBuilder(348444)] = AspectSettings.DisposeTreeNode(132151);
            nextReason[TextFileSerializer.ShowBuilder(348447)] = AspectSettings.DisposeTreeNode(132155);
            nextReason[TextFileSerializer.ShowBuilder(348450)] = AspectSettings.DisposeTreeNode(132159);
            nextReason[TextFileSerializer.ShowBuilder(348469)] = AspectSettings.DisposeTreeNode(132163);
            nextReason[TextFileSerializer.ShowBuilder(348476)] = AspectSettings.DisposeTreeNode(132167);
            nextReason[TextFileSerializer.ShowBuilder(348497)] = AspectSettings.DisposeTreeNode(132171);
            // Key argument 348868 is passed seven times in this method, with value arguments
            // 132175, 132183, 132231, 132239, 132243, 132263 and 132295. If ShowBuilder yields one
            // string for that argument, the six earlier writes are overwritten and only the result
            // for 132295 remains. Deleting the last of those statements would then change the
            // stored value rather than remove the key.
            nextReason[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(132175);
            nextReason[TextFileSerializer.ShowBuilder(354766)] = AspectSettings.DisposeTreeNode(132179);
            // Second write with 348868. The indexer replaces the value stored two statements
            // earlier, so the fill continues here where Add would have thrown.
            nextReason[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(132183);
            nextReason[TextFileSerializer.ShowBuilder(348881)] = AspectSettings.DisposeTreeNode(132187);
            nextReason[TextFileSerializer.ShowBuilder(348589)] = AspectSettings.DisposeTreeNode(132191);
            nextReason[TextFileSerializer.ShowBuilder(348910)] = AspectSettings.DisposeTreeNode(132195);
            nextReason[TextFileSerializer.ShowBuilder(348991)] = AspectSettings.DisposeTreeNode(132199);
            nextReason[TextFileSerializer.ShowBuilder(348788)] = AspectSettings.DisposeTreeNode(132203);
            nextReason[TextFileSerializer.ShowBuilder(348801)] = AspectSettings.DisposeTreeNode(132207);
            nextReason[TextFileSerializer.ShowBuilder(349078)] = AspectSettings.DisposeTreeNode(132211);
            nextReason[TextFileSerializer.ShowBuilder(349008)] = AspectSettings.DisposeTreeNode(132215);
            nextReason[TextFileSerializer.ShowBuilder(350102)] = AspectSettings.DisposeTreeNode(132219);
            nextReason[TextFileSerializer.ShowBuilder(348709)] = AspectSettings.DisposeTreeNode(132223);
            nextReason[TextFileSerializer.ShowBuilder(349310)] = AspectSettings.DisposeTreeNode(132227);
            // Third write with 348868. Under the same one-string assumption, the result from
            // 132231 also does not survive, because later writes for the same key follow.
            nextReason[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(132231);
            nextReason[TextFileSerializer.ShowBuilder(350215)] = AspectSettings.DisposeTreeNode(132235);
            // This write and the next use the same key argument back to back. The result from
            // 132239 is replaced at once, so it never remains in the map unless ShowBuilder
            // returns different strings for the same argument.
            nextReason[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(132239);
            nextReason[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(132243);
            nextReason[TextFileSerializer.ShowBuilder(348380)] = AspectSettings.DisposeTreeNode(132247);
            nextReason[TextFileSerializer.ShowBuilder(347897)] = AspectSettings.DisposeTreeNode(132251);
            nextReason[TextFileSerializer.ShowBuilder(348657)] = AspectSettings.DisposeTreeNode(132255);
            nextReason[TextFileSerializer.ShowBuilder(348935)] = AspectSettings.DisposeTreeNode(132259);
            // Sixth write with 348868. The value from 132263 is kept only until the final write
            // for that key, a few statements below.
            nextReason[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(132263);
            nextReason[TextFileSerializer.ShowBuilder(348775)] = AspectSettings.DisposeTreeNode(132267);
            nextReason[TextFileSerializer.ShowBuilder(349243)] = AspectSettings.DisposeTreeNode(132271);
            nextReason[TextFileSerializer.ShowBuilder(349099)] = AspectSettings.DisposeTreeNode(132275);
            nextReason[TextFileSerializer.ShowBuilder(349463)] = AspectSettings.DisposeTreeNode(132279);
            nextReason[TextFileSerializer.ShowBuilder(350567)] = AspectSettings.DisposeTreeNode(132283);
            nextReason[TextFileSerializer.ShowBuilder(348736)] = AspectSettings.DisposeTreeNode(132287);
            nextReason[TextFileSerializer.ShowBuilder(349388)] = AspectSettings.DisposeTreeNode(132291);
            // Last write with 348868. If every call with that argument returns one string, this is
            // the value the map keeps for that key, computed from argument 132295.
            nextReason[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(132295);
            nextReason[TextFileSerializer.ShowBuilder(350680)] = AspectSettings.DisposeTreeNode(132299);
            nextReason[TextFileSerializer.ShowBuilder(350196)] = AspectSettings.DisposeTreeNode(132303);
            nextReason[TextFileSerializer.ShowBuilder(348518)] = AspectSettings.DisposeTreeNode(132307);
            nextReason[TextFileSerializer.ShowBuilder(348539)] = AspectSettings.DisposeTreeNode(132311);
            nextReason[TextFileSerializer.ShowBuilder(348548)] = AspectSettings.DisposeTreeNode(132315);
            nextReason[TextFileSerializer.ShowBuilder(348617)] = AspectSettings.DisposeTreeNode(132319);
            nextReason[TextFileSerializer.ShowBuilder(348582)] = AspectSettings.DisposeTreeNode(132323);
            nextReason[TextFileSerializer.ShowBuilder(349568)] = AspectSettings.DisposeTreeNode(132327);
            nextReason[TextFileSerializer.ShowBuilder(348602)] = AspectSettings.DisposeTreeNode(132331);
            nextReason[TextFileSerializer.ShowBuilder(349153)] = AspectSettings.DisposeTreeNode(132335);
            nextReason[TextFileSerializer.ShowBuilder(349744)] = AspectSettings.DisposeTreeNode(132339);
            nextReason[TextFileSerializer.ShowBuilder(349261)] = AspectSettings.DisposeTreeNode(132343);
            nextReason[TextFileSerializer.ShowBuilder(348682)] = AspectSettings.DisposeTreeNode(132347);
            nextReason[TextFileSerializer.ShowBuilder(349437)] = AspectSettings.DisposeTreeNode(132351);
            // 347995 again, first passed near the top with 131847. If both calls return the same
            // string, this later write with 132355 is the one that stays.
            nextReason[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(132355);
            nextReason[TextFileSerializer.ShowBuilder(349661)] = AspectSettings.DisposeTreeNode(132359);
            nextReason[TextFileSerializer.ShowBuilder(349110)] = AspectSettings.DisposeTreeNode(132363);
            nextReason[TextFileSerializer.ShowBuilder(349587)] = AspectSettings.DisposeTreeNode(132367);
            nextReason[TextFileSerializer.ShowBuilder(349504)] = AspectSettings.DisposeTreeNode(132371);
            nextReason[TextFileSerializer.ShowBuilder(349638)] = AspectSettings.DisposeTreeNode(132375);
            nextReason[TextFileSerializer.ShowBuilder(349717)] = AspectSettings.DisposeTreeNode(132379);
            nextReason[TextFileSerializer.ShowBuilder(349067)] = AspectSettings.DisposeTreeNode(132383);
            nextReason[TextFileSerializer.ShowBuilder(349458)] = AspectSettings.DisposeTreeNode(132387);
            nextReason[TextFileSerializer.ShowBuilder(348849)] = AspectSettings.DisposeTreeNode(132391);
            nextReason[TextFileSerializer.ShowBuilder(348820)] = AspectSettings.DisposeTreeNode(132395);
            nextReason[TextFileSerializer.ShowBuilder(349179)] = AspectSettings.DisposeTreeNode(132399);
            nextReason[TextFileSerializer.ShowBuilder(349414)] = AspectSettings.DisposeTreeNode(132403);
            nextReason[TextFileSerializer.ShowBuilder(349315)] = AspectSettings.DisposeTreeNode(132407);
            nextReason[TextFileSerializer.ShowBuilder(348962)] = AspectSettings.DisposeTreeNode(132411);
            nextReason[TextFileSerializer.ShowBuilder(349534)] = AspectSettings.DisposeTreeNode(132415);
            nextReason[TextFileSerializer.ShowBuilder(349489)] = AspectSettings.DisposeTreeNode(132419);
            nextReason[TextFileSerializer.ShowBuilder(349611)] = AspectSettings.DisposeTreeNode(132423);
            nextReason[TextFileSerializer.ShowBuilder(349031)] = AspectSettings.DisposeTreeNode(132427);
            nextReason[TextFileSerializer.ShowBuilder(349818)] = AspectSettings.DisposeTreeNode(132431);
            nextReason[TextFileSerializer.ShowBuilder(349763)] = AspectSettings.DisposeTreeNode(132435);
            nextReason[TextFileSerializer.ShowBuilder(349776)] = AspectSettings.DisposeTreeNode(132439);
            nextReason[TextFileSerializer.ShowBuilder(349842)] = AspectSettings.DisposeTreeNode(132443);
            nextReason[TextFileSerializer.ShowBuilder(349799)] = AspectSettings.DisposeTreeNode(132447);
            nextReason[TextFileSerializer.ShowBuilder(349831)] = AspectSettings.DisposeTreeNode(132451);
            nextReason[TextFileSerializer.ShowBuilder(349256)] = AspectSettings.DisposeTreeNode(132455);
            nextReason[TextFileSerializer.ShowBuilder(349855)] = AspectSettings.DisposeTreeNode(132459);
            // Worked check: index 167 gives 131795 + 4 × 167 = 132463, matching the value argument
            // here. The value sequence still has no gaps or repeats this far down.
            nextReason[TextFileSerializer.ShowBuilder(349927)] = AspectSettings.DisposeTreeNode(132463);
            nextReason[TextFileSerializer.ShowBuilder(349872)] = AspectSettings.DisposeTreeNode(132467);
            nextReason[TextFileSerializer.ShowBuilder(349885)] = AspectSettings.DisposeTreeNode(132471);
            nextReason[TextFileSerializer.ShowBuilder(349908)] = AspectSettings.DisposeTreeNode(132475);
            nextReason[TextFileSerializer.ShowBuilder(349995)] = AspectSettings.DisposeTreeNode(132479);
            nextReason[TextFileSerializer.ShowBuilder(349940)] = AspectSettings.DisposeTreeNode(132483);
            nextReason[TextFileSerializer.ShowBuilder(349953)] = AspectSettings.DisposeTreeNode(132487);
            nextReason[TextFileSerializer.ShowBuilder(349976)] = AspectSettings.DisposeTreeNode(132491);
            nextReason[TextFileSerializer.ShowBuilder(349482)] = AspectSettings.DisposeTreeNode(132495);
            nextReason[TextFileSerializer.ShowBuilder(350008)] = AspectSettings.DisposeTreeNode(132499);
            nextReason[TextFileSerializer.ShowBuilder(350076)] = AspectSettings.DisposeTreeNode(132503);
            nextReason[TextFileSerializer.ShowBuilder(350021)] = AspectSettings.DisposeTreeNode(132507);
            nextReason[TextFileSerializer.ShowBuilder(350034)] = AspectSettings.DisposeTreeNode(132511);
            nextReason[TextFileSerializer.ShowBuilder(350089)] = AspectSettings.DisposeTreeNode(132515);
            nextReason[TextFileSerializer.ShowBuilder(350057)] = AspectSettings.DisposeTreeNode(132519);
            nextReason[TextFileSerializer.ShowBuilder(349700)] = AspectSettings.DisposeTreeNode(132523);
            nextReason[TextFileSerializer.ShowBuilder(349297)] = AspectSettings.DisposeTreeNode(132527);
            nextReason[TextFileSerializer.ShowBuilder(350170)] = AspectSettings.DisposeTreeNode(132531);
            nextReason[TextFileSerializer.ShowBuilder(350115)] = AspectSettings.DisposeTreeNode(132535);
            nextReason[TextFileSerializer.ShowBuilder(350128)] = AspectSettings.DisposeTreeNode(132539);
            nextReason[TextFileSerializer.ShowBuilder(350151)] = AspectSettings.DisposeTreeNode(132543);
            nextReason[TextFileSerializer.ShowBuilder(350183)] = AspectSettings.DisposeTreeNode(132547);
            // Key arguments in this stretch move between 349xxx and 350xxx without a pattern. Each
            // one is still passed to ShowBuilder once per statement, and none of them repeats
            // elsewhere in the method.
            nextReason[TextFileSerializer.ShowBuilder(349523)] = AspectSettings.DisposeTreeNode(132551);
            nextReason[TextFileSerializer.ShowBuilder(349393)] = AspectSettings.DisposeTreeNode(132555);
            nextReason[TextFileSerializer.ShowBuilder(350283)] = AspectSettings.DisposeTreeNode(132559);
            nextReason[TextFileSerializer.ShowBuilder(350228)] = AspectSettings.DisposeTreeNode(132563);
            nextReason[TextFileSerializer.ShowBuilder(350241)] = AspectSettings.DisposeTreeNode(132567);
            nextReason[TextFileSerializer.ShowBuilder(350307)] = AspectSettings.DisposeTreeNode(132571);
            nextReason[TextFileSerializer.ShowBuilder(350264)] = AspectSettings.DisposeTreeNode(132575);
            nextReason[TextFileSerializer.ShowBuilder(350296)] = AspectSettings.DisposeTreeNode(132579);
            nextReason[TextFileSerializer.ShowBuilder(349340)] = AspectSettings.DisposeTreeNode(132583);
            nextReason[TextFileSerializer.ShowBuilder(350320)] = AspectSettings.DisposeTreeNode(132587);
            nextReason[TextFileSerializer.ShowBuilder(350392)] = AspectSettings.DisposeTreeNode(132591);
            nextReason[TextFileSerializer.ShowBuilder(350337)] = AspectSettings.DisposeTreeNode(132595);
            nextReason[TextFileSerializer.ShowBuilder(350350)] = AspectSettings.DisposeTreeNode(132599);
            nextReason[TextFileSerializer.ShowBuilder(350373)] = AspectSettings.DisposeTreeNode(132603);
            nextReason[TextFileSerializer.ShowBuilder(350460)] = AspectSettings.DisposeTreeNode(132607);
            nextReason[TextFileSerializer.ShowBuilder(350405)] = AspectSettings.DisposeTreeNode(132611);
            nextReason[TextFileSerializer.ShowBuilder(350418)] = AspectSettings.DisposeTreeNode(132615);
            nextReason[TextFileSerializer.ShowBuilder(350441)] = AspectSettings.DisposeTreeNode(132619);
            nextReason[TextFileSerializer.ShowBuilder(349693)] = AspectSettings.DisposeTreeNode(132623);
            nextReason[TextFileSerializer.ShowBuilder(350473)] = AspectSettings.DisposeTreeNode(132627);
            // Any statement added to this list must use a key argument that is not already present
            // if it is meant to add an entry. Otherwise, with the indexer, it silently replaces an
            // existing value instead of failing.
            nextReason[TextFileSerializer.ShowBuilder(350541)] = AspectSettings.DisposeTreeNode(132631);
            nextReason[TextFileSerializer.ShowBuilder(350486)] = AspectSettings.DisposeTreeNode(132635);
            nextReason[TextFileSerializer.ShowBuilder(350499)] = AspectSettings.DisposeTreeNode(132639);
            nextReason[TextFileSerializer.ShowBuilder(350554)] = AspectSettings.DisposeTreeNode(132643);
            nextReason[TextFileSerializer.ShowBuilder(350522)] = AspectSettings.DisposeTreeNode(132647);
            nextReason[TextFileSerializer.ShowBuilder(349555)] = AspectSettings.DisposeTreeNode(132651);
            nextReason[TextFileSerializer.ShowBuilder(349375)] = AspectSettings.DisposeTreeNode(132655);
            nextReason[TextFileSerializer.ShowBuilder(350635)] = AspectSettings.DisposeTreeNode(132659);
            nextReason[TextFileSerializer.ShowBuilder(350580)] = AspectSettings.DisposeTreeNode(132663);
            nextReason[TextFileSerializer.ShowBuilder(350593)] = AspectSettings.DisposeTreeNode(132667);
            nextReason[TextFileSerializer.ShowBuilder(350616)] = AspectSettings.DisposeTreeNode(132671);
            nextReason[TextFileSerializer.ShowBuilder(350648)] = AspectSettings.DisposeTreeNode(132675);
            nextReason[TextFileSerializer.ShowBuilder(349600)] = AspectSettings.DisposeTreeNode(132679);
            // Final statement, at index 222: 131795 + 4 × 222 = 132683, so the method makes 223
            // writes. If ShowBuilder maps equal arguments to equal strings and different arguments
            // to different strings, Count ends at 223 − 6 − 1 = 216. The six extra 348868 writes
            // and the one extra 347995 write each reuse an existing key.
            nextReason[TextFileSerializer.ShowBuilder(350661)] = AspectSettings.DisposeTreeNode(132683);
        }
    }
}
