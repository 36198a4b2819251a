/*
 * Supplies ready-made AssemblyDesigner instances, one per static property, each built from integer
 * keys looked up through QueueHelper and LineManager. Each property getter builds a
 * DockingPaneResolver whose constructor flag is whether a looked-up value is nonzero. It attaches
 * a double array as that resolver's LoadOutline and passes the resolver with a resource key to
 * CreatePreset, which wraps both in an IconSettings and constructs the designer. The outline comes
 * either from ReadOutline, which sizes an array and hands it to QueueHelper.BuildFile, or from
 * ReadSparseOutline, which sizes an array and sets chosen slots from key pairs. Nothing is cached,
 * so every property read repeats all the lookups and returns a new object.
 */
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class AssemblyDesigner: MenuItemFactory
    {
        /// <summary>
        /// Joins the two parts of a preset. The resolver goes into DisableAddin as passed, and
        /// LineManager.ExtractControl turns the resource key into ChangeResource, so ExtractControl
        /// runs only after the caller has built the resolver and its outline. A new IconSettings
        /// and a new AssemblyDesigner are made on every call.
        /// </summary>
        private static AssemblyDesigner CreatePreset(DockingPaneResolver resolver, int resourceKey)
        {
            return new AssemblyDesigner(new IconSettings()
            {
                ChangeResource = LineManager.ExtractControl(resourceKey),
                DisableAddin = resolver
            });
        }

        private static double[] ReadOutline(int lengthKey, int dataKey)
        {
            // The value looked up under lengthKey sets the array length, and C# starts every
            // element at 0.0. A negative length makes this allocation throw OverflowException
            // before BuildFile is reached.
            double[] outline = new double[QueueHelper.SearchFile(lengthKey)];
            // The array reference itself goes to BuildFile together with dataKey, so whatever
            // BuildFile stores into it is what the caller receives.
            QueueHelper.BuildFile(outline, dataKey);
            return outline;
        }

        /// <summary>
        /// Reads entryKeys as pairs. The first key of each pair is looked up to give an index, and
        /// the second is passed to ToggleAssistant to give the value stored at that index. Slots
        /// named by no pair keep 0.0, a later pair with the same index overwrites an earlier one,
        /// and an index outside 0 to length minus one throws IndexOutOfRangeException.
        /// </summary>
        private static double[] ReadSparseOutline(int lengthKey, params int[] entryKeys)
        {
            double[] outline = new double[QueueHelper.SearchFile(lengthKey)];
            // The i + 1 < Length test stops before a lone trailing key, so an odd count drops its
            // last key and an empty entryKeys leaves the array all zeros. For example, four keys
            // run the body at i = 0 and i = 2, giving two writes, while three keys run it only at
            // i = 0.
            for (int i = 0; i + 1 < entryKeys.Length; i += 2)
            {
                // Both halves of the pair are resolved on each pass, so a failing lookup part-way
                // through leaves earlier slots written and the array is never returned.
                outline[QueueHelper.SearchFile(entryKeys[i])] = QueueHelper.ToggleAssistant(entryKeys[i + 1]);
            }
            return outline;
        }

        /// <summary>
        /// Every property below follows the same order: the flag is computed and the resolver
        /// constructed, the object initializer then sets LoadOutline, and only afterwards does
        /// CreatePreset run. Here the five keys passed to ReadSparseOutline split into a length key
        /// plus two index/value pairs, so at most two slots of the outline get set.
        /// </summary>
        public static AssemblyDesigner SplitBuilder => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367143) != 0)
        {
            LoadOutline = ReadSparseOutline(1367147, 1367151, 1367155, 1367163, 1367167)
        }, 395916);
        /// <summary>
        /// Dense form: the first key sizes the outline and the second is the data key that
        /// ReadOutline hands to QueueHelper.BuildFile along with the array.
        /// </summary>
        public static AssemblyDesigner EnableClient => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367175) != 0)
        {
            LoadOutline = ReadOutline(1367179, 1367183)
        }, 395943);
        public static AssemblyDesigner RebuildQueue => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367216) != 0)
        {
            LoadOutline = ReadOutline(1367220, 1367224)
        }, 395970);
        public static AssemblyDesigner DetachBuilder => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367257) != 0)
        {
            LoadOutline = ReadOutline(1367261, 1367265)
        }, 395997);
        public static AssemblyDesigner IncreaseProject => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367298) != 0)
        {
            LoadOutline = ReadOutline(1367302, 1367306)
        }, 396024);
        public static AssemblyDesigner PrintPackage => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367339) != 0)
        {
            LoadOutline = ReadOutline(1367343, 1367347)
        }, 396051);
        public static AssemblyDesigner ConnectBuilder => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367380) != 0)
        {
            LoadOutline = ReadOutline(1367384, 1367388)
        }, 396078);
        public static AssemblyDesigner IncreaseActivator => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367421) != 0)
        {
            LoadOutline = ReadOutline(1367425, 1367429)
        }, 396105);
        public static AssemblyDesigner ShowLine => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367462) != 0)
        {
            LoadOutline = ReadOutline(1367466, 1367470)
        }, 396132);
        public static AssemblyDesigner InsertImage => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367503) != 0)
        {
            LoadOutline = ReadOutline(1367507, 1367511)
        }, 396161);
        public static AssemblyDesigner ViewMenu => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367544) != 0)
        {
            LoadOutline = ReadOutline(1367548, 1367552)
        }, 396190);
        public static AssemblyDesigner AllocateToolbox => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367585) != 0)
        {
            LoadOutline = ReadOutline(1367589, 1367593)
        }, 396219);
        public static AssemblyDesigner FreeEditor => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367626) != 0)
        {
            LoadOutline = ReadOutline(1367630, 1367634)
        }, 396248);
        public static AssemblyDesigner RebuildContext => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367667) != 0)
        {
            LoadOutline = ReadOutline(1367671, 1367675)
        }, 396277);
        public static AssemblyDesigner AddPane => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367708) != 0)
        {
            LoadOutline = ReadOutline(1367712, 1367716)
        }, 396306);
        public static AssemblyDesigner QuoteDeployment => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367749) != 0)
        {
            LoadOutline = ReadOutline(1367753, 1367757)
        }, 396335);
        public static AssemblyDesigner GenerateAssistant => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367790) != 0)
        {
            LoadOutline = ReadOutline(1367794, 1367798)
        }, 396364);
        public static AssemblyDesigner DisconnectMemory => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367831) != 0)
        {
            LoadOutline = ReadOutline(1367835, 1367839)
        }, 396393);
        public static AssemblyDesigner ProcessConfig => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367872) != 0)
        {
            LoadOutline = ReadOutline(1367876, 1367880)
        }, 396422);
        public static AssemblyDesigner IncreaseAddin => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367913) != 0)
        {
            LoadOutline = ReadOutline(1367917, 1367921)
        }, 396451);
        public static AssemblyDesigner TestContext => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367954) != 0)
        {
            LoadOutline = ReadOutline(1367958, 1367962)
        }, 396480);
        public static AssemblyDesigner CheckDatabase => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1367995) != 0)
        {
            LoadOutline = ReadOutline(1367999, 1368003)
        }, 396509);
        public static AssemblyDesigner FindContext => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368036) != 0)
        {
            LoadOutline = ReadOutline(1368040, 1368044)
        }, 396538);
        public static AssemblyDesigner GenerateWindow => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368077) != 0)
        {
            LoadOutline = ReadOutline(1368081, 1368085)
        }, 396565);
        public static AssemblyDesigner HideOutline => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368118) != 0)
        {
            LoadOutline = ReadOutline(1368122, 1368126)
        }, 396592);
        public static AssemblyDesigner OpenDrive => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368159) != 0)
        {
            LoadOutline = ReadOutline(1368163, 1368167)
        }, 396619);
        public static AssemblyDesigner PublishPackage => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368200) != 0)
        {
            LoadOutline = ReadOutline(1368204, 1368208)
        }, 396646);
        /// <summary>
        /// TestReference, SaveDirectory and RemoveActivity use the four-key sparse form, so each of
        /// their outlines has at most two nonzero slots, or one if both pairs resolve to the same
        /// index.
        /// </summary>
        public static AssemblyDesigner TestReference => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368241) != 0)
        {
            LoadOutline = ReadSparseOutline(1368245, 1368249, 1368253, 1368261, 1368265)
        }, 396673);
        public static AssemblyDesigner SaveDirectory => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368273) != 0)
        {
            LoadOutline = ReadSparseOutline(1368277, 1368281, 1368285, 1368293, 1368297)
        }, 396700);
        public static AssemblyDesigner RemoveActivity => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368305) != 0)
        {
            LoadOutline = ReadSparseOutline(1368309, 1368313, 1368317, 1368325, 1368329)
        }, 396727);
        public static AssemblyDesigner FreeDirectory => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368337) != 0)
        {
            LoadOutline = ReadOutline(1368341, 1368345)
        }, 396756);
        public static AssemblyDesigner AttachDialog => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368378) != 0)
        {
            LoadOutline = ReadOutline(1368382, 1368386)
        }, 396785);
        public static AssemblyDesigner SortPlugin => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368419) != 0)
        {
            LoadOutline = ReadOutline(1368423, 1368427)
        }, 396814);
        /// <summary>
        /// ReduceDockingPane, UpdateLine and OrderDeployment repeat the sparse layout with one
        /// length key and two pairs. The resolver flag still comes from its own separate key, so a
        /// nonzero flag and the outline contents are looked up independently.
        /// </summary>
        public static AssemblyDesigner ReduceDockingPane => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368460) != 0)
        {
            LoadOutline = ReadSparseOutline(1368464, 1368468, 1368472, 1368480, 1368484)
        }, 396843);
        public static AssemblyDesigner UpdateLine => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368492) != 0)
        {
            LoadOutline = ReadSparseOutline(1368496, 1368500, 1368504, 1368512, 1368516)
        }, 396872);
        public static AssemblyDesigner OrderDeployment => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368524) != 0)
        {
            LoadOutline = ReadSparseOutline(1368528, 1368532, 1368536, 1368544, 1368548)
        }, 396901);
        /// <summary>
        /// Only two keys follow the length key here, which gives a single index/value pair. The
        /// outline therefore has one slot set and the rest stay 0.0. ExitAddin and SortImage below
        /// have the same one-pair shape.
        /// </summary>
        public static AssemblyDesigner BuildClient => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368556) != 0)
        {
            LoadOutline = ReadSparseOutline(1368560, 1368564, 1368568)
        }, 396930);
        public static AssemblyDesigner ExitAddin => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368576) != 0)
        {
            LoadOutline = ReadSparseOutline(1368580, 1368584, 1368588)
        }, 396957);
        public static AssemblyDesigner SortImage => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368596) != 0)
        {
            LoadOutline = ReadSparseOutline(1368600, 1368604, 1368608)
        }, 396984);
        /// <summary>
        /// Back to two pairs: DetachPartition and SplitControl each set up to two slots, like
        /// SplitBuilder.
        /// </summary>
        public static AssemblyDesigner DetachPartition => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368616) != 0)
        {
            LoadOutline = ReadSparseOutline(1368620, 1368624, 1368628, 1368636, 1368640)
        }, 397011);
        public static AssemblyDesigner SplitControl => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368648) != 0)
        {
            LoadOutline = ReadSparseOutline(1368652, 1368656, 1368660, 1368668, 1368672)
        }, 397038);
        /// <summary>
        /// Dense again, so this outline's length and every element depend on the two lookups and on
        /// what BuildFile writes. Any slot BuildFile leaves untouched stays 0.0.
        /// </summary>
        public static AssemblyDesigner ResolveXmlFile => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368680) != 0)
        {
            LoadOutline = ReadOutline(1368684, 1368688)
        }, 397065);
        public static AssemblyDesigner OpenMethod => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368721) != 0)
        {
            LoadOutline = ReadOutline(1368725, 1368729)
        }, 397092);
        /// <summary>
        /// RemovePane through RegisterConnection form a run of four sparse presets that share the
        /// length-plus-two-pairs layout.
        /// </summary>
        public static AssemblyDesigner RemovePane => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368762) != 0)
        {
            LoadOutline = ReadSparseOutline(1368766, 1368770, 1368774, 1368782, 1368786)
        }, 397119);
        public static AssemblyDesigner DeployDevice => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368794) != 0)
        {
            LoadOutline = ReadSparseOutline(1368798, 1368802, 1368806, 1368814, 1368818)
        }, 397146);
        public static AssemblyDesigner ChangePackage => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368826) != 0)
        {
            LoadOutline = ReadSparseOutline(1368830, 1368834, 1368838, 1368846, 1368850)
        }, 397173);
        public static AssemblyDesigner RegisterConnection => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368858) != 0)
        {
            LoadOutline = ReadSparseOutline(1368862, 1368866, 1368870, 1368878, 1368882)
        }, 397200);
        /// <summary>
        /// ReplaceMemory, CloneGroup and ViewStub return to the dense form, each taking its own
        /// flag key, length key and data key.
        /// </summary>
        public static AssemblyDesigner ReplaceMemory => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368890) != 0)
        {
            LoadOutline = ReadOutline(1368894, 1368898)
        }, 397227);
        public static AssemblyDesigner CloneGroup => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368931) != 0)
        {
            LoadOutline = ReadOutline(1368935, 1368939)
        }, 397254);
        public static AssemblyDesigner ViewStub => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1368972) != 0)
        {
            LoadOutline = ReadOutline(1368976, 1368980)
        }, 397281);
        /// <summary>
        /// RegisterResource is the last sparse preset in this part: one length key and two
        /// index/value pairs, as in the earlier four-key cases.
        /// </summary>
        public static AssemblyDesigner RegisterResource => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1369013) != 0)
        {
            LoadOutline = ReadSparseOutline(1369017, 1369021, 1369025, 1369033, 1369037)
        }, 397308);
        public static AssemblyDesigner RebuildBitmap => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1369045) != 0)
        {
            LoadOutline = ReadOutline(1369049, 1369053)
        }, 397335);
        public static AssemblyDesigner ViewStore => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1369086) != 0)
        {
            LoadOutline = ReadOutline(1369090, 1369094)
        }, 397362);
        /// <summary>
        /// The getter is expression-bodied with no backing field. Reading UncheckSolution twice
        /// therefore calls SearchFile, BuildFile and ExtractControl twice and yields two distinct
        /// designers, and a reference comparison between the results is false. A caller that needs
        /// one shared instance must keep the first result.
        /// </summary>
        public static AssemblyDesigner UncheckSolution => CreatePreset(new DockingPaneResolver(QueueHelper.SearchFile(1369127) != 0)
        {
            LoadOutline = ReadOutline(1369131, 1369135)
        }, 397389);
    }
}
