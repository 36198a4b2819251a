/*
 * Fills a shared, static lookup table that maps strings to integers, where each key comes from
 * TextFileSerializer.ShowBuilder and each value from AspectSettings.DisposeTreeNode, both called
 * with integer arguments. A single private static method does all the work, and each call throws
 * away the previous table and rebuilds it from the start. The rows run in a fixed order, and that
 * order matters only where a key repeats, because a later row then replaces the value an earlier
 * row stored. Other code in AssemblyResolver reads the result through the generatorLength field,
 * since the method returns nothing.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    #region using

    using System.Collections.Generic;
    using System.Xml.Serialization;

    #endregion

    internal partial class AssemblyResolver : PageDictionary
    {
        /// <summary>
        /// Private and static, so only code in AssemblyResolver can call it, including its other
        /// partial files. It needs no instance and reads no input. Every entry it stores comes from
        /// the two helper calls on each row. It also takes no lock, so several calls build several
        /// separate dictionaries, and the field ends up holding whichever dictionary was assigned
        /// last.
        /// </summary>
        private static void ShowProject()
        {
            // Storing a brand-new dictionary here drops every entry from an earlier call instead
            // of merging with it. Any code that kept a reference to the old dictionary still sees
            // the old contents. The field points to the new, empty dictionary before the first row
            // runs. The default comparer compares keys ordinally and is case-sensitive, so two
            // strings that differ only in letter case become separate entries.
            generatorLength = new Dictionary<string, int>();
            // Each row has the same shape: the string from ShowBuilder is the key and the int from
            // DisposeTreeNode is the value. Assigning through the indexer adds a missing key or
            // overwrites an existing one, and it never throws on a duplicate the way
            // Dictionary.Add would. If ShowBuilder returned null, the indexer would throw
            // ArgumentNullException, and the rows below it would not run.
            generatorLength[TextFileSerializer.ShowBuilder(347788)] = AspectSettings.DisposeTreeNode(122179);
            // The value arguments go up by exactly 4 on each row, while the key arguments follow
            // no order. For any row, the value argument is 122179 plus 4 times the number of rows
            // above it. For example, the third row uses 122179 + 2*4 = 122187, and the hundredth
            // uses 122179 + 99*4 = 122575. Keeping this step in mind makes it easy to spot an
            // inserted or deleted row.
            generatorLength[TextFileSerializer.ShowBuilder(347799)] = AspectSettings.DisposeTreeNode(122183);
            generatorLength[TextFileSerializer.ShowBuilder(347812)] = AspectSettings.DisposeTreeNode(122187);
            generatorLength[TextFileSerializer.ShowBuilder(347829)] = AspectSettings.DisposeTreeNode(122191);
            generatorLength[TextFileSerializer.ShowBuilder(347850)] = AspectSettings.DisposeTreeNode(122195);
            generatorLength[TextFileSerializer.ShowBuilder(347863)] = AspectSettings.DisposeTreeNode(122199);
            generatorLength[TextFileSerializer.ShowBuilder(347878)] = AspectSettings.DisposeTreeNode(122203);
            generatorLength[TextFileSerializer.ShowBuilder(348634)] = AspectSettings.DisposeTreeNode(122207);
            generatorLength[TextFileSerializer.ShowBuilder(347918)] = AspectSettings.DisposeTreeNode(122211);
            generatorLength[TextFileSerializer.ShowBuilder(347937)] = AspectSettings.DisposeTreeNode(122215);
            generatorLength[TextFileSerializer.ShowBuilder(347958)] = AspectSettings.DisposeTreeNode(122219);
            generatorLength[TextFileSerializer.ShowBuilder(347975)] = AspectSettings.DisposeTreeNode(122223);
            generatorLength[TextFileSerializer.ShowBuilder(347984)] = AspectSettings.DisposeTreeNode(122227);
            // Key argument 347995 appears a second time further down, paired with
            // DisposeTreeNode(122739). That later row overwrites what this row stores from
            // DisposeTreeNode(122231), so the value set here does not survive the method.
            generatorLength[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(122231);
            generatorLength[TextFileSerializer.ShowBuilder(348008)] = AspectSettings.DisposeTreeNode(122235);
            generatorLength[TextFileSerializer.ShowBuilder(348021)] = AspectSettings.DisposeTreeNode(122239);
            generatorLength[TextFileSerializer.ShowBuilder(348032)] = AspectSettings.DisposeTreeNode(122243);
            generatorLength[TextFileSerializer.ShowBuilder(348041)] = AspectSettings.DisposeTreeNode(122247);
            generatorLength[TextFileSerializer.ShowBuilder(348048)] = AspectSettings.DisposeTreeNode(122251);
            generatorLength[TextFileSerializer.ShowBuilder(348055)] = AspectSettings.DisposeTreeNode(122255);
            generatorLength[TextFileSerializer.ShowBuilder(348066)] = AspectSettings.DisposeTreeNode(122259);
            generatorLength[TextFileSerializer.ShowBuilder(348075)] = AspectSettings.DisposeTreeNode(122263);
            generatorLength[TextFileSerializer.ShowBuilder(348084)] = AspectSettings.DisposeTreeNode(122267);
            generatorLength[TextFileSerializer.ShowBuilder(348091)] = AspectSettings.DisposeTreeNode(122271);
            generatorLength[TextFileSerializer.ShowBuilder(348102)] = AspectSettings.DisposeTreeNode(122275);
            generatorLength[TextFileSerializer.ShowBuilder(348113)] = AspectSettings.DisposeTreeNode(122279);
            generatorLength[TextFileSerializer.ShowBuilder(348122)] = AspectSettings.DisposeTreeNode(122283);
            generatorLength[TextFileSerializer.ShowBuilder(348133)] = AspectSettings.DisposeTreeNode(122287);
            generatorLength[TextFileSerializer.ShowBuilder(348152)] = AspectSettings.DisposeTreeNode(122291);
            generatorLength[TextFileSerializer.ShowBuilder(348161)] = AspectSettings.DisposeTreeNode(122295);
            generatorLength[TextFileSerializer.ShowBuilder(348172)] = AspectSettings.DisposeTreeNode(122299);
            generatorLength[TextFileSerializer.ShowBuilder(348187)] = AspectSettings.DisposeTreeNode(122303);
            generatorLength[TextFileSerializer.ShowBuilder(348204)] = AspectSettings.DisposeTreeNode(122307);
            // Small key arguments such as 1308 and 13593 sit between much larger ones. Lookups go
            // by key, not by position, so the rows do not need to be sorted. A row's position
            // matters only when its key matches a row further down.
            generatorLength[TextFileSerializer.ShowBuilder(1308)] = AspectSettings.DisposeTreeNode(122311);
            generatorLength[TextFileSerializer.ShowBuilder(13593)] = AspectSettings.DisposeTreeNode(122315);
            generatorLength[TextFileSerializer.ShowBuilder(348209)] = AspectSettings.DisposeTreeNode(122319);
            generatorLength[TextFileSerializer.ShowBuilder(348212)] = AspectSettings.DisposeTreeNode(122323);
            generatorLength[TextFileSerializer.ShowBuilder(348215)] = AspectSettings.DisposeTreeNode(122327);
            generatorLength[TextFileSerializer.ShowBuilder(348218)] = AspectSettings.DisposeTreeNode(122331);
            generatorLength[TextFileSerializer.ShowBuilder(348221)] = AspectSettings.DisposeTreeNode(122335);
            // The value argument here is 122339, which is 122179 plus 40 steps of 4, so forty rows
            // come before this one. Numbers like this let a maintainer check the row count quickly
            // after editing.
            generatorLength[TextFileSerializer.ShowBuilder(26433)] = AspectSettings.DisposeTreeNode(122339);
            generatorLength[TextFileSerializer.ShowBuilder(348224)] = AspectSettings.DisposeTreeNode(122343);
            generatorLength[TextFileSerializer.ShowBuilder(348227)] = AspectSettings.DisposeTreeNode(122347);
            generatorLength[TextFileSerializer.ShowBuilder(348230)] = AspectSettings.DisposeTreeNode(122351);
            generatorLength[TextFileSerializer.ShowBuilder(348233)] = AspectSettings.DisposeTreeNode(122355);
            generatorLength[TextFileSerializer.ShowBuilder(348236)] = AspectSettings.DisposeTreeNode(122359);
            generatorLength[TextFileSerializer.ShowBuilder(348239)] = AspectSettings.DisposeTreeNode(122363);
            generatorLength[TextFileSerializer.ShowBuilder(348242)] = AspectSettings.DisposeTreeNode(122367);
            generatorLength[TextFileSerializer.ShowBuilder(348245)] = AspectSettings.DisposeTreeNode(122371);
            generatorLength[TextFileSerializer.ShowBuilder(348248)] = AspectSettings.DisposeTreeNode(122375);
            generatorLength[TextFileSerializer.ShowBuilder(348251)] = AspectSettings.DisposeTreeNode(122379);
            generatorLength[TextFileSerializer.ShowBuilder(348254)] = AspectSettings.DisposeTreeNode(122383);
            generatorLength[TextFileSerializer.ShowBuilder(348257)] = AspectSettings.DisposeTreeNode(122387);
            generatorLength[TextFileSerializer.ShowBuilder(15656)] = AspectSettings.DisposeTreeNode(122391);
            generatorLength[TextFileSerializer.ShowBuilder(348260)] = AspectSettings.DisposeTreeNode(122395);
            generatorLength[TextFileSerializer.ShowBuilder(348263)] = AspectSettings.DisposeTreeNode(122399);
            // Like every other row, this one only records a pair. Nothing is validated here, so
            // whatever int DisposeTreeNode returns is stored as it is, including zero or a
            // negative number.
            generatorLength[TextFileSerializer.ShowBuilder(1311)] = AspectSettings.DisposeTreeNode(122403);
            generatorLength[TextFileSerializer.ShowBuilder(348266)] = AspectSettings.DisposeTreeNode(122407);
            generatorLength[TextFileSerializer.ShowBuilder(340339)] = AspectSettings.DisposeTreeNode(122411);
            generatorLength[TextFileSerializer.ShowBuilder(348269)] = AspectSettings.DisposeTreeNode(122415);
            generatorLength[TextFileSerializer.ShowBuilder(348292)] = AspectSettings.DisposeTreeNode(122419);
            generatorLength[TextFileSerializer.ShowBuilder(348311)] = AspectSettings.DisposeTreeNode(122423);
            generatorLength[TextFileSerializer.ShowBuilder(348336)] = AspectSettings.DisposeTreeNode(122427);
            generatorLength[TextFileSerializer.ShowBuilder(348359)] = AspectSettings.DisposeTreeNode(122431);
            // A key argument out of sequence with its neighbours is fine: Dictionary does not
            // depend on insertion order for lookups, and nothing in this method enumerates the
            // table.
            generatorLength[TextFileSerializer.ShowBuilder(349056)] = AspectSettings.DisposeTreeNode(122435);
            generatorLength[TextFileSerializer.ShowBuilder(348399)] = AspectSettings.DisposeTreeNode(122439);
            generatorLength[TextFileSerializer.ShowBuilder(348402)] = AspectSettings.DisposeTreeNode(122443);
            generatorLength[TextFileSerializer.ShowBuilder(348405)] = AspectSettings.DisposeTreeNode(122447);
            generatorLength[TextFileSerializer.ShowBuilder(346475)] = AspectSettings.DisposeTreeNode(122451);
            generatorLength[TextFileSerializer.ShowBuilder(348408)] = AspectSettings.DisposeTreeNode(122455);
            generatorLength[TextFileSerializer.ShowBuilder(31056)] = AspectSettings.DisposeTreeNode(122459);
            generatorLength[TextFileSerializer.ShowBuilder(29230)] = AspectSettings.DisposeTreeNode(122463);
            generatorLength[TextFileSerializer.ShowBuilder(343359)] = AspectSettings.DisposeTreeNode(122467);
            generatorLength[TextFileSerializer.ShowBuilder(348411)] = AspectSettings.DisposeTreeNode(122471);
            generatorLength[TextFileSerializer.ShowBuilder(348414)] = AspectSettings.DisposeTreeNode(122475);
            generatorLength[TextFileSerializer.ShowBuilder(29238)] = AspectSettings.DisposeTreeNode(122479);
            generatorLength[TextFileSerializer.ShowBuilder(26415)] = AspectSettings.DisposeTreeNode(122483);
            generatorLength[TextFileSerializer.ShowBuilder(348417)] = AspectSettings.DisposeTreeNode(122487);
            generatorLength[TextFileSerializer.ShowBuilder(26430)] = AspectSettings.DisposeTreeNode(122491);
            generatorLength[TextFileSerializer.ShowBuilder(348420)] = AspectSettings.DisposeTreeNode(122495);
            generatorLength[TextFileSerializer.ShowBuilder(348423)] = AspectSettings.DisposeTreeNode(122499);
            generatorLength[TextFileSerializer.ShowBuilder(348426)] = AspectSettings.DisposeTreeNode(122503);
            generatorLength[TextFileSerializer.ShowBuilder(348429)] = AspectSettings.DisposeTreeNode(122507);
            generatorLength[TextFileSerializer.ShowBuilder(348432)] = AspectSettings.DisposeTreeNode(122511);
            generatorLength[TextFileSerializer.ShowBuilder(348435)] = AspectSettings.DisposeTreeNode(122515);
            generatorLength[TextFileSerializer.ShowBuilder(26427)] = AspectSettings.DisposeTreeNode(122519);
            generatorLength[TextFileSerializer.ShowBuilder(348438)] = AspectSettings.DisposeTreeNode(122523);
            generatorLength[TextFileSerializer.ShowBuilder(348441)] = AspectSettings.DisposeTreeNode(122527);
            // As with any row, if two different key arguments made ShowBuilder return the same
            // string, the lower row in this method would replace the value the higher row stored.
            // The table would then have fewer entries than the method has rows.
            generatorLength[TextFileSerializer.ShowBuilder(1314)] = AspectSettings.DisposeTreeNode(122531);
            generatorLength[TextFileSerializer.ShowBuilder(348444)] = AspectSettings.DisposeTreeNode(122535);
            generatorLength[TextFileSerializer.ShowBuilder(348447)] = AspectSettings.DisposeTreeNode(122539);
            generatorLength[TextFileSerializer.ShowBuilder(348450)] = AspectSettings.DisposeTreeNode(122543);
            generatorLength[TextFileSerializer.ShowBuilder(348469)] = AspectSettings.DisposeTreeNode(122547);
            generatorLength[TextFileSerializer.ShowBuilder(348476)] = AspectSettings.DisposeTreeNode(122551);
            generatorLength[TextFileSerializer.ShowBuilder(348497)] = AspectSettings.DisposeTreeNode(122555);
            // Key argument 348868 is used seven times in this method, with value arguments 122559,
            // 122567, 122615, 122623, 122627, 122647 and 122679. Each assignment replaces the
            // previous one, so once the method ends this key maps to DisposeTreeNode(122679). The
            // value stored here lasts only until the next row that reuses the key.
            generatorLength[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(122559);
            generatorLength[TextFileSerializer.ShowBuilder(354766)] = AspectSettings.DisposeTreeNode(122563);
            // This reuses key argument 348868 from two rows up and replaces that value,
            // DisposeTreeNode(122559), with DisposeTreeNode(122567). At least four more rows
            // overwrite it again later.
            generatorLength[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(122567);
            generatorLength[TextFileSerializer.ShowBuilder(348881)] = AspectSettings.DisposeTreeNode(122571);
            generatorLength[TextFileSerializer.ShowBuilder(348589)] = AspectSettings.DisposeTreeNode(122575);
            generatorLength[TextFileSerializer.ShowBuilder(348910)] = AspectSettings.DisposeTreeNode(122579);
            generatorLength[TextFileSerializer.ShowBuilder(348991)] = AspectSettings.DisposeTreeNode(122583);
            generatorLength[TextFileSerializer.ShowBuilder(348788)] = AspectSettings.DisposeTreeNode(122587);
            generatorLength[TextFileSerializer.ShowBuilder(348801)] = AspectSettings.DisposeTreeNode(122591);
            // The value argument here is 122595, which is 122179 + 104*4, so 104 rows come before
            // this one in the table build.
            generatorLength[TextFileSerializer.ShowBuilder(349078)] = AspectSettings.DisposeTreeNode(122595);
            generatorLength[TextFileSerializer.ShowBuilder(349008)] = AspectSettings.DisposeTreeNode(122599);
            generatorLength[TextFileSerializer.ShowBuilder(350102)] = AspectSettings.DisposeTreeNode(122603);
            generatorLength[TextFileSerializer.ShowBuilder(348709)] = AspectSettings.DisposeTreeNode(122607);
            generatorLength[TextFileSerializer.ShowBuilder(349310)] = AspectSettings.DisposeTreeNode(122611);
            // Another reuse of key argument 348868. It sets the value to DisposeTreeNode(122615),
            // which later rows still overwrite.
            generatorLength[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(122615);
            generatorLength[TextFileSerializer.ShowBuilder(350215)] = AspectSettings.DisposeTreeNode(122619);
            // This and the next row both reuse key argument 348868. They set
            // DisposeTreeNode(122623) and then DisposeTreeNode(122627), so this row's result is
            // replaced straight away.
            generatorLength[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(122623);
            // Overwrites the entry the row just above set for the same key argument, 348868.
            generatorLength[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(122627);
            generatorLength[TextFileSerializer.ShowBuilder(348380)] = AspectSettings.DisposeTreeNode(122631);
            generatorLength[TextFileSerializer.ShowBuilder(347897)] = AspectSettings.DisposeTreeNode(122635);
            generatorLength[TextFileSerializer.ShowBuilder(348657)] = AspectSettings.DisposeTreeNode(122639);
            generatorLength[TextFileSerializer.ShowBuilder(348935)] = AspectSettings.DisposeTreeNode(122643);
            // Reuses key argument 348868 once more with DisposeTreeNode(122647). Only one later
            // row changes it again.
            generatorLength[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(122647);
            generatorLength[TextFileSerializer.ShowBuilder(348775)] = AspectSettings.DisposeTreeNode(122651);
            generatorLength[TextFileSerializer.ShowBuilder(349243)] = AspectSettings.DisposeTreeNode(122655);
            generatorLength[TextFileSerializer.ShowBuilder(349099)] = AspectSettings.DisposeTreeNode(122659);
            generatorLength[TextFileSerializer.ShowBuilder(349463)] = AspectSettings.DisposeTreeNode(122663);
            generatorLength[TextFileSerializer.ShowBuilder(350567)] = AspectSettings.DisposeTreeNode(122667);
            generatorLength[TextFileSerializer.ShowBuilder(348736)] = AspectSettings.DisposeTreeNode(122671);
            generatorLength[TextFileSerializer.ShowBuilder(349388)] = AspectSettings.DisposeTreeNode(122675);
            // This is the last row for key argument 348868, so its DisposeTreeNode(122679) is the
            // value that stays in the table. Deleting this row would leave DisposeTreeNode(122647)
            // from the previous reuse instead. Moving it above the other rows with this key would
            // let one of them win.
            generatorLength[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(122679);
            generatorLength[TextFileSerializer.ShowBuilder(350680)] = AspectSettings.DisposeTreeNode(122683);
            generatorLength[TextFileSerializer.ShowBuilder(350196)] = AspectSettings.DisposeTreeNode(122687);
            generatorLength[TextFileSerializer.ShowBuilder(348518)] = AspectSettings.DisposeTreeNode(122691);
            generatorLength[TextFileSerializer.ShowBuilder(348539)] = AspectSettings.DisposeTreeNode(122695);
            generatorLength[TextFileSerializer.ShowBuilder(348548)] = AspectSettings.DisposeTreeNode(122699);
            generatorLength[TextFileSerializer.ShowBuilder(348617)] = AspectSettings.DisposeTreeNode(122703);
            generatorLength[TextFileSerializer.ShowBuilder(348582)] = AspectSettings.DisposeTreeNode(122707);
            generatorLength[TextFileSerializer.ShowBuilder(349568)] = AspectSettings.DisposeTreeNode(122711);
            generatorLength[TextFileSerializer.ShowBuilder(348602)] = AspectSettings.DisposeTreeNode(122715);
            generatorLength[TextFileSerializer.ShowBuilder(349153)] = AspectSettings.DisposeTreeNode(122719);
            generatorLength[TextFileSerializer.ShowBuilder(349744)] = AspectSettings.DisposeTreeNode(122723);
            generatorLength[TextFileSerializer.ShowBuilder(349261)] = AspectSettings.DisposeTreeNode(122727);
            generatorLength[TextFileSerializer.ShowBuilder(348682)] = AspectSettings.DisposeTreeNode(122731);
            generatorLength[TextFileSerializer.ShowBuilder(349437)] = AspectSettings.DisposeTreeNode(122735);
            // This second use of key argument 347995 replaces the DisposeTreeNode(122231) value
            // stored near the top with DisposeTreeNode(122739). That makes this the value readers
            // of the table will find.
            generatorLength[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(122739);
            generatorLength[TextFileSerializer.ShowBuilder(349661)] = AspectSettings.DisposeTreeNode(122743);
            generatorLength[TextFileSerializer.ShowBuilder(349110)] = AspectSettings.DisposeTreeNode(122747);
            generatorLength[TextFileSerializer.ShowBuilder(349587)] = AspectSettings.DisposeTreeNode(122751);
            generatorLength[TextFileSerializer.ShowBuilder(349504)] = AspectSettings.DisposeTreeNode(122755);
            generatorLength[TextFileSerializer.ShowBuilder(349638)] = AspectSettings.DisposeTreeNode(122759);
            generatorLength[TextFileSerializer.ShowBuilder(349717)] = AspectSettings.DisposeTreeNode(122763);
            generatorLength[TextFileSerializer.ShowBuilder(349067)] = AspectSettings.DisposeTreeNode(122767);
            generatorLength[TextFileSerializer.ShowBuilder(349458)] = AspectSettings.DisposeTreeNode(122771);
            generatorLength[TextFileSerializer.ShowBuilder(348849)] = AspectSettings.DisposeTreeNode(122775);
            generatorLength[TextFileSerializer.ShowBuilder(348820)] = AspectSettings.DisposeTreeNode(122779);
            generatorLength[TextFileSerializer.ShowBuilder(349179)] = AspectSettings.DisposeTreeNode(122783);
            generatorLength[TextFileSerializer.ShowBuilder(349414)] = AspectSettings.DisposeTreeNode(122787);
            generatorLength[TextFileSerializer.ShowBuilder(349315)] = AspectSettings.DisposeTreeNode(122791);
            // Each DisposeTreeNode argument appears exactly once in the method, so no two rows ask
            // for the same value argument, even where their keys match.
            generatorLength[TextFileSerializer.ShowBuilder(348962)] = AspectSettings.DisposeTreeNode(122795);
            generatorLength[TextFileSerializer.ShowBuilder(349534)] = AspectSettings.DisposeTreeNode(122799);
            generatorLength[TextFileSerializer.ShowBuilder(349489)] = AspectSettings.DisposeTreeNode(122803);
            generatorLength[TextFileSerializer.ShowBuilder(349611)] = AspectSettings.DisposeTreeNode(122807);
            generatorLength[TextFileSerializer.ShowBuilder(349031)] = AspectSettings.DisposeTreeNode(122811);
            generatorLength[TextFileSerializer.ShowBuilder(349818)] = AspectSettings.DisposeTreeNode(122815);
            generatorLength[TextFileSerializer.ShowBuilder(349763)] = AspectSettings.DisposeTreeNode(122819);
            generatorLength[TextFileSerializer.ShowBuilder(349776)] = AspectSettings.DisposeTreeNode(122823);
            generatorLength[TextFileSerializer.ShowBuilder(349842)] = AspectSettings.DisposeTreeNode(122827);
            generatorLength[TextFileSerializer.ShowBuilder(349799)] = AspectSettings.DisposeTreeNode(122831);
            generatorLength[TextFileSerializer.ShowBuilder(349831)] = AspectSettings.DisposeTreeNode(122835);
            generatorLength[TextFileSerializer.ShowBuilder(349256)] = AspectSettings.DisposeTreeNode(122839);
            generatorLength[TextFileSerializer.ShowBuilder(349855)] = AspectSettings.DisposeTreeNode(122843);
            generatorLength[TextFileSerializer.ShowBuilder(349927)] = AspectSettings.DisposeTreeNode(122847);
            generatorLength[TextFileSerializer.ShowBuilder(349872)] = AspectSettings.DisposeTreeNode(122851);
            generatorLength[TextFileSerializer.ShowBuilder(349885)] = AspectSettings.DisposeTreeNode(122855);
            generatorLength[TextFileSerializer.ShowBuilder(349908)] = AspectSettings.DisposeTreeNode(122859);
            generatorLength[TextFileSerializer.ShowBuilder(349995)] = AspectSettings.DisposeTreeNode(122863);
            generatorLength[TextFileSerializer.ShowBuilder(349940)] = AspectSettings.DisposeTreeNode(122867);
            generatorLength[TextFileSerializer.ShowBuilder(349953)] = AspectSettings.DisposeTreeNode(122871);
            generatorLength[TextFileSerializer.ShowBuilder(349976)] = AspectSettings.DisposeTreeNode(122875);
            generatorLength[TextFileSerializer.ShowBuilder(349482)] = AspectSettings.DisposeTreeNode(122879);
            generatorLength[TextFileSerializer.ShowBuilder(350008)] = AspectSettings.DisposeTreeNode(122883);
            generatorLength[TextFileSerializer.ShowBuilder(350076)] = AspectSettings.DisposeTreeNode(122887);
            generatorLength[TextFileSerializer.ShowBuilder(350021)] = AspectSettings.DisposeTreeNode(122891);
            generatorLength[TextFileSerializer.ShowBuilder(350034)] = AspectSettings.DisposeTreeNode(122895);
            generatorLength[TextFileSerializer.ShowBuilder(350089)] = AspectSettings.DisposeTreeNode(122899);
            generatorLength[TextFileSerializer.ShowBuilder(350057)] = AspectSettings.DisposeTreeNode(122903);
            generatorLength[TextFileSerializer.ShowBuilder(349700)] = AspectSettings.DisposeTreeNode(122907);
            generatorLength[TextFileSerializer.ShowBuilder(349297)] = AspectSettings.DisposeTreeNode(122911);
            // The value argument here is 122915 = 122179 + 184*4, so this is the 185th row of the
            // build.
            generatorLength[TextFileSerializer.ShowBuilder(350170)] = AspectSettings.DisposeTreeNode(122915);
            generatorLength[TextFileSerializer.ShowBuilder(350115)] = AspectSettings.DisposeTreeNode(122919);
            generatorLength[TextFileSerializer.ShowBuilder(350128)] = AspectSettings.DisposeTreeNode(122923);
            generatorLength[TextFileSerializer.ShowBuilder(350151)] = AspectSettings.DisposeTreeNode(122927);
            generatorLength[TextFileSerializer.ShowBuilder(350183)] = AspectSettings.DisposeTreeNode(122931);
            generatorLength[TextFileSerializer.ShowBuilder(349523)] = AspectSettings.DisposeTreeNode(122935);
            generatorLength[TextFileSerializer.ShowBuilder(349393)] = AspectSettings.DisposeTreeNode(122939);
            generatorLength[TextFileSerializer.ShowBuilder(350283)] = AspectSettings.DisposeTreeNode(122943);
            generatorLength[TextFileSerializer.ShowBuilder(350228)] = AspectSettings.DisposeTreeNode(122947);
            generatorLength[TextFileSerializer.ShowBuilder(350241)] = AspectSettings.DisposeTreeNode(122951);
            generatorLength[TextFileSerializer.ShowBuilder(350307)] = AspectSettings.DisposeTreeNode(122955);
            generatorLength[TextFileSerializer.ShowBuilder(350264)] = AspectSettings.DisposeTreeNode(122959);
            generatorLength[TextFileSerializer.ShowBuilder(350296)] = AspectSettings.DisposeTreeNode(122963);
            generatorLength[TextFileSerializer.ShowBuilder(349340)] = AspectSettings.DisposeTreeNode(122967);
            generatorLength[TextFileSerializer.ShowBuilder(350320)] = AspectSettings.DisposeTreeNode(122971);
            generatorLength[TextFileSerializer.ShowBuilder(350392)] = AspectSettings.DisposeTreeNode(122975);
            generatorLength[TextFileSerializer.ShowBuilder(350337)] = AspectSettings.DisposeTreeNode(122979);
            generatorLength[TextFileSerializer.ShowBuilder(350350)] = AspectSettings.DisposeTreeNode(122983);
            generatorLength[TextFileSerializer.ShowBuilder(350373)] = AspectSettings.DisposeTreeNode(122987);
            generatorLength[TextFileSerializer.ShowBuilder(350460)] = AspectSettings.DisposeTreeNode(122991);
            // Rows near the end follow the same rule as the rest: a row for a new key adds an
            // entry, and a row for a key already present overwrites that entry.
            generatorLength[TextFileSerializer.ShowBuilder(350405)] = AspectSettings.DisposeTreeNode(122995);
            generatorLength[TextFileSerializer.ShowBuilder(350418)] = AspectSettings.DisposeTreeNode(122999);
            generatorLength[TextFileSerializer.ShowBuilder(350441)] = AspectSettings.DisposeTreeNode(123003);
            generatorLength[TextFileSerializer.ShowBuilder(349693)] = AspectSettings.DisposeTreeNode(123007);
            generatorLength[TextFileSerializer.ShowBuilder(350473)] = AspectSettings.DisposeTreeNode(123011);
            generatorLength[TextFileSerializer.ShowBuilder(350541)] = AspectSettings.DisposeTreeNode(123015);
            generatorLength[TextFileSerializer.ShowBuilder(350486)] = AspectSettings.DisposeTreeNode(123019);
            generatorLength[TextFileSerializer.ShowBuilder(350499)] = AspectSettings.DisposeTreeNode(123023);
            generatorLength[TextFileSerializer.ShowBuilder(350554)] = AspectSettings.DisposeTreeNode(123027);
            generatorLength[TextFileSerializer.ShowBuilder(350522)] = AspectSettings.DisposeTreeNode(123031);
            generatorLength[TextFileSerializer.ShowBuilder(349555)] = AspectSettings.DisposeTreeNode(123035);
            generatorLength[TextFileSerializer.ShowBuilder(349375)] = AspectSettings.DisposeTreeNode(123039);
            generatorLength[TextFileSerializer.ShowBuilder(350635)] = AspectSettings.DisposeTreeNode(123043);
            generatorLength[TextFileSerializer.ShowBuilder(350580)] = AspectSettings.DisposeTreeNode(123047);
            generatorLength[TextFileSerializer.ShowBuilder(350593)] = AspectSettings.DisposeTreeNode(123051);
            generatorLength[TextFileSerializer.ShowBuilder(350616)] = AspectSettings.DisposeTreeNode(123055);
            generatorLength[TextFileSerializer.ShowBuilder(350648)] = AspectSettings.DisposeTreeNode(123059);
            generatorLength[TextFileSerializer.ShowBuilder(349600)] = AspectSettings.DisposeTreeNode(123063);
            // This is the final row; its value argument is 122179 + 222*4 = 123067, so the method
            // writes 223 rows in total. The table counts fewer distinct keys than that, because at
            // least two key arguments repeat. The method returns nothing, and the finished
            // dictionary is reachable only through the generatorLength field.
            generatorLength[TextFileSerializer.ShowBuilder(350661)] = AspectSettings.DisposeTreeNode(123067);
        }
    }
}
