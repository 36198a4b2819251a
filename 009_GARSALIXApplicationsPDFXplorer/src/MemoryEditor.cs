/*
 * Supplies MemoryEditor presets as static read-only properties whose getters assemble a new
 * instance on every access from keyed lookups. A getter asks FileStream.ProcessOutline for a flag,
 * which becomes the ExponentialFunction's boolean, and for an array length. It then fills a double
 * array in one of two ways: slot by slot, with ProcessOutline giving each position and
 * FileStream.AllocateMenu its value, or through one FileStream.GenerateLine call that receives the
 * array and a key. The filled array goes to the ExponentialFunction through AddPage, and that
 * object, paired with a label from DeploymentProvider.FindCondition, forms the MenuDictionary
 * passed to the protected constructor and on to AssistantScope. The getters keep all their working
 * data in locals, so this code requires no particular order of calls among them.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// A set of named presets. Each static property builds a fresh MemoryEditor from a label and a
    /// ExponentialFunction whose flag and numeric values come from keyed lookups in FileStream. The only
    /// constructor is protected, so outside code obtains instances through these properties or
    /// through derived classes.
    /// </summary>
    public partial class MemoryEditor : AssistantScope
    {
        /// <summary>
        /// Passes the MenuDictionary unchanged to AssistantScope and keeps nothing of its own, so
        /// anything stored or checked about wrapperSet is done by the base constructor. Every
        /// preset getter in this class ends by calling this constructor with a MenuDictionary it
        /// has just built.
        /// </summary>
        protected MemoryEditor(MenuDictionary wrapperSet)
            : base(wrapperSet)
        {
        }

        /// <summary>
        /// Two-slot preset. The array length and both slot positions are lookups too, so the array
        /// may be longer than two, and any slot that no index lookup names keeps the default 0.0.
        /// For example, if the length lookup gave 3 and the index lookups gave 0 and 2, the array
        /// would end up as [first value, 0.0, second value].
        /// </summary>
        public static MemoryEditor DisconnectBitmap
        {
            get
            {
                // Every getter in this class runs this same sequence on each access, so two reads
                // of one preset return two separate instances that share no array or
                // ExponentialFunction. Editing the array of one result never affects a later read.
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322337) != 0);
                // A negative length from this lookup makes the array creation throw
                // OverflowException. A length of zero gives an empty array, and the indexed writes
                // that follow would then throw IndexOutOfRangeException.
                var values = new double[FileStream.ProcessOutline(1322341)];
                // C# evaluates the index lookup first, then the value lookup, then the store, so
                // each slot costs two FileStream calls in that order. An index outside 0 to
                // length−1 throws IndexOutOfRangeException here, before anything is attached to
                // the ExponentialFunction, and the getter returns nothing.
                values[FileStream.ProcessOutline(1322345)] = FileStream.AllocateMenu(1322349);
                // If this index lookup returns the same position as the previous one, this write
                // replaces the earlier value, and the array ends with one set slot instead of two.
                values[FileStream.ProcessOutline(1322357)] = FileStream.AllocateMenu(1322361);
                // The array is attached only after its slots are filled, so the ExponentialFunction
                // never holds a partly filled array.
                dict.AddPage = values;

                // The preset pairs a label from DeploymentProvider.FindCondition with the
                // ExponentialFunction built above. Both come from keyed lookups, so the keys are what
                // distinguishes one preset from another.
                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(367322),
                    DisableDisk = dict
                });
            }
        }

        /// <summary>
        /// Same construction as DisconnectBitmap, with different keys. When a getter is copied to
        /// add a preset, every key has to be changed, because a key left as it was makes the copy
        /// perform exactly the same lookup as the preset it came from.
        /// </summary>
        public static MemoryEditor RebuildMethod
        {
            get
            {
                // The flag passed to ExponentialFunction is true for any nonzero lookup result, not only
                // for 1.
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322369) != 0);
                var values = new double[FileStream.ProcessOutline(1322373)];
                values[FileStream.ProcessOutline(1322377)] = FileStream.AllocateMenu(1322381);
                values[FileStream.ProcessOutline(1322389)] = FileStream.AllocateMenu(1322393);
                // AddPage is handed this array reference, and this getter makes no copy of its
                // own. The reference attached here is therefore the same array whose slots were
                // written just above.
                dict.AddPage = values;
                // The label is fetched last, after the ExponentialFunction is complete. If
                // FindCondition throws, the exception leaves the getter, the objects built so far
                // are dropped, and no MemoryEditor is returned.
                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(367355),
                    DisableDisk = dict
                });
            }
        }

        public static MemoryEditor ToggleCommand
        {
            get
            {
                // The ExponentialFunction is constructed before the length lookup and before the
                // slot writes. Its constructor has therefore already run by the time any later
                // step throws, and the object it produced is then simply dropped with the rest of
                // the getter's locals.
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322401) != 0);
                var values = new double[FileStream.ProcessOutline(1322405)];
                values[FileStream.ProcessOutline(1322409)] = FileStream.AllocateMenu(1322413);
                values[FileStream.ProcessOutline(1322421)] = FileStream.AllocateMenu(1322425);
                dict.AddPage = values;
                // The object initializer assigns SelectStore and then DisableDisk, each after
                // MenuDictionary's own constructor has run. The MemoryEditor constructor receives
                // the MenuDictionary only once both members are set.
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(367396), DisableDisk = dict});
            }
        }

        /// <summary>
        /// As in the other two-slot presets, six FileStream keys (flag, length, two positions, two
        /// values) and one label key are all that set this getter apart, so comparing those keys is
        /// how two such presets are told apart in code.
        /// </summary>
        public static MemoryEditor UnregisterForm
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322433) != 0);
                var values = new double[FileStream.ProcessOutline(1322437)];
                values[FileStream.ProcessOutline(1322441)] = FileStream.AllocateMenu(1322445);
                values[FileStream.ProcessOutline(1322453)] = FileStream.AllocateMenu(1322457);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(367437),
                    DisableDisk = dict
                });
            }
        }

        /// <summary>
        /// This static property has the same name as the MenuDictionary member set in every
        /// initializer. Inside an object initializer the name on the left binds to a member of the
        /// object being created, so DisableDisk = dict sets MenuDictionary's member and never calls
        /// this getter.
        /// </summary>
        public static MemoryEditor DisableDisk
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322465) != 0);
                var values = new double[FileStream.ProcessOutline(1322469)];
                values[FileStream.ProcessOutline(1322473)] = FileStream.AllocateMenu(1322477);
                values[FileStream.ProcessOutline(1322485)] = FileStream.AllocateMenu(1322489);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(367474),
                    DisableDisk = dict
                });
            }
        }

        /// <summary>
        /// GenerateLine-shaped preset. No index and value lookups happen here; one call receives
        /// the sized array and a key, so which slots get values is decided by GenerateLine. Any
        /// slot it leaves unwritten stays 0.0.
        /// </summary>
        public static MemoryEditor PrintNode
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322497) != 0);
                var values = new double[FileStream.ProcessOutline(1322501)];
                // The array is passed by reference, so anything GenerateLine writes into it
                // becomes part of the ExponentialFunction on the next line.
                FileStream.GenerateLine(values, 1322505);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(367509), DisableDisk = dict});
            }
        }

        public static MemoryEditor OpenPartition
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322538) != 0);
                var values = new double[FileStream.ProcessOutline(1322542)];
                values[FileStream.ProcessOutline(1322546)] = FileStream.AllocateMenu(1322550);
                values[FileStream.ProcessOutline(1322558)] = FileStream.AllocateMenu(1322562);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(367550), DisableDisk = dict});
            }
        }

        /// <summary>
        /// Each read of this property redoes every lookup: four ProcessOutline calls (flag, length
        /// and two positions), two AllocateMenu calls and one FindCondition call. A caller that
        /// uses the preset repeatedly can hold the result in a local to avoid paying for them
        /// again.
        /// </summary>
        public static MemoryEditor SortOutline
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322570) != 0);
                var values = new double[FileStream.ProcessOutline(1322574)];
                values[FileStream.ProcessOutline(1322578)] = FileStream.AllocateMenu(1322582);
                values[FileStream.ProcessOutline(1322590)] = FileStream.AllocateMenu(1322594);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(367597), DisableDisk = dict});
            }
        }

        public static MemoryEditor BatchBuild
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322602) != 0);
                var values = new double[FileStream.ProcessOutline(1322606)];
                values[FileStream.ProcessOutline(1322610)] = FileStream.AllocateMenu(1322614);
                values[FileStream.ProcessOutline(1322622)] = FileStream.AllocateMenu(1322626);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(367630), DisableDisk = dict});
            }
        }

        /// <summary>
        /// GenerateLine presets such as this one make four calls per read (flag, length,
        /// GenerateLine and label), fewer than the seven made by the two-slot presets.
        /// </summary>
        public static MemoryEditor DisposeOptions
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322634) != 0);
                var values = new double[FileStream.ProcessOutline(1322638)];
                FileStream.GenerateLine(values, 1322642);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(367663), DisableDisk = dict});
            }
        }

        public static MemoryEditor RemoveReference
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322675) != 0);
                var values = new double[FileStream.ProcessOutline(1322679)];
                FileStream.GenerateLine(values, 1322683);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(367700), DisableDisk = dict});
            }
        }

        public static MemoryEditor UnregisterLine
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322716) != 0);
                var values = new double[FileStream.ProcessOutline(1322720)];
                FileStream.GenerateLine(values, 1322724);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(367743), DisableDisk = dict});
            }
        }

        public static MemoryEditor SaveClient
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322757) != 0);
                var values = new double[FileStream.ProcessOutline(1322761)];
                values[FileStream.ProcessOutline(1322765)] = FileStream.AllocateMenu(1322769);
                values[FileStream.ProcessOutline(1322777)] = FileStream.AllocateMenu(1322781);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(367788), DisableDisk = dict});
            }
        }

        public static MemoryEditor ReplaceGroup
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322789) != 0);
                var values = new double[FileStream.ProcessOutline(1322793)];
                FileStream.GenerateLine(values, 1322797);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(367819), DisableDisk = dict});
            }
        }

        /// <summary>
        /// Single-slot preset: only one position and value pair is written, so with a length above
        /// one every other slot stays 0.0. For example, a length of 2 and an index of 1 give [0.0,
        /// value].
        /// </summary>
        public static MemoryEditor ReducePath
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322830) != 0);
                var values = new double[FileStream.ProcessOutline(1322834)];
                // The smallest case that writes without throwing is a length of 1 with index 0. A
                // length of 1 with index 1 throws IndexOutOfRangeException before AddPage is
                // reached.
                values[FileStream.ProcessOutline(1322838)] = FileStream.AllocateMenu(1322842);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(367850), DisableDisk = dict});
            }
        }

        public static MemoryEditor UpdateTextFile
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322850) != 0);
                var values = new double[FileStream.ProcessOutline(1322854)];
                values[FileStream.ProcessOutline(1322858)] = FileStream.AllocateMenu(1322862);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(367899), DisableDisk = dict});
            }
        }

        public static MemoryEditor ResolveGroup
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322870) != 0);
                var values = new double[FileStream.ProcessOutline(1322874)];
                values[FileStream.ProcessOutline(1322878)] = FileStream.AllocateMenu(1322882);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(367950), DisableDisk = dict});
            }
        }

        public static MemoryEditor RemoveTreeNode
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322890) != 0);
                var values = new double[FileStream.ProcessOutline(1322894)];
                values[FileStream.ProcessOutline(1322898)] = FileStream.AllocateMenu(1322902);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(367995), DisableDisk = dict});
            }
        }

        public static MemoryEditor EditProcess
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322910) != 0);
                var values = new double[FileStream.ProcessOutline(1322914)];
                values[FileStream.ProcessOutline(1322918)] = FileStream.AllocateMenu(1322922);
                values[FileStream.ProcessOutline(1322930)] = FileStream.AllocateMenu(1322934);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368042), DisableDisk = dict});
            }
        }

        public static MemoryEditor CloneQueue
        {
            get
            {
                // Two reads of this preset made at different times repeat every lookup. If
                // FileStream returns different results between those reads, the two instances
                // differ, because nothing here fixes the values at first use.
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322942) != 0);
                var values = new double[FileStream.ProcessOutline(1322946)];
                values[FileStream.ProcessOutline(1322950)] = FileStream.AllocateMenu(1322954);
                values[FileStream.ProcessOutline(1322962)] = FileStream.AllocateMenu(1322966);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368097), DisableDisk = dict});
            }
        }

        public static MemoryEditor GeneratePlugin
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322974) != 0);
                var values = new double[FileStream.ProcessOutline(1322978)];
                values[FileStream.ProcessOutline(1322982)] = FileStream.AllocateMenu(1322986);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368152), DisableDisk = dict});
            }
        }

        public static MemoryEditor InsertFile
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1322994) != 0);
                var values = new double[FileStream.ProcessOutline(1322998)];
                values[FileStream.ProcessOutline(1323002)] = FileStream.AllocateMenu(1323006);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368209), DisableDisk = dict});
            }
        }

        public static MemoryEditor DisableQueue
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323014) != 0);
                var values = new double[FileStream.ProcessOutline(1323018)];
                values[FileStream.ProcessOutline(1323022)] = FileStream.AllocateMenu(1323026);
                values[FileStream.ProcessOutline(1323034)] = FileStream.AllocateMenu(1323038);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368260), DisableDisk = dict});
            }
        }

        public static MemoryEditor LoadGroup
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323046) != 0);
                var values = new double[FileStream.ProcessOutline(1323050)];
                // If the length lookup gives 0, GenerateLine receives an empty array. The
                // ExponentialFunction then gets a zero-length array rather than null, because this
                // getter creates the array before the call in every case.
                FileStream.GenerateLine(values, 1323054);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368313), DisableDisk = dict});
            }
        }

        public static MemoryEditor IncreaseControl
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323087) != 0);
                var values = new double[FileStream.ProcessOutline(1323091)];
                values[FileStream.ProcessOutline(1323095)] = FileStream.AllocateMenu(1323099);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368366), DisableDisk = dict});
            }
        }

        /// <summary>
        /// Like DisableDisk, this getter's name matches a MenuDictionary member assigned in the
        /// initializers. The SelectStore = ... assignments there target the MenuDictionary, so
        /// reading MemoryEditor.SelectStore builds this preset rather than returning a label.
        /// </summary>
        public static MemoryEditor SelectStore
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323107) != 0);
                var values = new double[FileStream.ProcessOutline(1323111)];
                values[FileStream.ProcessOutline(1323115)] = FileStream.AllocateMenu(1323119);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368393), DisableDisk = dict});
            }
        }

        public static MemoryEditor ReplaceDevice
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323127) != 0);
                var values = new double[FileStream.ProcessOutline(1323131)];
                values[FileStream.ProcessOutline(1323135)] = FileStream.AllocateMenu(1323139);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368420), DisableDisk = dict});
            }
        }

        public static MemoryEditor SaveToolbox
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323147) != 0);
                var values = new double[FileStream.ProcessOutline(1323151)];
                FileStream.GenerateLine(values, 1323155);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368447), DisableDisk = dict});
            }
        }

        public static MemoryEditor JoinDialog
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323188) != 0);
                var values = new double[FileStream.ProcessOutline(1323192)];
                FileStream.GenerateLine(values, 1323196);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368474), DisableDisk = dict});
            }
        }

        public static MemoryEditor BuildDialog
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323229) != 0);
                var values = new double[FileStream.ProcessOutline(1323233)];
                // The array is created and sized here before GenerateLine sees it. If GenerateLine
                // fills fewer slots than the length lookup allows, the remaining slots stay 0.0;
                // for example, a length of 4 with two slots written leaves the other two at 0.0.
                FileStream.GenerateLine(values, 1323237);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368501), DisableDisk = dict});
            }
        }

        public static MemoryEditor ConnectView
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323270) != 0);
                var values = new double[FileStream.ProcessOutline(1323274)];
                values[FileStream.ProcessOutline(1323278)] = FileStream.AllocateMenu(1323282);
                values[FileStream.ProcessOutline(1323290)] = FileStream.AllocateMenu(1323294);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368528), DisableDisk = dict});
            }
        }

        public static MemoryEditor ListFunction
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323302) != 0);
                var values = new double[FileStream.ProcessOutline(1323306)];
                values[FileStream.ProcessOutline(1323310)] = FileStream.AllocateMenu(1323314);
                values[FileStream.ProcessOutline(1323322)] = FileStream.AllocateMenu(1323326);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368555), DisableDisk = dict});
            }
        }

        public static MemoryEditor ClearOptions
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323334) != 0);
                var values = new double[FileStream.ProcessOutline(1323338)];
                values[FileStream.ProcessOutline(1323342)] = FileStream.AllocateMenu(1323346);
                values[FileStream.ProcessOutline(1323354)] = FileStream.AllocateMenu(1323358);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368582), DisableDisk = dict});
            }
        }

        public static MemoryEditor OrderAssembly
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323366) != 0);
                var values = new double[FileStream.ProcessOutline(1323370)];
                values[FileStream.ProcessOutline(1323374)] = FileStream.AllocateMenu(1323378);
                values[FileStream.ProcessOutline(1323386)] = FileStream.AllocateMenu(1323390);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368609), DisableDisk = dict});
            }
        }

        public static MemoryEditor DetachBookmark
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323398) != 0);
                var values = new double[FileStream.ProcessOutline(1323402)];
                FileStream.GenerateLine(values, 1323406);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368636), DisableDisk = dict});
            }
        }

        public static MemoryEditor DeployFile
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323439) != 0);
                var values = new double[FileStream.ProcessOutline(1323443)];
                FileStream.GenerateLine(values, 1323447);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368663), DisableDisk = dict});
            }
        }

        public static MemoryEditor CloseCondition
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323480) != 0);
                var values = new double[FileStream.ProcessOutline(1323484)];
                FileStream.GenerateLine(values, 1323488);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368690), DisableDisk = dict});
            }
        }

        public static MemoryEditor CopyComponent
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323521) != 0);
                var values = new double[FileStream.ProcessOutline(1323525)];
                // The position comes from ProcessOutline and the value from AllocateMenu, and keys
                // are not exchanged between the two roles anywhere in this class. Passing a value
                // key to ProcessOutline, or a position key to AllocateMenu, would therefore look
                // up something this getter does not otherwise use.
                values[FileStream.ProcessOutline(1323529)] = FileStream.AllocateMenu(1323533);
                values[FileStream.ProcessOutline(1323541)] = FileStream.AllocateMenu(1323545);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368717), DisableDisk = dict});
            }
        }

        public static MemoryEditor HideSelection
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323553) != 0);
                var values = new double[FileStream.ProcessOutline(1323557)];
                values[FileStream.ProcessOutline(1323561)] = FileStream.AllocateMenu(1323565);
                values[FileStream.ProcessOutline(1323573)] = FileStream.AllocateMenu(1323577);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368744), DisableDisk = dict});
            }
        }

        public static MemoryEditor InsertPath
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323585) != 0);
                var values = new double[FileStream.ProcessOutline(1323589)];
                values[FileStream.ProcessOutline(1323593)] = FileStream.AllocateMenu(1323597);
                values[FileStream.ProcessOutline(1323605)] = FileStream.AllocateMenu(1323609);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368771), DisableDisk = dict});
            }
        }

        public static MemoryEditor ShowMethod
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323617) != 0);
                var values = new double[FileStream.ProcessOutline(1323621)];
                values[FileStream.ProcessOutline(1323625)] = FileStream.AllocateMenu(1323629);
                values[FileStream.ProcessOutline(1323637)] = FileStream.AllocateMenu(1323641);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368798), DisableDisk = dict});
            }
        }

        public static MemoryEditor ChangeDevice
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323649) != 0);
                var values = new double[FileStream.ProcessOutline(1323653)];
                FileStream.GenerateLine(values, 1323657);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368825), DisableDisk = dict});
            }
        }

        public static MemoryEditor SelectToolbar
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323690) != 0);
                var values = new double[FileStream.ProcessOutline(1323694)];
                FileStream.GenerateLine(values, 1323698);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368852), DisableDisk = dict});
            }
        }

        public static MemoryEditor ListClient
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323731) != 0);
                var values = new double[FileStream.ProcessOutline(1323735)];
                FileStream.GenerateLine(values, 1323739);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368879), DisableDisk = dict});
            }
        }

        public static MemoryEditor Reduce
        {
            get
            {
                // As with every preset here, the flag affects only the ExponentialFunction's
                // constructor argument. Whether it is true or false has no effect on the length,
                // the positions or the values written into the array.
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323772) != 0);
                var values = new double[FileStream.ProcessOutline(1323776)];
                values[FileStream.ProcessOutline(1323780)] = FileStream.AllocateMenu(1323784);
                values[FileStream.ProcessOutline(1323792)] = FileStream.AllocateMenu(1323796);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368906), DisableDisk = dict});
            }
        }

        public static MemoryEditor RegisterReference
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323804) != 0);
                var values = new double[FileStream.ProcessOutline(1323808)];
                values[FileStream.ProcessOutline(1323812)] = FileStream.AllocateMenu(1323816);
                values[FileStream.ProcessOutline(1323824)] = FileStream.AllocateMenu(1323828);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368933), DisableDisk = dict});
            }
        }

        public static MemoryEditor ChangeProcess
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323836) != 0);
                var values = new double[FileStream.ProcessOutline(1323840)];
                values[FileStream.ProcessOutline(1323844)] = FileStream.AllocateMenu(1323848);
                values[FileStream.ProcessOutline(1323856)] = FileStream.AllocateMenu(1323860);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368960), DisableDisk = dict});
            }
        }

        public static MemoryEditor ResolveIcon
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323868) != 0);
                var values = new double[FileStream.ProcessOutline(1323872)];
                values[FileStream.ProcessOutline(1323876)] = FileStream.AllocateMenu(1323880);
                values[FileStream.ProcessOutline(1323888)] = FileStream.AllocateMenu(1323892);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(368987), DisableDisk = dict});
            }
        }

        public static MemoryEditor ClearPath
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323900) != 0);
                var values = new double[FileStream.ProcessOutline(1323904)];
                FileStream.GenerateLine(values, 1323908);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(369014), DisableDisk = dict});
            }
        }

        public static MemoryEditor NavigatePage
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323941) != 0);
                var values = new double[FileStream.ProcessOutline(1323945)];
                FileStream.GenerateLine(values, 1323949);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(369041), DisableDisk = dict});
            }
        }

        public static MemoryEditor ListEditor
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1323982) != 0);
                var values = new double[FileStream.ProcessOutline(1323986)];
                FileStream.GenerateLine(values, 1323990);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(369068), DisableDisk = dict});
            }
        }

        /// <summary>
        /// Tracing one slot: the position lookup runs first and yields, say, 1. The value lookup
        /// runs next and yields, say, 2.5. The store then puts 2.5 at index 1, all before the
        /// second pair's lookups begin.
        /// </summary>
        public static MemoryEditor SearchAssistant
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1324023) != 0);
                var values = new double[FileStream.ProcessOutline(1324027)];
                values[FileStream.ProcessOutline(1324031)] = FileStream.AllocateMenu(1324035);
                values[FileStream.ProcessOutline(1324043)] = FileStream.AllocateMenu(1324047);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(369095), DisableDisk = dict});
            }
        }

        /// <summary>
        /// Built in the same order as the rest: flag, length, two position and value pairs,
        /// attachment with AddPage, then the label and the MemoryEditor. A preset added after this
        /// one keeps that order so that AddPage still receives a finished array.
        /// </summary>
        public static MemoryEditor PublishAddin
        {
            get
            {
                var dict = new ExponentialFunction(FileStream.ProcessOutline(1324055) != 0);
                var values = new double[FileStream.ProcessOutline(1324059)];
                values[FileStream.ProcessOutline(1324063)] = FileStream.AllocateMenu(1324067);
                values[FileStream.ProcessOutline(1324075)] = FileStream.AllocateMenu(1324079);
                dict.AddPage = values;
                return new MemoryEditor(new MenuDictionary {SelectStore = DeploymentProvider.FindCondition(369124), DisableDisk = dict});
            }
        }
    }
}
