/*
 * Supplies a catalogue of ready-made AssemblyDesigner objects, one per static property, each built
 * from keyed integer lookups. Every getter follows the same path. A DockingPaneResolver is made
 * from a flag lookup, and a double array of looked-up length is filled either slot by slot through
 * QueueHelper.ToggleAssistant or in one call to QueueHelper.BuildFile. The array becomes the
 * resolver's LoadOutline, and the resolver goes into an IconSettings together with a resource from
 * LineManager.ExtractControl before being passed to the AssemblyDesigner constructor. Nothing is
 * cached, so each read builds new objects. The getters differ only in their integer keys and in
 * which of three fill shapes they use: one indexed slot, two indexed slots, or a bulk BuildFile
 * call.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public partial class AssemblyDesigner : MenuItemFactory
    {
        /// <summary>
        /// CleanPackage uses the single-slot shape: exactly one outline entry is set from a
        /// ToggleAssistant lookup and every other entry stays 0.0, then the resolver and a
        /// separately keyed resource are wrapped in IconSettings.
        /// </summary>
        public static AssemblyDesigner CleanPackage
        {
            get
            {
                // The resolver flag is true exactly when the looked-up integer is nonzero, so any
                // nonzero result, negative included, counts as true.
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345702) != 0);
                // The length comes from a lookup rather than a literal; a negative result makes
                // the allocation throw OverflowException, and a zero result gives an empty array
                // on which the indexed store below throws IndexOutOfRangeException.
                double[] outline = new double[QueueHelper.SearchFile(1345706)];
                // Only the slot chosen by the index lookup is written and all others keep the
                // default 0.0 from allocation; for example, a length of 3 and an index of 1 would
                // give the outline {0, v, 0}, with v the ToggleAssistant result.
                outline[QueueHelper.SearchFile(1345710)] = QueueHelper.ToggleAssistant(1345714);
                // The array is complete before it is handed over, so whatever the LoadOutline
                // setter does with it sees the final values rather than a half-filled array.
                resolver.LoadOutline = outline;
                // IconSettings is built only after the outline is finished, so an exception in any
                // lookup above escapes before any settings or designer object exists.
                IconSettings settings = new IconSettings();
                // ChangeResource is resolved through LineManager with its own key, independent of
                // the QueueHelper keys that shape the outline.
                settings.ChangeResource = LineManager.ExtractControl(379473);
                settings.DisableAddin = resolver;
                // A new AssemblyDesigner is built on every read, so two reads of this property
                // return different instances; a caller that needs one shared object should keep
                // the returned reference instead of reading the property again.
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// DisposeActivity uses the two-slot shape, writing two outline entries before the array
        /// goes to the resolver; resolver flag, resource lookup and construction match the
        /// single-slot getters.
        /// </summary>
        public static AssemblyDesigner DisposeActivity
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345722) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1345726)];
                // Each store indexes with its own lookup result, so both indices must be below the
                // looked-up length, or the getter throws IndexOutOfRangeException before returning
                // anything.
                outline[QueueHelper.SearchFile(1345730)] = QueueHelper.ToggleAssistant(1345734);
                // If this index lookup returned the same value as the previous one, this store
                // would overwrite the earlier value and leave a single set entry; the order of the
                // two stores decides which value survives.
                outline[QueueHelper.SearchFile(1345742)] = QueueHelper.ToggleAssistant(1345746);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379500);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// FormatPlugin uses the two-slot shape; for example, a length of 4, indices 0 and 2 and
        /// values a and b would yield the outline {a, 0, b, 0}, with untouched slots left at 0.0.
        /// </summary>
        public static AssemblyDesigner FormatPlugin
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345754) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1345758)];
                outline[QueueHelper.SearchFile(1345762)] = QueueHelper.ToggleAssistant(1345766);
                outline[QueueHelper.SearchFile(1345774)] = QueueHelper.ToggleAssistant(1345778);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379527);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// ViewTemplate has the same single-slot structure as CleanPackage and differs only in its
        /// keys, so a change to the build steps of one getter has to be repeated in every getter
        /// that shares its shape.
        /// </summary>
        public static AssemblyDesigner ViewTemplate
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345786) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1345790)];
                outline[QueueHelper.SearchFile(1345794)] = QueueHelper.ToggleAssistant(1345798);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379554);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// TestGroup is the first getter with the bulk shape: instead of indexed stores, the whole
        /// array is handed to QueueHelper.BuildFile together with a key.
        /// </summary>
        public static AssemblyDesigner TestGroup
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345806) != 0);
                // BuildFile receives an array that is already sized by this lookup, and it cannot
                // resize it, so the outline length is fixed here.
                double[] outline = new double[QueueHelper.SearchFile(1345810)];
                // Because outline is passed by value rather than by ref, BuildFile can change the
                // array's entries but cannot replace the array itself; whatever it writes is what
                // LoadOutline receives on the next line.
                QueueHelper.BuildFile(outline, 1345814);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379581);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// ChangeLine uses the bulk BuildFile shape, like TestGroup; only its flag, length, fill
        /// and resource keys differ.
        /// </summary>
        public static AssemblyDesigner ChangeLine
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345847) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1345851)];
                // Entries that BuildFile does not set keep the 0.0 they had when the array was
                // allocated.
                QueueHelper.BuildFile(outline, 1345855);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379608);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// ConnectFunction uses the bulk shape; the outline is filled by one BuildFile call and
        /// then attached to the resolver, and the resolver is attached to the settings.
        /// </summary>
        public static AssemblyDesigner ConnectFunction
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345888) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1345892)];
                QueueHelper.BuildFile(outline, 1345896);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379635);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// SaveVector uses the single-slot shape: one ToggleAssistant value at one looked-up index,
        /// with every other slot of the outline left at 0.0.
        /// </summary>
        public static AssemblyDesigner SaveVector
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345929) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1345933)];
                // The index lookup runs before ToggleAssistant, because C# evaluates the array
                // index of an assignment target before the right-hand side; if the index is out of
                // range, the exception comes only after both lookups have run.
                outline[QueueHelper.SearchFile(1345937)] = QueueHelper.ToggleAssistant(1345941);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379662);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// HideQueue uses the two-slot shape; both entries are set before LoadOutline is assigned,
        /// so the resolver never holds an outline with only one of them written.
        /// </summary>
        public static AssemblyDesigner HideQueue
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345949) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1345953)];
                outline[QueueHelper.SearchFile(1345957)] = QueueHelper.ToggleAssistant(1345961);
                outline[QueueHelper.SearchFile(1345969)] = QueueHelper.ToggleAssistant(1345973);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379689);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// LoadPciture uses the two-slot shape, with two ToggleAssistant values placed at two
        /// looked-up indices of an array whose length is also looked up.
        /// </summary>
        public static AssemblyDesigner LoadPciture
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1345981) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1345985)];
                outline[QueueHelper.SearchFile(1345989)] = QueueHelper.ToggleAssistant(1345993);
                outline[QueueHelper.SearchFile(1346001)] = QueueHelper.ToggleAssistant(1346005);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379716);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// ProcessImage uses the two-slot shape; a length lookup of 1 would leave room for only one
        /// index, so the second store would throw unless both indices resolve to 0.
        /// </summary>
        public static AssemblyDesigner ProcessImage
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346013) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346017)];
                outline[QueueHelper.SearchFile(1346021)] = QueueHelper.ToggleAssistant(1346025);
                outline[QueueHelper.SearchFile(1346033)] = QueueHelper.ToggleAssistant(1346037);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379743);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// SelectPage uses the bulk shape, delegating the whole fill of the outline to
        /// QueueHelper.BuildFile.
        /// </summary>
        public static AssemblyDesigner SelectPage
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346045) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346049)];
                QueueHelper.BuildFile(outline, 1346053);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379770);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// JoinNode uses the bulk shape; as in every getter, the resolver is fully set up before it
        /// is assigned to DisableAddin.
        /// </summary>
        public static AssemblyDesigner JoinNode
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346086) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346090)];
                QueueHelper.BuildFile(outline, 1346094);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379797);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// BuildBookmark uses the two-slot shape; the resulting designer carries one resolver whose
        /// outline holds at most two values that differ from 0.0.
        /// </summary>
        public static AssemblyDesigner BuildBookmark
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346127) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346131)];
                outline[QueueHelper.SearchFile(1346135)] = QueueHelper.ToggleAssistant(1346139);
                outline[QueueHelper.SearchFile(1346147)] = QueueHelper.ToggleAssistant(1346151);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379824);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// ProcessCondition uses the two-slot shape, following the same four steps as the other
        /// getters: flag, sized outline, settings, constructor.
        /// </summary>
        public static AssemblyDesigner ProcessCondition
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346159) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346163)];
                outline[QueueHelper.SearchFile(1346167)] = QueueHelper.ToggleAssistant(1346171);
                outline[QueueHelper.SearchFile(1346179)] = QueueHelper.ToggleAssistant(1346183);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379851);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// SearchDeployment uses the two-slot shape; each read allocates a fresh outline array, so
        /// changes made to one returned designer's outline cannot reach a later read.
        /// </summary>
        public static AssemblyDesigner SearchDeployment
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346191) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346195)];
                outline[QueueHelper.SearchFile(1346199)] = QueueHelper.ToggleAssistant(1346203);
                outline[QueueHelper.SearchFile(1346211)] = QueueHelper.ToggleAssistant(1346215);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379878);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// OrderStore uses the two-slot shape; the index keys are separate lookups, so nothing in
        /// this getter ties them to the looked-up length except the runtime bounds check.
        /// </summary>
        public static AssemblyDesigner OrderStore
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346223) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346227)];
                outline[QueueHelper.SearchFile(1346231)] = QueueHelper.ToggleAssistant(1346235);
                outline[QueueHelper.SearchFile(1346243)] = QueueHelper.ToggleAssistant(1346247);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379905);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// UpdateServer uses the two-slot shape; its result depends only on what the lookup calls
        /// return for its keys, since the getter keeps no state of its own.
        /// </summary>
        public static AssemblyDesigner UpdateServer
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346255) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346259)];
                outline[QueueHelper.SearchFile(1346263)] = QueueHelper.ToggleAssistant(1346267);
                outline[QueueHelper.SearchFile(1346275)] = QueueHelper.ToggleAssistant(1346279);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379932);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// DisconnectAddin uses the bulk shape: a sized outline is passed to BuildFile and then
        /// handed to the resolver.
        /// </summary>
        public static AssemblyDesigner DisconnectAddin
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346287) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346291)];
                QueueHelper.BuildFile(outline, 1346295);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379959);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// ShowProject uses the bulk shape, like DisconnectAddin, and differs only in the keys
        /// passed to each lookup.
        /// </summary>
        public static AssemblyDesigner ShowProject
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346328) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346332)];
                QueueHelper.BuildFile(outline, 1346336);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(379986);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// CleanPage uses the two-slot shape; the two ToggleAssistant results are stored in the
        /// order written, which matters only when both indices coincide.
        /// </summary>
        public static AssemblyDesigner CleanPage
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346369) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346373)];
                outline[QueueHelper.SearchFile(1346377)] = QueueHelper.ToggleAssistant(1346381);
                outline[QueueHelper.SearchFile(1346389)] = QueueHelper.ToggleAssistant(1346393);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380013);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// DetachContext uses the two-slot shape; its resource key goes to
        /// LineManager.ExtractControl, not to QueueHelper.
        /// </summary>
        public static AssemblyDesigner DetachContext
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346401) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346405)];
                outline[QueueHelper.SearchFile(1346409)] = QueueHelper.ToggleAssistant(1346413);
                outline[QueueHelper.SearchFile(1346421)] = QueueHelper.ToggleAssistant(1346425);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380042);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// NavigateResource uses the two-slot shape; a zero flag lookup makes the resolver flag
        /// false without changing how the outline is built.
        /// </summary>
        public static AssemblyDesigner NavigateResource
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346433) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346437)];
                outline[QueueHelper.SearchFile(1346441)] = QueueHelper.ToggleAssistant(1346445);
                outline[QueueHelper.SearchFile(1346453)] = QueueHelper.ToggleAssistant(1346457);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380071);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// DeleteAssistant uses the two-slot shape; if any lookup throws, the exception leaves the
        /// getter and no AssemblyDesigner is returned.
        /// </summary>
        public static AssemblyDesigner DeleteAssistant
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346465) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346469)];
                outline[QueueHelper.SearchFile(1346473)] = QueueHelper.ToggleAssistant(1346477);
                outline[QueueHelper.SearchFile(1346485)] = QueueHelper.ToggleAssistant(1346489);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380100);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// ShowPackage uses the two-slot shape, assembling its resolver, outline and settings fresh
        /// on each access.
        /// </summary>
        public static AssemblyDesigner ShowPackage
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346497) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346501)];
                outline[QueueHelper.SearchFile(1346505)] = QueueHelper.ToggleAssistant(1346509);
                outline[QueueHelper.SearchFile(1346517)] = QueueHelper.ToggleAssistant(1346521);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380129);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// DeleteConfig uses the bulk shape; BuildFile sees the array at its allocated length, with
        /// every entry at 0.0 until it writes them.
        /// </summary>
        public static AssemblyDesigner DeleteConfig
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346529) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346533)];
                QueueHelper.BuildFile(outline, 1346537);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380158);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// ReduceServer uses the bulk shape; because the array reference is kept in outline, the
        /// values set by BuildFile reach LoadOutline without any return value.
        /// </summary>
        public static AssemblyDesigner ReduceServer
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346570) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346574)];
                QueueHelper.BuildFile(outline, 1346578);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380187);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// OpenLine uses the two-slot shape; both indices must lie within 0 to length minus 1 for
        /// the getter to complete.
        /// </summary>
        public static AssemblyDesigner OpenLine
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346611) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346615)];
                outline[QueueHelper.SearchFile(1346619)] = QueueHelper.ToggleAssistant(1346623);
                outline[QueueHelper.SearchFile(1346631)] = QueueHelper.ToggleAssistant(1346635);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380216);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// ProcessStream uses the two-slot shape; the IconSettings it builds references the
        /// resolver, which references the outline, so the returned designer reaches all three
        /// objects made here.
        /// </summary>
        public static AssemblyDesigner ProcessStream
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346643) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346647)];
                outline[QueueHelper.SearchFile(1346651)] = QueueHelper.ToggleAssistant(1346655);
                outline[QueueHelper.SearchFile(1346663)] = QueueHelper.ToggleAssistant(1346667);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380243);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// SortDialog uses the two-slot shape, with untouched outline slots left at the default
        /// 0.0.
        /// </summary>
        public static AssemblyDesigner SortDialog
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346675) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346679)];
                outline[QueueHelper.SearchFile(1346683)] = QueueHelper.ToggleAssistant(1346687);
                outline[QueueHelper.SearchFile(1346695)] = QueueHelper.ToggleAssistant(1346699);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380270);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// BatchBuildAssistant uses the two-slot shape; like every getter here, it exposes only a
        /// getter, so callers cannot replace the entry and can only read a freshly built one.
        /// </summary>
        public static AssemblyDesigner BatchBuildAssistant
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346707) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346711)];
                outline[QueueHelper.SearchFile(1346715)] = QueueHelper.ToggleAssistant(1346719);
                outline[QueueHelper.SearchFile(1346727)] = QueueHelper.ToggleAssistant(1346731);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380297);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// UpdateContext uses the two-slot shape; its flag, length, indices, values and resource
        /// each come from a distinct key.
        /// </summary>
        public static AssemblyDesigner UpdateContext
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346739) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346743)];
                outline[QueueHelper.SearchFile(1346747)] = QueueHelper.ToggleAssistant(1346751);
                outline[QueueHelper.SearchFile(1346759)] = QueueHelper.ToggleAssistant(1346763);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380324);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// ConnectDeployment uses the bulk shape, handing the sized outline to BuildFile before the
        /// resolver takes it.
        /// </summary>
        public static AssemblyDesigner ConnectDeployment
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346771) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346775)];
                QueueHelper.BuildFile(outline, 1346779);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380351);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// DisconnectBuilder uses the bulk shape; the outline length is fixed by the lookup above
        /// the BuildFile call, not by BuildFile.
        /// </summary>
        public static AssemblyDesigner DisconnectBuilder
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346812) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346816)];
                QueueHelper.BuildFile(outline, 1346820);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380378);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// QuoteToolbar uses the two-slot shape; with a length of 2 and indices 1 and 0, values a
        /// then b would give the outline {b, a}.
        /// </summary>
        public static AssemblyDesigner QuoteToolbar
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346853) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346857)];
                outline[QueueHelper.SearchFile(1346861)] = QueueHelper.ToggleAssistant(1346865);
                outline[QueueHelper.SearchFile(1346873)] = QueueHelper.ToggleAssistant(1346877);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380405);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// RebuildNetwork uses the two-slot shape; each of the two stores is bounds-checked on its
        /// own, so a valid first index does not protect the second store.
        /// </summary>
        public static AssemblyDesigner RebuildNetwork
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346885) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346889)];
                outline[QueueHelper.SearchFile(1346893)] = QueueHelper.ToggleAssistant(1346897);
                outline[QueueHelper.SearchFile(1346905)] = QueueHelper.ToggleAssistant(1346909);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380432);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// RebuildForm uses the two-slot shape; the outline is assigned to the resolver only after
        /// both stores succeed.
        /// </summary>
        public static AssemblyDesigner RebuildForm
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346917) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346921)];
                outline[QueueHelper.SearchFile(1346925)] = QueueHelper.ToggleAssistant(1346929);
                outline[QueueHelper.SearchFile(1346937)] = QueueHelper.ToggleAssistant(1346941);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380459);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// RebuildBuilder uses the two-slot shape, identical in structure to RebuildForm apart from
        /// its keys.
        /// </summary>
        public static AssemblyDesigner RebuildBuilder
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346949) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346953)];
                outline[QueueHelper.SearchFile(1346957)] = QueueHelper.ToggleAssistant(1346961);
                outline[QueueHelper.SearchFile(1346969)] = QueueHelper.ToggleAssistant(1346973);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380486);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// IncreaseLine uses the two-slot shape; the array is local to this call until LoadOutline
        /// receives it.
        /// </summary>
        public static AssemblyDesigner IncreaseLine
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1346981) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1346985)];
                outline[QueueHelper.SearchFile(1346989)] = QueueHelper.ToggleAssistant(1346993);
                outline[QueueHelper.SearchFile(1347001)] = QueueHelper.ToggleAssistant(1347005);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380513);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// EnableAddin uses the bulk shape; as in the other bulk getters, no indexed store appears
        /// here, so range handling depends on what BuildFile does with the array it is given.
        /// </summary>
        public static AssemblyDesigner EnableAddin
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347013) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347017)];
                QueueHelper.BuildFile(outline, 1347021);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380540);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// DeployPane uses the two-slot shape, writing two looked-up values before the outline is
        /// attached.
        /// </summary>
        public static AssemblyDesigner DeployPane
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347054) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347058)];
                outline[QueueHelper.SearchFile(1347062)] = QueueHelper.ToggleAssistant(1347066);
                outline[QueueHelper.SearchFile(1347074)] = QueueHelper.ToggleAssistant(1347078);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380567);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// EnableVector uses the two-slot shape; a negative length lookup makes the allocation
        /// throw before either store runs.
        /// </summary>
        public static AssemblyDesigner EnableVector
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347086) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347090)];
                outline[QueueHelper.SearchFile(1347094)] = QueueHelper.ToggleAssistant(1347098);
                outline[QueueHelper.SearchFile(1347106)] = QueueHelper.ToggleAssistant(1347110);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380594);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// ReplaceComponent uses the two-slot shape; the designer it returns wraps its own settings
        /// object, not one shared with other properties.
        /// </summary>
        public static AssemblyDesigner ReplaceComponent
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347118) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347122)];
                outline[QueueHelper.SearchFile(1347126)] = QueueHelper.ToggleAssistant(1347130);
                outline[QueueHelper.SearchFile(1347138)] = QueueHelper.ToggleAssistant(1347142);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380621);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// IncreaseNode uses the bulk shape; BuildFile fills the outline through the shared array
        /// reference.
        /// </summary>
        public static AssemblyDesigner IncreaseNode
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347150) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347154)];
                QueueHelper.BuildFile(outline, 1347158);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380648);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// CheckOptions uses the bulk shape, following the same allocate, fill, attach and wrap
        /// order as IncreaseNode.
        /// </summary>
        public static AssemblyDesigner CheckOptions
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347191) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347195)];
                QueueHelper.BuildFile(outline, 1347199);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380675);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// DeletePlugin uses the bulk shape; the flag lookup runs first, so its result is fixed
        /// before the outline is allocated or filled.
        /// </summary>
        public static AssemblyDesigner DeletePlugin
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347232) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347236)];
                QueueHelper.BuildFile(outline, 1347240);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380702);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// SortSolution uses the bulk shape, differing from the neighbouring bulk getters only in
        /// its keys.
        /// </summary>
        public static AssemblyDesigner SortSolution
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347273) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347277)];
                QueueHelper.BuildFile(outline, 1347281);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380729);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// InsertConnection uses the two-slot shape; as everywhere here, each index lookup is
        /// evaluated before the ToggleAssistant call whose result is stored in that slot.
        /// </summary>
        public static AssemblyDesigner InsertConnection
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347314) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347318)];
                outline[QueueHelper.SearchFile(1347322)] = QueueHelper.ToggleAssistant(1347326);
                outline[QueueHelper.SearchFile(1347334)] = QueueHelper.ToggleAssistant(1347338);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380756);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }

        /// <summary>
        /// ResolveFile uses the two-slot shape, building a fresh resolver, outline, settings and
        /// designer on every read, like every other property in this class.
        /// </summary>
        public static AssemblyDesigner ResolveFile
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1347346) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1347350)];
                outline[QueueHelper.SearchFile(1347354)] = QueueHelper.ToggleAssistant(1347358);
                outline[QueueHelper.SearchFile(1347366)] = QueueHelper.ToggleAssistant(1347370);
                resolver.LoadOutline = outline;
                IconSettings settings = new IconSettings();
                settings.ChangeResource = LineManager.ExtractControl(380785);
                settings.DisableAddin = resolver;
                return new AssemblyDesigner(settings);
            }
        }
    }
}
