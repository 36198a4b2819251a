/*
 * Rebuilds a static lookup table from string keys to integers in one pass. FormatFile creates a
 * new Dictionary<string,int>, stores it in messageInstance, and then makes 223 indexer writes.
 * Each key is the string LineManager.ExtractControl returns for one integer argument. Each value
 * is the int QueueHelper.SearchFile returns for a second integer argument, and those second
 * arguments rise by 4 from 120674 to 121562. Because entries go in through the indexer and not
 * through Add, a repeated key replaces its earlier value instead of throwing, so the table can end
 * up with fewer entries than writes.
 */
using System.Collections.Generic;
namespace GARSALIX.Applications.PDFXplorer {
    partial class WindowQueue : ControlStream {
        /// <summary>
        /// Lookups in messageInstance only find these entries after this method has run. Each call
        /// builds a fresh dictionary from nothing rather than adding to the previous one. Code that
        /// kept a reference to an earlier dictionary still sees that older object and none of the
        /// new writes. The method takes no arguments and returns nothing: its result is the state
        /// left in messageInstance.
        /// </summary>
        static void FormatFile() {
// The new, empty dictionary is assigned to the shared field before any entry is written. Anything
// that reads messageInstance while this method is still running therefore sees a partly filled
// table, so callers should wait until the method returns. No comparer is passed, so keys use the
// default string equality, which is ordinal and case-sensitive: two keys that differ only in
// letter case are separate entries.
messageInstance = new Dictionary<string,int>();
// On each line C# evaluates the indexer argument before the right-hand side, so ExtractControl
// runs before SearchFile for the same entry. If ExtractControl ever returns null, the Dictionary
// indexer throws ArgumentNullException. The method then stops, and messageInstance keeps only the
// entries written before that point. There is no try/catch here, so the exception reaches the
// caller of FormatFile.
messageInstance[LineManager.ExtractControl(351050)]=QueueHelper.SearchFile(120674);
messageInstance[LineManager.ExtractControl(351061)]=QueueHelper.SearchFile(120678);
messageInstance[LineManager.ExtractControl(351074)]=QueueHelper.SearchFile(120682);
messageInstance[LineManager.ExtractControl(351091)]=QueueHelper.SearchFile(120686);
messageInstance[LineManager.ExtractControl(351112)]=QueueHelper.SearchFile(120690);
messageInstance[LineManager.ExtractControl(351125)]=QueueHelper.SearchFile(120694);
messageInstance[LineManager.ExtractControl(351140)]=QueueHelper.SearchFile(120698);
messageInstance[LineManager.ExtractControl(351896)]=QueueHelper.SearchFile(120702);
messageInstance[LineManager.ExtractControl(351180)]=QueueHelper.SearchFile(120706);
messageInstance[LineManager.ExtractControl(351199)]=QueueHelper.SearchFile(120710);
messageInstance[LineManager.ExtractControl(351220)]=QueueHelper.SearchFile(120714);
messageInstance[LineManager.ExtractControl(351237)]=QueueHelper.SearchFile(120718);
messageInstance[LineManager.ExtractControl(351246)]=QueueHelper.SearchFile(120722);
// The ExtractControl argument 351257 is passed again further down, paired with SearchFile(121234).
// If ExtractControl returns the same string both times, that later write replaces the value stored
// here, and this entry does not add to the final count.
messageInstance[LineManager.ExtractControl(351257)]=QueueHelper.SearchFile(120726);
messageInstance[LineManager.ExtractControl(351270)]=QueueHelper.SearchFile(120730);
messageInstance[LineManager.ExtractControl(351283)]=QueueHelper.SearchFile(120734);
messageInstance[LineManager.ExtractControl(351294)]=QueueHelper.SearchFile(120738);
messageInstance[LineManager.ExtractControl(351303)]=QueueHelper.SearchFile(120742);
messageInstance[LineManager.ExtractControl(351310)]=QueueHelper.SearchFile(120746);
messageInstance[LineManager.ExtractControl(351317)]=QueueHelper.SearchFile(120750);
messageInstance[LineManager.ExtractControl(351328)]=QueueHelper.SearchFile(120754);
messageInstance[LineManager.ExtractControl(351337)]=QueueHelper.SearchFile(120758);
messageInstance[LineManager.ExtractControl(351346)]=QueueHelper.SearchFile(120762);
messageInstance[LineManager.ExtractControl(351353)]=QueueHelper.SearchFile(120766);
messageInstance[LineManager.ExtractControl(351364)]=QueueHelper.SearchFile(120770);
messageInstance[LineManager.ExtractControl(351375)]=QueueHelper.SearchFile(120774);
messageInstance[LineManager.ExtractControl(351384)]=QueueHelper.SearchFile(120778);
messageInstance[LineManager.ExtractControl(351395)]=QueueHelper.SearchFile(120782);
messageInstance[LineManager.ExtractControl(351414)]=QueueHelper.SearchFile(120786);
messageInstance[LineManager.ExtractControl(351423)]=QueueHelper.SearchFile(120790);
messageInstance[LineManager.ExtractControl(351434)]=QueueHelper.SearchFile(120794);
messageInstance[LineManager.ExtractControl(351449)]=QueueHelper.SearchFile(120798);
messageInstance[LineManager.ExtractControl(351466)]=QueueHelper.SearchFile(120802);
// The ExtractControl arguments are not kept in any order. Small values such as 1308 and 13899 sit
// among six-digit ones, and nothing here sorts or checks them. Write order only matters when two
// lines produce the same key, because the later line wins. The SearchFile arguments keep their
// steady step of 4 no matter which ExtractControl argument they are paired with.
messageInstance[LineManager.ExtractControl(1308)]=QueueHelper.SearchFile(120806);
messageInstance[LineManager.ExtractControl(13899)]=QueueHelper.SearchFile(120810);
messageInstance[LineManager.ExtractControl(351471)]=QueueHelper.SearchFile(120814);
messageInstance[LineManager.ExtractControl(351474)]=QueueHelper.SearchFile(120818);
messageInstance[LineManager.ExtractControl(351477)]=QueueHelper.SearchFile(120822);
messageInstance[LineManager.ExtractControl(345133)]=QueueHelper.SearchFile(120826);
messageInstance[LineManager.ExtractControl(351480)]=QueueHelper.SearchFile(120830);
messageInstance[LineManager.ExtractControl(26663)]=QueueHelper.SearchFile(120834);
messageInstance[LineManager.ExtractControl(351483)]=QueueHelper.SearchFile(120838);
messageInstance[LineManager.ExtractControl(351486)]=QueueHelper.SearchFile(120842);
messageInstance[LineManager.ExtractControl(351489)]=QueueHelper.SearchFile(120846);
messageInstance[LineManager.ExtractControl(351492)]=QueueHelper.SearchFile(120850);
messageInstance[LineManager.ExtractControl(351495)]=QueueHelper.SearchFile(120854);
messageInstance[LineManager.ExtractControl(351498)]=QueueHelper.SearchFile(120858);
messageInstance[LineManager.ExtractControl(351501)]=QueueHelper.SearchFile(120862);
messageInstance[LineManager.ExtractControl(351504)]=QueueHelper.SearchFile(120866);
messageInstance[LineManager.ExtractControl(351507)]=QueueHelper.SearchFile(120870);
messageInstance[LineManager.ExtractControl(351510)]=QueueHelper.SearchFile(120874);
messageInstance[LineManager.ExtractControl(351513)]=QueueHelper.SearchFile(120878);
messageInstance[LineManager.ExtractControl(351516)]=QueueHelper.SearchFile(120882);
messageInstance[LineManager.ExtractControl(15977)]=QueueHelper.SearchFile(120886);
messageInstance[LineManager.ExtractControl(351519)]=QueueHelper.SearchFile(120890);
messageInstance[LineManager.ExtractControl(351522)]=QueueHelper.SearchFile(120894);
messageInstance[LineManager.ExtractControl(1311)]=QueueHelper.SearchFile(120898);
messageInstance[LineManager.ExtractControl(351525)]=QueueHelper.SearchFile(120902);
messageInstance[LineManager.ExtractControl(340585)]=QueueHelper.SearchFile(120906);
messageInstance[LineManager.ExtractControl(351528)]=QueueHelper.SearchFile(120910);
messageInstance[LineManager.ExtractControl(351551)]=QueueHelper.SearchFile(120914);
messageInstance[LineManager.ExtractControl(351570)]=QueueHelper.SearchFile(120918);
messageInstance[LineManager.ExtractControl(351595)]=QueueHelper.SearchFile(120922);
messageInstance[LineManager.ExtractControl(351618)]=QueueHelper.SearchFile(120926);
// To add an entry, add another line of the same form anywhere in the sequence. Its position only
// matters if its key matches a key written elsewhere, since whichever write comes last decides the
// stored value.
messageInstance[LineManager.ExtractControl(352318)]=QueueHelper.SearchFile(120930);
messageInstance[LineManager.ExtractControl(351658)]=QueueHelper.SearchFile(120934);
messageInstance[LineManager.ExtractControl(351661)]=QueueHelper.SearchFile(120938);
messageInstance[LineManager.ExtractControl(351664)]=QueueHelper.SearchFile(120942);
messageInstance[LineManager.ExtractControl(349728)]=QueueHelper.SearchFile(120946);
messageInstance[LineManager.ExtractControl(351667)]=QueueHelper.SearchFile(120950);
messageInstance[LineManager.ExtractControl(31272)]=QueueHelper.SearchFile(120954);
messageInstance[LineManager.ExtractControl(29457)]=QueueHelper.SearchFile(120958);
messageInstance[LineManager.ExtractControl(351670)]=QueueHelper.SearchFile(120962);
messageInstance[LineManager.ExtractControl(351673)]=QueueHelper.SearchFile(120966);
messageInstance[LineManager.ExtractControl(351676)]=QueueHelper.SearchFile(120970);
messageInstance[LineManager.ExtractControl(29465)]=QueueHelper.SearchFile(120974);
messageInstance[LineManager.ExtractControl(26645)]=QueueHelper.SearchFile(120978);
messageInstance[LineManager.ExtractControl(351679)]=QueueHelper.SearchFile(120982);
messageInstance[LineManager.ExtractControl(26660)]=QueueHelper.SearchFile(120986);
messageInstance[LineManager.ExtractControl(351682)]=QueueHelper.SearchFile(120990);
messageInstance[LineManager.ExtractControl(351685)]=QueueHelper.SearchFile(120994);
messageInstance[LineManager.ExtractControl(351688)]=QueueHelper.SearchFile(120998);
messageInstance[LineManager.ExtractControl(351691)]=QueueHelper.SearchFile(121002);
messageInstance[LineManager.ExtractControl(351694)]=QueueHelper.SearchFile(121006);
messageInstance[LineManager.ExtractControl(351697)]=QueueHelper.SearchFile(121010);
messageInstance[LineManager.ExtractControl(26657)]=QueueHelper.SearchFile(121014);
messageInstance[LineManager.ExtractControl(351700)]=QueueHelper.SearchFile(121018);
messageInstance[LineManager.ExtractControl(351703)]=QueueHelper.SearchFile(121022);
messageInstance[LineManager.ExtractControl(1314)]=QueueHelper.SearchFile(121026);
messageInstance[LineManager.ExtractControl(351706)]=QueueHelper.SearchFile(121030);
messageInstance[LineManager.ExtractControl(351709)]=QueueHelper.SearchFile(121034);
messageInstance[LineManager.ExtractControl(351712)]=QueueHelper.SearchFile(121038);
messageInstance[LineManager.ExtractControl(351731)]=QueueHelper.SearchFile(121042);
messageInstance[LineManager.ExtractControl(351738)]=QueueHelper.SearchFile(121046);
messageInstance[LineManager.ExtractControl(351759)]=QueueHelper.SearchFile(121050);
// The argument 352130 is passed to ExtractControl seven times in this method. It is paired with
// SearchFile(121054), 121062, 121110, 121118, 121122, 121142 and 121174, in that order. If
// ExtractControl returns the same string for each call, every write after this one overwrites the
// stored value, and the table ends with the int from SearchFile(121174).
messageInstance[LineManager.ExtractControl(352130)]=QueueHelper.SearchFile(121054);
messageInstance[LineManager.ExtractControl(358090)]=QueueHelper.SearchFile(121058);
// This second write with ExtractControl(352130) comes after the pairing with 358090. When it
// yields the same key as before, the indexer replaces the value from SearchFile(121054) with the
// one from SearchFile(121062), and the dictionary's Count stays the same.
messageInstance[LineManager.ExtractControl(352130)]=QueueHelper.SearchFile(121062);
messageInstance[LineManager.ExtractControl(352143)]=QueueHelper.SearchFile(121066);
messageInstance[LineManager.ExtractControl(351851)]=QueueHelper.SearchFile(121070);
messageInstance[LineManager.ExtractControl(352172)]=QueueHelper.SearchFile(121074);
messageInstance[LineManager.ExtractControl(352253)]=QueueHelper.SearchFile(121078);
messageInstance[LineManager.ExtractControl(352050)]=QueueHelper.SearchFile(121082);
messageInstance[LineManager.ExtractControl(352063)]=QueueHelper.SearchFile(121086);
messageInstance[LineManager.ExtractControl(352340)]=QueueHelper.SearchFile(121090);
messageInstance[LineManager.ExtractControl(352270)]=QueueHelper.SearchFile(121094);
messageInstance[LineManager.ExtractControl(353364)]=QueueHelper.SearchFile(121098);
messageInstance[LineManager.ExtractControl(351971)]=QueueHelper.SearchFile(121102);
messageInstance[LineManager.ExtractControl(352572)]=QueueHelper.SearchFile(121106);
messageInstance[LineManager.ExtractControl(352130)]=QueueHelper.SearchFile(121110);
messageInstance[LineManager.ExtractControl(353477)]=QueueHelper.SearchFile(121114);
// This line and the next both pass 352130. The value from SearchFile(121118) is held only until
// the next line replaces it with the one from SearchFile(121122). Both SearchFile calls still run,
// so any work they do happens even though only one result is kept.
messageInstance[LineManager.ExtractControl(352130)]=QueueHelper.SearchFile(121118);
messageInstance[LineManager.ExtractControl(352130)]=QueueHelper.SearchFile(121122);
messageInstance[LineManager.ExtractControl(351639)]=QueueHelper.SearchFile(121126);
messageInstance[LineManager.ExtractControl(351159)]=QueueHelper.SearchFile(121130);
messageInstance[LineManager.ExtractControl(351919)]=QueueHelper.SearchFile(121134);
messageInstance[LineManager.ExtractControl(352197)]=QueueHelper.SearchFile(121138);
// Another write with ExtractControl(352130). This time it carries the value from
// SearchFile(121142), which will itself be replaced by a later line.
messageInstance[LineManager.ExtractControl(352130)]=QueueHelper.SearchFile(121142);
messageInstance[LineManager.ExtractControl(352037)]=QueueHelper.SearchFile(121146);
messageInstance[LineManager.ExtractControl(352505)]=QueueHelper.SearchFile(121150);
messageInstance[LineManager.ExtractControl(352361)]=QueueHelper.SearchFile(121154);
messageInstance[LineManager.ExtractControl(352725)]=QueueHelper.SearchFile(121158);
messageInstance[LineManager.ExtractControl(353829)]=QueueHelper.SearchFile(121162);
messageInstance[LineManager.ExtractControl(351998)]=QueueHelper.SearchFile(121166);
messageInstance[LineManager.ExtractControl(352650)]=QueueHelper.SearchFile(121170);
// This is the last write that uses ExtractControl(352130). So the int from SearchFile(121174) is
// what a lookup of that key returns after the method finishes, provided ExtractControl returns the
// same string on each call.
messageInstance[LineManager.ExtractControl(352130)]=QueueHelper.SearchFile(121174);
messageInstance[LineManager.ExtractControl(353942)]=QueueHelper.SearchFile(121178);
messageInstance[LineManager.ExtractControl(353458)]=QueueHelper.SearchFile(121182);
messageInstance[LineManager.ExtractControl(351780)]=QueueHelper.SearchFile(121186);
messageInstance[LineManager.ExtractControl(351801)]=QueueHelper.SearchFile(121190);
messageInstance[LineManager.ExtractControl(351810)]=QueueHelper.SearchFile(121194);
messageInstance[LineManager.ExtractControl(351879)]=QueueHelper.SearchFile(121198);
messageInstance[LineManager.ExtractControl(351844)]=QueueHelper.SearchFile(121202);
messageInstance[LineManager.ExtractControl(352830)]=QueueHelper.SearchFile(121206);
messageInstance[LineManager.ExtractControl(351864)]=QueueHelper.SearchFile(121210);
messageInstance[LineManager.ExtractControl(352415)]=QueueHelper.SearchFile(121214);
messageInstance[LineManager.ExtractControl(353006)]=QueueHelper.SearchFile(121218);
messageInstance[LineManager.ExtractControl(352523)]=QueueHelper.SearchFile(121222);
messageInstance[LineManager.ExtractControl(351944)]=QueueHelper.SearchFile(121226);
messageInstance[LineManager.ExtractControl(352699)]=QueueHelper.SearchFile(121230);
// This is the second appearance of ExtractControl(351257), paired with SearchFile(121234). Because
// it comes later, its value replaces the one written from SearchFile(120726) near the top whenever
// both calls give the same key.
messageInstance[LineManager.ExtractControl(351257)]=QueueHelper.SearchFile(121234);
messageInstance[LineManager.ExtractControl(352923)]=QueueHelper.SearchFile(121238);
messageInstance[LineManager.ExtractControl(352372)]=QueueHelper.SearchFile(121242);
messageInstance[LineManager.ExtractControl(352849)]=QueueHelper.SearchFile(121246);
messageInstance[LineManager.ExtractControl(352766)]=QueueHelper.SearchFile(121250);
messageInstance[LineManager.ExtractControl(352900)]=QueueHelper.SearchFile(121254);
messageInstance[LineManager.ExtractControl(352979)]=QueueHelper.SearchFile(121258);
messageInstance[LineManager.ExtractControl(352329)]=QueueHelper.SearchFile(121262);
messageInstance[LineManager.ExtractControl(352720)]=QueueHelper.SearchFile(121266);
messageInstance[LineManager.ExtractControl(352111)]=QueueHelper.SearchFile(121270);
messageInstance[LineManager.ExtractControl(352082)]=QueueHelper.SearchFile(121274);
messageInstance[LineManager.ExtractControl(352441)]=QueueHelper.SearchFile(121278);
messageInstance[LineManager.ExtractControl(352676)]=QueueHelper.SearchFile(121282);
// The second arguments keep the fixed stride of 4 all the way through. For example, the line above
// passes 121282 and this one passes 121286. The position of a line therefore fixes its SearchFile
// argument: the first line uses 120674 and the last uses 121562, so (121562 − 120674) / 4 + 1 =
// 223 writes in total.
messageInstance[LineManager.ExtractControl(352577)]=QueueHelper.SearchFile(121286);
messageInstance[LineManager.ExtractControl(352224)]=QueueHelper.SearchFile(121290);
messageInstance[LineManager.ExtractControl(352796)]=QueueHelper.SearchFile(121294);
messageInstance[LineManager.ExtractControl(352751)]=QueueHelper.SearchFile(121298);
messageInstance[LineManager.ExtractControl(352873)]=QueueHelper.SearchFile(121302);
messageInstance[LineManager.ExtractControl(352293)]=QueueHelper.SearchFile(121306);
messageInstance[LineManager.ExtractControl(353080)]=QueueHelper.SearchFile(121310);
messageInstance[LineManager.ExtractControl(353025)]=QueueHelper.SearchFile(121314);
messageInstance[LineManager.ExtractControl(353038)]=QueueHelper.SearchFile(121318);
messageInstance[LineManager.ExtractControl(353104)]=QueueHelper.SearchFile(121322);
messageInstance[LineManager.ExtractControl(353061)]=QueueHelper.SearchFile(121326);
messageInstance[LineManager.ExtractControl(353093)]=QueueHelper.SearchFile(121330);
messageInstance[LineManager.ExtractControl(352518)]=QueueHelper.SearchFile(121334);
messageInstance[LineManager.ExtractControl(353117)]=QueueHelper.SearchFile(121338);
messageInstance[LineManager.ExtractControl(353189)]=QueueHelper.SearchFile(121342);
messageInstance[LineManager.ExtractControl(353134)]=QueueHelper.SearchFile(121346);
messageInstance[LineManager.ExtractControl(353147)]=QueueHelper.SearchFile(121350);
messageInstance[LineManager.ExtractControl(353170)]=QueueHelper.SearchFile(121354);
messageInstance[LineManager.ExtractControl(353257)]=QueueHelper.SearchFile(121358);
messageInstance[LineManager.ExtractControl(353202)]=QueueHelper.SearchFile(121362);
messageInstance[LineManager.ExtractControl(353215)]=QueueHelper.SearchFile(121366);
messageInstance[LineManager.ExtractControl(353238)]=QueueHelper.SearchFile(121370);
messageInstance[LineManager.ExtractControl(352744)]=QueueHelper.SearchFile(121374);
messageInstance[LineManager.ExtractControl(353270)]=QueueHelper.SearchFile(121378);
messageInstance[LineManager.ExtractControl(353338)]=QueueHelper.SearchFile(121382);
messageInstance[LineManager.ExtractControl(353283)]=QueueHelper.SearchFile(121386);
messageInstance[LineManager.ExtractControl(353296)]=QueueHelper.SearchFile(121390);
messageInstance[LineManager.ExtractControl(353351)]=QueueHelper.SearchFile(121394);
messageInstance[LineManager.ExtractControl(353319)]=QueueHelper.SearchFile(121398);
messageInstance[LineManager.ExtractControl(352962)]=QueueHelper.SearchFile(121402);
// The block of 3533xx and 3534xx arguments around here is not in numeric order either. Lookups
// depend only on the string keys that ExtractControl returns, not on the order the entries were
// inserted in.
messageInstance[LineManager.ExtractControl(352559)]=QueueHelper.SearchFile(121406);
messageInstance[LineManager.ExtractControl(353432)]=QueueHelper.SearchFile(121410);
messageInstance[LineManager.ExtractControl(353377)]=QueueHelper.SearchFile(121414);
messageInstance[LineManager.ExtractControl(353390)]=QueueHelper.SearchFile(121418);
messageInstance[LineManager.ExtractControl(353413)]=QueueHelper.SearchFile(121422);
messageInstance[LineManager.ExtractControl(353445)]=QueueHelper.SearchFile(121426);
messageInstance[LineManager.ExtractControl(352785)]=QueueHelper.SearchFile(121430);
messageInstance[LineManager.ExtractControl(352655)]=QueueHelper.SearchFile(121434);
messageInstance[LineManager.ExtractControl(353545)]=QueueHelper.SearchFile(121438);
messageInstance[LineManager.ExtractControl(353490)]=QueueHelper.SearchFile(121442);
messageInstance[LineManager.ExtractControl(353503)]=QueueHelper.SearchFile(121446);
messageInstance[LineManager.ExtractControl(353569)]=QueueHelper.SearchFile(121450);
messageInstance[LineManager.ExtractControl(353526)]=QueueHelper.SearchFile(121454);
messageInstance[LineManager.ExtractControl(353558)]=QueueHelper.SearchFile(121458);
messageInstance[LineManager.ExtractControl(352602)]=QueueHelper.SearchFile(121462);
messageInstance[LineManager.ExtractControl(353582)]=QueueHelper.SearchFile(121466);
messageInstance[LineManager.ExtractControl(353654)]=QueueHelper.SearchFile(121470);
messageInstance[LineManager.ExtractControl(353599)]=QueueHelper.SearchFile(121474);
messageInstance[LineManager.ExtractControl(353612)]=QueueHelper.SearchFile(121478);
messageInstance[LineManager.ExtractControl(353635)]=QueueHelper.SearchFile(121482);
messageInstance[LineManager.ExtractControl(353722)]=QueueHelper.SearchFile(121486);
messageInstance[LineManager.ExtractControl(353667)]=QueueHelper.SearchFile(121490);
messageInstance[LineManager.ExtractControl(353680)]=QueueHelper.SearchFile(121494);
messageInstance[LineManager.ExtractControl(353703)]=QueueHelper.SearchFile(121498);
messageInstance[LineManager.ExtractControl(352955)]=QueueHelper.SearchFile(121502);
messageInstance[LineManager.ExtractControl(353735)]=QueueHelper.SearchFile(121506);
messageInstance[LineManager.ExtractControl(353803)]=QueueHelper.SearchFile(121510);
messageInstance[LineManager.ExtractControl(353748)]=QueueHelper.SearchFile(121514);
messageInstance[LineManager.ExtractControl(353761)]=QueueHelper.SearchFile(121518);
messageInstance[LineManager.ExtractControl(353816)]=QueueHelper.SearchFile(121522);
messageInstance[LineManager.ExtractControl(353784)]=QueueHelper.SearchFile(121526);
messageInstance[LineManager.ExtractControl(352817)]=QueueHelper.SearchFile(121530);
messageInstance[LineManager.ExtractControl(352637)]=QueueHelper.SearchFile(121534);
messageInstance[LineManager.ExtractControl(353897)]=QueueHelper.SearchFile(121538);
messageInstance[LineManager.ExtractControl(353842)]=QueueHelper.SearchFile(121542);
messageInstance[LineManager.ExtractControl(353855)]=QueueHelper.SearchFile(121546);
messageInstance[LineManager.ExtractControl(353878)]=QueueHelper.SearchFile(121550);
messageInstance[LineManager.ExtractControl(353910)]=QueueHelper.SearchFile(121554);
messageInstance[LineManager.ExtractControl(352862)]=QueueHelper.SearchFile(121558);
// This last write completes the table; after it returns, messageInstance holds at most 223
// entries. As a worked count, take 223 writes, minus 6 repeats of 352130 and 1 repeat of 351257,
// which gives 216 entries. That holds when ExtractControl returns equal strings for equal
// arguments and different strings for different arguments. If two different arguments happened to
// produce the same string, the count would be lower still.
messageInstance[LineManager.ExtractControl(353923)]=QueueHelper.SearchFile(121562);
        }
    }
}
