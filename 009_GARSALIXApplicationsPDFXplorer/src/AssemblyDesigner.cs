/*
 * Builds ready-made AssemblyDesigner menu-item factories, one per static property, each assembled
 * when the property is read from values looked up by numeric key. A getter first creates a
 * DockingPaneResolver whose constructor flag is whether QueueHelper.SearchFile returns nonzero. It
 * then allocates a double array whose length also comes from SearchFile, fills it either slot by
 * slot with QueueHelper.ToggleAssistant values or in one QueueHelper.BuildFile call, and stores it
 * in the resolver's LoadOutline. The resolver and a resource from LineManager.ExtractControl go
 * into an IconSettings, which passes through the protected constructor to MenuItemFactory. Nothing
 * is cached, so every read produces new objects.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public partial class AssemblyDesigner : MenuItemFactory
    {
        /// <summary>
        /// Hands the settings straight to MenuItemFactory and adds no state of its own. Because it
        /// is protected, only this class and types derived from it can call it, and the static
        /// getters below use it to create their instances.
        /// </summary>
        protected AssemblyDesigner(IconSettings keywordsID)
            : base(keywordsID)
        {
        }

        /// <summary>
        /// Reading this property twice gives two distinct AssemblyDesigner objects with separate
        /// resolvers and arrays. Comparing results by reference fails, and changing LoadOutline on
        /// one result leaves the other untouched.
        /// </summary>
        public static AssemblyDesigner CheckDialog
        {
            get
            {
                // The flag is true for any nonzero lookup result and false only for zero, so
                // results of 3 and -1 both give true.
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1338661) != 0);
                // The length comes from a lookup. A length of 0 gives an empty array, on which the
                // index assignments below throw IndexOutOfRangeException, and a negative length
                // throws OverflowException here.
                var outline = new double[QueueHelper.SearchFile(1338665)];
                // C# evaluates the index lookup first, then ToggleAssistant, and stores only after
                // both return, so if either call throws, nothing is written to this slot and the
                // exception leaves the getter.
                outline[QueueHelper.SearchFile(1338669)] = QueueHelper.ToggleAssistant(1338673);
                // A second slot is filled the same way. If both index lookups return the same
                // number, this value overwrites the first, and any slot that neither lookup names
                // keeps its default of 0.0.
                outline[QueueHelper.SearchFile(1338681)] = QueueHelper.ToggleAssistant(1338685);
                // The array is filled before it is handed to the resolver, so whatever the
                // LoadOutline setter does with it sees the final values, not a partly filled
                // array.
                resolver.LoadOutline = outline;
                // Inside the object initializer, ChangeResource and DisableAddin bind to the
                // IconSettings members being set, not to this class's static properties of the
                // same names, so the getter does not call itself here.
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(373542), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Follows the same two-slot recipe as CheckDialog and differs only in the keys passed to
        /// each lookup. Changing one of these numbers affects only this property.
        /// </summary>
        public static AssemblyDesigner ExitDevice
        {
            get
            {
                // The resolver is created before the array. If the allocation or a slot assignment
                // below throws, the resolver is dropped and the getter returns nothing.
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1338693) != 0);
                var outline = new double[QueueHelper.SearchFile(1338697)];
                outline[QueueHelper.SearchFile(1338701)] = QueueHelper.ToggleAssistant(1338705);
                outline[QueueHelper.SearchFile(1338713)] = QueueHelper.ToggleAssistant(1338717);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(373575), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Another two-slot getter. The property has only a get accessor, so callers cannot assign
        /// a replacement designer under this name.
        /// </summary>
        public static AssemblyDesigner DeleteEditor
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1338725) != 0);
                var outline = new double[QueueHelper.SearchFile(1338729)];
                outline[QueueHelper.SearchFile(1338733)] = QueueHelper.ToggleAssistant(1338737);
                outline[QueueHelper.SearchFile(1338745)] = QueueHelper.ToggleAssistant(1338749);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(373616), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. The returned value is typed as AssemblyDesigner, but since the class
        /// derives from MenuItemFactory, it can be passed wherever a MenuItemFactory is expected.
        /// </summary>
        public static AssemblyDesigner CopyProcess
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1338757) != 0);
                var outline = new double[QueueHelper.SearchFile(1338761)];
                outline[QueueHelper.SearchFile(1338765)] = QueueHelper.ToggleAssistant(1338769);
                outline[QueueHelper.SearchFile(1338777)] = QueueHelper.ToggleAssistant(1338781);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(373657), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// This static property shares its name with the IconSettings member set in its own
        /// initializer. Here that name refers to the resolver field of IconSettings, and reading
        /// the property still builds a fresh two-slot designer.
        /// </summary>
        public static AssemblyDesigner DisableAddin
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1338789) != 0);
                var outline = new double[QueueHelper.SearchFile(1338793)];
                outline[QueueHelper.SearchFile(1338797)] = QueueHelper.ToggleAssistant(1338801);
                outline[QueueHelper.SearchFile(1338809)] = QueueHelper.ToggleAssistant(1338813);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(373694), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Unlike the slot-by-slot getters, this one fills its outline with a single BuildFile call
        /// that takes the array and a key.
        /// </summary>
        public static AssemblyDesigner UncheckDevice
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1338821) != 0);
                var outline = new double[QueueHelper.SearchFile(1338825)];
                // BuildFile receives the array reference, so its writes land in the same instance
                // stored in LoadOutline on the next line. The argument is passed without ref, so
                // BuildFile cannot swap in a different array, and the length fixed one line above
                // limits how many values it can hold.
                QueueHelper.BuildFile(outline, 1338829);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(373729), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. Every local here is created inside the getter, and the getter writes no
        /// static field, so two reads never share an outline array.
        /// </summary>
        public static AssemblyDesigner ToggleMenu
        {
            get
            {
                // As in every getter in this class, the resolver flag depends only on whether this
                // one lookup returns zero, not on the outline values set afterwards.
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1338862) != 0);
                var outline = new double[QueueHelper.SearchFile(1338866)];
                outline[QueueHelper.SearchFile(1338870)] = QueueHelper.ToggleAssistant(1338874);
                outline[QueueHelper.SearchFile(1338882)] = QueueHelper.ToggleAssistant(1338886);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(373770), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. Evaluating it, even from a debugger watch window, runs every lookup
        /// again, because the property computes its value on each read.
        /// </summary>
        public static AssemblyDesigner LoadConnection
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1338894) != 0);
                var outline = new double[QueueHelper.SearchFile(1338898)];
                outline[QueueHelper.SearchFile(1338902)] = QueueHelper.ToggleAssistant(1338906);
                outline[QueueHelper.SearchFile(1338914)] = QueueHelper.ToggleAssistant(1338918);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(373817), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. If a caller needs the same instance more than once, it has to keep the
        /// returned object, because reading the property again builds a different one.
        /// </summary>
        public static AssemblyDesigner OpenStream
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1338926) != 0);
                var outline = new double[QueueHelper.SearchFile(1338930)];
                outline[QueueHelper.SearchFile(1338934)] = QueueHelper.ToggleAssistant(1338938);
                outline[QueueHelper.SearchFile(1338946)] = QueueHelper.ToggleAssistant(1338950);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(373850), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant. How many slots end up set depends on BuildFile, not on this getter,
        /// which only fixes the array length.
        /// </summary>
        public static AssemblyDesigner GenerateView
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1338958) != 0);
                var outline = new double[QueueHelper.SearchFile(1338962)];
                // The array goes to BuildFile already allocated, so BuildFile depends on the
                // length lookup just above having succeeded.
                QueueHelper.BuildFile(outline, 1338966);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(373883), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant. Only the resource key and the three lookup keys distinguish it from
        /// the other BuildFile-based getters.
        /// </summary>
        public static AssemblyDesigner AllocateTemplate
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1338999) != 0);
                var outline = new double[QueueHelper.SearchFile(1339003)];
                QueueHelper.BuildFile(outline, 1339007);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(373920), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant. Its ExtractControl key is independent of the outline, so the resource
        /// and the resolver's array can be changed separately.
        /// </summary>
        public static AssemblyDesigner ReplaceFunction
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339040) != 0);
                var outline = new double[QueueHelper.SearchFile(1339044)];
                QueueHelper.BuildFile(outline, 1339048);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(373963), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. If its first index lookup returns 2 and the length lookup returns 2,
        /// the first assignment throws before the second slot is tried.
        /// </summary>
        public static AssemblyDesigner SortEmulator
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339081) != 0);
                var outline = new double[QueueHelper.SearchFile(1339085)];
                outline[QueueHelper.SearchFile(1339089)] = QueueHelper.ToggleAssistant(1339093);
                outline[QueueHelper.SearchFile(1339101)] = QueueHelper.ToggleAssistant(1339105);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374008), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant. Any exception from BuildFile propagates out of the property read, and
        /// no partly built designer is returned.
        /// </summary>
        public static AssemblyDesigner AttachProcess
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339113) != 0);
                var outline = new double[QueueHelper.SearchFile(1339117)];
                QueueHelper.BuildFile(outline, 1339121);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374039), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Only one slot is assigned here. If the length lookup returns 3, for example, two of the
        /// three elements are still 0.0 when the array reaches the resolver.
        /// </summary>
        public static AssemblyDesigner JoinEmulator
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339154) != 0);
                var outline = new double[QueueHelper.SearchFile(1339158)];
                // The index lookup must fall between 0 and the length minus one. With a length of
                // 1, the only valid index is 0.
                outline[QueueHelper.SearchFile(1339162)] = QueueHelper.ToggleAssistant(1339166);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374070), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// One-slot getter, with the same shape as JoinEmulator but its own keys for the flag,
        /// length, index, value and resource.
        /// </summary>
        public static AssemblyDesigner NavigateTextFile
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339174) != 0);
                var outline = new double[QueueHelper.SearchFile(1339178)];
                outline[QueueHelper.SearchFile(1339182)] = QueueHelper.ToggleAssistant(1339186);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374119), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// One-slot getter. Because only one value is written, the rest of the outline is whatever
        /// zero-initialised allocation leaves there.
        /// </summary>
        public static AssemblyDesigner AllocateView
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339194) != 0);
                var outline = new double[QueueHelper.SearchFile(1339198)];
                outline[QueueHelper.SearchFile(1339202)] = QueueHelper.ToggleAssistant(1339206);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374170), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// One-slot getter. The stored value is whatever ToggleAssistant returns, placed in a
        /// double slot without further conversion or checking here.
        /// </summary>
        public static AssemblyDesigner RegisterConfig
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339214) != 0);
                var outline = new double[QueueHelper.SearchFile(1339218)];
                outline[QueueHelper.SearchFile(1339222)] = QueueHelper.ToggleAssistant(1339226);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374215), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. The index lookup runs before its value lookup on each line, and the
        /// first line runs entirely before the second.
        /// </summary>
        public static AssemblyDesigner ExitTemplate
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339234) != 0);
                var outline = new double[QueueHelper.SearchFile(1339238)];
                outline[QueueHelper.SearchFile(1339242)] = QueueHelper.ToggleAssistant(1339246);
                outline[QueueHelper.SearchFile(1339254)] = QueueHelper.ToggleAssistant(1339258);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374262), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter, built in the same order as the others: resolver, array, slots,
        /// LoadOutline, then the IconSettings wrapper.
        /// </summary>
        public static AssemblyDesigner EditMenu
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339266) != 0);
                var outline = new double[QueueHelper.SearchFile(1339270)];
                outline[QueueHelper.SearchFile(1339274)] = QueueHelper.ToggleAssistant(1339278);
                outline[QueueHelper.SearchFile(1339286)] = QueueHelper.ToggleAssistant(1339290);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374317), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// One-slot getter. A length of 0 makes its single assignment throw, so this property works
        /// only when the length lookup is positive.
        /// </summary>
        public static AssemblyDesigner NavigateStub
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339298) != 0);
                var outline = new double[QueueHelper.SearchFile(1339302)];
                outline[QueueHelper.SearchFile(1339306)] = QueueHelper.ToggleAssistant(1339310);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374372), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// One-slot getter. To add a second value, a maintainer would copy the pattern of the
        /// two-slot getters, with another index and value pair before LoadOutline is set.
        /// </summary>
        public static AssemblyDesigner SaveSymbol
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339318) != 0);
                var outline = new double[QueueHelper.SearchFile(1339322)];
                outline[QueueHelper.SearchFile(1339326)] = QueueHelper.ToggleAssistant(1339330);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374429), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. The returned designer holds its resolver only through IconSettings,
        /// which is passed to the base constructor.
        /// </summary>
        public static AssemblyDesigner JoinTextFile
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339338) != 0);
                var outline = new double[QueueHelper.SearchFile(1339342)];
                outline[QueueHelper.SearchFile(1339346)] = QueueHelper.ToggleAssistant(1339350);
                outline[QueueHelper.SearchFile(1339358)] = QueueHelper.ToggleAssistant(1339362);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374480), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant. The array stays at its fixed length after allocation, and BuildFile
        /// works within that size.
        /// </summary>
        public static AssemblyDesigner FindDialog
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339370) != 0);
                var outline = new double[QueueHelper.SearchFile(1339374)];
                QueueHelper.BuildFile(outline, 1339378);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374533), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// One-slot getter. The flag, length, index and value lookups all go through QueueHelper,
        /// and only the resource uses LineManager.
        /// </summary>
        public static AssemblyDesigner CheckDeployment
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339411) != 0);
                var outline = new double[QueueHelper.SearchFile(1339415)];
                outline[QueueHelper.SearchFile(1339419)] = QueueHelper.ToggleAssistant(1339423);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374586), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// This static property has the same name as the IconSettings member in its initializer. In
        /// the initializer, ChangeResource is the settings field that receives the ExtractControl
        /// result, not a call back into this property.
        /// </summary>
        public static AssemblyDesigner ChangeResource
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339431) != 0);
                var outline = new double[QueueHelper.SearchFile(1339435)];
                outline[QueueHelper.SearchFile(1339439)] = QueueHelper.ToggleAssistant(1339443);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374613), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// One-slot getter, with the same shape as CheckDeployment. Only its keys differ.
        /// </summary>
        public static AssemblyDesigner TestCondition
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339451) != 0);
                var outline = new double[QueueHelper.SearchFile(1339455)];
                outline[QueueHelper.SearchFile(1339459)] = QueueHelper.ToggleAssistant(1339463);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374640), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant. Replacing the BuildFile call with explicit slot assignments would
        /// also need index and value keys, as in the two-slot getters.
        /// </summary>
        public static AssemblyDesigner SearchNode
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339471) != 0);
                var outline = new double[QueueHelper.SearchFile(1339475)];
                QueueHelper.BuildFile(outline, 1339479);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374667), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant. The outline is assigned to LoadOutline only after BuildFile returns,
        /// so the resolver never sees an array that BuildFile has not yet filled.
        /// </summary>
        public static AssemblyDesigner DisposeDockingPane
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339512) != 0);
                var outline = new double[QueueHelper.SearchFile(1339516)];
                QueueHelper.BuildFile(outline, 1339520);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374694), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant, built in the same order as DisposeDockingPane.
        /// </summary>
        public static AssemblyDesigner ExitIcon
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339553) != 0);
                var outline = new double[QueueHelper.SearchFile(1339557)];
                QueueHelper.BuildFile(outline, 1339561);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374721), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. With a length of 4 and indexes 0 and 3, for example, slots 1 and 2 stay
        /// 0.0.
        /// </summary>
        public static AssemblyDesigner ConnectAction
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339594) != 0);
                var outline = new double[QueueHelper.SearchFile(1339598)];
                outline[QueueHelper.SearchFile(1339602)] = QueueHelper.ToggleAssistant(1339606);
                outline[QueueHelper.SearchFile(1339614)] = QueueHelper.ToggleAssistant(1339618);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374748), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. Its resolver and array belong only to the returned designer, so changes
        /// to them through this result do not carry over to the next read.
        /// </summary>
        public static AssemblyDesigner QuoteAssembly
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339626) != 0);
                var outline = new double[QueueHelper.SearchFile(1339630)];
                outline[QueueHelper.SearchFile(1339634)] = QueueHelper.ToggleAssistant(1339638);
                outline[QueueHelper.SearchFile(1339646)] = QueueHelper.ToggleAssistant(1339650);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374775), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. If both slots must hold different values, the two index lookups have to
        /// return different numbers.
        /// </summary>
        public static AssemblyDesigner OrderTreeNode
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339658) != 0);
                var outline = new double[QueueHelper.SearchFile(1339662)];
                outline[QueueHelper.SearchFile(1339666)] = QueueHelper.ToggleAssistant(1339670);
                outline[QueueHelper.SearchFile(1339678)] = QueueHelper.ToggleAssistant(1339682);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374802), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. Its numeric keys are passed unchanged to the lookups, and this class
        /// does no arithmetic on them.
        /// </summary>
        public static AssemblyDesigner SplitActivator
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339690) != 0);
                var outline = new double[QueueHelper.SearchFile(1339694)];
                outline[QueueHelper.SearchFile(1339698)] = QueueHelper.ToggleAssistant(1339702);
                outline[QueueHelper.SearchFile(1339710)] = QueueHelper.ToggleAssistant(1339714);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374829), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant. A length lookup returning 0 gives BuildFile an empty array, with no
        /// slot assignment here to throw.
        /// </summary>
        public static AssemblyDesigner SaveConfig
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339722) != 0);
                var outline = new double[QueueHelper.SearchFile(1339726)];
                QueueHelper.BuildFile(outline, 1339730);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374856), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant. The resolver flag is computed before BuildFile runs, so BuildFile's
        /// result cannot change the flag.
        /// </summary>
        public static AssemblyDesigner AttachToolbox
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339763) != 0);
                var outline = new double[QueueHelper.SearchFile(1339767)];
                QueueHelper.BuildFile(outline, 1339771);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374883), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant, with the same shape as AttachToolbox.
        /// </summary>
        public static AssemblyDesigner QuoteRegistry
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339804) != 0);
                var outline = new double[QueueHelper.SearchFile(1339808)];
                QueueHelper.BuildFile(outline, 1339812);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374910), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. A caller that holds on to the result keeps a fixed snapshot of these
        /// lookups taken at the moment of reading.
        /// </summary>
        public static AssemblyDesigner TestNetwork
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339845) != 0);
                var outline = new double[QueueHelper.SearchFile(1339849)];
                outline[QueueHelper.SearchFile(1339853)] = QueueHelper.ToggleAssistant(1339857);
                outline[QueueHelper.SearchFile(1339865)] = QueueHelper.ToggleAssistant(1339869);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374937), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. Writing to the second slot does not depend on the first slot's value,
        /// since each line computes its own index and value.
        /// </summary>
        public static AssemblyDesigner IncreaseDomain
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339877) != 0);
                var outline = new double[QueueHelper.SearchFile(1339881)];
                outline[QueueHelper.SearchFile(1339885)] = QueueHelper.ToggleAssistant(1339889);
                outline[QueueHelper.SearchFile(1339897)] = QueueHelper.ToggleAssistant(1339901);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374964), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter, with the same shape as IncreaseDomain.
        /// </summary>
        public static AssemblyDesigner EditPage
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339909) != 0);
                var outline = new double[QueueHelper.SearchFile(1339913)];
                outline[QueueHelper.SearchFile(1339917)] = QueueHelper.ToggleAssistant(1339921);
                outline[QueueHelper.SearchFile(1339929)] = QueueHelper.ToggleAssistant(1339933);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(374991), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. Because the constructor is protected, code outside the class hierarchy
        /// reaches a designer like this one only through these properties.
        /// </summary>
        public static AssemblyDesigner SaveConnection
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339941) != 0);
                var outline = new double[QueueHelper.SearchFile(1339945)];
                outline[QueueHelper.SearchFile(1339949)] = QueueHelper.ToggleAssistant(1339953);
                outline[QueueHelper.SearchFile(1339961)] = QueueHelper.ToggleAssistant(1339965);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(375018), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant. The only per-property input BuildFile receives is its key, together
        /// with the array.
        /// </summary>
        public static AssemblyDesigner ClearDomain
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1339973) != 0);
                var outline = new double[QueueHelper.SearchFile(1339977)];
                QueueHelper.BuildFile(outline, 1339981);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(375045), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant, with the same shape as ClearDomain.
        /// </summary>
        public static AssemblyDesigner PublishSolution
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1340014) != 0);
                var outline = new double[QueueHelper.SearchFile(1340018)];
                QueueHelper.BuildFile(outline, 1340022);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(375072), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant. Its resource comes from ExtractControl regardless of what BuildFile
        /// stored.
        /// </summary>
        public static AssemblyDesigner QuoteCondition
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1340055) != 0);
                var outline = new double[QueueHelper.SearchFile(1340059)];
                QueueHelper.BuildFile(outline, 1340063);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(375099), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. If ToggleAssistant returns 0 for a slot, that slot is indistinguishable
        /// from one that was never assigned.
        /// </summary>
        public static AssemblyDesigner PublishImage
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1340096) != 0);
                var outline = new double[QueueHelper.SearchFile(1340100)];
                outline[QueueHelper.SearchFile(1340104)] = QueueHelper.ToggleAssistant(1340108);
                outline[QueueHelper.SearchFile(1340116)] = QueueHelper.ToggleAssistant(1340120);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(375126), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter, with the same shape as PublishImage.
        /// </summary>
        public static AssemblyDesigner HideNode
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1340128) != 0);
                var outline = new double[QueueHelper.SearchFile(1340132)];
                outline[QueueHelper.SearchFile(1340136)] = QueueHelper.ToggleAssistant(1340140);
                outline[QueueHelper.SearchFile(1340148)] = QueueHelper.ToggleAssistant(1340152);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(375153), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter. Swapping the order of its two assignment lines matters only when both
        /// index lookups return the same slot, because the later line wins.
        /// </summary>
        public static AssemblyDesigner DeleteIcon
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1340160) != 0);
                var outline = new double[QueueHelper.SearchFile(1340164)];
                outline[QueueHelper.SearchFile(1340168)] = QueueHelper.ToggleAssistant(1340172);
                outline[QueueHelper.SearchFile(1340180)] = QueueHelper.ToggleAssistant(1340184);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(375180), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot getter, with the same shape as the others of its kind.
        /// </summary>
        public static AssemblyDesigner FormatRegistry
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1340192) != 0);
                var outline = new double[QueueHelper.SearchFile(1340196)];
                outline[QueueHelper.SearchFile(1340200)] = QueueHelper.ToggleAssistant(1340204);
                outline[QueueHelper.SearchFile(1340212)] = QueueHelper.ToggleAssistant(1340216);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(375207), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant. Its result goes into the same IconSettings fields as every other
        /// getter, so callers cannot tell from the object's type which filling path built it.
        /// </summary>
        public static AssemblyDesigner CheckServer
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1340224) != 0);
                var outline = new double[QueueHelper.SearchFile(1340228)];
                QueueHelper.BuildFile(outline, 1340232);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(375234), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant, with the same shape as CheckServer.
        /// </summary>
        public static AssemblyDesigner ClearFile
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1340265) != 0);
                var outline = new double[QueueHelper.SearchFile(1340269)];
                QueueHelper.BuildFile(outline, 1340273);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(375261), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant and the last getter here. Like every other property in this class, it
        /// returns a new designer on each read.
        /// </summary>
        public static AssemblyDesigner InsertActivity
        {
            get
            {
                var resolver = new DockingPaneResolver(QueueHelper.SearchFile(1340306) != 0);
                var outline = new double[QueueHelper.SearchFile(1340310)];
                QueueHelper.BuildFile(outline, 1340314);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings() { ChangeResource = LineManager.ExtractControl(375288), DisableAddin = resolver });
            }
        }
    }
}
