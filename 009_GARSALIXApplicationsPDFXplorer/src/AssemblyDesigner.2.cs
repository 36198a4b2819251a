/*
 * Supplies a set of named, preconfigured AssemblyDesigner instances, each built from integer keys
 * rather than literal values. Every static property calls one of two CreateDesigner overloads. The
 * seven-argument one looks up a flag, an array length and two index/value pairs through
 * QueueHelper. The four-argument one looks up the flag and the length, then hands the whole array
 * to QueueHelper.BuildFile with a single fill key. Both paths end in CompleteDesigner, which
 * attaches the array to a DockingPaneResolver, resolves the caption through LineManager and wraps
 * both in IconSettings for the constructor.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using GARSALIX.Applications.FrameX;
using GARSALIX.Components.Binary2Image;
using GARSALIX.Components.DesignElementor;
using GARSALIX.Components.EvmeLix;


namespace GARSALIX.Applications.PDFXplorer
{
    public partial class AssemblyDesigner : MenuItemFactory
    {
        /// <summary>
        /// Each property is expression-bodied, so every read runs CreateDesigner again and returns
        /// a new AssemblyDesigner; callers that compare or cache instances must keep the one they
        /// got. The seven-argument form writes only two entries of the array.
        /// </summary>
        public static AssemblyDesigner LoadReference => CreateDesigner(1340347, 1340351, 1340355, 1340359, 1340367, 1340371, 375315);
        public static AssemblyDesigner EnableSelection => CreateDesigner(1340379, 1340383, 1340387, 1340391, 1340399, 1340403, 375344);
        public static AssemblyDesigner LoadDeployment => CreateDesigner(1340411, 1340415, 1340419, 1340423, 1340431, 1340435, 375373);
        public static AssemblyDesigner ToggleMemory => CreateDesigner(1340443, 1340447, 1340451, 1340455, 1340463, 1340467, 375402);
        /// <summary>
        /// Four-argument entries like this one leave the array contents to QueueHelper.BuildFile
        /// instead of setting two fixed slots.
        /// </summary>
        public static AssemblyDesigner Detach => CreateDesigner(1340475, 1340479, 1340483, 375431);
        public static AssemblyDesigner BuildEmulator => CreateDesigner(1340516, 1340520, 1340524, 375460);
        public static AssemblyDesigner SelectFile => CreateDesigner(1340557, 1340561, 1340565, 375489);
        public static AssemblyDesigner ClearDisk => CreateDesigner(1340598, 1340602, 1340606, 1340610, 1340618, 1340622, 375518);
        public static AssemblyDesigner RemoveFile => CreateDesigner(1340630, 1340634, 1340638, 1340642, 1340650, 1340654, 375545);
        public static AssemblyDesigner BatchBuildEditor => CreateDesigner(1340662, 1340666, 1340670, 1340674, 1340682, 1340686, 375572);
        public static AssemblyDesigner CheckContext => CreateDesigner(1340694, 1340698, 1340702, 1340706, 1340714, 1340718, 375599);
        public static AssemblyDesigner BatchBuildPciture => CreateDesigner(1340726, 1340730, 1340734, 375626);
        public static AssemblyDesigner ProcessActivity => CreateDesigner(1340767, 1340771, 1340775, 375653);
        public static AssemblyDesigner UnregisterTemplate => CreateDesigner(1340808, 1340812, 1340816, 375680);
        public static AssemblyDesigner CheckPlugin => CreateDesigner(1340849, 1340853, 1340857, 1340861, 1340869, 1340873, 375707);
        public static AssemblyDesigner ResolvePackage => CreateDesigner(1340881, 1340885, 1340889, 1340893, 1340901, 1340905, 375734);
        public static AssemblyDesigner ReplaceFile => CreateDesigner(1340913, 1340917, 1340921, 1340925, 1340933, 1340937, 375761);
        public static AssemblyDesigner FreeBitmap => CreateDesigner(1340945, 1340949, 1340953, 1340957, 1340965, 1340969, 375788);
        public static AssemblyDesigner FindDatabase => CreateDesigner(1340977, 1340981, 1340985, 375815);
        public static AssemblyDesigner FormatControl => CreateDesigner(1341018, 1341022, 1341026, 375842);
        public static AssemblyDesigner CloseAssistant => CreateDesigner(1341059, 1341063, 1341067, 375869);
        public static AssemblyDesigner SplitBookmark => CreateDesigner(1341100, 1341104, 1341108, 1341112, 1341120, 1341124, 375896);
        public static AssemblyDesigner DisableEmulator => CreateDesigner(1341132, 1341136, 1341140, 1341144, 1341152, 1341156, 375925);
        public static AssemblyDesigner ToggleXmlFile => CreateDesigner(1341164, 1341168, 1341172, 1341176, 1341184, 1341188, 375954);
        public static AssemblyDesigner LoadGroup => CreateDesigner(1341196, 1341200, 1341204, 1341208, 1341216, 1341220, 375983);
        public static AssemblyDesigner InsertPath => CreateDesigner(1341228, 1341232, 1341236, 376012);
        public static AssemblyDesigner ConnectMethod => CreateDesigner(1341269, 1341273, 1341277, 376041);
        public static AssemblyDesigner DeleteProject => CreateDesigner(1341310, 1341314, 1341318, 376070);
        public static AssemblyDesigner OpenVector => CreateDesigner(1341351, 1341355, 1341359, 1341363, 1341371, 1341375, 376099);
        public static AssemblyDesigner AllocateCondition => CreateDesigner(1341383, 1341387, 1341391, 1341395, 1341403, 1341407, 376126);
        public static AssemblyDesigner ExtractOptions => CreateDesigner(1341415, 1341419, 1341423, 1341427, 1341435, 1341439, 376153);
        public static AssemblyDesigner UnregisterActivator => CreateDesigner(1341447, 1341451, 1341455, 1341459, 1341467, 1341471, 376180);
        public static AssemblyDesigner Enable => CreateDesigner(1341479, 1341483, 1341487, 376207);
        public static AssemblyDesigner GenerateDatabase => CreateDesigner(1341520, 1341524, 1341528, 376234);
        public static AssemblyDesigner HideWindow => CreateDesigner(1341561, 1341565, 1341569, 376261);
        public static AssemblyDesigner AttachDirectory => CreateDesigner(1341602, 1341606, 1341610, 1341614, 1341622, 1341626, 376288);
        public static AssemblyDesigner JoinAction => CreateDesigner(1341634, 1341638, 1341642, 1341646, 1341654, 1341658, 376315);
        public static AssemblyDesigner CloseDisk => CreateDesigner(1341666, 1341670, 1341674, 1341678, 1341686, 1341690, 376342);
        public static AssemblyDesigner SearchMemory => CreateDesigner(1341698, 1341702, 1341706, 1341710, 1341718, 1341722, 376369);
        public static AssemblyDesigner CloneIcon => CreateDesigner(1341730, 1341734, 1341738, 376396);
        public static AssemblyDesigner CloseVector => CreateDesigner(1341771, 1341775, 1341779, 376423);
        public static AssemblyDesigner ExitMenuItem => CreateDesigner(1341812, 1341816, 1341820, 376450);
        public static AssemblyDesigner DeleteCondition => CreateDesigner(1341853, 1341857, 1341861, 1341865, 1341873, 1341877, 376477);
        public static AssemblyDesigner ShowWindow => CreateDesigner(1341885, 1341889, 1341893, 1341897, 1341905, 1341909, 376506);
        public static AssemblyDesigner ExitTextFile => CreateDesigner(1341917, 1341921, 1341925, 1341929, 1341937, 1341941, 376535);
        public static AssemblyDesigner PublishMethod => CreateDesigner(1341949, 1341953, 1341957, 376564);
        public static AssemblyDesigner UnregisterMenu => CreateDesigner(1341990, 1341994, 1341998, 376593);
        public static AssemblyDesigner NavigateProcess => CreateDesigner(1342031, 1342035, 1342039, 376622);
        public static AssemblyDesigner CleanGroup => CreateDesigner(1342072, 1342076, 1342080, 1342084, 1342092, 1342096, 376651);
        public static AssemblyDesigner SortNetwork => CreateDesigner(1342104, 1342108, 1342112, 1342116, 1342124, 1342128, 376678);

        /// <summary>
        /// Builds a designer whose array gets only two looked-up entries; index keys and value keys
        /// are resolved by different QueueHelper calls, SearchFile for positions and
        /// ToggleAssistant for values.
        /// </summary>
        private static AssemblyDesigner CreateDesigner(int flagKey, int lengthKey, int firstIndexKey, int firstValueKey, int secondIndexKey, int secondValueKey, int captionKey)
        {
            // The looked-up integer becomes a boolean by comparison with zero: any nonzero result
            // turns the flag on, zero turns it off.
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(flagKey) != 0);
            // The array length comes from a lookup; a negative result makes the allocation throw
            // OverflowException, and zero gives an empty array on which the index writes below
            // throw IndexOutOfRangeException.
            double[] outline = new double[QueueHelper.SearchFile(lengthKey)];
            // The looked-up index must lie in 0..length-1; for example, a length of 4 admits
            // indices 0 to 3 only. Slots that are not written keep the default 0.0.
            outline[QueueHelper.SearchFile(firstIndexKey)] = QueueHelper.ToggleAssistant(firstValueKey);
            // Written after the first pair, so if both index lookups yield the same slot, this
            // value replaces the first one.
            outline[QueueHelper.SearchFile(secondIndexKey)] = QueueHelper.ToggleAssistant(secondValueKey);
            return CompleteDesigner(resolver, outline, captionKey);
        }

        /// <summary>
        /// Overload for designers whose array contents come from one fill key rather than two
        /// index/value pairs.
        /// </summary>
        private static AssemblyDesigner CreateDesigner(int flagKey, int lengthKey, int fillKey, int captionKey)
        {
            DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(flagKey) != 0);
            double[] outline = new double[QueueHelper.SearchFile(lengthKey)];
            // Arrays are reference types, so BuildFile receives the same instance that
            // CompleteDesigner later attaches, and any entries it writes are what the resolver
            // gets.
            QueueHelper.BuildFile(outline, fillKey);
            return CompleteDesigner(resolver, outline, captionKey);
        }

        /// <summary>
        /// Shared final step for both overloads, so a change to how the resolver or settings are
        /// wired here applies to every property above.
        /// </summary>
        private static AssemblyDesigner CompleteDesigner(DockingPaneResolver resolver, double[] outline, int captionKey)
        {
            // The array is attached only after its entries have been set by the calling overload.
            resolver.LoadOutline = outline;
            IconSettings settings = new IconSettings();
            // The caption key is the only argument not resolved through QueueHelper; it goes to
            // LineManager.ExtractControl instead.
            settings.ChangeResource = LineManager.ExtractControl(captionKey);
            // The resolver, carrying the flag and the array, reaches the constructor inside the
            // settings object rather than as a separate argument.
            settings.DisableAddin = resolver;
            return new AssemblyDesigner(settings);
        }
    }
}
