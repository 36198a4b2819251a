/*
 * Fills a character-keyed table of ControlAttribute entries when ToggleXmlFile runs. Every key,
 * character, number and byte payload is read through QueueHelper by numeric ID rather than written
 * as a literal. OutlineConverter extends PathDesigner: its override lets the base setup run first,
 * then sets previousQuery and childNode, then writes 105 map entries in a fixed order. Each
 * entry's payload comes from ReadData, which sizes a new buffer from one ID and passes it to
 * QueueHelper.BuildFile with a second ID. UnregisterActivator exposes the inherited sessionCount
 * value.
 */
namespace GARSALIX.Applications.PDFXplorer {
	/// <summary>
	/// Adds no fields of its own beyond the two constants. The members written in ToggleXmlFile and
	/// read in UnregisterActivator (previousQuery, childNode, variableMap, sessionCount) are not
	/// declared here and come from the base chain, so their types and lifetimes are fixed there.
	/// </summary>
	public class OutlineConverter : PathDesigner {

		/// <summary>
		/// Internal const chars are inlined into each use site at compile time, so changing one
		/// only takes effect in code that is recompiled against the new value.
		/// </summary>
		internal const char nextCancel = 'ú';
		internal const char lineCache = 'û';

		/// <summary>
		/// The empty body relies entirely on PathDesigner's parameterless constructor, which C#
		/// calls implicitly before this body runs; the map is not filled here but in ToggleXmlFile.
		/// </summary>
		public OutlineConverter() {
		}

		/// <summary>
		/// Forwards keywordsID unchanged to the matching PathDesigner constructor. Nothing here
		/// checks it for null or empty, so any validation is up to the base.
		/// </summary>
		public OutlineConverter(string keywordsID) : base(keywordsID) {
		}

		/// <summary>
		/// The setup step for this subclass. After the base setup it assigns previousQuery and
		/// childNode, then fills variableMap with 105 entries. Each entry costs four SearchFile
		/// lookups (key, character, number, payload length) and one BuildFile call, so a full run
		/// makes 1 + 105 × 4 = 421 SearchFile calls and 105 BuildFile calls.
		/// </summary>
		protected override void ToggleXmlFile() {
			// The base call comes first. Any value the base assigns to previousQuery, childNode or
			// to the same variableMap keys is therefore replaced by the assignments below. Moving
			// this call to the end would reverse that precedence and let the base values win.
			base.ToggleXmlFile();

			// The lookup result is narrowed to char by an explicit cast. It must be integral,
			// because the same kind of value sizes an array in ReadData. In C#'s default unchecked
			// context the cast keeps only the low 16 bits, so 65 becomes 'A' and 65601 (0x10041)
			// also becomes 'A'.
			previousQuery = (char)QueueHelper.SearchFile(1307729);
			// childNode comes from LineManager rather than QueueHelper, through its own numeric
			// ID, and does not depend on any of the table lookups around it.
			childNode = LineManager.ExtractControl(369857);

			// Every table line has the same shape: a char key, then a ControlAttribute built from
			// a char, the raw SearchFile value and a byte payload. Within a line the five IDs step
			// by 4 (1307733, 1307737, 1307741, 1307745, 1307749), and each following line starts
			// 23 higher (1307756). A line whose IDs are shifted reads different stored values.
			variableMap[(char)QueueHelper.SearchFile(1307733)] = new ControlAttribute((char)QueueHelper.SearchFile(1307737), QueueHelper.SearchFile(1307741), ReadData(1307745, 1307749));
			// Entries are written through the indexer rather than added. If two lines produce the
			// same key after the char cast, the later line's ControlAttribute replaces the earlier
			// one, and the table ends with fewer distinct entries than the 105 lines.
			variableMap[(char)QueueHelper.SearchFile(1307756)] = new ControlAttribute((char)QueueHelper.SearchFile(1307760), QueueHelper.SearchFile(1307764), ReadData(1307768, 1307772));
			variableMap[(char)QueueHelper.SearchFile(1307779)] = new ControlAttribute((char)QueueHelper.SearchFile(1307783), QueueHelper.SearchFile(1307787), ReadData(1307791, 1307795));
			variableMap[(char)QueueHelper.SearchFile(1307802)] = new ControlAttribute((char)QueueHelper.SearchFile(1307806), QueueHelper.SearchFile(1307810), ReadData(1307814, 1307818));
			variableMap[(char)QueueHelper.SearchFile(1307825)] = new ControlAttribute((char)QueueHelper.SearchFile(1307829), QueueHelper.SearchFile(1307833), ReadData(1307837, 1307841));
			variableMap[(char)QueueHelper.SearchFile(1307848)] = new ControlAttribute((char)QueueHelper.SearchFile(1307852), QueueHelper.SearchFile(1307856), ReadData(1307860, 1307864));
			variableMap[(char)QueueHelper.SearchFile(1307871)] = new ControlAttribute((char)QueueHelper.SearchFile(1307875), QueueHelper.SearchFile(1307879), ReadData(1307883, 1307887));
			variableMap[(char)QueueHelper.SearchFile(1307894)] = new ControlAttribute((char)QueueHelper.SearchFile(1307898), QueueHelper.SearchFile(1307902), ReadData(1307906, 1307910));
			variableMap[(char)QueueHelper.SearchFile(1307917)] = new ControlAttribute((char)QueueHelper.SearchFile(1307921), QueueHelper.SearchFile(1307925), ReadData(1307929, 1307933));
			variableMap[(char)QueueHelper.SearchFile(1307940)] = new ControlAttribute((char)QueueHelper.SearchFile(1307944), QueueHelper.SearchFile(1307948), ReadData(1307952, 1307956));
			variableMap[(char)QueueHelper.SearchFile(1307963)] = new ControlAttribute((char)QueueHelper.SearchFile(1307967), QueueHelper.SearchFile(1307971), ReadData(1307975, 1307979));
			variableMap[(char)QueueHelper.SearchFile(1307986)] = new ControlAttribute((char)QueueHelper.SearchFile(1307990), QueueHelper.SearchFile(1307994), ReadData(1307998, 1308002));
			variableMap[(char)QueueHelper.SearchFile(1308009)] = new ControlAttribute((char)QueueHelper.SearchFile(1308013), QueueHelper.SearchFile(1308017), ReadData(1308021, 1308025));
			variableMap[(char)QueueHelper.SearchFile(1308032)] = new ControlAttribute((char)QueueHelper.SearchFile(1308036), QueueHelper.SearchFile(1308040), ReadData(1308044, 1308048));
			variableMap[(char)QueueHelper.SearchFile(1308055)] = new ControlAttribute((char)QueueHelper.SearchFile(1308059), QueueHelper.SearchFile(1308063), ReadData(1308067, 1308071));
			variableMap[(char)QueueHelper.SearchFile(1308078)] = new ControlAttribute((char)QueueHelper.SearchFile(1308082), QueueHelper.SearchFile(1308086), ReadData(1308090, 1308094));
			variableMap[(char)QueueHelper.SearchFile(1308101)] = new ControlAttribute((char)QueueHelper.SearchFile(1308105), QueueHelper.SearchFile(1308109), ReadData(1308113, 1308117));
			variableMap[(char)QueueHelper.SearchFile(1308124)] = new ControlAttribute((char)QueueHelper.SearchFile(1308128), QueueHelper.SearchFile(1308132), ReadData(1308136, 1308140));
			variableMap[(char)QueueHelper.SearchFile(1308147)] = new ControlAttribute((char)QueueHelper.SearchFile(1308151), QueueHelper.SearchFile(1308155), ReadData(1308159, 1308163));
			variableMap[(char)QueueHelper.SearchFile(1308170)] = new ControlAttribute((char)QueueHelper.SearchFile(1308174), QueueHelper.SearchFile(1308178), ReadData(1308182, 1308186));
			variableMap[(char)QueueHelper.SearchFile(1308193)] = new ControlAttribute((char)QueueHelper.SearchFile(1308197), QueueHelper.SearchFile(1308201), ReadData(1308205, 1308209));
			variableMap[(char)QueueHelper.SearchFile(1308216)] = new ControlAttribute((char)QueueHelper.SearchFile(1308220), QueueHelper.SearchFile(1308224), ReadData(1308228, 1308232));
			variableMap[(char)QueueHelper.SearchFile(1308239)] = new ControlAttribute((char)QueueHelper.SearchFile(1308243), QueueHelper.SearchFile(1308247), ReadData(1308251, 1308255));
			variableMap[(char)QueueHelper.SearchFile(1308262)] = new ControlAttribute((char)QueueHelper.SearchFile(1308266), QueueHelper.SearchFile(1308270), ReadData(1308274, 1308278));
			variableMap[(char)QueueHelper.SearchFile(1308285)] = new ControlAttribute((char)QueueHelper.SearchFile(1308289), QueueHelper.SearchFile(1308293), ReadData(1308297, 1308301));
			variableMap[(char)QueueHelper.SearchFile(1308308)] = new ControlAttribute((char)QueueHelper.SearchFile(1308312), QueueHelper.SearchFile(1308316), ReadData(1308320, 1308324));
			variableMap[(char)QueueHelper.SearchFile(1308331)] = new ControlAttribute((char)QueueHelper.SearchFile(1308335), QueueHelper.SearchFile(1308339), ReadData(1308343, 1308347));
			variableMap[(char)QueueHelper.SearchFile(1308354)] = new ControlAttribute((char)QueueHelper.SearchFile(1308358), QueueHelper.SearchFile(1308362), ReadData(1308366, 1308370));
			variableMap[(char)QueueHelper.SearchFile(1308377)] = new ControlAttribute((char)QueueHelper.SearchFile(1308381), QueueHelper.SearchFile(1308385), ReadData(1308389, 1308393));
			variableMap[(char)QueueHelper.SearchFile(1308400)] = new ControlAttribute((char)QueueHelper.SearchFile(1308404), QueueHelper.SearchFile(1308408), ReadData(1308412, 1308416));
			// Evaluation order within a line is key lookup, then the ControlAttribute arguments
			// left to right, then the store. A throwing lookup or BuildFile call therefore stops
			// before the entry is written.
			variableMap[(char)QueueHelper.SearchFile(1308423)] = new ControlAttribute((char)QueueHelper.SearchFile(1308427), QueueHelper.SearchFile(1308431), ReadData(1308435, 1308439));
			variableMap[(char)QueueHelper.SearchFile(1308446)] = new ControlAttribute((char)QueueHelper.SearchFile(1308450), QueueHelper.SearchFile(1308454), ReadData(1308458, 1308462));
			variableMap[(char)QueueHelper.SearchFile(1308469)] = new ControlAttribute((char)QueueHelper.SearchFile(1308473), QueueHelper.SearchFile(1308477), ReadData(1308481, 1308485));
			variableMap[(char)QueueHelper.SearchFile(1308492)] = new ControlAttribute((char)QueueHelper.SearchFile(1308496), QueueHelper.SearchFile(1308500), ReadData(1308504, 1308508));
			variableMap[(char)QueueHelper.SearchFile(1308515)] = new ControlAttribute((char)QueueHelper.SearchFile(1308519), QueueHelper.SearchFile(1308523), ReadData(1308527, 1308531));
			variableMap[(char)QueueHelper.SearchFile(1308538)] = new ControlAttribute((char)QueueHelper.SearchFile(1308542), QueueHelper.SearchFile(1308546), ReadData(1308550, 1308554));
			variableMap[(char)QueueHelper.SearchFile(1308561)] = new ControlAttribute((char)QueueHelper.SearchFile(1308565), QueueHelper.SearchFile(1308569), ReadData(1308573, 1308577));
			variableMap[(char)QueueHelper.SearchFile(1308584)] = new ControlAttribute((char)QueueHelper.SearchFile(1308588), QueueHelper.SearchFile(1308592), ReadData(1308596, 1308600));
			variableMap[(char)QueueHelper.SearchFile(1308607)] = new ControlAttribute((char)QueueHelper.SearchFile(1308611), QueueHelper.SearchFile(1308615), ReadData(1308619, 1308623));
			variableMap[(char)QueueHelper.SearchFile(1308630)] = new ControlAttribute((char)QueueHelper.SearchFile(1308634), QueueHelper.SearchFile(1308638), ReadData(1308642, 1308646));
			variableMap[(char)QueueHelper.SearchFile(1308653)] = new ControlAttribute((char)QueueHelper.SearchFile(1308657), QueueHelper.SearchFile(1308661), ReadData(1308665, 1308669));
			variableMap[(char)QueueHelper.SearchFile(1308676)] = new ControlAttribute((char)QueueHelper.SearchFile(1308680), QueueHelper.SearchFile(1308684), ReadData(1308688, 1308692));
			variableMap[(char)QueueHelper.SearchFile(1308699)] = new ControlAttribute((char)QueueHelper.SearchFile(1308703), QueueHelper.SearchFile(1308707), ReadData(1308711, 1308715));
			variableMap[(char)QueueHelper.SearchFile(1308722)] = new ControlAttribute((char)QueueHelper.SearchFile(1308726), QueueHelper.SearchFile(1308730), ReadData(1308734, 1308738));
			variableMap[(char)QueueHelper.SearchFile(1308745)] = new ControlAttribute((char)QueueHelper.SearchFile(1308749), QueueHelper.SearchFile(1308753), ReadData(1308757, 1308761));
			variableMap[(char)QueueHelper.SearchFile(1308768)] = new ControlAttribute((char)QueueHelper.SearchFile(1308772), QueueHelper.SearchFile(1308776), ReadData(1308780, 1308784));
			variableMap[(char)QueueHelper.SearchFile(1308791)] = new ControlAttribute((char)QueueHelper.SearchFile(1308795), QueueHelper.SearchFile(1308799), ReadData(1308803, 1308807));
			variableMap[(char)QueueHelper.SearchFile(1308814)] = new ControlAttribute((char)QueueHelper.SearchFile(1308818), QueueHelper.SearchFile(1308822), ReadData(1308826, 1308830));
			variableMap[(char)QueueHelper.SearchFile(1308837)] = new ControlAttribute((char)QueueHelper.SearchFile(1308841), QueueHelper.SearchFile(1308845), ReadData(1308849, 1308853));
			variableMap[(char)QueueHelper.SearchFile(1308860)] = new ControlAttribute((char)QueueHelper.SearchFile(1308864), QueueHelper.SearchFile(1308868), ReadData(1308872, 1308876));
			variableMap[(char)QueueHelper.SearchFile(1308883)] = new ControlAttribute((char)QueueHelper.SearchFile(1308887), QueueHelper.SearchFile(1308891), ReadData(1308895, 1308899));
			variableMap[(char)QueueHelper.SearchFile(1308906)] = new ControlAttribute((char)QueueHelper.SearchFile(1308910), QueueHelper.SearchFile(1308914), ReadData(1308918, 1308922));
			// The lines run strictly in source order with no early exit and no catch. An exception
			// from any SearchFile, BuildFile or ControlAttribute call leaves the entries before it
			// written and those after it absent, with previousQuery and childNode already set.
			variableMap[(char)QueueHelper.SearchFile(1308929)] = new ControlAttribute((char)QueueHelper.SearchFile(1308933), QueueHelper.SearchFile(1308937), ReadData(1308941, 1308945));
			variableMap[(char)QueueHelper.SearchFile(1308952)] = new ControlAttribute((char)QueueHelper.SearchFile(1308956), QueueHelper.SearchFile(1308960), ReadData(1308964, 1308968));
			variableMap[(char)QueueHelper.SearchFile(1308975)] = new ControlAttribute((char)QueueHelper.SearchFile(1308979), QueueHelper.SearchFile(1308983), ReadData(1308987, 1308991));
			variableMap[(char)QueueHelper.SearchFile(1308998)] = new ControlAttribute((char)QueueHelper.SearchFile(1309002), QueueHelper.SearchFile(1309006), ReadData(1309010, 1309014));
			variableMap[(char)QueueHelper.SearchFile(1309021)] = new ControlAttribute((char)QueueHelper.SearchFile(1309025), QueueHelper.SearchFile(1309029), ReadData(1309033, 1309037));
			variableMap[(char)QueueHelper.SearchFile(1309044)] = new ControlAttribute((char)QueueHelper.SearchFile(1309048), QueueHelper.SearchFile(1309052), ReadData(1309056, 1309060));
			variableMap[(char)QueueHelper.SearchFile(1309067)] = new ControlAttribute((char)QueueHelper.SearchFile(1309071), QueueHelper.SearchFile(1309075), ReadData(1309079, 1309083));
			variableMap[(char)QueueHelper.SearchFile(1309090)] = new ControlAttribute((char)QueueHelper.SearchFile(1309094), QueueHelper.SearchFile(1309098), ReadData(1309102, 1309106));
			variableMap[(char)QueueHelper.SearchFile(1309113)] = new ControlAttribute((char)QueueHelper.SearchFile(1309117), QueueHelper.SearchFile(1309121), ReadData(1309125, 1309129));
			variableMap[(char)QueueHelper.SearchFile(1309136)] = new ControlAttribute((char)QueueHelper.SearchFile(1309140), QueueHelper.SearchFile(1309144), ReadData(1309148, 1309152));
			variableMap[(char)QueueHelper.SearchFile(1309159)] = new ControlAttribute((char)QueueHelper.SearchFile(1309163), QueueHelper.SearchFile(1309167), ReadData(1309171, 1309175));
			variableMap[(char)QueueHelper.SearchFile(1309182)] = new ControlAttribute((char)QueueHelper.SearchFile(1309186), QueueHelper.SearchFile(1309190), ReadData(1309194, 1309198));
			variableMap[(char)QueueHelper.SearchFile(1309205)] = new ControlAttribute((char)QueueHelper.SearchFile(1309209), QueueHelper.SearchFile(1309213), ReadData(1309217, 1309221));
			variableMap[(char)QueueHelper.SearchFile(1309228)] = new ControlAttribute((char)QueueHelper.SearchFile(1309232), QueueHelper.SearchFile(1309236), ReadData(1309240, 1309244));
			variableMap[(char)QueueHelper.SearchFile(1309251)] = new ControlAttribute((char)QueueHelper.SearchFile(1309255), QueueHelper.SearchFile(1309259), ReadData(1309263, 1309267));
			variableMap[(char)QueueHelper.SearchFile(1309274)] = new ControlAttribute((char)QueueHelper.SearchFile(1309278), QueueHelper.SearchFile(1309282), ReadData(1309286, 1309290));
			variableMap[(char)QueueHelper.SearchFile(1309297)] = new ControlAttribute((char)QueueHelper.SearchFile(1309301), QueueHelper.SearchFile(1309305), ReadData(1309309, 1309313));
			variableMap[(char)QueueHelper.SearchFile(1309320)] = new ControlAttribute((char)QueueHelper.SearchFile(1309324), QueueHelper.SearchFile(1309328), ReadData(1309332, 1309336));
			// Each ReadData call allocates a new buffer, so no two ControlAttribute entries share
			// a byte array, and writing into one payload cannot change another.
			variableMap[(char)QueueHelper.SearchFile(1309343)] = new ControlAttribute((char)QueueHelper.SearchFile(1309347), QueueHelper.SearchFile(1309351), ReadData(1309355, 1309359));
			variableMap[(char)QueueHelper.SearchFile(1309366)] = new ControlAttribute((char)QueueHelper.SearchFile(1309370), QueueHelper.SearchFile(1309374), ReadData(1309378, 1309382));
			variableMap[(char)QueueHelper.SearchFile(1309389)] = new ControlAttribute((char)QueueHelper.SearchFile(1309393), QueueHelper.SearchFile(1309397), ReadData(1309401, 1309405));
			variableMap[(char)QueueHelper.SearchFile(1309412)] = new ControlAttribute((char)QueueHelper.SearchFile(1309416), QueueHelper.SearchFile(1309420), ReadData(1309424, 1309428));
			variableMap[(char)QueueHelper.SearchFile(1309435)] = new ControlAttribute((char)QueueHelper.SearchFile(1309439), QueueHelper.SearchFile(1309443), ReadData(1309447, 1309451));
			variableMap[(char)QueueHelper.SearchFile(1309458)] = new ControlAttribute((char)QueueHelper.SearchFile(1309462), QueueHelper.SearchFile(1309466), ReadData(1309470, 1309474));
			variableMap[(char)QueueHelper.SearchFile(1309481)] = new ControlAttribute((char)QueueHelper.SearchFile(1309485), QueueHelper.SearchFile(1309489), ReadData(1309493, 1309497));
			variableMap[(char)QueueHelper.SearchFile(1309504)] = new ControlAttribute((char)QueueHelper.SearchFile(1309508), QueueHelper.SearchFile(1309512), ReadData(1309516, 1309520));
			variableMap[(char)QueueHelper.SearchFile(1309527)] = new ControlAttribute((char)QueueHelper.SearchFile(1309531), QueueHelper.SearchFile(1309535), ReadData(1309539, 1309543));
			variableMap[(char)QueueHelper.SearchFile(1309550)] = new ControlAttribute((char)QueueHelper.SearchFile(1309554), QueueHelper.SearchFile(1309558), ReadData(1309562, 1309566));
			variableMap[(char)QueueHelper.SearchFile(1309573)] = new ControlAttribute((char)QueueHelper.SearchFile(1309577), QueueHelper.SearchFile(1309581), ReadData(1309585, 1309589));
			variableMap[(char)QueueHelper.SearchFile(1309596)] = new ControlAttribute((char)QueueHelper.SearchFile(1309600), QueueHelper.SearchFile(1309604), ReadData(1309608, 1309612));
			variableMap[(char)QueueHelper.SearchFile(1309619)] = new ControlAttribute((char)QueueHelper.SearchFile(1309623), QueueHelper.SearchFile(1309627), ReadData(1309631, 1309635));
			variableMap[(char)QueueHelper.SearchFile(1309642)] = new ControlAttribute((char)QueueHelper.SearchFile(1309646), QueueHelper.SearchFile(1309650), ReadData(1309654, 1309658));
			variableMap[(char)QueueHelper.SearchFile(1309665)] = new ControlAttribute((char)QueueHelper.SearchFile(1309669), QueueHelper.SearchFile(1309673), ReadData(1309677, 1309681));
			variableMap[(char)QueueHelper.SearchFile(1309688)] = new ControlAttribute((char)QueueHelper.SearchFile(1309692), QueueHelper.SearchFile(1309696), ReadData(1309700, 1309704));
			variableMap[(char)QueueHelper.SearchFile(1309711)] = new ControlAttribute((char)QueueHelper.SearchFile(1309715), QueueHelper.SearchFile(1309719), ReadData(1309723, 1309727));
			variableMap[(char)QueueHelper.SearchFile(1309734)] = new ControlAttribute((char)QueueHelper.SearchFile(1309738), QueueHelper.SearchFile(1309742), ReadData(1309746, 1309750));
			variableMap[(char)QueueHelper.SearchFile(1309757)] = new ControlAttribute((char)QueueHelper.SearchFile(1309761), QueueHelper.SearchFile(1309765), ReadData(1309769, 1309773));
			variableMap[(char)QueueHelper.SearchFile(1309780)] = new ControlAttribute((char)QueueHelper.SearchFile(1309784), QueueHelper.SearchFile(1309788), ReadData(1309792, 1309796));
			variableMap[(char)QueueHelper.SearchFile(1309803)] = new ControlAttribute((char)QueueHelper.SearchFile(1309807), QueueHelper.SearchFile(1309811), ReadData(1309815, 1309819));
			variableMap[(char)QueueHelper.SearchFile(1309826)] = new ControlAttribute((char)QueueHelper.SearchFile(1309830), QueueHelper.SearchFile(1309834), ReadData(1309838, 1309842));
			variableMap[(char)QueueHelper.SearchFile(1309849)] = new ControlAttribute((char)QueueHelper.SearchFile(1309853), QueueHelper.SearchFile(1309857), ReadData(1309861, 1309865));
			variableMap[(char)QueueHelper.SearchFile(1309872)] = new ControlAttribute((char)QueueHelper.SearchFile(1309876), QueueHelper.SearchFile(1309880), ReadData(1309884, 1309888));
			variableMap[(char)QueueHelper.SearchFile(1309895)] = new ControlAttribute((char)QueueHelper.SearchFile(1309899), QueueHelper.SearchFile(1309903), ReadData(1309907, 1309911));
			variableMap[(char)QueueHelper.SearchFile(1309918)] = new ControlAttribute((char)QueueHelper.SearchFile(1309922), QueueHelper.SearchFile(1309926), ReadData(1309930, 1309934));
			variableMap[(char)QueueHelper.SearchFile(1309941)] = new ControlAttribute((char)QueueHelper.SearchFile(1309945), QueueHelper.SearchFile(1309949), ReadData(1309953, 1309957));
			variableMap[(char)QueueHelper.SearchFile(1309964)] = new ControlAttribute((char)QueueHelper.SearchFile(1309968), QueueHelper.SearchFile(1309972), ReadData(1309976, 1309980));
			variableMap[(char)QueueHelper.SearchFile(1309987)] = new ControlAttribute((char)QueueHelper.SearchFile(1309991), QueueHelper.SearchFile(1309995), ReadData(1309999, 1310003));
			variableMap[(char)QueueHelper.SearchFile(1310010)] = new ControlAttribute((char)QueueHelper.SearchFile(1310014), QueueHelper.SearchFile(1310018), ReadData(1310022, 1310026));
			variableMap[(char)QueueHelper.SearchFile(1310033)] = new ControlAttribute((char)QueueHelper.SearchFile(1310037), QueueHelper.SearchFile(1310041), ReadData(1310045, 1310049));
			variableMap[(char)QueueHelper.SearchFile(1310056)] = new ControlAttribute((char)QueueHelper.SearchFile(1310060), QueueHelper.SearchFile(1310064), ReadData(1310068, 1310072));
			variableMap[(char)QueueHelper.SearchFile(1310079)] = new ControlAttribute((char)QueueHelper.SearchFile(1310083), QueueHelper.SearchFile(1310087), ReadData(1310091, 1310095));
			variableMap[(char)QueueHelper.SearchFile(1310102)] = new ControlAttribute((char)QueueHelper.SearchFile(1310106), QueueHelper.SearchFile(1310110), ReadData(1310114, 1310118));
			// Final entry; its data ID, 1310141, is the highest QueueHelper ID this method reads,
			// and nothing else runs after this store.
			variableMap[(char)QueueHelper.SearchFile(1310125)] = new ControlAttribute((char)QueueHelper.SearchFile(1310129), QueueHelper.SearchFile(1310133), ReadData(1310137, 1310141));
		}

		/// <summary>
		/// Builds one payload buffer from two IDs: lengthID gives the buffer size, and dataID is
		/// passed with the buffer to QueueHelper.BuildFile. Being static, it reads and writes no
		/// instance state, so its result depends only on the two IDs and on what QueueHelper
		/// returns for them.
		/// </summary>
		private static byte[] ReadData(int lengthID, int dataID) {
			// The size comes straight from the lookup with no bounds check. A result of 0 yields
			// an empty array that still goes to BuildFile. A negative int makes the allocation
			// throw OverflowException before BuildFile is reached.
			byte[] data = new byte[QueueHelper.SearchFile(lengthID)];
			// BuildFile receives the array reference, so whatever it writes into the elements is
			// visible through data afterwards. Any return value it has is discarded here.
			QueueHelper.BuildFile(data, dataID);
			// Returns the same array that was passed to BuildFile, not a copy, so the
			// ControlAttribute built by the caller gets exactly the bytes left in it.
			return data;
		}

        /// <summary>
        /// Gives read access to the inherited sessionCount value. Being protected internal virtual,
        /// it is reachable from this assembly and from subclasses, and a subclass override changes
        /// what every caller of this method receives.
        /// </summary>
        protected internal virtual string UnregisterActivator() {
            // Reads the field at call time, so the result reflects whatever was last assigned to
            // sessionCount, not a value captured at construction or during ToggleXmlFile.
            return sessionCount;
        }
		 }

}
