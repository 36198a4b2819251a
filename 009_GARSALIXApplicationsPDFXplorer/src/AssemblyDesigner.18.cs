/*
 * Supplies a set of named, ready-made AssemblyDesigner instances as static properties of the
 * partial class. Each getter reads its values through QueueHelper using fixed integer keys. One
 * value sets the flag passed to the DockingPaneResolver constructor, and another sets the size of
 * a double array. The array is then filled, either by one BuildFile call or by writing
 * ToggleAssistant results into slots that SearchFile picks. The filled array is set on the
 * resolver as LoadOutline, and the resolver and a LineManager.ExtractControl result go into an
 * IconSettings that is passed to the AssemblyDesigner constructor. No state is kept here: every
 * read repeats the lookups and returns a new instance.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public partial class AssemblyDesigner : MenuItemFactory {
        /// <summary>
        /// Each read of TestAssembly builds a new AssemblyDesigner, so two reads give two distinct
        /// objects. A caller that needs one shared instance must keep the returned reference
        /// itself.
        /// </summary>
        public static AssemblyDesigner TestAssembly {get{
            // The SearchFile result becomes a bool by comparison with zero. Any nonzero value,
            // positive or negative, turns the resolver flag on, and only zero turns it off.
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1376797) != 0);
            // The array length comes straight from SearchFile. A negative result makes the
            // allocation throw OverflowException, and zero gives an empty array that BuildFile
            // still receives.
            double[] outline = new double[QueueHelper.SearchFile(1376801)];
            // BuildFile receives the array object itself, so whatever it writes into outline is
            // exactly what the resolver holds after the next line.
            QueueHelper.BuildFile(outline, 1376805);
            // LoadOutline is assigned only after the fill, so within this getter the resolver
            // never holds a half-filled outline.
            resolver.LoadOutline = outline;
            // The object initializer assigns ChangeResource first and DisableAddin second, so
            // ExtractControl runs after the resolver is complete and before the AssemblyDesigner
            // constructor is called.
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403189), DisableAddin = resolver });
        }}
        /// <summary>
        /// InsertNetwork repeats TestAssembly's steps. Its QueueHelper keys sit 41 above
        /// TestAssembly's (1376797 to 1376838), and its ExtractControl key sits 29 above (403189 to
        /// 403218).
        /// </summary>
        public static AssemblyDesigner InsertNetwork {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1376838) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1376842)];
            QueueHelper.BuildFile(outline, 1376846);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403218), DisableAddin = resolver });
        }}
        /// <summary>
        /// TestPath uses the flag key 1376879, the length key 1376883 and the fill key 1376887.
        /// Every BuildFile-style getter here uses keys spaced four apart in the same way.
        /// </summary>
        public static AssemblyDesigner TestPath {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1376879) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1376883)];
            QueueHelper.BuildFile(outline, 1376887);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403247), DisableAddin = resolver });
        }}
        /// <summary>
        /// Reading CloseResource makes three QueueHelper calls and one LineManager call before it
        /// returns, so frequent reads repeat all four lookups.
        /// </summary>
        public static AssemblyDesigner CloseResource {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1376920) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1376924)];
            QueueHelper.BuildFile(outline, 1376928);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403276), DisableAddin = resolver });
        }}
        /// <summary>
        /// No call in RebuildDevice is guarded. An exception from QueueHelper, LineManager or
        /// either constructor leaves the getter, and no partial designer is returned.
        /// </summary>
        public static AssemblyDesigner RebuildDevice {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1376961) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1376965)];
            QueueHelper.BuildFile(outline, 1376969);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403305), DisableAddin = resolver });
        }}
        /// <summary>
        /// DeployOptions fills the whole array with one BuildFile call. PublishPartition, which
        /// follows, writes individual slots instead.
        /// </summary>
        public static AssemblyDesigner DeployOptions {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377002) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377006)];
            QueueHelper.BuildFile(outline, 1377010);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403334), DisableAddin = resolver });
        }}
        /// <summary>
        /// PublishPartition fills its outline slot by slot instead of using BuildFile. Two
        /// positions chosen by SearchFile receive ToggleAssistant results, and every other element
        /// keeps the default 0.0.
        /// </summary>
        public static AssemblyDesigner PublishPartition {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377043) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377047)];
            // In an element assignment, C# evaluates the index before the right-hand side, so
            // SearchFile(1377051) runs before ToggleAssistant(1377055). An index outside 0 to
            // length minus one throws IndexOutOfRangeException.
            outline[QueueHelper.SearchFile(1377051)] = QueueHelper.ToggleAssistant(1377055);
            // If this index equals the one above, the second value overwrites the first, and only
            // one slot ends up nonzero.
            outline[QueueHelper.SearchFile(1377063)] = QueueHelper.ToggleAssistant(1377067);
            // For example, with a length of 3 and indexes 0 and 2, the outline becomes [a, 0.0,
            // b], where a and b are the two ToggleAssistant results.
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403363), DisableAddin = resolver });
        }}
        /// <summary>
        /// ChangeConnection's keys start 32 above PublishPartition's (1377043 to 1377075), and it
        /// goes back to the BuildFile fill.
        /// </summary>
        public static AssemblyDesigner ChangeConnection {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377075) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377079)];
            QueueHelper.BuildFile(outline, 1377083);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403392), DisableAddin = resolver });
        }}
        /// <summary>
        /// In SplitCommand the resolver flag and the outline come from separate keys, and nothing
        /// in the getter ties them together, so the code does not make the flag's value depend on
        /// the outline's length.
        /// </summary>
        public static AssemblyDesigner SplitCommand {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377116) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377120)];
            QueueHelper.BuildFile(outline, 1377124);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403421), DisableAddin = resolver });
        }}
        /// <summary>
        /// NavigateDisk creates the resolver first and then sets it up through the LoadOutline
        /// setter, so the DockingPaneResolver constructor runs with no outline present.
        /// </summary>
        public static AssemblyDesigner NavigateDisk {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377157) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377161)];
            QueueHelper.BuildFile(outline, 1377165);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403450), DisableAddin = resolver });
        }}
        /// <summary>
        /// ClearProject's resolver and its outline array are created during this read and passed
        /// only to the designer it returns. No other property reuses them.
        /// </summary>
        public static AssemblyDesigner ClearProject {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377198) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377202)];
            QueueHelper.BuildFile(outline, 1377206);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403479), DisableAddin = resolver });
        }}
        /// <summary>
        /// In ListMenuItem, BuildFile(…, 1377247) is the only writer of the array, and the getter
        /// does not check the values it leaves behind.
        /// </summary>
        public static AssemblyDesigner ListMenuItem {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377239) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377243)];
            QueueHelper.BuildFile(outline, 1377247);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403508), DisableAddin = resolver });
        }}
        /// <summary>
        /// DisposeXmlFile calls ExtractControl(403537) last, inside the initializer, after the
        /// resolver has its outline.
        /// </summary>
        public static AssemblyDesigner DisposeXmlFile {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377280) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377284)];
            QueueHelper.BuildFile(outline, 1377288);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403537), DisableAddin = resolver });
        }}
        /// <summary>
        /// OrderDatabase uses the two-slot form with keys 1377321 through 1377345. The length and
        /// both indexes are read separately, so both indexes must fall below the length that
        /// SearchFile(1377325) returns.
        /// </summary>
        public static AssemblyDesigner OrderDatabase {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377321) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377325)];
            // Slot writes take the place of BuildFile here, so this array never passes through
            // QueueHelper.BuildFile.
            outline[QueueHelper.SearchFile(1377329)] = QueueHelper.ToggleAssistant(1377333);
            outline[QueueHelper.SearchFile(1377341)] = QueueHelper.ToggleAssistant(1377345);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403566), DisableAddin = resolver });
        }}
        /// <summary>
        /// FreeBuilder repeats OrderDatabase's two-slot form with keys that start 32 higher, at
        /// 1377353.
        /// </summary>
        public static AssemblyDesigner FreeBuilder {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377353) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377357)];
            // The ToggleAssistant result is stored into a double element, so its return type must
            // convert to double implicitly.
            outline[QueueHelper.SearchFile(1377361)] = QueueHelper.ToggleAssistant(1377365);
            outline[QueueHelper.SearchFile(1377373)] = QueueHelper.ToggleAssistant(1377377);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403595), DisableAddin = resolver });
        }}
        /// <summary>
        /// ReduceReference returns to the BuildFile form. Its flag key, 1377385, is 32 past
        /// FreeBuilder's 1377353.
        /// </summary>
        public static AssemblyDesigner ReduceReference {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377385) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377389)];
            QueueHelper.BuildFile(outline, 1377393);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403624), DisableAddin = resolver });
        }}
        /// <summary>
        /// AttachPlugin has the same shape as ReduceReference and differs only in the numeric keys
        /// passed to QueueHelper and LineManager.
        /// </summary>
        public static AssemblyDesigner AttachPlugin {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377426) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377430)];
            QueueHelper.BuildFile(outline, 1377434);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403653), DisableAddin = resolver });
        }}
        /// <summary>
        /// In ShowQueue, SearchFile(1377471) sets how many elements the array has when BuildFile
        /// receives it, and BuildFile can read that from its Length.
        /// </summary>
        public static AssemblyDesigner ShowQueue {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377467) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377471)];
            QueueHelper.BuildFile(outline, 1377475);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403682), DisableAddin = resolver });
        }}
        /// <summary>
        /// In SearchPath, a zero result from SearchFile(1377508) constructs the resolver with
        /// false. Nothing else in the getter branches on that flag.
        /// </summary>
        public static AssemblyDesigner SearchPath {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377508) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377512)];
            QueueHelper.BuildFile(outline, 1377516);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403711), DisableAddin = resolver });
        }}
        /// <summary>
        /// TestStub's result is not cached, so its three QueueHelper calls run again on every
        /// access. Two reads agree only if those calls return the same values both times.
        /// </summary>
        public static AssemblyDesigner TestStub {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377549) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377553)];
            QueueHelper.BuildFile(outline, 1377557);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403740), DisableAddin = resolver });
        }}
        /// <summary>
        /// SaveWindow builds its designer from keys 1377590, 1377594 and 1377598, with
        /// ExtractControl key 403769.
        /// </summary>
        public static AssemblyDesigner SaveWindow {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377590) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377594)];
            QueueHelper.BuildFile(outline, 1377598);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403769), DisableAddin = resolver });
        }}
        /// <summary>
        /// OrderPath gives a designer that shares no resolver, outline or IconSettings with any
        /// other property's result.
        /// </summary>
        public static AssemblyDesigner OrderPath {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377631) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377635)];
            QueueHelper.BuildFile(outline, 1377639);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403798), DisableAddin = resolver });
        }}
        /// <summary>
        /// If SearchFile(1377676) returns zero, DeleteDrive still calls BuildFile, passing it an
        /// empty array.
        /// </summary>
        public static AssemblyDesigner DeleteDrive {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377672) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377676)];
            QueueHelper.BuildFile(outline, 1377680);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403827), DisableAddin = resolver });
        }}
        /// <summary>
        /// DisablePage has only a getter, so callers cannot assign a designer to it. Each read
        /// simply builds another one.
        /// </summary>
        public static AssemblyDesigner DisablePage {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377713) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377717)];
            QueueHelper.BuildFile(outline, 1377721);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403856), DisableAddin = resolver });
        }}
        /// <summary>
        /// HideMethod sets the resolver up completely before IconSettings is created, so the
        /// IconSettings never holds a resolver that lacks its outline.
        /// </summary>
        public static AssemblyDesigner HideMethod {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377754) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377758)];
            QueueHelper.BuildFile(outline, 1377762);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403885), DisableAddin = resolver });
        }}
        /// <summary>
        /// ConnectProcess uses 1377795 for the flag, 1377799 for the length and 1377803 for the
        /// fill, with ExtractControl key 403914.
        /// </summary>
        public static AssemblyDesigner ConnectProcess {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377795) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377799)];
            QueueHelper.BuildFile(outline, 1377803);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403914), DisableAddin = resolver });
        }}
        /// <summary>
        /// RegisterMenu calls ExtractControl(403943) to fill ChangeResource before DisableAddin is
        /// assigned, following the order of the initializer.
        /// </summary>
        public static AssemblyDesigner RegisterMenu {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377836) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377840)];
            QueueHelper.BuildFile(outline, 1377844);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403943), DisableAddin = resolver });
        }}
        /// <summary>
        /// HideResource is another two-slot getter: it reads two SearchFile indexes and two
        /// ToggleAssistant values and makes no BuildFile call.
        /// </summary>
        public static AssemblyDesigner HideResource {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377877) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377881)];
            // Each slot write makes two calls, the index and then the value, so this getter makes
            // six QueueHelper calls in all before it calls LineManager.
            outline[QueueHelper.SearchFile(1377885)] = QueueHelper.ToggleAssistant(1377889);
            outline[QueueHelper.SearchFile(1377897)] = QueueHelper.ToggleAssistant(1377901);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(403972), DisableAddin = resolver });
        }}
        /// <summary>
        /// UncheckXmlFile goes back to the BuildFile form at key 1377909, which is 32 above
        /// HideResource's 1377877.
        /// </summary>
        public static AssemblyDesigner UncheckXmlFile {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377909) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377913)];
            QueueHelper.BuildFile(outline, 1377917);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404001), DisableAddin = resolver });
        }}
        /// <summary>
        /// In UncheckAspect, the DockingPaneResolver flag is set once, at construction, and the
        /// getter does not change it afterwards.
        /// </summary>
        public static AssemblyDesigner UncheckAspect {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377950) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377954)];
            QueueHelper.BuildFile(outline, 1377958);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404030), DisableAddin = resolver });
        }}
        /// <summary>
        /// UnregisterTreeNode calls SearchFile twice, then BuildFile, then ExtractControl, in that
        /// fixed order, and this matters if any of them depends on earlier calls.
        /// </summary>
        public static AssemblyDesigner UnregisterTreeNode {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1377991) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1377995)];
            QueueHelper.BuildFile(outline, 1377999);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404059), DisableAddin = resolver });
        }}
        /// <summary>
        /// LoadComponent never returns null: if no call throws, it returns the object that new
        /// created.
        /// </summary>
        public static AssemblyDesigner LoadComponent {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378032) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378036)];
            QueueHelper.BuildFile(outline, 1378040);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404088), DisableAddin = resolver });
        }}
        /// <summary>
        /// FindFile uses 1378073 for the flag, 1378077 for the length and 1378081 for the fill,
        /// with ExtractControl key 404117.
        /// </summary>
        public static AssemblyDesigner FindFile {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378073) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378077)];
            QueueHelper.BuildFile(outline, 1378081);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404117), DisableAddin = resolver });
        }}
        /// <summary>
        /// In ResolveImage, LoadOutline receives the same array object that BuildFile filled. No
        /// copy is made in this getter.
        /// </summary>
        public static AssemblyDesigner ResolveImage {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378114) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378118)];
            QueueHelper.BuildFile(outline, 1378122);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404146), DisableAddin = resolver });
        }}
        /// <summary>
        /// FindMenuItem uses keys 1378155 through 1378163 for QueueHelper and 404175 for
        /// ExtractControl.
        /// </summary>
        public static AssemblyDesigner FindMenuItem {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378155) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378159)];
            QueueHelper.BuildFile(outline, 1378163);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404175), DisableAddin = resolver });
        }}
        /// <summary>
        /// In JoinClient, an OverflowException from a negative SearchFile(1378200) would surface
        /// before BuildFile or the resolver setter runs.
        /// </summary>
        public static AssemblyDesigner JoinClient {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378196) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378200)];
            QueueHelper.BuildFile(outline, 1378204);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404204), DisableAddin = resolver });
        }}
        /// <summary>
        /// ChangeComponent follows the BuildFile form, with its ExtractControl key 404233 29 above
        /// JoinClient's 404204.
        /// </summary>
        public static AssemblyDesigner ChangeComponent {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378237) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378241)];
            QueueHelper.BuildFile(outline, 1378245);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404233), DisableAddin = resolver });
        }}
        /// <summary>
        /// SearchContext keeps nothing between reads, and its keys begin at 1378278.
        /// </summary>
        public static AssemblyDesigner SearchContext {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378278) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378282)];
            QueueHelper.BuildFile(outline, 1378286);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404262), DisableAddin = resolver });
        }}
        /// <summary>
        /// In DeleteDeployment, the resolver constructor runs before the array is sized, so an
        /// exception from the constructor means no array is ever allocated.
        /// </summary>
        public static AssemblyDesigner DeleteDeployment {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378319) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378323)];
            QueueHelper.BuildFile(outline, 1378327);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404291), DisableAddin = resolver });
        }}
        /// <summary>
        /// UncheckPackage uses the BuildFile form with flag key 1378360 and ExtractControl key
        /// 404320.
        /// </summary>
        public static AssemblyDesigner UncheckPackage {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378360) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378364)];
            QueueHelper.BuildFile(outline, 1378368);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404320), DisableAddin = resolver });
        }}
        /// <summary>
        /// In CleanCondition, a nonzero SearchFile(1378401) sets the flag, whatever the length or
        /// contents of the outline.
        /// </summary>
        public static AssemblyDesigner CleanCondition {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378401) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378405)];
            QueueHelper.BuildFile(outline, 1378409);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404349), DisableAddin = resolver });
        }}
        /// <summary>
        /// SelectForm's designer gets its IconSettings at construction, and the getter sets nothing
        /// on the designer afterwards.
        /// </summary>
        public static AssemblyDesigner SelectForm {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378442) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378446)];
            QueueHelper.BuildFile(outline, 1378450);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404378), DisableAddin = resolver });
        }}
        /// <summary>
        /// BuildGroup uses keys 1378483, 1378487 and 1378491 in the usual order of flag, length and
        /// fill.
        /// </summary>
        public static AssemblyDesigner BuildGroup {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378483) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378487)];
            QueueHelper.BuildFile(outline, 1378491);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404407), DisableAddin = resolver });
        }}
        /// <summary>
        /// SortPackage's keys sit 41 above BuildGroup's, the same step as between any two
        /// neighbouring BuildFile-style getters.
        /// </summary>
        public static AssemblyDesigner SortPackage {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378524) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378528)];
            QueueHelper.BuildFile(outline, 1378532);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404436), DisableAddin = resolver });
        }}
        /// <summary>
        /// DisposeWindow builds a fresh resolver, array and IconSettings on each read, so holding
        /// on to one result does not affect later reads.
        /// </summary>
        public static AssemblyDesigner DisposeWindow {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378565) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378569)];
            QueueHelper.BuildFile(outline, 1378573);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404465), DisableAddin = resolver });
        }}
        /// <summary>
        /// GenerateSolution passes ExtractControl(404494) as ChangeResource.
        /// </summary>
        public static AssemblyDesigner GenerateSolution {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378606) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378610)];
            QueueHelper.BuildFile(outline, 1378614);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404494), DisableAddin = resolver });
        }}
        /// <summary>
        /// CopyDirectory is the last BuildFile-style getter before FormatCommand's single-slot
        /// form.
        /// </summary>
        public static AssemblyDesigner CopyDirectory {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378647) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378651)];
            QueueHelper.BuildFile(outline, 1378655);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404523), DisableAddin = resolver });
        }}
        /// <summary>
        /// FormatCommand writes a single slot and is the only getter here that does so. Every other
        /// element of its outline stays 0.0.
        /// </summary>
        public static AssemblyDesigner FormatCommand {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378688) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378692)];
            // For example, with a length of 4 and an index of 1, the outline becomes [0.0, v, 0.0,
            // 0.0], where v is ToggleAssistant(1378700).
            outline[QueueHelper.SearchFile(1378696)] = QueueHelper.ToggleAssistant(1378700);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404552), DisableAddin = resolver });
        }}
        /// <summary>
        /// QuoteBuilder goes back to two slots. Its first key is 20 above FormatCommand's (1378688
        /// to 1378708), and FormatCommand uses four keys: 1378688, 1378692, 1378696 and 1378700.
        /// </summary>
        public static AssemblyDesigner QuoteBuilder {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378708) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378712)];
            outline[QueueHelper.SearchFile(1378716)] = QueueHelper.ToggleAssistant(1378720);
            // This write happens after the one above, so if both indexes match,
            // ToggleAssistant(1378732) is the value that remains.
            outline[QueueHelper.SearchFile(1378728)] = QueueHelper.ToggleAssistant(1378732);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404581), DisableAddin = resolver });
        }}
        /// <summary>
        /// DisconnectControl uses the BuildFile form with keys 1378740 through 1378748.
        /// </summary>
        public static AssemblyDesigner DisconnectControl {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378740) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378744)];
            QueueHelper.BuildFile(outline, 1378748);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404610), DisableAddin = resolver });
        }}
        /// <summary>
        /// ProcessSolution is the last two-slot getter in this file. Its length comes from
        /// SearchFile(1378785), and its indexes from 1378789 and 1378801.
        /// </summary>
        public static AssemblyDesigner ProcessSolution {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378781) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378785)];
            // The index is computed before the value, so an IndexOutOfRangeException is raised
            // only after ToggleAssistant(1378793) has also run.
            outline[QueueHelper.SearchFile(1378789)] = QueueHelper.ToggleAssistant(1378793);
            outline[QueueHelper.SearchFile(1378801)] = QueueHelper.ToggleAssistant(1378805);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404639), DisableAddin = resolver });
        }}
        /// <summary>
        /// FreeDrive's keys start 32 after ProcessSolution's, at 1378813, and it goes back to
        /// BuildFile.
        /// </summary>
        public static AssemblyDesigner FreeDrive {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378813) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378817)];
            QueueHelper.BuildFile(outline, 1378821);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404668), DisableAddin = resolver });
        }}
        /// <summary>
        /// ToggleAspect uses keys 1378854, 1378858 and 1378862, with ExtractControl key 404697.
        /// </summary>
        public static AssemblyDesigner ToggleAspect {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378854) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378858)];
            QueueHelper.BuildFile(outline, 1378862);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404697), DisableAddin = resolver });
        }}
        /// <summary>
        /// BuildSymbol makes no writes to the outline after BuildFile, so the resolver holds
        /// exactly the contents BuildFile left.
        /// </summary>
        public static AssemblyDesigner BuildSymbol {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378895) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378899)];
            QueueHelper.BuildFile(outline, 1378903);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404726), DisableAddin = resolver });
        }}
        /// <summary>
        /// SplitMenuItem passes ExtractControl(404755) as ChangeResource and the freshly filled
        /// resolver as DisableAddin.
        /// </summary>
        public static AssemblyDesigner SplitMenuItem {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378936) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378940)];
            QueueHelper.BuildFile(outline, 1378944);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404755), DisableAddin = resolver });
        }}
        /// <summary>
        /// GenerateProcess is the last getter. Its ExtractControl key, 404784, is 29 × 55 = 1595
        /// above TestAssembly's 403189, which matches a step of 29 across all 56 getters in order.
        /// </summary>
        public static AssemblyDesigner GenerateProcess {get{
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1378977) != 0);
            double[] outline = new double[QueueHelper.SearchFile(1378981)];
            QueueHelper.BuildFile(outline, 1378985);
            resolver.LoadOutline = outline;
            return new AssemblyDesigner(
            new IconSettings() { ChangeResource = LineManager.ExtractControl(404784), DisableAddin = resolver });
        }}
    }
}
