/*
 * Builds strings and a lookup table for one kind of tree node layout on top of DatabaseManager,
 * drawing every constant from FileStream.ProcessOutline (integers and chars) and
 * DeploymentProvider.FindCondition (strings). The constructors set the urlHandle flag.
 * EnableMemory extends the base setup by filling nameInstance with EditorHelper entries. Each
 * entry is built from looked-up values and a byte array made by LoadBytes. TestOptions and
 * RemoveDialog assemble output strings from lastPropStore (set through ResolvePage), firstOptions
 * and a char taken from DisconnectForm. RemoveDialog routes its middle part through ExitAssistant,
 * so the three string builders share the same lastPropStore value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
  /// <summary>
  /// Specializes DatabaseManager by overriding three string builders and the EnableMemory setup.
  /// Its only own state is lastPropStore; every other field it touches is inherited.
  /// </summary>
  public class TreeNodeLayout: DatabaseManager
  {
    /// <summary>
    /// Backing store for ResolvePage. It is read by ExitAssistant and TestOptions, and so
    /// indirectly by RemoveDialog. Nothing here sets it except the property setter, so it stays
    /// null until a caller assigns it.
    /// </summary>
    private string lastPropStore;

    /// <summary>
    /// Runs the parameterless base constructor first, then sets urlHandle to true exactly when the
    /// looked-up integer is non-zero.
    /// </summary>
    public TreeNodeLayout() : base()
    {
      this.urlHandle = 0 != FileStream.ProcessOutline(1309168);
    }

    /// <summary>
    /// Passes wrapperSet to the base constructor, then derives urlHandle the same way as the
    /// default constructor. It uses a different lookup key, so the flag can differ depending on
    /// which constructor was used.
    /// </summary>
    public TreeNodeLayout(string wrapperSet): base(wrapperSet)
    {
      this.urlHandle = 0 != FileStream.ProcessOutline(1309172);
    }

    /// <summary>
    /// Plain get/set wrapper over lastPropStore with no validation. Null or empty values are
    /// accepted and later concatenate as empty text.
    /// </summary>
    public string ResolvePage
    {
      get
      {
        return this.lastPropStore;
      }

      set
      {
        this.lastPropStore = value;
      }
    }

    /// <summary>
    /// Makes one byte payload for an EditorHelper entry. The first key gives the array length and
    /// the second is passed along for filling. For example, LoadBytes(1306716, 1306720) sizes the
    /// array from key 1306716 and then fills it using key 1306720.
    /// </summary>
    private static byte[] LoadBytes(int lengthKey, int dataKey)
    {
      // A looked-up length of zero yields an empty array. A negative length makes the array
      // creation throw OverflowException before GenerateLine is reached.
      byte[] data = new byte[FileStream.ProcessOutline(lengthKey)];
      // The array is handed to GenerateLine with dataKey and returned as is, so its contents are
      // whatever that call leaves in it.
      FileStream.GenerateLine(data, dataKey);
      return data;
    }

    /// <summary>
    /// Setup hook that extends the inherited initialization with this layout's own marker char,
    /// category string and the nameInstance table.
    /// </summary>
    protected override void EnableMemory()
    {
      // The base method runs first, so the assignments below are the values left in place. Any
      // value the base set for the same fields or the same nameInstance keys is replaced.
      base.EnableMemory();
      // This char is later repeated by RemoveDialog as a leading segment. If the looked-up value
      // casts to char zero, that segment is skipped entirely.
      this.generatorAvailable = (char)FileStream.ProcessOutline(1306700);
      // Replaces categorySet with a looked-up string. Nothing else in this class reads it.
      this.categorySet = DeploymentProvider.FindCondition(363376);

      // Each row stores one EditorHelper under a looked-up char key, built from a char, an integer
      // and a byte array. The keys within a row are evenly spaced: here the map key is 1306704,
      // the char is 1306708, the integer is 1306712, the length is 1306716 and the data is
      // 1306720. The next row starts at 1306727, 23 above this one. If two rows resolve to the
      // same key char, the later assignment is the one left under that key.
      this.nameInstance[(char)FileStream.ProcessOutline(1306704)] = new EditorHelper((char)FileStream.ProcessOutline(1306708), FileStream.ProcessOutline(1306712), LoadBytes(1306716, 1306720));
      // Follows the same layout with every key 23 higher than the previous row: 1306727, 1306731,
      // 1306735, then 1306739 and 1306743 for LoadBytes. A new row must keep this spacing to stay
      // aligned with the rest.
      this.nameInstance[(char)FileStream.ProcessOutline(1306727)] = new EditorHelper((char)FileStream.ProcessOutline(1306731), FileStream.ProcessOutline(1306735), LoadBytes(1306739, 1306743));
      this.nameInstance[(char)FileStream.ProcessOutline(1306750)] = new EditorHelper((char)FileStream.ProcessOutline(1306754), FileStream.ProcessOutline(1306758), LoadBytes(1306762, 1306766));
      this.nameInstance[(char)FileStream.ProcessOutline(1306773)] = new EditorHelper((char)FileStream.ProcessOutline(1306777), FileStream.ProcessOutline(1306781), LoadBytes(1306785, 1306789));
      this.nameInstance[(char)FileStream.ProcessOutline(1306796)] = new EditorHelper((char)FileStream.ProcessOutline(1306800), FileStream.ProcessOutline(1306804), LoadBytes(1306808, 1306812));
      this.nameInstance[(char)FileStream.ProcessOutline(1306819)] = new EditorHelper((char)FileStream.ProcessOutline(1306823), FileStream.ProcessOutline(1306827), LoadBytes(1306831, 1306835));
      this.nameInstance[(char)FileStream.ProcessOutline(1306842)] = new EditorHelper((char)FileStream.ProcessOutline(1306846), FileStream.ProcessOutline(1306850), LoadBytes(1306854, 1306858));
      this.nameInstance[(char)FileStream.ProcessOutline(1306865)] = new EditorHelper((char)FileStream.ProcessOutline(1306869), FileStream.ProcessOutline(1306873), LoadBytes(1306877, 1306881));
      this.nameInstance[(char)FileStream.ProcessOutline(1306888)] = new EditorHelper((char)FileStream.ProcessOutline(1306892), FileStream.ProcessOutline(1306896), LoadBytes(1306900, 1306904));
      this.nameInstance[(char)FileStream.ProcessOutline(1306911)] = new EditorHelper((char)FileStream.ProcessOutline(1306915), FileStream.ProcessOutline(1306919), LoadBytes(1306923, 1306927));
      this.nameInstance[(char)FileStream.ProcessOutline(1306934)] = new EditorHelper((char)FileStream.ProcessOutline(1306938), FileStream.ProcessOutline(1306942), LoadBytes(1306946, 1306950));
      this.nameInstance[(char)FileStream.ProcessOutline(1306957)] = new EditorHelper((char)FileStream.ProcessOutline(1306961), FileStream.ProcessOutline(1306965), LoadBytes(1306969, 1306973));
      this.nameInstance[(char)FileStream.ProcessOutline(1306980)] = new EditorHelper((char)FileStream.ProcessOutline(1306984), FileStream.ProcessOutline(1306988), LoadBytes(1306992, 1306996));
      this.nameInstance[(char)FileStream.ProcessOutline(1307003)] = new EditorHelper((char)FileStream.ProcessOutline(1307007), FileStream.ProcessOutline(1307011), LoadBytes(1307015, 1307019));
      this.nameInstance[(char)FileStream.ProcessOutline(1307026)] = new EditorHelper((char)FileStream.ProcessOutline(1307030), FileStream.ProcessOutline(1307034), LoadBytes(1307038, 1307042));
      this.nameInstance[(char)FileStream.ProcessOutline(1307049)] = new EditorHelper((char)FileStream.ProcessOutline(1307053), FileStream.ProcessOutline(1307057), LoadBytes(1307061, 1307065));
      this.nameInstance[(char)FileStream.ProcessOutline(1307072)] = new EditorHelper((char)FileStream.ProcessOutline(1307076), FileStream.ProcessOutline(1307080), LoadBytes(1307084, 1307088));
      this.nameInstance[(char)FileStream.ProcessOutline(1307095)] = new EditorHelper((char)FileStream.ProcessOutline(1307099), FileStream.ProcessOutline(1307103), LoadBytes(1307107, 1307111));
      this.nameInstance[(char)FileStream.ProcessOutline(1307118)] = new EditorHelper((char)FileStream.ProcessOutline(1307122), FileStream.ProcessOutline(1307126), LoadBytes(1307130, 1307134));
      this.nameInstance[(char)FileStream.ProcessOutline(1307141)] = new EditorHelper((char)FileStream.ProcessOutline(1307145), FileStream.ProcessOutline(1307149), LoadBytes(1307153, 1307157));
      this.nameInstance[(char)FileStream.ProcessOutline(1307164)] = new EditorHelper((char)FileStream.ProcessOutline(1307168), FileStream.ProcessOutline(1307172), LoadBytes(1307176, 1307180));
      this.nameInstance[(char)FileStream.ProcessOutline(1307187)] = new EditorHelper((char)FileStream.ProcessOutline(1307191), FileStream.ProcessOutline(1307195), LoadBytes(1307199, 1307203));
      this.nameInstance[(char)FileStream.ProcessOutline(1307210)] = new EditorHelper((char)FileStream.ProcessOutline(1307214), FileStream.ProcessOutline(1307218), LoadBytes(1307222, 1307226));
      this.nameInstance[(char)FileStream.ProcessOutline(1307233)] = new EditorHelper((char)FileStream.ProcessOutline(1307237), FileStream.ProcessOutline(1307241), LoadBytes(1307245, 1307249));
      this.nameInstance[(char)FileStream.ProcessOutline(1307256)] = new EditorHelper((char)FileStream.ProcessOutline(1307260), FileStream.ProcessOutline(1307264), LoadBytes(1307268, 1307272));
      this.nameInstance[(char)FileStream.ProcessOutline(1307279)] = new EditorHelper((char)FileStream.ProcessOutline(1307283), FileStream.ProcessOutline(1307287), LoadBytes(1307291, 1307295));
      this.nameInstance[(char)FileStream.ProcessOutline(1307302)] = new EditorHelper((char)FileStream.ProcessOutline(1307306), FileStream.ProcessOutline(1307310), LoadBytes(1307314, 1307318));
      this.nameInstance[(char)FileStream.ProcessOutline(1307325)] = new EditorHelper((char)FileStream.ProcessOutline(1307329), FileStream.ProcessOutline(1307333), LoadBytes(1307337, 1307341));
      this.nameInstance[(char)FileStream.ProcessOutline(1307348)] = new EditorHelper((char)FileStream.ProcessOutline(1307352), FileStream.ProcessOutline(1307356), LoadBytes(1307360, 1307364));
      this.nameInstance[(char)FileStream.ProcessOutline(1307371)] = new EditorHelper((char)FileStream.ProcessOutline(1307375), FileStream.ProcessOutline(1307379), LoadBytes(1307383, 1307387));
      this.nameInstance[(char)FileStream.ProcessOutline(1307394)] = new EditorHelper((char)FileStream.ProcessOutline(1307398), FileStream.ProcessOutline(1307402), LoadBytes(1307406, 1307410));
      this.nameInstance[(char)FileStream.ProcessOutline(1307417)] = new EditorHelper((char)FileStream.ProcessOutline(1307421), FileStream.ProcessOutline(1307425), LoadBytes(1307429, 1307433));
      this.nameInstance[(char)FileStream.ProcessOutline(1307440)] = new EditorHelper((char)FileStream.ProcessOutline(1307444), FileStream.ProcessOutline(1307448), LoadBytes(1307452, 1307456));
      this.nameInstance[(char)FileStream.ProcessOutline(1307463)] = new EditorHelper((char)FileStream.ProcessOutline(1307467), FileStream.ProcessOutline(1307471), LoadBytes(1307475, 1307479));
      this.nameInstance[(char)FileStream.ProcessOutline(1307486)] = new EditorHelper((char)FileStream.ProcessOutline(1307490), FileStream.ProcessOutline(1307494), LoadBytes(1307498, 1307502));
      this.nameInstance[(char)FileStream.ProcessOutline(1307509)] = new EditorHelper((char)FileStream.ProcessOutline(1307513), FileStream.ProcessOutline(1307517), LoadBytes(1307521, 1307525));
      this.nameInstance[(char)FileStream.ProcessOutline(1307532)] = new EditorHelper((char)FileStream.ProcessOutline(1307536), FileStream.ProcessOutline(1307540), LoadBytes(1307544, 1307548));
      this.nameInstance[(char)FileStream.ProcessOutline(1307555)] = new EditorHelper((char)FileStream.ProcessOutline(1307559), FileStream.ProcessOutline(1307563), LoadBytes(1307567, 1307571));
      this.nameInstance[(char)FileStream.ProcessOutline(1307578)] = new EditorHelper((char)FileStream.ProcessOutline(1307582), FileStream.ProcessOutline(1307586), LoadBytes(1307590, 1307594));
      this.nameInstance[(char)FileStream.ProcessOutline(1307601)] = new EditorHelper((char)FileStream.ProcessOutline(1307605), FileStream.ProcessOutline(1307609), LoadBytes(1307613, 1307617));
      this.nameInstance[(char)FileStream.ProcessOutline(1307624)] = new EditorHelper((char)FileStream.ProcessOutline(1307628), FileStream.ProcessOutline(1307632), LoadBytes(1307636, 1307640));
      this.nameInstance[(char)FileStream.ProcessOutline(1307647)] = new EditorHelper((char)FileStream.ProcessOutline(1307651), FileStream.ProcessOutline(1307655), LoadBytes(1307659, 1307663));
      this.nameInstance[(char)FileStream.ProcessOutline(1307670)] = new EditorHelper((char)FileStream.ProcessOutline(1307674), FileStream.ProcessOutline(1307678), LoadBytes(1307682, 1307686));
      this.nameInstance[(char)FileStream.ProcessOutline(1307693)] = new EditorHelper((char)FileStream.ProcessOutline(1307697), FileStream.ProcessOutline(1307701), LoadBytes(1307705, 1307709));
      this.nameInstance[(char)FileStream.ProcessOutline(1307716)] = new EditorHelper((char)FileStream.ProcessOutline(1307720), FileStream.ProcessOutline(1307724), LoadBytes(1307728, 1307732));
      this.nameInstance[(char)FileStream.ProcessOutline(1307739)] = new EditorHelper((char)FileStream.ProcessOutline(1307743), FileStream.ProcessOutline(1307747), LoadBytes(1307751, 1307755));
      this.nameInstance[(char)FileStream.ProcessOutline(1307762)] = new EditorHelper((char)FileStream.ProcessOutline(1307766), FileStream.ProcessOutline(1307770), LoadBytes(1307774, 1307778));
      this.nameInstance[(char)FileStream.ProcessOutline(1307785)] = new EditorHelper((char)FileStream.ProcessOutline(1307789), FileStream.ProcessOutline(1307793), LoadBytes(1307797, 1307801));
      this.nameInstance[(char)FileStream.ProcessOutline(1307808)] = new EditorHelper((char)FileStream.ProcessOutline(1307812), FileStream.ProcessOutline(1307816), LoadBytes(1307820, 1307824));
      this.nameInstance[(char)FileStream.ProcessOutline(1307831)] = new EditorHelper((char)FileStream.ProcessOutline(1307835), FileStream.ProcessOutline(1307839), LoadBytes(1307843, 1307847));
      this.nameInstance[(char)FileStream.ProcessOutline(1307854)] = new EditorHelper((char)FileStream.ProcessOutline(1307858), FileStream.ProcessOutline(1307862), LoadBytes(1307866, 1307870));
      this.nameInstance[(char)FileStream.ProcessOutline(1307877)] = new EditorHelper((char)FileStream.ProcessOutline(1307881), FileStream.ProcessOutline(1307885), LoadBytes(1307889, 1307893));
      // Rows are independent of each other. Each builds its own byte array through LoadBytes, so
      // no payload is shared between entries.
      this.nameInstance[(char)FileStream.ProcessOutline(1307900)] = new EditorHelper((char)FileStream.ProcessOutline(1307904), FileStream.ProcessOutline(1307908), LoadBytes(1307912, 1307916));
      this.nameInstance[(char)FileStream.ProcessOutline(1307923)] = new EditorHelper((char)FileStream.ProcessOutline(1307927), FileStream.ProcessOutline(1307931), LoadBytes(1307935, 1307939));
      this.nameInstance[(char)FileStream.ProcessOutline(1307946)] = new EditorHelper((char)FileStream.ProcessOutline(1307950), FileStream.ProcessOutline(1307954), LoadBytes(1307958, 1307962));
      this.nameInstance[(char)FileStream.ProcessOutline(1307969)] = new EditorHelper((char)FileStream.ProcessOutline(1307973), FileStream.ProcessOutline(1307977), LoadBytes(1307981, 1307985));
      this.nameInstance[(char)FileStream.ProcessOutline(1307992)] = new EditorHelper((char)FileStream.ProcessOutline(1307996), FileStream.ProcessOutline(1308000), LoadBytes(1308004, 1308008));
      this.nameInstance[(char)FileStream.ProcessOutline(1308015)] = new EditorHelper((char)FileStream.ProcessOutline(1308019), FileStream.ProcessOutline(1308023), LoadBytes(1308027, 1308031));
      this.nameInstance[(char)FileStream.ProcessOutline(1308038)] = new EditorHelper((char)FileStream.ProcessOutline(1308042), FileStream.ProcessOutline(1308046), LoadBytes(1308050, 1308054));
      this.nameInstance[(char)FileStream.ProcessOutline(1308061)] = new EditorHelper((char)FileStream.ProcessOutline(1308065), FileStream.ProcessOutline(1308069), LoadBytes(1308073, 1308077));
      this.nameInstance[(char)FileStream.ProcessOutline(1308084)] = new EditorHelper((char)FileStream.ProcessOutline(1308088), FileStream.ProcessOutline(1308092), LoadBytes(1308096, 1308100));
      this.nameInstance[(char)FileStream.ProcessOutline(1308107)] = new EditorHelper((char)FileStream.ProcessOutline(1308111), FileStream.ProcessOutline(1308115), LoadBytes(1308119, 1308123));
      this.nameInstance[(char)FileStream.ProcessOutline(1308130)] = new EditorHelper((char)FileStream.ProcessOutline(1308134), FileStream.ProcessOutline(1308138), LoadBytes(1308142, 1308146));
      this.nameInstance[(char)FileStream.ProcessOutline(1308153)] = new EditorHelper((char)FileStream.ProcessOutline(1308157), FileStream.ProcessOutline(1308161), LoadBytes(1308165, 1308169));
      this.nameInstance[(char)FileStream.ProcessOutline(1308176)] = new EditorHelper((char)FileStream.ProcessOutline(1308180), FileStream.ProcessOutline(1308184), LoadBytes(1308188, 1308192));
      this.nameInstance[(char)FileStream.ProcessOutline(1308199)] = new EditorHelper((char)FileStream.ProcessOutline(1308203), FileStream.ProcessOutline(1308207), LoadBytes(1308211, 1308215));
      this.nameInstance[(char)FileStream.ProcessOutline(1308222)] = new EditorHelper((char)FileStream.ProcessOutline(1308226), FileStream.ProcessOutline(1308230), LoadBytes(1308234, 1308238));
      this.nameInstance[(char)FileStream.ProcessOutline(1308245)] = new EditorHelper((char)FileStream.ProcessOutline(1308249), FileStream.ProcessOutline(1308253), LoadBytes(1308257, 1308261));
      this.nameInstance[(char)FileStream.ProcessOutline(1308268)] = new EditorHelper((char)FileStream.ProcessOutline(1308272), FileStream.ProcessOutline(1308276), LoadBytes(1308280, 1308284));
      this.nameInstance[(char)FileStream.ProcessOutline(1308291)] = new EditorHelper((char)FileStream.ProcessOutline(1308295), FileStream.ProcessOutline(1308299), LoadBytes(1308303, 1308307));
      this.nameInstance[(char)FileStream.ProcessOutline(1308314)] = new EditorHelper((char)FileStream.ProcessOutline(1308318), FileStream.ProcessOutline(1308322), LoadBytes(1308326, 1308330));
      this.nameInstance[(char)FileStream.ProcessOutline(1308337)] = new EditorHelper((char)FileStream.ProcessOutline(1308341), FileStream.ProcessOutline(1308345), LoadBytes(1308349, 1308353));
      this.nameInstance[(char)FileStream.ProcessOutline(1308360)] = new EditorHelper((char)FileStream.ProcessOutline(1308364), FileStream.ProcessOutline(1308368), LoadBytes(1308372, 1308376));
      this.nameInstance[(char)FileStream.ProcessOutline(1308383)] = new EditorHelper((char)FileStream.ProcessOutline(1308387), FileStream.ProcessOutline(1308391), LoadBytes(1308395, 1308399));
      this.nameInstance[(char)FileStream.ProcessOutline(1308406)] = new EditorHelper((char)FileStream.ProcessOutline(1308410), FileStream.ProcessOutline(1308414), LoadBytes(1308418, 1308422));
      this.nameInstance[(char)FileStream.ProcessOutline(1308429)] = new EditorHelper((char)FileStream.ProcessOutline(1308433), FileStream.ProcessOutline(1308437), LoadBytes(1308441, 1308445));
      this.nameInstance[(char)FileStream.ProcessOutline(1308452)] = new EditorHelper((char)FileStream.ProcessOutline(1308456), FileStream.ProcessOutline(1308460), LoadBytes(1308464, 1308468));
      this.nameInstance[(char)FileStream.ProcessOutline(1308475)] = new EditorHelper((char)FileStream.ProcessOutline(1308479), FileStream.ProcessOutline(1308483), LoadBytes(1308487, 1308491));
      this.nameInstance[(char)FileStream.ProcessOutline(1308498)] = new EditorHelper((char)FileStream.ProcessOutline(1308502), FileStream.ProcessOutline(1308506), LoadBytes(1308510, 1308514));
      this.nameInstance[(char)FileStream.ProcessOutline(1308521)] = new EditorHelper((char)FileStream.ProcessOutline(1308525), FileStream.ProcessOutline(1308529), LoadBytes(1308533, 1308537));
      this.nameInstance[(char)FileStream.ProcessOutline(1308544)] = new EditorHelper((char)FileStream.ProcessOutline(1308548), FileStream.ProcessOutline(1308552), LoadBytes(1308556, 1308560));
      this.nameInstance[(char)FileStream.ProcessOutline(1308567)] = new EditorHelper((char)FileStream.ProcessOutline(1308571), FileStream.ProcessOutline(1308575), LoadBytes(1308579, 1308583));
      this.nameInstance[(char)FileStream.ProcessOutline(1308590)] = new EditorHelper((char)FileStream.ProcessOutline(1308594), FileStream.ProcessOutline(1308598), LoadBytes(1308602, 1308606));
      this.nameInstance[(char)FileStream.ProcessOutline(1308613)] = new EditorHelper((char)FileStream.ProcessOutline(1308617), FileStream.ProcessOutline(1308621), LoadBytes(1308625, 1308629));
      this.nameInstance[(char)FileStream.ProcessOutline(1308636)] = new EditorHelper((char)FileStream.ProcessOutline(1308640), FileStream.ProcessOutline(1308644), LoadBytes(1308648, 1308652));
      this.nameInstance[(char)FileStream.ProcessOutline(1308659)] = new EditorHelper((char)FileStream.ProcessOutline(1308663), FileStream.ProcessOutline(1308667), LoadBytes(1308671, 1308675));
      this.nameInstance[(char)FileStream.ProcessOutline(1308682)] = new EditorHelper((char)FileStream.ProcessOutline(1308686), FileStream.ProcessOutline(1308690), LoadBytes(1308694, 1308698));
      this.nameInstance[(char)FileStream.ProcessOutline(1308705)] = new EditorHelper((char)FileStream.ProcessOutline(1308709), FileStream.ProcessOutline(1308713), LoadBytes(1308717, 1308721));
      this.nameInstance[(char)FileStream.ProcessOutline(1308728)] = new EditorHelper((char)FileStream.ProcessOutline(1308732), FileStream.ProcessOutline(1308736), LoadBytes(1308740, 1308744));
      this.nameInstance[(char)FileStream.ProcessOutline(1308751)] = new EditorHelper((char)FileStream.ProcessOutline(1308755), FileStream.ProcessOutline(1308759), LoadBytes(1308763, 1308767));
      this.nameInstance[(char)FileStream.ProcessOutline(1308774)] = new EditorHelper((char)FileStream.ProcessOutline(1308778), FileStream.ProcessOutline(1308782), LoadBytes(1308786, 1308790));
      this.nameInstance[(char)FileStream.ProcessOutline(1308797)] = new EditorHelper((char)FileStream.ProcessOutline(1308801), FileStream.ProcessOutline(1308805), LoadBytes(1308809, 1308813));
      this.nameInstance[(char)FileStream.ProcessOutline(1308820)] = new EditorHelper((char)FileStream.ProcessOutline(1308824), FileStream.ProcessOutline(1308828), LoadBytes(1308832, 1308836));
      this.nameInstance[(char)FileStream.ProcessOutline(1308843)] = new EditorHelper((char)FileStream.ProcessOutline(1308847), FileStream.ProcessOutline(1308851), LoadBytes(1308855, 1308859));
      this.nameInstance[(char)FileStream.ProcessOutline(1308866)] = new EditorHelper((char)FileStream.ProcessOutline(1308870), FileStream.ProcessOutline(1308874), LoadBytes(1308878, 1308882));
      this.nameInstance[(char)FileStream.ProcessOutline(1308889)] = new EditorHelper((char)FileStream.ProcessOutline(1308893), FileStream.ProcessOutline(1308897), LoadBytes(1308901, 1308905));
      this.nameInstance[(char)FileStream.ProcessOutline(1308912)] = new EditorHelper((char)FileStream.ProcessOutline(1308916), FileStream.ProcessOutline(1308920), LoadBytes(1308924, 1308928));
      this.nameInstance[(char)FileStream.ProcessOutline(1308935)] = new EditorHelper((char)FileStream.ProcessOutline(1308939), FileStream.ProcessOutline(1308943), LoadBytes(1308947, 1308951));
      this.nameInstance[(char)FileStream.ProcessOutline(1308958)] = new EditorHelper((char)FileStream.ProcessOutline(1308962), FileStream.ProcessOutline(1308966), LoadBytes(1308970, 1308974));
      this.nameInstance[(char)FileStream.ProcessOutline(1308981)] = new EditorHelper((char)FileStream.ProcessOutline(1308985), FileStream.ProcessOutline(1308989), LoadBytes(1308993, 1308997));
      this.nameInstance[(char)FileStream.ProcessOutline(1309004)] = new EditorHelper((char)FileStream.ProcessOutline(1309008), FileStream.ProcessOutline(1309012), LoadBytes(1309016, 1309020));
      this.nameInstance[(char)FileStream.ProcessOutline(1309027)] = new EditorHelper((char)FileStream.ProcessOutline(1309031), FileStream.ProcessOutline(1309035), LoadBytes(1309039, 1309043));
      this.nameInstance[(char)FileStream.ProcessOutline(1309050)] = new EditorHelper((char)FileStream.ProcessOutline(1309054), FileStream.ProcessOutline(1309058), LoadBytes(1309062, 1309066));
      this.nameInstance[(char)FileStream.ProcessOutline(1309073)] = new EditorHelper((char)FileStream.ProcessOutline(1309077), FileStream.ProcessOutline(1309081), LoadBytes(1309085, 1309089));
      // Final row, starting at 1309096, with its data key at 1309112. The constructors and the
      // three string builders use keys from 1309120 upward, so the table ends just below that
      // range.
      this.nameInstance[(char)FileStream.ProcessOutline(1309096)] = new EditorHelper((char)FileStream.ProcessOutline(1309100), FileStream.ProcessOutline(1309104), LoadBytes(1309108, 1309112));
    }

    /// <summary>
    /// Builds the middle part of RemoveDialog's result: a fixed looked-up prefix, then
    /// lastPropStore, then the caller's text.
    /// </summary>
    protected override string ExitAssistant(string wrapperSet)
    {
      // String concatenation treats a null lastPropStore or a null wrapperSet as empty, so this
      // never fails on null. For example, with lastPropStore "p" and wrapperSet "w", the result is
      // the prefix followed by "pw".
      return DeploymentProvider.FindCondition(363603) + this.lastPropStore + wrapperSet;
    }

    /// <summary>
    /// Concatenates two looked-up strings, lastPropStore, firstOptions and an optional run of one
    /// repeated char into a single string.
    /// </summary>
    protected override string TestOptions()
    {
      // This stays empty when handlerMap is false or when DisconnectForm returns null, so the last
      // slot adds nothing in those cases.
      string offsetEncoding = "";

      // DisconnectForm is only called when handlerMap is set; otherwise the repeated-char segment
      // is skipped without calling it.
      if (this.handlerMap)
      {
        char[] nBytes = this.DisconnectForm();

        // This null check keeps a null result from DisconnectForm from throwing. RemoveDialog
        // indexes the same kind of result without such a check.
        if (nBytes != null)
        {
          // Picks one char at a looked-up index and repeats it a looked-up number of times. For
          // example, char 'a' with a count of 3 gives "aaa". A count of 0 gives an empty string,
          // and a negative count throws ArgumentOutOfRangeException.
          offsetEncoding = new string(nBytes[FileStream.ProcessOutline(1309120)], FileStream.ProcessOutline(1309124));
        }
      }

      // The array length must be greater than every index assigned below, or an assignment throws
      // IndexOutOfRangeException. Slots left unassigned stay null.
      string[] parts = new string[FileStream.ProcessOutline(1309128)];
      parts[FileStream.ProcessOutline(1309132)] = DeploymentProvider.FindCondition(364037);
      parts[FileStream.ProcessOutline(1309136)] = this.lastPropStore;
      parts[FileStream.ProcessOutline(1309140)] = DeploymentProvider.FindCondition(344609);
      parts[FileStream.ProcessOutline(1309144)] = this.firstOptions;
      parts[FileStream.ProcessOutline(1309148)] = offsetEncoding;
      // string.Concat treats null slots as empty, so a null lastPropStore, a null firstOptions or
      // an unused slot drops out of the result instead of throwing.
      return string.Concat(parts);
    }

    /// <summary>
    /// Wraps ExitAssistant's output between two optional runs of repeated chars. The inner text is
    /// firstOptions followed by a repeated char taken from DisconnectForm.
    /// </summary>
    protected override string RemoveDialog()
    {
      // The leading run appears only when generatorAvailable, set in EnableMemory, is non-zero and
      // windowSet is true. For example, char 'x' with a looked-up count of 2 gives "xx". Otherwise
      // the run is empty.
      string segmentFile = 0 != this.generatorAvailable && this.windowSet ? new string(this.generatorAvailable, FileStream.ProcessOutline(1309152)) : "";
      // The trailing run follows the same rule, but uses the inherited lineAvailable char and a
      // different count key.
      string shapeAvailable = 0 != this.lineAvailable && this.windowSet ? new string(this.lineAvailable, FileStream.ProcessOutline(1309156)) : "";
      // DisconnectForm is called here whatever handlerMap holds, and its result is indexed
      // directly. This method therefore needs a non-null array at least as long as the looked-up
      // index.
      char[] nBytes = this.DisconnectForm();
      // The looked-up index selects one char, and the looked-up count sets how many times it is
      // repeated. Both use keys just above those in TestOptions.
      string credentialName = new string(nBytes[FileStream.ProcessOutline(1309160)], FileStream.ProcessOutline(1309164));
      // The final order is: leading run, ExitAssistant prefix, lastPropStore, firstOptions,
      // repeated char, trailing run. The repeated char therefore lands after firstOptions, inside
      // the wrapping runs.
      string _queryBuilder = segmentFile + ExitAssistant(this.firstOptions + credentialName) + shapeAvailable;
      return _queryBuilder;
    }
  }
}
