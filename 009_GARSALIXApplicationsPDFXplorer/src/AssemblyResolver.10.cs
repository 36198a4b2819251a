/*
 * Builds a lookup table from strings to integers and stores it in the shared field
 * windowCollection, where other code can read it. ChangeEmulator is the only member here. It makes
 * a fresh Dictionary<string, int> and then fills it with 223 indexer assignments, one per line.
 * Each key comes from TextFileSerializer.ShowBuilder and each value from
 * AspectSettings.DisposeTreeNode, both called with integer arguments written into the code. The
 * method takes no input, returns nothing and changes no other state, so its only effect is to
 * replace the field's contents.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System.Collections.Generic;

    internal partial class AssemblyResolver : PageDictionary
    {
        /// <summary>
        /// Private and static with no parameters, so it can only be called from inside
        /// AssemblyResolver, and the only result is the new table in windowCollection. Each line
        /// evaluates ShowBuilder for the key first, then DisposeTreeNode for the value, then stores
        /// the pair, and the lines run strictly top to bottom. That order matters only where two
        /// lines produce the same key, because the later line decides the final value. If either
        /// call throws, the method stops at that line and the entries that follow are never added.
        /// </summary>
        private static void ChangeEmulator()
        {
            // The field is pointed at a new, empty dictionary before any entry is added. Code that
            // kept a reference to the previous table keeps seeing the old contents, because
            // nothing here clears or changes it. Since the assignment comes first, an exception
            // partway through leaves windowCollection holding a partly filled table, not the
            // previous one. The dictionary uses the default string comparer, so lookups are
            // case-sensitive and ordinal. A null key from ShowBuilder would make the indexer throw
            // ArgumentNullException.
            windowCollection = new Dictionary<string, int>();
            // Entries are written with the indexer, not Add. A key that already exists has its
            // value silently replaced instead of raising ArgumentException, so repeated keys never
            // stop the method. The value arguments start at 130903 here and go up by 4 on each
            // following line: 130907, 130911 and so on down to 131791 on the last line. The key
            // arguments follow no such order.
            windowCollection[TextFileSerializer.ShowBuilder(347788)] = AspectSettings.DisposeTreeNode(130903);
            windowCollection[TextFileSerializer.ShowBuilder(347799)] = AspectSettings.DisposeTreeNode(130907);
            windowCollection[TextFileSerializer.ShowBuilder(347812)] = AspectSettings.DisposeTreeNode(130911);
            windowCollection[TextFileSerializer.ShowBuilder(347829)] = AspectSettings.DisposeTreeNode(130915);
            windowCollection[TextFileSerializer.ShowBuilder(347850)] = AspectSettings.DisposeTreeNode(130919);
            windowCollection[TextFileSerializer.ShowBuilder(347863)] = AspectSettings.DisposeTreeNode(130923);
            windowCollection[TextFileSerializer.ShowBuilder(347878)] = AspectSettings.DisposeTreeNode(130927);
            windowCollection[TextFileSerializer.ShowBuilder(348634)] = AspectSettings.DisposeTreeNode(130931);
            windowCollection[TextFileSerializer.ShowBuilder(347918)] = AspectSettings.DisposeTreeNode(130935);
            windowCollection[TextFileSerializer.ShowBuilder(347937)] = AspectSettings.DisposeTreeNode(130939);
            windowCollection[TextFileSerializer.ShowBuilder(347958)] = AspectSettings.DisposeTreeNode(130943);
            windowCollection[TextFileSerializer.ShowBuilder(347975)] = AspectSettings.DisposeTreeNode(130947);
            windowCollection[TextFileSerializer.ShowBuilder(347984)] = AspectSettings.DisposeTreeNode(130951);
            // The key argument 347995 is used again near the end of the method, paired with
            // DisposeTreeNode(131463). If ShowBuilder returns equal strings for equal arguments,
            // that later line overwrites the value set here. Only the later value can then be
            // looked up under this key.
            windowCollection[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(130955);
            windowCollection[TextFileSerializer.ShowBuilder(348008)] = AspectSettings.DisposeTreeNode(130959);
            windowCollection[TextFileSerializer.ShowBuilder(348021)] = AspectSettings.DisposeTreeNode(130963);
            windowCollection[TextFileSerializer.ShowBuilder(348032)] = AspectSettings.DisposeTreeNode(130967);
            windowCollection[TextFileSerializer.ShowBuilder(348041)] = AspectSettings.DisposeTreeNode(130971);
            windowCollection[TextFileSerializer.ShowBuilder(348048)] = AspectSettings.DisposeTreeNode(130975);
            windowCollection[TextFileSerializer.ShowBuilder(348055)] = AspectSettings.DisposeTreeNode(130979);
            windowCollection[TextFileSerializer.ShowBuilder(348066)] = AspectSettings.DisposeTreeNode(130983);
            windowCollection[TextFileSerializer.ShowBuilder(348075)] = AspectSettings.DisposeTreeNode(130987);
            windowCollection[TextFileSerializer.ShowBuilder(348084)] = AspectSettings.DisposeTreeNode(130991);
            windowCollection[TextFileSerializer.ShowBuilder(348091)] = AspectSettings.DisposeTreeNode(130995);
            windowCollection[TextFileSerializer.ShowBuilder(348102)] = AspectSettings.DisposeTreeNode(130999);
            windowCollection[TextFileSerializer.ShowBuilder(348113)] = AspectSettings.DisposeTreeNode(131003);
            windowCollection[TextFileSerializer.ShowBuilder(348122)] = AspectSettings.DisposeTreeNode(131007);
            windowCollection[TextFileSerializer.ShowBuilder(348133)] = AspectSettings.DisposeTreeNode(131011);
            windowCollection[TextFileSerializer.ShowBuilder(348152)] = AspectSettings.DisposeTreeNode(131015);
            windowCollection[TextFileSerializer.ShowBuilder(348161)] = AspectSettings.DisposeTreeNode(131019);
            windowCollection[TextFileSerializer.ShowBuilder(348172)] = AspectSettings.DisposeTreeNode(131023);
            windowCollection[TextFileSerializer.ShowBuilder(348187)] = AspectSettings.DisposeTreeNode(131027);
            windowCollection[TextFileSerializer.ShowBuilder(348204)] = AspectSettings.DisposeTreeNode(131031);
            // Some key arguments, such as 1308 here, lie far outside the range used by the lines
            // around them. The dictionary does not depend on key order, so mixing ranges has no
            // effect on lookups. Only keys that come out equal interact with each other.
            windowCollection[TextFileSerializer.ShowBuilder(1308)] = AspectSettings.DisposeTreeNode(131035);
            windowCollection[TextFileSerializer.ShowBuilder(13593)] = AspectSettings.DisposeTreeNode(131039);
            windowCollection[TextFileSerializer.ShowBuilder(348209)] = AspectSettings.DisposeTreeNode(131043);
            windowCollection[TextFileSerializer.ShowBuilder(348212)] = AspectSettings.DisposeTreeNode(131047);
            windowCollection[TextFileSerializer.ShowBuilder(348215)] = AspectSettings.DisposeTreeNode(131051);
            windowCollection[TextFileSerializer.ShowBuilder(348218)] = AspectSettings.DisposeTreeNode(131055);
            windowCollection[TextFileSerializer.ShowBuilder(348221)] = AspectSettings.DisposeTreeNode(131059);
            windowCollection[TextFileSerializer.ShowBuilder(26433)] = AspectSettings.DisposeTreeNode(131063);
            windowCollection[TextFileSerializer.ShowBuilder(348224)] = AspectSettings.DisposeTreeNode(131067);
            windowCollection[TextFileSerializer.ShowBuilder(348227)] = AspectSettings.DisposeTreeNode(131071);
            windowCollection[TextFileSerializer.ShowBuilder(348230)] = AspectSettings.DisposeTreeNode(131075);
            windowCollection[TextFileSerializer.ShowBuilder(348233)] = AspectSettings.DisposeTreeNode(131079);
            windowCollection[TextFileSerializer.ShowBuilder(348236)] = AspectSettings.DisposeTreeNode(131083);
            windowCollection[TextFileSerializer.ShowBuilder(348239)] = AspectSettings.DisposeTreeNode(131087);
            windowCollection[TextFileSerializer.ShowBuilder(348242)] = AspectSettings.DisposeTreeNode(131091);
            windowCollection[TextFileSerializer.ShowBuilder(348245)] = AspectSettings.DisposeTreeNode(131095);
            windowCollection[TextFileSerializer.ShowBuilder(348248)] = AspectSettings.DisposeTreeNode(131099);
            windowCollection[TextFileSerializer.ShowBuilder(348251)] = AspectSettings.DisposeTreeNode(131103);
            windowCollection[TextFileSerializer.ShowBuilder(348254)] = AspectSettings.DisposeTreeNode(131107);
            windowCollection[TextFileSerializer.ShowBuilder(348257)] = AspectSettings.DisposeTreeNode(131111);
            windowCollection[TextFileSerializer.ShowBuilder(15656)] = AspectSettings.DisposeTreeNode(131115);
            windowCollection[TextFileSerializer.ShowBuilder(348260)] = AspectSettings.DisposeTreeNode(131119);
            windowCollection[TextFileSerializer.ShowBuilder(348263)] = AspectSettings.DisposeTreeNode(131123);
            // Each line is independent of the others, apart from the chance of equal keys.
            // Inserting, removing or reordering a line changes only that one pair's presence or
            // precedence, provided its key differs from every other key.
            windowCollection[TextFileSerializer.ShowBuilder(1311)] = AspectSettings.DisposeTreeNode(131127);
            windowCollection[TextFileSerializer.ShowBuilder(348266)] = AspectSettings.DisposeTreeNode(131131);
            windowCollection[TextFileSerializer.ShowBuilder(340339)] = AspectSettings.DisposeTreeNode(131135);
            windowCollection[TextFileSerializer.ShowBuilder(348269)] = AspectSettings.DisposeTreeNode(131139);
            windowCollection[TextFileSerializer.ShowBuilder(348292)] = AspectSettings.DisposeTreeNode(131143);
            windowCollection[TextFileSerializer.ShowBuilder(348311)] = AspectSettings.DisposeTreeNode(131147);
            windowCollection[TextFileSerializer.ShowBuilder(348336)] = AspectSettings.DisposeTreeNode(131151);
            windowCollection[TextFileSerializer.ShowBuilder(348359)] = AspectSettings.DisposeTreeNode(131155);
            windowCollection[TextFileSerializer.ShowBuilder(349056)] = AspectSettings.DisposeTreeNode(131159);
            windowCollection[TextFileSerializer.ShowBuilder(348399)] = AspectSettings.DisposeTreeNode(131163);
            windowCollection[TextFileSerializer.ShowBuilder(348402)] = AspectSettings.DisposeTreeNode(131167);
            windowCollection[TextFileSerializer.ShowBuilder(348405)] = AspectSettings.DisposeTreeNode(131171);
            windowCollection[TextFileSerializer.ShowBuilder(346475)] = AspectSettings.DisposeTreeNode(131175);
            windowCollection[TextFileSerializer.ShowBuilder(348408)] = AspectSettings.DisposeTreeNode(131179);
            windowCollection[TextFileSerializer.ShowBuilder(31056)] = AspectSettings.DisposeTreeNode(131183);
            windowCollection[TextFileSerializer.ShowBuilder(29230)] = AspectSettings.DisposeTreeNode(131187);
            windowCollection[TextFileSerializer.ShowBuilder(343359)] = AspectSettings.DisposeTreeNode(131191);
            windowCollection[TextFileSerializer.ShowBuilder(348411)] = AspectSettings.DisposeTreeNode(131195);
            windowCollection[TextFileSerializer.ShowBuilder(348414)] = AspectSettings.DisposeTreeNode(131199);
            windowCollection[TextFileSerializer.ShowBuilder(29238)] = AspectSettings.DisposeTreeNode(131203);
            windowCollection[TextFileSerializer.ShowBuilder(26415)] = AspectSettings.DisposeTreeNode(131207);
            windowCollection[TextFileSerializer.ShowBuilder(348417)] = AspectSettings.DisposeTreeNode(131211);
            windowCollection[TextFileSerializer.ShowBuilder(26430)] = AspectSettings.DisposeTreeNode(131215);
            windowCollection[TextFileSerializer.ShowBuilder(348420)] = AspectSettings.DisposeTreeNode(131219);
            windowCollection[TextFileSerializer.ShowBuilder(348423)] = AspectSettings.DisposeTreeNode(131223);
            windowCollection[TextFileSerializer.ShowBuilder(348426)] = AspectSettings.DisposeTreeNode(131227);
            windowCollection[TextFileSerializer.ShowBuilder(348429)] = AspectSettings.DisposeTreeNode(131231);
            windowCollection[TextFileSerializer.ShowBuilder(348432)] = AspectSettings.DisposeTreeNode(131235);
            windowCollection[TextFileSerializer.ShowBuilder(348435)] = AspectSettings.DisposeTreeNode(131239);
            windowCollection[TextFileSerializer.ShowBuilder(26427)] = AspectSettings.DisposeTreeNode(131243);
            windowCollection[TextFileSerializer.ShowBuilder(348438)] = AspectSettings.DisposeTreeNode(131247);
            windowCollection[TextFileSerializer.ShowBuilder(348441)] = AspectSettings.DisposeTreeNode(131251);
            windowCollection[TextFileSerializer.ShowBuilder(1314)] = AspectSettings.DisposeTreeNode(131255);
            // The table can hold at most 223 entries, one per assignment. It holds fewer when two
            // assignments produce the same key string. Dictionary enumeration order is not
            // guaranteed, so callers that walk the table should not expect the insertion order
            // seen here.
            windowCollection[TextFileSerializer.ShowBuilder(348444)] = AspectSettings.DisposeTreeNode(131259);
            windowCollection[TextFileSerializer.ShowBuilder(348447)] = AspectSettings.DisposeTreeNode(131263);
            windowCollection[TextFileSerializer.ShowBuilder(348450)] = AspectSettings.DisposeTreeNode(131267);
            windowCollection[TextFileSerializer.ShowBuilder(348469)] = AspectSettings.DisposeTreeNode(131271);
            windowCollection[TextFileSerializer.ShowBuilder(348476)] = AspectSettings.DisposeTreeNode(131275);
            windowCollection[TextFileSerializer.ShowBuilder(348497)] = AspectSettings.DisposeTreeNode(131279);
            // The key argument 348868 appears here for the first of seven times. It is used again
            // with value arguments 131291, 131339, 131347, 131351, 131371 and 131403. If
            // ShowBuilder is deterministic, this pairing with DisposeTreeNode(131283) is replaced
            // by each later one in turn.
            windowCollection[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(131283);
            windowCollection[TextFileSerializer.ShowBuilder(354766)] = AspectSettings.DisposeTreeNode(131287);
            // This is the second assignment for key argument 348868, two lines after the first.
            // With equal keys it replaces the value from 131283 with the one from 131291, and that
            // value is itself replaced further down.
            windowCollection[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(131291);
            windowCollection[TextFileSerializer.ShowBuilder(348881)] = AspectSettings.DisposeTreeNode(131295);
            windowCollection[TextFileSerializer.ShowBuilder(348589)] = AspectSettings.DisposeTreeNode(131299);
            windowCollection[TextFileSerializer.ShowBuilder(348910)] = AspectSettings.DisposeTreeNode(131303);
            windowCollection[TextFileSerializer.ShowBuilder(348991)] = AspectSettings.DisposeTreeNode(131307);
            windowCollection[TextFileSerializer.ShowBuilder(348788)] = AspectSettings.DisposeTreeNode(131311);
            windowCollection[TextFileSerializer.ShowBuilder(348801)] = AspectSettings.DisposeTreeNode(131315);
            windowCollection[TextFileSerializer.ShowBuilder(349078)] = AspectSettings.DisposeTreeNode(131319);
            windowCollection[TextFileSerializer.ShowBuilder(349008)] = AspectSettings.DisposeTreeNode(131323);
            windowCollection[TextFileSerializer.ShowBuilder(350102)] = AspectSettings.DisposeTreeNode(131327);
            windowCollection[TextFileSerializer.ShowBuilder(348709)] = AspectSettings.DisposeTreeNode(131331);
            windowCollection[TextFileSerializer.ShowBuilder(349310)] = AspectSettings.DisposeTreeNode(131335);
            // This is the third use of key argument 348868. As with the earlier two, its value
            // survives only until the next assignment to the same key.
            windowCollection[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(131339);
            windowCollection[TextFileSerializer.ShowBuilder(350215)] = AspectSettings.DisposeTreeNode(131343);
            // Key argument 348868 is used here and on the next line in a row. With equal keys the
            // value from 131347 lasts only one statement before 131351 replaces it.
            windowCollection[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(131347);
            // Key argument 348868 again, directly after the previous line. Its value from 131351
            // is in turn replaced at the sixth and seventh uses further down.
            windowCollection[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(131351);
            windowCollection[TextFileSerializer.ShowBuilder(348380)] = AspectSettings.DisposeTreeNode(131355);
            windowCollection[TextFileSerializer.ShowBuilder(347897)] = AspectSettings.DisposeTreeNode(131359);
            windowCollection[TextFileSerializer.ShowBuilder(348657)] = AspectSettings.DisposeTreeNode(131363);
            windowCollection[TextFileSerializer.ShowBuilder(348935)] = AspectSettings.DisposeTreeNode(131367);
            // This is the sixth use of key argument 348868. Its value from 131371 is replaced once
            // more by the last use, paired with 131403.
            windowCollection[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(131371);
            windowCollection[TextFileSerializer.ShowBuilder(348775)] = AspectSettings.DisposeTreeNode(131375);
            windowCollection[TextFileSerializer.ShowBuilder(349243)] = AspectSettings.DisposeTreeNode(131379);
            windowCollection[TextFileSerializer.ShowBuilder(349099)] = AspectSettings.DisposeTreeNode(131383);
            windowCollection[TextFileSerializer.ShowBuilder(349463)] = AspectSettings.DisposeTreeNode(131387);
            windowCollection[TextFileSerializer.ShowBuilder(350567)] = AspectSettings.DisposeTreeNode(131391);
            windowCollection[TextFileSerializer.ShowBuilder(348736)] = AspectSettings.DisposeTreeNode(131395);
            windowCollection[TextFileSerializer.ShowBuilder(349388)] = AspectSettings.DisposeTreeNode(131399);
            // This is the last assignment for key argument 348868, so with equal keys
            // DisposeTreeNode(131403) is the value that remains for it once the method finishes.
            // Moving any of the earlier six lines below this one would change which value
            // survives.
            windowCollection[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(131403);
            windowCollection[TextFileSerializer.ShowBuilder(350680)] = AspectSettings.DisposeTreeNode(131407);
            windowCollection[TextFileSerializer.ShowBuilder(350196)] = AspectSettings.DisposeTreeNode(131411);
            windowCollection[TextFileSerializer.ShowBuilder(348518)] = AspectSettings.DisposeTreeNode(131415);
            windowCollection[TextFileSerializer.ShowBuilder(348539)] = AspectSettings.DisposeTreeNode(131419);
            windowCollection[TextFileSerializer.ShowBuilder(348548)] = AspectSettings.DisposeTreeNode(131423);
            windowCollection[TextFileSerializer.ShowBuilder(348617)] = AspectSettings.DisposeTreeNode(131427);
            windowCollection[TextFileSerializer.ShowBuilder(348582)] = AspectSettings.DisposeTreeNode(131431);
            windowCollection[TextFileSerializer.ShowBuilder(349568)] = AspectSettings.DisposeTreeNode(131435);
            windowCollection[TextFileSerializer.ShowBuilder(348602)] = AspectSettings.DisposeTreeNode(131439);
            windowCollection[TextFileSerializer.ShowBuilder(349153)] = AspectSettings.DisposeTreeNode(131443);
            windowCollection[TextFileSerializer.ShowBuilder(349744)] = AspectSettings.DisposeTreeNode(131447);
            windowCollection[TextFileSerializer.ShowBuilder(349261)] = AspectSettings.DisposeTreeNode(131451);
            windowCollection[TextFileSerializer.ShowBuilder(348682)] = AspectSettings.DisposeTreeNode(131455);
            windowCollection[TextFileSerializer.ShowBuilder(349437)] = AspectSettings.DisposeTreeNode(131459);
            // This is the second use of key argument 347995, which first appeared paired with
            // DisposeTreeNode(130955). Because this line runs later, with equal keys the stored
            // value becomes DisposeTreeNode(131463).
            windowCollection[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(131463);
            windowCollection[TextFileSerializer.ShowBuilder(349661)] = AspectSettings.DisposeTreeNode(131467);
            windowCollection[TextFileSerializer.ShowBuilder(349110)] = AspectSettings.DisposeTreeNode(131471);
            windowCollection[TextFileSerializer.ShowBuilder(349587)] = AspectSettings.DisposeTreeNode(131475);
            windowCollection[TextFileSerializer.ShowBuilder(349504)] = AspectSettings.DisposeTreeNode(131479);
            windowCollection[TextFileSerializer.ShowBuilder(349638)] = AspectSettings.DisposeTreeNode(131483);
            windowCollection[TextFileSerializer.ShowBuilder(349717)] = AspectSettings.DisposeTreeNode(131487);
            windowCollection[TextFileSerializer.ShowBuilder(349067)] = AspectSettings.DisposeTreeNode(131491);
            windowCollection[TextFileSerializer.ShowBuilder(349458)] = AspectSettings.DisposeTreeNode(131495);
            windowCollection[TextFileSerializer.ShowBuilder(348849)] = AspectSettings.DisposeTreeNode(131499);
            windowCollection[TextFileSerializer.ShowBuilder(348820)] = AspectSettings.DisposeTreeNode(131503);
            windowCollection[TextFileSerializer.ShowBuilder(349179)] = AspectSettings.DisposeTreeNode(131507);
            windowCollection[TextFileSerializer.ShowBuilder(349414)] = AspectSettings.DisposeTreeNode(131511);
            windowCollection[TextFileSerializer.ShowBuilder(349315)] = AspectSettings.DisposeTreeNode(131515);
            windowCollection[TextFileSerializer.ShowBuilder(348962)] = AspectSettings.DisposeTreeNode(131519);
            windowCollection[TextFileSerializer.ShowBuilder(349534)] = AspectSettings.DisposeTreeNode(131523);
            windowCollection[TextFileSerializer.ShowBuilder(349489)] = AspectSettings.DisposeTreeNode(131527);
            windowCollection[TextFileSerializer.ShowBuilder(349611)] = AspectSettings.DisposeTreeNode(131531);
            windowCollection[TextFileSerializer.ShowBuilder(349031)] = AspectSettings.DisposeTreeNode(131535);
            windowCollection[TextFileSerializer.ShowBuilder(349818)] = AspectSettings.DisposeTreeNode(131539);
            windowCollection[TextFileSerializer.ShowBuilder(349763)] = AspectSettings.DisposeTreeNode(131543);
            windowCollection[TextFileSerializer.ShowBuilder(349776)] = AspectSettings.DisposeTreeNode(131547);
            windowCollection[TextFileSerializer.ShowBuilder(349842)] = AspectSettings.DisposeTreeNode(131551);
            windowCollection[TextFileSerializer.ShowBuilder(349799)] = AspectSettings.DisposeTreeNode(131555);
            windowCollection[TextFileSerializer.ShowBuilder(349831)] = AspectSettings.DisposeTreeNode(131559);
            windowCollection[TextFileSerializer.ShowBuilder(349256)] = AspectSettings.DisposeTreeNode(131563);
            windowCollection[TextFileSerializer.ShowBuilder(349855)] = AspectSettings.DisposeTreeNode(131567);
            windowCollection[TextFileSerializer.ShowBuilder(349927)] = AspectSettings.DisposeTreeNode(131571);
            windowCollection[TextFileSerializer.ShowBuilder(349872)] = AspectSettings.DisposeTreeNode(131575);
            windowCollection[TextFileSerializer.ShowBuilder(349885)] = AspectSettings.DisposeTreeNode(131579);
            windowCollection[TextFileSerializer.ShowBuilder(349908)] = AspectSettings.DisposeTreeNode(131583);
            windowCollection[TextFileSerializer.ShowBuilder(349995)] = AspectSettings.DisposeTreeNode(131587);
            windowCollection[TextFileSerializer.ShowBuilder(349940)] = AspectSettings.DisposeTreeNode(131591);
            windowCollection[TextFileSerializer.ShowBuilder(349953)] = AspectSettings.DisposeTreeNode(131595);
            windowCollection[TextFileSerializer.ShowBuilder(349976)] = AspectSettings.DisposeTreeNode(131599);
            windowCollection[TextFileSerializer.ShowBuilder(349482)] = AspectSettings.DisposeTreeNode(131603);
            windowCollection[TextFileSerializer.ShowBuilder(350008)] = AspectSettings.DisposeTreeNode(131607);
            windowCollection[TextFileSerializer.ShowBuilder(350076)] = AspectSettings.DisposeTreeNode(131611);
            windowCollection[TextFileSerializer.ShowBuilder(350021)] = AspectSettings.DisposeTreeNode(131615);
            windowCollection[TextFileSerializer.ShowBuilder(350034)] = AspectSettings.DisposeTreeNode(131619);
            windowCollection[TextFileSerializer.ShowBuilder(350089)] = AspectSettings.DisposeTreeNode(131623);
            windowCollection[TextFileSerializer.ShowBuilder(350057)] = AspectSettings.DisposeTreeNode(131627);
            windowCollection[TextFileSerializer.ShowBuilder(349700)] = AspectSettings.DisposeTreeNode(131631);
            windowCollection[TextFileSerializer.ShowBuilder(349297)] = AspectSettings.DisposeTreeNode(131635);
            windowCollection[TextFileSerializer.ShowBuilder(350170)] = AspectSettings.DisposeTreeNode(131639);
            windowCollection[TextFileSerializer.ShowBuilder(350115)] = AspectSettings.DisposeTreeNode(131643);
            windowCollection[TextFileSerializer.ShowBuilder(350128)] = AspectSettings.DisposeTreeNode(131647);
            windowCollection[TextFileSerializer.ShowBuilder(350151)] = AspectSettings.DisposeTreeNode(131651);
            windowCollection[TextFileSerializer.ShowBuilder(350183)] = AspectSettings.DisposeTreeNode(131655);
            // Entries from here to the end are added in order like the rest. Each becomes readable
            // as soon as its statement finishes. If a later call throws, the entries already added
            // stay in the table.
            windowCollection[TextFileSerializer.ShowBuilder(349523)] = AspectSettings.DisposeTreeNode(131659);
            windowCollection[TextFileSerializer.ShowBuilder(349393)] = AspectSettings.DisposeTreeNode(131663);
            windowCollection[TextFileSerializer.ShowBuilder(350283)] = AspectSettings.DisposeTreeNode(131667);
            windowCollection[TextFileSerializer.ShowBuilder(350228)] = AspectSettings.DisposeTreeNode(131671);
            windowCollection[TextFileSerializer.ShowBuilder(350241)] = AspectSettings.DisposeTreeNode(131675);
            windowCollection[TextFileSerializer.ShowBuilder(350307)] = AspectSettings.DisposeTreeNode(131679);
            windowCollection[TextFileSerializer.ShowBuilder(350264)] = AspectSettings.DisposeTreeNode(131683);
            windowCollection[TextFileSerializer.ShowBuilder(350296)] = AspectSettings.DisposeTreeNode(131687);
            windowCollection[TextFileSerializer.ShowBuilder(349340)] = AspectSettings.DisposeTreeNode(131691);
            windowCollection[TextFileSerializer.ShowBuilder(350320)] = AspectSettings.DisposeTreeNode(131695);
            windowCollection[TextFileSerializer.ShowBuilder(350392)] = AspectSettings.DisposeTreeNode(131699);
            windowCollection[TextFileSerializer.ShowBuilder(350337)] = AspectSettings.DisposeTreeNode(131703);
            windowCollection[TextFileSerializer.ShowBuilder(350350)] = AspectSettings.DisposeTreeNode(131707);
            windowCollection[TextFileSerializer.ShowBuilder(350373)] = AspectSettings.DisposeTreeNode(131711);
            windowCollection[TextFileSerializer.ShowBuilder(350460)] = AspectSettings.DisposeTreeNode(131715);
            windowCollection[TextFileSerializer.ShowBuilder(350405)] = AspectSettings.DisposeTreeNode(131719);
            windowCollection[TextFileSerializer.ShowBuilder(350418)] = AspectSettings.DisposeTreeNode(131723);
            windowCollection[TextFileSerializer.ShowBuilder(350441)] = AspectSettings.DisposeTreeNode(131727);
            windowCollection[TextFileSerializer.ShowBuilder(349693)] = AspectSettings.DisposeTreeNode(131731);
            windowCollection[TextFileSerializer.ShowBuilder(350473)] = AspectSettings.DisposeTreeNode(131735);
            windowCollection[TextFileSerializer.ShowBuilder(350541)] = AspectSettings.DisposeTreeNode(131739);
            windowCollection[TextFileSerializer.ShowBuilder(350486)] = AspectSettings.DisposeTreeNode(131743);
            windowCollection[TextFileSerializer.ShowBuilder(350499)] = AspectSettings.DisposeTreeNode(131747);
            windowCollection[TextFileSerializer.ShowBuilder(350554)] = AspectSettings.DisposeTreeNode(131751);
            windowCollection[TextFileSerializer.ShowBuilder(350522)] = AspectSettings.DisposeTreeNode(131755);
            windowCollection[TextFileSerializer.ShowBuilder(349555)] = AspectSettings.DisposeTreeNode(131759);
            windowCollection[TextFileSerializer.ShowBuilder(349375)] = AspectSettings.DisposeTreeNode(131763);
            windowCollection[TextFileSerializer.ShowBuilder(350635)] = AspectSettings.DisposeTreeNode(131767);
            windowCollection[TextFileSerializer.ShowBuilder(350580)] = AspectSettings.DisposeTreeNode(131771);
            windowCollection[TextFileSerializer.ShowBuilder(350593)] = AspectSettings.DisposeTreeNode(131775);
            windowCollection[TextFileSerializer.ShowBuilder(350616)] = AspectSettings.DisposeTreeNode(131779);
            windowCollection[TextFileSerializer.ShowBuilder(350648)] = AspectSettings.DisposeTreeNode(131783);
            windowCollection[TextFileSerializer.ShowBuilder(349600)] = AspectSettings.DisposeTreeNode(131787);
            // This is the last assignment and the highest value argument, 131791. That is 130903
            // plus 4 for each of the 222 lines after the first, which gives 223 assignments in
            // all. Once it runs, windowCollection holds the complete table until something assigns
            // the field again.
            windowCollection[TextFileSerializer.ShowBuilder(350661)] = AspectSettings.DisposeTreeNode(131791);
        }
    }
}
