using System.Collections.Generic;
using System.Drawing.Text;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer {
    internal partial class FileConverter {
        /// <summary>
        /// Rebuilds the static table from scratch on every call. Each of the 315 statements adds
        /// one entry whose char key and int value both come from QueueHelper.SearchFile. No branch
        /// can skip an entry. If any SearchFile call throws, the method stops there and the table
        /// keeps only the entries added before that call, because the field already points at the
        /// new dictionary.
        /// </summary>
        private static void NavigateAssembly() {
            // A fresh dictionary replaces any earlier one instead of the old one being cleared.
            // Code that kept a reference to a previous table goes on seeing the previous contents.
            // The field is set before the first entry is added, so nothing may read the table
            // until this method has returned.
            urlCollection = new Dictionary<char, int>();
            // The indexer is used here instead of Add, so a key that comes back twice never
            // throws. The later statement silently overwrites the earlier value, and the table can
            // end up with fewer than 315 keys. Reordering statements can change which value is
            // kept for a repeated key.
            urlCollection[(char)QueueHelper.SearchFile(1399598)] = QueueHelper.SearchFile(1399602);
            // If SearchFile returns an int, the (char) cast keeps only its low 16 bits in the
            // default unchecked context. Two results that differ by a multiple of 65536 then land
            // on the same key and overwrite each other. Under a checked context, a result outside
            // 0 to 65535 throws OverflowException instead. The default comparer matches keys by
            // exact UTF-16 code unit, so upper and lower case forms of a letter are separate
            // entries.
            urlCollection[(char)QueueHelper.SearchFile(1399606)] = QueueHelper.SearchFile(1399610);
            // Every statement follows one fixed spacing of SearchFile arguments. The value
            // argument is 4 past the key argument, and the next statement's key argument is 8 past
            // this one's. Here the key uses 1399614 and the value 1399618, after 1399606 and
            // 1399610 above and before 1399622 and 1399626 below. A statement inserted or edited
            // out of step no longer fits that spacing.
            urlCollection[(char)QueueHelper.SearchFile(1399614)] = QueueHelper.SearchFile(1399618);
            urlCollection[(char)QueueHelper.SearchFile(1399622)] = QueueHelper.SearchFile(1399626);
            urlCollection[(char)QueueHelper.SearchFile(1399630)] = QueueHelper.SearchFile(1399634);
            urlCollection[(char)QueueHelper.SearchFile(1399638)] = QueueHelper.SearchFile(1399642);
            urlCollection[(char)QueueHelper.SearchFile(1399646)] = QueueHelper.SearchFile(1399650);
            urlCollection[(char)QueueHelper.SearchFile(1399654)] = QueueHelper.SearchFile(1399658);
            urlCollection[(char)QueueHelper.SearchFile(1399662)] = QueueHelper.SearchFile(1399666);
            urlCollection[(char)QueueHelper.SearchFile(1399670)] = QueueHelper.SearchFile(1399674);
            urlCollection[(char)QueueHelper.SearchFile(1399678)] = QueueHelper.SearchFile(1399682);
            urlCollection[(char)QueueHelper.SearchFile(1399686)] = QueueHelper.SearchFile(1399690);
            urlCollection[(char)QueueHelper.SearchFile(1399694)] = QueueHelper.SearchFile(1399698);
            urlCollection[(char)QueueHelper.SearchFile(1399702)] = QueueHelper.SearchFile(1399706);
            urlCollection[(char)QueueHelper.SearchFile(1399710)] = QueueHelper.SearchFile(1399714);
            urlCollection[(char)QueueHelper.SearchFile(1399718)] = QueueHelper.SearchFile(1399722);
            urlCollection[(char)QueueHelper.SearchFile(1399726)] = QueueHelper.SearchFile(1399730);
            urlCollection[(char)QueueHelper.SearchFile(1399734)] = QueueHelper.SearchFile(1399738);
            urlCollection[(char)QueueHelper.SearchFile(1399742)] = QueueHelper.SearchFile(1399746);
            urlCollection[(char)QueueHelper.SearchFile(1399750)] = QueueHelper.SearchFile(1399754);
            urlCollection[(char)QueueHelper.SearchFile(1399758)] = QueueHelper.SearchFile(1399762);
            urlCollection[(char)QueueHelper.SearchFile(1399766)] = QueueHelper.SearchFile(1399770);
            urlCollection[(char)QueueHelper.SearchFile(1399774)] = QueueHelper.SearchFile(1399778);
            urlCollection[(char)QueueHelper.SearchFile(1399782)] = QueueHelper.SearchFile(1399786);
            urlCollection[(char)QueueHelper.SearchFile(1399790)] = QueueHelper.SearchFile(1399794);
            urlCollection[(char)QueueHelper.SearchFile(1399798)] = QueueHelper.SearchFile(1399802);
            urlCollection[(char)QueueHelper.SearchFile(1399806)] = QueueHelper.SearchFile(1399810);
            urlCollection[(char)QueueHelper.SearchFile(1399814)] = QueueHelper.SearchFile(1399818);
            urlCollection[(char)QueueHelper.SearchFile(1399822)] = QueueHelper.SearchFile(1399826);
            urlCollection[(char)QueueHelper.SearchFile(1399830)] = QueueHelper.SearchFile(1399834);
            urlCollection[(char)QueueHelper.SearchFile(1399838)] = QueueHelper.SearchFile(1399842);
            urlCollection[(char)QueueHelper.SearchFile(1399846)] = QueueHelper.SearchFile(1399850);
            urlCollection[(char)QueueHelper.SearchFile(1399854)] = QueueHelper.SearchFile(1399858);
            urlCollection[(char)QueueHelper.SearchFile(1399862)] = QueueHelper.SearchFile(1399866);
            urlCollection[(char)QueueHelper.SearchFile(1399870)] = QueueHelper.SearchFile(1399874);
            urlCollection[(char)QueueHelper.SearchFile(1399878)] = QueueHelper.SearchFile(1399882);
            urlCollection[(char)QueueHelper.SearchFile(1399886)] = QueueHelper.SearchFile(1399890);
            urlCollection[(char)QueueHelper.SearchFile(1399894)] = QueueHelper.SearchFile(1399898);
            urlCollection[(char)QueueHelper.SearchFile(1399902)] = QueueHelper.SearchFile(1399906);
            urlCollection[(char)QueueHelper.SearchFile(1399910)] = QueueHelper.SearchFile(1399914);
            urlCollection[(char)QueueHelper.SearchFile(1399918)] = QueueHelper.SearchFile(1399922);
            urlCollection[(char)QueueHelper.SearchFile(1399926)] = QueueHelper.SearchFile(1399930);
            urlCollection[(char)QueueHelper.SearchFile(1399934)] = QueueHelper.SearchFile(1399938);
            urlCollection[(char)QueueHelper.SearchFile(1399942)] = QueueHelper.SearchFile(1399946);
            urlCollection[(char)QueueHelper.SearchFile(1399950)] = QueueHelper.SearchFile(1399954);
            urlCollection[(char)QueueHelper.SearchFile(1399958)] = QueueHelper.SearchFile(1399962);
            urlCollection[(char)QueueHelper.SearchFile(1399966)] = QueueHelper.SearchFile(1399970);
            urlCollection[(char)QueueHelper.SearchFile(1399974)] = QueueHelper.SearchFile(1399978);
            urlCollection[(char)QueueHelper.SearchFile(1399982)] = QueueHelper.SearchFile(1399986);
            urlCollection[(char)QueueHelper.SearchFile(1399990)] = QueueHelper.SearchFile(1399994);
            urlCollection[(char)QueueHelper.SearchFile(1399998)] = QueueHelper.SearchFile(1400002);
            urlCollection[(char)QueueHelper.SearchFile(1400006)] = QueueHelper.SearchFile(1400010);
            urlCollection[(char)QueueHelper.SearchFile(1400014)] = QueueHelper.SearchFile(1400018);
            urlCollection[(char)QueueHelper.SearchFile(1400022)] = QueueHelper.SearchFile(1400026);
            urlCollection[(char)QueueHelper.SearchFile(1400030)] = QueueHelper.SearchFile(1400034);
            urlCollection[(char)QueueHelper.SearchFile(1400038)] = QueueHelper.SearchFile(1400042);
            urlCollection[(char)QueueHelper.SearchFile(1400046)] = QueueHelper.SearchFile(1400050);
            urlCollection[(char)QueueHelper.SearchFile(1400054)] = QueueHelper.SearchFile(1400058);
            urlCollection[(char)QueueHelper.SearchFile(1400062)] = QueueHelper.SearchFile(1400066);
            urlCollection[(char)QueueHelper.SearchFile(1400070)] = QueueHelper.SearchFile(1400074);
            urlCollection[(char)QueueHelper.SearchFile(1400078)] = QueueHelper.SearchFile(1400082);
            urlCollection[(char)QueueHelper.SearchFile(1400086)] = QueueHelper.SearchFile(1400090);
            urlCollection[(char)QueueHelper.SearchFile(1400094)] = QueueHelper.SearchFile(1400098);
            urlCollection[(char)QueueHelper.SearchFile(1400102)] = QueueHelper.SearchFile(1400106);
            urlCollection[(char)QueueHelper.SearchFile(1400110)] = QueueHelper.SearchFile(1400114);
            urlCollection[(char)QueueHelper.SearchFile(1400118)] = QueueHelper.SearchFile(1400122);
            urlCollection[(char)QueueHelper.SearchFile(1400126)] = QueueHelper.SearchFile(1400130);
            urlCollection[(char)QueueHelper.SearchFile(1400134)] = QueueHelper.SearchFile(1400138);
            urlCollection[(char)QueueHelper.SearchFile(1400142)] = QueueHelper.SearchFile(1400146);
            urlCollection[(char)QueueHelper.SearchFile(1400150)] = QueueHelper.SearchFile(1400154);
            urlCollection[(char)QueueHelper.SearchFile(1400158)] = QueueHelper.SearchFile(1400162);
            urlCollection[(char)QueueHelper.SearchFile(1400166)] = QueueHelper.SearchFile(1400170);
            urlCollection[(char)QueueHelper.SearchFile(1400174)] = QueueHelper.SearchFile(1400178);
            urlCollection[(char)QueueHelper.SearchFile(1400182)] = QueueHelper.SearchFile(1400186);
            urlCollection[(char)QueueHelper.SearchFile(1400190)] = QueueHelper.SearchFile(1400194);
            urlCollection[(char)QueueHelper.SearchFile(1400198)] = QueueHelper.SearchFile(1400202);
            urlCollection[(char)QueueHelper.SearchFile(1400206)] = QueueHelper.SearchFile(1400210);
            urlCollection[(char)QueueHelper.SearchFile(1400214)] = QueueHelper.SearchFile(1400218);
            urlCollection[(char)QueueHelper.SearchFile(1400222)] = QueueHelper.SearchFile(1400226);
            urlCollection[(char)QueueHelper.SearchFile(1400230)] = QueueHelper.SearchFile(1400234);
            urlCollection[(char)QueueHelper.SearchFile(1400238)] = QueueHelper.SearchFile(1400242);
            urlCollection[(char)QueueHelper.SearchFile(1400246)] = QueueHelper.SearchFile(1400250);
            urlCollection[(char)QueueHelper.SearchFile(1400254)] = QueueHelper.SearchFile(1400258);
            urlCollection[(char)QueueHelper.SearchFile(1400262)] = QueueHelper.SearchFile(1400266);
            urlCollection[(char)QueueHelper.SearchFile(1400270)] = QueueHelper.SearchFile(1400274);
            urlCollection[(char)QueueHelper.SearchFile(1400278)] = QueueHelper.SearchFile(1400282);
            urlCollection[(char)QueueHelper.SearchFile(1400286)] = QueueHelper.SearchFile(1400290);
            urlCollection[(char)QueueHelper.SearchFile(1400294)] = QueueHelper.SearchFile(1400298);
            urlCollection[(char)QueueHelper.SearchFile(1400302)] = QueueHelper.SearchFile(1400306);
            urlCollection[(char)QueueHelper.SearchFile(1400310)] = QueueHelper.SearchFile(1400314);
            urlCollection[(char)QueueHelper.SearchFile(1400318)] = QueueHelper.SearchFile(1400322);
            urlCollection[(char)QueueHelper.SearchFile(1400326)] = QueueHelper.SearchFile(1400330);
            urlCollection[(char)QueueHelper.SearchFile(1400334)] = QueueHelper.SearchFile(1400338);
            urlCollection[(char)QueueHelper.SearchFile(1400342)] = QueueHelper.SearchFile(1400346);
            urlCollection[(char)QueueHelper.SearchFile(1400350)] = QueueHelper.SearchFile(1400354);
            urlCollection[(char)QueueHelper.SearchFile(1400358)] = QueueHelper.SearchFile(1400362);
            urlCollection[(char)QueueHelper.SearchFile(1400366)] = QueueHelper.SearchFile(1400370);
            urlCollection[(char)QueueHelper.SearchFile(1400374)] = QueueHelper.SearchFile(1400378);
            urlCollection[(char)QueueHelper.SearchFile(1400382)] = QueueHelper.SearchFile(1400386);
            urlCollection[(char)QueueHelper.SearchFile(1400390)] = QueueHelper.SearchFile(1400394);
            urlCollection[(char)QueueHelper.SearchFile(1400398)] = QueueHelper.SearchFile(1400402);
            urlCollection[(char)QueueHelper.SearchFile(1400406)] = QueueHelper.SearchFile(1400410);
            urlCollection[(char)QueueHelper.SearchFile(1400414)] = QueueHelper.SearchFile(1400418);
            urlCollection[(char)QueueHelper.SearchFile(1400422)] = QueueHelper.SearchFile(1400426);
            urlCollection[(char)QueueHelper.SearchFile(1400430)] = QueueHelper.SearchFile(1400434);
            urlCollection[(char)QueueHelper.SearchFile(1400438)] = QueueHelper.SearchFile(1400442);
            urlCollection[(char)QueueHelper.SearchFile(1400446)] = QueueHelper.SearchFile(1400450);
            urlCollection[(char)QueueHelper.SearchFile(1400454)] = QueueHelper.SearchFile(1400458);
            urlCollection[(char)QueueHelper.SearchFile(1400462)] = QueueHelper.SearchFile(1400466);
            urlCollection[(char)QueueHelper.SearchFile(1400470)] = QueueHelper.SearchFile(1400474);
            urlCollection[(char)QueueHelper.SearchFile(1400478)] = QueueHelper.SearchFile(1400482);
            urlCollection[(char)QueueHelper.SearchFile(1400486)] = QueueHelper.SearchFile(1400490);
            urlCollection[(char)QueueHelper.SearchFile(1400494)] = QueueHelper.SearchFile(1400498);
            urlCollection[(char)QueueHelper.SearchFile(1400502)] = QueueHelper.SearchFile(1400506);
            urlCollection[(char)QueueHelper.SearchFile(1400510)] = QueueHelper.SearchFile(1400514);
            urlCollection[(char)QueueHelper.SearchFile(1400518)] = QueueHelper.SearchFile(1400522);
            urlCollection[(char)QueueHelper.SearchFile(1400526)] = QueueHelper.SearchFile(1400530);
            urlCollection[(char)QueueHelper.SearchFile(1400534)] = QueueHelper.SearchFile(1400538);
            urlCollection[(char)QueueHelper.SearchFile(1400542)] = QueueHelper.SearchFile(1400546);
            urlCollection[(char)QueueHelper.SearchFile(1400550)] = QueueHelper.SearchFile(1400554);
            urlCollection[(char)QueueHelper.SearchFile(1400558)] = QueueHelper.SearchFile(1400562);
            urlCollection[(char)QueueHelper.SearchFile(1400566)] = QueueHelper.SearchFile(1400570);
            urlCollection[(char)QueueHelper.SearchFile(1400574)] = QueueHelper.SearchFile(1400578);
            urlCollection[(char)QueueHelper.SearchFile(1400582)] = QueueHelper.SearchFile(1400586);
            urlCollection[(char)QueueHelper.SearchFile(1400590)] = QueueHelper.SearchFile(1400594);
            urlCollection[(char)QueueHelper.SearchFile(1400598)] = QueueHelper.SearchFile(1400602);
            urlCollection[(char)QueueHelper.SearchFile(1400606)] = QueueHelper.SearchFile(1400610);
            urlCollection[(char)QueueHelper.SearchFile(1400614)] = QueueHelper.SearchFile(1400618);
            urlCollection[(char)QueueHelper.SearchFile(1400622)] = QueueHelper.SearchFile(1400626);
            urlCollection[(char)QueueHelper.SearchFile(1400630)] = QueueHelper.SearchFile(1400634);
            urlCollection[(char)QueueHelper.SearchFile(1400638)] = QueueHelper.SearchFile(1400642);
            urlCollection[(char)QueueHelper.SearchFile(1400646)] = QueueHelper.SearchFile(1400650);
            urlCollection[(char)QueueHelper.SearchFile(1400654)] = QueueHelper.SearchFile(1400658);
            urlCollection[(char)QueueHelper.SearchFile(1400662)] = QueueHelper.SearchFile(1400666);
            urlCollection[(char)QueueHelper.SearchFile(1400670)] = QueueHelper.SearchFile(1400674);
            urlCollection[(char)QueueHelper.SearchFile(1400678)] = QueueHelper.SearchFile(1400682);
            urlCollection[(char)QueueHelper.SearchFile(1400686)] = QueueHelper.SearchFile(1400690);
            urlCollection[(char)QueueHelper.SearchFile(1400694)] = QueueHelper.SearchFile(1400698);
            urlCollection[(char)QueueHelper.SearchFile(1400702)] = QueueHelper.SearchFile(1400706);
            urlCollection[(char)QueueHelper.SearchFile(1400710)] = QueueHelper.SearchFile(1400714);
            urlCollection[(char)QueueHelper.SearchFile(1400718)] = QueueHelper.SearchFile(1400722);
            urlCollection[(char)QueueHelper.SearchFile(1400726)] = QueueHelper.SearchFile(1400730);
            urlCollection[(char)QueueHelper.SearchFile(1400734)] = QueueHelper.SearchFile(1400738);
            urlCollection[(char)QueueHelper.SearchFile(1400742)] = QueueHelper.SearchFile(1400746);
            urlCollection[(char)QueueHelper.SearchFile(1400750)] = QueueHelper.SearchFile(1400754);
            urlCollection[(char)QueueHelper.SearchFile(1400758)] = QueueHelper.SearchFile(1400762);
            urlCollection[(char)QueueHelper.SearchFile(1400766)] = QueueHelper.SearchFile(1400770);
            urlCollection[(char)QueueHelper.SearchFile(1400774)] = QueueHelper.SearchFile(1400778);
            urlCollection[(char)QueueHelper.SearchFile(1400782)] = QueueHelper.SearchFile(1400786);
            urlCollection[(char)QueueHelper.SearchFile(1400790)] = QueueHelper.SearchFile(1400794);
            urlCollection[(char)QueueHelper.SearchFile(1400798)] = QueueHelper.SearchFile(1400802);
            urlCollection[(char)QueueHelper.SearchFile(1400806)] = QueueHelper.SearchFile(1400810);
            urlCollection[(char)QueueHelper.SearchFile(1400814)] = QueueHelper.SearchFile(1400818);
            urlCollection[(char)QueueHelper.SearchFile(1400822)] = QueueHelper.SearchFile(1400826);
            urlCollection[(char)QueueHelper.SearchFile(1400830)] = QueueHelper.SearchFile(1400834);
            urlCollection[(char)QueueHelper.SearchFile(1400838)] = QueueHelper.SearchFile(1400842);
            urlCollection[(char)QueueHelper.SearchFile(1400846)] = QueueHelper.SearchFile(1400850);
            urlCollection[(char)QueueHelper.SearchFile(1400854)] = QueueHelper.SearchFile(1400858);
            urlCollection[(char)QueueHelper.SearchFile(1400862)] = QueueHelper.SearchFile(1400866);
            urlCollection[(char)QueueHelper.SearchFile(1400870)] = QueueHelper.SearchFile(1400874);
            urlCollection[(char)QueueHelper.SearchFile(1400878)] = QueueHelper.SearchFile(1400882);
            urlCollection[(char)QueueHelper.SearchFile(1400886)] = QueueHelper.SearchFile(1400890);
            urlCollection[(char)QueueHelper.SearchFile(1400894)] = QueueHelper.SearchFile(1400898);
            urlCollection[(char)QueueHelper.SearchFile(1400902)] = QueueHelper.SearchFile(1400906);
            urlCollection[(char)QueueHelper.SearchFile(1400910)] = QueueHelper.SearchFile(1400914);
            urlCollection[(char)QueueHelper.SearchFile(1400918)] = QueueHelper.SearchFile(1400922);
            urlCollection[(char)QueueHelper.SearchFile(1400926)] = QueueHelper.SearchFile(1400930);
            urlCollection[(char)QueueHelper.SearchFile(1400934)] = QueueHelper.SearchFile(1400938);
            urlCollection[(char)QueueHelper.SearchFile(1400942)] = QueueHelper.SearchFile(1400946);
            urlCollection[(char)QueueHelper.SearchFile(1400950)] = QueueHelper.SearchFile(1400954);
            urlCollection[(char)QueueHelper.SearchFile(1400958)] = QueueHelper.SearchFile(1400962);
            urlCollection[(char)QueueHelper.SearchFile(1400966)] = QueueHelper.SearchFile(1400970);
            urlCollection[(char)QueueHelper.SearchFile(1400974)] = QueueHelper.SearchFile(1400978);
            urlCollection[(char)QueueHelper.SearchFile(1400982)] = QueueHelper.SearchFile(1400986);
            urlCollection[(char)QueueHelper.SearchFile(1400990)] = QueueHelper.SearchFile(1400994);
            urlCollection[(char)QueueHelper.SearchFile(1400998)] = QueueHelper.SearchFile(1401002);
            urlCollection[(char)QueueHelper.SearchFile(1401006)] = QueueHelper.SearchFile(1401010);
            urlCollection[(char)QueueHelper.SearchFile(1401014)] = QueueHelper.SearchFile(1401018);
            urlCollection[(char)QueueHelper.SearchFile(1401022)] = QueueHelper.SearchFile(1401026);
            urlCollection[(char)QueueHelper.SearchFile(1401030)] = QueueHelper.SearchFile(1401034);
            urlCollection[(char)QueueHelper.SearchFile(1401038)] = QueueHelper.SearchFile(1401042);
            urlCollection[(char)QueueHelper.SearchFile(1401046)] = QueueHelper.SearchFile(1401050);
            urlCollection[(char)QueueHelper.SearchFile(1401054)] = QueueHelper.SearchFile(1401058);
            urlCollection[(char)QueueHelper.SearchFile(1401062)] = QueueHelper.SearchFile(1401066);
            urlCollection[(char)QueueHelper.SearchFile(1401070)] = QueueHelper.SearchFile(1401074);
            urlCollection[(char)QueueHelper.SearchFile(1401078)] = QueueHelper.SearchFile(1401082);
            urlCollection[(char)QueueHelper.SearchFile(1401086)] = QueueHelper.SearchFile(1401090);
            urlCollection[(char)QueueHelper.SearchFile(1401094)] = QueueHelper.SearchFile(1401098);
            urlCollection[(char)QueueHelper.SearchFile(1401102)] = QueueHelper.SearchFile(1401106);
            urlCollection[(char)QueueHelper.SearchFile(1401110)] = QueueHelper.SearchFile(1401114);
            urlCollection[(char)QueueHelper.SearchFile(1401118)] = QueueHelper.SearchFile(1401122);
            urlCollection[(char)QueueHelper.SearchFile(1401126)] = QueueHelper.SearchFile(1401130);
            urlCollection[(char)QueueHelper.SearchFile(1401134)] = QueueHelper.SearchFile(1401138);
            urlCollection[(char)QueueHelper.SearchFile(1401142)] = QueueHelper.SearchFile(1401146);
            urlCollection[(char)QueueHelper.SearchFile(1401150)] = QueueHelper.SearchFile(1401154);
            urlCollection[(char)QueueHelper.SearchFile(1401158)] = QueueHelper.SearchFile(1401162);
            urlCollection[(char)QueueHelper.SearchFile(1401166)] = QueueHelper.SearchFile(1401170);
            urlCollection[(char)QueueHelper.SearchFile(1401174)] = QueueHelper.SearchFile(1401178);
            urlCollection[(char)QueueHelper.SearchFile(1401182)] = QueueHelper.SearchFile(1401186);
            urlCollection[(char)QueueHelper.SearchFile(1401190)] = QueueHelper.SearchFile(1401194);
            urlCollection[(char)QueueHelper.SearchFile(1401198)] = QueueHelper.SearchFile(1401202);
            urlCollection[(char)QueueHelper.SearchFile(1401206)] = QueueHelper.SearchFile(1401210);
            urlCollection[(char)QueueHelper.SearchFile(1401214)] = QueueHelper.SearchFile(1401218);
            urlCollection[(char)QueueHelper.SearchFile(1401222)] = QueueHelper.SearchFile(1401226);
            urlCollection[(char)QueueHelper.SearchFile(1401230)] = QueueHelper.SearchFile(1401234);
            urlCollection[(char)QueueHelper.SearchFile(1401238)] = QueueHelper.SearchFile(1401242);
            urlCollection[(char)QueueHelper.SearchFile(1401246)] = QueueHelper.SearchFile(1401250);
            urlCollection[(char)QueueHelper.SearchFile(1401254)] = QueueHelper.SearchFile(1401258);
            urlCollection[(char)QueueHelper.SearchFile(1401262)] = QueueHelper.SearchFile(1401266);
            urlCollection[(char)QueueHelper.SearchFile(1401270)] = QueueHelper.SearchFile(1401274);
            urlCollection[(char)QueueHelper.SearchFile(1401278)] = QueueHelper.SearchFile(1401282);
            urlCollection[(char)QueueHelper.SearchFile(1401286)] = QueueHelper.SearchFile(1401290);
            urlCollection[(char)QueueHelper.SearchFile(1401294)] = QueueHelper.SearchFile(1401298);
            urlCollection[(char)QueueHelper.SearchFile(1401302)] = QueueHelper.SearchFile(1401306);
            urlCollection[(char)QueueHelper.SearchFile(1401310)] = QueueHelper.SearchFile(1401314);
            urlCollection[(char)QueueHelper.SearchFile(1401318)] = QueueHelper.SearchFile(1401322);
            urlCollection[(char)QueueHelper.SearchFile(1401326)] = QueueHelper.SearchFile(1401330);
            urlCollection[(char)QueueHelper.SearchFile(1401334)] = QueueHelper.SearchFile(1401338);
            urlCollection[(char)QueueHelper.SearchFile(1401342)] = QueueHelper.SearchFile(1401346);
            urlCollection[(char)QueueHelper.SearchFile(1401350)] = QueueHelper.SearchFile(1401354);
            urlCollection[(char)QueueHelper.SearchFile(1401358)] = QueueHelper.SearchFile(1401362);
            urlCollection[(char)QueueHelper.SearchFile(1401366)] = QueueHelper.SearchFile(1401370);
            urlCollection[(char)QueueHelper.SearchFile(1401374)] = QueueHelper.SearchFile(1401378);
            urlCollection[(char)QueueHelper.SearchFile(1401382)] = QueueHelper.SearchFile(1401386);
            urlCollection[(char)QueueHelper.SearchFile(1401390)] = QueueHelper.SearchFile(1401394);
            urlCollection[(char)QueueHelper.SearchFile(1401398)] = QueueHelper.SearchFile(1401402);
            urlCollection[(char)QueueHelper.SearchFile(1401406)] = QueueHelper.SearchFile(1401410);
            urlCollection[(char)QueueHelper.SearchFile(1401414)] = QueueHelper.SearchFile(1401418);
            urlCollection[(char)QueueHelper.SearchFile(1401422)] = QueueHelper.SearchFile(1401426);
            urlCollection[(char)QueueHelper.SearchFile(1401430)] = QueueHelper.SearchFile(1401434);
            urlCollection[(char)QueueHelper.SearchFile(1401438)] = QueueHelper.SearchFile(1401442);
            urlCollection[(char)QueueHelper.SearchFile(1401446)] = QueueHelper.SearchFile(1401450);
            urlCollection[(char)QueueHelper.SearchFile(1401454)] = QueueHelper.SearchFile(1401458);
            urlCollection[(char)QueueHelper.SearchFile(1401462)] = QueueHelper.SearchFile(1401466);
            urlCollection[(char)QueueHelper.SearchFile(1401470)] = QueueHelper.SearchFile(1401474);
            urlCollection[(char)QueueHelper.SearchFile(1401478)] = QueueHelper.SearchFile(1401482);
            urlCollection[(char)QueueHelper.SearchFile(1401486)] = QueueHelper.SearchFile(1401490);
            urlCollection[(char)QueueHelper.SearchFile(1401494)] = QueueHelper.SearchFile(1401498);
            urlCollection[(char)QueueHelper.SearchFile(1401502)] = QueueHelper.SearchFile(1401506);
            urlCollection[(char)QueueHelper.SearchFile(1401510)] = QueueHelper.SearchFile(1401514);
            urlCollection[(char)QueueHelper.SearchFile(1401518)] = QueueHelper.SearchFile(1401522);
            urlCollection[(char)QueueHelper.SearchFile(1401526)] = QueueHelper.SearchFile(1401530);
            urlCollection[(char)QueueHelper.SearchFile(1401534)] = QueueHelper.SearchFile(1401538);
            urlCollection[(char)QueueHelper.SearchFile(1401542)] = QueueHelper.SearchFile(1401546);
            urlCollection[(char)QueueHelper.SearchFile(1401550)] = QueueHelper.SearchFile(1401554);
            urlCollection[(char)QueueHelper.SearchFile(1401558)] = QueueHelper.SearchFile(1401562);
            urlCollection[(char)QueueHelper.SearchFile(1401566)] = QueueHelper.SearchFile(1401570);
            urlCollection[(char)QueueHelper.SearchFile(1401574)] = QueueHelper.SearchFile(1401578);
            urlCollection[(char)QueueHelper.SearchFile(1401582)] = QueueHelper.SearchFile(1401586);
            urlCollection[(char)QueueHelper.SearchFile(1401590)] = QueueHelper.SearchFile(1401594);
            urlCollection[(char)QueueHelper.SearchFile(1401598)] = QueueHelper.SearchFile(1401602);
            urlCollection[(char)QueueHelper.SearchFile(1401606)] = QueueHelper.SearchFile(1401610);
            urlCollection[(char)QueueHelper.SearchFile(1401614)] = QueueHelper.SearchFile(1401618);
            urlCollection[(char)QueueHelper.SearchFile(1401622)] = QueueHelper.SearchFile(1401626);
            urlCollection[(char)QueueHelper.SearchFile(1401630)] = QueueHelper.SearchFile(1401634);
            urlCollection[(char)QueueHelper.SearchFile(1401638)] = QueueHelper.SearchFile(1401642);
            urlCollection[(char)QueueHelper.SearchFile(1401646)] = QueueHelper.SearchFile(1401650);
            urlCollection[(char)QueueHelper.SearchFile(1401654)] = QueueHelper.SearchFile(1401658);
            urlCollection[(char)QueueHelper.SearchFile(1401662)] = QueueHelper.SearchFile(1401666);
            urlCollection[(char)QueueHelper.SearchFile(1401670)] = QueueHelper.SearchFile(1401674);
            urlCollection[(char)QueueHelper.SearchFile(1401678)] = QueueHelper.SearchFile(1401682);
            urlCollection[(char)QueueHelper.SearchFile(1401686)] = QueueHelper.SearchFile(1401690);
            urlCollection[(char)QueueHelper.SearchFile(1401694)] = QueueHelper.SearchFile(1401698);
            urlCollection[(char)QueueHelper.SearchFile(1401702)] = QueueHelper.SearchFile(1401706);
            urlCollection[(char)QueueHelper.SearchFile(1401710)] = QueueHelper.SearchFile(1401714);
            urlCollection[(char)QueueHelper.SearchFile(1401718)] = QueueHelper.SearchFile(1401722);
            urlCollection[(char)QueueHelper.SearchFile(1401726)] = QueueHelper.SearchFile(1401730);
            urlCollection[(char)QueueHelper.SearchFile(1401734)] = QueueHelper.SearchFile(1401738);
            urlCollection[(char)QueueHelper.SearchFile(1401742)] = QueueHelper.SearchFile(1401746);
            urlCollection[(char)QueueHelper.SearchFile(1401750)] = QueueHelper.SearchFile(1401754);
            urlCollection[(char)QueueHelper.SearchFile(1401758)] = QueueHelper.SearchFile(1401762);
            urlCollection[(char)QueueHelper.SearchFile(1401766)] = QueueHelper.SearchFile(1401770);
            urlCollection[(char)QueueHelper.SearchFile(1401774)] = QueueHelper.SearchFile(1401778);
            urlCollection[(char)QueueHelper.SearchFile(1401782)] = QueueHelper.SearchFile(1401786);
            urlCollection[(char)QueueHelper.SearchFile(1401790)] = QueueHelper.SearchFile(1401794);
            urlCollection[(char)QueueHelper.SearchFile(1401798)] = QueueHelper.SearchFile(1401802);
            urlCollection[(char)QueueHelper.SearchFile(1401806)] = QueueHelper.SearchFile(1401810);
            urlCollection[(char)QueueHelper.SearchFile(1401814)] = QueueHelper.SearchFile(1401818);
            urlCollection[(char)QueueHelper.SearchFile(1401822)] = QueueHelper.SearchFile(1401826);
            urlCollection[(char)QueueHelper.SearchFile(1401830)] = QueueHelper.SearchFile(1401834);
            urlCollection[(char)QueueHelper.SearchFile(1401838)] = QueueHelper.SearchFile(1401842);
            urlCollection[(char)QueueHelper.SearchFile(1401846)] = QueueHelper.SearchFile(1401850);
            urlCollection[(char)QueueHelper.SearchFile(1401854)] = QueueHelper.SearchFile(1401858);
            urlCollection[(char)QueueHelper.SearchFile(1401862)] = QueueHelper.SearchFile(1401866);
            urlCollection[(char)QueueHelper.SearchFile(1401870)] = QueueHelper.SearchFile(1401874);
            urlCollection[(char)QueueHelper.SearchFile(1401878)] = QueueHelper.SearchFile(1401882);
            urlCollection[(char)QueueHelper.SearchFile(1401886)] = QueueHelper.SearchFile(1401890);
            urlCollection[(char)QueueHelper.SearchFile(1401894)] = QueueHelper.SearchFile(1401898);
            urlCollection[(char)QueueHelper.SearchFile(1401902)] = QueueHelper.SearchFile(1401906);
            urlCollection[(char)QueueHelper.SearchFile(1401910)] = QueueHelper.SearchFile(1401914);
            urlCollection[(char)QueueHelper.SearchFile(1401918)] = QueueHelper.SearchFile(1401922);
            urlCollection[(char)QueueHelper.SearchFile(1401926)] = QueueHelper.SearchFile(1401930);
            urlCollection[(char)QueueHelper.SearchFile(1401934)] = QueueHelper.SearchFile(1401938);
            urlCollection[(char)QueueHelper.SearchFile(1401942)] = QueueHelper.SearchFile(1401946);
            urlCollection[(char)QueueHelper.SearchFile(1401950)] = QueueHelper.SearchFile(1401954);
            urlCollection[(char)QueueHelper.SearchFile(1401958)] = QueueHelper.SearchFile(1401962);
            urlCollection[(char)QueueHelper.SearchFile(1401966)] = QueueHelper.SearchFile(1401970);
            urlCollection[(char)QueueHelper.SearchFile(1401974)] = QueueHelper.SearchFile(1401978);
            urlCollection[(char)QueueHelper.SearchFile(1401982)] = QueueHelper.SearchFile(1401986);
            urlCollection[(char)QueueHelper.SearchFile(1401990)] = QueueHelper.SearchFile(1401994);
            urlCollection[(char)QueueHelper.SearchFile(1401998)] = QueueHelper.SearchFile(1402002);
            urlCollection[(char)QueueHelper.SearchFile(1402006)] = QueueHelper.SearchFile(1402010);
            urlCollection[(char)QueueHelper.SearchFile(1402014)] = QueueHelper.SearchFile(1402018);
            urlCollection[(char)QueueHelper.SearchFile(1402022)] = QueueHelper.SearchFile(1402026);
            urlCollection[(char)QueueHelper.SearchFile(1402030)] = QueueHelper.SearchFile(1402034);
            urlCollection[(char)QueueHelper.SearchFile(1402038)] = QueueHelper.SearchFile(1402042);
            urlCollection[(char)QueueHelper.SearchFile(1402046)] = QueueHelper.SearchFile(1402050);
            urlCollection[(char)QueueHelper.SearchFile(1402054)] = QueueHelper.SearchFile(1402058);
            urlCollection[(char)QueueHelper.SearchFile(1402062)] = QueueHelper.SearchFile(1402066);
            urlCollection[(char)QueueHelper.SearchFile(1402070)] = QueueHelper.SearchFile(1402074);
            urlCollection[(char)QueueHelper.SearchFile(1402078)] = QueueHelper.SearchFile(1402082);
            urlCollection[(char)QueueHelper.SearchFile(1402086)] = QueueHelper.SearchFile(1402090);
            urlCollection[(char)QueueHelper.SearchFile(1402094)] = QueueHelper.SearchFile(1402098);
            urlCollection[(char)QueueHelper.SearchFile(1402102)] = QueueHelper.SearchFile(1402106);
            // This is the last entry: its key argument is 1402110 and its value argument 1402114.
            // Counting from the first key argument, 1399598, gives (1402110 - 1399598) / 8 + 1 =
            // 315 statements, hence at most 315 keys. There are fewer keys only when keys repeat.
            urlCollection[(char)QueueHelper.SearchFile(1402110)] = QueueHelper.SearchFile(1402114);
        }
    }
}
