/*
 * Builds and selects lookup tables that turn a string name into an integer slot and then into a
 * byte array, and supplies the small remapping and factory overrides that the PageDictionary base
 * class expects. CheckNetwork fills the static parentVersion dictionary with string keys and
 * integer values. TextFileSerializer.ShowBuilder and AspectSettings.DisposeTreeNode produce both
 * from fixed ids. QuoteCondition takes a name, strips a fixed-length prefix and points
 * activeSession and currentGenerator at one matching dictionary-and-table pair, then rebuilds
 * queryHandle and the valuesDisposed array. PrintPackage depends on that choice: it maps an
 * integer code to a name through previousWindow, the name to a slot through activeSession, and the
 * slot to bytes through currentGenerator, so QuoteCondition has to run before PrintPackage can
 * return bytes from the chosen pair.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class AssemblyResolver : PageDictionary
    {
        /// <summary>
        /// Replaces parentVersion with a fresh dictionary and loads it with a fixed list of
        /// name-to-slot entries. Each line pairs a string from ShowBuilder with an integer from
        /// DisposeTreeNode, and the value ids on the right rise by four from one line to the next.
        /// Because a new dictionary is allocated on every call, a reference that QuoteCondition
        /// copied into activeSession earlier keeps pointing at the older dictionary after this runs
        /// again.
        /// </summary>
        private static void CheckNetwork()
        {
            // The dictionary uses the default string comparer, so keys match only on exact,
            // case-sensitive text. QuoteCondition hands this same object to activeSession, and
            // PrintPackage then searches it.
            parentVersion = new System.Collections.Generic.Dictionary<string, int>();

            // Entries are written with the indexer rather than Add, so a key that appears again
            // overwrites the earlier value instead of throwing ArgumentException. Lookups see only
            // the last value stored for each key.
            parentVersion[TextFileSerializer.ShowBuilder(347788)] = AspectSettings.DisposeTreeNode(123963);
            parentVersion[TextFileSerializer.ShowBuilder(347799)] = AspectSettings.DisposeTreeNode(123967);
            parentVersion[TextFileSerializer.ShowBuilder(347812)] = AspectSettings.DisposeTreeNode(123971);
            parentVersion[TextFileSerializer.ShowBuilder(347829)] = AspectSettings.DisposeTreeNode(123975);
            parentVersion[TextFileSerializer.ShowBuilder(347850)] = AspectSettings.DisposeTreeNode(123979);
            parentVersion[TextFileSerializer.ShowBuilder(347863)] = AspectSettings.DisposeTreeNode(123983);
            parentVersion[TextFileSerializer.ShowBuilder(347878)] = AspectSettings.DisposeTreeNode(123987);
            parentVersion[TextFileSerializer.ShowBuilder(348634)] = AspectSettings.DisposeTreeNode(123991);
            parentVersion[TextFileSerializer.ShowBuilder(347918)] = AspectSettings.DisposeTreeNode(123995);
            parentVersion[TextFileSerializer.ShowBuilder(347937)] = AspectSettings.DisposeTreeNode(123999);
            parentVersion[TextFileSerializer.ShowBuilder(347958)] = AspectSettings.DisposeTreeNode(124003);
            parentVersion[TextFileSerializer.ShowBuilder(347975)] = AspectSettings.DisposeTreeNode(124007);
            parentVersion[TextFileSerializer.ShowBuilder(347984)] = AspectSettings.DisposeTreeNode(124011);
            parentVersion[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(124015);
            parentVersion[TextFileSerializer.ShowBuilder(348008)] = AspectSettings.DisposeTreeNode(124019);
            parentVersion[TextFileSerializer.ShowBuilder(348021)] = AspectSettings.DisposeTreeNode(124023);
            parentVersion[TextFileSerializer.ShowBuilder(348032)] = AspectSettings.DisposeTreeNode(124027);
            parentVersion[TextFileSerializer.ShowBuilder(348041)] = AspectSettings.DisposeTreeNode(124031);
            parentVersion[TextFileSerializer.ShowBuilder(348048)] = AspectSettings.DisposeTreeNode(124035);
            parentVersion[TextFileSerializer.ShowBuilder(348055)] = AspectSettings.DisposeTreeNode(124039);
            parentVersion[TextFileSerializer.ShowBuilder(348066)] = AspectSettings.DisposeTreeNode(124043);
            parentVersion[TextFileSerializer.ShowBuilder(348075)] = AspectSettings.DisposeTreeNode(124047);
            parentVersion[TextFileSerializer.ShowBuilder(348084)] = AspectSettings.DisposeTreeNode(124051);
            parentVersion[TextFileSerializer.ShowBuilder(348091)] = AspectSettings.DisposeTreeNode(124055);
            parentVersion[TextFileSerializer.ShowBuilder(348102)] = AspectSettings.DisposeTreeNode(124059);
            parentVersion[TextFileSerializer.ShowBuilder(348113)] = AspectSettings.DisposeTreeNode(124063);
            parentVersion[TextFileSerializer.ShowBuilder(348122)] = AspectSettings.DisposeTreeNode(124067);
            parentVersion[TextFileSerializer.ShowBuilder(348133)] = AspectSettings.DisposeTreeNode(124071);
            parentVersion[TextFileSerializer.ShowBuilder(348152)] = AspectSettings.DisposeTreeNode(124075);
            parentVersion[TextFileSerializer.ShowBuilder(348161)] = AspectSettings.DisposeTreeNode(124079);
            parentVersion[TextFileSerializer.ShowBuilder(348172)] = AspectSettings.DisposeTreeNode(124083);
            parentVersion[TextFileSerializer.ShowBuilder(348187)] = AspectSettings.DisposeTreeNode(124087);
            parentVersion[TextFileSerializer.ShowBuilder(348204)] = AspectSettings.DisposeTreeNode(124091);
            parentVersion[TextFileSerializer.ShowBuilder(1308)] = AspectSettings.DisposeTreeNode(124095);
            parentVersion[TextFileSerializer.ShowBuilder(13593)] = AspectSettings.DisposeTreeNode(124099);
            parentVersion[TextFileSerializer.ShowBuilder(348209)] = AspectSettings.DisposeTreeNode(124103);
            parentVersion[TextFileSerializer.ShowBuilder(348212)] = AspectSettings.DisposeTreeNode(124107);
            parentVersion[TextFileSerializer.ShowBuilder(348215)] = AspectSettings.DisposeTreeNode(124111);
            parentVersion[TextFileSerializer.ShowBuilder(348218)] = AspectSettings.DisposeTreeNode(124115);
            parentVersion[TextFileSerializer.ShowBuilder(348221)] = AspectSettings.DisposeTreeNode(124119);
            parentVersion[TextFileSerializer.ShowBuilder(26433)] = AspectSettings.DisposeTreeNode(124123);
            parentVersion[TextFileSerializer.ShowBuilder(348224)] = AspectSettings.DisposeTreeNode(124127);
            parentVersion[TextFileSerializer.ShowBuilder(348227)] = AspectSettings.DisposeTreeNode(124131);
            parentVersion[TextFileSerializer.ShowBuilder(348230)] = AspectSettings.DisposeTreeNode(124135);
            parentVersion[TextFileSerializer.ShowBuilder(348233)] = AspectSettings.DisposeTreeNode(124139);
            parentVersion[TextFileSerializer.ShowBuilder(348236)] = AspectSettings.DisposeTreeNode(124143);
            parentVersion[TextFileSerializer.ShowBuilder(348239)] = AspectSettings.DisposeTreeNode(124147);
            parentVersion[TextFileSerializer.ShowBuilder(348242)] = AspectSettings.DisposeTreeNode(124151);
            parentVersion[TextFileSerializer.ShowBuilder(348245)] = AspectSettings.DisposeTreeNode(124155);
            parentVersion[TextFileSerializer.ShowBuilder(348248)] = AspectSettings.DisposeTreeNode(124159);
            parentVersion[TextFileSerializer.ShowBuilder(348251)] = AspectSettings.DisposeTreeNode(124163);
            parentVersion[TextFileSerializer.ShowBuilder(348254)] = AspectSettings.DisposeTreeNode(124167);
            parentVersion[TextFileSerializer.ShowBuilder(348257)] = AspectSettings.DisposeTreeNode(124171);
            parentVersion[TextFileSerializer.ShowBuilder(15656)] = AspectSettings.DisposeTreeNode(124175);
            parentVersion[TextFileSerializer.ShowBuilder(348260)] = AspectSettings.DisposeTreeNode(124179);
            parentVersion[TextFileSerializer.ShowBuilder(348263)] = AspectSettings.DisposeTreeNode(124183);
            parentVersion[TextFileSerializer.ShowBuilder(1311)] = AspectSettings.DisposeTreeNode(124187);
            parentVersion[TextFileSerializer.ShowBuilder(348266)] = AspectSettings.DisposeTreeNode(124191);
            parentVersion[TextFileSerializer.ShowBuilder(340339)] = AspectSettings.DisposeTreeNode(124195);
            parentVersion[TextFileSerializer.ShowBuilder(348269)] = AspectSettings.DisposeTreeNode(124199);
            parentVersion[TextFileSerializer.ShowBuilder(348292)] = AspectSettings.DisposeTreeNode(124203);
            parentVersion[TextFileSerializer.ShowBuilder(348311)] = AspectSettings.DisposeTreeNode(124207);
            parentVersion[TextFileSerializer.ShowBuilder(348336)] = AspectSettings.DisposeTreeNode(124211);
            parentVersion[TextFileSerializer.ShowBuilder(348359)] = AspectSettings.DisposeTreeNode(124215);
            parentVersion[TextFileSerializer.ShowBuilder(349056)] = AspectSettings.DisposeTreeNode(124219);
            parentVersion[TextFileSerializer.ShowBuilder(348399)] = AspectSettings.DisposeTreeNode(124223);
            parentVersion[TextFileSerializer.ShowBuilder(348402)] = AspectSettings.DisposeTreeNode(124227);
            parentVersion[TextFileSerializer.ShowBuilder(348405)] = AspectSettings.DisposeTreeNode(124231);
            parentVersion[TextFileSerializer.ShowBuilder(346475)] = AspectSettings.DisposeTreeNode(124235);
            parentVersion[TextFileSerializer.ShowBuilder(348408)] = AspectSettings.DisposeTreeNode(124239);
            parentVersion[TextFileSerializer.ShowBuilder(31056)] = AspectSettings.DisposeTreeNode(124243);
            parentVersion[TextFileSerializer.ShowBuilder(29230)] = AspectSettings.DisposeTreeNode(124247);
            parentVersion[TextFileSerializer.ShowBuilder(343359)] = AspectSettings.DisposeTreeNode(124251);
            parentVersion[TextFileSerializer.ShowBuilder(348411)] = AspectSettings.DisposeTreeNode(124255);
            parentVersion[TextFileSerializer.ShowBuilder(348414)] = AspectSettings.DisposeTreeNode(124259);
            parentVersion[TextFileSerializer.ShowBuilder(29238)] = AspectSettings.DisposeTreeNode(124263);
            parentVersion[TextFileSerializer.ShowBuilder(26415)] = AspectSettings.DisposeTreeNode(124267);
            parentVersion[TextFileSerializer.ShowBuilder(348417)] = AspectSettings.DisposeTreeNode(124271);
            parentVersion[TextFileSerializer.ShowBuilder(26430)] = AspectSettings.DisposeTreeNode(124275);
            parentVersion[TextFileSerializer.ShowBuilder(348420)] = AspectSettings.DisposeTreeNode(124279);
            parentVersion[TextFileSerializer.ShowBuilder(348423)] = AspectSettings.DisposeTreeNode(124283);
            parentVersion[TextFileSerializer.ShowBuilder(348426)] = AspectSettings.DisposeTreeNode(124287);
            parentVersion[TextFileSerializer.ShowBuilder(348429)] = AspectSettings.DisposeTreeNode(124291);
            parentVersion[TextFileSerializer.ShowBuilder(348432)] = AspectSettings.DisposeTreeNode(124295);
            parentVersion[TextFileSerializer.ShowBuilder(348435)] = AspectSettings.DisposeTreeNode(124299);
            parentVersion[TextFileSerializer.ShowBuilder(26427)] = AspectSettings.DisposeTreeNode(124303);
            parentVersion[TextFileSerializer.ShowBuilder(348438)] = AspectSettings.DisposeTreeNode(124307);
            parentVersion[TextFileSerializer.ShowBuilder(348441)] = AspectSettings.DisposeTreeNode(124311);
            parentVersion[TextFileSerializer.ShowBuilder(1314)] = AspectSettings.DisposeTreeNode(124315);
            parentVersion[TextFileSerializer.ShowBuilder(348444)] = AspectSettings.DisposeTreeNode(124319);
            parentVersion[TextFileSerializer.ShowBuilder(348447)] = AspectSettings.DisposeTreeNode(124323);
            parentVersion[TextFileSerializer.ShowBuilder(348450)] = AspectSettings.DisposeTreeNode(124327);
            parentVersion[TextFileSerializer.ShowBuilder(348469)] = AspectSettings.DisposeTreeNode(124331);
            parentVersion[TextFileSerializer.ShowBuilder(348476)] = AspectSettings.DisposeTreeNode(124335);
            parentVersion[TextFileSerializer.ShowBuilder(348497)] = AspectSettings.DisposeTreeNode(124339);
            // Key id 348868 is written here and again on several later lines. Since each write
            // replaces the previous one, the entry for that key ends up holding
            // DisposeTreeNode(124463), the value from the final such line, and the values assigned
            // here and in between do not survive.
            parentVersion[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(124343);
            parentVersion[TextFileSerializer.ShowBuilder(354766)] = AspectSettings.DisposeTreeNode(124347);
            parentVersion[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(124351);
            parentVersion[TextFileSerializer.ShowBuilder(348881)] = AspectSettings.DisposeTreeNode(124355);
            parentVersion[TextFileSerializer.ShowBuilder(348589)] = AspectSettings.DisposeTreeNode(124359);
            parentVersion[TextFileSerializer.ShowBuilder(348910)] = AspectSettings.DisposeTreeNode(124363);
            parentVersion[TextFileSerializer.ShowBuilder(348991)] = AspectSettings.DisposeTreeNode(124367);
            parentVersion[TextFileSerializer.ShowBuilder(348788)] = AspectSettings.DisposeTreeNode(124371);
            parentVersion[TextFileSerializer.ShowBuilder(348801)] = AspectSettings.DisposeTreeNode(124375);
            parentVersion[TextFileSerializer.ShowBuilder(349078)] = AspectSettings.DisposeTreeNode(124379);
            parentVersion[TextFileSerializer.ShowBuilder(349008)] = AspectSettings.DisposeTreeNode(124383);
            parentVersion[TextFileSerializer.ShowBuilder(350102)] = AspectSettings.DisposeTreeNode(124387);
            parentVersion[TextFileSerializer.ShowBuilder(348709)] = AspectSettings.DisposeTreeNode(124391);
            parentVersion[TextFileSerializer.ShowBuilder(349310)] = AspectSettings.DisposeTreeNode(124395);
            parentVersion[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(124399);
            parentVersion[TextFileSerializer.ShowBuilder(350215)] = AspectSettings.DisposeTreeNode(124403);
            parentVersion[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(124407);
            parentVersion[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(124411);
            parentVersion[TextFileSerializer.ShowBuilder(348380)] = AspectSettings.DisposeTreeNode(124415);
            parentVersion[TextFileSerializer.ShowBuilder(347897)] = AspectSettings.DisposeTreeNode(124419);
            parentVersion[TextFileSerializer.ShowBuilder(348657)] = AspectSettings.DisposeTreeNode(124423);
            parentVersion[TextFileSerializer.ShowBuilder(348935)] = AspectSettings.DisposeTreeNode(124427);
            parentVersion[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(124431);
            parentVersion[TextFileSerializer.ShowBuilder(348775)] = AspectSettings.DisposeTreeNode(124435);
            parentVersion[TextFileSerializer.ShowBuilder(349243)] = AspectSettings.DisposeTreeNode(124439);
            parentVersion[TextFileSerializer.ShowBuilder(349099)] = AspectSettings.DisposeTreeNode(124443);
            parentVersion[TextFileSerializer.ShowBuilder(349463)] = AspectSettings.DisposeTreeNode(124447);
            parentVersion[TextFileSerializer.ShowBuilder(350567)] = AspectSettings.DisposeTreeNode(124451);
            parentVersion[TextFileSerializer.ShowBuilder(348736)] = AspectSettings.DisposeTreeNode(124455);
            parentVersion[TextFileSerializer.ShowBuilder(349388)] = AspectSettings.DisposeTreeNode(124459);
            // This is the last write for key id 348868. After it, that key's value stays
            // DisposeTreeNode(124463) until CheckNetwork runs again and rebuilds the dictionary.
            parentVersion[TextFileSerializer.ShowBuilder(348868)] = AspectSettings.DisposeTreeNode(124463);
            parentVersion[TextFileSerializer.ShowBuilder(350680)] = AspectSettings.DisposeTreeNode(124467);
            parentVersion[TextFileSerializer.ShowBuilder(350196)] = AspectSettings.DisposeTreeNode(124471);
            parentVersion[TextFileSerializer.ShowBuilder(348518)] = AspectSettings.DisposeTreeNode(124475);
            parentVersion[TextFileSerializer.ShowBuilder(348539)] = AspectSettings.DisposeTreeNode(124479);
            parentVersion[TextFileSerializer.ShowBuilder(348548)] = AspectSettings.DisposeTreeNode(124483);
            parentVersion[TextFileSerializer.ShowBuilder(348617)] = AspectSettings.DisposeTreeNode(124487);
            parentVersion[TextFileSerializer.ShowBuilder(348582)] = AspectSettings.DisposeTreeNode(124491);
            parentVersion[TextFileSerializer.ShowBuilder(349568)] = AspectSettings.DisposeTreeNode(124495);
            parentVersion[TextFileSerializer.ShowBuilder(348602)] = AspectSettings.DisposeTreeNode(124499);
            parentVersion[TextFileSerializer.ShowBuilder(349153)] = AspectSettings.DisposeTreeNode(124503);
            parentVersion[TextFileSerializer.ShowBuilder(349744)] = AspectSettings.DisposeTreeNode(124507);
            parentVersion[TextFileSerializer.ShowBuilder(349261)] = AspectSettings.DisposeTreeNode(124511);
            parentVersion[TextFileSerializer.ShowBuilder(348682)] = AspectSettings.DisposeTreeNode(124515);
            parentVersion[TextFileSerializer.ShowBuilder(349437)] = AspectSettings.DisposeTreeNode(124519);
            // Key id 347995 was already stored near the top of the list with
            // DisposeTreeNode(124015). This later line replaces that value with
            // DisposeTreeNode(124523).
            parentVersion[TextFileSerializer.ShowBuilder(347995)] = AspectSettings.DisposeTreeNode(124523);
            parentVersion[TextFileSerializer.ShowBuilder(349661)] = AspectSettings.DisposeTreeNode(124527);
            parentVersion[TextFileSerializer.ShowBuilder(349110)] = AspectSettings.DisposeTreeNode(124531);
            parentVersion[TextFileSerializer.ShowBuilder(349587)] = AspectSettings.DisposeTreeNode(124535);
            parentVersion[TextFileSerializer.ShowBuilder(349504)] = AspectSettings.DisposeTreeNode(124539);
            parentVersion[TextFileSerializer.ShowBuilder(349638)] = AspectSettings.DisposeTreeNode(124543);
            parentVersion[TextFileSerializer.ShowBuilder(349717)] = AspectSettings.DisposeTreeNode(124547);
            parentVersion[TextFileSerializer.ShowBuilder(349067)] = AspectSettings.DisposeTreeNode(124551);
            parentVersion[TextFileSerializer.ShowBuilder(349458)] = AspectSettings.DisposeTreeNode(124555);
            parentVersion[TextFileSerializer.ShowBuilder(348849)] = AspectSettings.DisposeTreeNode(124559);
            parentVersion[TextFileSerializer.ShowBuilder(348820)] = AspectSettings.DisposeTreeNode(124563);
            parentVersion[TextFileSerializer.ShowBuilder(349179)] = AspectSettings.DisposeTreeNode(124567);
            parentVersion[TextFileSerializer.ShowBuilder(349414)] = AspectSettings.DisposeTreeNode(124571);
            parentVersion[TextFileSerializer.ShowBuilder(349315)] = AspectSettings.DisposeTreeNode(124575);
            parentVersion[TextFileSerializer.ShowBuilder(348962)] = AspectSettings.DisposeTreeNode(124579);
            parentVersion[TextFileSerializer.ShowBuilder(349534)] = AspectSettings.DisposeTreeNode(124583);
            parentVersion[TextFileSerializer.ShowBuilder(349489)] = AspectSettings.DisposeTreeNode(124587);
            parentVersion[TextFileSerializer.ShowBuilder(349611)] = AspectSettings.DisposeTreeNode(124591);
            parentVersion[TextFileSerializer.ShowBuilder(349031)] = AspectSettings.DisposeTreeNode(124595);
            parentVersion[TextFileSerializer.ShowBuilder(349818)] = AspectSettings.DisposeTreeNode(124599);
            parentVersion[TextFileSerializer.ShowBuilder(349763)] = AspectSettings.DisposeTreeNode(124603);
            parentVersion[TextFileSerializer.ShowBuilder(349776)] = AspectSettings.DisposeTreeNode(124607);
            parentVersion[TextFileSerializer.ShowBuilder(349842)] = AspectSettings.DisposeTreeNode(124611);
            parentVersion[TextFileSerializer.ShowBuilder(349799)] = AspectSettings.DisposeTreeNode(124615);
            parentVersion[TextFileSerializer.ShowBuilder(349831)] = AspectSettings.DisposeTreeNode(124619);
            parentVersion[TextFileSerializer.ShowBuilder(349256)] = AspectSettings.DisposeTreeNode(124623);
            parentVersion[TextFileSerializer.ShowBuilder(349855)] = AspectSettings.DisposeTreeNode(124627);
            parentVersion[TextFileSerializer.ShowBuilder(349927)] = AspectSettings.DisposeTreeNode(124631);
            parentVersion[TextFileSerializer.ShowBuilder(349872)] = AspectSettings.DisposeTreeNode(124635);
            parentVersion[TextFileSerializer.ShowBuilder(349885)] = AspectSettings.DisposeTreeNode(124639);
            parentVersion[TextFileSerializer.ShowBuilder(349908)] = AspectSettings.DisposeTreeNode(124643);
            parentVersion[TextFileSerializer.ShowBuilder(349995)] = AspectSettings.DisposeTreeNode(124647);
            parentVersion[TextFileSerializer.ShowBuilder(349940)] = AspectSettings.DisposeTreeNode(124651);
            parentVersion[TextFileSerializer.ShowBuilder(349953)] = AspectSettings.DisposeTreeNode(124655);
            parentVersion[TextFileSerializer.ShowBuilder(349976)] = AspectSettings.DisposeTreeNode(124659);
            parentVersion[TextFileSerializer.ShowBuilder(349482)] = AspectSettings.DisposeTreeNode(124663);
            parentVersion[TextFileSerializer.ShowBuilder(350008)] = AspectSettings.DisposeTreeNode(124667);
            parentVersion[TextFileSerializer.ShowBuilder(350076)] = AspectSettings.DisposeTreeNode(124671);
            parentVersion[TextFileSerializer.ShowBuilder(350021)] = AspectSettings.DisposeTreeNode(124675);
            parentVersion[TextFileSerializer.ShowBuilder(350034)] = AspectSettings.DisposeTreeNode(124679);
            parentVersion[TextFileSerializer.ShowBuilder(350089)] = AspectSettings.DisposeTreeNode(124683);
            parentVersion[TextFileSerializer.ShowBuilder(350057)] = AspectSettings.DisposeTreeNode(124687);
            parentVersion[TextFileSerializer.ShowBuilder(349700)] = AspectSettings.DisposeTreeNode(124691);
            parentVersion[TextFileSerializer.ShowBuilder(349297)] = AspectSettings.DisposeTreeNode(124695);
            parentVersion[TextFileSerializer.ShowBuilder(350170)] = AspectSettings.DisposeTreeNode(124699);
            parentVersion[TextFileSerializer.ShowBuilder(350115)] = AspectSettings.DisposeTreeNode(124703);
            parentVersion[TextFileSerializer.ShowBuilder(350128)] = AspectSettings.DisposeTreeNode(124707);
            parentVersion[TextFileSerializer.ShowBuilder(350151)] = AspectSettings.DisposeTreeNode(124711);
            parentVersion[TextFileSerializer.ShowBuilder(350183)] = AspectSettings.DisposeTreeNode(124715);
            parentVersion[TextFileSerializer.ShowBuilder(349523)] = AspectSettings.DisposeTreeNode(124719);
            parentVersion[TextFileSerializer.ShowBuilder(349393)] = AspectSettings.DisposeTreeNode(124723);
            parentVersion[TextFileSerializer.ShowBuilder(350283)] = AspectSettings.DisposeTreeNode(124727);
            parentVersion[TextFileSerializer.ShowBuilder(350228)] = AspectSettings.DisposeTreeNode(124731);
            parentVersion[TextFileSerializer.ShowBuilder(350241)] = AspectSettings.DisposeTreeNode(124735);
            parentVersion[TextFileSerializer.ShowBuilder(350307)] = AspectSettings.DisposeTreeNode(124739);
            parentVersion[TextFileSerializer.ShowBuilder(350264)] = AspectSettings.DisposeTreeNode(124743);
            parentVersion[TextFileSerializer.ShowBuilder(350296)] = AspectSettings.DisposeTreeNode(124747);
            parentVersion[TextFileSerializer.ShowBuilder(349340)] = AspectSettings.DisposeTreeNode(124751);
            parentVersion[TextFileSerializer.ShowBuilder(350320)] = AspectSettings.DisposeTreeNode(124755);
            parentVersion[TextFileSerializer.ShowBuilder(350392)] = AspectSettings.DisposeTreeNode(124759);
            parentVersion[TextFileSerializer.ShowBuilder(350337)] = AspectSettings.DisposeTreeNode(124763);
            parentVersion[TextFileSerializer.ShowBuilder(350350)] = AspectSettings.DisposeTreeNode(124767);
            parentVersion[TextFileSerializer.ShowBuilder(350373)] = AspectSettings.DisposeTreeNode(124771);
            parentVersion[TextFileSerializer.ShowBuilder(350460)] = AspectSettings.DisposeTreeNode(124775);
            parentVersion[TextFileSerializer.ShowBuilder(350405)] = AspectSettings.DisposeTreeNode(124779);
            parentVersion[TextFileSerializer.ShowBuilder(350418)] = AspectSettings.DisposeTreeNode(124783);
            parentVersion[TextFileSerializer.ShowBuilder(350441)] = AspectSettings.DisposeTreeNode(124787);
            parentVersion[TextFileSerializer.ShowBuilder(349693)] = AspectSettings.DisposeTreeNode(124791);
            parentVersion[TextFileSerializer.ShowBuilder(350473)] = AspectSettings.DisposeTreeNode(124795);
            parentVersion[TextFileSerializer.ShowBuilder(350541)] = AspectSettings.DisposeTreeNode(124799);
            parentVersion[TextFileSerializer.ShowBuilder(350486)] = AspectSettings.DisposeTreeNode(124803);
            parentVersion[TextFileSerializer.ShowBuilder(350499)] = AspectSettings.DisposeTreeNode(124807);
            parentVersion[TextFileSerializer.ShowBuilder(350554)] = AspectSettings.DisposeTreeNode(124811);
            parentVersion[TextFileSerializer.ShowBuilder(350522)] = AspectSettings.DisposeTreeNode(124815);
            parentVersion[TextFileSerializer.ShowBuilder(349555)] = AspectSettings.DisposeTreeNode(124819);
            parentVersion[TextFileSerializer.ShowBuilder(349375)] = AspectSettings.DisposeTreeNode(124823);
            parentVersion[TextFileSerializer.ShowBuilder(350635)] = AspectSettings.DisposeTreeNode(124827);
            parentVersion[TextFileSerializer.ShowBuilder(350580)] = AspectSettings.DisposeTreeNode(124831);
            parentVersion[TextFileSerializer.ShowBuilder(350593)] = AspectSettings.DisposeTreeNode(124835);
            parentVersion[TextFileSerializer.ShowBuilder(350616)] = AspectSettings.DisposeTreeNode(124839);
            parentVersion[TextFileSerializer.ShowBuilder(350648)] = AspectSettings.DisposeTreeNode(124843);
            parentVersion[TextFileSerializer.ShowBuilder(349600)] = AspectSettings.DisposeTreeNode(124847);
            // This is the final entry. Once the method returns, parentVersion holds one entry per
            // distinct key string, which is fewer than the number of assignment lines because some
            // ids above repeat.
            parentVersion[TextFileSerializer.ShowBuilder(350661)] = AspectSettings.DisposeTreeNode(124851);
        }

        /// <summary>
        /// Selects which name dictionary and byte table later lookups use, based on a name that
        /// carries a fixed-length prefix, and rebuilds the per-selection state. When no candidate
        /// string matches, activeSession and currentGenerator keep whatever they held before, but
        /// queryHandle, valuesDisposed and nameToken are still replaced below.
        /// </summary>
        internal void QuoteCondition(string nextValues) 
        {
            // Substring starts at DisposeTreeNode(124855), so a null argument, or one shorter than
            // that offset, throws here before any field changes. The remaining text goes through
            // DisposeGroup before the comparisons.
            nextValues = DisposeGroup(nextValues.Substring(AspectSettings.DisposeTreeNode(124855)));
            // The candidates are tested in order and the first match wins. String == is ordinal
            // and case-sensitive, so the text returned by DisposeGroup has to match a candidate
            // exactly.
            if (nextValues == TextFileSerializer.ShowBuilder(359106))
            {
                // Each branch assigns a pair. activeSession is the string-to-int dictionary that
                // PrintPackage searches, and currentGenerator is the table indexed by the int it
                // finds, so the two are always set together to keep slots and bytes consistent.
                activeSession = optionsDisposed;
                currentGenerator = sessionDisposed;
            }
            else if (nextValues == TextFileSerializer.ShowBuilder(359125))
            {
                activeSession = categoryHeader;
                currentGenerator = queryPosition;
            }
            else if (nextValues == TextFileSerializer.ShowBuilder(359154))
            {
                activeSession = urlList;
                currentGenerator = lineHandle;
            }
            else if (nextValues == TextFileSerializer.ShowBuilder(359197))
            {
                activeSession = variableHandle;
                currentGenerator = windowMap;
            }
            else if (nextValues == TextFileSerializer.ShowBuilder(359232))
            {
                activeSession = cancelEnabled;
                currentGenerator = categoryMap;
            }
            else if (nextValues == TextFileSerializer.ShowBuilder(359247))
            {
                activeSession = generatorLength;
                currentGenerator = nextPath;
            }
            else if (nextValues == TextFileSerializer.ShowBuilder(359272))
            {
                activeSession = generatorAvailable;
                currentGenerator = nameLength;
            }
            else if (nextValues == TextFileSerializer.ShowBuilder(359311))
            {
                // This branch selects parentVersion, the dictionary CheckNetwork builds.
                // activeSession receives whatever parentVersion holds at this moment, so
                // CheckNetwork has to have run first for these entries to be found, and a later
                // CheckNetwork call does not update the reference taken here.
                activeSession = parentVersion;
                currentGenerator = lockCount;
            }
            else if (nextValues == TextFileSerializer.ShowBuilder(359342))
            {
                activeSession = timerList;
                currentGenerator = currentPropStore;
            }
            else if (nextValues == TextFileSerializer.ShowBuilder(359365))
            {
                activeSession = windowCollection;
                currentGenerator = handlerHeader;
            }
            else if (nextValues == TextFileSerializer.ShowBuilder(359386))
            {
                activeSession = nextReason;
                currentGenerator = nodeLength;
            }
            else if (nextValues == TextFileSerializer.ShowBuilder(359419))
            {
                activeSession = firstSyncObject;
                currentGenerator = wrapperMap;
            }
            else if (nextValues == TextFileSerializer.ShowBuilder(358782))
            {
                // The last two branches also set AllocateComponent to a branch-specific number and
                // TestToolbox to a string. The other branches leave both fields as they were, so
                // after a match elsewhere these two fields still reflect an earlier selection.
                activeSession = nextManager;
                currentGenerator = parentGenerator;
                AllocateComponent = AspectSettings.DisposeTreeNode(124859);
                // ShowBuilder is called with the same id used in the test above, so TestToolbox
                // stores the very text that was just matched.
                TestToolbox = TextFileSerializer.ShowBuilder(358782);
            }
            else if (nextValues == TextFileSerializer.ShowBuilder(358795))
            {
                activeSession = parentAddress;
                currentGenerator = rootQuery;
                AllocateComponent = AspectSettings.DisposeTreeNode(124863);
                TestToolbox = TextFileSerializer.ShowBuilder(358795);
            }

            // Rebuilt on every call, whichever branch ran, from four fixed values. The new
            // VectorToken replaces any previous one.
            queryHandle = new VectorToken(
                AspectSettings.DisposeTreeNode(124867),
                AspectSettings.DisposeTreeNode(124871),
                AspectSettings.DisposeTreeNode(124875),
                AspectSettings.DisposeTreeNode(124879));

            // The array's length comes from DisposeTreeNode(124883). Only one slot is filled
            // below, and any other slots stay null, so code reading DisconnectAspect can meet null
            // entries.
            valuesDisposed = new TreeNodeQueue[AspectSettings.DisposeTreeNode(124883)];

            // A single TreeNodeQueue is configured here and then stored both in the array slot and
            // in nameToken.
            TreeNodeQueue defaultQueue = new TreeNodeQueue();
            // Unless checked arithmetic is enabled, a value outside 0–65535 wraps to its low 16
            // bits in these ushort casts, so the ids' values have to fit that range to arrive
            // unchanged.
            defaultQueue.FreeGroup = (ushort)AspectSettings.DisposeTreeNode(124887);
            defaultQueue.AllocateStub = (ushort)AspectSettings.DisposeTreeNode(124891);
            defaultQueue.Encoding = (WindowStack)AspectSettings.DisposeTreeNode(124895);

            // The index DisposeTreeNode(124899) has to be below the length used to create the
            // array, or this line throws IndexOutOfRangeException.
            valuesDisposed[AspectSettings.DisposeTreeNode(124899)] = defaultQueue;
            // nameToken is set after the array slot and receives the same configured queue.
            nameToken = defaultQueue;
        }

        /// <summary>
        /// Exposes to the base class the array that QuoteCondition builds. The getter returns the
        /// field's array reference rather than a copy, so callers see the result of the latest
        /// QuoteCondition call, and any element they change is changed in valuesDisposed too.
        /// </summary>
        internal override TreeNodeQueue[] DisconnectAspect
        {
            get
            {
                return valuesDisposed;
            }
        }
        
        /// <summary>
        /// Remaps an integer code. One special value is checked first, then the code's offset from
        /// a base value picks one of four replacements, and anything else is returned unchanged.
        /// </summary>
        internal override int DisconnectResource(int nextValues)
        {
            // This test runs before the offset switch, so the special value is remapped here even
            // if it would also land on one of the switch offsets.
            if (nextValues == AspectSettings.DisposeTreeNode(124903))
                return AspectSettings.DisposeTreeNode(124927);

            // The switch works on the distance from a base B = DisposeTreeNode(124907). For
            // example, an input of B+4 returns DisposeTreeNode(124919), while B+2, B+3 and every
            // value below B fall through to the final return.
            switch (nextValues - AspectSettings.DisposeTreeNode(124907))
            {
                // Offsets 0 and 1 map to DisposeTreeNode(124911) and DisposeTreeNode(124915).
                // Offsets 2 and 3 have no case, so they pass through unchanged.
                case 0:
                    return AspectSettings.DisposeTreeNode(124911);
                case 1:
                    return AspectSettings.DisposeTreeNode(124915);
                case 4:
                    return AspectSettings.DisposeTreeNode(124919);
                case 5:
                    return AspectSettings.DisposeTreeNode(124923);
            }

            // Codes not matched above come back as given, so this method never rejects an input.
            return nextValues;
        }

        /// <summary>
        /// Creates a new ActivatorSite bound to this resolver on every call and returns the
        /// DirectoryStream that its ShowBuilder produces for the given code. Nothing is cached in
        /// this method between calls.
        /// </summary>
        protected override DirectoryStream ListDialog(int nextValues, double keywordsToken)
        {
            ActivatorSite managerActivator = new ActivatorSite(this);
            DirectoryStream stream = managerActivator.ShowBuilder(nextValues);
            return stream;
        }

        /// <summary>
        /// Finds the byte array for an integer code through the tables QuoteCondition selected. The
        /// code indexes previousWindow to get a name, the name is looked up in activeSession to get
        /// a slot, and the slot indexes currentGenerator. A code at or above the limit, a null
        /// name, or a name absent from activeSession each give null.
        /// </summary>
        internal byte[] PrintPackage(int nextValues)
        {
            // Stays null on every path that does not reach a successful lookup.
            byte[] bytes = null;

            // Codes at or above DisposeTreeNode(124931) are turned away before previousWindow is
            // indexed.
            if (nextValues < AspectSettings.DisposeTreeNode(124931))
            {
                string objectName = null;
                objectName = previousWindow[nextValues];
                // A null entry in previousWindow means the code has no name, and the method
                // returns null without searching the dictionary.
                if (objectName != null)
                {
                    int objectLocation = AspectSettings.DisposeTreeNode(124935);
                    // TryGetValue returns false for names missing from the selected dictionary,
                    // which leaves bytes null. When it succeeds, the slot it writes out indexes
                    // currentGenerator directly, so each value in activeSession has to be a valid
                    // index into its paired table. With parentVersion active, that slot is the
                    // value CheckNetwork last stored for the name.
                    if (activeSession.TryGetValue(objectName, out objectLocation))
                        bytes = currentGenerator[objectLocation];
                }
            }

            return bytes;
        }
    }
}
