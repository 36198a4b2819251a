/*
 * Builds a static lookup table from strings to integers. DisableView creates a new Dictionary and
 * stores 223 pairs, one per statement: each key comes from TextFileSerializer.ShowBuilder called
 * with an integer argument, and each value comes from AspectSettings.DisposeTreeNode called with
 * an integer argument. The value arguments rise by exactly 4 per statement, from 125967 to 126855,
 * while the key arguments follow no order. Every write uses the indexer, so a key that comes up
 * again replaces the earlier value instead of throwing. The argument 348868 is passed seven times
 * and 347995 twice. The table is null until DisableView has run, and each call replaces the
 * previous table with a new one.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Holds only a private static table and the private static method that fills it. Within this
    /// class, the table can be reached only through its own members, and neither member touches
    /// instance state inherited from PageDictionary.
    /// </summary>
    internal class AssemblyResolver : PageDictionary
    {
        /// <summary>
        /// The field is static, so one table is shared by every use of the class in the process.
        /// Its default is null, so any read before DisableView has run must expect null. Keys are
        /// compared with the default string comparer, which is ordinal and case-sensitive, so two
        /// strings that differ only in case are separate entries. Dictionary does not promise any
        /// enumeration order, so only lookups by key, not the order of the statements below, can be
        /// relied on.
        /// </summary>
        private static Dictionary<string, int> categoryHeader;

        /// <summary>
        /// Takes no parameters and returns nothing; its only effect is to point categoryHeader at a
        /// freshly built dictionary. Each call makes 223 calls to ShowBuilder and 223 calls to
        /// DisposeTreeNode. Each call also drops the old dictionary, so anyone still holding a
        /// reference to the old one keeps a table that is no longer the field's value.
        /// </summary>
        private static void DisableView()
        {
            // The new dictionary is stored in the field before any entry is added. If a helper
            // call throws part-way, or ShowBuilder yields a null key (the Dictionary indexer
            // rejects a null key with ArgumentNullException), the field is left referring to a
            // partly filled table. No capacity is given, so the dictionary grows in steps as the
            // pairs are added.
            categoryHeader = new Dictionary<string, int>();
            // Every statement from here on has the same shape: the key argument goes to
            // ShowBuilder, the value argument goes to DisposeTreeNode, and the indexer stores the
            // pair. This first pair uses value argument 125967. The pair at position n uses 125967
            // + 4 × (n − 1); for example, the 2nd pair uses 125971 and the 10th uses 126003.
            categoryHeader[TextFileSerializer.ShowBuilder(347788)] = AspectSettings.DisposeTreeNode(125967);
            categoryHeader[TextFileSerializer.ShowBuilder(347799)] = AspectSettings.DisposeTreeNode(125971);
            categoryHeader[TextFileSerializer.ShowBuilder(347812)] = AspectSettings.DisposeTreeNode(125975);
            categoryHeader[TextFileSerializer.ShowBuilder(347829)] = AspectSettings.DisposeTreeNode(125979);
            categoryHeader[TextFileSerializer.ShowBuilder(347850)] = AspectSettings.DisposeTreeNode(125983);
            categoryHeader[TextFileSerializer.ShowBuilder(347863)] = AspectSettings.DisposeTreeNode(125987);
            categoryHeader[TextFileSerializer.ShowBuilder(347878)] = AspectSettings.DisposeTreeNode(125991);
            categoryHeader[TextFileSerializer.ShowBuilder(348634)] = AspectSettings.DisposeTreeNode(125995);
            categoryHeader[TextFileSerializer.ShowBuilder(347918)] = AspectSettings.DisposeTreeNode(125999);
            categoryHeader[TextFileSerializer.ShowBuilder(347937)] = AspectSettings.DisposeTreeNode(126003);
            categoryHeader[TextFileSerializer.ShowBuilder(347958)] = AspectSettings.DisposeTreeNode(126007);
            categoryHeader[TextFileSerializer.ShowBuilder(347975)] = AspectSettings.DisposeTreeNode(126011);
            categoryHeader[TextFileSerializer.ShowBuilder(347984)] = AspectSettings.DisposeTreeNode(126015);
            // The key argument 347995 is passed again near the end of the list, at the 141st pair,
            // with value argument 126527. If ShowBuilder returns the same string both times, that
            // later write replaces the value stored here, and a lookup returns the result of
            // DisposeTreeNode(126527) rather than DisposeTreeNode(126019).
            categoryHeader[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(126019);
            categoryHeader[TextFileSerializer.ShowBuilder(348008)] = AspectSettings.DisposeTreeNode(126023);
            categoryHeader[TextFileSerializer.ShowBuilder(348021)] = AspectSettings.DisposeTreeNode(126027);
            categoryHeader[TextFileSerializer.ShowBuilder(348032)] = AspectSettings.DisposeTreeNode(126031);
            categoryHeader[TextFileSerializer.ShowBuilder(348041)] = AspectSettings.DisposeTreeNode(126035);
            categoryHeader[TextFileSerializer.ShowBuilder(348048)] = AspectSettings.DisposeTreeNode(126039);
            categoryHeader[TextFileSerializer.ShowBuilder(348055)] = AspectSettings.DisposeTreeNode(126043);
            categoryHeader[TextFileSerializer.ShowBuilder(348066)] = AspectSettings.DisposeTreeNode(126047);
            categoryHeader[TextFileSerializer.ShowBuilder(348075)] = AspectSettings.DisposeTreeNode(126051);
            categoryHeader[TextFileSerializer.ShowBuilder(348084)] = AspectSettings.DisposeTreeNode(126055);
            categoryHeader[TextFileSerializer.ShowBuilder(348091)] = AspectSettings.DisposeTreeNode(126059);
            categoryHeader[TextFileSerializer.ShowBuilder(348102)] = AspectSettings.DisposeTreeNode(126063);
            categoryHeader[TextFileSerializer.ShowBuilder(348113)] = AspectSettings.DisposeTreeNode(126067);
            categoryHeader[TextFileSerializer.ShowBuilder(348122)] = AspectSettings.DisposeTreeNode(126071);
            categoryHeader[TextFileSerializer.ShowBuilder(348133)] = AspectSettings.DisposeTreeNode(126075);
            categoryHeader[TextFileSerializer.ShowBuilder(348152)] = AspectSettings.DisposeTreeNode(126079);
            categoryHeader[TextFileSerializer.ShowBuilder(348161)] = AspectSettings.DisposeTreeNode(126083);
            categoryHeader[TextFileSerializer.ShowBuilder(348172)] = AspectSettings.DisposeTreeNode(126087);
            categoryHeader[TextFileSerializer.ShowBuilder(348187)] = AspectSettings.DisposeTreeNode(126091);
            categoryHeader[TextFileSerializer.ShowBuilder(348204)] = AspectSettings.DisposeTreeNode(126095);
            // Here the key arguments drop well below the 347xxx–350xxx range used by most pairs
            // (1308, then 13593). The table does not rely on any ordering of these arguments,
            // because a Dictionary finds entries by the hash of the resulting string, not by
            // insertion position. Worked example: this is the 34th pair, so its value argument is
            // 125967 + 4 × 33 = 126099.
            categoryHeader[TextFileSerializer.ShowBuilder(1308)] = AspectSettings.DisposeTreeNode(126099);
            categoryHeader[TextFileSerializer.ShowBuilder(13593)] = AspectSettings.DisposeTreeNode(126103);
            categoryHeader[TextFileSerializer.ShowBuilder(348209)] = AspectSettings.DisposeTreeNode(126107);
            categoryHeader[TextFileSerializer.ShowBuilder(348212)] = AspectSettings.DisposeTreeNode(126111);
            categoryHeader[TextFileSerializer.ShowBuilder(348215)] = AspectSettings.DisposeTreeNode(126115);
            categoryHeader[TextFileSerializer.ShowBuilder(348218)] = AspectSettings.DisposeTreeNode(126119);
            categoryHeader[TextFileSerializer.ShowBuilder(348221)] = AspectSettings.DisposeTreeNode(126123);
            categoryHeader[TextFileSerializer.ShowBuilder(26433)] = AspectSettings.DisposeTreeNode(126127);
            categoryHeader[TextFileSerializer.ShowBuilder(348224)] = AspectSettings.DisposeTreeNode(126131);
            categoryHeader[TextFileSerializer.ShowBuilder(348227)] = AspectSettings.DisposeTreeNode(126135);
            categoryHeader[TextFileSerializer.ShowBuilder(348230)] = AspectSettings.DisposeTreeNode(126139);
            categoryHeader[TextFileSerializer.ShowBuilder(348233)] = AspectSettings.DisposeTreeNode(126143);
            categoryHeader[TextFileSerializer.ShowBuilder(348236)] = AspectSettings.DisposeTreeNode(126147);
            categoryHeader[TextFileSerializer.ShowBuilder(348239)] = AspectSettings.DisposeTreeNode(126151);
            categoryHeader[TextFileSerializer.ShowBuilder(348242)] = AspectSettings.DisposeTreeNode(126155);
            categoryHeader[TextFileSerializer.ShowBuilder(348245)] = AspectSettings.DisposeTreeNode(126159);
            categoryHeader[TextFileSerializer.ShowBuilder(348248)] = AspectSettings.DisposeTreeNode(126163);
            categoryHeader[TextFileSerializer.ShowBuilder(348251)] = AspectSettings.DisposeTreeNode(126167);
            categoryHeader[TextFileSerializer.ShowBuilder(348254)] = AspectSettings.DisposeTreeNode(126171);
            categoryHeader[TextFileSerializer.ShowBuilder(348257)] = AspectSettings.DisposeTreeNode(126175);
            categoryHeader[TextFileSerializer.ShowBuilder(15656)] = AspectSettings.DisposeTreeNode(126179);
            categoryHeader[TextFileSerializer.ShowBuilder(348260)] = AspectSettings.DisposeTreeNode(126183);
            categoryHeader[TextFileSerializer.ShowBuilder(348263)] = AspectSettings.DisposeTreeNode(126187);
            // 1311 here and 1314 further down sit next to 1308 above. They are still separate
            // calls, and whether they produce distinct keys depends only on what ShowBuilder
            // returns for each argument.
            categoryHeader[TextFileSerializer.ShowBuilder(1311)] = AspectSettings.DisposeTreeNode(126191);
            categoryHeader[TextFileSerializer.ShowBuilder(348266)] = AspectSettings.DisposeTreeNode(126195);
            categoryHeader[TextFileSerializer.ShowBuilder(340339)] = AspectSettings.DisposeTreeNode(126199);
            categoryHeader[TextFileSerializer.ShowBuilder(348269)] = AspectSettings.DisposeTreeNode(126203);
            categoryHeader[TextFileSerializer.ShowBuilder(348292)] = AspectSettings.DisposeTreeNode(126207);
            categoryHeader[TextFileSerializer.ShowBuilder(348311)] = AspectSettings.DisposeTreeNode(126211);
            categoryHeader[TextFileSerializer.ShowBuilder(348336)] = AspectSettings.DisposeTreeNode(126215);
            categoryHeader[TextFileSerializer.ShowBuilder(348359)] = AspectSettings.DisposeTreeNode(126219);
            categoryHeader[TextFileSerializer.ShowBuilder(349056)] = AspectSettings.DisposeTreeNode(126223);
            categoryHeader[TextFileSerializer.ShowBuilder(348399)] = AspectSettings.DisposeTreeNode(126227);
            categoryHeader[TextFileSerializer.ShowBuilder(348402)] = AspectSettings.DisposeTreeNode(126231);
            categoryHeader[TextFileSerializer.ShowBuilder(348405)] = AspectSettings.DisposeTreeNode(126235);
            categoryHeader[TextFileSerializer.ShowBuilder(346475)] = AspectSettings.DisposeTreeNode(126239);
            categoryHeader[TextFileSerializer.ShowBuilder(348408)] = AspectSettings.DisposeTreeNode(126243);
            // Another short run of small key arguments (31056, 29230, and later 29238, 26415,
            // 26430, 26427). Each one is still stored with the indexer, so if any of them maps to
            // a string already present, that earlier entry's value is replaced rather than an
            // exception being raised.
            categoryHeader[TextFileSerializer.ShowBuilder(31056)] = AspectSettings.DisposeTreeNode(126247);
            categoryHeader[TextFileSerializer.ShowBuilder(29230)] = AspectSettings.DisposeTreeNode(126251);
            categoryHeader[TextFileSerializer.ShowBuilder(343359)] = AspectSettings.DisposeTreeNode(126255);
            categoryHeader[TextFileSerializer.ShowBuilder(348411)] = AspectSettings.DisposeTreeNode(126259);
            categoryHeader[TextFileSerializer.ShowBuilder(348414)] = AspectSettings.DisposeTreeNode(126263);
            categoryHeader[TextFileSerializer.ShowBuilder(29238)] = AspectSettings.DisposeTreeNode(126267);
            categoryHeader[TextFileSerializer.ShowBuilder(26415)] = AspectSettings.DisposeTreeNode(126271);
            categoryHeader[TextFileSerializer.ShowBuilder(348417)] = AspectSettings.DisposeTreeNode(126275);
            categoryHeader[TextFileSerializer.ShowBuilder(26430)] = AspectSettings.DisposeTreeNode(126279);
            categoryHeader[TextFileSerializer.ShowBuilder(348420)] = AspectSettings.DisposeTreeNode(126283);
            categoryHeader[TextFileSerializer.ShowBuilder(348423)] = AspectSettings.DisposeTreeNode(126287);
            categoryHeader[TextFileSerializer.ShowBuilder(348426)] = AspectSettings.DisposeTreeNode(126291);
            categoryHeader[TextFileSerializer.ShowBuilder(348429)] = AspectSettings.DisposeTreeNode(126295);
            categoryHeader[TextFileSerializer.ShowBuilder(348432)] = AspectSettings.DisposeTreeNode(126299);
            categoryHeader[TextFileSerializer.ShowBuilder(348435)] = AspectSettings.DisposeTreeNode(126303);
            categoryHeader[TextFileSerializer.ShowBuilder(26427)] = AspectSettings.DisposeTreeNode(126307);
            categoryHeader[TextFileSerializer.ShowBuilder(348438)] = AspectSettings.DisposeTreeNode(126311);
            categoryHeader[TextFileSerializer.ShowBuilder(348441)] = AspectSettings.DisposeTreeNode(126315);
            categoryHeader[TextFileSerializer.ShowBuilder(1314)] = AspectSettings.DisposeTreeNode(126319);
            categoryHeader[TextFileSerializer.ShowBuilder(348444)] = AspectSettings.DisposeTreeNode(126323);
            categoryHeader[TextFileSerializer.ShowBuilder(348447)] = AspectSettings.DisposeTreeNode(126327);
            categoryHeader[TextFileSerializer.ShowBuilder(348450)] = AspectSettings.DisposeTreeNode(126331);
            categoryHeader[TextFileSerializer.ShowBuilder(348469)] = AspectSettings.DisposeTreeNode(126335);
            categoryHeader[TextFileSerializer.ShowBuilder(348476)] = AspectSettings.DisposeTreeNode(126339);
            categoryHeader[TextFileSerializer.ShowBuilder(348497)] = AspectSettings.DisposeTreeNode(126343);
            // This is the first of seven writes that pass 348868 to ShowBuilder, at the 96th pair.
            // The others come at the 98th, 110th, 112th, 113th, 118th and 126th pairs. Because the
            // indexer is used, each repeat replaces the stored value rather than raising the
            // ArgumentException that Add raises for a duplicate key.
            categoryHeader[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(126347);
            categoryHeader[TextFileSerializer.ShowBuilder(354766)] = AspectSettings.DisposeTreeNode(126351);
            // Second use of 348868, two pairs after the first. If the key strings match, the value
            // from DisposeTreeNode(126347) is discarded here in favour of DisposeTreeNode(126355),
            // and that value is itself replaced further down.
            categoryHeader[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(126355);
            categoryHeader[TextFileSerializer.ShowBuilder(348881)] = AspectSettings.DisposeTreeNode(126359);
            categoryHeader[TextFileSerializer.ShowBuilder(348589)] = AspectSettings.DisposeTreeNode(126363);
            categoryHeader[TextFileSerializer.ShowBuilder(348910)] = AspectSettings.DisposeTreeNode(126367);
            categoryHeader[TextFileSerializer.ShowBuilder(348991)] = AspectSettings.DisposeTreeNode(126371);
            categoryHeader[TextFileSerializer.ShowBuilder(348788)] = AspectSettings.DisposeTreeNode(126375);
            categoryHeader[TextFileSerializer.ShowBuilder(348801)] = AspectSettings.DisposeTreeNode(126379);
            categoryHeader[TextFileSerializer.ShowBuilder(349078)] = AspectSettings.DisposeTreeNode(126383);
            categoryHeader[TextFileSerializer.ShowBuilder(349008)] = AspectSettings.DisposeTreeNode(126387);
            categoryHeader[TextFileSerializer.ShowBuilder(350102)] = AspectSettings.DisposeTreeNode(126391);
            categoryHeader[TextFileSerializer.ShowBuilder(348709)] = AspectSettings.DisposeTreeNode(126395);
            categoryHeader[TextFileSerializer.ShowBuilder(349310)] = AspectSettings.DisposeTreeNode(126399);
            // Third use of 348868, with value argument 126403 = 125967 + 4 × 109. The value it
            // stores does not survive to the end of the method if ShowBuilder keeps returning the
            // same string.
            categoryHeader[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(126403);
            categoryHeader[TextFileSerializer.ShowBuilder(350215)] = AspectSettings.DisposeTreeNode(126407);
            // The fourth and fifth uses of 348868 come back to back, with value arguments 126411
            // and then 126415. If the keys match, the first of these two values is overwritten by
            // the very next statement.
            categoryHeader[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(126411);
            categoryHeader[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(126415);
            categoryHeader[TextFileSerializer.ShowBuilder(348380)] = AspectSettings.DisposeTreeNode(126419);
            categoryHeader[TextFileSerializer.ShowBuilder(347897)] = AspectSettings.DisposeTreeNode(126423);
            categoryHeader[TextFileSerializer.ShowBuilder(348657)] = AspectSettings.DisposeTreeNode(126427);
            categoryHeader[TextFileSerializer.ShowBuilder(348935)] = AspectSettings.DisposeTreeNode(126431);
            // Sixth use of 348868, with value argument 126435 = 125967 + 4 × 117.
            categoryHeader[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(126435);
            categoryHeader[TextFileSerializer.ShowBuilder(348775)] = AspectSettings.DisposeTreeNode(126439);
            categoryHeader[TextFileSerializer.ShowBuilder(349243)] = AspectSettings.DisposeTreeNode(126443);
            categoryHeader[TextFileSerializer.ShowBuilder(349099)] = AspectSettings.DisposeTreeNode(126447);
            categoryHeader[TextFileSerializer.ShowBuilder(349463)] = AspectSettings.DisposeTreeNode(126451);
            categoryHeader[TextFileSerializer.ShowBuilder(350567)] = AspectSettings.DisposeTreeNode(126455);
            categoryHeader[TextFileSerializer.ShowBuilder(348736)] = AspectSettings.DisposeTreeNode(126459);
            categoryHeader[TextFileSerializer.ShowBuilder(349388)] = AspectSettings.DisposeTreeNode(126463);
            // Seventh and last use of 348868. Trace: value arguments 126347, 126355, 126403,
            // 126411, 126415, 126435 and 126467 are written in that order, so the entry ends up
            // holding DisposeTreeNode(126467), provided ShowBuilder gives the same string each
            // time. In that case, these repeats and the one for 347995 leave the finished table
            // with at most 223 − 6 − 1 = 216 keys.
            categoryHeader[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(126467);
            categoryHeader[TextFileSerializer.ShowBuilder(350680)] = AspectSettings.DisposeTreeNode(126471);
            categoryHeader[TextFileSerializer.ShowBuilder(350196)] = AspectSettings.DisposeTreeNode(126475);
            categoryHeader[TextFileSerializer.ShowBuilder(348518)] = AspectSettings.DisposeTreeNode(126479);
            categoryHeader[TextFileSerializer.ShowBuilder(348539)] = AspectSettings.DisposeTreeNode(126483);
            categoryHeader[TextFileSerializer.ShowBuilder(348548)] = AspectSettings.DisposeTreeNode(126487);
            categoryHeader[TextFileSerializer.ShowBuilder(348617)] = AspectSettings.DisposeTreeNode(126491);
            categoryHeader[TextFileSerializer.ShowBuilder(348582)] = AspectSettings.DisposeTreeNode(126495);
            categoryHeader[TextFileSerializer.ShowBuilder(349568)] = AspectSettings.DisposeTreeNode(126499);
            categoryHeader[TextFileSerializer.ShowBuilder(348602)] = AspectSettings.DisposeTreeNode(126503);
            categoryHeader[TextFileSerializer.ShowBuilder(349153)] = AspectSettings.DisposeTreeNode(126507);
            categoryHeader[TextFileSerializer.ShowBuilder(349744)] = AspectSettings.DisposeTreeNode(126511);
            categoryHeader[TextFileSerializer.ShowBuilder(349261)] = AspectSettings.DisposeTreeNode(126515);
            categoryHeader[TextFileSerializer.ShowBuilder(348682)] = AspectSettings.DisposeTreeNode(126519);
            categoryHeader[TextFileSerializer.ShowBuilder(349437)] = AspectSettings.DisposeTreeNode(126523);
            // Second use of 347995; the first is the 14th pair, with value argument 126019. This
            // write, with value argument 126527 = 125967 + 4 × 140, is the one that remains if
            // both calls yield the same string.
            categoryHeader[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(126527);
            // None of the key arguments from here to the end repeats one used earlier in the list.
            // Each of these pairs therefore adds a new key, unless ShowBuilder returns a string
            // that is already present.
            categoryHeader[TextFileSerializer.ShowBuilder(349661)] = AspectSettings.DisposeTreeNode(126531);
            categoryHeader[TextFileSerializer.ShowBuilder(349110)] = AspectSettings.DisposeTreeNode(126535);
            categoryHeader[TextFileSerializer.ShowBuilder(349587)] = AspectSettings.DisposeTreeNode(126539);
            categoryHeader[TextFileSerializer.ShowBuilder(349504)] = AspectSettings.DisposeTreeNode(126543);
            categoryHeader[TextFileSerializer.ShowBuilder(349638)] = AspectSettings.DisposeTreeNode(126547);
            categoryHeader[TextFileSerializer.ShowBuilder(349717)] = AspectSettings.DisposeTreeNode(126551);
            categoryHeader[TextFileSerializer.ShowBuilder(349067)] = AspectSettings.DisposeTreeNode(126555);
            categoryHeader[TextFileSerializer.ShowBuilder(349458)] = AspectSettings.DisposeTreeNode(126559);
            categoryHeader[TextFileSerializer.ShowBuilder(348849)] = AspectSettings.DisposeTreeNode(126563);
            categoryHeader[TextFileSerializer.ShowBuilder(348820)] = AspectSettings.DisposeTreeNode(126567);
            categoryHeader[TextFileSerializer.ShowBuilder(349179)] = AspectSettings.DisposeTreeNode(126571);
            categoryHeader[TextFileSerializer.ShowBuilder(349414)] = AspectSettings.DisposeTreeNode(126575);
            categoryHeader[TextFileSerializer.ShowBuilder(349315)] = AspectSettings.DisposeTreeNode(126579);
            categoryHeader[TextFileSerializer.ShowBuilder(348962)] = AspectSettings.DisposeTreeNode(126583);
            categoryHeader[TextFileSerializer.ShowBuilder(349534)] = AspectSettings.DisposeTreeNode(126587);
            categoryHeader[TextFileSerializer.ShowBuilder(349489)] = AspectSettings.DisposeTreeNode(126591);
            categoryHeader[TextFileSerializer.ShowBuilder(349611)] = AspectSettings.DisposeTreeNode(126595);
            categoryHeader[TextFileSerializer.ShowBuilder(349031)] = AspectSettings.DisposeTreeNode(126599);
            categoryHeader[TextFileSerializer.ShowBuilder(349818)] = AspectSettings.DisposeTreeNode(126603);
            categoryHeader[TextFileSerializer.ShowBuilder(349763)] = AspectSettings.DisposeTreeNode(126607);
            categoryHeader[TextFileSerializer.ShowBuilder(349776)] = AspectSettings.DisposeTreeNode(126611);
            categoryHeader[TextFileSerializer.ShowBuilder(349842)] = AspectSettings.DisposeTreeNode(126615);
            categoryHeader[TextFileSerializer.ShowBuilder(349799)] = AspectSettings.DisposeTreeNode(126619);
            categoryHeader[TextFileSerializer.ShowBuilder(349831)] = AspectSettings.DisposeTreeNode(126623);
            categoryHeader[TextFileSerializer.ShowBuilder(349256)] = AspectSettings.DisposeTreeNode(126627);
            categoryHeader[TextFileSerializer.ShowBuilder(349855)] = AspectSettings.DisposeTreeNode(126631);
            categoryHeader[TextFileSerializer.ShowBuilder(349927)] = AspectSettings.DisposeTreeNode(126635);
            categoryHeader[TextFileSerializer.ShowBuilder(349872)] = AspectSettings.DisposeTreeNode(126639);
            categoryHeader[TextFileSerializer.ShowBuilder(349885)] = AspectSettings.DisposeTreeNode(126643);
            categoryHeader[TextFileSerializer.ShowBuilder(349908)] = AspectSettings.DisposeTreeNode(126647);
            categoryHeader[TextFileSerializer.ShowBuilder(349995)] = AspectSettings.DisposeTreeNode(126651);
            categoryHeader[TextFileSerializer.ShowBuilder(349940)] = AspectSettings.DisposeTreeNode(126655);
            categoryHeader[TextFileSerializer.ShowBuilder(349953)] = AspectSettings.DisposeTreeNode(126659);
            categoryHeader[TextFileSerializer.ShowBuilder(349976)] = AspectSettings.DisposeTreeNode(126663);
            categoryHeader[TextFileSerializer.ShowBuilder(349482)] = AspectSettings.DisposeTreeNode(126667);
            categoryHeader[TextFileSerializer.ShowBuilder(350008)] = AspectSettings.DisposeTreeNode(126671);
            categoryHeader[TextFileSerializer.ShowBuilder(350076)] = AspectSettings.DisposeTreeNode(126675);
            categoryHeader[TextFileSerializer.ShowBuilder(350021)] = AspectSettings.DisposeTreeNode(126679);
            categoryHeader[TextFileSerializer.ShowBuilder(350034)] = AspectSettings.DisposeTreeNode(126683);
            categoryHeader[TextFileSerializer.ShowBuilder(350089)] = AspectSettings.DisposeTreeNode(126687);
            categoryHeader[TextFileSerializer.ShowBuilder(350057)] = AspectSettings.DisposeTreeNode(126691);
            categoryHeader[TextFileSerializer.ShowBuilder(349700)] = AspectSettings.DisposeTreeNode(126695);
            categoryHeader[TextFileSerializer.ShowBuilder(349297)] = AspectSettings.DisposeTreeNode(126699);
            categoryHeader[TextFileSerializer.ShowBuilder(350170)] = AspectSettings.DisposeTreeNode(126703);
            categoryHeader[TextFileSerializer.ShowBuilder(350115)] = AspectSettings.DisposeTreeNode(126707);
            categoryHeader[TextFileSerializer.ShowBuilder(350128)] = AspectSettings.DisposeTreeNode(126711);
            // The value argument keeps its fixed step here: this is the 188th pair, so 125967 + 4
            // × 187 = 126715.
            categoryHeader[TextFileSerializer.ShowBuilder(350151)] = AspectSettings.DisposeTreeNode(126715);
            categoryHeader[TextFileSerializer.ShowBuilder(350183)] = AspectSettings.DisposeTreeNode(126719);
            categoryHeader[TextFileSerializer.ShowBuilder(349523)] = AspectSettings.DisposeTreeNode(126723);
            categoryHeader[TextFileSerializer.ShowBuilder(349393)] = AspectSettings.DisposeTreeNode(126727);
            categoryHeader[TextFileSerializer.ShowBuilder(350283)] = AspectSettings.DisposeTreeNode(126731);
            categoryHeader[TextFileSerializer.ShowBuilder(350228)] = AspectSettings.DisposeTreeNode(126735);
            categoryHeader[TextFileSerializer.ShowBuilder(350241)] = AspectSettings.DisposeTreeNode(126739);
            categoryHeader[TextFileSerializer.ShowBuilder(350307)] = AspectSettings.DisposeTreeNode(126743);
            categoryHeader[TextFileSerializer.ShowBuilder(350264)] = AspectSettings.DisposeTreeNode(126747);
            categoryHeader[TextFileSerializer.ShowBuilder(350296)] = AspectSettings.DisposeTreeNode(126751);
            categoryHeader[TextFileSerializer.ShowBuilder(349340)] = AspectSettings.DisposeTreeNode(126755);
            categoryHeader[TextFileSerializer.ShowBuilder(350320)] = AspectSettings.DisposeTreeNode(126759);
            categoryHeader[TextFileSerializer.ShowBuilder(350392)] = AspectSettings.DisposeTreeNode(126763);
            categoryHeader[TextFileSerializer.ShowBuilder(350337)] = AspectSettings.DisposeTreeNode(126767);
            categoryHeader[TextFileSerializer.ShowBuilder(350350)] = AspectSettings.DisposeTreeNode(126771);
            categoryHeader[TextFileSerializer.ShowBuilder(350373)] = AspectSettings.DisposeTreeNode(126775);
            categoryHeader[TextFileSerializer.ShowBuilder(350460)] = AspectSettings.DisposeTreeNode(126779);
            categoryHeader[TextFileSerializer.ShowBuilder(350405)] = AspectSettings.DisposeTreeNode(126783);
            categoryHeader[TextFileSerializer.ShowBuilder(350418)] = AspectSettings.DisposeTreeNode(126787);
            categoryHeader[TextFileSerializer.ShowBuilder(350441)] = AspectSettings.DisposeTreeNode(126791);
            categoryHeader[TextFileSerializer.ShowBuilder(349693)] = AspectSettings.DisposeTreeNode(126795);
            categoryHeader[TextFileSerializer.ShowBuilder(350473)] = AspectSettings.DisposeTreeNode(126799);
            categoryHeader[TextFileSerializer.ShowBuilder(350541)] = AspectSettings.DisposeTreeNode(126803);
            categoryHeader[TextFileSerializer.ShowBuilder(350486)] = AspectSettings.DisposeTreeNode(126807);
            categoryHeader[TextFileSerializer.ShowBuilder(350499)] = AspectSettings.DisposeTreeNode(126811);
            categoryHeader[TextFileSerializer.ShowBuilder(350554)] = AspectSettings.DisposeTreeNode(126815);
            categoryHeader[TextFileSerializer.ShowBuilder(350522)] = AspectSettings.DisposeTreeNode(126819);
            categoryHeader[TextFileSerializer.ShowBuilder(349555)] = AspectSettings.DisposeTreeNode(126823);
            categoryHeader[TextFileSerializer.ShowBuilder(349375)] = AspectSettings.DisposeTreeNode(126827);
            categoryHeader[TextFileSerializer.ShowBuilder(350635)] = AspectSettings.DisposeTreeNode(126831);
            categoryHeader[TextFileSerializer.ShowBuilder(350580)] = AspectSettings.DisposeTreeNode(126835);
            categoryHeader[TextFileSerializer.ShowBuilder(350593)] = AspectSettings.DisposeTreeNode(126839);
            categoryHeader[TextFileSerializer.ShowBuilder(350616)] = AspectSettings.DisposeTreeNode(126843);
            categoryHeader[TextFileSerializer.ShowBuilder(350648)] = AspectSettings.DisposeTreeNode(126847);
            categoryHeader[TextFileSerializer.ShowBuilder(349600)] = AspectSettings.DisposeTreeNode(126851);
            // Last pair, with value argument 126855 = 125967 + 4 × 222. The method ends without
            // wrapping or copying the table, so categoryHeader remains an ordinary Dictionary that
            // any code with access to the field can change afterwards.
            categoryHeader[TextFileSerializer.ShowBuilder(350661)] = AspectSettings.DisposeTreeNode(126855);
        }
    }
}
