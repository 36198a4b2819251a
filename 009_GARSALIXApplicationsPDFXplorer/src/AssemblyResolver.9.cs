/*
 * Builds a table that maps strings to integers and stores it in the static timerList field.
 * EnableCommand first puts a new, empty Dictionary<string, int> in timerList. It then makes 223
 * indexer writes, one per line. Each key is the string returned by TextFileSerializer.ShowBuilder
 * for one numeric argument, and each value is what AspectSettings.DisposeTreeNode returns for
 * another. The value arguments rise by exactly 4 per line, from 130011 to 130899, while the key
 * arguments follow no fixed step. Read timerList only after this method has returned, because the
 * table is empty until the writes below fill it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System.Collections.Generic;

    internal partial class AssemblyResolver : PageDictionary
    {
        #region Methods (1)

        // Private Methods (1) 

        private static void EnableCommand()
        {
            // The new dictionary is stored in timerList before any entry is added, so from this
            // point the field holds a table that is still being filled. Any table from an earlier
            // call is replaced rather than cleared or merged. Code that kept the old reference
            // still sees the old contents. No initial capacity is given, so the dictionary resizes
            // itself as the writes below push its count past its current capacity.
            timerList = new Dictionary<string, int>();
            // Each line uses the indexer setter, not Add. A key that is already present therefore
            // has its value replaced instead of causing an exception. In an indexed assignment C#
            // evaluates the key before the value, so ShowBuilder(347788) runs before
            // DisposeTreeNode(130011). If either call throws, or ShowBuilder returns null (which
            // the indexer rejects with ArgumentNullException), this line and every later line are
            // skipped. timerList then keeps only the entries written so far.
            timerList[TextFileSerializer.ShowBuilder(347788)] = AspectSettings.DisposeTreeNode(130011);
            // The value argument on each line is 130011 plus 4 times the number of lines since the
            // first write. Here that is 130011 + 4 × 1 = 130015, and the last line gives 130011 +
            // 4 × 222 = 130899. The key arguments do not follow this pattern, so a key and its
            // value cannot be derived from one another by arithmetic on the arguments.
            timerList[TextFileSerializer.ShowBuilder(347799)] = AspectSettings.DisposeTreeNode(130015);
            timerList[TextFileSerializer.ShowBuilder(347812)] = AspectSettings.DisposeTreeNode(130019);
            timerList[TextFileSerializer.ShowBuilder(347829)] = AspectSettings.DisposeTreeNode(130023);
            timerList[TextFileSerializer.ShowBuilder(347850)] = AspectSettings.DisposeTreeNode(130027);
            timerList[TextFileSerializer.ShowBuilder(347863)] = AspectSettings.DisposeTreeNode(130031);
            timerList[TextFileSerializer.ShowBuilder(347878)] = AspectSettings.DisposeTreeNode(130035);
            timerList[TextFileSerializer.ShowBuilder(348634)] = AspectSettings.DisposeTreeNode(130039);
            timerList[TextFileSerializer.ShowBuilder(347918)] = AspectSettings.DisposeTreeNode(130043);
            timerList[TextFileSerializer.ShowBuilder(347937)] = AspectSettings.DisposeTreeNode(130047);
            timerList[TextFileSerializer.ShowBuilder(347958)] = AspectSettings.DisposeTreeNode(130051);
            timerList[TextFileSerializer.ShowBuilder(347975)] = AspectSettings.DisposeTreeNode(130055);
            timerList[TextFileSerializer.ShowBuilder(347984)] = AspectSettings.DisposeTreeNode(130059);
            timerList[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(130063);
            timerList[TextFileSerializer.ShowBuilder(348008)] = AspectSettings.DisposeTreeNode(130067);
            timerList[TextFileSerializer.ShowBuilder(348021)] = AspectSettings.DisposeTreeNode(130071);
            timerList[TextFileSerializer.ShowBuilder(348032)] = AspectSettings.DisposeTreeNode(130075);
            timerList[TextFileSerializer.ShowBuilder(348041)] = AspectSettings.DisposeTreeNode(130079);
            timerList[TextFileSerializer.ShowBuilder(348048)] = AspectSettings.DisposeTreeNode(130083);
            timerList[TextFileSerializer.ShowBuilder(348055)] = AspectSettings.DisposeTreeNode(130087);
            timerList[TextFileSerializer.ShowBuilder(348066)] = AspectSettings.DisposeTreeNode(130091);
            timerList[TextFileSerializer.ShowBuilder(348075)] = AspectSettings.DisposeTreeNode(130095);
            timerList[TextFileSerializer.ShowBuilder(348084)] = AspectSettings.DisposeTreeNode(130099);
            timerList[TextFileSerializer.ShowBuilder(348091)] = AspectSettings.DisposeTreeNode(130103);
            timerList[TextFileSerializer.ShowBuilder(348102)] = AspectSettings.DisposeTreeNode(130107);
            timerList[TextFileSerializer.ShowBuilder(348113)] = AspectSettings.DisposeTreeNode(130111);
            timerList[TextFileSerializer.ShowBuilder(348122)] = AspectSettings.DisposeTreeNode(130115);
            timerList[TextFileSerializer.ShowBuilder(348133)] = AspectSettings.DisposeTreeNode(130119);
            timerList[TextFileSerializer.ShowBuilder(348152)] = AspectSettings.DisposeTreeNode(130123);
            timerList[TextFileSerializer.ShowBuilder(348161)] = AspectSettings.DisposeTreeNode(130127);
            timerList[TextFileSerializer.ShowBuilder(348172)] = AspectSettings.DisposeTreeNode(130131);
            timerList[TextFileSerializer.ShowBuilder(348187)] = AspectSettings.DisposeTreeNode(130135);
            timerList[TextFileSerializer.ShowBuilder(348204)] = AspectSettings.DisposeTreeNode(130139);
            // The key argument 1308 is far smaller than its neighbours. This has no effect on the
            // table, because lookups match the key string by equality, and where a pair is written
            // has no bearing on finding it later. Position matters only when two lines produce the
            // same key.
            timerList[TextFileSerializer.ShowBuilder(1308)] = AspectSettings.DisposeTreeNode(130143);
            timerList[TextFileSerializer.ShowBuilder(13593)] = AspectSettings.DisposeTreeNode(130147);
            timerList[TextFileSerializer.ShowBuilder(348209)] = AspectSettings.DisposeTreeNode(130151);
            timerList[TextFileSerializer.ShowBuilder(348212)] = AspectSettings.DisposeTreeNode(130155);
            timerList[TextFileSerializer.ShowBuilder(348215)] = AspectSettings.DisposeTreeNode(130159);
            timerList[TextFileSerializer.ShowBuilder(348218)] = AspectSettings.DisposeTreeNode(130163);
            timerList[TextFileSerializer.ShowBuilder(348221)] = AspectSettings.DisposeTreeNode(130167);
            // Small and large key arguments are mixed throughout (26433 here, 1311 and 1314
            // further down). Grouping or sorting these lines would change nothing for lookups
            // unless it also changed which of two equal keys is written last.
            timerList[TextFileSerializer.ShowBuilder(26433)] = AspectSettings.DisposeTreeNode(130171);
            timerList[TextFileSerializer.ShowBuilder(348224)] = AspectSettings.DisposeTreeNode(130175);
            timerList[TextFileSerializer.ShowBuilder(348227)] = AspectSettings.DisposeTreeNode(130179);
            timerList[TextFileSerializer.ShowBuilder(348230)] = AspectSettings.DisposeTreeNode(130183);
            timerList[TextFileSerializer.ShowBuilder(348233)] = AspectSettings.DisposeTreeNode(130187);
            timerList[TextFileSerializer.ShowBuilder(348236)] = AspectSettings.DisposeTreeNode(130191);
            timerList[TextFileSerializer.ShowBuilder(348239)] = AspectSettings.DisposeTreeNode(130195);
            timerList[TextFileSerializer.ShowBuilder(348242)] = AspectSettings.DisposeTreeNode(130199);
            timerList[TextFileSerializer.ShowBuilder(348245)] = AspectSettings.DisposeTreeNode(130203);
            timerList[TextFileSerializer.ShowBuilder(348248)] = AspectSettings.DisposeTreeNode(130207);
            timerList[TextFileSerializer.ShowBuilder(348251)] = AspectSettings.DisposeTreeNode(130211);
            timerList[TextFileSerializer.ShowBuilder(348254)] = AspectSettings.DisposeTreeNode(130215);
            timerList[TextFileSerializer.ShowBuilder(348257)] = AspectSettings.DisposeTreeNode(130219);
            timerList[TextFileSerializer.ShowBuilder(15656)] = AspectSettings.DisposeTreeNode(130223);
            timerList[TextFileSerializer.ShowBuilder(348260)] = AspectSettings.DisposeTreeNode(130227);
            timerList[TextFileSerializer.ShowBuilder(348263)] = AspectSettings.DisposeTreeNode(130231);
            timerList[TextFileSerializer.ShowBuilder(1311)] = AspectSettings.DisposeTreeNode(130235);
            timerList[TextFileSerializer.ShowBuilder(348266)] = AspectSettings.DisposeTreeNode(130239);
            timerList[TextFileSerializer.ShowBuilder(340339)] = AspectSettings.DisposeTreeNode(130243);
            timerList[TextFileSerializer.ShowBuilder(348269)] = AspectSettings.DisposeTreeNode(130247);
            timerList[TextFileSerializer.ShowBuilder(348292)] = AspectSettings.DisposeTreeNode(130251);
            timerList[TextFileSerializer.ShowBuilder(348311)] = AspectSettings.DisposeTreeNode(130255);
            timerList[TextFileSerializer.ShowBuilder(348336)] = AspectSettings.DisposeTreeNode(130259);
            timerList[TextFileSerializer.ShowBuilder(348359)] = AspectSettings.DisposeTreeNode(130263);
            timerList[TextFileSerializer.ShowBuilder(349056)] = AspectSettings.DisposeTreeNode(130267);
            timerList[TextFileSerializer.ShowBuilder(348399)] = AspectSettings.DisposeTreeNode(130271);
            timerList[TextFileSerializer.ShowBuilder(348402)] = AspectSettings.DisposeTreeNode(130275);
            timerList[TextFileSerializer.ShowBuilder(348405)] = AspectSettings.DisposeTreeNode(130279);
            timerList[TextFileSerializer.ShowBuilder(346475)] = AspectSettings.DisposeTreeNode(130283);
            timerList[TextFileSerializer.ShowBuilder(348408)] = AspectSettings.DisposeTreeNode(130287);
            timerList[TextFileSerializer.ShowBuilder(31056)] = AspectSettings.DisposeTreeNode(130291);
            timerList[TextFileSerializer.ShowBuilder(29230)] = AspectSettings.DisposeTreeNode(130295);
            timerList[TextFileSerializer.ShowBuilder(343359)] = AspectSettings.DisposeTreeNode(130299);
            timerList[TextFileSerializer.ShowBuilder(348411)] = AspectSettings.DisposeTreeNode(130303);
            timerList[TextFileSerializer.ShowBuilder(348414)] = AspectSettings.DisposeTreeNode(130307);
            timerList[TextFileSerializer.ShowBuilder(29238)] = AspectSettings.DisposeTreeNode(130311);
            timerList[TextFileSerializer.ShowBuilder(26415)] = AspectSettings.DisposeTreeNode(130315);
            timerList[TextFileSerializer.ShowBuilder(348417)] = AspectSettings.DisposeTreeNode(130319);
            timerList[TextFileSerializer.ShowBuilder(26430)] = AspectSettings.DisposeTreeNode(130323);
            timerList[TextFileSerializer.ShowBuilder(348420)] = AspectSettings.DisposeTreeNode(130327);
            timerList[TextFileSerializer.ShowBuilder(348423)] = AspectSettings.DisposeTreeNode(130331);
            timerList[TextFileSerializer.ShowBuilder(348426)] = AspectSettings.DisposeTreeNode(130335);
            timerList[TextFileSerializer.ShowBuilder(348429)] = AspectSettings.DisposeTreeNode(130339);
            timerList[TextFileSerializer.ShowBuilder(348432)] = AspectSettings.DisposeTreeNode(130343);
            timerList[TextFileSerializer.ShowBuilder(348435)] = AspectSettings.DisposeTreeNode(130347);
            timerList[TextFileSerializer.ShowBuilder(26427)] = AspectSettings.DisposeTreeNode(130351);
            timerList[TextFileSerializer.ShowBuilder(348438)] = AspectSettings.DisposeTreeNode(130355);
            timerList[TextFileSerializer.ShowBuilder(348441)] = AspectSettings.DisposeTreeNode(130359);
            timerList[TextFileSerializer.ShowBuilder(1314)] = AspectSettings.DisposeTreeNode(130363);
            timerList[TextFileSerializer.ShowBuilder(348444)] = AspectSettings.DisposeTreeNode(130367);
            timerList[TextFileSerializer.ShowBuilder(348447)] = AspectSettings.DisposeTreeNode(130371);
            timerList[TextFileSerializer.ShowBuilder(348450)] = AspectSettings.DisposeTreeNode(130375);
            timerList[TextFileSerializer.ShowBuilder(348469)] = AspectSettings.DisposeTreeNode(130379);
            timerList[TextFileSerializer.ShowBuilder(348476)] = AspectSettings.DisposeTreeNode(130383);
            timerList[TextFileSerializer.ShowBuilder(348497)] = AspectSettings.DisposeTreeNode(130387);
            // This is the first of seven lines that pass 348868 to ShowBuilder. The others are the
            // second write after this one, three more nearby, and two further down. If ShowBuilder
            // returns equal strings for equal arguments, all seven share one entry. The value
            // DisposeTreeNode(130391) stored here lasts only until the next of them runs.
            timerList[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(130391);
            timerList[TextFileSerializer.ShowBuilder(354766)] = AspectSettings.DisposeTreeNode(130395);
            // This writes the same key argument as two lines above. If the key string matches, the
            // indexer replaces the stored value with the result of DisposeTreeNode(130399) and the
            // entry count does not grow. DisposeTreeNode(130391) was still called on that earlier
            // line, so any effect of that call still happens even though its result is dropped.
            timerList[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(130399);
            timerList[TextFileSerializer.ShowBuilder(348881)] = AspectSettings.DisposeTreeNode(130403);
            timerList[TextFileSerializer.ShowBuilder(348589)] = AspectSettings.DisposeTreeNode(130407);
            timerList[TextFileSerializer.ShowBuilder(348910)] = AspectSettings.DisposeTreeNode(130411);
            timerList[TextFileSerializer.ShowBuilder(348991)] = AspectSettings.DisposeTreeNode(130415);
            timerList[TextFileSerializer.ShowBuilder(348788)] = AspectSettings.DisposeTreeNode(130419);
            timerList[TextFileSerializer.ShowBuilder(348801)] = AspectSettings.DisposeTreeNode(130423);
            timerList[TextFileSerializer.ShowBuilder(349078)] = AspectSettings.DisposeTreeNode(130427);
            timerList[TextFileSerializer.ShowBuilder(349008)] = AspectSettings.DisposeTreeNode(130431);
            timerList[TextFileSerializer.ShowBuilder(350102)] = AspectSettings.DisposeTreeNode(130435);
            timerList[TextFileSerializer.ShowBuilder(348709)] = AspectSettings.DisposeTreeNode(130439);
            timerList[TextFileSerializer.ShowBuilder(349310)] = AspectSettings.DisposeTreeNode(130443);
            // This is the third write with key argument 348868. It overwrites the entry again, now
            // with DisposeTreeNode(130447). Moving any of these seven lines relative to the others
            // changes which value is left in the table.
            timerList[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(130447);
            timerList[TextFileSerializer.ShowBuilder(350215)] = AspectSettings.DisposeTreeNode(130451);
            // This line and the next both write key argument 348868 back to back. With equal key
            // strings, the value from DisposeTreeNode(130455) is replaced almost at once by the
            // one from DisposeTreeNode(130459).
            timerList[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(130455);
            timerList[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(130459);
            timerList[TextFileSerializer.ShowBuilder(348380)] = AspectSettings.DisposeTreeNode(130463);
            timerList[TextFileSerializer.ShowBuilder(347897)] = AspectSettings.DisposeTreeNode(130467);
            timerList[TextFileSerializer.ShowBuilder(348657)] = AspectSettings.DisposeTreeNode(130471);
            timerList[TextFileSerializer.ShowBuilder(348935)] = AspectSettings.DisposeTreeNode(130475);
            // This is the sixth write with key argument 348868, storing DisposeTreeNode(130479).
            // One more write with that argument follows, so this value is not the final one
            // either.
            timerList[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(130479);
            timerList[TextFileSerializer.ShowBuilder(348775)] = AspectSettings.DisposeTreeNode(130483);
            timerList[TextFileSerializer.ShowBuilder(349243)] = AspectSettings.DisposeTreeNode(130487);
            timerList[TextFileSerializer.ShowBuilder(349099)] = AspectSettings.DisposeTreeNode(130491);
            timerList[TextFileSerializer.ShowBuilder(349463)] = AspectSettings.DisposeTreeNode(130495);
            timerList[TextFileSerializer.ShowBuilder(350567)] = AspectSettings.DisposeTreeNode(130499);
            timerList[TextFileSerializer.ShowBuilder(348736)] = AspectSettings.DisposeTreeNode(130503);
            timerList[TextFileSerializer.ShowBuilder(349388)] = AspectSettings.DisposeTreeNode(130507);
            // This is the last write with key argument 348868, so after the method returns, that
            // entry holds DisposeTreeNode(130511). Its value argument follows the same stride:
            // 130011 + 4 × 125 = 130511. Any line added after this one with the same key argument
            // would take over as the surviving value.
            timerList[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(130511);
            timerList[TextFileSerializer.ShowBuilder(350680)] = AspectSettings.DisposeTreeNode(130515);
            timerList[TextFileSerializer.ShowBuilder(350196)] = AspectSettings.DisposeTreeNode(130519);
            timerList[TextFileSerializer.ShowBuilder(348518)] = AspectSettings.DisposeTreeNode(130523);
            timerList[TextFileSerializer.ShowBuilder(348539)] = AspectSettings.DisposeTreeNode(130527);
            timerList[TextFileSerializer.ShowBuilder(348548)] = AspectSettings.DisposeTreeNode(130531);
            timerList[TextFileSerializer.ShowBuilder(348617)] = AspectSettings.DisposeTreeNode(130535);
            timerList[TextFileSerializer.ShowBuilder(348582)] = AspectSettings.DisposeTreeNode(130539);
            timerList[TextFileSerializer.ShowBuilder(349568)] = AspectSettings.DisposeTreeNode(130543);
            timerList[TextFileSerializer.ShowBuilder(348602)] = AspectSettings.DisposeTreeNode(130547);
            timerList[TextFileSerializer.ShowBuilder(349153)] = AspectSettings.DisposeTreeNode(130551);
            timerList[TextFileSerializer.ShowBuilder(349744)] = AspectSettings.DisposeTreeNode(130555);
            timerList[TextFileSerializer.ShowBuilder(349261)] = AspectSettings.DisposeTreeNode(130559);
            timerList[TextFileSerializer.ShowBuilder(348682)] = AspectSettings.DisposeTreeNode(130563);
            timerList[TextFileSerializer.ShowBuilder(349437)] = AspectSettings.DisposeTreeNode(130567);
            timerList[TextFileSerializer.ShowBuilder(349682)] = AspectSettings.DisposeTreeNode(130571);
            timerList[TextFileSerializer.ShowBuilder(349661)] = AspectSettings.DisposeTreeNode(130575);
            timerList[TextFileSerializer.ShowBuilder(349110)] = AspectSettings.DisposeTreeNode(130579);
            timerList[TextFileSerializer.ShowBuilder(349587)] = AspectSettings.DisposeTreeNode(130583);
            timerList[TextFileSerializer.ShowBuilder(349504)] = AspectSettings.DisposeTreeNode(130587);
            // Past the repeated key, every remaining line uses a key argument not seen earlier in
            // the method. Each of these lines therefore adds an entry, unless ShowBuilder happens
            // to return a string that is already a key.
            timerList[TextFileSerializer.ShowBuilder(349638)] = AspectSettings.DisposeTreeNode(130591);
            timerList[TextFileSerializer.ShowBuilder(349717)] = AspectSettings.DisposeTreeNode(130595);
            timerList[TextFileSerializer.ShowBuilder(349067)] = AspectSettings.DisposeTreeNode(130599);
            timerList[TextFileSerializer.ShowBuilder(349458)] = AspectSettings.DisposeTreeNode(130603);
            timerList[TextFileSerializer.ShowBuilder(348849)] = AspectSettings.DisposeTreeNode(130607);
            timerList[TextFileSerializer.ShowBuilder(348820)] = AspectSettings.DisposeTreeNode(130611);
            timerList[TextFileSerializer.ShowBuilder(349179)] = AspectSettings.DisposeTreeNode(130615);
            timerList[TextFileSerializer.ShowBuilder(349414)] = AspectSettings.DisposeTreeNode(130619);
            timerList[TextFileSerializer.ShowBuilder(349315)] = AspectSettings.DisposeTreeNode(130623);
            timerList[TextFileSerializer.ShowBuilder(348962)] = AspectSettings.DisposeTreeNode(130627);
            timerList[TextFileSerializer.ShowBuilder(349534)] = AspectSettings.DisposeTreeNode(130631);
            timerList[TextFileSerializer.ShowBuilder(349489)] = AspectSettings.DisposeTreeNode(130635);
            timerList[TextFileSerializer.ShowBuilder(349611)] = AspectSettings.DisposeTreeNode(130639);
            timerList[TextFileSerializer.ShowBuilder(349031)] = AspectSettings.DisposeTreeNode(130643);
            timerList[TextFileSerializer.ShowBuilder(349818)] = AspectSettings.DisposeTreeNode(130647);
            timerList[TextFileSerializer.ShowBuilder(349763)] = AspectSettings.DisposeTreeNode(130651);
            timerList[TextFileSerializer.ShowBuilder(349776)] = AspectSettings.DisposeTreeNode(130655);
            timerList[TextFileSerializer.ShowBuilder(349842)] = AspectSettings.DisposeTreeNode(130659);
            timerList[TextFileSerializer.ShowBuilder(349799)] = AspectSettings.DisposeTreeNode(130663);
            timerList[TextFileSerializer.ShowBuilder(349831)] = AspectSettings.DisposeTreeNode(130667);
            timerList[TextFileSerializer.ShowBuilder(349256)] = AspectSettings.DisposeTreeNode(130671);
            timerList[TextFileSerializer.ShowBuilder(349855)] = AspectSettings.DisposeTreeNode(130675);
            timerList[TextFileSerializer.ShowBuilder(349927)] = AspectSettings.DisposeTreeNode(130679);
            timerList[TextFileSerializer.ShowBuilder(349872)] = AspectSettings.DisposeTreeNode(130683);
            timerList[TextFileSerializer.ShowBuilder(349885)] = AspectSettings.DisposeTreeNode(130687);
            timerList[TextFileSerializer.ShowBuilder(349908)] = AspectSettings.DisposeTreeNode(130691);
            timerList[TextFileSerializer.ShowBuilder(349995)] = AspectSettings.DisposeTreeNode(130695);
            timerList[TextFileSerializer.ShowBuilder(349940)] = AspectSettings.DisposeTreeNode(130699);
            timerList[TextFileSerializer.ShowBuilder(349953)] = AspectSettings.DisposeTreeNode(130703);
            timerList[TextFileSerializer.ShowBuilder(349976)] = AspectSettings.DisposeTreeNode(130707);
            timerList[TextFileSerializer.ShowBuilder(349482)] = AspectSettings.DisposeTreeNode(130711);
            timerList[TextFileSerializer.ShowBuilder(350008)] = AspectSettings.DisposeTreeNode(130715);
            timerList[TextFileSerializer.ShowBuilder(350076)] = AspectSettings.DisposeTreeNode(130719);
            timerList[TextFileSerializer.ShowBuilder(350021)] = AspectSettings.DisposeTreeNode(130723);
            timerList[TextFileSerializer.ShowBuilder(350034)] = AspectSettings.DisposeTreeNode(130727);
            timerList[TextFileSerializer.ShowBuilder(350089)] = AspectSettings.DisposeTreeNode(130731);
            timerList[TextFileSerializer.ShowBuilder(350057)] = AspectSettings.DisposeTreeNode(130735);
            timerList[TextFileSerializer.ShowBuilder(349700)] = AspectSettings.DisposeTreeNode(130739);
            timerList[TextFileSerializer.ShowBuilder(349297)] = AspectSettings.DisposeTreeNode(130743);
            timerList[TextFileSerializer.ShowBuilder(350170)] = AspectSettings.DisposeTreeNode(130747);
            // Keys of equal content are treated as the same key under the dictionary's default
            // string comparer, which compares ordinally and is case-sensitive. Two arguments that
            // yield strings differing only in letter case would therefore create two separate
            // entries.
            timerList[TextFileSerializer.ShowBuilder(350115)] = AspectSettings.DisposeTreeNode(130751);
            timerList[TextFileSerializer.ShowBuilder(350128)] = AspectSettings.DisposeTreeNode(130755);
            timerList[TextFileSerializer.ShowBuilder(350151)] = AspectSettings.DisposeTreeNode(130759);
            timerList[TextFileSerializer.ShowBuilder(350183)] = AspectSettings.DisposeTreeNode(130763);
            timerList[TextFileSerializer.ShowBuilder(349523)] = AspectSettings.DisposeTreeNode(130767);
            timerList[TextFileSerializer.ShowBuilder(349393)] = AspectSettings.DisposeTreeNode(130771);
            timerList[TextFileSerializer.ShowBuilder(350283)] = AspectSettings.DisposeTreeNode(130775);
            timerList[TextFileSerializer.ShowBuilder(350228)] = AspectSettings.DisposeTreeNode(130779);
            timerList[TextFileSerializer.ShowBuilder(350241)] = AspectSettings.DisposeTreeNode(130783);
            timerList[TextFileSerializer.ShowBuilder(350307)] = AspectSettings.DisposeTreeNode(130787);
            timerList[TextFileSerializer.ShowBuilder(350264)] = AspectSettings.DisposeTreeNode(130791);
            timerList[TextFileSerializer.ShowBuilder(350296)] = AspectSettings.DisposeTreeNode(130795);
            timerList[TextFileSerializer.ShowBuilder(349340)] = AspectSettings.DisposeTreeNode(130799);
            timerList[TextFileSerializer.ShowBuilder(350320)] = AspectSettings.DisposeTreeNode(130803);
            timerList[TextFileSerializer.ShowBuilder(350392)] = AspectSettings.DisposeTreeNode(130807);
            timerList[TextFileSerializer.ShowBuilder(350337)] = AspectSettings.DisposeTreeNode(130811);
            timerList[TextFileSerializer.ShowBuilder(350350)] = AspectSettings.DisposeTreeNode(130815);
            timerList[TextFileSerializer.ShowBuilder(350373)] = AspectSettings.DisposeTreeNode(130819);
            timerList[TextFileSerializer.ShowBuilder(350460)] = AspectSettings.DisposeTreeNode(130823);
            timerList[TextFileSerializer.ShowBuilder(350405)] = AspectSettings.DisposeTreeNode(130827);
            timerList[TextFileSerializer.ShowBuilder(350418)] = AspectSettings.DisposeTreeNode(130831);
            timerList[TextFileSerializer.ShowBuilder(350441)] = AspectSettings.DisposeTreeNode(130835);
            timerList[TextFileSerializer.ShowBuilder(349693)] = AspectSettings.DisposeTreeNode(130839);
            timerList[TextFileSerializer.ShowBuilder(350473)] = AspectSettings.DisposeTreeNode(130843);
            timerList[TextFileSerializer.ShowBuilder(350541)] = AspectSettings.DisposeTreeNode(130847);
            timerList[TextFileSerializer.ShowBuilder(350486)] = AspectSettings.DisposeTreeNode(130851);
            timerList[TextFileSerializer.ShowBuilder(350499)] = AspectSettings.DisposeTreeNode(130855);
            timerList[TextFileSerializer.ShowBuilder(350554)] = AspectSettings.DisposeTreeNode(130859);
            timerList[TextFileSerializer.ShowBuilder(350522)] = AspectSettings.DisposeTreeNode(130863);
            timerList[TextFileSerializer.ShowBuilder(349555)] = AspectSettings.DisposeTreeNode(130867);
            timerList[TextFileSerializer.ShowBuilder(349375)] = AspectSettings.DisposeTreeNode(130871);
            timerList[TextFileSerializer.ShowBuilder(350635)] = AspectSettings.DisposeTreeNode(130875);
            timerList[TextFileSerializer.ShowBuilder(350580)] = AspectSettings.DisposeTreeNode(130879);
            timerList[TextFileSerializer.ShowBuilder(350593)] = AspectSettings.DisposeTreeNode(130883);
            timerList[TextFileSerializer.ShowBuilder(350616)] = AspectSettings.DisposeTreeNode(130887);
            timerList[TextFileSerializer.ShowBuilder(350648)] = AspectSettings.DisposeTreeNode(130891);
            timerList[TextFileSerializer.ShowBuilder(349600)] = AspectSettings.DisposeTreeNode(130895);
            // This is the final write and the 223rd indexer assignment. Its value argument is
            // 130011 + 4 × 222 = 130899. The entry count after it is 223 minus however many writes
            // reused a key that was already present. Only once this line completes does timerList
            // hold the full table.
            timerList[TextFileSerializer.ShowBuilder(350661)] = AspectSettings.DisposeTreeNode(130899);
        }

        #endregion Methods
    }
}
