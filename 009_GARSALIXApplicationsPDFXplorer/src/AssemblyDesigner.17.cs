/*
 * Builds ready-made AssemblyDesigner instances, one per static read-only property, each getter
 * assembling its object from scratch on every read. Every getter follows the same path. It asks
 * QueueHelper.SearchFile for a flag and an array length. It then fills a double array, either slot
 * by slot with QueueHelper.ToggleAssistant values or in a single QueueHelper.BuildFile call. That
 * array goes to a new DockingPaneResolver, and the resolver and a LineManager.ExtractControl
 * result are wrapped in an IconSettings that is passed to the AssemblyDesigner constructor. No
 * field here caches a result, so each read repeats the lookups and returns a new object.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class AssemblyDesigner : MenuItemFactory
    {
        /// <summary>
        /// Uses the two-slot pattern: after the flag and length lookups, exactly two positions of
        /// the outline array are written explicitly. The getter ends in new AssemblyDesigner, so
        /// two reads give two distinct objects; a caller that needs one shared instance must store
        /// the first result itself.
        /// </summary>
        public static AssemblyDesigner ChangeMemory
        {
            get
            {
                // The constructor argument is the lookup compared against zero, so any nonzero
                // result, for example 1 or -5, gives true, and only 0 gives false.
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1374949) != 0);
                // This lookup sets the array length, and every slot starts at 0.0. A result of 0
                // gives an empty array, on which the next indexed write throws
                // IndexOutOfRangeException; a negative result makes the allocation itself throw
                // OverflowException.
                double[] loadOutline = new double[QueueHelper.SearchFile(1374953)];
                // Each write pairs an index lookup with a value from ToggleAssistant. The index
                // must fall between 0 and the length minus 1; for a length of 2 that means 0 or 1,
                // and anything else throws.
                loadOutline[QueueHelper.SearchFile(1374957)] = QueueHelper.ToggleAssistant(1374961);
                // If this index lookup returns the same position as the one above, this value
                // overwrites the earlier one and the other slot stays at 0.0. Positions not named
                // by either write also keep 0.0.
                loadOutline[QueueHelper.SearchFile(1374969)] = QueueHelper.ToggleAssistant(1374973);
                // The array is filled before it is assigned, so the resolver receives the finished
                // values whether its setter keeps the reference or copies the contents.
                dockingPaneResolver.LoadOutline = loadOutline;
                // The settings object is created only after the resolver is complete, so
                // DisableAddin below is given a fully prepared resolver rather than one still
                // being filled.
                IconSettings iconSettings = new IconSettings();

                // ChangeResource comes from a separate helper, LineManager.ExtractControl, with a
                // key of its own; each property in this file passes a different key here.
                iconSettings.ChangeResource = LineManager.ExtractControl(401710);
                // Attaches the resolver built above to the settings; within this getter it is the
                // only link between the outline array and the returned designer.
                iconSettings.DisableAddin = dockingPaneResolver;

                // The designer receives only the settings object. Every other property in this
                // file ends the same way and differs only in its lookup keys and in how the array
                // is filled.
                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Same two-slot construction as ChangeMemory, with its own run of lookup keys. Reusing
        /// another property's keys when adding one like it would make the two build from identical
        /// lookups.
        /// </summary>
        public static AssemblyDesigner ProcessControl
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1374981) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1374985)];
                loadOutline[QueueHelper.SearchFile(1374989)] = QueueHelper.ToggleAssistant(1374993);
                loadOutline[QueueHelper.SearchFile(1375001)] = QueueHelper.ToggleAssistant(1375005);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(401739);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two explicit writes fill the outline array here. As elsewhere in the file, a fresh
        /// designer, resolver and array are made on each read, and the objects created by one read
        /// are not reused by the next.
        /// </summary>
        public static AssemblyDesigner SplitPane
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375013) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375017)];
                loadOutline[QueueHelper.SearchFile(1375021)] = QueueHelper.ToggleAssistant(1375025);
                loadOutline[QueueHelper.SearchFile(1375033)] = QueueHelper.ToggleAssistant(1375037);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(401768);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Uses the bulk-fill pattern: instead of writing two indexed slots, the getter hands the
        /// whole array to QueueHelper.BuildFile together with a key.
        /// </summary>
        public static AssemblyDesigner ChangeView
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375045) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375049)];
                // The array is passed by value, not by ref, so BuildFile can change its elements
                // but cannot swap in another array; the local still refers to the object assigned
                // on the next line. Slots BuildFile leaves alone stay 0.0.
                QueueHelper.BuildFile(loadOutline, 1375053);
                // Assigned only after BuildFile returns, so the resolver sees whatever contents
                // BuildFile wrote.
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(401797);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. Its index lookups must stay below the length returned just before
        /// them, or the getter throws instead of returning a designer.
        /// </summary>
        public static AssemblyDesigner EnableDomain
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375086) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375090)];
                loadOutline[QueueHelper.SearchFile(1375094)] = QueueHelper.ToggleAssistant(1375098);
                loadOutline[QueueHelper.SearchFile(1375106)] = QueueHelper.ToggleAssistant(1375110);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(401826);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. The length lookup runs first and BuildFile then works on that
        /// fixed-size array, so a length of 0 gives BuildFile an array with no elements.
        /// </summary>
        public static AssemblyDesigner DetachVector
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375118) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375122)];
                QueueHelper.BuildFile(loadOutline, 1375126);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(401855);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant, filled in one BuildFile call. Any exception from the lookups or from
        /// BuildFile propagates out of the getter, since none of these getters catch anything.
        /// </summary>
        public static AssemblyDesigner BatchBuildStub
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375159) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375163)];
                QueueHelper.BuildFile(loadOutline, 1375167);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(401884);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. The resolver's flag is evaluated before the array exists, so the
        /// calls run in this order: flag, length, fill, then the ExtractControl key for
        /// ChangeResource.
        /// </summary>
        public static AssemblyDesigner SortActivity
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375200) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375204)];
                QueueHelper.BuildFile(loadOutline, 1375208);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(401913);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant built the same way as ChangeMemory, with its own lookup keys.
        /// </summary>
        public static AssemblyDesigner ToggleDomain
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375241) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375245)];
                // C# evaluates the index lookup before ToggleAssistant in this assignment, so for
                // each slot the index key is queried first and the value key second.
                loadOutline[QueueHelper.SearchFile(1375249)] = QueueHelper.ToggleAssistant(1375253);
                loadOutline[QueueHelper.SearchFile(1375261)] = QueueHelper.ToggleAssistant(1375265);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(401942);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant whose outline length comes from its own lookup; however long the array
        /// is, only the two written positions can differ from 0.0.
        /// </summary>
        public static AssemblyDesigner ReduceConfig
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375273) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375277)];
                loadOutline[QueueHelper.SearchFile(1375281)] = QueueHelper.ToggleAssistant(1375285);
                loadOutline[QueueHelper.SearchFile(1375293)] = QueueHelper.ToggleAssistant(1375297);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(401971);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. Because this is a property rather than a method, anything that reads
        /// it, including a debugger watch window, runs all these lookups and allocates a new
        /// designer.
        /// </summary>
        public static AssemblyDesigner EnableDevice
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375305) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375309)];
                loadOutline[QueueHelper.SearchFile(1375313)] = QueueHelper.ToggleAssistant(1375317);
                loadOutline[QueueHelper.SearchFile(1375325)] = QueueHelper.ToggleAssistant(1375329);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402000);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. The resolver's flag is fixed at construction, while its outline array
        /// is set afterward through LoadOutline.
        /// </summary>
        public static AssemblyDesigner DetachPage
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375337) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375341)];
                loadOutline[QueueHelper.SearchFile(1375345)] = QueueHelper.ToggleAssistant(1375349);
                loadOutline[QueueHelper.SearchFile(1375357)] = QueueHelper.ToggleAssistant(1375361);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402029);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. Its BuildFile key is the third lookup key in this getter and differs
        /// from every other BuildFile key in the file.
        /// </summary>
        public static AssemblyDesigner DisconnectDockingPane
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375369) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375373)];
                QueueHelper.BuildFile(loadOutline, 1375377);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402058);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. The two ToggleAssistant results are stored as doubles in the array,
        /// and any further positions, when the length exceeds 2, remain 0.0.
        /// </summary>
        public static AssemblyDesigner DisposeAction
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375410) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375414)];
                loadOutline[QueueHelper.SearchFile(1375418)] = QueueHelper.ToggleAssistant(1375422);
                loadOutline[QueueHelper.SearchFile(1375430)] = QueueHelper.ToggleAssistant(1375434);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402087);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant, identical in shape to ChangeView; only the flag, length, BuildFile
        /// and ExtractControl keys differ.
        /// </summary>
        public static AssemblyDesigner UncheckIcon
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375442) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375446)];
                QueueHelper.BuildFile(loadOutline, 1375450);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402116);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. Its lookup keys are higher than those of the PrintSelection,
        /// ChangePath, ExtractBookmark and CleanSelection getters that follow it, so keys do not
        /// follow declaration order and must be matched per property, not by position.
        /// </summary>
        public static AssemblyDesigner ReducePath
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375629) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375633)];
                loadOutline[QueueHelper.SearchFile(1375637)] = QueueHelper.ToggleAssistant(1375641);
                loadOutline[QueueHelper.SearchFile(1375649)] = QueueHelper.ToggleAssistant(1375653);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402261);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. If an index lookup or ToggleAssistant throws, no resolver receives an
        /// outline and no designer is returned.
        /// </summary>
        public static AssemblyDesigner PrintSelection
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375483) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375487)];
                loadOutline[QueueHelper.SearchFile(1375491)] = QueueHelper.ToggleAssistant(1375495);
                loadOutline[QueueHelper.SearchFile(1375503)] = QueueHelper.ToggleAssistant(1375507);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402145);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. The array's size is settled before BuildFile runs, so BuildFile can
        /// hold at most that many values in it.
        /// </summary>
        public static AssemblyDesigner ChangePath
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375515) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375519)];
                QueueHelper.BuildFile(loadOutline, 1375523);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402174);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. The getter takes no parameters, so its only inputs are the literal
        /// keys written into it and whatever the helpers return for them.
        /// </summary>
        public static AssemblyDesigner ExtractBookmark
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375556) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375560)];
                QueueHelper.BuildFile(loadOutline, 1375564);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402203);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. The two index lookups are separate calls, and nothing in the getter
        /// checks that they differ from each other.
        /// </summary>
        public static AssemblyDesigner CleanSelection
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375597) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375601)];
                loadOutline[QueueHelper.SearchFile(1375605)] = QueueHelper.ToggleAssistant(1375609);
                loadOutline[QueueHelper.SearchFile(1375617)] = QueueHelper.ToggleAssistant(1375621);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402232);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. The resolver's flag and its outline come from independent lookups, so
        /// a false flag does not stop the array being built and assigned.
        /// </summary>
        public static AssemblyDesigner CopyActivity
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375661) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375665)];
                QueueHelper.BuildFile(loadOutline, 1375669);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402290);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. Nothing branches on the lookup results, so the same sequence of calls
        /// runs on every read whatever they return, short of an exception.
        /// </summary>
        public static AssemblyDesigner PublishEmulator
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375702) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375706)];
                // BuildFile receives the array created on the line above, so it works on that new
                // instance rather than on any array left by a previous read.
                QueueHelper.BuildFile(loadOutline, 1375710);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402319);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. A length of 1 works only if both index lookups return 0, in which case
        /// the second value replaces the first.
        /// </summary>
        public static AssemblyDesigner AddSymbol
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375743) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375747)];
                loadOutline[QueueHelper.SearchFile(1375751)] = QueueHelper.ToggleAssistant(1375755);
                loadOutline[QueueHelper.SearchFile(1375763)] = QueueHelper.ToggleAssistant(1375767);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402348);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. For example, with a length of 3 and indices 0 and 2, the outline
        /// becomes {first value, 0.0, second value}.
        /// </summary>
        public static AssemblyDesigner GenerateActivator
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375775) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375779)];
                loadOutline[QueueHelper.SearchFile(1375783)] = QueueHelper.ToggleAssistant(1375787);
                loadOutline[QueueHelper.SearchFile(1375795)] = QueueHelper.ToggleAssistant(1375799);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402377);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. Resolver construction precedes the array, so the flag lookup is the
        /// first helper call each read makes.
        /// </summary>
        public static AssemblyDesigner SplitReference
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375807) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375811)];
                loadOutline[QueueHelper.SearchFile(1375815)] = QueueHelper.ToggleAssistant(1375819);
                loadOutline[QueueHelper.SearchFile(1375827)] = QueueHelper.ToggleAssistant(1375831);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402406);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. Only ChangeResource and DisableAddin are set on a default-constructed
        /// IconSettings, so its other members keep whatever the parameterless constructor gives
        /// them.
        /// </summary>
        public static AssemblyDesigner RegisterDomain
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375839) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375843)];
                loadOutline[QueueHelper.SearchFile(1375847)] = QueueHelper.ToggleAssistant(1375851);
                loadOutline[QueueHelper.SearchFile(1375859)] = QueueHelper.ToggleAssistant(1375863);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402435);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. LoadOutline is assigned after BuildFile, so a setter that reads or
        /// validates the array sees the final contents.
        /// </summary>
        public static AssemblyDesigner SplitNetwork
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375871) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375875)];
                QueueHelper.BuildFile(loadOutline, 1375879);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402464);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. For a length of 4, BuildFile has positions 0 to 3 available, and any
        /// it does not write remain 0.0.
        /// </summary>
        public static AssemblyDesigner QuotePage
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375912) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375916)];
                QueueHelper.BuildFile(loadOutline, 1375920);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402493);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. The getter holds no lock, so concurrent reads each run their own
        /// lookups and build separate objects; any shared state is left to the helpers.
        /// </summary>
        public static AssemblyDesigner NavigateDrive
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375953) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375957)];
                QueueHelper.BuildFile(loadOutline, 1375961);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402522);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. The slot writes run in source order, so when both indices match, the
        /// value from the second ToggleAssistant call is the one kept.
        /// </summary>
        public static AssemblyDesigner HideIcon
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1375994) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1375998)];
                loadOutline[QueueHelper.SearchFile(1376002)] = QueueHelper.ToggleAssistant(1376006);
                loadOutline[QueueHelper.SearchFile(1376014)] = QueueHelper.ToggleAssistant(1376018);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402551);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. The returned object is an AssemblyDesigner, and since the class
        /// derives from MenuItemFactory it can be passed wherever a MenuItemFactory is expected.
        /// </summary>
        public static AssemblyDesigner AttachOutline
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376026) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376030)];
                loadOutline[QueueHelper.SearchFile(1376034)] = QueueHelper.ToggleAssistant(1376038);
                loadOutline[QueueHelper.SearchFile(1376046)] = QueueHelper.ToggleAssistant(1376050);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402580);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. If BuildFile throws, the partly filled array is left unreferenced,
        /// because the resolver only receives it afterward.
        /// </summary>
        public static AssemblyDesigner UpdateComponent
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376058) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376062)];
                QueueHelper.BuildFile(loadOutline, 1376066);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402609);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. Every getter of this kind calls BuildFile exactly once, and none of
        /// them writes a slot directly.
        /// </summary>
        public static AssemblyDesigner CheckNetwork
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376099) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376103)];
                QueueHelper.BuildFile(loadOutline, 1376107);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402638);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. Changing only the ExtractControl key here alters ChangeResource
        /// without affecting the resolver or its array.
        /// </summary>
        public static AssemblyDesigner AddStream
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376140) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376144)];
                QueueHelper.BuildFile(loadOutline, 1376148);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402667);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. A length lookup of 0 gives BuildFile an empty array, and if BuildFile
        /// returns normally the resolver then receives an outline with no values.
        /// </summary>
        public static AssemblyDesigner GenerateCondition
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376181) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376185)];
                QueueHelper.BuildFile(loadOutline, 1376189);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402696);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. Nothing in this getter disposes or caches the designer, so its
        /// lifetime is up to the caller.
        /// </summary>
        public static AssemblyDesigner DeletePackage
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376222) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376226)];
                QueueHelper.BuildFile(loadOutline, 1376230);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402725);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. Each index write is a separate statement, so the first slot is already
        /// set when the second index lookup runs.
        /// </summary>
        public static AssemblyDesigner DisconnectNetwork
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376263) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376267)];
                loadOutline[QueueHelper.SearchFile(1376271)] = QueueHelper.ToggleAssistant(1376275);
                loadOutline[QueueHelper.SearchFile(1376283)] = QueueHelper.ToggleAssistant(1376287);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402754);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. The resolver's flag is computed with != 0 rather than a cast, since a
        /// numeric value does not convert to bool in C#.
        /// </summary>
        public static AssemblyDesigner OpenDisk
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376295) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376299)];
                loadOutline[QueueHelper.SearchFile(1376303)] = QueueHelper.ToggleAssistant(1376307);
                loadOutline[QueueHelper.SearchFile(1376315)] = QueueHelper.ToggleAssistant(1376319);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402783);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. The length lookup is used as given, so a large value allocates a
        /// correspondingly large array even though at most two slots are written here.
        /// </summary>
        public static AssemblyDesigner QuoteProject
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376327) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376331)];
                loadOutline[QueueHelper.SearchFile(1376335)] = QueueHelper.ToggleAssistant(1376339);
                loadOutline[QueueHelper.SearchFile(1376347)] = QueueHelper.ToggleAssistant(1376351);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402812);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. With a length of 2 and indices 1 then 0, the outline ends as {second
        /// value, first value}, since position follows the index lookup, not write order.
        /// </summary>
        public static AssemblyDesigner ListPlugin
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376359) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376363)];
                loadOutline[QueueHelper.SearchFile(1376367)] = QueueHelper.ToggleAssistant(1376371);
                loadOutline[QueueHelper.SearchFile(1376379)] = QueueHelper.ToggleAssistant(1376383);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402841);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. The index lookup keys decide which outline positions are set, while
        /// the value keys only change what is stored there.
        /// </summary>
        public static AssemblyDesigner CopyToolbar
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376391) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376395)];
                loadOutline[QueueHelper.SearchFile(1376399)] = QueueHelper.ToggleAssistant(1376403);
                loadOutline[QueueHelper.SearchFile(1376411)] = QueueHelper.ToggleAssistant(1376415);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402870);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. Unlike the two-slot getters it makes no index lookups of its own, so
        /// bounds handling for the array rests with BuildFile.
        /// </summary>
        public static AssemblyDesigner ViewImage
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376423) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376427)];
                QueueHelper.BuildFile(loadOutline, 1376431);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402899);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant making four helper calls per read, in this order: the flag lookup, the
        /// length lookup, BuildFile, then ExtractControl.
        /// </summary>
        public static AssemblyDesigner ResolveNetwork
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376464) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376468)];
                QueueHelper.BuildFile(loadOutline, 1376472);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402928);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant making seven helper calls per read: flag, length, and two index and two
        /// value lookups on QueueHelper, then ExtractControl.
        /// </summary>
        public static AssemblyDesigner NavigateAspect
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376505) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376509)];
                loadOutline[QueueHelper.SearchFile(1376513)] = QueueHelper.ToggleAssistant(1376517);
                loadOutline[QueueHelper.SearchFile(1376525)] = QueueHelper.ToggleAssistant(1376529);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402957);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. If the length lookup returns 1 and either index lookup returns 1, that
        /// write throws, because the only valid index is 0.
        /// </summary>
        public static AssemblyDesigner UnregisterPciture
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376537) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376541)];
                loadOutline[QueueHelper.SearchFile(1376545)] = QueueHelper.ToggleAssistant(1376549);
                loadOutline[QueueHelper.SearchFile(1376557)] = QueueHelper.ToggleAssistant(1376561);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(402986);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. The AssemblyDesigner is constructed last, after both settings fields
        /// are set, so the constructor sees ChangeResource and DisableAddin already populated.
        /// </summary>
        public static AssemblyDesigner DisposeToolbar
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376569) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376573)];
                loadOutline[QueueHelper.SearchFile(1376577)] = QueueHelper.ToggleAssistant(1376581);
                loadOutline[QueueHelper.SearchFile(1376589)] = QueueHelper.ToggleAssistant(1376593);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(403015);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Two-slot variant. Reading it twice runs fourteen helper calls and creates two arrays,
        /// two resolvers, two settings objects and two designers.
        /// </summary>
        public static AssemblyDesigner NavigateBitmap
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376601) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376605)];
                loadOutline[QueueHelper.SearchFile(1376609)] = QueueHelper.ToggleAssistant(1376613);
                loadOutline[QueueHelper.SearchFile(1376621)] = QueueHelper.ToggleAssistant(1376625);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(403044);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. The BuildFile key differs from the length key, so the array size and
        /// its contents come from separate lookups.
        /// </summary>
        public static AssemblyDesigner ShowComponent
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376633) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376637)];
                QueueHelper.BuildFile(loadOutline, 1376641);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(403073);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. An exception from ExtractControl comes after the resolver is fully
        /// built, and that resolver is then discarded along with the settings.
        /// </summary>
        public static AssemblyDesigner EnableStore
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376674) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376678)];
                QueueHelper.BuildFile(loadOutline, 1376682);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(403102);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. Like all getters here it is static, so it can be read without an
        /// AssemblyDesigner instance, and its result is independent of any existing one.
        /// </summary>
        public static AssemblyDesigner ConnectGroup
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376715) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376719)];
                QueueHelper.BuildFile(loadOutline, 1376723);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(403131);
                iconSettings.DisableAddin = dockingPaneResolver;

                // Returned directly without being stored, so the next read of this property builds
                // everything again.
                return new AssemblyDesigner(iconSettings);
            }
        }

        /// <summary>
        /// Bulk-fill variant. Like every property in this file it has only a getter, so callers
        /// cannot assign a designer in its place.
        /// </summary>
        public static AssemblyDesigner IncreaseEmulator
        {
            get
            {
                DockingPaneResolver dockingPaneResolver = new DockingPaneResolver(QueueHelper.SearchFile(1376756) != 0);
                double[] loadOutline = new double[QueueHelper.SearchFile(1376760)];
                QueueHelper.BuildFile(loadOutline, 1376764);
                dockingPaneResolver.LoadOutline = loadOutline;
                IconSettings iconSettings = new IconSettings();

                iconSettings.ChangeResource = LineManager.ExtractControl(403160);
                iconSettings.DisableAddin = dockingPaneResolver;

                return new AssemblyDesigner(iconSettings);
            }
        }
    }
}
