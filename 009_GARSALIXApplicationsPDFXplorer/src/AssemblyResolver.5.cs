/*
 * Rebuilds a static string-to-integer lookup table. The method swaps the optionsDisposed field for
 * a new Dictionary<string, int> and then runs 224 indexer assignments in a fixed order. Each key
 * is returned by TextFileSerializer.ShowBuilder and each value by AspectSettings.DisposeTreeNode,
 * both called with integer literals, so the table holds whatever those two methods return for
 * these arguments. The value arguments rise by exactly four per entry, from 125071 to 125963. The
 * key arguments follow no single order, and two of them repeat. The field points at the new
 * dictionary before the first entry is written, and a repeated key keeps only its last value.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    partial class AssemblyResolver : PageDictionary
    {
        /// <summary>
        /// Private and static, so it works only on static state, takes no input and returns
        /// nothing. Its one visible effect is the new contents of optionsDisposed. Each call drops
        /// the dictionary object the field held and builds a fresh one. Code that kept a reference
        /// to the old dictionary still sees the old contents. Two calls give equal tables only if
        /// ShowBuilder and DisposeTreeNode return the same results for the same arguments both
        /// times.
        /// </summary>
        private static void ExitDomain()
        {
            // The field is assigned before any entry is added. If a key call, a value call or an
            // insertion throws part way through, the method leaves the field pointing at a
            // dictionary that holds only the entries written so far. The dictionary uses the
            // default string comparer, so keys match by ordinal, case-sensitive equality. It has
            // no starting capacity, so it grows by resizing as entries arrive.
            optionsDisposed = new Dictionary<string, int>();
            // In each assignment C# evaluates the ShowBuilder call for the key before the
            // DisposeTreeNode call for the value, then runs the indexer setter. The setter throws
            // ArgumentNullException for a null key. Unlike Add, it replaces the value of an
            // existing key instead of throwing. This first entry passes 125071, the lowest value
            // argument in the method.
            optionsDisposed[TextFileSerializer.ShowBuilder(347788)] = AspectSettings.DisposeTreeNode(125071);
// The value arguments step by four per line. This second entry passes 125075 = 125071 + 4, so the
// entry at zero-based position n passes 125071 + 4n.
optionsDisposed[TextFileSerializer.ShowBuilder(347799)] = AspectSettings.DisposeTreeNode(125075);
optionsDisposed[TextFileSerializer.ShowBuilder(347812)] = AspectSettings.DisposeTreeNode(125079);
optionsDisposed[TextFileSerializer.ShowBuilder(347829)] = AspectSettings.DisposeTreeNode(125083);
optionsDisposed[TextFileSerializer.ShowBuilder(347850)] = AspectSettings.DisposeTreeNode(125087);
optionsDisposed[TextFileSerializer.ShowBuilder(347863)] = AspectSettings.DisposeTreeNode(125091);
optionsDisposed[TextFileSerializer.ShowBuilder(347878)] = AspectSettings.DisposeTreeNode(125095);
optionsDisposed[TextFileSerializer.ShowBuilder(348634)] = AspectSettings.DisposeTreeNode(125099);
optionsDisposed[TextFileSerializer.ShowBuilder(347918)] = AspectSettings.DisposeTreeNode(125103);
optionsDisposed[TextFileSerializer.ShowBuilder(347937)] = AspectSettings.DisposeTreeNode(125107);
optionsDisposed[TextFileSerializer.ShowBuilder(347958)] = AspectSettings.DisposeTreeNode(125111);
optionsDisposed[TextFileSerializer.ShowBuilder(347975)] = AspectSettings.DisposeTreeNode(125115);
optionsDisposed[TextFileSerializer.ShowBuilder(347984)] = AspectSettings.DisposeTreeNode(125119);
// ShowBuilder(347995) is called again near the end of the list, paired with
// DisposeTreeNode(125631). If both calls return the same string, that later assignment replaces
// the value stored here from DisposeTreeNode(125123).
optionsDisposed[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(125123);
optionsDisposed[TextFileSerializer.ShowBuilder(348008)] = AspectSettings.DisposeTreeNode(125127);
optionsDisposed[TextFileSerializer.ShowBuilder(348021)] = AspectSettings.DisposeTreeNode(125131);
optionsDisposed[TextFileSerializer.ShowBuilder(348032)] = AspectSettings.DisposeTreeNode(125135);
optionsDisposed[TextFileSerializer.ShowBuilder(348041)] = AspectSettings.DisposeTreeNode(125139);
optionsDisposed[TextFileSerializer.ShowBuilder(348048)] = AspectSettings.DisposeTreeNode(125143);
optionsDisposed[TextFileSerializer.ShowBuilder(348055)] = AspectSettings.DisposeTreeNode(125147);
optionsDisposed[TextFileSerializer.ShowBuilder(348066)] = AspectSettings.DisposeTreeNode(125151);
optionsDisposed[TextFileSerializer.ShowBuilder(348075)] = AspectSettings.DisposeTreeNode(125155);
optionsDisposed[TextFileSerializer.ShowBuilder(348084)] = AspectSettings.DisposeTreeNode(125159);
optionsDisposed[TextFileSerializer.ShowBuilder(348091)] = AspectSettings.DisposeTreeNode(125163);
optionsDisposed[TextFileSerializer.ShowBuilder(348102)] = AspectSettings.DisposeTreeNode(125167);
optionsDisposed[TextFileSerializer.ShowBuilder(348113)] = AspectSettings.DisposeTreeNode(125171);
optionsDisposed[TextFileSerializer.ShowBuilder(348122)] = AspectSettings.DisposeTreeNode(125175);
optionsDisposed[TextFileSerializer.ShowBuilder(348133)] = AspectSettings.DisposeTreeNode(125179);
optionsDisposed[TextFileSerializer.ShowBuilder(348152)] = AspectSettings.DisposeTreeNode(125183);
optionsDisposed[TextFileSerializer.ShowBuilder(348161)] = AspectSettings.DisposeTreeNode(125187);
optionsDisposed[TextFileSerializer.ShowBuilder(348172)] = AspectSettings.DisposeTreeNode(125191);
optionsDisposed[TextFileSerializer.ShowBuilder(348187)] = AspectSettings.DisposeTreeNode(125195);
optionsDisposed[TextFileSerializer.ShowBuilder(348204)] = AspectSettings.DisposeTreeNode(125199);
// The key argument drops to a small number here, but the value argument keeps its step. This is
// position 33, and 125071 + 4 × 33 = 125071 + 132 = 125203, which is the literal on this line.
optionsDisposed[TextFileSerializer.ShowBuilder(1308)] = AspectSettings.DisposeTreeNode(125203);
optionsDisposed[TextFileSerializer.ShowBuilder(13593)] = AspectSettings.DisposeTreeNode(125207);
// From here the key arguments mostly climb by three (348209, 348212, 348215, 348218, 348221), with
// unrelated arguments mixed in. The value arguments keep their own step of four whatever the keys
// do.
optionsDisposed[TextFileSerializer.ShowBuilder(348209)] = AspectSettings.DisposeTreeNode(125211);
optionsDisposed[TextFileSerializer.ShowBuilder(348212)] = AspectSettings.DisposeTreeNode(125215);
optionsDisposed[TextFileSerializer.ShowBuilder(348215)] = AspectSettings.DisposeTreeNode(125219);
optionsDisposed[TextFileSerializer.ShowBuilder(348218)] = AspectSettings.DisposeTreeNode(125223);
optionsDisposed[TextFileSerializer.ShowBuilder(348221)] = AspectSettings.DisposeTreeNode(125227);
optionsDisposed[TextFileSerializer.ShowBuilder(26433)] = AspectSettings.DisposeTreeNode(125231);
optionsDisposed[TextFileSerializer.ShowBuilder(348224)] = AspectSettings.DisposeTreeNode(125235);
optionsDisposed[TextFileSerializer.ShowBuilder(348227)] = AspectSettings.DisposeTreeNode(125239);
optionsDisposed[TextFileSerializer.ShowBuilder(348230)] = AspectSettings.DisposeTreeNode(125243);
optionsDisposed[TextFileSerializer.ShowBuilder(348233)] = AspectSettings.DisposeTreeNode(125247);
optionsDisposed[TextFileSerializer.ShowBuilder(348236)] = AspectSettings.DisposeTreeNode(125251);
optionsDisposed[TextFileSerializer.ShowBuilder(348239)] = AspectSettings.DisposeTreeNode(125255);
optionsDisposed[TextFileSerializer.ShowBuilder(348242)] = AspectSettings.DisposeTreeNode(125259);
optionsDisposed[TextFileSerializer.ShowBuilder(348245)] = AspectSettings.DisposeTreeNode(125263);
optionsDisposed[TextFileSerializer.ShowBuilder(348248)] = AspectSettings.DisposeTreeNode(125267);
optionsDisposed[TextFileSerializer.ShowBuilder(348251)] = AspectSettings.DisposeTreeNode(125271);
optionsDisposed[TextFileSerializer.ShowBuilder(348254)] = AspectSettings.DisposeTreeNode(125275);
optionsDisposed[TextFileSerializer.ShowBuilder(348257)] = AspectSettings.DisposeTreeNode(125279);
optionsDisposed[TextFileSerializer.ShowBuilder(15656)] = AspectSettings.DisposeTreeNode(125283);
optionsDisposed[TextFileSerializer.ShowBuilder(348260)] = AspectSettings.DisposeTreeNode(125287);
optionsDisposed[TextFileSerializer.ShowBuilder(348263)] = AspectSettings.DisposeTreeNode(125291);
// The small arguments 1308, 1311 and 1314 are three apart but sit far apart in the list. They are
// three separate calls, and whether their strings differ depends only on ShowBuilder.
optionsDisposed[TextFileSerializer.ShowBuilder(1311)] = AspectSettings.DisposeTreeNode(125295);
optionsDisposed[TextFileSerializer.ShowBuilder(348266)] = AspectSettings.DisposeTreeNode(125299);
optionsDisposed[TextFileSerializer.ShowBuilder(340339)] = AspectSettings.DisposeTreeNode(125303);
optionsDisposed[TextFileSerializer.ShowBuilder(348269)] = AspectSettings.DisposeTreeNode(125307);
optionsDisposed[TextFileSerializer.ShowBuilder(348292)] = AspectSettings.DisposeTreeNode(125311);
optionsDisposed[TextFileSerializer.ShowBuilder(348311)] = AspectSettings.DisposeTreeNode(125315);
optionsDisposed[TextFileSerializer.ShowBuilder(348336)] = AspectSettings.DisposeTreeNode(125319);
optionsDisposed[TextFileSerializer.ShowBuilder(348359)] = AspectSettings.DisposeTreeNode(125323);
optionsDisposed[TextFileSerializer.ShowBuilder(349056)] = AspectSettings.DisposeTreeNode(125327);
optionsDisposed[TextFileSerializer.ShowBuilder(348399)] = AspectSettings.DisposeTreeNode(125331);
optionsDisposed[TextFileSerializer.ShowBuilder(348402)] = AspectSettings.DisposeTreeNode(125335);
optionsDisposed[TextFileSerializer.ShowBuilder(348405)] = AspectSettings.DisposeTreeNode(125339);
optionsDisposed[TextFileSerializer.ShowBuilder(346475)] = AspectSettings.DisposeTreeNode(125343);
optionsDisposed[TextFileSerializer.ShowBuilder(348408)] = AspectSettings.DisposeTreeNode(125347);
optionsDisposed[TextFileSerializer.ShowBuilder(31056)] = AspectSettings.DisposeTreeNode(125351);
optionsDisposed[TextFileSerializer.ShowBuilder(29230)] = AspectSettings.DisposeTreeNode(125355);
optionsDisposed[TextFileSerializer.ShowBuilder(343359)] = AspectSettings.DisposeTreeNode(125359);
optionsDisposed[TextFileSerializer.ShowBuilder(348411)] = AspectSettings.DisposeTreeNode(125363);
optionsDisposed[TextFileSerializer.ShowBuilder(348414)] = AspectSettings.DisposeTreeNode(125367);
optionsDisposed[TextFileSerializer.ShowBuilder(29238)] = AspectSettings.DisposeTreeNode(125371);
optionsDisposed[TextFileSerializer.ShowBuilder(26415)] = AspectSettings.DisposeTreeNode(125375);
optionsDisposed[TextFileSerializer.ShowBuilder(348417)] = AspectSettings.DisposeTreeNode(125379);
optionsDisposed[TextFileSerializer.ShowBuilder(26430)] = AspectSettings.DisposeTreeNode(125383);
optionsDisposed[TextFileSerializer.ShowBuilder(348420)] = AspectSettings.DisposeTreeNode(125387);
optionsDisposed[TextFileSerializer.ShowBuilder(348423)] = AspectSettings.DisposeTreeNode(125391);
optionsDisposed[TextFileSerializer.ShowBuilder(348426)] = AspectSettings.DisposeTreeNode(125395);
optionsDisposed[TextFileSerializer.ShowBuilder(348429)] = AspectSettings.DisposeTreeNode(125399);
optionsDisposed[TextFileSerializer.ShowBuilder(348432)] = AspectSettings.DisposeTreeNode(125403);
optionsDisposed[TextFileSerializer.ShowBuilder(348435)] = AspectSettings.DisposeTreeNode(125407);
optionsDisposed[TextFileSerializer.ShowBuilder(26427)] = AspectSettings.DisposeTreeNode(125411);
optionsDisposed[TextFileSerializer.ShowBuilder(348438)] = AspectSettings.DisposeTreeNode(125415);
optionsDisposed[TextFileSerializer.ShowBuilder(348441)] = AspectSettings.DisposeTreeNode(125419);
optionsDisposed[TextFileSerializer.ShowBuilder(1314)] = AspectSettings.DisposeTreeNode(125423);
optionsDisposed[TextFileSerializer.ShowBuilder(348444)] = AspectSettings.DisposeTreeNode(125427);
optionsDisposed[TextFileSerializer.ShowBuilder(348447)] = AspectSettings.DisposeTreeNode(125431);
optionsDisposed[TextFileSerializer.ShowBuilder(348450)] = AspectSettings.DisposeTreeNode(125435);
optionsDisposed[TextFileSerializer.ShowBuilder(348469)] = AspectSettings.DisposeTreeNode(125439);
optionsDisposed[TextFileSerializer.ShowBuilder(348476)] = AspectSettings.DisposeTreeNode(125443);
optionsDisposed[TextFileSerializer.ShowBuilder(348497)] = AspectSettings.DisposeTreeNode(125447);
// ShowBuilder(348868) is the key argument here and on six more lines below. The seven calls are
// paired with the value arguments 125451, 125459, 125507, 125515, 125519, 125539 and 125571. Where
// these calls return equal strings, each assignment overwrites the one before, and the table keeps
// the value from DisposeTreeNode(125571).
optionsDisposed[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(125451);
optionsDisposed[TextFileSerializer.ShowBuilder(354766)] = AspectSettings.DisposeTreeNode(125455);
// This is the second use of ShowBuilder(348868), two entries after the first. Under equal keys,
// its value from DisposeTreeNode(125459) replaces the one from DisposeTreeNode(125451).
optionsDisposed[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(125459);
optionsDisposed[TextFileSerializer.ShowBuilder(348881)] = AspectSettings.DisposeTreeNode(125463);
optionsDisposed[TextFileSerializer.ShowBuilder(348589)] = AspectSettings.DisposeTreeNode(125467);
optionsDisposed[TextFileSerializer.ShowBuilder(348910)] = AspectSettings.DisposeTreeNode(125471);
optionsDisposed[TextFileSerializer.ShowBuilder(348991)] = AspectSettings.DisposeTreeNode(125475);
optionsDisposed[TextFileSerializer.ShowBuilder(348788)] = AspectSettings.DisposeTreeNode(125479);
optionsDisposed[TextFileSerializer.ShowBuilder(348801)] = AspectSettings.DisposeTreeNode(125483);
optionsDisposed[TextFileSerializer.ShowBuilder(349078)] = AspectSettings.DisposeTreeNode(125487);
optionsDisposed[TextFileSerializer.ShowBuilder(349008)] = AspectSettings.DisposeTreeNode(125491);
optionsDisposed[TextFileSerializer.ShowBuilder(350102)] = AspectSettings.DisposeTreeNode(125495);
optionsDisposed[TextFileSerializer.ShowBuilder(348709)] = AspectSettings.DisposeTreeNode(125499);
optionsDisposed[TextFileSerializer.ShowBuilder(349310)] = AspectSettings.DisposeTreeNode(125503);
// The third use of ShowBuilder(348868), at position 108: 125071 + 4 × 108 = 125507. Nothing caches
// key results, so ShowBuilder runs again for the same argument each time it appears.
optionsDisposed[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(125507);
optionsDisposed[TextFileSerializer.ShowBuilder(350215)] = AspectSettings.DisposeTreeNode(125511);
// The fourth and fifth uses of ShowBuilder(348868) come on back-to-back lines. Under equal keys,
// the value from DisposeTreeNode(125515) is replaced right away on the next line.
optionsDisposed[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(125515);
optionsDisposed[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(125519);
optionsDisposed[TextFileSerializer.ShowBuilder(348380)] = AspectSettings.DisposeTreeNode(125523);
// The argument 347897 falls between 347878 and 347918 from the opening run but is written here,
// far from them. A line's place in this list only decides which assignment runs later, and that
// matters only when two keys are equal. Lookups in the finished dictionary don't depend on the
// order of insertion.
optionsDisposed[TextFileSerializer.ShowBuilder(347897)] = AspectSettings.DisposeTreeNode(125527);
optionsDisposed[TextFileSerializer.ShowBuilder(348657)] = AspectSettings.DisposeTreeNode(125531);
optionsDisposed[TextFileSerializer.ShowBuilder(348935)] = AspectSettings.DisposeTreeNode(125535);
// The sixth use of ShowBuilder(348868), with value argument 125539 at position 117 (125071 + 468).
optionsDisposed[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(125539);
optionsDisposed[TextFileSerializer.ShowBuilder(348775)] = AspectSettings.DisposeTreeNode(125543);
optionsDisposed[TextFileSerializer.ShowBuilder(349243)] = AspectSettings.DisposeTreeNode(125547);
optionsDisposed[TextFileSerializer.ShowBuilder(349099)] = AspectSettings.DisposeTreeNode(125551);
optionsDisposed[TextFileSerializer.ShowBuilder(349463)] = AspectSettings.DisposeTreeNode(125555);
optionsDisposed[TextFileSerializer.ShowBuilder(350567)] = AspectSettings.DisposeTreeNode(125559);
optionsDisposed[TextFileSerializer.ShowBuilder(348736)] = AspectSettings.DisposeTreeNode(125563);
optionsDisposed[TextFileSerializer.ShowBuilder(349388)] = AspectSettings.DisposeTreeNode(125567);
// The seventh and last use of ShowBuilder(348868). If all seven calls return equal strings, this
// value from DisposeTreeNode(125571) is the one the table keeps. Because every later value call is
// skipped, it is also the only one of the seven that a lookup can return.
optionsDisposed[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(125571);
optionsDisposed[TextFileSerializer.ShowBuilder(350680)] = AspectSettings.DisposeTreeNode(125575);
optionsDisposed[TextFileSerializer.ShowBuilder(350196)] = AspectSettings.DisposeTreeNode(125579);
optionsDisposed[TextFileSerializer.ShowBuilder(348518)] = AspectSettings.DisposeTreeNode(125583);
optionsDisposed[TextFileSerializer.ShowBuilder(348539)] = AspectSettings.DisposeTreeNode(125587);
optionsDisposed[TextFileSerializer.ShowBuilder(348548)] = AspectSettings.DisposeTreeNode(125591);
optionsDisposed[TextFileSerializer.ShowBuilder(348617)] = AspectSettings.DisposeTreeNode(125595);
optionsDisposed[TextFileSerializer.ShowBuilder(348582)] = AspectSettings.DisposeTreeNode(125599);
optionsDisposed[TextFileSerializer.ShowBuilder(349568)] = AspectSettings.DisposeTreeNode(125603);
optionsDisposed[TextFileSerializer.ShowBuilder(348602)] = AspectSettings.DisposeTreeNode(125607);
optionsDisposed[TextFileSerializer.ShowBuilder(349153)] = AspectSettings.DisposeTreeNode(125611);
optionsDisposed[TextFileSerializer.ShowBuilder(349744)] = AspectSettings.DisposeTreeNode(125615);
optionsDisposed[TextFileSerializer.ShowBuilder(349261)] = AspectSettings.DisposeTreeNode(125619);
optionsDisposed[TextFileSerializer.ShowBuilder(348682)] = AspectSettings.DisposeTreeNode(125623);
optionsDisposed[TextFileSerializer.ShowBuilder(349437)] = AspectSettings.DisposeTreeNode(125627);
// The second use of ShowBuilder(347995), at position 140, so its value argument is 125071 + 560 =
// 125631. Under equal keys this overwrites the value written by the early entry. Counting this
// repeat and the six extra uses of 348868, only 217 distinct key arguments remain. If equal
// arguments give equal strings, the table holds at most 217 entries, not 224.
optionsDisposed[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(125631);
optionsDisposed[TextFileSerializer.ShowBuilder(349661)] = AspectSettings.DisposeTreeNode(125635);
optionsDisposed[TextFileSerializer.ShowBuilder(349110)] = AspectSettings.DisposeTreeNode(125639);
optionsDisposed[TextFileSerializer.ShowBuilder(349587)] = AspectSettings.DisposeTreeNode(125643);
optionsDisposed[TextFileSerializer.ShowBuilder(349504)] = AspectSettings.DisposeTreeNode(125647);
optionsDisposed[TextFileSerializer.ShowBuilder(349638)] = AspectSettings.DisposeTreeNode(125651);
optionsDisposed[TextFileSerializer.ShowBuilder(349717)] = AspectSettings.DisposeTreeNode(125655);
optionsDisposed[TextFileSerializer.ShowBuilder(349067)] = AspectSettings.DisposeTreeNode(125659);
// Each remaining line adds one entry or replaces one, depending only on whether its key string is
// already present. No later line removes anything, so the count of entries never drops while the
// method runs.
optionsDisposed[TextFileSerializer.ShowBuilder(349458)] = AspectSettings.DisposeTreeNode(125663);
optionsDisposed[TextFileSerializer.ShowBuilder(348849)] = AspectSettings.DisposeTreeNode(125667);
optionsDisposed[TextFileSerializer.ShowBuilder(348820)] = AspectSettings.DisposeTreeNode(125671);
optionsDisposed[TextFileSerializer.ShowBuilder(349179)] = AspectSettings.DisposeTreeNode(125675);
optionsDisposed[TextFileSerializer.ShowBuilder(349414)] = AspectSettings.DisposeTreeNode(125679);
optionsDisposed[TextFileSerializer.ShowBuilder(349315)] = AspectSettings.DisposeTreeNode(125683);
optionsDisposed[TextFileSerializer.ShowBuilder(348962)] = AspectSettings.DisposeTreeNode(125687);
optionsDisposed[TextFileSerializer.ShowBuilder(349534)] = AspectSettings.DisposeTreeNode(125691);
optionsDisposed[TextFileSerializer.ShowBuilder(349489)] = AspectSettings.DisposeTreeNode(125695);
optionsDisposed[TextFileSerializer.ShowBuilder(349611)] = AspectSettings.DisposeTreeNode(125699);
optionsDisposed[TextFileSerializer.ShowBuilder(349031)] = AspectSettings.DisposeTreeNode(125703);
optionsDisposed[TextFileSerializer.ShowBuilder(349818)] = AspectSettings.DisposeTreeNode(125707);
optionsDisposed[TextFileSerializer.ShowBuilder(349763)] = AspectSettings.DisposeTreeNode(125711);
optionsDisposed[TextFileSerializer.ShowBuilder(349776)] = AspectSettings.DisposeTreeNode(125715);
optionsDisposed[TextFileSerializer.ShowBuilder(349842)] = AspectSettings.DisposeTreeNode(125719);
optionsDisposed[TextFileSerializer.ShowBuilder(349799)] = AspectSettings.DisposeTreeNode(125723);
optionsDisposed[TextFileSerializer.ShowBuilder(349831)] = AspectSettings.DisposeTreeNode(125727);
optionsDisposed[TextFileSerializer.ShowBuilder(349256)] = AspectSettings.DisposeTreeNode(125731);
optionsDisposed[TextFileSerializer.ShowBuilder(349855)] = AspectSettings.DisposeTreeNode(125735);
optionsDisposed[TextFileSerializer.ShowBuilder(349927)] = AspectSettings.DisposeTreeNode(125739);
// Position check: 125071 + 4 × 168 = 125743. All arguments are literals, so moving or deleting a
// line does not change the numbers on the others. The step-of-four pattern in the value arguments
// holds only while the lines stay in this order.
optionsDisposed[TextFileSerializer.ShowBuilder(349872)] = AspectSettings.DisposeTreeNode(125743);
optionsDisposed[TextFileSerializer.ShowBuilder(349885)] = AspectSettings.DisposeTreeNode(125747);
optionsDisposed[TextFileSerializer.ShowBuilder(349908)] = AspectSettings.DisposeTreeNode(125751);
optionsDisposed[TextFileSerializer.ShowBuilder(349995)] = AspectSettings.DisposeTreeNode(125755);
optionsDisposed[TextFileSerializer.ShowBuilder(349940)] = AspectSettings.DisposeTreeNode(125759);
optionsDisposed[TextFileSerializer.ShowBuilder(349953)] = AspectSettings.DisposeTreeNode(125763);
optionsDisposed[TextFileSerializer.ShowBuilder(349976)] = AspectSettings.DisposeTreeNode(125767);
optionsDisposed[TextFileSerializer.ShowBuilder(349482)] = AspectSettings.DisposeTreeNode(125771);
optionsDisposed[TextFileSerializer.ShowBuilder(350008)] = AspectSettings.DisposeTreeNode(125775);
optionsDisposed[TextFileSerializer.ShowBuilder(350076)] = AspectSettings.DisposeTreeNode(125779);
optionsDisposed[TextFileSerializer.ShowBuilder(350021)] = AspectSettings.DisposeTreeNode(125783);
optionsDisposed[TextFileSerializer.ShowBuilder(350034)] = AspectSettings.DisposeTreeNode(125787);
optionsDisposed[TextFileSerializer.ShowBuilder(350089)] = AspectSettings.DisposeTreeNode(125791);
optionsDisposed[TextFileSerializer.ShowBuilder(350057)] = AspectSettings.DisposeTreeNode(125795);
optionsDisposed[TextFileSerializer.ShowBuilder(349700)] = AspectSettings.DisposeTreeNode(125799);
optionsDisposed[TextFileSerializer.ShowBuilder(349297)] = AspectSettings.DisposeTreeNode(125803);
optionsDisposed[TextFileSerializer.ShowBuilder(350170)] = AspectSettings.DisposeTreeNode(125807);
optionsDisposed[TextFileSerializer.ShowBuilder(350115)] = AspectSettings.DisposeTreeNode(125811);
optionsDisposed[TextFileSerializer.ShowBuilder(350128)] = AspectSettings.DisposeTreeNode(125815);
optionsDisposed[TextFileSerializer.ShowBuilder(350151)] = AspectSettings.DisposeTreeNode(125819);
// Position 188, so the value argument is 125071 + 752 = 125823. From this point on, a throw from
// either call would leave the field holding a table that is nearly complete but missing these last
// entries.
optionsDisposed[TextFileSerializer.ShowBuilder(350183)] = AspectSettings.DisposeTreeNode(125823);
optionsDisposed[TextFileSerializer.ShowBuilder(349523)] = AspectSettings.DisposeTreeNode(125827);
optionsDisposed[TextFileSerializer.ShowBuilder(349393)] = AspectSettings.DisposeTreeNode(125831);
optionsDisposed[TextFileSerializer.ShowBuilder(350283)] = AspectSettings.DisposeTreeNode(125835);
optionsDisposed[TextFileSerializer.ShowBuilder(350228)] = AspectSettings.DisposeTreeNode(125839);
optionsDisposed[TextFileSerializer.ShowBuilder(350241)] = AspectSettings.DisposeTreeNode(125843);
optionsDisposed[TextFileSerializer.ShowBuilder(350307)] = AspectSettings.DisposeTreeNode(125847);
optionsDisposed[TextFileSerializer.ShowBuilder(350264)] = AspectSettings.DisposeTreeNode(125851);
optionsDisposed[TextFileSerializer.ShowBuilder(350296)] = AspectSettings.DisposeTreeNode(125855);
optionsDisposed[TextFileSerializer.ShowBuilder(349340)] = AspectSettings.DisposeTreeNode(125859);
optionsDisposed[TextFileSerializer.ShowBuilder(350320)] = AspectSettings.DisposeTreeNode(125863);
optionsDisposed[TextFileSerializer.ShowBuilder(350392)] = AspectSettings.DisposeTreeNode(125867);
optionsDisposed[TextFileSerializer.ShowBuilder(350337)] = AspectSettings.DisposeTreeNode(125871);
optionsDisposed[TextFileSerializer.ShowBuilder(350350)] = AspectSettings.DisposeTreeNode(125875);
optionsDisposed[TextFileSerializer.ShowBuilder(350373)] = AspectSettings.DisposeTreeNode(125879);
optionsDisposed[TextFileSerializer.ShowBuilder(350460)] = AspectSettings.DisposeTreeNode(125883);
optionsDisposed[TextFileSerializer.ShowBuilder(350405)] = AspectSettings.DisposeTreeNode(125887);
optionsDisposed[TextFileSerializer.ShowBuilder(350418)] = AspectSettings.DisposeTreeNode(125891);
optionsDisposed[TextFileSerializer.ShowBuilder(350441)] = AspectSettings.DisposeTreeNode(125895);
optionsDisposed[TextFileSerializer.ShowBuilder(349693)] = AspectSettings.DisposeTreeNode(125899);
// Position 208: 125071 + 832 = 125903. The key arguments near the end stay in the 349xxx to 350xxx
// range but are not sorted. Any check for a missing key has to look up the returned string, not
// rely on where the argument sits in this list.
optionsDisposed[TextFileSerializer.ShowBuilder(350473)] = AspectSettings.DisposeTreeNode(125903);
optionsDisposed[TextFileSerializer.ShowBuilder(350541)] = AspectSettings.DisposeTreeNode(125907);
optionsDisposed[TextFileSerializer.ShowBuilder(350486)] = AspectSettings.DisposeTreeNode(125911);
optionsDisposed[TextFileSerializer.ShowBuilder(350499)] = AspectSettings.DisposeTreeNode(125915);
optionsDisposed[TextFileSerializer.ShowBuilder(350554)] = AspectSettings.DisposeTreeNode(125919);
optionsDisposed[TextFileSerializer.ShowBuilder(350522)] = AspectSettings.DisposeTreeNode(125923);
optionsDisposed[TextFileSerializer.ShowBuilder(349555)] = AspectSettings.DisposeTreeNode(125927);
optionsDisposed[TextFileSerializer.ShowBuilder(349375)] = AspectSettings.DisposeTreeNode(125931);
optionsDisposed[TextFileSerializer.ShowBuilder(350635)] = AspectSettings.DisposeTreeNode(125935);
optionsDisposed[TextFileSerializer.ShowBuilder(350580)] = AspectSettings.DisposeTreeNode(125939);
optionsDisposed[TextFileSerializer.ShowBuilder(350593)] = AspectSettings.DisposeTreeNode(125943);
optionsDisposed[TextFileSerializer.ShowBuilder(350616)] = AspectSettings.DisposeTreeNode(125947);
optionsDisposed[TextFileSerializer.ShowBuilder(350648)] = AspectSettings.DisposeTreeNode(125951);
optionsDisposed[TextFileSerializer.ShowBuilder(349600)] = AspectSettings.DisposeTreeNode(125955);
optionsDisposed[TextFileSerializer.ShowBuilder(350661)] = AspectSettings.DisposeTreeNode(125959);
// The last assignment, at position 223: 125071 + 4 × 223 = 125963, the highest value argument.
// After it the method returns with the field holding every entry written. The table is not copied,
// wrapped or frozen, so any code with the field can still change it.
optionsDisposed[TextFileSerializer.ShowBuilder(349682)] = AspectSettings.DisposeTreeNode(125963);

        }
    }
}
