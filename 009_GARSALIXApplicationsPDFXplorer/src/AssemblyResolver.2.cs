/*
 * Builds lookup values for AssemblyResolver by passing fixed integer ids to two resolver calls:
 * AspectSettings.DisposeTreeNode returns integers and TextFileSerializer.ShowBuilder returns
 * strings. The instance constructor fills two instance fields from DisposeTreeNode. The static
 * ClearNetwork method rebuilds the shared static cancelEnabled map, which pairs string keys with
 * integer values. Because cancelEnabled is static, every AssemblyResolver instance sees the same
 * map, and each ClearNetwork call swaps in a new one. The assignments in ClearNetwork run strictly
 * in source order, and that order decides which value is kept for each repeated key.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class AssemblyResolver : PageDictionary
    {
        /// <summary>
        /// Runs after the PageDictionary base constructor, so if the base constructor sets either
        /// field, these assignments replace that value. The constructor takes no arguments and
        /// reads no instance state, so both field values depend only on what DisposeTreeNode
        /// returns for its two fixed ids. If DisposeTreeNode throws, the exception leaves the
        /// constructor and no instance is produced.
        /// </summary>
        internal AssemblyResolver()
        {
            // The result for id 1099758 is narrowed with an explicit cast to ushort, so results
            // from 0 to 65535 are stored unchanged. Outside that range, an unchecked cast keeps
            // only the low 16 bits: 65536 becomes 0, 70000 becomes 4464 and -1 becomes 65535. In a
            // checked context, the same values throw OverflowException instead.
            keywordsAvailable = (ushort)AspectSettings.DisposeTreeNode(1099758);
            // This assignment has no explicit cast, so the result is stored without the 16-bit
            // narrowing applied above. Its id, 1099762, is four above the one used for
            // keywordsAvailable. That is the same spacing the value ids in ClearNetwork follow.
            RemoveBookmark = AspectSettings.DisposeTreeNode(1099762);
        }

        /// <summary>
        /// The method has no access modifier, so it is private to AssemblyResolver and callable
        /// from any partial part of that class. It is static and touches no instance state, so it
        /// can run before any AssemblyResolver exists. One call makes 446 resolver calls, 223 to
        /// ShowBuilder and 223 to DisposeTreeNode, so calling it again repeats all of that work and
        /// discards the previous map.
        /// </summary>
        static void ClearNetwork()
        {
            // A new empty dictionary replaces whatever cancelEnabled held, so entries from an
            // earlier call are dropped rather than merged. Code that kept the old reference still
            // sees the old contents. The field points at the new map before any entry is written,
            // so code reading cancelEnabled while this method runs sees only the entries stored so
            // far. The default comparer is used, so keys match by exact, case-sensitive ordinal
            // equality.
            cancelEnabled = new Dictionary<string, int>();
            // Each step follows the same pattern: ShowBuilder turns one fixed id into the key,
            // DisposeTreeNode turns another into the value, and the pair is stored through the
            // indexer. Unlike Add, the indexer overwrites an existing key instead of throwing, so
            // a repeated key is allowed and the later write wins. A null key would throw
            // ArgumentNullException and leave the map partly filled. Key ids follow no order, but
            // value ids start at 121287 and rise by exactly 4 per step.
            cancelEnabled[TextFileSerializer.ShowBuilder(347788)] = AspectSettings.DisposeTreeNode(121287);

            cancelEnabled[TextFileSerializer.ShowBuilder(347799)] = AspectSettings.DisposeTreeNode(121291);

            cancelEnabled[TextFileSerializer.ShowBuilder(347812)] = AspectSettings.DisposeTreeNode(121295);

            cancelEnabled[TextFileSerializer.ShowBuilder(347829)] = AspectSettings.DisposeTreeNode(121299);

            cancelEnabled[TextFileSerializer.ShowBuilder(347850)] = AspectSettings.DisposeTreeNode(121303);

            cancelEnabled[TextFileSerializer.ShowBuilder(347863)] = AspectSettings.DisposeTreeNode(121307);

            cancelEnabled[TextFileSerializer.ShowBuilder(347878)] = AspectSettings.DisposeTreeNode(121311);

            cancelEnabled[TextFileSerializer.ShowBuilder(348634)] = AspectSettings.DisposeTreeNode(121315);

            cancelEnabled[TextFileSerializer.ShowBuilder(347918)] = AspectSettings.DisposeTreeNode(121319);

            cancelEnabled[TextFileSerializer.ShowBuilder(347937)] = AspectSettings.DisposeTreeNode(121323);

            cancelEnabled[TextFileSerializer.ShowBuilder(347958)] = AspectSettings.DisposeTreeNode(121327);

            cancelEnabled[TextFileSerializer.ShowBuilder(347975)] = AspectSettings.DisposeTreeNode(121331);

            cancelEnabled[TextFileSerializer.ShowBuilder(347984)] = AspectSettings.DisposeTreeNode(121335);

            // Key id 347995 is written again much later with value id 121847. The value stored
            // here is therefore replaced, and by the end the entry holds the value DisposeTreeNode
            // returns for 121847. Removing either step, or swapping their order, changes which
            // value survives.
            cancelEnabled[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(121339);

            cancelEnabled[TextFileSerializer.ShowBuilder(348008)] = AspectSettings.DisposeTreeNode(121343);

            cancelEnabled[TextFileSerializer.ShowBuilder(348021)] = AspectSettings.DisposeTreeNode(121347);

            cancelEnabled[TextFileSerializer.ShowBuilder(348032)] = AspectSettings.DisposeTreeNode(121351);

            cancelEnabled[TextFileSerializer.ShowBuilder(348041)] = AspectSettings.DisposeTreeNode(121355);

            cancelEnabled[TextFileSerializer.ShowBuilder(348048)] = AspectSettings.DisposeTreeNode(121359);

            cancelEnabled[TextFileSerializer.ShowBuilder(348055)] = AspectSettings.DisposeTreeNode(121363);

            cancelEnabled[TextFileSerializer.ShowBuilder(348066)] = AspectSettings.DisposeTreeNode(121367);

            cancelEnabled[TextFileSerializer.ShowBuilder(348075)] = AspectSettings.DisposeTreeNode(121371);

            cancelEnabled[TextFileSerializer.ShowBuilder(348084)] = AspectSettings.DisposeTreeNode(121375);

            cancelEnabled[TextFileSerializer.ShowBuilder(348091)] = AspectSettings.DisposeTreeNode(121379);

            cancelEnabled[TextFileSerializer.ShowBuilder(348102)] = AspectSettings.DisposeTreeNode(121383);

            cancelEnabled[TextFileSerializer.ShowBuilder(348113)] = AspectSettings.DisposeTreeNode(121387);

            cancelEnabled[TextFileSerializer.ShowBuilder(348122)] = AspectSettings.DisposeTreeNode(121391);

            cancelEnabled[TextFileSerializer.ShowBuilder(348133)] = AspectSettings.DisposeTreeNode(121395);

            cancelEnabled[TextFileSerializer.ShowBuilder(348152)] = AspectSettings.DisposeTreeNode(121399);

            cancelEnabled[TextFileSerializer.ShowBuilder(348161)] = AspectSettings.DisposeTreeNode(121403);

            cancelEnabled[TextFileSerializer.ShowBuilder(348172)] = AspectSettings.DisposeTreeNode(121407);

            cancelEnabled[TextFileSerializer.ShowBuilder(348187)] = AspectSettings.DisposeTreeNode(121411);

            cancelEnabled[TextFileSerializer.ShowBuilder(348204)] = AspectSettings.DisposeTreeNode(121415);

            // Worked check of the value spacing: this is the 34th assignment, so its value id is
            // 121287 + 4 × 33 = 121419. The same formula, 121287 + 4 × (n − 1), gives the value id
            // of the nth step anywhere in the sequence.
            cancelEnabled[TextFileSerializer.ShowBuilder(1308)] = AspectSettings.DisposeTreeNode(121419);

            cancelEnabled[TextFileSerializer.ShowBuilder(13593)] = AspectSettings.DisposeTreeNode(121423);

            cancelEnabled[TextFileSerializer.ShowBuilder(348209)] = AspectSettings.DisposeTreeNode(121427);

            cancelEnabled[TextFileSerializer.ShowBuilder(348212)] = AspectSettings.DisposeTreeNode(121431);

            cancelEnabled[TextFileSerializer.ShowBuilder(348215)] = AspectSettings.DisposeTreeNode(121435);

            cancelEnabled[TextFileSerializer.ShowBuilder(348218)] = AspectSettings.DisposeTreeNode(121439);

            cancelEnabled[TextFileSerializer.ShowBuilder(348221)] = AspectSettings.DisposeTreeNode(121443);

            cancelEnabled[TextFileSerializer.ShowBuilder(26433)] = AspectSettings.DisposeTreeNode(121447);

            cancelEnabled[TextFileSerializer.ShowBuilder(348224)] = AspectSettings.DisposeTreeNode(121451);

            cancelEnabled[TextFileSerializer.ShowBuilder(348227)] = AspectSettings.DisposeTreeNode(121455);

            cancelEnabled[TextFileSerializer.ShowBuilder(348230)] = AspectSettings.DisposeTreeNode(121459);

            cancelEnabled[TextFileSerializer.ShowBuilder(348233)] = AspectSettings.DisposeTreeNode(121463);

            cancelEnabled[TextFileSerializer.ShowBuilder(348236)] = AspectSettings.DisposeTreeNode(121467);

            cancelEnabled[TextFileSerializer.ShowBuilder(348239)] = AspectSettings.DisposeTreeNode(121471);

            cancelEnabled[TextFileSerializer.ShowBuilder(348242)] = AspectSettings.DisposeTreeNode(121475);

            cancelEnabled[TextFileSerializer.ShowBuilder(348245)] = AspectSettings.DisposeTreeNode(121479);

            cancelEnabled[TextFileSerializer.ShowBuilder(348248)] = AspectSettings.DisposeTreeNode(121483);

            cancelEnabled[TextFileSerializer.ShowBuilder(348251)] = AspectSettings.DisposeTreeNode(121487);

            cancelEnabled[TextFileSerializer.ShowBuilder(348254)] = AspectSettings.DisposeTreeNode(121491);

            // Within each step, C# evaluates the indexer argument before the assigned value, so
            // ShowBuilder runs before DisposeTreeNode. If either call throws at this point, the
            // method stops with the 52 earlier entries already stored, and the remaining steps
            // never run.
            cancelEnabled[TextFileSerializer.ShowBuilder(348257)] = AspectSettings.DisposeTreeNode(121495);

            cancelEnabled[TextFileSerializer.ShowBuilder(15656)] = AspectSettings.DisposeTreeNode(121499);

            cancelEnabled[TextFileSerializer.ShowBuilder(348260)] = AspectSettings.DisposeTreeNode(121503);

            cancelEnabled[TextFileSerializer.ShowBuilder(348263)] = AspectSettings.DisposeTreeNode(121507);

            cancelEnabled[TextFileSerializer.ShowBuilder(1311)] = AspectSettings.DisposeTreeNode(121511);

            cancelEnabled[TextFileSerializer.ShowBuilder(348266)] = AspectSettings.DisposeTreeNode(121515);

            cancelEnabled[TextFileSerializer.ShowBuilder(340339)] = AspectSettings.DisposeTreeNode(121519);

            cancelEnabled[TextFileSerializer.ShowBuilder(348269)] = AspectSettings.DisposeTreeNode(121523);

            cancelEnabled[TextFileSerializer.ShowBuilder(348292)] = AspectSettings.DisposeTreeNode(121527);

            cancelEnabled[TextFileSerializer.ShowBuilder(348311)] = AspectSettings.DisposeTreeNode(121531);

            cancelEnabled[TextFileSerializer.ShowBuilder(348336)] = AspectSettings.DisposeTreeNode(121535);

            cancelEnabled[TextFileSerializer.ShowBuilder(348359)] = AspectSettings.DisposeTreeNode(121539);

            cancelEnabled[TextFileSerializer.ShowBuilder(349056)] = AspectSettings.DisposeTreeNode(121543);

            cancelEnabled[TextFileSerializer.ShowBuilder(348399)] = AspectSettings.DisposeTreeNode(121547);

            cancelEnabled[TextFileSerializer.ShowBuilder(348402)] = AspectSettings.DisposeTreeNode(121551);

            cancelEnabled[TextFileSerializer.ShowBuilder(348405)] = AspectSettings.DisposeTreeNode(121555);

            cancelEnabled[TextFileSerializer.ShowBuilder(346475)] = AspectSettings.DisposeTreeNode(121559);

            cancelEnabled[TextFileSerializer.ShowBuilder(348408)] = AspectSettings.DisposeTreeNode(121563);

            cancelEnabled[TextFileSerializer.ShowBuilder(31056)] = AspectSettings.DisposeTreeNode(121567);

            cancelEnabled[TextFileSerializer.ShowBuilder(29230)] = AspectSettings.DisposeTreeNode(121571);

            cancelEnabled[TextFileSerializer.ShowBuilder(343359)] = AspectSettings.DisposeTreeNode(121575);

            cancelEnabled[TextFileSerializer.ShowBuilder(348411)] = AspectSettings.DisposeTreeNode(121579);

            cancelEnabled[TextFileSerializer.ShowBuilder(348414)] = AspectSettings.DisposeTreeNode(121583);

            cancelEnabled[TextFileSerializer.ShowBuilder(29238)] = AspectSettings.DisposeTreeNode(121587);

            cancelEnabled[TextFileSerializer.ShowBuilder(26415)] = AspectSettings.DisposeTreeNode(121591);

            cancelEnabled[TextFileSerializer.ShowBuilder(348417)] = AspectSettings.DisposeTreeNode(121595);

            cancelEnabled[TextFileSerializer.ShowBuilder(26430)] = AspectSettings.DisposeTreeNode(121599);

            cancelEnabled[TextFileSerializer.ShowBuilder(348420)] = AspectSettings.DisposeTreeNode(121603);

            cancelEnabled[TextFileSerializer.ShowBuilder(348423)] = AspectSettings.DisposeTreeNode(121607);

            cancelEnabled[TextFileSerializer.ShowBuilder(348426)] = AspectSettings.DisposeTreeNode(121611);

            cancelEnabled[TextFileSerializer.ShowBuilder(348429)] = AspectSettings.DisposeTreeNode(121615);

            cancelEnabled[TextFileSerializer.ShowBuilder(348432)] = AspectSettings.DisposeTreeNode(121619);

            cancelEnabled[TextFileSerializer.ShowBuilder(348435)] = AspectSettings.DisposeTreeNode(121623);

            cancelEnabled[TextFileSerializer.ShowBuilder(26427)] = AspectSettings.DisposeTreeNode(121627);

            cancelEnabled[TextFileSerializer.ShowBuilder(348438)] = AspectSettings.DisposeTreeNode(121631);

            cancelEnabled[TextFileSerializer.ShowBuilder(348441)] = AspectSettings.DisposeTreeNode(121635);

            cancelEnabled[TextFileSerializer.ShowBuilder(1314)] = AspectSettings.DisposeTreeNode(121639);

            cancelEnabled[TextFileSerializer.ShowBuilder(348444)] = AspectSettings.DisposeTreeNode(121643);

            cancelEnabled[TextFileSerializer.ShowBuilder(348447)] = AspectSettings.DisposeTreeNode(121647);

            cancelEnabled[TextFileSerializer.ShowBuilder(348450)] = AspectSettings.DisposeTreeNode(121651);

            cancelEnabled[TextFileSerializer.ShowBuilder(348469)] = AspectSettings.DisposeTreeNode(121655);

            cancelEnabled[TextFileSerializer.ShowBuilder(348476)] = AspectSettings.DisposeTreeNode(121659);

            cancelEnabled[TextFileSerializer.ShowBuilder(348497)] = AspectSettings.DisposeTreeNode(121663);

            // Key id 348868 first appears here. It is written seven times in all, with value ids
            // 121667, 121675, 121723, 121731, 121735, 121755 and 121787. Only the last write
            // remains, so this key ends up holding the result for 121787. The six earlier values
            // are still computed, each costing its own DisposeTreeNode call, and are then
            // discarded.
            cancelEnabled[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(121667);

            cancelEnabled[TextFileSerializer.ShowBuilder(354766)] = AspectSettings.DisposeTreeNode(121671);

            // This is the second write of key id 348868 and replaces the value stored two steps
            // earlier. The dictionary's Count does not grow here, because only the existing
            // entry's value changes.
            cancelEnabled[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(121675);

            cancelEnabled[TextFileSerializer.ShowBuilder(348881)] = AspectSettings.DisposeTreeNode(121679);

            cancelEnabled[TextFileSerializer.ShowBuilder(348589)] = AspectSettings.DisposeTreeNode(121683);

            cancelEnabled[TextFileSerializer.ShowBuilder(348910)] = AspectSettings.DisposeTreeNode(121687);

            cancelEnabled[TextFileSerializer.ShowBuilder(348991)] = AspectSettings.DisposeTreeNode(121691);

            cancelEnabled[TextFileSerializer.ShowBuilder(348788)] = AspectSettings.DisposeTreeNode(121695);

            cancelEnabled[TextFileSerializer.ShowBuilder(348801)] = AspectSettings.DisposeTreeNode(121699);

            cancelEnabled[TextFileSerializer.ShowBuilder(349078)] = AspectSettings.DisposeTreeNode(121703);

            cancelEnabled[TextFileSerializer.ShowBuilder(349008)] = AspectSettings.DisposeTreeNode(121707);

            cancelEnabled[TextFileSerializer.ShowBuilder(350102)] = AspectSettings.DisposeTreeNode(121711);

            cancelEnabled[TextFileSerializer.ShowBuilder(348709)] = AspectSettings.DisposeTreeNode(121715);

            cancelEnabled[TextFileSerializer.ShowBuilder(349310)] = AspectSettings.DisposeTreeNode(121719);

            // Third write of key id 348868. The value for 121723 replaces the value for 121675 and
            // is itself replaced two steps later.
            cancelEnabled[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(121723);

            cancelEnabled[TextFileSerializer.ShowBuilder(350215)] = AspectSettings.DisposeTreeNode(121727);

            // Two consecutive writes to key id 348868 follow. The value for 121731 is replaced at
            // once by the value for 121735, which is in turn replaced further down.
            cancelEnabled[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(121731);

            cancelEnabled[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(121735);

            cancelEnabled[TextFileSerializer.ShowBuilder(348380)] = AspectSettings.DisposeTreeNode(121739);

            cancelEnabled[TextFileSerializer.ShowBuilder(347897)] = AspectSettings.DisposeTreeNode(121743);

            cancelEnabled[TextFileSerializer.ShowBuilder(348657)] = AspectSettings.DisposeTreeNode(121747);

            cancelEnabled[TextFileSerializer.ShowBuilder(348935)] = AspectSettings.DisposeTreeNode(121751);

            // Sixth write of key id 348868. The value for 121755 is kept only until the final
            // write of this key a few steps below.
            cancelEnabled[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(121755);

            cancelEnabled[TextFileSerializer.ShowBuilder(348775)] = AspectSettings.DisposeTreeNode(121759);

            cancelEnabled[TextFileSerializer.ShowBuilder(349243)] = AspectSettings.DisposeTreeNode(121763);

            cancelEnabled[TextFileSerializer.ShowBuilder(349099)] = AspectSettings.DisposeTreeNode(121767);

            cancelEnabled[TextFileSerializer.ShowBuilder(349463)] = AspectSettings.DisposeTreeNode(121771);

            cancelEnabled[TextFileSerializer.ShowBuilder(350567)] = AspectSettings.DisposeTreeNode(121775);

            cancelEnabled[TextFileSerializer.ShowBuilder(348736)] = AspectSettings.DisposeTreeNode(121779);

            cancelEnabled[TextFileSerializer.ShowBuilder(349388)] = AspectSettings.DisposeTreeNode(121783);

            // Final write of key id 348868, so the result for 121787 is what the map holds for
            // that key when the method returns. Moving any earlier 348868 step below this one
            // would change the stored value.
            cancelEnabled[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(121787);

            cancelEnabled[TextFileSerializer.ShowBuilder(350680)] = AspectSettings.DisposeTreeNode(121791);

            cancelEnabled[TextFileSerializer.ShowBuilder(350196)] = AspectSettings.DisposeTreeNode(121795);

            cancelEnabled[TextFileSerializer.ShowBuilder(348518)] = AspectSettings.DisposeTreeNode(121799);

            cancelEnabled[TextFileSerializer.ShowBuilder(348539)] = AspectSettings.DisposeTreeNode(121803);

            cancelEnabled[TextFileSerializer.ShowBuilder(348548)] = AspectSettings.DisposeTreeNode(121807);

            cancelEnabled[TextFileSerializer.ShowBuilder(348617)] = AspectSettings.DisposeTreeNode(121811);

            cancelEnabled[TextFileSerializer.ShowBuilder(348582)] = AspectSettings.DisposeTreeNode(121815);

            cancelEnabled[TextFileSerializer.ShowBuilder(349568)] = AspectSettings.DisposeTreeNode(121819);

            cancelEnabled[TextFileSerializer.ShowBuilder(348602)] = AspectSettings.DisposeTreeNode(121823);

            cancelEnabled[TextFileSerializer.ShowBuilder(349153)] = AspectSettings.DisposeTreeNode(121827);

            cancelEnabled[TextFileSerializer.ShowBuilder(349744)] = AspectSettings.DisposeTreeNode(121831);

            cancelEnabled[TextFileSerializer.ShowBuilder(349261)] = AspectSettings.DisposeTreeNode(121835);

            cancelEnabled[TextFileSerializer.ShowBuilder(348682)] = AspectSettings.DisposeTreeNode(121839);

            cancelEnabled[TextFileSerializer.ShowBuilder(349437)] = AspectSettings.DisposeTreeNode(121843);

            // Second and final write of key id 347995, replacing the value stored for it near the
            // start. This is the 141st step, which matches the formula: 121287 + 4 × 140 = 121847.
            cancelEnabled[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(121847);

            // From this step to the end, every key id is new to the method. Each of the 82
            // remaining steps therefore adds an entry, unless ShowBuilder returns the same string
            // for two different ids. This takes the map from at most 134 entries to at most 216.
            cancelEnabled[TextFileSerializer.ShowBuilder(349661)] = AspectSettings.DisposeTreeNode(121851);

            cancelEnabled[TextFileSerializer.ShowBuilder(349110)] = AspectSettings.DisposeTreeNode(121855);

            cancelEnabled[TextFileSerializer.ShowBuilder(349587)] = AspectSettings.DisposeTreeNode(121859);

            cancelEnabled[TextFileSerializer.ShowBuilder(349504)] = AspectSettings.DisposeTreeNode(121863);

            cancelEnabled[TextFileSerializer.ShowBuilder(349638)] = AspectSettings.DisposeTreeNode(121867);

            cancelEnabled[TextFileSerializer.ShowBuilder(349717)] = AspectSettings.DisposeTreeNode(121871);

            cancelEnabled[TextFileSerializer.ShowBuilder(349067)] = AspectSettings.DisposeTreeNode(121875);

            cancelEnabled[TextFileSerializer.ShowBuilder(349458)] = AspectSettings.DisposeTreeNode(121879);

            cancelEnabled[TextFileSerializer.ShowBuilder(348849)] = AspectSettings.DisposeTreeNode(121883);

            cancelEnabled[TextFileSerializer.ShowBuilder(348820)] = AspectSettings.DisposeTreeNode(121887);

            cancelEnabled[TextFileSerializer.ShowBuilder(349179)] = AspectSettings.DisposeTreeNode(121891);

            cancelEnabled[TextFileSerializer.ShowBuilder(349414)] = AspectSettings.DisposeTreeNode(121895);

            cancelEnabled[TextFileSerializer.ShowBuilder(349315)] = AspectSettings.DisposeTreeNode(121899);

            cancelEnabled[TextFileSerializer.ShowBuilder(348962)] = AspectSettings.DisposeTreeNode(121903);

            cancelEnabled[TextFileSerializer.ShowBuilder(349534)] = AspectSettings.DisposeTreeNode(121907);

            cancelEnabled[TextFileSerializer.ShowBuilder(349489)] = AspectSettings.DisposeTreeNode(121911);

            cancelEnabled[TextFileSerializer.ShowBuilder(349611)] = AspectSettings.DisposeTreeNode(121915);

            cancelEnabled[TextFileSerializer.ShowBuilder(349031)] = AspectSettings.DisposeTreeNode(121919);

            cancelEnabled[TextFileSerializer.ShowBuilder(349818)] = AspectSettings.DisposeTreeNode(121923);

            cancelEnabled[TextFileSerializer.ShowBuilder(349763)] = AspectSettings.DisposeTreeNode(121927);

            cancelEnabled[TextFileSerializer.ShowBuilder(349776)] = AspectSettings.DisposeTreeNode(121931);

            cancelEnabled[TextFileSerializer.ShowBuilder(349842)] = AspectSettings.DisposeTreeNode(121935);

            cancelEnabled[TextFileSerializer.ShowBuilder(349799)] = AspectSettings.DisposeTreeNode(121939);

            cancelEnabled[TextFileSerializer.ShowBuilder(349831)] = AspectSettings.DisposeTreeNode(121943);

            cancelEnabled[TextFileSerializer.ShowBuilder(349256)] = AspectSettings.DisposeTreeNode(121947);

            cancelEnabled[TextFileSerializer.ShowBuilder(349855)] = AspectSettings.DisposeTreeNode(121951);

            cancelEnabled[TextFileSerializer.ShowBuilder(349927)] = AspectSettings.DisposeTreeNode(121955);

            cancelEnabled[TextFileSerializer.ShowBuilder(349872)] = AspectSettings.DisposeTreeNode(121959);

            cancelEnabled[TextFileSerializer.ShowBuilder(349885)] = AspectSettings.DisposeTreeNode(121963);

            cancelEnabled[TextFileSerializer.ShowBuilder(349908)] = AspectSettings.DisposeTreeNode(121967);

            cancelEnabled[TextFileSerializer.ShowBuilder(349995)] = AspectSettings.DisposeTreeNode(121971);

            cancelEnabled[TextFileSerializer.ShowBuilder(349940)] = AspectSettings.DisposeTreeNode(121975);

            cancelEnabled[TextFileSerializer.ShowBuilder(349953)] = AspectSettings.DisposeTreeNode(121979);

            cancelEnabled[TextFileSerializer.ShowBuilder(349976)] = AspectSettings.DisposeTreeNode(121983);

            cancelEnabled[TextFileSerializer.ShowBuilder(349482)] = AspectSettings.DisposeTreeNode(121987);

            cancelEnabled[TextFileSerializer.ShowBuilder(350008)] = AspectSettings.DisposeTreeNode(121991);

            cancelEnabled[TextFileSerializer.ShowBuilder(350076)] = AspectSettings.DisposeTreeNode(121995);

            cancelEnabled[TextFileSerializer.ShowBuilder(350021)] = AspectSettings.DisposeTreeNode(121999);

            cancelEnabled[TextFileSerializer.ShowBuilder(350034)] = AspectSettings.DisposeTreeNode(122003);

            cancelEnabled[TextFileSerializer.ShowBuilder(350089)] = AspectSettings.DisposeTreeNode(122007);

            cancelEnabled[TextFileSerializer.ShowBuilder(350057)] = AspectSettings.DisposeTreeNode(122011);

            // This is the 183rd step, with value id 121287 + 4 × 182 = 122015. The fixed spacing
            // makes it easy to spot a step whose value id was changed or skipped.
            cancelEnabled[TextFileSerializer.ShowBuilder(349700)] = AspectSettings.DisposeTreeNode(122015);

            cancelEnabled[TextFileSerializer.ShowBuilder(349297)] = AspectSettings.DisposeTreeNode(122019);

            cancelEnabled[TextFileSerializer.ShowBuilder(350170)] = AspectSettings.DisposeTreeNode(122023);

            cancelEnabled[TextFileSerializer.ShowBuilder(350115)] = AspectSettings.DisposeTreeNode(122027);

            cancelEnabled[TextFileSerializer.ShowBuilder(350128)] = AspectSettings.DisposeTreeNode(122031);

            cancelEnabled[TextFileSerializer.ShowBuilder(350151)] = AspectSettings.DisposeTreeNode(122035);

            cancelEnabled[TextFileSerializer.ShowBuilder(350183)] = AspectSettings.DisposeTreeNode(122039);

            cancelEnabled[TextFileSerializer.ShowBuilder(349523)] = AspectSettings.DisposeTreeNode(122043);

            cancelEnabled[TextFileSerializer.ShowBuilder(349393)] = AspectSettings.DisposeTreeNode(122047);

            cancelEnabled[TextFileSerializer.ShowBuilder(350283)] = AspectSettings.DisposeTreeNode(122051);

            cancelEnabled[TextFileSerializer.ShowBuilder(350228)] = AspectSettings.DisposeTreeNode(122055);

            cancelEnabled[TextFileSerializer.ShowBuilder(350241)] = AspectSettings.DisposeTreeNode(122059);

            cancelEnabled[TextFileSerializer.ShowBuilder(350307)] = AspectSettings.DisposeTreeNode(122063);

            cancelEnabled[TextFileSerializer.ShowBuilder(350264)] = AspectSettings.DisposeTreeNode(122067);

            cancelEnabled[TextFileSerializer.ShowBuilder(350296)] = AspectSettings.DisposeTreeNode(122071);

            cancelEnabled[TextFileSerializer.ShowBuilder(349340)] = AspectSettings.DisposeTreeNode(122075);

            cancelEnabled[TextFileSerializer.ShowBuilder(350320)] = AspectSettings.DisposeTreeNode(122079);

            cancelEnabled[TextFileSerializer.ShowBuilder(350392)] = AspectSettings.DisposeTreeNode(122083);

            cancelEnabled[TextFileSerializer.ShowBuilder(350337)] = AspectSettings.DisposeTreeNode(122087);

            cancelEnabled[TextFileSerializer.ShowBuilder(350350)] = AspectSettings.DisposeTreeNode(122091);

            cancelEnabled[TextFileSerializer.ShowBuilder(350373)] = AspectSettings.DisposeTreeNode(122095);

            cancelEnabled[TextFileSerializer.ShowBuilder(350460)] = AspectSettings.DisposeTreeNode(122099);

            cancelEnabled[TextFileSerializer.ShowBuilder(350405)] = AspectSettings.DisposeTreeNode(122103);

            cancelEnabled[TextFileSerializer.ShowBuilder(350418)] = AspectSettings.DisposeTreeNode(122107);

            cancelEnabled[TextFileSerializer.ShowBuilder(350441)] = AspectSettings.DisposeTreeNode(122111);

            cancelEnabled[TextFileSerializer.ShowBuilder(349693)] = AspectSettings.DisposeTreeNode(122115);

            cancelEnabled[TextFileSerializer.ShowBuilder(350473)] = AspectSettings.DisposeTreeNode(122119);

            cancelEnabled[TextFileSerializer.ShowBuilder(350541)] = AspectSettings.DisposeTreeNode(122123);

            cancelEnabled[TextFileSerializer.ShowBuilder(350486)] = AspectSettings.DisposeTreeNode(122127);

            cancelEnabled[TextFileSerializer.ShowBuilder(350499)] = AspectSettings.DisposeTreeNode(122131);

            cancelEnabled[TextFileSerializer.ShowBuilder(350554)] = AspectSettings.DisposeTreeNode(122135);

            cancelEnabled[TextFileSerializer.ShowBuilder(350522)] = AspectSettings.DisposeTreeNode(122139);

            cancelEnabled[TextFileSerializer.ShowBuilder(349555)] = AspectSettings.DisposeTreeNode(122143);

            cancelEnabled[TextFileSerializer.ShowBuilder(349375)] = AspectSettings.DisposeTreeNode(122147);

            cancelEnabled[TextFileSerializer.ShowBuilder(350635)] = AspectSettings.DisposeTreeNode(122151);

            cancelEnabled[TextFileSerializer.ShowBuilder(350580)] = AspectSettings.DisposeTreeNode(122155);

            cancelEnabled[TextFileSerializer.ShowBuilder(350593)] = AspectSettings.DisposeTreeNode(122159);

            cancelEnabled[TextFileSerializer.ShowBuilder(350616)] = AspectSettings.DisposeTreeNode(122163);

            cancelEnabled[TextFileSerializer.ShowBuilder(350648)] = AspectSettings.DisposeTreeNode(122167);

            cancelEnabled[TextFileSerializer.ShowBuilder(349600)] = AspectSettings.DisposeTreeNode(122171);

            // Last of the 223 assignments. Its value id, 121287 + 4 × 222 = 122175, confirms that
            // the run of value ids has no gaps. Key id 348868 repeats six extra times and 347995
            // once, so the map holds at most 216 entries when the method returns. It holds fewer
            // if ShowBuilder gives equal strings for different ids.
            cancelEnabled[TextFileSerializer.ShowBuilder(350661)] = AspectSettings.DisposeTreeNode(122175);
        }
    }
}
