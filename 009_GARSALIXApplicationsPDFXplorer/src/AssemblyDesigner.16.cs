/*
 * Builds a set of static AssemblyDesigner presets, each made afresh on every read from values
 * looked up by integer key through QueueHelper and LineManager. Every getter follows one path: a
 * DockingPaneResolver is created from a flag, and it is given a double array whose length comes
 * from another lookup. That resolver is wrapped in an IconSettings together with a
 * LineManager.ExtractControl result, and the settings object goes to the AssemblyDesigner
 * constructor. The getters differ only in their keys and in how the array is filled: some pass it
 * to QueueHelper.BuildFile in one call, and the others set two slots from
 * QueueHelper.ToggleAssistant. Nothing is cached between reads, so every lookup runs again each
 * time a property is read.
 */
using GARSALIX.Applications.PDFXplorer;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class AssemblyDesigner : MenuItemFactory

    {
        /// <summary>
        /// First of the getters that fill the array with a single QueueHelper.BuildFile call. Each
        /// read runs every lookup again and returns a new AssemblyDesigner, so two reads of
        /// OrderRegistry never give the same reference.
        /// </summary>
        public static AssemblyDesigner OrderRegistry
        {
            get
            {
                // The local is declared with an explicit type, so `_` is an ordinary variable
                // here, not a discard; it is read again when LoadOutline is set and when it is
                // handed to DisableAddin. The flag is true for any nonzero SearchFile result,
                // negative ones included, and false only for exactly 0.
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373074) != 0);
                // The lookup result becomes the array length. A result of 0 gives an empty array
                // rather than null, and a negative result makes the allocation throw
                // OverflowException before anything else is built. Every element starts at 0.0.
                double[] outline = new double[QueueHelper.SearchFile(1373078)];
                // The array is passed without ref, so BuildFile can change its elements but cannot
                // replace the array itself. The length fixed by the previous key is therefore the
                // length the resolver gets, and any slot BuildFile leaves alone stays 0.0.
                QueueHelper.BuildFile(outline, 1373082);
                // The array is attached only after it has been filled, so the resolver sees the
                // filled values at the moment it receives them.
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                // This resource comes from a key series separate from the QueueHelper keys. In
                // this file it rises by 27 per getter up to OrderTemplate (400251 to 400521 over
                // ten steps) and by 29 per getter after it.
                _i.ChangeResource = LineManager.ExtractControl(400251);
                // The resolver reaches the designer only through this property, because the
                // settings object is the constructor's only argument.
                _i.DisableAddin = _;
                // The getter keeps no reference to the resolver, array or settings after
                // returning, so each caller owns the only path to these objects.
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// Same BuildFile shape as OrderRegistry. Its first key, 1373115, is 41 above
        /// OrderRegistry's 1373074, which is the gap this file keeps after every getter of that
        /// shape; the length and fill keys sit at +4 and +8.
        /// </summary>
        public static AssemblyDesigner SortLine
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373115) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373119)];
                QueueHelper.BuildFile(outline, 1373123);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400278);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile shape again. Reading it twice runs each SearchFile call twice and BuildFile
        /// twice, producing two separate arrays and two separate designers.
        /// </summary>
        public static AssemblyDesigner CleanActivity
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373156) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373160)];
                QueueHelper.BuildFile(outline, 1373164);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400305);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Keys 1373197, 1373201 and 1373205 continue the +41 step from CleanActivity's 1373156,
        /// and resource key 400332 is 27 above CleanActivity's 400305.
        /// </summary>
        public static AssemblyDesigner LoadSelection
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373197) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373201)];
                QueueHelper.BuildFile(outline, 1373205);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400332);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Built like OrderRegistry. If SearchFile(1373242) returns a negative length,
        /// OverflowException leaves this getter before any IconSettings is made.
        /// </summary>
        public static AssemblyDesigner NavigateActivity
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373238) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373242)];
                QueueHelper.BuildFile(outline, 1373246);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400359);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// A zero length still creates an empty array, so the outline passed to BuildFile and to
        /// the resolver is never null.
        /// </summary>
        public static AssemblyDesigner UpdateIcon
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373279) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373283)];
                QueueHelper.BuildFile(outline, 1373287);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400386);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile shape. The flag key 1373320 sits 41 above UpdateIcon's, and resource key
        /// 400413 keeps the 27 step.
        /// </summary>
        public static AssemblyDesigner OrderDisk
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373320) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373324)];
                QueueHelper.BuildFile(outline, 1373328);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400413);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Each getter creates its own resolver, array and settings. Nothing built here is shared
        /// with neighbouring getters or reused across reads.
        /// </summary>
        public static AssemblyDesigner CopyCondition
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373361) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373365)];
                QueueHelper.BuildFile(outline, 1373369);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400440);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Same three-lookup shape. The resolver flag is false only when SearchFile(1373402)
        /// returns exactly 0.
        /// </summary>
        public static AssemblyDesigner ReplaceLine
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373402) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373406)];
                QueueHelper.BuildFile(outline, 1373410);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400467);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Last getter before the first two-slot form. The next key block begins 41 higher at
        /// 1373484, matching the gap after every BuildFile getter.
        /// </summary>
        public static AssemblyDesigner IncreaseBitmap
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373443) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373447)];
                QueueHelper.BuildFile(outline, 1373451);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400494);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// First getter that sets array slots directly instead of calling BuildFile. Its keys run
        /// from 1373484 (flag) to +4 (length), +8 and +20 (indices), and +12 and +24 (values).
        /// </summary>
        public static AssemblyDesigner OrderTemplate
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373484) != 0);
                // The length read here must exceed both indices looked up below. A length of 0, or
                // any index outside 0 to length-1, makes the following assignment throw
                // IndexOutOfRangeException, and the getter returns nothing.
                double[] outline = new double[QueueHelper.SearchFile(1373488)];
                // C# evaluates the index expression before the right-hand side, so
                // SearchFile(1373492) runs before ToggleAssistant(1373496). Slots that neither
                // index names keep 0.0.
                outline[QueueHelper.SearchFile(1373492)] = QueueHelper.ToggleAssistant(1373496);
                // If both index keys yield the same index, this second write replaces the first
                // value in that slot.
                outline[QueueHelper.SearchFile(1373504)] = QueueHelper.ToggleAssistant(1373508);
                // The resolver receives the array only after both writes have succeeded.
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400521);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// Two-slot form. Its first key, 1373516, is 32 above OrderTemplate's, the gap that follows
        /// every two-slot getter here. From this getter on, the resource keys step by 29 (400521 to
        /// 400550).
        /// </summary>
        public static AssemblyDesigner DetachPackage
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373516) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373520)];
                outline[QueueHelper.SearchFile(1373524)] = QueueHelper.ToggleAssistant(1373528);
                outline[QueueHelper.SearchFile(1373536)] = QueueHelper.ToggleAssistant(1373540);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400550);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// Two-slot form with keys 1373548 to 1373572. Both indices must fall inside the length
        /// read from 1373552, or the getter throws.
        /// </summary>
        public static AssemblyDesigner PrintToolbar
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373548) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373552)];
                outline[QueueHelper.SearchFile(1373556)] = QueueHelper.ToggleAssistant(1373560);
                outline[QueueHelper.SearchFile(1373568)] = QueueHelper.ToggleAssistant(1373572);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400579);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// Two-slot form. Only the slots named by SearchFile(1373588) and SearchFile(1373600)
        /// receive values, and every other element remains 0.0.
        /// </summary>
        public static AssemblyDesigner CopyAddin
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373580) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373584)];
                outline[QueueHelper.SearchFile(1373588)] = QueueHelper.ToggleAssistant(1373592);
                outline[QueueHelper.SearchFile(1373600)] = QueueHelper.ToggleAssistant(1373604);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400608);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// Two-slot form. If SearchFile(1373620) and SearchFile(1373632) return the same index, the
        /// value from ToggleAssistant(1373636) overwrites the one from ToggleAssistant(1373624).
        /// </summary>
        public static AssemblyDesigner DeleteDisk
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373612) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373616)];
                outline[QueueHelper.SearchFile(1373620)] = QueueHelper.ToggleAssistant(1373624);
                outline[QueueHelper.SearchFile(1373632)] = QueueHelper.ToggleAssistant(1373636);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400637);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// Two-slot form. A new array is made on each read, so writes made during one read never
        /// reach another designer.
        /// </summary>
        public static AssemblyDesigner DisposeRegistry
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373644) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373648)];
                outline[QueueHelper.SearchFile(1373652)] = QueueHelper.ToggleAssistant(1373656);
                outline[QueueHelper.SearchFile(1373664)] = QueueHelper.ToggleAssistant(1373668);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400666);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// Back to the BuildFile form after a run of two-slot getters. Its first key, 1373676, is
        /// 32 above DisposeRegistry's 1373644.
        /// </summary>
        public static AssemblyDesigner ClosePage
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373676) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373680)];
                QueueHelper.BuildFile(outline, 1373684);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400695);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Two-slot form starting 41 above ClosePage, as after any BuildFile getter. Resource key
        /// 400724 is 29 above ClosePage's 400695.
        /// </summary>
        public static AssemblyDesigner LoadAddin
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373717) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373721)];
                outline[QueueHelper.SearchFile(1373725)] = QueueHelper.ToggleAssistant(1373729);
                outline[QueueHelper.SearchFile(1373737)] = QueueHelper.ToggleAssistant(1373741);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400724);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// Two-slot form. Within each assignment the index lookup runs before the value lookup,
        /// giving the call order SearchFile(1373757), ToggleAssistant(1373761),
        /// SearchFile(1373769), ToggleAssistant(1373773).
        /// </summary>
        public static AssemblyDesigner NavigatePath
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373749) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373753)];
                outline[QueueHelper.SearchFile(1373757)] = QueueHelper.ToggleAssistant(1373761);
                outline[QueueHelper.SearchFile(1373769)] = QueueHelper.ToggleAssistant(1373773);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400753);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// Two-slot form. A negative index from SearchFile(1373789) throws IndexOutOfRangeException
        /// just as an index past the end does.
        /// </summary>
        public static AssemblyDesigner DetachConfig
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373781) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373785)];
                outline[QueueHelper.SearchFile(1373789)] = QueueHelper.ToggleAssistant(1373793);
                outline[QueueHelper.SearchFile(1373801)] = QueueHelper.ToggleAssistant(1373805);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400782);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// Two-slot form and the last before ExtractToolbar. The following block starts 32 higher,
        /// at 1373845.
        /// </summary>
        public static AssemblyDesigner DisconnectClient
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373813) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373817)];
                outline[QueueHelper.SearchFile(1373821)] = QueueHelper.ToggleAssistant(1373825);
                outline[QueueHelper.SearchFile(1373833)] = QueueHelper.ToggleAssistant(1373837);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400811);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// BuildFile form. Fill key 1373853 is 8 above the flag key and 4 above the length key, the
        /// same offsets every BuildFile getter here uses.
        /// </summary>
        public static AssemblyDesigner ExtractToolbar
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373845) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373849)];
                QueueHelper.BuildFile(outline, 1373853);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400840);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile form. An exception from any lookup or from BuildFile propagates out of the
        /// getter, so no partly built designer is ever returned.
        /// </summary>
        public static AssemblyDesigner CheckVector
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373886) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373890)];
                QueueHelper.BuildFile(outline, 1373894);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400869);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile form. Because the fill call cannot resize the array, the number of elements
        /// BuildFile can touch is fixed by SearchFile(1373931).
        /// </summary>
        public static AssemblyDesigner DetachDirectory
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373927) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373931)];
                QueueHelper.BuildFile(outline, 1373935);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400898);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Two-slot form beginning 41 after DetachDirectory's first key. The 41 or 32 gap depends
        /// on the shape of the previous getter, not of this one.
        /// </summary>
        public static AssemblyDesigner SavePlugin
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1373968) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1373972)];
                outline[QueueHelper.SearchFile(1373976)] = QueueHelper.ToggleAssistant(1373980);
                outline[QueueHelper.SearchFile(1373988)] = QueueHelper.ToggleAssistant(1373992);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400927);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Two-slot form. The flag lookup runs first, so if it throws, the getter stops before any
        /// array is allocated.
        /// </summary>
        public static AssemblyDesigner AddCommand
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374000) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374004)];
                outline[QueueHelper.SearchFile(1374008)] = QueueHelper.ToggleAssistant(1374012);
                outline[QueueHelper.SearchFile(1374020)] = QueueHelper.ToggleAssistant(1374024);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400956);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Two-slot form. The element values come from ToggleAssistant, not SearchFile, and are
        /// stored as doubles in the outline.
        /// </summary>
        public static AssemblyDesigner ResolveSolution
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374032) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374036)];
                outline[QueueHelper.SearchFile(1374040)] = QueueHelper.ToggleAssistant(1374044);
                outline[QueueHelper.SearchFile(1374052)] = QueueHelper.ToggleAssistant(1374056);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(400985);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile form, reached 32 after ResolveSolution. Length key 1374068 decides how many
        /// elements BuildFile can fill.
        /// </summary>
        public static AssemblyDesigner ReplaceTextFile
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374064) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374068)];
                QueueHelper.BuildFile(outline, 1374072);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401014);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile form. Everything the designer gets from this getter arrives through the single
        /// IconSettings argument.
        /// </summary>
        public static AssemblyDesigner EditNode
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374105) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374109)];
                QueueHelper.BuildFile(outline, 1374113);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401043);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile form. LoadOutline is set before the IconSettings is created, so the resolver
        /// is complete by the time DisableAddin refers to it.
        /// </summary>
        public static AssemblyDesigner CopyDomain
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374146) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374150)];
                QueueHelper.BuildFile(outline, 1374154);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401072);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile form and the last in its run. The two-slot DisableToolbox follows 41 keys
        /// later, at 1374228.
        /// </summary>
        public static AssemblyDesigner ResolveStream
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374187) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374191)];
                QueueHelper.BuildFile(outline, 1374195);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401101);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Two-slot form. With a length of 1, both indices must be 0, and the second write replaces
        /// the first.
        /// </summary>
        public static AssemblyDesigner DisableToolbox
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374228) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374232)];
                outline[QueueHelper.SearchFile(1374236)] = QueueHelper.ToggleAssistant(1374240);
                outline[QueueHelper.SearchFile(1374248)] = QueueHelper.ToggleAssistant(1374252);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401130);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// Two-slot form. With a length of 3 and indices 0 and 2, the array ends up as [first
        /// value, 0.0, second value].
        /// </summary>
        public static AssemblyDesigner CleanDevice
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374260) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374264)];
                outline[QueueHelper.SearchFile(1374268)] = QueueHelper.ToggleAssistant(1374272);
                outline[QueueHelper.SearchFile(1374280)] = QueueHelper.ToggleAssistant(1374284);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401159);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// Two-slot form. Resource key 401188 continues the 29 step from CleanDevice's 401159.
        /// </summary>
        public static AssemblyDesigner ReplaceStream
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374292) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374296)];
                outline[QueueHelper.SearchFile(1374300)] = QueueHelper.ToggleAssistant(1374304);
                outline[QueueHelper.SearchFile(1374312)] = QueueHelper.ToggleAssistant(1374316);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401188);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// BuildFile form following a two-slot run, hence the 32 gap from 1374292 to 1374324.
        /// </summary>
        public static AssemblyDesigner ResolveConnection
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374324) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374328)];
                QueueHelper.BuildFile(outline, 1374332);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401217);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile form. The property has only a getter, so callers cannot assign it, and each
        /// read returns a freshly built designer.
        /// </summary>
        public static AssemblyDesigner PublishToolbar
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374365) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374369)];
                QueueHelper.BuildFile(outline, 1374373);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401246);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile form. The flag lookup is independent of the array, so the resolver can be
        /// flagged true with an empty outline or false with a filled one.
        /// </summary>
        public static AssemblyDesigner ViewLine
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374406) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374410)];
                QueueHelper.BuildFile(outline, 1374414);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401275);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile form and the last before UncheckDatabase, which starts 41 higher. Resource key
        /// 401304 keeps the 29 step.
        /// </summary>
        public static AssemblyDesigner DisableCondition
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374447) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374451)];
                QueueHelper.BuildFile(outline, 1374455);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401304);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Two-slot form. The index keys sit at +8 and +20 from 1374488, and the value keys at +12
        /// and +24.
        /// </summary>
        public static AssemblyDesigner UncheckDatabase
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374488) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374492)];
                outline[QueueHelper.SearchFile(1374496)] = QueueHelper.ToggleAssistant(1374500);
                outline[QueueHelper.SearchFile(1374508)] = QueueHelper.ToggleAssistant(1374512);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401333);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// Two-slot form. The two looked-up indices are not compared with each other or with the
        /// length before writing; the array bounds check is what stops an out-of-range write.
        /// </summary>
        public static AssemblyDesigner ViewReference
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374520) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374524)];
                outline[QueueHelper.SearchFile(1374528)] = QueueHelper.ToggleAssistant(1374532);
                outline[QueueHelper.SearchFile(1374540)] = QueueHelper.ToggleAssistant(1374544);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401362);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// BuildFile form ending a two-slot run, so its first key, 1374552, is 32 above
        /// ViewReference's.
        /// </summary>
        public static AssemblyDesigner AddActivity
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374552) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374556)];
                QueueHelper.BuildFile(outline, 1374560);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401391);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile form. The designer is constructed only after both settings properties are set,
        /// with ChangeResource assigned first.
        /// </summary>
        public static AssemblyDesigner OrderActivity
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374593) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374597)];
                QueueHelper.BuildFile(outline, 1374601);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401420);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile form. Like every getter here it is static, so no AssemblyDesigner instance is
        /// needed to read it.
        /// </summary>
        public static AssemblyDesigner ClonePath
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374634) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374638)];
                QueueHelper.BuildFile(outline, 1374642);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401449);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile form. Its keys are 41 above ClonePath's 1374634, and its resource key is 29
        /// above ClonePath's 401449.
        /// </summary>
        public static AssemblyDesigner NavigateVector
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374675) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374679)];
                QueueHelper.BuildFile(outline, 1374683);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401478);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// BuildFile form and the last before a run of six two-slot getters that ends with
        /// FindControl.
        /// </summary>
        public static AssemblyDesigner UnregisterFunction
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374716) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374720)];
                QueueHelper.BuildFile(outline, 1374724);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401507);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Two-slot form. Its first key, 1374757, is 41 above UnregisterFunction's, as after any
        /// BuildFile getter.
        /// </summary>
        public static AssemblyDesigner SearchAction
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374757) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374761)];
                outline[QueueHelper.SearchFile(1374765)] = QueueHelper.ToggleAssistant(1374769);
                outline[QueueHelper.SearchFile(1374777)] = QueueHelper.ToggleAssistant(1374781);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401536);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Two-slot form. If SearchFile(1374793) returns 1 and either index is 1, the write throws
        /// IndexOutOfRangeException, because the only valid index is 0.
        /// </summary>
        public static AssemblyDesigner ListActivator
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374789) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374793)];
                outline[QueueHelper.SearchFile(1374797)] = QueueHelper.ToggleAssistant(1374801);
                outline[QueueHelper.SearchFile(1374809)] = QueueHelper.ToggleAssistant(1374813);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401565);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Two-slot form. Since no other slot is written, the outline handed on holds at most two
        /// values that differ from 0.0.
        /// </summary>
        public static AssemblyDesigner UncheckResource
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374821) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374825)];
                outline[QueueHelper.SearchFile(1374829)] = QueueHelper.ToggleAssistant(1374833);
                outline[QueueHelper.SearchFile(1374841)] = QueueHelper.ToggleAssistant(1374845);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401594);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Two-slot form. A read that throws midway leaves nothing behind, because the partly
        /// filled array and the resolver are only locals.
        /// </summary>
        public static AssemblyDesigner BuildQueue
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374853) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374857)];
                outline[QueueHelper.SearchFile(1374861)] = QueueHelper.ToggleAssistant(1374865);
                outline[QueueHelper.SearchFile(1374873)] = QueueHelper.ToggleAssistant(1374877);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401623);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }
        /// <summary>
        /// Two-slot form. Resource key 401652 is 29 above BuildQueue's 401623.
        /// </summary>
        public static AssemblyDesigner UncheckMenuItem
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374885) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374889)];
                outline[QueueHelper.SearchFile(1374893)] = QueueHelper.ToggleAssistant(1374897);
                outline[QueueHelper.SearchFile(1374905)] = QueueHelper.ToggleAssistant(1374909);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401652);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

        /// <summary>
        /// Last getter in the file, in the two-slot form. It holds the highest keys here: 1374917
        /// to 1374941, with resource key 401681.
        /// </summary>
        public static AssemblyDesigner FindControl
        {
            get
            {
                DockingPaneResolver _ = new DockingPaneResolver(QueueHelper.SearchFile(1374917) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1374921)];
                outline[QueueHelper.SearchFile(1374925)] = QueueHelper.ToggleAssistant(1374929);
                outline[QueueHelper.SearchFile(1374937)] = QueueHelper.ToggleAssistant(1374941);
                _.LoadOutline = outline;
                IconSettings _i = new IconSettings();
                _i.ChangeResource = LineManager.ExtractControl(401681);
                _i.DisableAddin = _;
                return new AssemblyDesigner(_i);
            }
        }

    }
}
