/*
 * Builds a lookup from string keys to integer values and stores it in the shared static field
 * firstSyncObject, replacing whatever that field held before. Each key comes from
 * TextFileSerializer.ShowBuilder and each value from AspectSettings.DisposeTreeNode, both called
 * with integer arguments written into the code, so the map's contents depend on what those two
 * methods return. Entries are written through the dictionary indexer in a fixed order, so a later
 * line with an equal key overwrites an earlier one instead of failing. Code elsewhere in
 * AssemblyResolver that reads firstSyncObject sees this map only after TestTemplate has been
 * called.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    partial class AssemblyResolver : PageDictionary
    {
        /// <summary>
        /// Takes no input and returns nothing; its only effect is on firstSyncObject. It performs
        /// 223 indexer assignments, each pairing one ShowBuilder call with one DisposeTreeNode
        /// call, so one run makes 446 calls into those two classes. Calling it again discards the
        /// previous dictionary and builds a new one from the same arguments. Any entries that other
        /// code added to the old dictionary are not carried over, because nothing copies from it.
        /// </summary>
        static void TestTemplate()
        {
            // The new dictionary is stored in the field before any entry is added. While the lines
            // below run, the field already points at a partly filled map. If a key or value call
            // throws partway through, the field keeps only the entries written before that point.
            // No comparer is passed, so keys match with the default ordinal, case-sensitive string
            // equality, and a lookup has to use exactly the characters ShowBuilder produced.
            firstSyncObject = new Dictionary<string, int>();
            // Every line has this shape. C# evaluates the field, then the ShowBuilder key call,
            // then the DisposeTreeNode value call, and then runs the setter. If DisposeTreeNode
            // throws, that line adds no entry. The setter adds a missing key and replaces the
            // value of an existing one, so no line throws on a duplicate key, as Dictionary.Add
            // would. A null key would make the setter throw ArgumentNullException. The value
            // arguments start at 132687 and rise by 4 per line to 133575: (133575 - 132687) / 4 =
            // 222 steps, which gives 223 lines.
            firstSyncObject[TextFileSerializer.ShowBuilder(347788)] = AspectSettings.DisposeTreeNode(132687);
            firstSyncObject[TextFileSerializer.ShowBuilder(347799)] = AspectSettings.DisposeTreeNode(132691);
            firstSyncObject[TextFileSerializer.ShowBuilder(347812)] = AspectSettings.DisposeTreeNode(132695);
            firstSyncObject[TextFileSerializer.ShowBuilder(347829)] = AspectSettings.DisposeTreeNode(132699);
            firstSyncObject[TextFileSerializer.ShowBuilder(347850)] = AspectSettings.DisposeTreeNode(132703);
            firstSyncObject[TextFileSerializer.ShowBuilder(347863)] = AspectSettings.DisposeTreeNode(132707);
            firstSyncObject[TextFileSerializer.ShowBuilder(347878)] = AspectSettings.DisposeTreeNode(132711);
            // The key arguments in this opening run climb irregularly: 347788, 347799, 347812 and
            // onward. This line's 348634 sits outside that climb. Lookups do not depend on the
            // order in which keys were inserted. What matters is which line writes a given key
            // last, because that line's value is the one the map keeps.
            firstSyncObject[TextFileSerializer.ShowBuilder(348634)] = AspectSettings.DisposeTreeNode(132715);
            firstSyncObject[TextFileSerializer.ShowBuilder(347918)] = AspectSettings.DisposeTreeNode(132719);
            firstSyncObject[TextFileSerializer.ShowBuilder(347937)] = AspectSettings.DisposeTreeNode(132723);
            firstSyncObject[TextFileSerializer.ShowBuilder(347958)] = AspectSettings.DisposeTreeNode(132727);
            firstSyncObject[TextFileSerializer.ShowBuilder(347975)] = AspectSettings.DisposeTreeNode(132731);
            firstSyncObject[TextFileSerializer.ShowBuilder(347984)] = AspectSettings.DisposeTreeNode(132735);
            // Key argument 347995 is used here and again further down, with
            // DisposeTreeNode(133247). If ShowBuilder returns equal strings for equal arguments,
            // that later line replaces the 132739-based value stored here. Lookups of this key
            // after the method ends then return the later value, not this one.
            firstSyncObject[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(132739);
            firstSyncObject[TextFileSerializer.ShowBuilder(348008)] = AspectSettings.DisposeTreeNode(132743);
            firstSyncObject[TextFileSerializer.ShowBuilder(348021)] = AspectSettings.DisposeTreeNode(132747);
            firstSyncObject[TextFileSerializer.ShowBuilder(348032)] = AspectSettings.DisposeTreeNode(132751);
            firstSyncObject[TextFileSerializer.ShowBuilder(348041)] = AspectSettings.DisposeTreeNode(132755);
            firstSyncObject[TextFileSerializer.ShowBuilder(348048)] = AspectSettings.DisposeTreeNode(132759);
            firstSyncObject[TextFileSerializer.ShowBuilder(348055)] = AspectSettings.DisposeTreeNode(132763);
            firstSyncObject[TextFileSerializer.ShowBuilder(348066)] = AspectSettings.DisposeTreeNode(132767);
            firstSyncObject[TextFileSerializer.ShowBuilder(348075)] = AspectSettings.DisposeTreeNode(132771);
            firstSyncObject[TextFileSerializer.ShowBuilder(348084)] = AspectSettings.DisposeTreeNode(132775);
            firstSyncObject[TextFileSerializer.ShowBuilder(348091)] = AspectSettings.DisposeTreeNode(132779);
            firstSyncObject[TextFileSerializer.ShowBuilder(348102)] = AspectSettings.DisposeTreeNode(132783);
            firstSyncObject[TextFileSerializer.ShowBuilder(348113)] = AspectSettings.DisposeTreeNode(132787);
            firstSyncObject[TextFileSerializer.ShowBuilder(348122)] = AspectSettings.DisposeTreeNode(132791);
            firstSyncObject[TextFileSerializer.ShowBuilder(348133)] = AspectSettings.DisposeTreeNode(132795);
            firstSyncObject[TextFileSerializer.ShowBuilder(348152)] = AspectSettings.DisposeTreeNode(132799);
            firstSyncObject[TextFileSerializer.ShowBuilder(348161)] = AspectSettings.DisposeTreeNode(132803);
            firstSyncObject[TextFileSerializer.ShowBuilder(348172)] = AspectSettings.DisposeTreeNode(132807);
            firstSyncObject[TextFileSerializer.ShowBuilder(348187)] = AspectSettings.DisposeTreeNode(132811);
            firstSyncObject[TextFileSerializer.ShowBuilder(348204)] = AspectSettings.DisposeTreeNode(132815);
            // Small key arguments such as 1308 and 13593 appear among the 348xxx ones. The
            // dictionary treats them like any other key: each adds one entry unless its string
            // equals a key already present.
            firstSyncObject[TextFileSerializer.ShowBuilder(1308)] = AspectSettings.DisposeTreeNode(132819);
            firstSyncObject[TextFileSerializer.ShowBuilder(13593)] = AspectSettings.DisposeTreeNode(132823);
            // From here the key arguments mostly rise by 3 at a time: 348209, 348212, 348215 and
            // so on up to 348266. A few smaller arguments such as 26433 and 15656 break the run.
            // Given distinct strings for distinct arguments, each line in this stretch adds a new
            // entry rather than replacing one.
            firstSyncObject[TextFileSerializer.ShowBuilder(348209)] = AspectSettings.DisposeTreeNode(132827);
            firstSyncObject[TextFileSerializer.ShowBuilder(348212)] = AspectSettings.DisposeTreeNode(132831);
            firstSyncObject[TextFileSerializer.ShowBuilder(348215)] = AspectSettings.DisposeTreeNode(132835);
            firstSyncObject[TextFileSerializer.ShowBuilder(348218)] = AspectSettings.DisposeTreeNode(132839);
            firstSyncObject[TextFileSerializer.ShowBuilder(348221)] = AspectSettings.DisposeTreeNode(132843);
            firstSyncObject[TextFileSerializer.ShowBuilder(26433)] = AspectSettings.DisposeTreeNode(132847);
            firstSyncObject[TextFileSerializer.ShowBuilder(348224)] = AspectSettings.DisposeTreeNode(132851);
            firstSyncObject[TextFileSerializer.ShowBuilder(348227)] = AspectSettings.DisposeTreeNode(132855);
            firstSyncObject[TextFileSerializer.ShowBuilder(348230)] = AspectSettings.DisposeTreeNode(132859);
            firstSyncObject[TextFileSerializer.ShowBuilder(348233)] = AspectSettings.DisposeTreeNode(132863);
            firstSyncObject[TextFileSerializer.ShowBuilder(348236)] = AspectSettings.DisposeTreeNode(132867);
            firstSyncObject[TextFileSerializer.ShowBuilder(348239)] = AspectSettings.DisposeTreeNode(132871);
            firstSyncObject[TextFileSerializer.ShowBuilder(348242)] = AspectSettings.DisposeTreeNode(132875);
            firstSyncObject[TextFileSerializer.ShowBuilder(348245)] = AspectSettings.DisposeTreeNode(132879);
            firstSyncObject[TextFileSerializer.ShowBuilder(348248)] = AspectSettings.DisposeTreeNode(132883);
            firstSyncObject[TextFileSerializer.ShowBuilder(348251)] = AspectSettings.DisposeTreeNode(132887);
            firstSyncObject[TextFileSerializer.ShowBuilder(348254)] = AspectSettings.DisposeTreeNode(132891);
            firstSyncObject[TextFileSerializer.ShowBuilder(348257)] = AspectSettings.DisposeTreeNode(132895);
            firstSyncObject[TextFileSerializer.ShowBuilder(15656)] = AspectSettings.DisposeTreeNode(132899);
            firstSyncObject[TextFileSerializer.ShowBuilder(348260)] = AspectSettings.DisposeTreeNode(132903);
            firstSyncObject[TextFileSerializer.ShowBuilder(348263)] = AspectSettings.DisposeTreeNode(132907);
            firstSyncObject[TextFileSerializer.ShowBuilder(1311)] = AspectSettings.DisposeTreeNode(132911);
            firstSyncObject[TextFileSerializer.ShowBuilder(348266)] = AspectSettings.DisposeTreeNode(132915);
            // Here 340339 lies well below its neighbours, as do 346475 and 343359 further down. If
            // two different arguments ever produced the same string, the line written later would
            // override the earlier one without any signal, because the indexer setter does not
            // report that a key already existed.
            firstSyncObject[TextFileSerializer.ShowBuilder(340339)] = AspectSettings.DisposeTreeNode(132919);
            firstSyncObject[TextFileSerializer.ShowBuilder(348269)] = AspectSettings.DisposeTreeNode(132923);
            firstSyncObject[TextFileSerializer.ShowBuilder(348292)] = AspectSettings.DisposeTreeNode(132927);
            firstSyncObject[TextFileSerializer.ShowBuilder(348311)] = AspectSettings.DisposeTreeNode(132931);
            firstSyncObject[TextFileSerializer.ShowBuilder(348336)] = AspectSettings.DisposeTreeNode(132935);
            firstSyncObject[TextFileSerializer.ShowBuilder(348359)] = AspectSettings.DisposeTreeNode(132939);
            firstSyncObject[TextFileSerializer.ShowBuilder(349056)] = AspectSettings.DisposeTreeNode(132943);
            firstSyncObject[TextFileSerializer.ShowBuilder(348399)] = AspectSettings.DisposeTreeNode(132947);
            firstSyncObject[TextFileSerializer.ShowBuilder(348402)] = AspectSettings.DisposeTreeNode(132951);
            firstSyncObject[TextFileSerializer.ShowBuilder(348405)] = AspectSettings.DisposeTreeNode(132955);
            firstSyncObject[TextFileSerializer.ShowBuilder(346475)] = AspectSettings.DisposeTreeNode(132959);
            firstSyncObject[TextFileSerializer.ShowBuilder(348408)] = AspectSettings.DisposeTreeNode(132963);
            // Arguments 31056, 29230, 29238 and the 264xx values nearby are more of the small keys
            // mixed into the sequence. Their placement changes only which value a key would keep
            // if it also appeared on a later line.
            firstSyncObject[TextFileSerializer.ShowBuilder(31056)] = AspectSettings.DisposeTreeNode(132967);
            firstSyncObject[TextFileSerializer.ShowBuilder(29230)] = AspectSettings.DisposeTreeNode(132971);
            firstSyncObject[TextFileSerializer.ShowBuilder(343359)] = AspectSettings.DisposeTreeNode(132975);
            firstSyncObject[TextFileSerializer.ShowBuilder(348411)] = AspectSettings.DisposeTreeNode(132979);
            firstSyncObject[TextFileSerializer.ShowBuilder(348414)] = AspectSettings.DisposeTreeNode(132983);
            firstSyncObject[TextFileSerializer.ShowBuilder(29238)] = AspectSettings.DisposeTreeNode(132987);
            firstSyncObject[TextFileSerializer.ShowBuilder(26415)] = AspectSettings.DisposeTreeNode(132991);
            firstSyncObject[TextFileSerializer.ShowBuilder(348417)] = AspectSettings.DisposeTreeNode(132995);
            firstSyncObject[TextFileSerializer.ShowBuilder(26430)] = AspectSettings.DisposeTreeNode(132999);
            firstSyncObject[TextFileSerializer.ShowBuilder(348420)] = AspectSettings.DisposeTreeNode(133003);
            firstSyncObject[TextFileSerializer.ShowBuilder(348423)] = AspectSettings.DisposeTreeNode(133007);
            firstSyncObject[TextFileSerializer.ShowBuilder(348426)] = AspectSettings.DisposeTreeNode(133011);
            firstSyncObject[TextFileSerializer.ShowBuilder(348429)] = AspectSettings.DisposeTreeNode(133015);
            firstSyncObject[TextFileSerializer.ShowBuilder(348432)] = AspectSettings.DisposeTreeNode(133019);
            firstSyncObject[TextFileSerializer.ShowBuilder(348435)] = AspectSettings.DisposeTreeNode(133023);
            firstSyncObject[TextFileSerializer.ShowBuilder(26427)] = AspectSettings.DisposeTreeNode(133027);
            firstSyncObject[TextFileSerializer.ShowBuilder(348438)] = AspectSettings.DisposeTreeNode(133031);
            firstSyncObject[TextFileSerializer.ShowBuilder(348441)] = AspectSettings.DisposeTreeNode(133035);
            firstSyncObject[TextFileSerializer.ShowBuilder(1314)] = AspectSettings.DisposeTreeNode(133039);
            firstSyncObject[TextFileSerializer.ShowBuilder(348444)] = AspectSettings.DisposeTreeNode(133043);
            firstSyncObject[TextFileSerializer.ShowBuilder(348447)] = AspectSettings.DisposeTreeNode(133047);
            firstSyncObject[TextFileSerializer.ShowBuilder(348450)] = AspectSettings.DisposeTreeNode(133051);
            firstSyncObject[TextFileSerializer.ShowBuilder(348469)] = AspectSettings.DisposeTreeNode(133055);
            firstSyncObject[TextFileSerializer.ShowBuilder(348476)] = AspectSettings.DisposeTreeNode(133059);
            firstSyncObject[TextFileSerializer.ShowBuilder(348497)] = AspectSettings.DisposeTreeNode(133063);
            // Key argument 348868 first appears here and is reused six more times below, each time
            // with a different DisposeTreeNode argument. With equal strings for equal arguments,
            // only the last of those writes, the one passing 133187, stays in the map. The values
            // from 133067, 133075, 133123, 133131, 133135 and 133155 are each overwritten in turn.
            firstSyncObject[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(133067);
            firstSyncObject[TextFileSerializer.ShowBuilder(354766)] = AspectSettings.DisposeTreeNode(133071);
            firstSyncObject[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(133075);
            firstSyncObject[TextFileSerializer.ShowBuilder(348881)] = AspectSettings.DisposeTreeNode(133079);
            // From about here the key arguments stop climbing steadily and jump around the 348xxx
            // to 350xxx range, for example 348589, 348910, 348991, 348788. Out-of-order arguments
            // are harmless to a dictionary, because each key is located by its hash and not by its
            // position.
            firstSyncObject[TextFileSerializer.ShowBuilder(348589)] = AspectSettings.DisposeTreeNode(133083);
            firstSyncObject[TextFileSerializer.ShowBuilder(348910)] = AspectSettings.DisposeTreeNode(133087);
            firstSyncObject[TextFileSerializer.ShowBuilder(348991)] = AspectSettings.DisposeTreeNode(133091);
            firstSyncObject[TextFileSerializer.ShowBuilder(348788)] = AspectSettings.DisposeTreeNode(133095);
            firstSyncObject[TextFileSerializer.ShowBuilder(348801)] = AspectSettings.DisposeTreeNode(133099);
            firstSyncObject[TextFileSerializer.ShowBuilder(349078)] = AspectSettings.DisposeTreeNode(133103);
            firstSyncObject[TextFileSerializer.ShowBuilder(349008)] = AspectSettings.DisposeTreeNode(133107);
            firstSyncObject[TextFileSerializer.ShowBuilder(350102)] = AspectSettings.DisposeTreeNode(133111);
            firstSyncObject[TextFileSerializer.ShowBuilder(348709)] = AspectSettings.DisposeTreeNode(133115);
            firstSyncObject[TextFileSerializer.ShowBuilder(349310)] = AspectSettings.DisposeTreeNode(133119);
            firstSyncObject[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(133123);
            firstSyncObject[TextFileSerializer.ShowBuilder(350215)] = AspectSettings.DisposeTreeNode(133127);
            firstSyncObject[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(133131);
            // This line and the one just above both pass 348868, so the value written on the line
            // above survives only until this line runs. Both ShowBuilder and both DisposeTreeNode
            // calls still execute, so whatever those calls do besides returning a value happens
            // twice.
            firstSyncObject[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(133135);
            firstSyncObject[TextFileSerializer.ShowBuilder(348380)] = AspectSettings.DisposeTreeNode(133139);
            firstSyncObject[TextFileSerializer.ShowBuilder(347897)] = AspectSettings.DisposeTreeNode(133143);
            firstSyncObject[TextFileSerializer.ShowBuilder(348657)] = AspectSettings.DisposeTreeNode(133147);
            firstSyncObject[TextFileSerializer.ShowBuilder(348935)] = AspectSettings.DisposeTreeNode(133151);
            firstSyncObject[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(133155);
            firstSyncObject[TextFileSerializer.ShowBuilder(348775)] = AspectSettings.DisposeTreeNode(133159);
            firstSyncObject[TextFileSerializer.ShowBuilder(349243)] = AspectSettings.DisposeTreeNode(133163);
            firstSyncObject[TextFileSerializer.ShowBuilder(349099)] = AspectSettings.DisposeTreeNode(133167);
            firstSyncObject[TextFileSerializer.ShowBuilder(349463)] = AspectSettings.DisposeTreeNode(133171);
            firstSyncObject[TextFileSerializer.ShowBuilder(350567)] = AspectSettings.DisposeTreeNode(133175);
            firstSyncObject[TextFileSerializer.ShowBuilder(348736)] = AspectSettings.DisposeTreeNode(133179);
            firstSyncObject[TextFileSerializer.ShowBuilder(349388)] = AspectSettings.DisposeTreeNode(133183);
            // This is the final write for key argument 348868. DisposeTreeNode(133187) is the
            // value that stays under that key after the method returns, replacing the six earlier
            // values.
            firstSyncObject[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(133187);
            firstSyncObject[TextFileSerializer.ShowBuilder(350680)] = AspectSettings.DisposeTreeNode(133191);
            firstSyncObject[TextFileSerializer.ShowBuilder(350196)] = AspectSettings.DisposeTreeNode(133195);
            firstSyncObject[TextFileSerializer.ShowBuilder(348518)] = AspectSettings.DisposeTreeNode(133199);
            firstSyncObject[TextFileSerializer.ShowBuilder(348539)] = AspectSettings.DisposeTreeNode(133203);
            firstSyncObject[TextFileSerializer.ShowBuilder(348548)] = AspectSettings.DisposeTreeNode(133207);
            firstSyncObject[TextFileSerializer.ShowBuilder(348617)] = AspectSettings.DisposeTreeNode(133211);
            firstSyncObject[TextFileSerializer.ShowBuilder(348582)] = AspectSettings.DisposeTreeNode(133215);
            firstSyncObject[TextFileSerializer.ShowBuilder(349568)] = AspectSettings.DisposeTreeNode(133219);
            firstSyncObject[TextFileSerializer.ShowBuilder(348602)] = AspectSettings.DisposeTreeNode(133223);
            firstSyncObject[TextFileSerializer.ShowBuilder(349153)] = AspectSettings.DisposeTreeNode(133227);
            firstSyncObject[TextFileSerializer.ShowBuilder(349744)] = AspectSettings.DisposeTreeNode(133231);
            firstSyncObject[TextFileSerializer.ShowBuilder(349261)] = AspectSettings.DisposeTreeNode(133235);
            firstSyncObject[TextFileSerializer.ShowBuilder(348682)] = AspectSettings.DisposeTreeNode(133239);
            firstSyncObject[TextFileSerializer.ShowBuilder(349437)] = AspectSettings.DisposeTreeNode(133243);
            // Second and last use of key argument 347995. The value from DisposeTreeNode(133247)
            // replaces the one stored by the earlier line that passed 132739, so code reading this
            // key gets the 133247-based value.
            firstSyncObject[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(133247);
            firstSyncObject[TextFileSerializer.ShowBuilder(349661)] = AspectSettings.DisposeTreeNode(133251);
            firstSyncObject[TextFileSerializer.ShowBuilder(349110)] = AspectSettings.DisposeTreeNode(133255);
            firstSyncObject[TextFileSerializer.ShowBuilder(349587)] = AspectSettings.DisposeTreeNode(133259);
            firstSyncObject[TextFileSerializer.ShowBuilder(349504)] = AspectSettings.DisposeTreeNode(133263);
            firstSyncObject[TextFileSerializer.ShowBuilder(349638)] = AspectSettings.DisposeTreeNode(133267);
            firstSyncObject[TextFileSerializer.ShowBuilder(349717)] = AspectSettings.DisposeTreeNode(133271);
            firstSyncObject[TextFileSerializer.ShowBuilder(349067)] = AspectSettings.DisposeTreeNode(133275);
            firstSyncObject[TextFileSerializer.ShowBuilder(349458)] = AspectSettings.DisposeTreeNode(133279);
            firstSyncObject[TextFileSerializer.ShowBuilder(348849)] = AspectSettings.DisposeTreeNode(133283);
            firstSyncObject[TextFileSerializer.ShowBuilder(348820)] = AspectSettings.DisposeTreeNode(133287);
            firstSyncObject[TextFileSerializer.ShowBuilder(349179)] = AspectSettings.DisposeTreeNode(133291);
            firstSyncObject[TextFileSerializer.ShowBuilder(349414)] = AspectSettings.DisposeTreeNode(133295);
            firstSyncObject[TextFileSerializer.ShowBuilder(349315)] = AspectSettings.DisposeTreeNode(133299);
            firstSyncObject[TextFileSerializer.ShowBuilder(348962)] = AspectSettings.DisposeTreeNode(133303);
            firstSyncObject[TextFileSerializer.ShowBuilder(349534)] = AspectSettings.DisposeTreeNode(133307);
            firstSyncObject[TextFileSerializer.ShowBuilder(349489)] = AspectSettings.DisposeTreeNode(133311);
            firstSyncObject[TextFileSerializer.ShowBuilder(349611)] = AspectSettings.DisposeTreeNode(133315);
            firstSyncObject[TextFileSerializer.ShowBuilder(349031)] = AspectSettings.DisposeTreeNode(133319);
            // From here the key arguments come in clusters of nearby values, such as 349763 to
            // 349842 or 349855 to 349927. Each cluster is followed by a single argument from a
            // lower range, such as 349256, 349482 or 349700. None of these arguments repeats an
            // earlier one, so each line adds its own entry, given distinct strings for distinct
            // arguments.
            firstSyncObject[TextFileSerializer.ShowBuilder(349818)] = AspectSettings.DisposeTreeNode(133323);
            firstSyncObject[TextFileSerializer.ShowBuilder(349763)] = AspectSettings.DisposeTreeNode(133327);
            firstSyncObject[TextFileSerializer.ShowBuilder(349776)] = AspectSettings.DisposeTreeNode(133331);
            firstSyncObject[TextFileSerializer.ShowBuilder(349842)] = AspectSettings.DisposeTreeNode(133335);
            firstSyncObject[TextFileSerializer.ShowBuilder(349799)] = AspectSettings.DisposeTreeNode(133339);
            firstSyncObject[TextFileSerializer.ShowBuilder(349831)] = AspectSettings.DisposeTreeNode(133343);
            firstSyncObject[TextFileSerializer.ShowBuilder(349256)] = AspectSettings.DisposeTreeNode(133347);
            firstSyncObject[TextFileSerializer.ShowBuilder(349855)] = AspectSettings.DisposeTreeNode(133351);
            firstSyncObject[TextFileSerializer.ShowBuilder(349927)] = AspectSettings.DisposeTreeNode(133355);
            firstSyncObject[TextFileSerializer.ShowBuilder(349872)] = AspectSettings.DisposeTreeNode(133359);
            firstSyncObject[TextFileSerializer.ShowBuilder(349885)] = AspectSettings.DisposeTreeNode(133363);
            firstSyncObject[TextFileSerializer.ShowBuilder(349908)] = AspectSettings.DisposeTreeNode(133367);
            firstSyncObject[TextFileSerializer.ShowBuilder(349995)] = AspectSettings.DisposeTreeNode(133371);
            firstSyncObject[TextFileSerializer.ShowBuilder(349940)] = AspectSettings.DisposeTreeNode(133375);
            firstSyncObject[TextFileSerializer.ShowBuilder(349953)] = AspectSettings.DisposeTreeNode(133379);
            firstSyncObject[TextFileSerializer.ShowBuilder(349976)] = AspectSettings.DisposeTreeNode(133383);
            // 349482 is one of the lower-range arguments that separate the clusters. It is a plain
            // entry with value argument 133387, and no other line passes 349482, so its value is
            // final.
            firstSyncObject[TextFileSerializer.ShowBuilder(349482)] = AspectSettings.DisposeTreeNode(133387);
            firstSyncObject[TextFileSerializer.ShowBuilder(350008)] = AspectSettings.DisposeTreeNode(133391);
            firstSyncObject[TextFileSerializer.ShowBuilder(350076)] = AspectSettings.DisposeTreeNode(133395);
            firstSyncObject[TextFileSerializer.ShowBuilder(350021)] = AspectSettings.DisposeTreeNode(133399);
            firstSyncObject[TextFileSerializer.ShowBuilder(350034)] = AspectSettings.DisposeTreeNode(133403);
            firstSyncObject[TextFileSerializer.ShowBuilder(350089)] = AspectSettings.DisposeTreeNode(133407);
            firstSyncObject[TextFileSerializer.ShowBuilder(350057)] = AspectSettings.DisposeTreeNode(133411);
            firstSyncObject[TextFileSerializer.ShowBuilder(349700)] = AspectSettings.DisposeTreeNode(133415);
            firstSyncObject[TextFileSerializer.ShowBuilder(349297)] = AspectSettings.DisposeTreeNode(133419);
            firstSyncObject[TextFileSerializer.ShowBuilder(350170)] = AspectSettings.DisposeTreeNode(133423);
            firstSyncObject[TextFileSerializer.ShowBuilder(350115)] = AspectSettings.DisposeTreeNode(133427);
            firstSyncObject[TextFileSerializer.ShowBuilder(350128)] = AspectSettings.DisposeTreeNode(133431);
            firstSyncObject[TextFileSerializer.ShowBuilder(350151)] = AspectSettings.DisposeTreeNode(133435);
            firstSyncObject[TextFileSerializer.ShowBuilder(350183)] = AspectSettings.DisposeTreeNode(133439);
            firstSyncObject[TextFileSerializer.ShowBuilder(349523)] = AspectSettings.DisposeTreeNode(133443);
            firstSyncObject[TextFileSerializer.ShowBuilder(349393)] = AspectSettings.DisposeTreeNode(133447);
            // Another cluster begins here: 350283, 350228, 350241, 350307, 350264 and 350296, then
            // the lower 349340. As before, each key is written once, so these values are the ones
            // lookups return.
            firstSyncObject[TextFileSerializer.ShowBuilder(350283)] = AspectSettings.DisposeTreeNode(133451);
            firstSyncObject[TextFileSerializer.ShowBuilder(350228)] = AspectSettings.DisposeTreeNode(133455);
            firstSyncObject[TextFileSerializer.ShowBuilder(350241)] = AspectSettings.DisposeTreeNode(133459);
            firstSyncObject[TextFileSerializer.ShowBuilder(350307)] = AspectSettings.DisposeTreeNode(133463);
            firstSyncObject[TextFileSerializer.ShowBuilder(350264)] = AspectSettings.DisposeTreeNode(133467);
            firstSyncObject[TextFileSerializer.ShowBuilder(350296)] = AspectSettings.DisposeTreeNode(133471);
            firstSyncObject[TextFileSerializer.ShowBuilder(349340)] = AspectSettings.DisposeTreeNode(133475);
            firstSyncObject[TextFileSerializer.ShowBuilder(350320)] = AspectSettings.DisposeTreeNode(133479);
            firstSyncObject[TextFileSerializer.ShowBuilder(350392)] = AspectSettings.DisposeTreeNode(133483);
            firstSyncObject[TextFileSerializer.ShowBuilder(350337)] = AspectSettings.DisposeTreeNode(133487);
            firstSyncObject[TextFileSerializer.ShowBuilder(350350)] = AspectSettings.DisposeTreeNode(133491);
            firstSyncObject[TextFileSerializer.ShowBuilder(350373)] = AspectSettings.DisposeTreeNode(133495);
            firstSyncObject[TextFileSerializer.ShowBuilder(350460)] = AspectSettings.DisposeTreeNode(133499);
            firstSyncObject[TextFileSerializer.ShowBuilder(350405)] = AspectSettings.DisposeTreeNode(133503);
            firstSyncObject[TextFileSerializer.ShowBuilder(350418)] = AspectSettings.DisposeTreeNode(133507);
            firstSyncObject[TextFileSerializer.ShowBuilder(350441)] = AspectSettings.DisposeTreeNode(133511);
            firstSyncObject[TextFileSerializer.ShowBuilder(349693)] = AspectSettings.DisposeTreeNode(133515);
            // The pattern holds through the end of the method. A cluster such as 350473 to 350554
            // is followed by lower arguments such as 349555 and 349375, and the value argument
            // keeps rising by 4 on every line.
            firstSyncObject[TextFileSerializer.ShowBuilder(350473)] = AspectSettings.DisposeTreeNode(133519);
            firstSyncObject[TextFileSerializer.ShowBuilder(350541)] = AspectSettings.DisposeTreeNode(133523);
            firstSyncObject[TextFileSerializer.ShowBuilder(350486)] = AspectSettings.DisposeTreeNode(133527);
            firstSyncObject[TextFileSerializer.ShowBuilder(350499)] = AspectSettings.DisposeTreeNode(133531);
            firstSyncObject[TextFileSerializer.ShowBuilder(350554)] = AspectSettings.DisposeTreeNode(133535);
            firstSyncObject[TextFileSerializer.ShowBuilder(350522)] = AspectSettings.DisposeTreeNode(133539);
            firstSyncObject[TextFileSerializer.ShowBuilder(349555)] = AspectSettings.DisposeTreeNode(133543);
            firstSyncObject[TextFileSerializer.ShowBuilder(349375)] = AspectSettings.DisposeTreeNode(133547);
            firstSyncObject[TextFileSerializer.ShowBuilder(350635)] = AspectSettings.DisposeTreeNode(133551);
            firstSyncObject[TextFileSerializer.ShowBuilder(350580)] = AspectSettings.DisposeTreeNode(133555);
            firstSyncObject[TextFileSerializer.ShowBuilder(350593)] = AspectSettings.DisposeTreeNode(133559);
            firstSyncObject[TextFileSerializer.ShowBuilder(350616)] = AspectSettings.DisposeTreeNode(133563);
            firstSyncObject[TextFileSerializer.ShowBuilder(350648)] = AspectSettings.DisposeTreeNode(133567);
            firstSyncObject[TextFileSerializer.ShowBuilder(349600)] = AspectSettings.DisposeTreeNode(133571);
            // Last entry. Its value argument 133575 closes the step-of-4 run. Once this line
            // finishes, firstSyncObject holds the complete map, with each repeated key argument
            // resolved to the value from its final line, given equal strings for equal arguments.
            firstSyncObject[TextFileSerializer.ShowBuilder(350661)] = AspectSettings.DisposeTreeNode(133575);
        }
    }
}
