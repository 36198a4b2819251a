/*
 * Builds a static lookup table from string keys to integer values for the AssemblyResolver partial
 * class, which derives from PageDictionary. LoadAspect assigns a new Dictionary<string, int> to
 * the static field variableHandle and then fills it with 223 indexer assignments. Each assignment
 * pairs a key returned by TextFileSerializer.ShowBuilder with a value returned by
 * AspectSettings.DisposeTreeNode, and both calls take an integer argument. The table's contents
 * come entirely from what those two helpers return. Entries are written through the indexer, so an
 * assignment whose key equals an earlier one replaces the earlier value instead of throwing, and
 * the order of the lines therefore matters.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    partial class AssemblyResolver : PageDictionary
    {
        /// <summary>
        /// The method is private and static, so only code inside AssemblyResolver can call it. It
        /// takes no arguments and returns nothing, and its only effect is replacing and filling
        /// variableHandle. Each call starts from an empty dictionary, so a second call rebuilds the
        /// table rather than adding to the entries left by the first.
        /// </summary>
        private static void LoadAspect()
        {
            // The empty dictionary is stored in the field before any entry is added. Code that
            // reads variableHandle while this method runs sees a partly filled table, and if a
            // later call throws, the field keeps whatever entries were written up to that point.
            // The dictionary uses the default string comparer, which compares keys by ordinal,
            // case-sensitive equality.
            variableHandle = new Dictionary<string, int>();
// The value arguments rise by exactly 4 from one assignment to the next, starting at 127751 here.
// The k-th assignment, counting from zero, passes 127751 + 4k, so the last of the 223 passes
// 127751 + 4 × 222 = 128639. If ShowBuilder returned null, the indexer would throw
// ArgumentNullException and the fill would stop at that entry.
variableHandle[TextFileSerializer.ShowBuilder(347788)] = AspectSettings.DisposeTreeNode(127751);
variableHandle[TextFileSerializer.ShowBuilder(347799)] = AspectSettings.DisposeTreeNode(127755);
variableHandle[TextFileSerializer.ShowBuilder(347812)] = AspectSettings.DisposeTreeNode(127759);
variableHandle[TextFileSerializer.ShowBuilder(347829)] = AspectSettings.DisposeTreeNode(127763);
variableHandle[TextFileSerializer.ShowBuilder(347850)] = AspectSettings.DisposeTreeNode(127767);
variableHandle[TextFileSerializer.ShowBuilder(347863)] = AspectSettings.DisposeTreeNode(127771);
variableHandle[TextFileSerializer.ShowBuilder(347878)] = AspectSettings.DisposeTreeNode(127775);
// The key argument 348634 breaks the otherwise rising run around it, with 347878 before and 347918
// after. No other assignment in this method passes the same argument.
variableHandle[TextFileSerializer.ShowBuilder(348634)] = AspectSettings.DisposeTreeNode(127779);
variableHandle[TextFileSerializer.ShowBuilder(347918)] = AspectSettings.DisposeTreeNode(127783);
variableHandle[TextFileSerializer.ShowBuilder(347937)] = AspectSettings.DisposeTreeNode(127787);
variableHandle[TextFileSerializer.ShowBuilder(347958)] = AspectSettings.DisposeTreeNode(127791);
variableHandle[TextFileSerializer.ShowBuilder(347975)] = AspectSettings.DisposeTreeNode(127795);
variableHandle[TextFileSerializer.ShowBuilder(347984)] = AspectSettings.DisposeTreeNode(127799);
// The key argument 347995 is passed again much later, with value argument 128311. If ShowBuilder
// returns equal strings for equal arguments, that later write replaces the DisposeTreeNode(127803)
// result stored here.
variableHandle[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(127803);
variableHandle[TextFileSerializer.ShowBuilder(348008)] = AspectSettings.DisposeTreeNode(127807);
variableHandle[TextFileSerializer.ShowBuilder(348021)] = AspectSettings.DisposeTreeNode(127811);
variableHandle[TextFileSerializer.ShowBuilder(348032)] = AspectSettings.DisposeTreeNode(127815);
variableHandle[TextFileSerializer.ShowBuilder(348041)] = AspectSettings.DisposeTreeNode(127819);
variableHandle[TextFileSerializer.ShowBuilder(348048)] = AspectSettings.DisposeTreeNode(127823);
variableHandle[TextFileSerializer.ShowBuilder(348055)] = AspectSettings.DisposeTreeNode(127827);
variableHandle[TextFileSerializer.ShowBuilder(348066)] = AspectSettings.DisposeTreeNode(127831);
variableHandle[TextFileSerializer.ShowBuilder(348075)] = AspectSettings.DisposeTreeNode(127835);
variableHandle[TextFileSerializer.ShowBuilder(348084)] = AspectSettings.DisposeTreeNode(127839);
variableHandle[TextFileSerializer.ShowBuilder(348091)] = AspectSettings.DisposeTreeNode(127843);
variableHandle[TextFileSerializer.ShowBuilder(348102)] = AspectSettings.DisposeTreeNode(127847);
variableHandle[TextFileSerializer.ShowBuilder(348113)] = AspectSettings.DisposeTreeNode(127851);
variableHandle[TextFileSerializer.ShowBuilder(348122)] = AspectSettings.DisposeTreeNode(127855);
variableHandle[TextFileSerializer.ShowBuilder(348133)] = AspectSettings.DisposeTreeNode(127859);
variableHandle[TextFileSerializer.ShowBuilder(348152)] = AspectSettings.DisposeTreeNode(127863);
variableHandle[TextFileSerializer.ShowBuilder(348161)] = AspectSettings.DisposeTreeNode(127867);
variableHandle[TextFileSerializer.ShowBuilder(348172)] = AspectSettings.DisposeTreeNode(127871);
variableHandle[TextFileSerializer.ShowBuilder(348187)] = AspectSettings.DisposeTreeNode(127875);
variableHandle[TextFileSerializer.ShowBuilder(348204)] = AspectSettings.DisposeTreeNode(127879);
// The key arguments are not sorted, and small ones such as 1308 and 13593 sit between much larger
// ones. Their position affects the result only in deciding which write wins when two keys turn out
// equal.
variableHandle[TextFileSerializer.ShowBuilder(1308)] = AspectSettings.DisposeTreeNode(127883);
variableHandle[TextFileSerializer.ShowBuilder(13593)] = AspectSettings.DisposeTreeNode(127887);
// From here the key arguments often step by 3 (348209, 348212, 348215 and on), with unrelated
// arguments in between. The step is only a feature of the arguments, and nothing in this method
// depends on it.
variableHandle[TextFileSerializer.ShowBuilder(348209)] = AspectSettings.DisposeTreeNode(127891);
variableHandle[TextFileSerializer.ShowBuilder(348212)] = AspectSettings.DisposeTreeNode(127895);
variableHandle[TextFileSerializer.ShowBuilder(348215)] = AspectSettings.DisposeTreeNode(127899);
variableHandle[TextFileSerializer.ShowBuilder(348218)] = AspectSettings.DisposeTreeNode(127903);
variableHandle[TextFileSerializer.ShowBuilder(348221)] = AspectSettings.DisposeTreeNode(127907);
variableHandle[TextFileSerializer.ShowBuilder(26433)] = AspectSettings.DisposeTreeNode(127911);
// This starts the longest unbroken step-of-3 run, twelve assignments from 348224 to 348257. Each
// pairs with the next value argument in the step-of-4 sequence.
variableHandle[TextFileSerializer.ShowBuilder(348224)] = AspectSettings.DisposeTreeNode(127915);
variableHandle[TextFileSerializer.ShowBuilder(348227)] = AspectSettings.DisposeTreeNode(127919);
variableHandle[TextFileSerializer.ShowBuilder(348230)] = AspectSettings.DisposeTreeNode(127923);
variableHandle[TextFileSerializer.ShowBuilder(348233)] = AspectSettings.DisposeTreeNode(127927);
variableHandle[TextFileSerializer.ShowBuilder(348236)] = AspectSettings.DisposeTreeNode(127931);
variableHandle[TextFileSerializer.ShowBuilder(348239)] = AspectSettings.DisposeTreeNode(127935);
variableHandle[TextFileSerializer.ShowBuilder(348242)] = AspectSettings.DisposeTreeNode(127939);
variableHandle[TextFileSerializer.ShowBuilder(348245)] = AspectSettings.DisposeTreeNode(127943);
variableHandle[TextFileSerializer.ShowBuilder(348248)] = AspectSettings.DisposeTreeNode(127947);
variableHandle[TextFileSerializer.ShowBuilder(348251)] = AspectSettings.DisposeTreeNode(127951);
variableHandle[TextFileSerializer.ShowBuilder(348254)] = AspectSettings.DisposeTreeNode(127955);
variableHandle[TextFileSerializer.ShowBuilder(348257)] = AspectSettings.DisposeTreeNode(127959);
variableHandle[TextFileSerializer.ShowBuilder(15656)] = AspectSettings.DisposeTreeNode(127963);
variableHandle[TextFileSerializer.ShowBuilder(348260)] = AspectSettings.DisposeTreeNode(127967);
variableHandle[TextFileSerializer.ShowBuilder(348263)] = AspectSettings.DisposeTreeNode(127971);
// 1311 here and 1314 further down extend the spacing of 3 from 1308, although the three calls are
// spread across the block.
variableHandle[TextFileSerializer.ShowBuilder(1311)] = AspectSettings.DisposeTreeNode(127975);
variableHandle[TextFileSerializer.ShowBuilder(348266)] = AspectSettings.DisposeTreeNode(127979);
variableHandle[TextFileSerializer.ShowBuilder(340339)] = AspectSettings.DisposeTreeNode(127983);
variableHandle[TextFileSerializer.ShowBuilder(348269)] = AspectSettings.DisposeTreeNode(127987);
variableHandle[TextFileSerializer.ShowBuilder(348292)] = AspectSettings.DisposeTreeNode(127991);
variableHandle[TextFileSerializer.ShowBuilder(348311)] = AspectSettings.DisposeTreeNode(127995);
variableHandle[TextFileSerializer.ShowBuilder(348336)] = AspectSettings.DisposeTreeNode(127999);
variableHandle[TextFileSerializer.ShowBuilder(348359)] = AspectSettings.DisposeTreeNode(128003);
// 349056 sits among arguments near 348300 to 348400. Like 348634, it appears only once in this
// method.
variableHandle[TextFileSerializer.ShowBuilder(349056)] = AspectSettings.DisposeTreeNode(128007);
variableHandle[TextFileSerializer.ShowBuilder(348399)] = AspectSettings.DisposeTreeNode(128011);
variableHandle[TextFileSerializer.ShowBuilder(348402)] = AspectSettings.DisposeTreeNode(128015);
variableHandle[TextFileSerializer.ShowBuilder(348405)] = AspectSettings.DisposeTreeNode(128019);
variableHandle[TextFileSerializer.ShowBuilder(346475)] = AspectSettings.DisposeTreeNode(128023);
variableHandle[TextFileSerializer.ShowBuilder(348408)] = AspectSettings.DisposeTreeNode(128027);
variableHandle[TextFileSerializer.ShowBuilder(31056)] = AspectSettings.DisposeTreeNode(128031);
variableHandle[TextFileSerializer.ShowBuilder(29230)] = AspectSettings.DisposeTreeNode(128035);
variableHandle[TextFileSerializer.ShowBuilder(343359)] = AspectSettings.DisposeTreeNode(128039);
variableHandle[TextFileSerializer.ShowBuilder(348411)] = AspectSettings.DisposeTreeNode(128043);
variableHandle[TextFileSerializer.ShowBuilder(348414)] = AspectSettings.DisposeTreeNode(128047);
variableHandle[TextFileSerializer.ShowBuilder(29238)] = AspectSettings.DisposeTreeNode(128051);
variableHandle[TextFileSerializer.ShowBuilder(26415)] = AspectSettings.DisposeTreeNode(128055);
variableHandle[TextFileSerializer.ShowBuilder(348417)] = AspectSettings.DisposeTreeNode(128059);
variableHandle[TextFileSerializer.ShowBuilder(26430)] = AspectSettings.DisposeTreeNode(128063);
variableHandle[TextFileSerializer.ShowBuilder(348420)] = AspectSettings.DisposeTreeNode(128067);
variableHandle[TextFileSerializer.ShowBuilder(348423)] = AspectSettings.DisposeTreeNode(128071);
variableHandle[TextFileSerializer.ShowBuilder(348426)] = AspectSettings.DisposeTreeNode(128075);
variableHandle[TextFileSerializer.ShowBuilder(348429)] = AspectSettings.DisposeTreeNode(128079);
variableHandle[TextFileSerializer.ShowBuilder(348432)] = AspectSettings.DisposeTreeNode(128083);
variableHandle[TextFileSerializer.ShowBuilder(348435)] = AspectSettings.DisposeTreeNode(128087);
variableHandle[TextFileSerializer.ShowBuilder(26427)] = AspectSettings.DisposeTreeNode(128091);
variableHandle[TextFileSerializer.ShowBuilder(348438)] = AspectSettings.DisposeTreeNode(128095);
variableHandle[TextFileSerializer.ShowBuilder(348441)] = AspectSettings.DisposeTreeNode(128099);
variableHandle[TextFileSerializer.ShowBuilder(1314)] = AspectSettings.DisposeTreeNode(128103);
variableHandle[TextFileSerializer.ShowBuilder(348444)] = AspectSettings.DisposeTreeNode(128107);
variableHandle[TextFileSerializer.ShowBuilder(348447)] = AspectSettings.DisposeTreeNode(128111);
variableHandle[TextFileSerializer.ShowBuilder(348450)] = AspectSettings.DisposeTreeNode(128115);
variableHandle[TextFileSerializer.ShowBuilder(348469)] = AspectSettings.DisposeTreeNode(128119);
variableHandle[TextFileSerializer.ShowBuilder(348476)] = AspectSettings.DisposeTreeNode(128123);
variableHandle[TextFileSerializer.ShowBuilder(348497)] = AspectSettings.DisposeTreeNode(128127);
// This is the first of seven assignments that pass 348868 to ShowBuilder. The others follow with
// value arguments 128139, 128187, 128195, 128199, 128219 and 128251. With equal keys each write
// replaces the previous one, so the value stored here lasts only until the next of them.
variableHandle[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(128131);
variableHandle[TextFileSerializer.ShowBuilder(354766)] = AspectSettings.DisposeTreeNode(128135);
// This second use of 348868 replaces the entry written two assignments earlier, provided the two
// keys compare equal.
variableHandle[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(128139);
variableHandle[TextFileSerializer.ShowBuilder(348881)] = AspectSettings.DisposeTreeNode(128143);
variableHandle[TextFileSerializer.ShowBuilder(348589)] = AspectSettings.DisposeTreeNode(128147);
variableHandle[TextFileSerializer.ShowBuilder(348910)] = AspectSettings.DisposeTreeNode(128151);
variableHandle[TextFileSerializer.ShowBuilder(348991)] = AspectSettings.DisposeTreeNode(128155);
variableHandle[TextFileSerializer.ShowBuilder(348788)] = AspectSettings.DisposeTreeNode(128159);
variableHandle[TextFileSerializer.ShowBuilder(348801)] = AspectSettings.DisposeTreeNode(128163);
variableHandle[TextFileSerializer.ShowBuilder(349078)] = AspectSettings.DisposeTreeNode(128167);
variableHandle[TextFileSerializer.ShowBuilder(349008)] = AspectSettings.DisposeTreeNode(128171);
variableHandle[TextFileSerializer.ShowBuilder(350102)] = AspectSettings.DisposeTreeNode(128175);
variableHandle[TextFileSerializer.ShowBuilder(348709)] = AspectSettings.DisposeTreeNode(128179);
variableHandle[TextFileSerializer.ShowBuilder(349310)] = AspectSettings.DisposeTreeNode(128183);
// This is the third use of 348868. The value arguments between the earlier uses and this one,
// 128143 to 128183, belong to other keys and are not affected.
variableHandle[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(128187);
variableHandle[TextFileSerializer.ShowBuilder(350215)] = AspectSettings.DisposeTreeNode(128191);
// This is the fourth use of 348868, and the fifth comes immediately after it. The value computed
// from 128195 is therefore replaced by the very next assignment, before anything else in this
// method runs.
variableHandle[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(128195);
// On this fifth use of 348868, DisposeTreeNode(128199) is still evaluated and stored even though a
// later assignment may discard it. Any side effect of that call happens whether or not the value
// survives.
variableHandle[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(128199);
variableHandle[TextFileSerializer.ShowBuilder(348380)] = AspectSettings.DisposeTreeNode(128203);
variableHandle[TextFileSerializer.ShowBuilder(347897)] = AspectSettings.DisposeTreeNode(128207);
variableHandle[TextFileSerializer.ShowBuilder(348657)] = AspectSettings.DisposeTreeNode(128211);
variableHandle[TextFileSerializer.ShowBuilder(348935)] = AspectSettings.DisposeTreeNode(128215);
// This is the sixth use of 348868. Moving or deleting one of these seven assignments changes the
// key's final value only if it is the last of them.
variableHandle[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(128219);
variableHandle[TextFileSerializer.ShowBuilder(348775)] = AspectSettings.DisposeTreeNode(128223);
variableHandle[TextFileSerializer.ShowBuilder(349243)] = AspectSettings.DisposeTreeNode(128227);
variableHandle[TextFileSerializer.ShowBuilder(349099)] = AspectSettings.DisposeTreeNode(128231);
variableHandle[TextFileSerializer.ShowBuilder(349463)] = AspectSettings.DisposeTreeNode(128235);
variableHandle[TextFileSerializer.ShowBuilder(350567)] = AspectSettings.DisposeTreeNode(128239);
variableHandle[TextFileSerializer.ShowBuilder(348736)] = AspectSettings.DisposeTreeNode(128243);
variableHandle[TextFileSerializer.ShowBuilder(349388)] = AspectSettings.DisposeTreeNode(128247);
// This is the seventh and last use of 348868. If ShowBuilder is deterministic,
// DisposeTreeNode(128251) is the value the dictionary holds for this key when the method returns.
// Counting this key and the repeat of 347995, the 223 assignments leave at most 216 distinct
// entries.
variableHandle[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(128251);
variableHandle[TextFileSerializer.ShowBuilder(350680)] = AspectSettings.DisposeTreeNode(128255);
variableHandle[TextFileSerializer.ShowBuilder(350196)] = AspectSettings.DisposeTreeNode(128259);
variableHandle[TextFileSerializer.ShowBuilder(348518)] = AspectSettings.DisposeTreeNode(128263);
variableHandle[TextFileSerializer.ShowBuilder(348539)] = AspectSettings.DisposeTreeNode(128267);
variableHandle[TextFileSerializer.ShowBuilder(348548)] = AspectSettings.DisposeTreeNode(128271);
variableHandle[TextFileSerializer.ShowBuilder(348617)] = AspectSettings.DisposeTreeNode(128275);
variableHandle[TextFileSerializer.ShowBuilder(348582)] = AspectSettings.DisposeTreeNode(128279);
variableHandle[TextFileSerializer.ShowBuilder(349568)] = AspectSettings.DisposeTreeNode(128283);
variableHandle[TextFileSerializer.ShowBuilder(348602)] = AspectSettings.DisposeTreeNode(128287);
variableHandle[TextFileSerializer.ShowBuilder(349153)] = AspectSettings.DisposeTreeNode(128291);
variableHandle[TextFileSerializer.ShowBuilder(349744)] = AspectSettings.DisposeTreeNode(128295);
variableHandle[TextFileSerializer.ShowBuilder(349261)] = AspectSettings.DisposeTreeNode(128299);
variableHandle[TextFileSerializer.ShowBuilder(348682)] = AspectSettings.DisposeTreeNode(128303);
variableHandle[TextFileSerializer.ShowBuilder(349437)] = AspectSettings.DisposeTreeNode(128307);
// This repeats key argument 347995. DisposeTreeNode(128311) replaces the value written from 127803
// near the top, so a change to this key's value has to be made on this later assignment to take
// effect.
variableHandle[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(128311);
variableHandle[TextFileSerializer.ShowBuilder(349661)] = AspectSettings.DisposeTreeNode(128315);
variableHandle[TextFileSerializer.ShowBuilder(349110)] = AspectSettings.DisposeTreeNode(128319);
variableHandle[TextFileSerializer.ShowBuilder(349587)] = AspectSettings.DisposeTreeNode(128323);
variableHandle[TextFileSerializer.ShowBuilder(349504)] = AspectSettings.DisposeTreeNode(128327);
variableHandle[TextFileSerializer.ShowBuilder(349638)] = AspectSettings.DisposeTreeNode(128331);
variableHandle[TextFileSerializer.ShowBuilder(349717)] = AspectSettings.DisposeTreeNode(128335);
variableHandle[TextFileSerializer.ShowBuilder(349067)] = AspectSettings.DisposeTreeNode(128339);
variableHandle[TextFileSerializer.ShowBuilder(349458)] = AspectSettings.DisposeTreeNode(128343);
variableHandle[TextFileSerializer.ShowBuilder(348849)] = AspectSettings.DisposeTreeNode(128347);
variableHandle[TextFileSerializer.ShowBuilder(348820)] = AspectSettings.DisposeTreeNode(128351);
variableHandle[TextFileSerializer.ShowBuilder(349179)] = AspectSettings.DisposeTreeNode(128355);
variableHandle[TextFileSerializer.ShowBuilder(349414)] = AspectSettings.DisposeTreeNode(128359);
variableHandle[TextFileSerializer.ShowBuilder(349315)] = AspectSettings.DisposeTreeNode(128363);
variableHandle[TextFileSerializer.ShowBuilder(348962)] = AspectSettings.DisposeTreeNode(128367);
variableHandle[TextFileSerializer.ShowBuilder(349534)] = AspectSettings.DisposeTreeNode(128371);
variableHandle[TextFileSerializer.ShowBuilder(349489)] = AspectSettings.DisposeTreeNode(128375);
variableHandle[TextFileSerializer.ShowBuilder(349611)] = AspectSettings.DisposeTreeNode(128379);
variableHandle[TextFileSerializer.ShowBuilder(349031)] = AspectSettings.DisposeTreeNode(128383);
// The key arguments in this stretch fall between about 349000 and 350700. They come in small
// groups that are not ascending, such as 349818, 349763 and 349776, and their order has no effect
// unless two keys collide.
variableHandle[TextFileSerializer.ShowBuilder(349818)] = AspectSettings.DisposeTreeNode(128387);
variableHandle[TextFileSerializer.ShowBuilder(349763)] = AspectSettings.DisposeTreeNode(128391);
variableHandle[TextFileSerializer.ShowBuilder(349776)] = AspectSettings.DisposeTreeNode(128395);
variableHandle[TextFileSerializer.ShowBuilder(349842)] = AspectSettings.DisposeTreeNode(128399);
variableHandle[TextFileSerializer.ShowBuilder(349799)] = AspectSettings.DisposeTreeNode(128403);
variableHandle[TextFileSerializer.ShowBuilder(349831)] = AspectSettings.DisposeTreeNode(128407);
variableHandle[TextFileSerializer.ShowBuilder(349256)] = AspectSettings.DisposeTreeNode(128411);
variableHandle[TextFileSerializer.ShowBuilder(349855)] = AspectSettings.DisposeTreeNode(128415);
variableHandle[TextFileSerializer.ShowBuilder(349927)] = AspectSettings.DisposeTreeNode(128419);
variableHandle[TextFileSerializer.ShowBuilder(349872)] = AspectSettings.DisposeTreeNode(128423);
variableHandle[TextFileSerializer.ShowBuilder(349885)] = AspectSettings.DisposeTreeNode(128427);
variableHandle[TextFileSerializer.ShowBuilder(349908)] = AspectSettings.DisposeTreeNode(128431);
variableHandle[TextFileSerializer.ShowBuilder(349995)] = AspectSettings.DisposeTreeNode(128435);
variableHandle[TextFileSerializer.ShowBuilder(349940)] = AspectSettings.DisposeTreeNode(128439);
variableHandle[TextFileSerializer.ShowBuilder(349953)] = AspectSettings.DisposeTreeNode(128443);
variableHandle[TextFileSerializer.ShowBuilder(349976)] = AspectSettings.DisposeTreeNode(128447);
variableHandle[TextFileSerializer.ShowBuilder(349482)] = AspectSettings.DisposeTreeNode(128451);
variableHandle[TextFileSerializer.ShowBuilder(350008)] = AspectSettings.DisposeTreeNode(128455);
variableHandle[TextFileSerializer.ShowBuilder(350076)] = AspectSettings.DisposeTreeNode(128459);
variableHandle[TextFileSerializer.ShowBuilder(350021)] = AspectSettings.DisposeTreeNode(128463);
variableHandle[TextFileSerializer.ShowBuilder(350034)] = AspectSettings.DisposeTreeNode(128467);
variableHandle[TextFileSerializer.ShowBuilder(350089)] = AspectSettings.DisposeTreeNode(128471);
variableHandle[TextFileSerializer.ShowBuilder(350057)] = AspectSettings.DisposeTreeNode(128475);
variableHandle[TextFileSerializer.ShowBuilder(349700)] = AspectSettings.DisposeTreeNode(128479);
variableHandle[TextFileSerializer.ShowBuilder(349297)] = AspectSettings.DisposeTreeNode(128483);
variableHandle[TextFileSerializer.ShowBuilder(350170)] = AspectSettings.DisposeTreeNode(128487);
variableHandle[TextFileSerializer.ShowBuilder(350115)] = AspectSettings.DisposeTreeNode(128491);
variableHandle[TextFileSerializer.ShowBuilder(350128)] = AspectSettings.DisposeTreeNode(128495);
variableHandle[TextFileSerializer.ShowBuilder(350151)] = AspectSettings.DisposeTreeNode(128499);
variableHandle[TextFileSerializer.ShowBuilder(350183)] = AspectSettings.DisposeTreeNode(128503);
variableHandle[TextFileSerializer.ShowBuilder(349523)] = AspectSettings.DisposeTreeNode(128507);
variableHandle[TextFileSerializer.ShowBuilder(349393)] = AspectSettings.DisposeTreeNode(128511);
variableHandle[TextFileSerializer.ShowBuilder(350283)] = AspectSettings.DisposeTreeNode(128515);
variableHandle[TextFileSerializer.ShowBuilder(350228)] = AspectSettings.DisposeTreeNode(128519);
variableHandle[TextFileSerializer.ShowBuilder(350241)] = AspectSettings.DisposeTreeNode(128523);
variableHandle[TextFileSerializer.ShowBuilder(350307)] = AspectSettings.DisposeTreeNode(128527);
variableHandle[TextFileSerializer.ShowBuilder(350264)] = AspectSettings.DisposeTreeNode(128531);
variableHandle[TextFileSerializer.ShowBuilder(350296)] = AspectSettings.DisposeTreeNode(128535);
variableHandle[TextFileSerializer.ShowBuilder(349340)] = AspectSettings.DisposeTreeNode(128539);
variableHandle[TextFileSerializer.ShowBuilder(350320)] = AspectSettings.DisposeTreeNode(128543);
variableHandle[TextFileSerializer.ShowBuilder(350392)] = AspectSettings.DisposeTreeNode(128547);
variableHandle[TextFileSerializer.ShowBuilder(350337)] = AspectSettings.DisposeTreeNode(128551);
variableHandle[TextFileSerializer.ShowBuilder(350350)] = AspectSettings.DisposeTreeNode(128555);
variableHandle[TextFileSerializer.ShowBuilder(350373)] = AspectSettings.DisposeTreeNode(128559);
variableHandle[TextFileSerializer.ShowBuilder(350460)] = AspectSettings.DisposeTreeNode(128563);
variableHandle[TextFileSerializer.ShowBuilder(350405)] = AspectSettings.DisposeTreeNode(128567);
variableHandle[TextFileSerializer.ShowBuilder(350418)] = AspectSettings.DisposeTreeNode(128571);
variableHandle[TextFileSerializer.ShowBuilder(350441)] = AspectSettings.DisposeTreeNode(128575);
variableHandle[TextFileSerializer.ShowBuilder(349693)] = AspectSettings.DisposeTreeNode(128579);
variableHandle[TextFileSerializer.ShowBuilder(350473)] = AspectSettings.DisposeTreeNode(128583);
variableHandle[TextFileSerializer.ShowBuilder(350541)] = AspectSettings.DisposeTreeNode(128587);
variableHandle[TextFileSerializer.ShowBuilder(350486)] = AspectSettings.DisposeTreeNode(128591);
variableHandle[TextFileSerializer.ShowBuilder(350499)] = AspectSettings.DisposeTreeNode(128595);
variableHandle[TextFileSerializer.ShowBuilder(350554)] = AspectSettings.DisposeTreeNode(128599);
variableHandle[TextFileSerializer.ShowBuilder(350522)] = AspectSettings.DisposeTreeNode(128603);
variableHandle[TextFileSerializer.ShowBuilder(349555)] = AspectSettings.DisposeTreeNode(128607);
variableHandle[TextFileSerializer.ShowBuilder(349375)] = AspectSettings.DisposeTreeNode(128611);
variableHandle[TextFileSerializer.ShowBuilder(350635)] = AspectSettings.DisposeTreeNode(128615);
variableHandle[TextFileSerializer.ShowBuilder(350580)] = AspectSettings.DisposeTreeNode(128619);
variableHandle[TextFileSerializer.ShowBuilder(350593)] = AspectSettings.DisposeTreeNode(128623);
variableHandle[TextFileSerializer.ShowBuilder(350616)] = AspectSettings.DisposeTreeNode(128627);
variableHandle[TextFileSerializer.ShowBuilder(350648)] = AspectSettings.DisposeTreeNode(128631);
variableHandle[TextFileSerializer.ShowBuilder(349600)] = AspectSettings.DisposeTreeNode(128635);
// This is the last assignment. Once it runs, variableHandle holds the complete table, and since
// nothing writes after it, its key keeps DisposeTreeNode(128639) as its value.
variableHandle[TextFileSerializer.ShowBuilder(350661)] = AspectSettings.DisposeTreeNode(128639);
        }
    }
}
