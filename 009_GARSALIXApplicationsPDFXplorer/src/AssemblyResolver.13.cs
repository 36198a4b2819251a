/*
 * Builds a static lookup from strings to integers in one pass. It replaces parentAddress with a
 * new Dictionary<string, int>, then runs 422 indexer assignments. Each assignment takes its key
 * from TextFileSerializer.ShowBuilder and its value from AspectSettings.DisposeTreeNode, and both
 * helpers take an integer literal. The value arguments rise by exactly 4, from 133_579 to 135_263,
 * while the key arguments follow no single step. The indexer overwrites, so a repeated key keeps
 * the value from its last assignment, and callers read the finished map through parentAddress.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The class derives from PageDictionary and adds no instance state here. Its one shown method
    /// writes the static parentAddress, so every reader of that field shares the same map. The map
    /// is not tied to any single AssemblyResolver object.
    /// </summary>
    class AssemblyResolver : PageDictionary
    {
        /// <summary>
        /// The method is private and static, so it can only be called from inside AssemblyResolver,
        /// and it needs no instance. It takes no input and returns nothing; its only result is the
        /// new map it stores in parentAddress. A run makes 844 helper calls, two per entry. Calling
        /// it again throws away the previous map and builds a fresh one. The rebuilt map equals the
        /// old one only if both helpers return the same results for the same arguments.
        /// </summary>
        private static void DisposeDisk()
        {
            // The field is pointed at the new, empty map before any entry is added. If a helper
            // throws partway through, parentAddress is left holding only the entries set before
            // the failing assignment, and the earlier map is already gone. With no comparer given,
            // string keys use ordinal, case-sensitive equality, so two keys that differ only in
            // letter case are separate entries. A Dictionary does not support reads that run at
            // the same time as these writes.
            parentAddress = new Dictionary<string, int>();
            // Every assignment follows one pattern. C# evaluates the key expression before the
            // value expression, so ShowBuilder(347_788) runs before DisposeTreeNode(133_579), and
            // only then does the setter store the pair. If either helper changes shared state,
            // reordering these lines changes the order of those calls. The value argument of the
            // nth assignment, counting from zero, is 133_579 + 4n; this first one has n = 0.
            parentAddress[TextFileSerializer.ShowBuilder(347_788)] = AspectSettings.DisposeTreeNode(133_579);
            // From here the key arguments alternate between two series. One series lies roughly
            // between 346_000 and 351_000, mixed with a few small ones such as 1_308. The other
            // starts at 357_011 and climbs at every appearance, for example 357_011, 357_016,
            // 357_021, 357_030. This is the second entry, n = 1, so its value argument is 133_579
            // + 4 = 133_583.
            parentAddress[TextFileSerializer.ShowBuilder(357_011)] = AspectSettings.DisposeTreeNode(133_583);
            parentAddress[TextFileSerializer.ShowBuilder(347_799)] = AspectSettings.DisposeTreeNode(133_587);
            parentAddress[TextFileSerializer.ShowBuilder(357_016)] = AspectSettings.DisposeTreeNode(133_591);
            parentAddress[TextFileSerializer.ShowBuilder(347_812)] = AspectSettings.DisposeTreeNode(133_595);
            parentAddress[TextFileSerializer.ShowBuilder(357_021)] = AspectSettings.DisposeTreeNode(133_599);
            parentAddress[TextFileSerializer.ShowBuilder(347_829)] = AspectSettings.DisposeTreeNode(133_603);
            parentAddress[TextFileSerializer.ShowBuilder(357_030)] = AspectSettings.DisposeTreeNode(133_607);
            parentAddress[TextFileSerializer.ShowBuilder(347_850)] = AspectSettings.DisposeTreeNode(133_611);
            parentAddress[TextFileSerializer.ShowBuilder(357_035)] = AspectSettings.DisposeTreeNode(133_615);
            parentAddress[TextFileSerializer.ShowBuilder(347_863)] = AspectSettings.DisposeTreeNode(133_619);
            parentAddress[TextFileSerializer.ShowBuilder(357_040)] = AspectSettings.DisposeTreeNode(133_623);
            parentAddress[TextFileSerializer.ShowBuilder(347_878)] = AspectSettings.DisposeTreeNode(133_627);
            parentAddress[TextFileSerializer.ShowBuilder(357_045)] = AspectSettings.DisposeTreeNode(133_631);
            // The key argument 348_634 falls out of step with its neighbours 347_878 and 347_918.
            // Nothing here depends on key arguments being ordered: each line is an independent
            // indexer store. Its value argument is 133_579 + 4 × 14 = 133_635.
            parentAddress[TextFileSerializer.ShowBuilder(348_634)] = AspectSettings.DisposeTreeNode(133_635);
            parentAddress[TextFileSerializer.ShowBuilder(357_054)] = AspectSettings.DisposeTreeNode(133_639);
            parentAddress[TextFileSerializer.ShowBuilder(347_918)] = AspectSettings.DisposeTreeNode(133_643);
            parentAddress[TextFileSerializer.ShowBuilder(357_063)] = AspectSettings.DisposeTreeNode(133_647);
            parentAddress[TextFileSerializer.ShowBuilder(347_937)] = AspectSettings.DisposeTreeNode(133_651);
            parentAddress[TextFileSerializer.ShowBuilder(357_072)] = AspectSettings.DisposeTreeNode(133_655);
            parentAddress[TextFileSerializer.ShowBuilder(347_958)] = AspectSettings.DisposeTreeNode(133_659);
            parentAddress[TextFileSerializer.ShowBuilder(357_079)] = AspectSettings.DisposeTreeNode(133_663);
            parentAddress[TextFileSerializer.ShowBuilder(347_975)] = AspectSettings.DisposeTreeNode(133_667);
            parentAddress[TextFileSerializer.ShowBuilder(357_086)] = AspectSettings.DisposeTreeNode(133_671);
            parentAddress[TextFileSerializer.ShowBuilder(347_984)] = AspectSettings.DisposeTreeNode(133_675);
            parentAddress[TextFileSerializer.ShowBuilder(357_093)] = AspectSettings.DisposeTreeNode(133_679);
            // This is the first of two uses of 347_995 as a key argument; the other comes much
            // further down with value argument 134_623. If ShowBuilder returns the same string
            // both times, that later store replaces the value set here (from
            // DisposeTreeNode(133_683)), and this pair does not survive in the final map.
            parentAddress[TextFileSerializer.ShowBuilder(347_995)] = AspectSettings.DisposeTreeNode(133_683);
            parentAddress[TextFileSerializer.ShowBuilder(357_100)] = AspectSettings.DisposeTreeNode(133_687);
            parentAddress[TextFileSerializer.ShowBuilder(348_008)] = AspectSettings.DisposeTreeNode(133_691);
            parentAddress[TextFileSerializer.ShowBuilder(357_107)] = AspectSettings.DisposeTreeNode(133_695);
            parentAddress[TextFileSerializer.ShowBuilder(348_021)] = AspectSettings.DisposeTreeNode(133_699);
            parentAddress[TextFileSerializer.ShowBuilder(357_114)] = AspectSettings.DisposeTreeNode(133_703);
            parentAddress[TextFileSerializer.ShowBuilder(348_032)] = AspectSettings.DisposeTreeNode(133_707);
            parentAddress[TextFileSerializer.ShowBuilder(357_123)] = AspectSettings.DisposeTreeNode(133_711);
            parentAddress[TextFileSerializer.ShowBuilder(348_041)] = AspectSettings.DisposeTreeNode(133_715);
            parentAddress[TextFileSerializer.ShowBuilder(357_130)] = AspectSettings.DisposeTreeNode(133_719);
            parentAddress[TextFileSerializer.ShowBuilder(348_048)] = AspectSettings.DisposeTreeNode(133_723);
            parentAddress[TextFileSerializer.ShowBuilder(357_137)] = AspectSettings.DisposeTreeNode(133_727);
            parentAddress[TextFileSerializer.ShowBuilder(348_055)] = AspectSettings.DisposeTreeNode(133_731);
            parentAddress[TextFileSerializer.ShowBuilder(357_144)] = AspectSettings.DisposeTreeNode(133_735);
            parentAddress[TextFileSerializer.ShowBuilder(348_066)] = AspectSettings.DisposeTreeNode(133_739);
            parentAddress[TextFileSerializer.ShowBuilder(357_151)] = AspectSettings.DisposeTreeNode(133_743);
            parentAddress[TextFileSerializer.ShowBuilder(348_075)] = AspectSettings.DisposeTreeNode(133_747);
            parentAddress[TextFileSerializer.ShowBuilder(357_158)] = AspectSettings.DisposeTreeNode(133_751);
            parentAddress[TextFileSerializer.ShowBuilder(348_084)] = AspectSettings.DisposeTreeNode(133_755);
            parentAddress[TextFileSerializer.ShowBuilder(357_165)] = AspectSettings.DisposeTreeNode(133_759);
            parentAddress[TextFileSerializer.ShowBuilder(348_091)] = AspectSettings.DisposeTreeNode(133_763);
            parentAddress[TextFileSerializer.ShowBuilder(357_172)] = AspectSettings.DisposeTreeNode(133_767);
            parentAddress[TextFileSerializer.ShowBuilder(348_102)] = AspectSettings.DisposeTreeNode(133_771);
            parentAddress[TextFileSerializer.ShowBuilder(357_179)] = AspectSettings.DisposeTreeNode(133_775);
            parentAddress[TextFileSerializer.ShowBuilder(348_113)] = AspectSettings.DisposeTreeNode(133_779);
            parentAddress[TextFileSerializer.ShowBuilder(357_186)] = AspectSettings.DisposeTreeNode(133_783);
            parentAddress[TextFileSerializer.ShowBuilder(348_122)] = AspectSettings.DisposeTreeNode(133_787);
            parentAddress[TextFileSerializer.ShowBuilder(357_193)] = AspectSettings.DisposeTreeNode(133_791);
            parentAddress[TextFileSerializer.ShowBuilder(348_133)] = AspectSettings.DisposeTreeNode(133_795);
            parentAddress[TextFileSerializer.ShowBuilder(357_200)] = AspectSettings.DisposeTreeNode(133_799);
            parentAddress[TextFileSerializer.ShowBuilder(348_152)] = AspectSettings.DisposeTreeNode(133_803);
            parentAddress[TextFileSerializer.ShowBuilder(357_207)] = AspectSettings.DisposeTreeNode(133_807);
            parentAddress[TextFileSerializer.ShowBuilder(348_161)] = AspectSettings.DisposeTreeNode(133_811);
            parentAddress[TextFileSerializer.ShowBuilder(357_212)] = AspectSettings.DisposeTreeNode(133_815);
            parentAddress[TextFileSerializer.ShowBuilder(348_172)] = AspectSettings.DisposeTreeNode(133_819);
            parentAddress[TextFileSerializer.ShowBuilder(357_217)] = AspectSettings.DisposeTreeNode(133_823);
            parentAddress[TextFileSerializer.ShowBuilder(348_187)] = AspectSettings.DisposeTreeNode(133_827);
            parentAddress[TextFileSerializer.ShowBuilder(357_222)] = AspectSettings.DisposeTreeNode(133_831);
            parentAddress[TextFileSerializer.ShowBuilder(348_204)] = AspectSettings.DisposeTreeNode(133_835);
            parentAddress[TextFileSerializer.ShowBuilder(357_227)] = AspectSettings.DisposeTreeNode(133_839);
            // Small key arguments such as 1_308 sit among the larger ones; later lines use 1_311
            // and 1_314. Each still takes the next value argument in the +4 sequence, here
            // 133_843, which is 133_579 + 4 × 66.
            parentAddress[TextFileSerializer.ShowBuilder(1_308)] = AspectSettings.DisposeTreeNode(133_843);
            parentAddress[TextFileSerializer.ShowBuilder(357_234)] = AspectSettings.DisposeTreeNode(133_847);
            parentAddress[TextFileSerializer.ShowBuilder(13_593)] = AspectSettings.DisposeTreeNode(133_851);
            parentAddress[TextFileSerializer.ShowBuilder(357_241)] = AspectSettings.DisposeTreeNode(133_855);
            parentAddress[TextFileSerializer.ShowBuilder(348_209)] = AspectSettings.DisposeTreeNode(133_859);
            parentAddress[TextFileSerializer.ShowBuilder(357_248)] = AspectSettings.DisposeTreeNode(133_863);
            parentAddress[TextFileSerializer.ShowBuilder(348_212)] = AspectSettings.DisposeTreeNode(133_867);
            parentAddress[TextFileSerializer.ShowBuilder(357_255)] = AspectSettings.DisposeTreeNode(133_871);
            parentAddress[TextFileSerializer.ShowBuilder(348_215)] = AspectSettings.DisposeTreeNode(133_875);
            parentAddress[TextFileSerializer.ShowBuilder(357_262)] = AspectSettings.DisposeTreeNode(133_879);
            parentAddress[TextFileSerializer.ShowBuilder(348_218)] = AspectSettings.DisposeTreeNode(133_883);
            parentAddress[TextFileSerializer.ShowBuilder(357_269)] = AspectSettings.DisposeTreeNode(133_887);
            parentAddress[TextFileSerializer.ShowBuilder(348_221)] = AspectSettings.DisposeTreeNode(133_891);
            parentAddress[TextFileSerializer.ShowBuilder(357_276)] = AspectSettings.DisposeTreeNode(133_895);
            // 26_433 is one of four nearby small key arguments: 26_433, 26_415, 26_430 and 26_427.
            // Each appears only once, so these entries overwrite each other only if ShowBuilder
            // maps different arguments to the same string.
            parentAddress[TextFileSerializer.ShowBuilder(26_433)] = AspectSettings.DisposeTreeNode(133_899);
            parentAddress[TextFileSerializer.ShowBuilder(357_283)] = AspectSettings.DisposeTreeNode(133_903);
            parentAddress[TextFileSerializer.ShowBuilder(348_224)] = AspectSettings.DisposeTreeNode(133_907);
            parentAddress[TextFileSerializer.ShowBuilder(357_290)] = AspectSettings.DisposeTreeNode(133_911);
            parentAddress[TextFileSerializer.ShowBuilder(348_227)] = AspectSettings.DisposeTreeNode(133_915);
            parentAddress[TextFileSerializer.ShowBuilder(357_297)] = AspectSettings.DisposeTreeNode(133_919);
            parentAddress[TextFileSerializer.ShowBuilder(348_230)] = AspectSettings.DisposeTreeNode(133_923);
            parentAddress[TextFileSerializer.ShowBuilder(357_304)] = AspectSettings.DisposeTreeNode(133_927);
            parentAddress[TextFileSerializer.ShowBuilder(348_233)] = AspectSettings.DisposeTreeNode(133_931);
            parentAddress[TextFileSerializer.ShowBuilder(357_311)] = AspectSettings.DisposeTreeNode(133_935);
            parentAddress[TextFileSerializer.ShowBuilder(348_236)] = AspectSettings.DisposeTreeNode(133_939);
            parentAddress[TextFileSerializer.ShowBuilder(357_318)] = AspectSettings.DisposeTreeNode(133_943);
            parentAddress[TextFileSerializer.ShowBuilder(348_239)] = AspectSettings.DisposeTreeNode(133_947);
            parentAddress[TextFileSerializer.ShowBuilder(357_325)] = AspectSettings.DisposeTreeNode(133_951);
            parentAddress[TextFileSerializer.ShowBuilder(348_242)] = AspectSettings.DisposeTreeNode(133_955);
            parentAddress[TextFileSerializer.ShowBuilder(357_332)] = AspectSettings.DisposeTreeNode(133_959);
            parentAddress[TextFileSerializer.ShowBuilder(348_245)] = AspectSettings.DisposeTreeNode(133_963);
            parentAddress[TextFileSerializer.ShowBuilder(357_339)] = AspectSettings.DisposeTreeNode(133_967);
            parentAddress[TextFileSerializer.ShowBuilder(348_248)] = AspectSettings.DisposeTreeNode(133_971);
            parentAddress[TextFileSerializer.ShowBuilder(357_346)] = AspectSettings.DisposeTreeNode(133_975);
            parentAddress[TextFileSerializer.ShowBuilder(348_251)] = AspectSettings.DisposeTreeNode(133_979);
            parentAddress[TextFileSerializer.ShowBuilder(357_353)] = AspectSettings.DisposeTreeNode(133_983);
            parentAddress[TextFileSerializer.ShowBuilder(348_254)] = AspectSettings.DisposeTreeNode(133_987);
            parentAddress[TextFileSerializer.ShowBuilder(357_360)] = AspectSettings.DisposeTreeNode(133_991);
            parentAddress[TextFileSerializer.ShowBuilder(348_257)] = AspectSettings.DisposeTreeNode(133_995);
            parentAddress[TextFileSerializer.ShowBuilder(357_367)] = AspectSettings.DisposeTreeNode(133_999);
            // The value argument 134_003 is the first to pass 134_000. At n = 106, 133_579 + 4 ×
            // 106 gives 134_003, which confirms that the step of 4 holds across the boundary.
            parentAddress[TextFileSerializer.ShowBuilder(15_656)] = AspectSettings.DisposeTreeNode(134_003);
            parentAddress[TextFileSerializer.ShowBuilder(357_374)] = AspectSettings.DisposeTreeNode(134_007);
            parentAddress[TextFileSerializer.ShowBuilder(348_260)] = AspectSettings.DisposeTreeNode(134_011);
            parentAddress[TextFileSerializer.ShowBuilder(357_381)] = AspectSettings.DisposeTreeNode(134_015);
            parentAddress[TextFileSerializer.ShowBuilder(348_263)] = AspectSettings.DisposeTreeNode(134_019);
            parentAddress[TextFileSerializer.ShowBuilder(357_388)] = AspectSettings.DisposeTreeNode(134_023);
            parentAddress[TextFileSerializer.ShowBuilder(1_311)] = AspectSettings.DisposeTreeNode(134_027);
            parentAddress[TextFileSerializer.ShowBuilder(357_395)] = AspectSettings.DisposeTreeNode(134_031);
            parentAddress[TextFileSerializer.ShowBuilder(348_266)] = AspectSettings.DisposeTreeNode(134_035);
            parentAddress[TextFileSerializer.ShowBuilder(357_402)] = AspectSettings.DisposeTreeNode(134_039);
            // 340_339 and, further on, 346_475 and 343_359 lie below the main band of the first
            // series. Like every other entry, each is set once through the indexer, so whether any
            // key is unique rests only on the strings ShowBuilder returns.
            parentAddress[TextFileSerializer.ShowBuilder(340_339)] = AspectSettings.DisposeTreeNode(134_043);
            parentAddress[TextFileSerializer.ShowBuilder(357_409)] = AspectSettings.DisposeTreeNode(134_047);
            parentAddress[TextFileSerializer.ShowBuilder(348_269)] = AspectSettings.DisposeTreeNode(134_051);
            parentAddress[TextFileSerializer.ShowBuilder(357_416)] = AspectSettings.DisposeTreeNode(134_055);
            parentAddress[TextFileSerializer.ShowBuilder(348_292)] = AspectSettings.DisposeTreeNode(134_059);
            parentAddress[TextFileSerializer.ShowBuilder(357_423)] = AspectSettings.DisposeTreeNode(134_063);
            parentAddress[TextFileSerializer.ShowBuilder(348_311)] = AspectSettings.DisposeTreeNode(134_067);
            parentAddress[TextFileSerializer.ShowBuilder(357_430)] = AspectSettings.DisposeTreeNode(134_071);
            parentAddress[TextFileSerializer.ShowBuilder(348_336)] = AspectSettings.DisposeTreeNode(134_075);
            parentAddress[TextFileSerializer.ShowBuilder(357_437)] = AspectSettings.DisposeTreeNode(134_079);
            parentAddress[TextFileSerializer.ShowBuilder(348_359)] = AspectSettings.DisposeTreeNode(134_083);
            parentAddress[TextFileSerializer.ShowBuilder(357_444)] = AspectSettings.DisposeTreeNode(134_087);
            // 349_056 jumps ahead of the 348_3xx–348_4xx arguments around it. The value argument
            // still follows the index: n = 128 gives 133_579 + 512 = 134_091.
            parentAddress[TextFileSerializer.ShowBuilder(349_056)] = AspectSettings.DisposeTreeNode(134_091);
            parentAddress[TextFileSerializer.ShowBuilder(357_451)] = AspectSettings.DisposeTreeNode(134_095);
            parentAddress[TextFileSerializer.ShowBuilder(348_399)] = AspectSettings.DisposeTreeNode(134_099);
            parentAddress[TextFileSerializer.ShowBuilder(357_458)] = AspectSettings.DisposeTreeNode(134_103);
            parentAddress[TextFileSerializer.ShowBuilder(348_402)] = AspectSettings.DisposeTreeNode(134_107);
            parentAddress[TextFileSerializer.ShowBuilder(357_465)] = AspectSettings.DisposeTreeNode(134_111);
            parentAddress[TextFileSerializer.ShowBuilder(348_405)] = AspectSettings.DisposeTreeNode(134_115);
            parentAddress[TextFileSerializer.ShowBuilder(357_472)] = AspectSettings.DisposeTreeNode(134_119);
            parentAddress[TextFileSerializer.ShowBuilder(346_475)] = AspectSettings.DisposeTreeNode(134_123);
            parentAddress[TextFileSerializer.ShowBuilder(357_479)] = AspectSettings.DisposeTreeNode(134_127);
            parentAddress[TextFileSerializer.ShowBuilder(348_408)] = AspectSettings.DisposeTreeNode(134_131);
            parentAddress[TextFileSerializer.ShowBuilder(357_486)] = AspectSettings.DisposeTreeNode(134_135);
            // 31_056 and the 29_230 and 29_238 that follow are further small key arguments mixed
            // into the first series. The second-series argument next to each keeps climbing
            // (357_493, 357_500, …), so those keys never repeat an argument.
            parentAddress[TextFileSerializer.ShowBuilder(31_056)] = AspectSettings.DisposeTreeNode(134_139);
            parentAddress[TextFileSerializer.ShowBuilder(357_493)] = AspectSettings.DisposeTreeNode(134_143);
            parentAddress[TextFileSerializer.ShowBuilder(29_230)] = AspectSettings.DisposeTreeNode(134_147);
            parentAddress[TextFileSerializer.ShowBuilder(357_500)] = AspectSettings.DisposeTreeNode(134_151);
            parentAddress[TextFileSerializer.ShowBuilder(343_359)] = AspectSettings.DisposeTreeNode(134_155);
            parentAddress[TextFileSerializer.ShowBuilder(357_507)] = AspectSettings.DisposeTreeNode(134_159);
            parentAddress[TextFileSerializer.ShowBuilder(348_411)] = AspectSettings.DisposeTreeNode(134_163);
            parentAddress[TextFileSerializer.ShowBuilder(357_514)] = AspectSettings.DisposeTreeNode(134_167);
            parentAddress[TextFileSerializer.ShowBuilder(348_414)] = AspectSettings.DisposeTreeNode(134_171);
            parentAddress[TextFileSerializer.ShowBuilder(357_521)] = AspectSettings.DisposeTreeNode(134_175);
            parentAddress[TextFileSerializer.ShowBuilder(29_238)] = AspectSettings.DisposeTreeNode(134_179);
            parentAddress[TextFileSerializer.ShowBuilder(357_528)] = AspectSettings.DisposeTreeNode(134_183);
            parentAddress[TextFileSerializer.ShowBuilder(26_415)] = AspectSettings.DisposeTreeNode(134_187);
            parentAddress[TextFileSerializer.ShowBuilder(357_535)] = AspectSettings.DisposeTreeNode(134_191);
            parentAddress[TextFileSerializer.ShowBuilder(348_417)] = AspectSettings.DisposeTreeNode(134_195);
            parentAddress[TextFileSerializer.ShowBuilder(357_542)] = AspectSettings.DisposeTreeNode(134_199);
            parentAddress[TextFileSerializer.ShowBuilder(26_430)] = AspectSettings.DisposeTreeNode(134_203);
            parentAddress[TextFileSerializer.ShowBuilder(357_549)] = AspectSettings.DisposeTreeNode(134_207);
            parentAddress[TextFileSerializer.ShowBuilder(348_420)] = AspectSettings.DisposeTreeNode(134_211);
            parentAddress[TextFileSerializer.ShowBuilder(357_556)] = AspectSettings.DisposeTreeNode(134_215);
            parentAddress[TextFileSerializer.ShowBuilder(348_423)] = AspectSettings.DisposeTreeNode(134_219);
            parentAddress[TextFileSerializer.ShowBuilder(357_565)] = AspectSettings.DisposeTreeNode(134_223);
            parentAddress[TextFileSerializer.ShowBuilder(348_426)] = AspectSettings.DisposeTreeNode(134_227);
            parentAddress[TextFileSerializer.ShowBuilder(357_572)] = AspectSettings.DisposeTreeNode(134_231);
            parentAddress[TextFileSerializer.ShowBuilder(348_429)] = AspectSettings.DisposeTreeNode(134_235);
            parentAddress[TextFileSerializer.ShowBuilder(357_581)] = AspectSettings.DisposeTreeNode(134_239);
            parentAddress[TextFileSerializer.ShowBuilder(348_432)] = AspectSettings.DisposeTreeNode(134_243);
            parentAddress[TextFileSerializer.ShowBuilder(357_588)] = AspectSettings.DisposeTreeNode(134_247);
            parentAddress[TextFileSerializer.ShowBuilder(348_435)] = AspectSettings.DisposeTreeNode(134_251);
            parentAddress[TextFileSerializer.ShowBuilder(357_595)] = AspectSettings.DisposeTreeNode(134_255);
            parentAddress[TextFileSerializer.ShowBuilder(26_427)] = AspectSettings.DisposeTreeNode(134_259);
            parentAddress[TextFileSerializer.ShowBuilder(357_602)] = AspectSettings.DisposeTreeNode(134_263);
            parentAddress[TextFileSerializer.ShowBuilder(348_438)] = AspectSettings.DisposeTreeNode(134_267);
            parentAddress[TextFileSerializer.ShowBuilder(357_609)] = AspectSettings.DisposeTreeNode(134_271);
            parentAddress[TextFileSerializer.ShowBuilder(348_441)] = AspectSettings.DisposeTreeNode(134_275);
            parentAddress[TextFileSerializer.ShowBuilder(357_616)] = AspectSettings.DisposeTreeNode(134_279);
            // The last of the small 1_3xx key arguments, 1_314, is used here. The three appear at
            // spaced positions, 1_308, 1_311 and 1_314, each with its own value argument.
            parentAddress[TextFileSerializer.ShowBuilder(1_314)] = AspectSettings.DisposeTreeNode(134_283);
            parentAddress[TextFileSerializer.ShowBuilder(357_623)] = AspectSettings.DisposeTreeNode(134_287);
            parentAddress[TextFileSerializer.ShowBuilder(348_444)] = AspectSettings.DisposeTreeNode(134_291);
            parentAddress[TextFileSerializer.ShowBuilder(357_630)] = AspectSettings.DisposeTreeNode(134_295);
            parentAddress[TextFileSerializer.ShowBuilder(348_447)] = AspectSettings.DisposeTreeNode(134_299);
            parentAddress[TextFileSerializer.ShowBuilder(357_637)] = AspectSettings.DisposeTreeNode(134_303);
            parentAddress[TextFileSerializer.ShowBuilder(348_450)] = AspectSettings.DisposeTreeNode(134_307);
            parentAddress[TextFileSerializer.ShowBuilder(357_644)] = AspectSettings.DisposeTreeNode(134_311);
            parentAddress[TextFileSerializer.ShowBuilder(348_469)] = AspectSettings.DisposeTreeNode(134_315);
            parentAddress[TextFileSerializer.ShowBuilder(357_651)] = AspectSettings.DisposeTreeNode(134_319);
            parentAddress[TextFileSerializer.ShowBuilder(348_476)] = AspectSettings.DisposeTreeNode(134_323);
            parentAddress[TextFileSerializer.ShowBuilder(357_658)] = AspectSettings.DisposeTreeNode(134_327);
            // After 348_497 the strict alternation slips: the next assignment also takes a
            // first-series argument, 348_868, rather than a 357_xxx one. From then on the two
            // series sit on swapped positions. This matters only for reading the list, since the
            // map itself keeps no order by contract.
            parentAddress[TextFileSerializer.ShowBuilder(348_497)] = AspectSettings.DisposeTreeNode(134_331);
            // This is the first of seven uses of 348_868 as a key argument; the others are
            // scattered below. The setter replaces without complaint, so only the last of those
            // seven stores decides the final value. The value from DisposeTreeNode(134_335) set
            // here is replaced before the method returns.
            parentAddress[TextFileSerializer.ShowBuilder(348_868)] = AspectSettings.DisposeTreeNode(134_335);
            parentAddress[TextFileSerializer.ShowBuilder(357_667)] = AspectSettings.DisposeTreeNode(134_339);
            // 354_766 is the only first-series argument above 351_000, and it pairs with value
            // argument 134_343 (133_579 + 4 × 191).
            parentAddress[TextFileSerializer.ShowBuilder(354_766)] = AspectSettings.DisposeTreeNode(134_343);
            parentAddress[TextFileSerializer.ShowBuilder(357_674)] = AspectSettings.DisposeTreeNode(134_347);
            // This is the second store for 348_868; it replaces the value from
            // DisposeTreeNode(134_335) with the one from DisposeTreeNode(134_351), and that value
            // is itself replaced further down.
            parentAddress[TextFileSerializer.ShowBuilder(348_868)] = AspectSettings.DisposeTreeNode(134_351);
            parentAddress[TextFileSerializer.ShowBuilder(357_681)] = AspectSettings.DisposeTreeNode(134_355);
            parentAddress[TextFileSerializer.ShowBuilder(348_881)] = AspectSettings.DisposeTreeNode(134_359);
            parentAddress[TextFileSerializer.ShowBuilder(357_688)] = AspectSettings.DisposeTreeNode(134_363);
            parentAddress[TextFileSerializer.ShowBuilder(348_589)] = AspectSettings.DisposeTreeNode(134_367);
            parentAddress[TextFileSerializer.ShowBuilder(357_695)] = AspectSettings.DisposeTreeNode(134_371);
            parentAddress[TextFileSerializer.ShowBuilder(348_910)] = AspectSettings.DisposeTreeNode(134_375);
            parentAddress[TextFileSerializer.ShowBuilder(357_702)] = AspectSettings.DisposeTreeNode(134_379);
            parentAddress[TextFileSerializer.ShowBuilder(348_991)] = AspectSettings.DisposeTreeNode(134_383);
            parentAddress[TextFileSerializer.ShowBuilder(357_709)] = AspectSettings.DisposeTreeNode(134_387);
            parentAddress[TextFileSerializer.ShowBuilder(348_788)] = AspectSettings.DisposeTreeNode(134_391);
            parentAddress[TextFileSerializer.ShowBuilder(357_718)] = AspectSettings.DisposeTreeNode(134_395);
            parentAddress[TextFileSerializer.ShowBuilder(348_801)] = AspectSettings.DisposeTreeNode(134_399);
            parentAddress[TextFileSerializer.ShowBuilder(357_725)] = AspectSettings.DisposeTreeNode(134_403);
            parentAddress[TextFileSerializer.ShowBuilder(349_078)] = AspectSettings.DisposeTreeNode(134_407);
            parentAddress[TextFileSerializer.ShowBuilder(357_734)] = AspectSettings.DisposeTreeNode(134_411);
            parentAddress[TextFileSerializer.ShowBuilder(349_008)] = AspectSettings.DisposeTreeNode(134_415);
            parentAddress[TextFileSerializer.ShowBuilder(357_741)] = AspectSettings.DisposeTreeNode(134_419);
            parentAddress[TextFileSerializer.ShowBuilder(350_102)] = AspectSettings.DisposeTreeNode(134_423);
            parentAddress[TextFileSerializer.ShowBuilder(357_748)] = AspectSettings.DisposeTreeNode(134_427);
            parentAddress[TextFileSerializer.ShowBuilder(348_709)] = AspectSettings.DisposeTreeNode(134_431);
            parentAddress[TextFileSerializer.ShowBuilder(357_755)] = AspectSettings.DisposeTreeNode(134_435);
            parentAddress[TextFileSerializer.ShowBuilder(349_310)] = AspectSettings.DisposeTreeNode(134_439);
            parentAddress[TextFileSerializer.ShowBuilder(357_762)] = AspectSettings.DisposeTreeNode(134_443);
            // The third store for 348_868 begins a run in which, for nineteen assignments in a
            // row, no 357_xxx argument appears. The run goes 348_868 through 350_196, and the
            // second series resumes with 357_769.
            parentAddress[TextFileSerializer.ShowBuilder(348_868)] = AspectSettings.DisposeTreeNode(134_447);
            // Between repeats, other keys still get their own entries. 350_215 stores the result
            // of DisposeTreeNode(134_451), which is 133_579 + 4 × 218.
            parentAddress[TextFileSerializer.ShowBuilder(350_215)] = AspectSettings.DisposeTreeNode(134_451);
            // This is the fourth store for 348_868. Its value, from DisposeTreeNode(134_455), is
            // replaced by the very next assignment.
            parentAddress[TextFileSerializer.ShowBuilder(348_868)] = AspectSettings.DisposeTreeNode(134_455);
            // This is the fifth store for 348_868, now with DisposeTreeNode(134_459). The value
            // helper is still called, and any side effects it has still happen, even though this
            // result is later replaced.
            parentAddress[TextFileSerializer.ShowBuilder(348_868)] = AspectSettings.DisposeTreeNode(134_459);
            parentAddress[TextFileSerializer.ShowBuilder(348_380)] = AspectSettings.DisposeTreeNode(134_463);
            // 347_897 lies inside the range the first series covered near its start, yet it was
            // not used there. Its single store pairs it with value argument 134_467.
            parentAddress[TextFileSerializer.ShowBuilder(347_897)] = AspectSettings.DisposeTreeNode(134_467);
            parentAddress[TextFileSerializer.ShowBuilder(348_657)] = AspectSettings.DisposeTreeNode(134_471);
            parentAddress[TextFileSerializer.ShowBuilder(348_935)] = AspectSettings.DisposeTreeNode(134_475);
            // This is the sixth store for 348_868, with DisposeTreeNode(134_479). One more store
            // for this key follows later in the run.
            parentAddress[TextFileSerializer.ShowBuilder(348_868)] = AspectSettings.DisposeTreeNode(134_479);
            parentAddress[TextFileSerializer.ShowBuilder(348_775)] = AspectSettings.DisposeTreeNode(134_483);
            parentAddress[TextFileSerializer.ShowBuilder(349_243)] = AspectSettings.DisposeTreeNode(134_487);
            parentAddress[TextFileSerializer.ShowBuilder(349_099)] = AspectSettings.DisposeTreeNode(134_491);
            parentAddress[TextFileSerializer.ShowBuilder(349_463)] = AspectSettings.DisposeTreeNode(134_495);
            parentAddress[TextFileSerializer.ShowBuilder(350_567)] = AspectSettings.DisposeTreeNode(134_499);
            parentAddress[TextFileSerializer.ShowBuilder(348_736)] = AspectSettings.DisposeTreeNode(134_503);
            parentAddress[TextFileSerializer.ShowBuilder(349_388)] = AspectSettings.DisposeTreeNode(134_507);
            // This is the seventh and last store for 348_868, so the key from ShowBuilder(348_868)
            // ends up mapped to DisposeTreeNode(134_511). Check: n = 233, and 133_579 + 4 × 233 =
            // 134_511. Moving any earlier 348_868 line below this one would change which value
            // survives.
            parentAddress[TextFileSerializer.ShowBuilder(348_868)] = AspectSettings.DisposeTreeNode(134_511);
            parentAddress[TextFileSerializer.ShowBuilder(350_680)] = AspectSettings.DisposeTreeNode(134_515);
            parentAddress[TextFileSerializer.ShowBuilder(350_196)] = AspectSettings.DisposeTreeNode(134_519);
            // The second series resumes with 357_769. From here its steps are mostly 9 (357_778,
            // 357_787, …), where earlier they were mostly 7. It still climbs at every appearance.
            parentAddress[TextFileSerializer.ShowBuilder(357_769)] = AspectSettings.DisposeTreeNode(134_523);
            parentAddress[TextFileSerializer.ShowBuilder(348_518)] = AspectSettings.DisposeTreeNode(134_527);
            parentAddress[TextFileSerializer.ShowBuilder(357_778)] = AspectSettings.DisposeTreeNode(134_531);
            parentAddress[TextFileSerializer.ShowBuilder(348_539)] = AspectSettings.DisposeTreeNode(134_535);
            parentAddress[TextFileSerializer.ShowBuilder(357_787)] = AspectSettings.DisposeTreeNode(134_539);
            parentAddress[TextFileSerializer.ShowBuilder(348_548)] = AspectSettings.DisposeTreeNode(134_543);
            parentAddress[TextFileSerializer.ShowBuilder(357_796)] = AspectSettings.DisposeTreeNode(134_547);
            parentAddress[TextFileSerializer.ShowBuilder(348_617)] = AspectSettings.DisposeTreeNode(134_551);
            parentAddress[TextFileSerializer.ShowBuilder(357_805)] = AspectSettings.DisposeTreeNode(134_555);
            parentAddress[TextFileSerializer.ShowBuilder(348_582)] = AspectSettings.DisposeTreeNode(134_559);
            parentAddress[TextFileSerializer.ShowBuilder(357_814)] = AspectSettings.DisposeTreeNode(134_563);
            parentAddress[TextFileSerializer.ShowBuilder(349_568)] = AspectSettings.DisposeTreeNode(134_567);
            parentAddress[TextFileSerializer.ShowBuilder(357_823)] = AspectSettings.DisposeTreeNode(134_571);
            parentAddress[TextFileSerializer.ShowBuilder(348_602)] = AspectSettings.DisposeTreeNode(134_575);
            parentAddress[TextFileSerializer.ShowBuilder(357_832)] = AspectSettings.DisposeTreeNode(134_579);
            parentAddress[TextFileSerializer.ShowBuilder(349_153)] = AspectSettings.DisposeTreeNode(134_583);
            parentAddress[TextFileSerializer.ShowBuilder(357_841)] = AspectSettings.DisposeTreeNode(134_587);
            parentAddress[TextFileSerializer.ShowBuilder(349_744)] = AspectSettings.DisposeTreeNode(134_591);
            parentAddress[TextFileSerializer.ShowBuilder(357_850)] = AspectSettings.DisposeTreeNode(134_595);
            parentAddress[TextFileSerializer.ShowBuilder(349_261)] = AspectSettings.DisposeTreeNode(134_599);
            parentAddress[TextFileSerializer.ShowBuilder(357_859)] = AspectSettings.DisposeTreeNode(134_603);
            parentAddress[TextFileSerializer.ShowBuilder(348_682)] = AspectSettings.DisposeTreeNode(134_607);
            parentAddress[TextFileSerializer.ShowBuilder(357_868)] = AspectSettings.DisposeTreeNode(134_611);
            parentAddress[TextFileSerializer.ShowBuilder(349_437)] = AspectSettings.DisposeTreeNode(134_615);
            parentAddress[TextFileSerializer.ShowBuilder(357_877)] = AspectSettings.DisposeTreeNode(134_619);
            // This is the second store for 347_995; it replaces the value set near the top. The
            // surviving value comes from DisposeTreeNode(134_623), since n = 261 and 133_579 +
            // 1_044 = 134_623.
            parentAddress[TextFileSerializer.ShowBuilder(347_995)] = AspectSettings.DisposeTreeNode(134_623);
            parentAddress[TextFileSerializer.ShowBuilder(357_886)] = AspectSettings.DisposeTreeNode(134_627);
            parentAddress[TextFileSerializer.ShowBuilder(349_661)] = AspectSettings.DisposeTreeNode(134_631);
            parentAddress[TextFileSerializer.ShowBuilder(357_895)] = AspectSettings.DisposeTreeNode(134_635);
            parentAddress[TextFileSerializer.ShowBuilder(349_110)] = AspectSettings.DisposeTreeNode(134_639);
            parentAddress[TextFileSerializer.ShowBuilder(357_904)] = AspectSettings.DisposeTreeNode(134_643);
            parentAddress[TextFileSerializer.ShowBuilder(349_587)] = AspectSettings.DisposeTreeNode(134_647);
            parentAddress[TextFileSerializer.ShowBuilder(357_913)] = AspectSettings.DisposeTreeNode(134_651);
            parentAddress[TextFileSerializer.ShowBuilder(349_504)] = AspectSettings.DisposeTreeNode(134_655);
            parentAddress[TextFileSerializer.ShowBuilder(357_922)] = AspectSettings.DisposeTreeNode(134_659);
            parentAddress[TextFileSerializer.ShowBuilder(349_638)] = AspectSettings.DisposeTreeNode(134_663);
            parentAddress[TextFileSerializer.ShowBuilder(357_931)] = AspectSettings.DisposeTreeNode(134_667);
            parentAddress[TextFileSerializer.ShowBuilder(349_717)] = AspectSettings.DisposeTreeNode(134_671);
            parentAddress[TextFileSerializer.ShowBuilder(357_940)] = AspectSettings.DisposeTreeNode(134_675);
            parentAddress[TextFileSerializer.ShowBuilder(349_067)] = AspectSettings.DisposeTreeNode(134_679);
            parentAddress[TextFileSerializer.ShowBuilder(357_949)] = AspectSettings.DisposeTreeNode(134_683);
            parentAddress[TextFileSerializer.ShowBuilder(349_458)] = AspectSettings.DisposeTreeNode(134_687);
            parentAddress[TextFileSerializer.ShowBuilder(357_958)] = AspectSettings.DisposeTreeNode(134_691);
            parentAddress[TextFileSerializer.ShowBuilder(348_849)] = AspectSettings.DisposeTreeNode(134_695);
            parentAddress[TextFileSerializer.ShowBuilder(357_967)] = AspectSettings.DisposeTreeNode(134_699);
            parentAddress[TextFileSerializer.ShowBuilder(348_820)] = AspectSettings.DisposeTreeNode(134_703);
            parentAddress[TextFileSerializer.ShowBuilder(357_976)] = AspectSettings.DisposeTreeNode(134_707);
            parentAddress[TextFileSerializer.ShowBuilder(349_179)] = AspectSettings.DisposeTreeNode(134_711);
            parentAddress[TextFileSerializer.ShowBuilder(357_985)] = AspectSettings.DisposeTreeNode(134_715);
            parentAddress[TextFileSerializer.ShowBuilder(349_414)] = AspectSettings.DisposeTreeNode(134_719);
            parentAddress[TextFileSerializer.ShowBuilder(357_994)] = AspectSettings.DisposeTreeNode(134_723);
            parentAddress[TextFileSerializer.ShowBuilder(349_315)] = AspectSettings.DisposeTreeNode(134_727);
            // The second series crosses into 358_xxx here with 358_003, continuing the step of 9
            // from 357_994.
            parentAddress[TextFileSerializer.ShowBuilder(358_003)] = AspectSettings.DisposeTreeNode(134_731);
            parentAddress[TextFileSerializer.ShowBuilder(348_962)] = AspectSettings.DisposeTreeNode(134_735);
            parentAddress[TextFileSerializer.ShowBuilder(358_012)] = AspectSettings.DisposeTreeNode(134_739);
            parentAddress[TextFileSerializer.ShowBuilder(349_534)] = AspectSettings.DisposeTreeNode(134_743);
            parentAddress[TextFileSerializer.ShowBuilder(358_021)] = AspectSettings.DisposeTreeNode(134_747);
            parentAddress[TextFileSerializer.ShowBuilder(349_489)] = AspectSettings.DisposeTreeNode(134_751);
            parentAddress[TextFileSerializer.ShowBuilder(358_030)] = AspectSettings.DisposeTreeNode(134_755);
            parentAddress[TextFileSerializer.ShowBuilder(349_611)] = AspectSettings.DisposeTreeNode(134_759);
            parentAddress[TextFileSerializer.ShowBuilder(358_039)] = AspectSettings.DisposeTreeNode(134_763);
            parentAddress[TextFileSerializer.ShowBuilder(349_031)] = AspectSettings.DisposeTreeNode(134_767);
            parentAddress[TextFileSerializer.ShowBuilder(358_048)] = AspectSettings.DisposeTreeNode(134_771);
            parentAddress[TextFileSerializer.ShowBuilder(349_818)] = AspectSettings.DisposeTreeNode(134_775);
            // The second series skips from 358_048 to 358_066, a step of 18 instead of 9. The
            // value arguments do not skip: 134_779 follows 134_771 by the usual 4.
            parentAddress[TextFileSerializer.ShowBuilder(358_066)] = AspectSettings.DisposeTreeNode(134_779);
            parentAddress[TextFileSerializer.ShowBuilder(349_776)] = AspectSettings.DisposeTreeNode(134_783);
            parentAddress[TextFileSerializer.ShowBuilder(358_075)] = AspectSettings.DisposeTreeNode(134_787);
            parentAddress[TextFileSerializer.ShowBuilder(349_842)] = AspectSettings.DisposeTreeNode(134_791);
            parentAddress[TextFileSerializer.ShowBuilder(358_084)] = AspectSettings.DisposeTreeNode(134_795);
            parentAddress[TextFileSerializer.ShowBuilder(349_799)] = AspectSettings.DisposeTreeNode(134_799);
            parentAddress[TextFileSerializer.ShowBuilder(358_093)] = AspectSettings.DisposeTreeNode(134_803);
            parentAddress[TextFileSerializer.ShowBuilder(349_831)] = AspectSettings.DisposeTreeNode(134_807);
            parentAddress[TextFileSerializer.ShowBuilder(358_102)] = AspectSettings.DisposeTreeNode(134_811);
            parentAddress[TextFileSerializer.ShowBuilder(349_256)] = AspectSettings.DisposeTreeNode(134_815);
            parentAddress[TextFileSerializer.ShowBuilder(358_111)] = AspectSettings.DisposeTreeNode(134_819);
            parentAddress[TextFileSerializer.ShowBuilder(349_855)] = AspectSettings.DisposeTreeNode(134_823);
            parentAddress[TextFileSerializer.ShowBuilder(358_120)] = AspectSettings.DisposeTreeNode(134_827);
            parentAddress[TextFileSerializer.ShowBuilder(349_927)] = AspectSettings.DisposeTreeNode(134_831);
            parentAddress[TextFileSerializer.ShowBuilder(358_129)] = AspectSettings.DisposeTreeNode(134_835);
            parentAddress[TextFileSerializer.ShowBuilder(349_872)] = AspectSettings.DisposeTreeNode(134_839);
            parentAddress[TextFileSerializer.ShowBuilder(358_138)] = AspectSettings.DisposeTreeNode(134_843);
            parentAddress[TextFileSerializer.ShowBuilder(349_885)] = AspectSettings.DisposeTreeNode(134_847);
            parentAddress[TextFileSerializer.ShowBuilder(358_147)] = AspectSettings.DisposeTreeNode(134_851);
            parentAddress[TextFileSerializer.ShowBuilder(349_908)] = AspectSettings.DisposeTreeNode(134_855);
            parentAddress[TextFileSerializer.ShowBuilder(358_156)] = AspectSettings.DisposeTreeNode(134_859);
            parentAddress[TextFileSerializer.ShowBuilder(349_995)] = AspectSettings.DisposeTreeNode(134_863);
            parentAddress[TextFileSerializer.ShowBuilder(358_165)] = AspectSettings.DisposeTreeNode(134_867);
            parentAddress[TextFileSerializer.ShowBuilder(349_940)] = AspectSettings.DisposeTreeNode(134_871);
            parentAddress[TextFileSerializer.ShowBuilder(358_174)] = AspectSettings.DisposeTreeNode(134_875);
            parentAddress[TextFileSerializer.ShowBuilder(349_953)] = AspectSettings.DisposeTreeNode(134_879);
            parentAddress[TextFileSerializer.ShowBuilder(358_183)] = AspectSettings.DisposeTreeNode(134_883);
            parentAddress[TextFileSerializer.ShowBuilder(349_976)] = AspectSettings.DisposeTreeNode(134_887);
            parentAddress[TextFileSerializer.ShowBuilder(358_192)] = AspectSettings.DisposeTreeNode(134_891);
            // First-series arguments in this stretch are not sorted (349_976, 349_482, 350_008,
            // 350_076, 350_021, …). Order makes no difference to lookups, because every key in the
            // stretch is used once.
            parentAddress[TextFileSerializer.ShowBuilder(349_482)] = AspectSettings.DisposeTreeNode(134_895);
            parentAddress[TextFileSerializer.ShowBuilder(358_201)] = AspectSettings.DisposeTreeNode(134_899);
            parentAddress[TextFileSerializer.ShowBuilder(350_008)] = AspectSettings.DisposeTreeNode(134_903);
            parentAddress[TextFileSerializer.ShowBuilder(358_210)] = AspectSettings.DisposeTreeNode(134_907);
            parentAddress[TextFileSerializer.ShowBuilder(350_076)] = AspectSettings.DisposeTreeNode(134_911);
            parentAddress[TextFileSerializer.ShowBuilder(358_219)] = AspectSettings.DisposeTreeNode(134_915);
            parentAddress[TextFileSerializer.ShowBuilder(350_021)] = AspectSettings.DisposeTreeNode(134_919);
            parentAddress[TextFileSerializer.ShowBuilder(358_228)] = AspectSettings.DisposeTreeNode(134_923);
            parentAddress[TextFileSerializer.ShowBuilder(350_034)] = AspectSettings.DisposeTreeNode(134_927);
            parentAddress[TextFileSerializer.ShowBuilder(358_237)] = AspectSettings.DisposeTreeNode(134_931);
            parentAddress[TextFileSerializer.ShowBuilder(350_089)] = AspectSettings.DisposeTreeNode(134_935);
            parentAddress[TextFileSerializer.ShowBuilder(358_246)] = AspectSettings.DisposeTreeNode(134_939);
            parentAddress[TextFileSerializer.ShowBuilder(350_057)] = AspectSettings.DisposeTreeNode(134_943);
            parentAddress[TextFileSerializer.ShowBuilder(358_255)] = AspectSettings.DisposeTreeNode(134_947);
            parentAddress[TextFileSerializer.ShowBuilder(349_700)] = AspectSettings.DisposeTreeNode(134_951);
            parentAddress[TextFileSerializer.ShowBuilder(358_264)] = AspectSettings.DisposeTreeNode(134_955);
            parentAddress[TextFileSerializer.ShowBuilder(349_297)] = AspectSettings.DisposeTreeNode(134_959);
            parentAddress[TextFileSerializer.ShowBuilder(358_273)] = AspectSettings.DisposeTreeNode(134_963);
            parentAddress[TextFileSerializer.ShowBuilder(350_170)] = AspectSettings.DisposeTreeNode(134_967);
            parentAddress[TextFileSerializer.ShowBuilder(358_282)] = AspectSettings.DisposeTreeNode(134_971);
            parentAddress[TextFileSerializer.ShowBuilder(350_115)] = AspectSettings.DisposeTreeNode(134_975);
            parentAddress[TextFileSerializer.ShowBuilder(358_291)] = AspectSettings.DisposeTreeNode(134_979);
            parentAddress[TextFileSerializer.ShowBuilder(350_128)] = AspectSettings.DisposeTreeNode(134_983);
            parentAddress[TextFileSerializer.ShowBuilder(358_300)] = AspectSettings.DisposeTreeNode(134_987);
            parentAddress[TextFileSerializer.ShowBuilder(350_151)] = AspectSettings.DisposeTreeNode(134_991);
            parentAddress[TextFileSerializer.ShowBuilder(358_309)] = AspectSettings.DisposeTreeNode(134_995);
            parentAddress[TextFileSerializer.ShowBuilder(350_183)] = AspectSettings.DisposeTreeNode(134_999);
            // The value arguments pass 135_000 here; this is n = 356, and 133_579 + 1_424 =
            // 135_003.
            parentAddress[TextFileSerializer.ShowBuilder(358_318)] = AspectSettings.DisposeTreeNode(135_003);
            parentAddress[TextFileSerializer.ShowBuilder(349_523)] = AspectSettings.DisposeTreeNode(135_007);
            parentAddress[TextFileSerializer.ShowBuilder(358_327)] = AspectSettings.DisposeTreeNode(135_011);
            parentAddress[TextFileSerializer.ShowBuilder(349_393)] = AspectSettings.DisposeTreeNode(135_015);
            parentAddress[TextFileSerializer.ShowBuilder(358_336)] = AspectSettings.DisposeTreeNode(135_019);
            parentAddress[TextFileSerializer.ShowBuilder(350_283)] = AspectSettings.DisposeTreeNode(135_023);
            parentAddress[TextFileSerializer.ShowBuilder(358_345)] = AspectSettings.DisposeTreeNode(135_027);
            parentAddress[TextFileSerializer.ShowBuilder(350_228)] = AspectSettings.DisposeTreeNode(135_031);
            parentAddress[TextFileSerializer.ShowBuilder(358_354)] = AspectSettings.DisposeTreeNode(135_035);
            parentAddress[TextFileSerializer.ShowBuilder(350_241)] = AspectSettings.DisposeTreeNode(135_039);
            parentAddress[TextFileSerializer.ShowBuilder(358_363)] = AspectSettings.DisposeTreeNode(135_043);
            parentAddress[TextFileSerializer.ShowBuilder(350_307)] = AspectSettings.DisposeTreeNode(135_047);
            parentAddress[TextFileSerializer.ShowBuilder(358_372)] = AspectSettings.DisposeTreeNode(135_051);
            parentAddress[TextFileSerializer.ShowBuilder(350_264)] = AspectSettings.DisposeTreeNode(135_055);
            parentAddress[TextFileSerializer.ShowBuilder(358_381)] = AspectSettings.DisposeTreeNode(135_059);
            parentAddress[TextFileSerializer.ShowBuilder(350_296)] = AspectSettings.DisposeTreeNode(135_063);
            parentAddress[TextFileSerializer.ShowBuilder(358_390)] = AspectSettings.DisposeTreeNode(135_067);
            parentAddress[TextFileSerializer.ShowBuilder(349_340)] = AspectSettings.DisposeTreeNode(135_071);
            parentAddress[TextFileSerializer.ShowBuilder(358_399)] = AspectSettings.DisposeTreeNode(135_075);
            parentAddress[TextFileSerializer.ShowBuilder(350_320)] = AspectSettings.DisposeTreeNode(135_079);
            parentAddress[TextFileSerializer.ShowBuilder(358_408)] = AspectSettings.DisposeTreeNode(135_083);
            parentAddress[TextFileSerializer.ShowBuilder(350_392)] = AspectSettings.DisposeTreeNode(135_087);
            parentAddress[TextFileSerializer.ShowBuilder(358_417)] = AspectSettings.DisposeTreeNode(135_091);
            parentAddress[TextFileSerializer.ShowBuilder(350_337)] = AspectSettings.DisposeTreeNode(135_095);
            parentAddress[TextFileSerializer.ShowBuilder(358_426)] = AspectSettings.DisposeTreeNode(135_099);
            parentAddress[TextFileSerializer.ShowBuilder(350_350)] = AspectSettings.DisposeTreeNode(135_103);
            parentAddress[TextFileSerializer.ShowBuilder(358_435)] = AspectSettings.DisposeTreeNode(135_107);
            parentAddress[TextFileSerializer.ShowBuilder(350_373)] = AspectSettings.DisposeTreeNode(135_111);
            parentAddress[TextFileSerializer.ShowBuilder(358_444)] = AspectSettings.DisposeTreeNode(135_115);
            parentAddress[TextFileSerializer.ShowBuilder(350_460)] = AspectSettings.DisposeTreeNode(135_119);
            parentAddress[TextFileSerializer.ShowBuilder(358_453)] = AspectSettings.DisposeTreeNode(135_123);
            parentAddress[TextFileSerializer.ShowBuilder(350_405)] = AspectSettings.DisposeTreeNode(135_127);
            parentAddress[TextFileSerializer.ShowBuilder(358_462)] = AspectSettings.DisposeTreeNode(135_131);
            parentAddress[TextFileSerializer.ShowBuilder(350_418)] = AspectSettings.DisposeTreeNode(135_135);
            parentAddress[TextFileSerializer.ShowBuilder(358_471)] = AspectSettings.DisposeTreeNode(135_139);
            parentAddress[TextFileSerializer.ShowBuilder(350_441)] = AspectSettings.DisposeTreeNode(135_143);
            // The alternation slips again: 350_441 and 349_693 take two first-series arguments
            // back to back, and the second series picks up with 358_480.
            parentAddress[TextFileSerializer.ShowBuilder(349_693)] = AspectSettings.DisposeTreeNode(135_147);
            parentAddress[TextFileSerializer.ShowBuilder(358_480)] = AspectSettings.DisposeTreeNode(135_151);
            parentAddress[TextFileSerializer.ShowBuilder(350_473)] = AspectSettings.DisposeTreeNode(135_155);
            parentAddress[TextFileSerializer.ShowBuilder(358_489)] = AspectSettings.DisposeTreeNode(135_159);
            parentAddress[TextFileSerializer.ShowBuilder(350_541)] = AspectSettings.DisposeTreeNode(135_163);
            parentAddress[TextFileSerializer.ShowBuilder(358_498)] = AspectSettings.DisposeTreeNode(135_167);
            parentAddress[TextFileSerializer.ShowBuilder(350_486)] = AspectSettings.DisposeTreeNode(135_171);
            parentAddress[TextFileSerializer.ShowBuilder(358_507)] = AspectSettings.DisposeTreeNode(135_175);
            parentAddress[TextFileSerializer.ShowBuilder(350_499)] = AspectSettings.DisposeTreeNode(135_179);
            parentAddress[TextFileSerializer.ShowBuilder(358_516)] = AspectSettings.DisposeTreeNode(135_183);
            parentAddress[TextFileSerializer.ShowBuilder(350_554)] = AspectSettings.DisposeTreeNode(135_187);
            parentAddress[TextFileSerializer.ShowBuilder(358_525)] = AspectSettings.DisposeTreeNode(135_191);
            parentAddress[TextFileSerializer.ShowBuilder(350_522)] = AspectSettings.DisposeTreeNode(135_195);
            parentAddress[TextFileSerializer.ShowBuilder(358_534)] = AspectSettings.DisposeTreeNode(135_199);
            parentAddress[TextFileSerializer.ShowBuilder(349_555)] = AspectSettings.DisposeTreeNode(135_203);
            parentAddress[TextFileSerializer.ShowBuilder(358_543)] = AspectSettings.DisposeTreeNode(135_207);
            parentAddress[TextFileSerializer.ShowBuilder(349_375)] = AspectSettings.DisposeTreeNode(135_211);
            parentAddress[TextFileSerializer.ShowBuilder(358_552)] = AspectSettings.DisposeTreeNode(135_215);
            parentAddress[TextFileSerializer.ShowBuilder(350_635)] = AspectSettings.DisposeTreeNode(135_219);
            parentAddress[TextFileSerializer.ShowBuilder(358_561)] = AspectSettings.DisposeTreeNode(135_223);
            parentAddress[TextFileSerializer.ShowBuilder(350_580)] = AspectSettings.DisposeTreeNode(135_227);
            parentAddress[TextFileSerializer.ShowBuilder(358_570)] = AspectSettings.DisposeTreeNode(135_231);
            parentAddress[TextFileSerializer.ShowBuilder(350_593)] = AspectSettings.DisposeTreeNode(135_235);
            parentAddress[TextFileSerializer.ShowBuilder(358_579)] = AspectSettings.DisposeTreeNode(135_239);
            parentAddress[TextFileSerializer.ShowBuilder(350_616)] = AspectSettings.DisposeTreeNode(135_243);
            parentAddress[TextFileSerializer.ShowBuilder(358_588)] = AspectSettings.DisposeTreeNode(135_247);
            parentAddress[TextFileSerializer.ShowBuilder(350_648)] = AspectSettings.DisposeTreeNode(135_251);
            // 358_597 is the last and largest second-series argument. Counting from 357_011, every
            // appearance of that series is larger than the one before it, so none of those key
            // arguments repeats.
            parentAddress[TextFileSerializer.ShowBuilder(358_597)] = AspectSettings.DisposeTreeNode(135_255);
            // The method ends with two first-series keys in a row, 349_600 and then 350_661.
            parentAddress[TextFileSerializer.ShowBuilder(349_600)] = AspectSettings.DisposeTreeNode(135_259);
            // This is the 422nd and final store. Its value argument is 135_263, or 133_579 + 4 ×
            // 421. Counting only repeated arguments (six extra stores for 348_868 and one for
            // 347_995), the map ends with at most 415 entries. That holds if ShowBuilder returns
            // the same string for the same argument; fewer entries remain if different arguments
            // yield equal strings.
            parentAddress[TextFileSerializer.ShowBuilder(350_661)] = AspectSettings.DisposeTreeNode(135_263);
        }
    }
}
