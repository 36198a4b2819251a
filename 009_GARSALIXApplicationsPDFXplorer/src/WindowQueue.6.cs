/*
 * Builds the string-to-int lookup held in the static messageHandle field. Each key is a string
 * returned by LineManager.ExtractControl and each value is an int returned by
 * QueueHelper.SearchFile. AttachDomain first replaces the field with a new empty Dictionary, then
 * fills it with 223 indexer assignments that run top to bottom. The indexer overwrites rather than
 * throws, so a key written twice keeps the value from its last assignment. Code that reads
 * messageHandle during a call sees a map that is still being filled.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class WindowQueue : ControlStream
    {
        /// <summary>
        /// Takes no input and returns nothing. Its only effect is on the shared static
        /// messageHandle. Being private, it runs only when called from inside WindowQueue. Each
        /// call rebuilds the whole table from nothing. A second call gives the same entries only if
        /// ExtractControl and SearchFile return the same results for the same arguments.
        /// </summary>
        private static void AttachDomain()
        {
            // The new dictionary goes into the field before any entry is added, so earlier
            // contents are dropped rather than merged. If any call below throws, or yields a null
            // key (the Dictionary indexer rejects null with ArgumentNullException), the method
            // stops there. messageHandle then keeps only the entries already written. The default
            // string comparer is ordinal and case-sensitive, so keys that differ only in letter
            // case stay separate entries.
            messageHandle = new Dictionary<string, int>();
            // Each statement pairs one ExtractControl argument with one SearchFile argument. The
            // SearchFile argument rises by 4 from one statement to the next, so the entry at
            // zero-based position n passes 114846 + 4n. Here n is 0, giving 114846, and the next
            // passes 114850. The last, at position 222, passes 114846 + 888 = 115734. A break in
            // that step of 4 marks where a statement was added, removed or moved.
            messageHandle[LineManager.ExtractControl(351050)] = QueueHelper.SearchFile(114846);
            // Within each statement C# evaluates the index expression before the right-hand side,
            // so ExtractControl runs before SearchFile. Statements run strictly in source order,
            // so any state those two methods share is touched in this fixed sequence. Reordering
            // statements can change results if either method depends on earlier calls.
            messageHandle[LineManager.ExtractControl(351061)] = QueueHelper.SearchFile(114850);
            messageHandle[LineManager.ExtractControl(351074)] = QueueHelper.SearchFile(114854);
            messageHandle[LineManager.ExtractControl(351091)] = QueueHelper.SearchFile(114858);
            messageHandle[LineManager.ExtractControl(351112)] = QueueHelper.SearchFile(114862);
            messageHandle[LineManager.ExtractControl(351125)] = QueueHelper.SearchFile(114866);
            messageHandle[LineManager.ExtractControl(351140)] = QueueHelper.SearchFile(114870);
            messageHandle[LineManager.ExtractControl(351896)] = QueueHelper.SearchFile(114874);
            messageHandle[LineManager.ExtractControl(351180)] = QueueHelper.SearchFile(114878);
            messageHandle[LineManager.ExtractControl(351199)] = QueueHelper.SearchFile(114882);
            messageHandle[LineManager.ExtractControl(351220)] = QueueHelper.SearchFile(114886);
            messageHandle[LineManager.ExtractControl(351237)] = QueueHelper.SearchFile(114890);
            messageHandle[LineManager.ExtractControl(351246)] = QueueHelper.SearchFile(114894);
            // The key argument 351257 is passed again further down, with SearchFile(115406). If
            // both calls yield the same string, that later statement replaces the value stored
            // here, and this statement's SearchFile result is not what a lookup returns.
            messageHandle[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(114898);
            messageHandle[LineManager.ExtractControl(351270)] = QueueHelper.SearchFile(114902);
            messageHandle[LineManager.ExtractControl(351283)] = QueueHelper.SearchFile(114906);
            messageHandle[LineManager.ExtractControl(351294)] = QueueHelper.SearchFile(114910);
            messageHandle[LineManager.ExtractControl(351303)] = QueueHelper.SearchFile(114914);
            messageHandle[LineManager.ExtractControl(351310)] = QueueHelper.SearchFile(114918);
            messageHandle[LineManager.ExtractControl(351317)] = QueueHelper.SearchFile(114922);
            messageHandle[LineManager.ExtractControl(351328)] = QueueHelper.SearchFile(114926);
            messageHandle[LineManager.ExtractControl(351337)] = QueueHelper.SearchFile(114930);
            messageHandle[LineManager.ExtractControl(351346)] = QueueHelper.SearchFile(114934);
            messageHandle[LineManager.ExtractControl(351353)] = QueueHelper.SearchFile(114938);
            messageHandle[LineManager.ExtractControl(351364)] = QueueHelper.SearchFile(114942);
            messageHandle[LineManager.ExtractControl(351375)] = QueueHelper.SearchFile(114946);
            messageHandle[LineManager.ExtractControl(351384)] = QueueHelper.SearchFile(114950);
            messageHandle[LineManager.ExtractControl(351395)] = QueueHelper.SearchFile(114954);
            messageHandle[LineManager.ExtractControl(351414)] = QueueHelper.SearchFile(114958);
            messageHandle[LineManager.ExtractControl(351423)] = QueueHelper.SearchFile(114962);
            messageHandle[LineManager.ExtractControl(351434)] = QueueHelper.SearchFile(114966);
            messageHandle[LineManager.ExtractControl(351449)] = QueueHelper.SearchFile(114970);
            messageHandle[LineManager.ExtractControl(351466)] = QueueHelper.SearchFile(114974);
            // The ExtractControl arguments are not ascending and include much smaller values, such
            // as 1308 and 13899 here. The table therefore cannot be rebuilt by looping over a
            // numeric range of key arguments, and each pair must be kept exactly as written.
            messageHandle[LineManager.ExtractControl(1308)] = QueueHelper.SearchFile(114978);
            messageHandle[LineManager.ExtractControl(13899)] = QueueHelper.SearchFile(114982);
            messageHandle[LineManager.ExtractControl(351471)] = QueueHelper.SearchFile(114986);
            messageHandle[LineManager.ExtractControl(351474)] = QueueHelper.SearchFile(114990);
            messageHandle[LineManager.ExtractControl(351477)] = QueueHelper.SearchFile(114994);
            messageHandle[LineManager.ExtractControl(345133)] = QueueHelper.SearchFile(114998);
            messageHandle[LineManager.ExtractControl(351480)] = QueueHelper.SearchFile(115002);
            messageHandle[LineManager.ExtractControl(26663)] = QueueHelper.SearchFile(115006);
            messageHandle[LineManager.ExtractControl(351483)] = QueueHelper.SearchFile(115010);
            messageHandle[LineManager.ExtractControl(351486)] = QueueHelper.SearchFile(115014);
            messageHandle[LineManager.ExtractControl(351489)] = QueueHelper.SearchFile(115018);
            messageHandle[LineManager.ExtractControl(351492)] = QueueHelper.SearchFile(115022);
            messageHandle[LineManager.ExtractControl(351495)] = QueueHelper.SearchFile(115026);
            messageHandle[LineManager.ExtractControl(351498)] = QueueHelper.SearchFile(115030);
            messageHandle[LineManager.ExtractControl(351501)] = QueueHelper.SearchFile(115034);
            messageHandle[LineManager.ExtractControl(351504)] = QueueHelper.SearchFile(115038);
            messageHandle[LineManager.ExtractControl(351507)] = QueueHelper.SearchFile(115042);
            messageHandle[LineManager.ExtractControl(351510)] = QueueHelper.SearchFile(115046);
            messageHandle[LineManager.ExtractControl(351513)] = QueueHelper.SearchFile(115050);
            messageHandle[LineManager.ExtractControl(351516)] = QueueHelper.SearchFile(115054);
            // Different keys may map to equal ints, since a Dictionary puts no uniqueness rule on
            // values. Looking up a key from its value is not supported by this table and could
            // find several matches.
            messageHandle[LineManager.ExtractControl(15977)] = QueueHelper.SearchFile(115058);
            messageHandle[LineManager.ExtractControl(351519)] = QueueHelper.SearchFile(115062);
            messageHandle[LineManager.ExtractControl(351522)] = QueueHelper.SearchFile(115066);
            messageHandle[LineManager.ExtractControl(1311)] = QueueHelper.SearchFile(115070);
            messageHandle[LineManager.ExtractControl(351525)] = QueueHelper.SearchFile(115074);
            messageHandle[LineManager.ExtractControl(340585)] = QueueHelper.SearchFile(115078);
            messageHandle[LineManager.ExtractControl(351528)] = QueueHelper.SearchFile(115082);
            messageHandle[LineManager.ExtractControl(351551)] = QueueHelper.SearchFile(115086);
            messageHandle[LineManager.ExtractControl(351570)] = QueueHelper.SearchFile(115090);
            messageHandle[LineManager.ExtractControl(351595)] = QueueHelper.SearchFile(115094);
            messageHandle[LineManager.ExtractControl(351618)] = QueueHelper.SearchFile(115098);
            messageHandle[LineManager.ExtractControl(352318)] = QueueHelper.SearchFile(115102);
            messageHandle[LineManager.ExtractControl(351658)] = QueueHelper.SearchFile(115106);
            messageHandle[LineManager.ExtractControl(351661)] = QueueHelper.SearchFile(115110);
            messageHandle[LineManager.ExtractControl(351664)] = QueueHelper.SearchFile(115114);
            messageHandle[LineManager.ExtractControl(349728)] = QueueHelper.SearchFile(115118);
            messageHandle[LineManager.ExtractControl(351667)] = QueueHelper.SearchFile(115122);
            messageHandle[LineManager.ExtractControl(31272)] = QueueHelper.SearchFile(115126);
            messageHandle[LineManager.ExtractControl(29457)] = QueueHelper.SearchFile(115130);
            messageHandle[LineManager.ExtractControl(351670)] = QueueHelper.SearchFile(115134);
            messageHandle[LineManager.ExtractControl(351673)] = QueueHelper.SearchFile(115138);
            messageHandle[LineManager.ExtractControl(351676)] = QueueHelper.SearchFile(115142);
            messageHandle[LineManager.ExtractControl(29465)] = QueueHelper.SearchFile(115146);
            messageHandle[LineManager.ExtractControl(26645)] = QueueHelper.SearchFile(115150);
            messageHandle[LineManager.ExtractControl(351679)] = QueueHelper.SearchFile(115154);
            messageHandle[LineManager.ExtractControl(26660)] = QueueHelper.SearchFile(115158);
            messageHandle[LineManager.ExtractControl(351682)] = QueueHelper.SearchFile(115162);
            messageHandle[LineManager.ExtractControl(351685)] = QueueHelper.SearchFile(115166);
            messageHandle[LineManager.ExtractControl(351688)] = QueueHelper.SearchFile(115170);
            messageHandle[LineManager.ExtractControl(351691)] = QueueHelper.SearchFile(115174);
            messageHandle[LineManager.ExtractControl(351694)] = QueueHelper.SearchFile(115178);
            messageHandle[LineManager.ExtractControl(351697)] = QueueHelper.SearchFile(115182);
            messageHandle[LineManager.ExtractControl(26657)] = QueueHelper.SearchFile(115186);
            messageHandle[LineManager.ExtractControl(351700)] = QueueHelper.SearchFile(115190);
            messageHandle[LineManager.ExtractControl(351703)] = QueueHelper.SearchFile(115194);
            messageHandle[LineManager.ExtractControl(1314)] = QueueHelper.SearchFile(115198);
            messageHandle[LineManager.ExtractControl(351706)] = QueueHelper.SearchFile(115202);
            messageHandle[LineManager.ExtractControl(351709)] = QueueHelper.SearchFile(115206);
            messageHandle[LineManager.ExtractControl(351712)] = QueueHelper.SearchFile(115210);
            messageHandle[LineManager.ExtractControl(351731)] = QueueHelper.SearchFile(115214);
            messageHandle[LineManager.ExtractControl(351738)] = QueueHelper.SearchFile(115218);
            messageHandle[LineManager.ExtractControl(351759)] = QueueHelper.SearchFile(115222);
            // ExtractControl(352130) appears here and in six later statements, with SearchFile
            // 115234, 115282, 115290, 115294, 115314 and 115346. When these give one string, each
            // write replaces the previous one and only SearchFile(115346) remains. The dictionary
            // then holds fewer entries than there are statements.
            messageHandle[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(115226);
            messageHandle[LineManager.ExtractControl(358090)] = QueueHelper.SearchFile(115230);
            // This is the second write for key argument 352130. Changing the order of the repeated
            // statements changes which SearchFile value survives. Moving one of them changes
            // behaviour even though no key is added or removed.
            messageHandle[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(115234);
            messageHandle[LineManager.ExtractControl(352143)] = QueueHelper.SearchFile(115238);
            messageHandle[LineManager.ExtractControl(351851)] = QueueHelper.SearchFile(115242);
            messageHandle[LineManager.ExtractControl(352172)] = QueueHelper.SearchFile(115246);
            messageHandle[LineManager.ExtractControl(352253)] = QueueHelper.SearchFile(115250);
            messageHandle[LineManager.ExtractControl(352050)] = QueueHelper.SearchFile(115254);
            messageHandle[LineManager.ExtractControl(352063)] = QueueHelper.SearchFile(115258);
            messageHandle[LineManager.ExtractControl(352340)] = QueueHelper.SearchFile(115262);
            messageHandle[LineManager.ExtractControl(352270)] = QueueHelper.SearchFile(115266);
            messageHandle[LineManager.ExtractControl(353364)] = QueueHelper.SearchFile(115270);
            messageHandle[LineManager.ExtractControl(351971)] = QueueHelper.SearchFile(115274);
            messageHandle[LineManager.ExtractControl(352572)] = QueueHelper.SearchFile(115278);
            // This is another write for key argument 352130. Removing this statement, or either of
            // the two close below, leaves the final value unchanged. Removing the later one with
            // SearchFile(115346) makes SearchFile(115314) the surviving value instead.
            messageHandle[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(115282);
            messageHandle[LineManager.ExtractControl(353477)] = QueueHelper.SearchFile(115286);
            messageHandle[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(115290);
            messageHandle[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(115294);
            messageHandle[LineManager.ExtractControl(351639)] = QueueHelper.SearchFile(115298);
            messageHandle[LineManager.ExtractControl(351159)] = QueueHelper.SearchFile(115302);
            messageHandle[LineManager.ExtractControl(351919)] = QueueHelper.SearchFile(115306);
            messageHandle[LineManager.ExtractControl(352197)] = QueueHelper.SearchFile(115310);
            messageHandle[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(115314);
            messageHandle[LineManager.ExtractControl(352037)] = QueueHelper.SearchFile(115318);
            messageHandle[LineManager.ExtractControl(352505)] = QueueHelper.SearchFile(115322);
            messageHandle[LineManager.ExtractControl(352361)] = QueueHelper.SearchFile(115326);
            messageHandle[LineManager.ExtractControl(352725)] = QueueHelper.SearchFile(115330);
            messageHandle[LineManager.ExtractControl(353829)] = QueueHelper.SearchFile(115334);
            messageHandle[LineManager.ExtractControl(351998)] = QueueHelper.SearchFile(115338);
            messageHandle[LineManager.ExtractControl(352650)] = QueueHelper.SearchFile(115342);
            // This is the last statement using ExtractControl(352130). Under the overwrite rule,
            // its SearchFile(115346) result is what a lookup by that string returns, unless some
            // later call happens to produce the same string.
            messageHandle[LineManager.ExtractControl(352130)] = QueueHelper.SearchFile(115346);
            messageHandle[LineManager.ExtractControl(353942)] = QueueHelper.SearchFile(115350);
            messageHandle[LineManager.ExtractControl(353458)] = QueueHelper.SearchFile(115354);
            messageHandle[LineManager.ExtractControl(351780)] = QueueHelper.SearchFile(115358);
            messageHandle[LineManager.ExtractControl(351801)] = QueueHelper.SearchFile(115362);
            messageHandle[LineManager.ExtractControl(351810)] = QueueHelper.SearchFile(115366);
            messageHandle[LineManager.ExtractControl(351879)] = QueueHelper.SearchFile(115370);
            messageHandle[LineManager.ExtractControl(351844)] = QueueHelper.SearchFile(115374);
            messageHandle[LineManager.ExtractControl(352830)] = QueueHelper.SearchFile(115378);
            messageHandle[LineManager.ExtractControl(351864)] = QueueHelper.SearchFile(115382);
            messageHandle[LineManager.ExtractControl(352415)] = QueueHelper.SearchFile(115386);
            messageHandle[LineManager.ExtractControl(353006)] = QueueHelper.SearchFile(115390);
            messageHandle[LineManager.ExtractControl(352523)] = QueueHelper.SearchFile(115394);
            messageHandle[LineManager.ExtractControl(351944)] = QueueHelper.SearchFile(115398);
            messageHandle[LineManager.ExtractControl(352699)] = QueueHelper.SearchFile(115402);
            // This repeats the 351257 key argument used near the top. Because this statement comes
            // later, its SearchFile(115406) result is the one kept for that string.
            messageHandle[LineManager.ExtractControl(351257)] = QueueHelper.SearchFile(115406);
            messageHandle[LineManager.ExtractControl(352923)] = QueueHelper.SearchFile(115410);
            messageHandle[LineManager.ExtractControl(352372)] = QueueHelper.SearchFile(115414);
            messageHandle[LineManager.ExtractControl(352849)] = QueueHelper.SearchFile(115418);
            messageHandle[LineManager.ExtractControl(352766)] = QueueHelper.SearchFile(115422);
            messageHandle[LineManager.ExtractControl(352900)] = QueueHelper.SearchFile(115426);
            messageHandle[LineManager.ExtractControl(352979)] = QueueHelper.SearchFile(115430);
            messageHandle[LineManager.ExtractControl(352329)] = QueueHelper.SearchFile(115434);
            messageHandle[LineManager.ExtractControl(352720)] = QueueHelper.SearchFile(115438);
            messageHandle[LineManager.ExtractControl(352111)] = QueueHelper.SearchFile(115442);
            messageHandle[LineManager.ExtractControl(352082)] = QueueHelper.SearchFile(115446);
            messageHandle[LineManager.ExtractControl(352441)] = QueueHelper.SearchFile(115450);
            messageHandle[LineManager.ExtractControl(352676)] = QueueHelper.SearchFile(115454);
            messageHandle[LineManager.ExtractControl(352577)] = QueueHelper.SearchFile(115458);
            messageHandle[LineManager.ExtractControl(352224)] = QueueHelper.SearchFile(115462);
            messageHandle[LineManager.ExtractControl(352796)] = QueueHelper.SearchFile(115466);
            messageHandle[LineManager.ExtractControl(352751)] = QueueHelper.SearchFile(115470);
            messageHandle[LineManager.ExtractControl(352873)] = QueueHelper.SearchFile(115474);
            messageHandle[LineManager.ExtractControl(352293)] = QueueHelper.SearchFile(115478);
            messageHandle[LineManager.ExtractControl(353080)] = QueueHelper.SearchFile(115482);
            messageHandle[LineManager.ExtractControl(353025)] = QueueHelper.SearchFile(115486);
            messageHandle[LineManager.ExtractControl(353038)] = QueueHelper.SearchFile(115490);
            messageHandle[LineManager.ExtractControl(353104)] = QueueHelper.SearchFile(115494);
            messageHandle[LineManager.ExtractControl(353061)] = QueueHelper.SearchFile(115498);
            messageHandle[LineManager.ExtractControl(353093)] = QueueHelper.SearchFile(115502);
            messageHandle[LineManager.ExtractControl(352518)] = QueueHelper.SearchFile(115506);
            messageHandle[LineManager.ExtractControl(353117)] = QueueHelper.SearchFile(115510);
            messageHandle[LineManager.ExtractControl(353189)] = QueueHelper.SearchFile(115514);
            messageHandle[LineManager.ExtractControl(353134)] = QueueHelper.SearchFile(115518);
            messageHandle[LineManager.ExtractControl(353147)] = QueueHelper.SearchFile(115522);
            messageHandle[LineManager.ExtractControl(353170)] = QueueHelper.SearchFile(115526);
            messageHandle[LineManager.ExtractControl(353257)] = QueueHelper.SearchFile(115530);
            messageHandle[LineManager.ExtractControl(353202)] = QueueHelper.SearchFile(115534);
            messageHandle[LineManager.ExtractControl(353215)] = QueueHelper.SearchFile(115538);
            messageHandle[LineManager.ExtractControl(353238)] = QueueHelper.SearchFile(115542);
            messageHandle[LineManager.ExtractControl(352744)] = QueueHelper.SearchFile(115546);
            messageHandle[LineManager.ExtractControl(353270)] = QueueHelper.SearchFile(115550);
            messageHandle[LineManager.ExtractControl(353338)] = QueueHelper.SearchFile(115554);
            messageHandle[LineManager.ExtractControl(353283)] = QueueHelper.SearchFile(115558);
            messageHandle[LineManager.ExtractControl(353296)] = QueueHelper.SearchFile(115562);
            messageHandle[LineManager.ExtractControl(353351)] = QueueHelper.SearchFile(115566);
            messageHandle[LineManager.ExtractControl(353319)] = QueueHelper.SearchFile(115570);
            messageHandle[LineManager.ExtractControl(352962)] = QueueHelper.SearchFile(115574);
            messageHandle[LineManager.ExtractControl(352559)] = QueueHelper.SearchFile(115578);
            messageHandle[LineManager.ExtractControl(353432)] = QueueHelper.SearchFile(115582);
            messageHandle[LineManager.ExtractControl(353377)] = QueueHelper.SearchFile(115586);
            messageHandle[LineManager.ExtractControl(353390)] = QueueHelper.SearchFile(115590);
            messageHandle[LineManager.ExtractControl(353413)] = QueueHelper.SearchFile(115594);
            messageHandle[LineManager.ExtractControl(353445)] = QueueHelper.SearchFile(115598);
            messageHandle[LineManager.ExtractControl(352785)] = QueueHelper.SearchFile(115602);
            messageHandle[LineManager.ExtractControl(352655)] = QueueHelper.SearchFile(115606);
            messageHandle[LineManager.ExtractControl(353545)] = QueueHelper.SearchFile(115610);
            messageHandle[LineManager.ExtractControl(353490)] = QueueHelper.SearchFile(115614);
            messageHandle[LineManager.ExtractControl(353503)] = QueueHelper.SearchFile(115618);
            messageHandle[LineManager.ExtractControl(353569)] = QueueHelper.SearchFile(115622);
            messageHandle[LineManager.ExtractControl(353526)] = QueueHelper.SearchFile(115626);
            messageHandle[LineManager.ExtractControl(353558)] = QueueHelper.SearchFile(115630);
            messageHandle[LineManager.ExtractControl(352602)] = QueueHelper.SearchFile(115634);
            messageHandle[LineManager.ExtractControl(353582)] = QueueHelper.SearchFile(115638);
            messageHandle[LineManager.ExtractControl(353654)] = QueueHelper.SearchFile(115642);
            messageHandle[LineManager.ExtractControl(353599)] = QueueHelper.SearchFile(115646);
            messageHandle[LineManager.ExtractControl(353612)] = QueueHelper.SearchFile(115650);
            messageHandle[LineManager.ExtractControl(353635)] = QueueHelper.SearchFile(115654);
            messageHandle[LineManager.ExtractControl(353722)] = QueueHelper.SearchFile(115658);
            messageHandle[LineManager.ExtractControl(353667)] = QueueHelper.SearchFile(115662);
            messageHandle[LineManager.ExtractControl(353680)] = QueueHelper.SearchFile(115666);
            messageHandle[LineManager.ExtractControl(353703)] = QueueHelper.SearchFile(115670);
            messageHandle[LineManager.ExtractControl(352955)] = QueueHelper.SearchFile(115674);
            messageHandle[LineManager.ExtractControl(353735)] = QueueHelper.SearchFile(115678);
            messageHandle[LineManager.ExtractControl(353803)] = QueueHelper.SearchFile(115682);
            messageHandle[LineManager.ExtractControl(353748)] = QueueHelper.SearchFile(115686);
            messageHandle[LineManager.ExtractControl(353761)] = QueueHelper.SearchFile(115690);
            messageHandle[LineManager.ExtractControl(353816)] = QueueHelper.SearchFile(115694);
            messageHandle[LineManager.ExtractControl(353784)] = QueueHelper.SearchFile(115698);
            messageHandle[LineManager.ExtractControl(352817)] = QueueHelper.SearchFile(115702);
            messageHandle[LineManager.ExtractControl(352637)] = QueueHelper.SearchFile(115706);
            messageHandle[LineManager.ExtractControl(353897)] = QueueHelper.SearchFile(115710);
            messageHandle[LineManager.ExtractControl(353842)] = QueueHelper.SearchFile(115714);
            messageHandle[LineManager.ExtractControl(353855)] = QueueHelper.SearchFile(115718);
            messageHandle[LineManager.ExtractControl(353878)] = QueueHelper.SearchFile(115722);
            messageHandle[LineManager.ExtractControl(353910)] = QueueHelper.SearchFile(115726);
            messageHandle[LineManager.ExtractControl(352862)] = QueueHelper.SearchFile(115730);
            // This is the final assignment. Once it completes, the dictionary holds one entry per
            // distinct string produced above. Each entry maps to the SearchFile result of the last
            // statement that wrote it. Nothing here makes the dictionary read-only, so other code
            // holding messageHandle can still add, change or remove entries after the method
            // returns.
            messageHandle[LineManager.ExtractControl(353923)] = QueueHelper.SearchFile(115734);
        }
    }
}
