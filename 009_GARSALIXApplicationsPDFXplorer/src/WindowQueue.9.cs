/*
 * Builds the static string-to-integer lookup timerMap in one pass. Each key is a string produced
 * by LineManager.ExtractControl and each value is an integer produced by QueueHelper.SearchFile,
 * both called with the literal arguments written here. QuoteMenuItem first puts a brand-new empty
 * dictionary in the field and then makes 342 indexer assignments in fixed source order, so the
 * map's contents depend entirely on what those two helpers return. The indexer overwrites instead
 * of adding, so a repeated key keeps the value from its last assignment. The method is private
 * static, so only code inside WindowQueue can call it, and it uses no instance state, only the
 * shared timerMap field.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class WindowQueue : ControlStream
    {
        /// <summary>
        /// Rebuilds timerMap from scratch and reads nothing from the old dictionary, so calling it
        /// again gives a fresh map built from the same inputs and merges nothing into the previous
        /// one. The result is visible only through the static field, because the method returns
        /// nothing. It catches nothing, so an exception from LineManager.ExtractControl,
        /// QueueHelper.SearchFile or the dictionary indexer reaches the caller unchanged. Keys use
        /// the default string comparer, which is ordinal and case-sensitive, so two strings that
        /// differ only in letter case become separate entries.
        /// </summary>
        private static void QuoteMenuItem()
        {
            // The field is replaced before any entry is added. Code that reads timerMap while this
            // method runs, or after it throws partway, therefore sees the new dictionary holding
            // only the pairs stored up to that point. The previous dictionary leaves the field
            // here, though any reference to it already copied elsewhere still points to the old
            // one. If ExtractControl returns a null key, the indexer throws ArgumentNullException
            // and filling stops at that statement.
            timerMap = new Dictionary<string, int>();
            // Each statement evaluates ExtractControl first, then SearchFile, then stores the
            // pair, following C# left-to-right evaluation. Across the 342 statements that makes
            // 684 helper calls, all in source order. The SearchFile argument grows by exactly 4
            // per statement: entry n, counting from 0, passes 117522 + 4n. So this first entry
            // passes 117522, and entry n = 99 passes 117522 + 396 = 117918. Every statement keeps
            // this stride, so after an edit a gap or repeat in the SearchFile arguments shows that
            // a statement was lost or duplicated.
            timerMap[LineManager.ExtractControl(351050)] = QueueHelper.SearchFile(117522);
            timerMap[LineManager.ExtractControl(351061)] = QueueHelper.SearchFile(117526);
            timerMap[LineManager.ExtractControl(358099)] = QueueHelper.SearchFile(117530);
            timerMap[LineManager.ExtractControl(351074)] = QueueHelper.SearchFile(117534);
            timerMap[LineManager.ExtractControl(351091)] = QueueHelper.SearchFile(117538);
            timerMap[LineManager.ExtractControl(358118)] = QueueHelper.SearchFile(117542);
            timerMap[LineManager.ExtractControl(351112)] = QueueHelper.SearchFile(117546);
            timerMap[LineManager.ExtractControl(351125)] = QueueHelper.SearchFile(117550);
            timerMap[LineManager.ExtractControl(351140)] = QueueHelper.SearchFile(117554);
            timerMap[LineManager.ExtractControl(358141)] = QueueHelper.SearchFile(117558);
            timerMap[LineManager.ExtractControl(351896)] = QueueHelper.SearchFile(117562);
            timerMap[LineManager.ExtractControl(351180)] = QueueHelper.SearchFile(117566);
            timerMap[LineManager.ExtractControl(351199)] = QueueHelper.SearchFile(117570);
            timerMap[LineManager.ExtractControl(358158)] = QueueHelper.SearchFile(117574);
            timerMap[LineManager.ExtractControl(351220)] = QueueHelper.SearchFile(117578);
            timerMap[LineManager.ExtractControl(351237)] = QueueHelper.SearchFile(117582);
            timerMap[LineManager.ExtractControl(351246)] = QueueHelper.SearchFile(117586);
            timerMap[LineManager.ExtractControl(352944)] = QueueHelper.SearchFile(117590);
            // ExtractControl(351257) is used here with SearchFile(117594) and again further down
            // with SearchFile(118250). If ExtractControl returns the same string for the same
            // argument, the later assignment replaces this one. The map then keeps the result of
            // SearchFile(118250), and the value computed on this line does not survive in it.
            timerMap[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(117594);
            timerMap[LineManager.ExtractControl(351270)] = QueueHelper.SearchFile(117598);
            timerMap[LineManager.ExtractControl(351283)] = QueueHelper.SearchFile(117602);
            timerMap[LineManager.ExtractControl(351294)] = QueueHelper.SearchFile(117606);
            timerMap[LineManager.ExtractControl(351303)] = QueueHelper.SearchFile(117610);
            timerMap[LineManager.ExtractControl(351310)] = QueueHelper.SearchFile(117614);
            timerMap[LineManager.ExtractControl(351317)] = QueueHelper.SearchFile(117618);
            timerMap[LineManager.ExtractControl(351328)] = QueueHelper.SearchFile(117622);
            timerMap[LineManager.ExtractControl(351337)] = QueueHelper.SearchFile(117626);
            timerMap[LineManager.ExtractControl(351346)] = QueueHelper.SearchFile(117630);
            timerMap[LineManager.ExtractControl(351353)] = QueueHelper.SearchFile(117634);
            timerMap[LineManager.ExtractControl(351364)] = QueueHelper.SearchFile(117638);
            timerMap[LineManager.ExtractControl(351375)] = QueueHelper.SearchFile(117642);
            timerMap[LineManager.ExtractControl(351384)] = QueueHelper.SearchFile(117646);
            timerMap[LineManager.ExtractControl(351395)] = QueueHelper.SearchFile(117650);
            timerMap[LineManager.ExtractControl(351414)] = QueueHelper.SearchFile(117654);
            timerMap[LineManager.ExtractControl(351423)] = QueueHelper.SearchFile(117658);
            timerMap[LineManager.ExtractControl(351434)] = QueueHelper.SearchFile(117662);
            timerMap[LineManager.ExtractControl(351449)] = QueueHelper.SearchFile(117666);
            timerMap[LineManager.ExtractControl(358183)] = QueueHelper.SearchFile(117670);
            timerMap[LineManager.ExtractControl(351466)] = QueueHelper.SearchFile(117674);
            timerMap[LineManager.ExtractControl(358202)] = QueueHelper.SearchFile(117678);
            // The key arguments are neither sorted nor evenly spaced. Small values such as 1308
            // and 13899 sit among six-digit ones, unlike the strictly stepping SearchFile
            // arguments, so a key argument cannot be worked out from its position in the list.
            timerMap[LineManager.ExtractControl(1308)] = QueueHelper.SearchFile(117682);
            timerMap[LineManager.ExtractControl(358213)] = QueueHelper.SearchFile(117686);
            timerMap[LineManager.ExtractControl(13899)] = QueueHelper.SearchFile(117690);
            timerMap[LineManager.ExtractControl(358222)] = QueueHelper.SearchFile(117694);
            timerMap[LineManager.ExtractControl(351471)] = QueueHelper.SearchFile(117698);
            timerMap[LineManager.ExtractControl(357863)] = QueueHelper.SearchFile(117702);
            timerMap[LineManager.ExtractControl(351474)] = QueueHelper.SearchFile(117706);
            timerMap[LineManager.ExtractControl(358229)] = QueueHelper.SearchFile(117710);
            timerMap[LineManager.ExtractControl(351477)] = QueueHelper.SearchFile(117714);
            timerMap[LineManager.ExtractControl(358244)] = QueueHelper.SearchFile(117718);
            timerMap[LineManager.ExtractControl(345133)] = QueueHelper.SearchFile(117722);
            timerMap[LineManager.ExtractControl(358251)] = QueueHelper.SearchFile(117726);
            timerMap[LineManager.ExtractControl(351480)] = QueueHelper.SearchFile(117730);
            timerMap[LineManager.ExtractControl(358262)] = QueueHelper.SearchFile(117734);
            timerMap[LineManager.ExtractControl(26663)] = QueueHelper.SearchFile(117738);
            timerMap[LineManager.ExtractControl(358269)] = QueueHelper.SearchFile(117742);
            timerMap[LineManager.ExtractControl(351483)] = QueueHelper.SearchFile(117746);
            timerMap[LineManager.ExtractControl(358278)] = QueueHelper.SearchFile(117750);
            timerMap[LineManager.ExtractControl(351486)] = QueueHelper.SearchFile(117754);
            timerMap[LineManager.ExtractControl(358291)] = QueueHelper.SearchFile(117758);
            timerMap[LineManager.ExtractControl(351489)] = QueueHelper.SearchFile(117762);
            timerMap[LineManager.ExtractControl(358302)] = QueueHelper.SearchFile(117766);
            timerMap[LineManager.ExtractControl(351492)] = QueueHelper.SearchFile(117770);
            timerMap[LineManager.ExtractControl(358315)] = QueueHelper.SearchFile(117774);
            timerMap[LineManager.ExtractControl(351495)] = QueueHelper.SearchFile(117778);
            timerMap[LineManager.ExtractControl(358320)] = QueueHelper.SearchFile(117782);
            timerMap[LineManager.ExtractControl(351498)] = QueueHelper.SearchFile(117786);
            timerMap[LineManager.ExtractControl(358325)] = QueueHelper.SearchFile(117790);
            timerMap[LineManager.ExtractControl(351501)] = QueueHelper.SearchFile(117794);
            timerMap[LineManager.ExtractControl(358340)] = QueueHelper.SearchFile(117798);
            timerMap[LineManager.ExtractControl(351504)] = QueueHelper.SearchFile(117802);
            timerMap[LineManager.ExtractControl(358345)] = QueueHelper.SearchFile(117806);
            timerMap[LineManager.ExtractControl(351507)] = QueueHelper.SearchFile(117810);
            timerMap[LineManager.ExtractControl(358356)] = QueueHelper.SearchFile(117814);
            timerMap[LineManager.ExtractControl(351510)] = QueueHelper.SearchFile(117818);
            timerMap[LineManager.ExtractControl(358363)] = QueueHelper.SearchFile(117822);
            timerMap[LineManager.ExtractControl(351513)] = QueueHelper.SearchFile(117826);
            timerMap[LineManager.ExtractControl(358374)] = QueueHelper.SearchFile(117830);
            timerMap[LineManager.ExtractControl(351516)] = QueueHelper.SearchFile(117834);
            timerMap[LineManager.ExtractControl(358381)] = QueueHelper.SearchFile(117838);
            timerMap[LineManager.ExtractControl(15977)] = QueueHelper.SearchFile(117842);
            timerMap[LineManager.ExtractControl(358396)] = QueueHelper.SearchFile(117846);
            timerMap[LineManager.ExtractControl(351519)] = QueueHelper.SearchFile(117850);
            timerMap[LineManager.ExtractControl(357814)] = QueueHelper.SearchFile(117854);
            timerMap[LineManager.ExtractControl(351522)] = QueueHelper.SearchFile(117858);
            timerMap[LineManager.ExtractControl(358409)] = QueueHelper.SearchFile(117862);
            timerMap[LineManager.ExtractControl(1311)] = QueueHelper.SearchFile(117866);
            timerMap[LineManager.ExtractControl(358414)] = QueueHelper.SearchFile(117870);
            timerMap[LineManager.ExtractControl(351525)] = QueueHelper.SearchFile(117874);
            timerMap[LineManager.ExtractControl(358421)] = QueueHelper.SearchFile(117878);
            timerMap[LineManager.ExtractControl(340585)] = QueueHelper.SearchFile(117882);
            timerMap[LineManager.ExtractControl(351528)] = QueueHelper.SearchFile(117886);
            timerMap[LineManager.ExtractControl(358430)] = QueueHelper.SearchFile(117890);
            timerMap[LineManager.ExtractControl(351551)] = QueueHelper.SearchFile(117894);
            timerMap[LineManager.ExtractControl(351570)] = QueueHelper.SearchFile(117898);
            timerMap[LineManager.ExtractControl(358449)] = QueueHelper.SearchFile(117902);
            timerMap[LineManager.ExtractControl(351595)] = QueueHelper.SearchFile(117906);
            timerMap[LineManager.ExtractControl(351618)] = QueueHelper.SearchFile(117910);
            timerMap[LineManager.ExtractControl(358476)] = QueueHelper.SearchFile(117914);
            timerMap[LineManager.ExtractControl(352318)] = QueueHelper.SearchFile(117918);
            timerMap[LineManager.ExtractControl(358495)] = QueueHelper.SearchFile(117922);
            timerMap[LineManager.ExtractControl(351658)] = QueueHelper.SearchFile(117926);
            timerMap[LineManager.ExtractControl(358506)] = QueueHelper.SearchFile(117930);
            timerMap[LineManager.ExtractControl(351661)] = QueueHelper.SearchFile(117934);
            timerMap[LineManager.ExtractControl(358515)] = QueueHelper.SearchFile(117938);
            timerMap[LineManager.ExtractControl(351664)] = QueueHelper.SearchFile(117942);
            timerMap[LineManager.ExtractControl(358522)] = QueueHelper.SearchFile(117946);
            timerMap[LineManager.ExtractControl(349728)] = QueueHelper.SearchFile(117950);
            timerMap[LineManager.ExtractControl(358533)] = QueueHelper.SearchFile(117954);
            timerMap[LineManager.ExtractControl(351667)] = QueueHelper.SearchFile(117958);
            timerMap[LineManager.ExtractControl(358548)] = QueueHelper.SearchFile(117962);
            timerMap[LineManager.ExtractControl(31272)] = QueueHelper.SearchFile(117966);
            timerMap[LineManager.ExtractControl(358555)] = QueueHelper.SearchFile(117970);
            timerMap[LineManager.ExtractControl(29457)] = QueueHelper.SearchFile(117974);
            timerMap[LineManager.ExtractControl(358566)] = QueueHelper.SearchFile(117978);
            timerMap[LineManager.ExtractControl(351670)] = QueueHelper.SearchFile(117982);
            timerMap[LineManager.ExtractControl(358573)] = QueueHelper.SearchFile(117986);
            timerMap[LineManager.ExtractControl(351673)] = QueueHelper.SearchFile(117990);
            timerMap[LineManager.ExtractControl(358582)] = QueueHelper.SearchFile(117994);
            timerMap[LineManager.ExtractControl(351676)] = QueueHelper.SearchFile(117998);
            timerMap[LineManager.ExtractControl(358591)] = QueueHelper.SearchFile(118002);
            timerMap[LineManager.ExtractControl(29465)] = QueueHelper.SearchFile(118006);
            timerMap[LineManager.ExtractControl(358602)] = QueueHelper.SearchFile(118010);
            timerMap[LineManager.ExtractControl(26645)] = QueueHelper.SearchFile(118014);
            // ExtractControl(352720) is passed here with SearchFile(118018) and again later with
            // SearchFile(118306). If equal arguments give equal strings, that later statement
            // overwrites this pair, leaving the result of SearchFile(118306) under the key.
            timerMap[LineManager.ExtractControl(352720)] = QueueHelper.SearchFile(118018);
            timerMap[LineManager.ExtractControl(351679)] = QueueHelper.SearchFile(118022);
            timerMap[LineManager.ExtractControl(358615)] = QueueHelper.SearchFile(118026);
            timerMap[LineManager.ExtractControl(26660)] = QueueHelper.SearchFile(118030);
            timerMap[LineManager.ExtractControl(358620)] = QueueHelper.SearchFile(118034);
            timerMap[LineManager.ExtractControl(351682)] = QueueHelper.SearchFile(118038);
            timerMap[LineManager.ExtractControl(357792)] = QueueHelper.SearchFile(118042);
            timerMap[LineManager.ExtractControl(351685)] = QueueHelper.SearchFile(118046);
            timerMap[LineManager.ExtractControl(358635)] = QueueHelper.SearchFile(118050);
            timerMap[LineManager.ExtractControl(351688)] = QueueHelper.SearchFile(118054);
            timerMap[LineManager.ExtractControl(358646)] = QueueHelper.SearchFile(118058);
            timerMap[LineManager.ExtractControl(351691)] = QueueHelper.SearchFile(118062);
            timerMap[LineManager.ExtractControl(358653)] = QueueHelper.SearchFile(118066);
            timerMap[LineManager.ExtractControl(351694)] = QueueHelper.SearchFile(118070);
            timerMap[LineManager.ExtractControl(358664)] = QueueHelper.SearchFile(118074);
            timerMap[LineManager.ExtractControl(351697)] = QueueHelper.SearchFile(118078);
            timerMap[LineManager.ExtractControl(358671)] = QueueHelper.SearchFile(118082);
            timerMap[LineManager.ExtractControl(26657)] = QueueHelper.SearchFile(118086);
            timerMap[LineManager.ExtractControl(358686)] = QueueHelper.SearchFile(118090);
            timerMap[LineManager.ExtractControl(351700)] = QueueHelper.SearchFile(118094);
            timerMap[LineManager.ExtractControl(358699)] = QueueHelper.SearchFile(118098);
            timerMap[LineManager.ExtractControl(351703)] = QueueHelper.SearchFile(118102);
            timerMap[LineManager.ExtractControl(358710)] = QueueHelper.SearchFile(118106);
            timerMap[LineManager.ExtractControl(1314)] = QueueHelper.SearchFile(118110);
            timerMap[LineManager.ExtractControl(358715)] = QueueHelper.SearchFile(118114);
            timerMap[LineManager.ExtractControl(351706)] = QueueHelper.SearchFile(118118);
            timerMap[LineManager.ExtractControl(358722)] = QueueHelper.SearchFile(118122);
            timerMap[LineManager.ExtractControl(351709)] = QueueHelper.SearchFile(118126);
            timerMap[LineManager.ExtractControl(351712)] = QueueHelper.SearchFile(118130);
            timerMap[LineManager.ExtractControl(351731)] = QueueHelper.SearchFile(118134);
            timerMap[LineManager.ExtractControl(351738)] = QueueHelper.SearchFile(118138);
            timerMap[LineManager.ExtractControl(358731)] = QueueHelper.SearchFile(118142);
            timerMap[LineManager.ExtractControl(351759)] = QueueHelper.SearchFile(118146);
            timerMap[LineManager.ExtractControl(358746)] = QueueHelper.SearchFile(118150);
            timerMap[LineManager.ExtractControl(351780)] = QueueHelper.SearchFile(118154);
            timerMap[LineManager.ExtractControl(358763)] = QueueHelper.SearchFile(118158);
            timerMap[LineManager.ExtractControl(351801)] = QueueHelper.SearchFile(118162);
            timerMap[LineManager.ExtractControl(357691)] = QueueHelper.SearchFile(118166);
            timerMap[LineManager.ExtractControl(351810)] = QueueHelper.SearchFile(118170);
            timerMap[LineManager.ExtractControl(351827)] = QueueHelper.SearchFile(118174);
            timerMap[LineManager.ExtractControl(351879)] = QueueHelper.SearchFile(118178);
            timerMap[LineManager.ExtractControl(357674)] = QueueHelper.SearchFile(118182);
            timerMap[LineManager.ExtractControl(351844)] = QueueHelper.SearchFile(118186);
            timerMap[LineManager.ExtractControl(351851)] = QueueHelper.SearchFile(118190);
            timerMap[LineManager.ExtractControl(352830)] = QueueHelper.SearchFile(118194);
            timerMap[LineManager.ExtractControl(358776)] = QueueHelper.SearchFile(118198);
            timerMap[LineManager.ExtractControl(351864)] = QueueHelper.SearchFile(118202);
            // Midway check of the stride: this is entry n = 171 counting from 0, and 117522 + 4 ×
            // 171 = 117522 + 684 = 118206, which matches the argument here.
            timerMap[LineManager.ExtractControl(358785)] = QueueHelper.SearchFile(118206);
            timerMap[LineManager.ExtractControl(352415)] = QueueHelper.SearchFile(118210);
            timerMap[LineManager.ExtractControl(358800)] = QueueHelper.SearchFile(118214);
            timerMap[LineManager.ExtractControl(353006)] = QueueHelper.SearchFile(118218);
            timerMap[LineManager.ExtractControl(358811)] = QueueHelper.SearchFile(118222);
            timerMap[LineManager.ExtractControl(352523)] = QueueHelper.SearchFile(118226);
            timerMap[LineManager.ExtractControl(358822)] = QueueHelper.SearchFile(118230);
            timerMap[LineManager.ExtractControl(351944)] = QueueHelper.SearchFile(118234);
            timerMap[LineManager.ExtractControl(358841)] = QueueHelper.SearchFile(118238);
            // ExtractControl(352699) first appears here with SearchFile(118242). It is used again
            // later with SearchFile(118582), and that later value wins if both calls produce the
            // same key string.
            timerMap[LineManager.ExtractControl(352699)] = QueueHelper.SearchFile(118242);
            timerMap[LineManager.ExtractControl(358860)] = QueueHelper.SearchFile(118246);
            // Second use of ExtractControl(351257). If it yields the same key as the earlier
            // statement, the Dictionary indexer quietly replaces the stored value instead of
            // throwing, so the map ends with the result of SearchFile(118250) for that key.
            // Dictionary.Add behaves differently: switching either statement to Add would make the
            // whole fill throw ArgumentException at the repeat and leave timerMap partly filled.
            timerMap[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(118250);
            timerMap[LineManager.ExtractControl(358875)] = QueueHelper.SearchFile(118254);
            timerMap[LineManager.ExtractControl(352923)] = QueueHelper.SearchFile(118258);
            timerMap[LineManager.ExtractControl(358896)] = QueueHelper.SearchFile(118262);
            timerMap[LineManager.ExtractControl(352372)] = QueueHelper.SearchFile(118266);
            timerMap[LineManager.ExtractControl(352849)] = QueueHelper.SearchFile(118270);
            timerMap[LineManager.ExtractControl(352766)] = QueueHelper.SearchFile(118274);
            timerMap[LineManager.ExtractControl(358915)] = QueueHelper.SearchFile(118278);
            timerMap[LineManager.ExtractControl(352900)] = QueueHelper.SearchFile(118282);
            timerMap[LineManager.ExtractControl(357710)] = QueueHelper.SearchFile(118286);
            timerMap[LineManager.ExtractControl(352979)] = QueueHelper.SearchFile(118290);
            // ExtractControl(352962) first appears here with SearchFile(118294). It is used again
            // near the end with SearchFile(118578), which replaces this value if the keys compare
            // equal.
            timerMap[LineManager.ExtractControl(352962)] = QueueHelper.SearchFile(118294);
            timerMap[LineManager.ExtractControl(352329)] = QueueHelper.SearchFile(118298);
            timerMap[LineManager.ExtractControl(358928)] = QueueHelper.SearchFile(118302);
            // Second use of ExtractControl(352720). If its key matches the earlier statement, this
            // assignment replaces the stored result of SearchFile(118018) with the result of
            // SearchFile(118306).
            timerMap[LineManager.ExtractControl(352720)] = QueueHelper.SearchFile(118306);
            timerMap[LineManager.ExtractControl(357735)] = QueueHelper.SearchFile(118310);
            timerMap[LineManager.ExtractControl(352111)] = QueueHelper.SearchFile(118314);
            timerMap[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(118318);
            timerMap[LineManager.ExtractControl(352082)] = QueueHelper.SearchFile(118322);
            // ExtractControl(352817) first appears here with SearchFile(118326). It is used again
            // in the last stretch of the list with SearchFile(118830), which overwrites this entry
            // if the strings are equal.
            timerMap[LineManager.ExtractControl(352817)] = QueueHelper.SearchFile(118326);
            timerMap[LineManager.ExtractControl(352441)] = QueueHelper.SearchFile(118330);
            timerMap[LineManager.ExtractControl(357657)] = QueueHelper.SearchFile(118334);
            timerMap[LineManager.ExtractControl(352676)] = QueueHelper.SearchFile(118338);
            timerMap[LineManager.ExtractControl(358953)] = QueueHelper.SearchFile(118342);
            timerMap[LineManager.ExtractControl(352577)] = QueueHelper.SearchFile(118346);
            timerMap[LineManager.ExtractControl(357840)] = QueueHelper.SearchFile(118350);
            timerMap[LineManager.ExtractControl(352224)] = QueueHelper.SearchFile(118354);
            timerMap[LineManager.ExtractControl(352253)] = QueueHelper.SearchFile(118358);
            timerMap[LineManager.ExtractControl(352796)] = QueueHelper.SearchFile(118362);
            timerMap[LineManager.ExtractControl(358976)] = QueueHelper.SearchFile(118366);
            timerMap[LineManager.ExtractControl(352751)] = QueueHelper.SearchFile(118370);
            timerMap[LineManager.ExtractControl(358999)] = QueueHelper.SearchFile(118374);
            timerMap[LineManager.ExtractControl(352873)] = QueueHelper.SearchFile(118378);
            timerMap[LineManager.ExtractControl(359024)] = QueueHelper.SearchFile(118382);
            timerMap[LineManager.ExtractControl(352293)] = QueueHelper.SearchFile(118386);
            timerMap[LineManager.ExtractControl(359053)] = QueueHelper.SearchFile(118390);
            timerMap[LineManager.ExtractControl(353080)] = QueueHelper.SearchFile(118394);
            timerMap[LineManager.ExtractControl(359064)] = QueueHelper.SearchFile(118398);
            timerMap[LineManager.ExtractControl(353025)] = QueueHelper.SearchFile(118402);
            timerMap[LineManager.ExtractControl(359081)] = QueueHelper.SearchFile(118406);
            timerMap[LineManager.ExtractControl(353038)] = QueueHelper.SearchFile(118410);
            timerMap[LineManager.ExtractControl(359098)] = QueueHelper.SearchFile(118414);
            timerMap[LineManager.ExtractControl(353104)] = QueueHelper.SearchFile(118418);
            timerMap[LineManager.ExtractControl(359121)] = QueueHelper.SearchFile(118422);
            timerMap[LineManager.ExtractControl(353061)] = QueueHelper.SearchFile(118426);
            timerMap[LineManager.ExtractControl(359150)] = QueueHelper.SearchFile(118430);
            timerMap[LineManager.ExtractControl(353093)] = QueueHelper.SearchFile(118434);
            timerMap[LineManager.ExtractControl(359171)] = QueueHelper.SearchFile(118438);
            timerMap[LineManager.ExtractControl(352518)] = QueueHelper.SearchFile(118442);
            timerMap[LineManager.ExtractControl(359188)] = QueueHelper.SearchFile(118446);
            timerMap[LineManager.ExtractControl(353117)] = QueueHelper.SearchFile(118450);
            timerMap[LineManager.ExtractControl(359213)] = QueueHelper.SearchFile(118454);
            timerMap[LineManager.ExtractControl(353189)] = QueueHelper.SearchFile(118458);
            timerMap[LineManager.ExtractControl(359224)] = QueueHelper.SearchFile(118462);
            timerMap[LineManager.ExtractControl(353134)] = QueueHelper.SearchFile(118466);
            timerMap[LineManager.ExtractControl(359253)] = QueueHelper.SearchFile(118470);
            timerMap[LineManager.ExtractControl(353147)] = QueueHelper.SearchFile(118474);
            timerMap[LineManager.ExtractControl(359282)] = QueueHelper.SearchFile(118478);
            timerMap[LineManager.ExtractControl(353170)] = QueueHelper.SearchFile(118482);
            timerMap[LineManager.ExtractControl(359301)] = QueueHelper.SearchFile(118486);
            timerMap[LineManager.ExtractControl(353257)] = QueueHelper.SearchFile(118490);
            timerMap[LineManager.ExtractControl(359326)] = QueueHelper.SearchFile(118494);
            timerMap[LineManager.ExtractControl(353202)] = QueueHelper.SearchFile(118498);
            timerMap[LineManager.ExtractControl(359351)] = QueueHelper.SearchFile(118502);
            timerMap[LineManager.ExtractControl(353215)] = QueueHelper.SearchFile(118506);
            timerMap[LineManager.ExtractControl(359366)] = QueueHelper.SearchFile(118510);
            timerMap[LineManager.ExtractControl(353238)] = QueueHelper.SearchFile(118514);
            timerMap[LineManager.ExtractControl(359387)] = QueueHelper.SearchFile(118518);
            timerMap[LineManager.ExtractControl(352744)] = QueueHelper.SearchFile(118522);
            timerMap[LineManager.ExtractControl(359398)] = QueueHelper.SearchFile(118526);
            timerMap[LineManager.ExtractControl(353270)] = QueueHelper.SearchFile(118530);
            timerMap[LineManager.ExtractControl(359415)] = QueueHelper.SearchFile(118534);
            timerMap[LineManager.ExtractControl(353338)] = QueueHelper.SearchFile(118538);
            timerMap[LineManager.ExtractControl(359442)] = QueueHelper.SearchFile(118542);
            timerMap[LineManager.ExtractControl(353283)] = QueueHelper.SearchFile(118546);
            timerMap[LineManager.ExtractControl(359471)] = QueueHelper.SearchFile(118550);
            timerMap[LineManager.ExtractControl(353296)] = QueueHelper.SearchFile(118554);
            timerMap[LineManager.ExtractControl(357777)] = QueueHelper.SearchFile(118558);
            timerMap[LineManager.ExtractControl(353351)] = QueueHelper.SearchFile(118562);
            timerMap[LineManager.ExtractControl(357825)] = QueueHelper.SearchFile(118566);
            timerMap[LineManager.ExtractControl(353319)] = QueueHelper.SearchFile(118570);
            timerMap[LineManager.ExtractControl(359500)] = QueueHelper.SearchFile(118574);
            // Second use of ExtractControl(352962). With an equal key string, the earlier result
            // of SearchFile(118294) is replaced by the result of SearchFile(118578). The next
            // statement repeats another earlier key argument as well.
            timerMap[LineManager.ExtractControl(352962)] = QueueHelper.SearchFile(118578);
            // Second use of ExtractControl(352699). With an equal key string, the earlier result
            // of SearchFile(118242) is replaced here by the result of SearchFile(118582).
            timerMap[LineManager.ExtractControl(352699)] = QueueHelper.SearchFile(118582);
            timerMap[LineManager.ExtractControl(352559)] = QueueHelper.SearchFile(118586);
            timerMap[LineManager.ExtractControl(359515)] = QueueHelper.SearchFile(118590);
            timerMap[LineManager.ExtractControl(353432)] = QueueHelper.SearchFile(118594);
            timerMap[LineManager.ExtractControl(359536)] = QueueHelper.SearchFile(118598);
            timerMap[LineManager.ExtractControl(353377)] = QueueHelper.SearchFile(118602);
            timerMap[LineManager.ExtractControl(359555)] = QueueHelper.SearchFile(118606);
            timerMap[LineManager.ExtractControl(353390)] = QueueHelper.SearchFile(118610);
            timerMap[LineManager.ExtractControl(359580)] = QueueHelper.SearchFile(118614);
            timerMap[LineManager.ExtractControl(353413)] = QueueHelper.SearchFile(118618);
            timerMap[LineManager.ExtractControl(359605)] = QueueHelper.SearchFile(118622);
            timerMap[LineManager.ExtractControl(353445)] = QueueHelper.SearchFile(118626);
            timerMap[LineManager.ExtractControl(359626)] = QueueHelper.SearchFile(118630);
            timerMap[LineManager.ExtractControl(352785)] = QueueHelper.SearchFile(118634);
            timerMap[LineManager.ExtractControl(359653)] = QueueHelper.SearchFile(118638);
            timerMap[LineManager.ExtractControl(352655)] = QueueHelper.SearchFile(118642);
            timerMap[LineManager.ExtractControl(357907)] = QueueHelper.SearchFile(118646);
            timerMap[LineManager.ExtractControl(353545)] = QueueHelper.SearchFile(118650);
            timerMap[LineManager.ExtractControl(359678)] = QueueHelper.SearchFile(118654);
            timerMap[LineManager.ExtractControl(353490)] = QueueHelper.SearchFile(118658);
            timerMap[LineManager.ExtractControl(359697)] = QueueHelper.SearchFile(118662);
            timerMap[LineManager.ExtractControl(353503)] = QueueHelper.SearchFile(118666);
            timerMap[LineManager.ExtractControl(359722)] = QueueHelper.SearchFile(118670);
            timerMap[LineManager.ExtractControl(353569)] = QueueHelper.SearchFile(118674);
            timerMap[LineManager.ExtractControl(359749)] = QueueHelper.SearchFile(118678);
            timerMap[LineManager.ExtractControl(353526)] = QueueHelper.SearchFile(118682);
            // Another stride check: this is entry n = 291, and 117522 + 4 × 291 = 117522 + 1164 =
            // 118686, which matches the argument here.
            timerMap[LineManager.ExtractControl(357758)] = QueueHelper.SearchFile(118686);
            timerMap[LineManager.ExtractControl(353558)] = QueueHelper.SearchFile(118690);
            timerMap[LineManager.ExtractControl(359776)] = QueueHelper.SearchFile(118694);
            timerMap[LineManager.ExtractControl(352602)] = QueueHelper.SearchFile(118698);
            timerMap[LineManager.ExtractControl(359799)] = QueueHelper.SearchFile(118702);
            timerMap[LineManager.ExtractControl(353582)] = QueueHelper.SearchFile(118706);
            timerMap[LineManager.ExtractControl(359822)] = QueueHelper.SearchFile(118710);
            timerMap[LineManager.ExtractControl(353654)] = QueueHelper.SearchFile(118714);
            timerMap[LineManager.ExtractControl(359845)] = QueueHelper.SearchFile(118718);
            timerMap[LineManager.ExtractControl(353599)] = QueueHelper.SearchFile(118722);
            timerMap[LineManager.ExtractControl(359872)] = QueueHelper.SearchFile(118726);
            timerMap[LineManager.ExtractControl(353612)] = QueueHelper.SearchFile(118730);
            timerMap[LineManager.ExtractControl(359899)] = QueueHelper.SearchFile(118734);
            timerMap[LineManager.ExtractControl(353635)] = QueueHelper.SearchFile(118738);
            timerMap[LineManager.ExtractControl(359926)] = QueueHelper.SearchFile(118742);
            timerMap[LineManager.ExtractControl(353722)] = QueueHelper.SearchFile(118746);
            timerMap[LineManager.ExtractControl(359949)] = QueueHelper.SearchFile(118750);
            timerMap[LineManager.ExtractControl(353667)] = QueueHelper.SearchFile(118754);
            timerMap[LineManager.ExtractControl(359974)] = QueueHelper.SearchFile(118758);
            timerMap[LineManager.ExtractControl(353680)] = QueueHelper.SearchFile(118762);
            timerMap[LineManager.ExtractControl(359997)] = QueueHelper.SearchFile(118766);
            timerMap[LineManager.ExtractControl(353703)] = QueueHelper.SearchFile(118770);
            timerMap[LineManager.ExtractControl(352955)] = QueueHelper.SearchFile(118774);
            timerMap[LineManager.ExtractControl(360012)] = QueueHelper.SearchFile(118778);
            timerMap[LineManager.ExtractControl(353735)] = QueueHelper.SearchFile(118782);
            timerMap[LineManager.ExtractControl(357797)] = QueueHelper.SearchFile(118786);
            timerMap[LineManager.ExtractControl(353803)] = QueueHelper.SearchFile(118790);
            timerMap[LineManager.ExtractControl(360033)] = QueueHelper.SearchFile(118794);
            timerMap[LineManager.ExtractControl(353748)] = QueueHelper.SearchFile(118798);
            timerMap[LineManager.ExtractControl(360054)] = QueueHelper.SearchFile(118802);
            timerMap[LineManager.ExtractControl(353761)] = QueueHelper.SearchFile(118806);
            timerMap[LineManager.ExtractControl(360075)] = QueueHelper.SearchFile(118810);
            timerMap[LineManager.ExtractControl(353816)] = QueueHelper.SearchFile(118814);
            timerMap[LineManager.ExtractControl(360096)] = QueueHelper.SearchFile(118818);
            timerMap[LineManager.ExtractControl(353784)] = QueueHelper.SearchFile(118822);
            timerMap[LineManager.ExtractControl(360121)] = QueueHelper.SearchFile(118826);
            // Second use of ExtractControl(352817). With an equal key string, it replaces the
            // result of SearchFile(118326) stored earlier with the result of SearchFile(118830).
            timerMap[LineManager.ExtractControl(352817)] = QueueHelper.SearchFile(118830);
            timerMap[LineManager.ExtractControl(360146)] = QueueHelper.SearchFile(118834);
            timerMap[LineManager.ExtractControl(352637)] = QueueHelper.SearchFile(118838);
            timerMap[LineManager.ExtractControl(360171)] = QueueHelper.SearchFile(118842);
            timerMap[LineManager.ExtractControl(353897)] = QueueHelper.SearchFile(118846);
            timerMap[LineManager.ExtractControl(360200)] = QueueHelper.SearchFile(118850);
            timerMap[LineManager.ExtractControl(353842)] = QueueHelper.SearchFile(118854);
            timerMap[LineManager.ExtractControl(360229)] = QueueHelper.SearchFile(118858);
            timerMap[LineManager.ExtractControl(353855)] = QueueHelper.SearchFile(118862);
            timerMap[LineManager.ExtractControl(360258)] = QueueHelper.SearchFile(118866);
            timerMap[LineManager.ExtractControl(353878)] = QueueHelper.SearchFile(118870);
            timerMap[LineManager.ExtractControl(360283)] = QueueHelper.SearchFile(118874);
            timerMap[LineManager.ExtractControl(353910)] = QueueHelper.SearchFile(118878);
            timerMap[LineManager.ExtractControl(360310)] = QueueHelper.SearchFile(118882);
            // Last of the 342 statements, entry n = 341: 117522 + 4 × 341 = 117522 + 1364 =
            // 118886. The finished map holds at most 342 entries. When equal arguments give equal
            // strings, each repeated key argument noted above lowers that bound by one, and it
            // drops further if different arguments produce the same string. Once this statement
            // completes, timerMap is fully populated and the method returns.
            timerMap[LineManager.ExtractControl(352862)] = QueueHelper.SearchFile(118886);
        }
    }
}
