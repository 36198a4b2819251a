/*
 * Provides a set of static AssemblyDesigner presets. Each one is built from an IconSettings whose
 * ChangeResource comes from a numbered lookup and whose DisableAddin is a DockingPaneResolver
 * holding a short LoadOutline array of doubles. Most presets take the resource from
 * MainForm.GetDictionary<IControlHost> and spell out the outline as a literal. The rest compute
 * three things through QueueHelper: the resolver's constructor flag, the array length and the
 * array contents, and they take the resource from LineManager.ExtractControl instead. Every getter
 * creates a new AssemblyDesigner, IconSettings, resolver and outline array on each read, and the
 * shown code keeps no fields between reads.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public partial class AssemblyDesigner : MenuItemFactory
    {

        /// <summary>
        /// Literal form: the resolver is made with its parameterless constructor and given an
        /// outline in an object initializer. The int literals widen implicitly to double, so
        /// LoadOutline here is {14.0}. Because the property is expression-bodied, each access
        /// builds a new instance instead of returning a stored one.
        /// </summary>
        public static AssemblyDesigner DeleteResource => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3118), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 14 } } });
        
        /// <summary>
        /// Same literal form with its own lookup key and a one-element outline, {17.0}.
        /// </summary>
        public static AssemblyDesigner BuildProject => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3123), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 17 } } });

		public static AssemblyDesigner ReduceTreeNode => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3127), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 20 } } });
        
        public static AssemblyDesigner RegisterImage => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3134), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 23 } } });
        
        /// <summary>
        /// The first two-element literal outline. Elements keep the order written, so
        /// QuoteReference gets {25.0, 4.0}.
        /// </summary>
        public static AssemblyDesigner QuoteReference => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3136), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 25, 4 } } });
        
        public static AssemblyDesigner DeployDisk => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3139), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 27, 6 } } });
        
        public static AssemblyDesigner PublishAspect => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3141), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 29, 8 } } });
        
        public static AssemblyDesigner ConnectPciture => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3143), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 31, 10 } } });
        
        /// <summary>
        /// Back to a single element: ConnectCondition's outline is {34.0}, so anything reading
        /// LoadOutline must cope with both one-element and two-element arrays.
        /// </summary>
        public static AssemblyDesigner ConnectCondition => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3146), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 34 } } });
        
        public static AssemblyDesigner CheckDomain => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3148), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 36 } } });
        
        public static AssemblyDesigner ExitStream => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3151), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 39 } } });
        
        /// <summary>
        /// The second value 10 also appears in ConnectPciture. The full arrays still differ, since
        /// here it is {41.0, 10.0}.
        /// </summary>
        public static AssemblyDesigner ClearEmulator => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3153), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 41, 10 } } });
        
        public static AssemblyDesigner CopyProject => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3155), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 43, 12 } } });
        
        public static AssemblyDesigner GenerateServer => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3157), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 45, 14 } } });
        
        public static AssemblyDesigner InsertToolbar => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3159), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 47, 16 } } });
        
        public static AssemblyDesigner ViewActivity => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3161), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 49, 18 } } });
        
        public static AssemblyDesigner EnableEditor => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3164), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 51, 20 } } });
        
        public static AssemblyDesigner NavigateFile => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3166), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 53, 22 } } });
        
        public static AssemblyDesigner DeployOutline => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3168), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 55, 24 } } });
        
        public static AssemblyDesigner InsertPartition => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3170), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 57, 26 } } });
        
        /// <summary>
        /// Computed form. Nothing is cached, so every read of PrintTreeNode repeats all of the
        /// QueueHelper calls below and the LineManager call at the end.
        /// </summary>
        public static AssemblyDesigner PrintTreeNode
        {
            get
            {
                // The resolver's constructor flag is true exactly when SearchFile returns a
                // nonzero value for this key, and false when it returns 0.
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1357229) != 0);
                // The SearchFile result sets the array length. A result of 0 gives an empty array,
                // and a negative result makes the allocation throw OverflowException before any
                // slot is written.
                double[] outline = new double[QueueHelper.SearchFile(1357233)];
                // The slot index comes from one SearchFile call and the stored value from
                // ToggleAssistant. An index outside 0..length-1 throws IndexOutOfRangeException,
                // and any slot that is not written keeps the default 0.0.
                outline[QueueHelper.SearchFile(1357237)] = QueueHelper.ToggleAssistant(1357241);
                // A second write into the same array. If both SearchFile calls return the same
                // index, this later value replaces the earlier one, leaving one filled slot.
                outline[QueueHelper.SearchFile(1357249)] = QueueHelper.ToggleAssistant(1357253);
                // The outline is attached only after all writes are done, so LoadOutline is set
                // once, with the finished array.
                resolver.LoadOutline = outline;
                // Computed presets take their resource from LineManager.ExtractControl rather than
                // MainForm.GetDictionary, using a separate numeric key.
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(388428), DisableAddin = resolver });
            }
        }
        
        /// <summary>
        /// The only three-element literal outline among these presets: {63.0, 26.0, 10.0}.
        /// </summary>
        public static AssemblyDesigner SortToolbox => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3176), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 63, 26, 10 } } });
        
        /// <summary>
        /// Single-element outline {40.0}. Its first value is lower than the preceding preset's, so
        /// the first elements do not rise steadily through the file.
        /// </summary>
        public static AssemblyDesigner SortDirectory => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3178), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 40 } } });
        
        public static AssemblyDesigner ChangeSelection => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3181), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 43, 11 } } });
        
        public static AssemblyDesigner IncreaseStub => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3184), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 45, 1 } } });
        
        public static AssemblyDesigner UpdateView => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3187), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 47, 19 } } });
        
        public static AssemblyDesigner NavigateView => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3189), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 49, 21 } } });
        
        public static AssemblyDesigner SelectGroup => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3191), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 51, 23 } } });
        
        public static AssemblyDesigner TestResource => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3193), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 53, 25 } } });
        
        /// <summary>
        /// Single-element outline {56.0}, built with the same literal pattern as DeleteResource.
        /// </summary>
        public static AssemblyDesigner FreeForm => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3196), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 56 } } });
        
        /// <summary>
        /// A variant of the computed form. Instead of setting slots one at a time, it hands the
        /// freshly sized array to QueueHelper.BuildFile.
        /// </summary>
        public static AssemblyDesigner OpenDialog
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1357621) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1357625)];
                // Whatever BuildFile writes into the array is what LoadOutline receives. Any
                // element it leaves alone stays 0.0, because a new double array starts zeroed.
                QueueHelper.BuildFile(outline, 1357629);
                // Assigned after BuildFile returns, so the resolver gets the array as BuildFile
                // left it.
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(388698), DisableAddin = resolver });
            }
        }
        
        /// <summary>
        /// Two-element literal outline {61.0, 38.0}.
        /// </summary>
        public static AssemblyDesigner ExitImage => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3200), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 61, 38 } } });
        
        /// <summary>
        /// Same BuildFile pattern as OpenDialog. It uses four keys of its own: two for SearchFile,
        /// one for BuildFile and one for ExtractControl.
        /// </summary>
        public static AssemblyDesigner UpdateAssembly
        {
            get
            {
                // As in the other computed presets, a SearchFile result of 0 gives a false
                // constructor flag and any other value gives true.
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1357703) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1357707)];
                QueueHelper.BuildFile(outline, 1357711);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(388752), DisableAddin = resolver });
            }
        }
        
        /// <summary>
        /// Two-element literal outline {66.0, 7.0}.
        /// </summary>
        public static AssemblyDesigner ShowXmlFile => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3204), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 66, 7 } } });
        
        public static AssemblyDesigner EditBuilder => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3206), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 68, 9 } } });
        
        /// <summary>
        /// BuildFile pattern again. The array length here also comes from SearchFile, so the number
        /// of elements is not fixed by this code.
        /// </summary>
        public static AssemblyDesigner AllocateProcess
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1357826) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1357830)];
                QueueHelper.BuildFile(outline, 1357834);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(388833), DisableAddin = resolver });
            }
        }
        
        /// <summary>
        /// 72U is a uint literal. In a double[] initializer it converts implicitly to 72.0, so the
        /// outline is {72.0, 38.0}, the same as if a plain int had been written.
        /// </summary>
        public static AssemblyDesigner SplitProcess => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3212), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 72U, 38 } } });
        
        public static AssemblyDesigner DisconnectToolbox => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3214), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 74, 19 } } });
        
        public static AssemblyDesigner IncreaseDevice => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3217), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 76, 21 } } });
        
        /// <summary>
        /// Two-element literal outline {78.0, 47.0}.
        /// </summary>
        public static AssemblyDesigner SearchTreeNode => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3220), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 78, 47 } } });
        
        /// <summary>
        /// BuildFile pattern with its own key set. Its ExtractControl key differs from every other
        /// preset's in this file.
        /// </summary>
        public static AssemblyDesigner OrderConnection
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1358031) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1358035)];
                QueueHelper.BuildFile(outline, 1358039);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(388984), DisableAddin = resolver });
            }
        }
        
        /// <summary>
        /// Two-element literal outline {83.0, 3.0}.
        /// </summary>
        public static AssemblyDesigner FreeReference => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3225), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 83, 3 } } });
        
        public static AssemblyDesigner UncheckProject => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3227), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 85, 37 } } });
        
        public static AssemblyDesigner ExtractTemplate => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3229), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 87, 9 } } });
        
        /// <summary>
        /// 89U converts to 89.0 the same way 72U does in SplitProcess, giving {89.0, 38.0}.
        /// </summary>
        public static AssemblyDesigner OrderMenu => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3231), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 89U, 38 } } });
        
        /// <summary>
        /// BuildFile pattern. If the SearchFile key for the length yields 0, BuildFile receives an
        /// empty array and LoadOutline ends up empty.
        /// </summary>
        public static AssemblyDesigner FindServer
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1358236) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1358240)];
                QueueHelper.BuildFile(outline, 1358244);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(389199), DisableAddin = resolver });
            }
        }
        
        /// <summary>
        /// Two-element literal outline {93.0, 22.0}.
        /// </summary>
        public static AssemblyDesigner CloseClient => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3235), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 93, 22 } } });
        
        public static AssemblyDesigner ListDrive => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3237), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 95, 24 } } });
        
        /// <summary>
        /// BuildFile pattern again. Each read calls SearchFile twice, then BuildFile and
        /// ExtractControl once each, in that order.
        /// </summary>
        public static AssemblyDesigner FormatCondition
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1358359) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1358363)];
                QueueHelper.BuildFile(outline, 1358367);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(389328), DisableAddin = resolver });
            }
        }
        
        /// <summary>
        /// BuildFile pattern. The same key steps apply as in FormatCondition, with different
        /// numbers.
        /// </summary>
        public static AssemblyDesigner CopyConnection
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1358400) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1358404)];
                QueueHelper.BuildFile(outline, 1358408);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(389373), DisableAddin = resolver });
            }
        }
        
        /// <summary>
        /// A single-write variant of PrintTreeNode. Only one index is assigned, so if SearchFile
        /// sizes the array above one element, every other element remains 0.0.
        /// </summary>
        public static AssemblyDesigner PublishMemory
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1358441) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1358445)];
                // As in PrintTreeNode, the index must fall inside the array just allocated, or the
                // assignment throws IndexOutOfRangeException.
                outline[QueueHelper.SearchFile(1358449)] = QueueHelper.ToggleAssistant(1358453);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(389418), DisableAddin = resolver });
            }
        }
        
        /// <summary>
        /// Single-element literal outline {104.0}.
        /// </summary>
        public static AssemblyDesigner ShowView => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3247), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 104 } } });
        
        /// <summary>
        /// The same single-write computed form as PublishMemory, with its own keys.
        /// </summary>
        public static AssemblyDesigner FormatFunction
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1358481) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1358485)];
                // One slot is filled from ToggleAssistant. Any other slots the allocation created
                // keep 0.0.
                outline[QueueHelper.SearchFile(1358489)] = QueueHelper.ToggleAssistant(1358493);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(389504), DisableAddin = resolver });
            }
        }
        
        /// <summary>
        /// 108U converts to 108.0, giving {108.0, 31.0}.
        /// </summary>
        public static AssemblyDesigner PublishCondition => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3251), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 108U, 31 } } });
        
        /// <summary>
        /// The last preset: {110.0, 42.0}, with the uint literal converted to double as in
        /// SplitProcess.
        /// </summary>
        public static AssemblyDesigner OrderWindow => new AssemblyDesigner(new IconSettings { ChangeResource = MainForm.GetDictionary<IControlHost>(3253), DisableAddin = new DockingPaneResolver() { LoadOutline = new double[] { 110U, 42 } } });

	}
}
