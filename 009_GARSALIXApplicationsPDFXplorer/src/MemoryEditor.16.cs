/*
 * Supplies named, ready-made MemoryEditor values, each built on demand from keyed lookups rather
 * than from stored literals. Every getter creates a fresh ExponentialFunction. Its boolean
 * argument and its double-array AddPage come from FileStream.ProcessOutline,
 * FileStream.AllocateMenu or FileStream.GenerateLine. That function becomes DisableDisk on a new
 * MenuDictionary whose SelectStore comes from DeploymentProvider.FindCondition, and the dictionary
 * goes to the MemoryEditor constructor. The getters cache nothing and touch no fields, so each
 * read repeats its lookups and returns a separate object graph; they differ only in the keys
 * passed and in whether the array's slots are written here or handed to GenerateLine.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public partial class MemoryEditor : AssistantScope
    {
        /// <summary>
        /// Each read returns a new MemoryEditor, so two reads are never reference-equal, and
        /// changing one result leaves later reads untouched. Keys here are 1358561 for the flag,
        /// 1358565 for the length, 1358569 and 1358581 for the indices, and 1358573 and 1358585 for
        /// the values. The next entry starts at 1358593, 32 higher.
        /// </summary>
        public static MemoryEditor CopyPath
        {
            get
            {
                // The integer result becomes a bool by comparison with zero, so any nonzero value,
                // negative included, passes true.
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1358561) != 0);
                // target is the same object as factory, not a copy, so setting AddPage through it
                // changes the instance that becomes DisableDisk below.
                ExponentialFunction target = factory;
                // The length comes from a lookup. A negative result makes this allocation throw
                // OverflowException, and any slot not written afterwards keeps the default 0.0.
                double[] array = new double[FileStream.ProcessOutline(1358565)];
                // The index and the value come from separate keys. An index outside the length
                // from the previous line throws IndexOutOfRangeException, and if both indices came
                // out equal the second write would replace the first.
                array[FileStream.ProcessOutline(1358569)] = FileStream.AllocateMenu(1358573);
                array[FileStream.ProcessOutline(1358581)] = FileStream.AllocateMenu(1358585);
                // AddPage is set before the dictionary reaches the MemoryEditor constructor, so
                // anything that constructor reads through DisableDisk already sees the populated
                // array.
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                // SelectStore keys rise by 29 from each entry to the next, starting at 395432 here
                // and ending at 396940 in UncheckImage.
                dictionary.SelectStore = DeploymentProvider.FindCondition(395432);
                dictionary.DisableDisk = factory;
                // Any exception from an earlier lookup escapes before this line, so a caller never
                // gets a partly built result; only locals held the pieces.
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This getter uses the same two-slot build with every key 32 above CopyPath's. The flag
        /// key is 1358593, the length key 1358597, the index keys 1358601 and 1358613, and the
        /// value keys 1358605 and 1358617. SelectStore uses 395461.
        /// </summary>
        public static MemoryEditor CloneNode
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1358593) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1358597)];
                // Inside each two-slot entry the keys step by 4, except for an 8-key gap between
                // the first value key and the second index key (1358605 to 1358613 here).
                array[FileStream.ProcessOutline(1358601)] = FileStream.AllocateMenu(1358605);
                array[FileStream.ProcessOutline(1358613)] = FileStream.AllocateMenu(1358617);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395461);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry draws its flag from 1358625 and its length from 1358629. It writes
        /// AllocateMenu(1358637) at index key 1358633 and AllocateMenu(1358649) at index key
        /// 1358645, with SelectStore key 395490.
        /// </summary>
        public static MemoryEditor ClearActivity
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1358625) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1358629)];
                array[FileStream.ProcessOutline(1358633)] = FileStream.AllocateMenu(1358637);
                array[FileStream.ProcessOutline(1358645)] = FileStream.AllocateMenu(1358649);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395490);
                // The same ExponentialFunction that received AddPage is stored here; a second
                // instance is never created.
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses keys 1358657 through 1358681 and SelectStore key 395519. The
        /// result depends only on what those lookups return at read time, so a changed lookup
        /// result shows up on the next read.
        /// </summary>
        public static MemoryEditor SaveBuilder
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1358657) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1358661)];
                array[FileStream.ProcessOutline(1358665)] = FileStream.AllocateMenu(1358669);
                array[FileStream.ProcessOutline(1358677)] = FileStream.AllocateMenu(1358681);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395519);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This is the last two-slot entry before the first GenerateLine entry. It uses flag
        /// 1358689, length 1358693, indices 1358697 and 1358709, values 1358701 and 1358713, and
        /// SelectStore 395548.
        /// </summary>
        public static MemoryEditor DisposeProject
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1358689) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1358693)];
                array[FileStream.ProcessOutline(1358697)] = FileStream.AllocateMenu(1358701);
                array[FileStream.ProcessOutline(1358709)] = FileStream.AllocateMenu(1358713);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395548);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This is the first entry whose array contents are left to FileStream.GenerateLine instead
        /// of two indexed writes. Its keys are flag 1358721, length 1358725 and GenerateLine
        /// 1358729. The next entry starts at 1358762, 41 above this flag key rather than 32.
        /// </summary>
        public static MemoryEditor FindStub
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1358721) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1358725)];
                // Arrays pass by reference, so whatever GenerateLine stores in this array is
                // exactly what AddPage receives on the next line, and slots it does not touch stay
                // 0.0.
                FileStream.GenerateLine(array, 1358729);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395577);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry follows a GenerateLine one, so its flag key 1358762 sits 41 above
        /// FindStub's 1358721. Its length key is 1358766, its index keys 1358770 and 1358782, its
        /// value keys 1358774 and 1358786, and its SelectStore key 395606.
        /// </summary>
        public static MemoryEditor CleanControl
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1358762) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1358766)];
                array[FileStream.ProcessOutline(1358770)] = FileStream.AllocateMenu(1358774);
                array[FileStream.ProcessOutline(1358782)] = FileStream.AllocateMenu(1358786);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395606);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1358794, length 1358798 and GenerateLine key 1358802,
        /// which is always the flag key plus 8 in this form. SelectStore is 395635.
        /// </summary>
        public static MemoryEditor HidePartition
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1358794) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1358798)];
                // The length lookup runs before this call, so GenerateLine works within whatever
                // size the lookup produced and cannot resize the array the caller allocated.
                FileStream.GenerateLine(array, 1358802);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395635);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1358835, length 1358839, GenerateLine 1358843 and
        /// SelectStore 395664. It is the first of two GenerateLine entries in a row, each spanning
        /// 41 keys.
        /// </summary>
        public static MemoryEditor OrderStream
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1358835) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1358839)];
                FileStream.GenerateLine(array, 1358843);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395664);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1358876, length 1358880, GenerateLine 1358884 and
        /// SelectStore 395693. The following two-slot entry begins 41 keys later at 1358917.
        /// </summary>
        public static MemoryEditor OpenServer
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1358876) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1358880)];
                FileStream.GenerateLine(array, 1358884);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395693);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses flag 1358917, length 1358921, index and value pairs 1358925
        /// with 1358929 and 1358937 with 1358941, and SelectStore 395722.
        /// </summary>
        public static MemoryEditor AllocatePath
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1358917) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1358921)];
                array[FileStream.ProcessOutline(1358925)] = FileStream.AllocateMenu(1358929);
                array[FileStream.ProcessOutline(1358937)] = FileStream.AllocateMenu(1358941);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395722);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses keys 1358949 to 1358973 and SelectStore 395751. Both writes
        /// target the one array created two lines earlier, so the length must cover both looked-up
        /// indices.
        /// </summary>
        public static MemoryEditor OrderTemplate
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1358949) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1358953)];
                array[FileStream.ProcessOutline(1358957)] = FileStream.AllocateMenu(1358961);
                array[FileStream.ProcessOutline(1358969)] = FileStream.AllocateMenu(1358973);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395751);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses flag 1358981, length 1358985, indices 1358989 and 1359001,
        /// values 1358993 and 1359005, and SelectStore 395780.
        /// </summary>
        public static MemoryEditor CheckAction
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1358981) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1358985)];
                array[FileStream.ProcessOutline(1358989)] = FileStream.AllocateMenu(1358993);
                array[FileStream.ProcessOutline(1359001)] = FileStream.AllocateMenu(1359005);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395780);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses keys 1359013 to 1359037 and SelectStore 395809. AllocateMenu's
        /// results are stored as doubles, so its return type must convert implicitly to double.
        /// </summary>
        public static MemoryEditor LoadXmlFile
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359013) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359017)];
                array[FileStream.ProcessOutline(1359021)] = FileStream.AllocateMenu(1359025);
                array[FileStream.ProcessOutline(1359033)] = FileStream.AllocateMenu(1359037);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395809);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1359045, length 1359049, GenerateLine 1359053 and
        /// SelectStore 395838. The next entry's flag key, 1359086, is 41 higher.
        /// </summary>
        public static MemoryEditor ListPage
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359045) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359049)];
                FileStream.GenerateLine(array, 1359053);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395838);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses flag 1359086, length 1359090, index keys 1359094 and 1359106,
        /// value keys 1359098 and 1359110, and SelectStore 395867.
        /// </summary>
        public static MemoryEditor UpdateSymbol
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359086) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359090)];
                array[FileStream.ProcessOutline(1359094)] = FileStream.AllocateMenu(1359098);
                array[FileStream.ProcessOutline(1359106)] = FileStream.AllocateMenu(1359110);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395867);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1359118, length 1359122, GenerateLine 1359126 and
        /// SelectStore 395896.
        /// </summary>
        public static MemoryEditor AddServer
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359118) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359122)];
                // GenerateLine receives the array and a single key, so which slots it sets and
                // with what values is decided inside that call.
                FileStream.GenerateLine(array, 1359126);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395896);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses keys 1359159 to 1359183 and SelectStore 395925.
        /// </summary>
        public static MemoryEditor InsertOptions
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359159) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359163)];
                // If the index lookup returns the same value across reads, each read writes the
                // same slot of its own new array; arrays are never shared between reads.
                array[FileStream.ProcessOutline(1359167)] = FileStream.AllocateMenu(1359171);
                array[FileStream.ProcessOutline(1359179)] = FileStream.AllocateMenu(1359183);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395925);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1359191, length 1359195, GenerateLine 1359199 and
        /// SelectStore 395954. It is directly followed by another GenerateLine entry.
        /// </summary>
        public static MemoryEditor DeleteLine
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359191) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359195)];
                FileStream.GenerateLine(array, 1359199);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395954);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1359232, length 1359236, GenerateLine 1359240 and
        /// SelectStore 395983, with 41 keys between this flag and DeleteLine's.
        /// </summary>
        public static MemoryEditor BuildToolbox
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359232) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359236)];
                FileStream.GenerateLine(array, 1359240);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(395983);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses flag 1359273, length 1359277, indices 1359281 and 1359293,
        /// values 1359285 and 1359297, and SelectStore 396012. SelectStore keys cross into the
        /// 396000 range here.
        /// </summary>
        public static MemoryEditor SaveAction
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359273) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359277)];
                array[FileStream.ProcessOutline(1359281)] = FileStream.AllocateMenu(1359285);
                array[FileStream.ProcessOutline(1359293)] = FileStream.AllocateMenu(1359297);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396012);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses keys 1359305 to 1359329 and SelectStore 396041, 32 keys after
        /// SaveAction's flag.
        /// </summary>
        public static MemoryEditor AllocateAction
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359305) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359309)];
                array[FileStream.ProcessOutline(1359313)] = FileStream.AllocateMenu(1359317);
                array[FileStream.ProcessOutline(1359325)] = FileStream.AllocateMenu(1359329);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396041);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1359337, length 1359341, GenerateLine 1359345 and
        /// SelectStore 396070.
        /// </summary>
        public static MemoryEditor BatchBuildRegistry
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359337) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359341)];
                FileStream.GenerateLine(array, 1359345);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396070);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1359378, length 1359382, GenerateLine 1359386 and
        /// SelectStore 396099.
        /// </summary>
        public static MemoryEditor SaveStore
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359378) != 0);
                ExponentialFunction target = factory;
                // A zero length is accepted and gives an empty array, which GenerateLine then
                // receives with no slots to set.
                double[] array = new double[FileStream.ProcessOutline(1359382)];
                FileStream.GenerateLine(array, 1359386);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396099);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses flag 1359419, length 1359423, index keys 1359427 and 1359439,
        /// value keys 1359431 and 1359443, and SelectStore 396128.
        /// </summary>
        public static MemoryEditor SelectSolution
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359419) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359423)];
                array[FileStream.ProcessOutline(1359427)] = FileStream.AllocateMenu(1359431);
                array[FileStream.ProcessOutline(1359439)] = FileStream.AllocateMenu(1359443);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396128);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses keys 1359451 to 1359475 and SelectStore 396157. It is one of
        /// four two-slot entries in a row, each 32 keys apart.
        /// </summary>
        public static MemoryEditor UpdateActivity
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359451) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359455)];
                array[FileStream.ProcessOutline(1359459)] = FileStream.AllocateMenu(1359463);
                array[FileStream.ProcessOutline(1359471)] = FileStream.AllocateMenu(1359475);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396157);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses flag 1359483, length 1359487, indices 1359491 and 1359503,
        /// values 1359495 and 1359507, and SelectStore 396186.
        /// </summary>
        public static MemoryEditor EditIcon
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359483) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359487)];
                array[FileStream.ProcessOutline(1359491)] = FileStream.AllocateMenu(1359495);
                array[FileStream.ProcessOutline(1359503)] = FileStream.AllocateMenu(1359507);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396186);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses keys 1359515 to 1359539 and SelectStore 396215. It precedes a
        /// run of three GenerateLine entries.
        /// </summary>
        public static MemoryEditor ExitPage
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359515) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359519)];
                array[FileStream.ProcessOutline(1359523)] = FileStream.AllocateMenu(1359527);
                array[FileStream.ProcessOutline(1359535)] = FileStream.AllocateMenu(1359539);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396215);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1359547, length 1359551, GenerateLine 1359555 and
        /// SelectStore 396244.
        /// </summary>
        public static MemoryEditor BatchBuildBitmap
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359547) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359551)];
                FileStream.GenerateLine(array, 1359555);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396244);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1359588, length 1359592, GenerateLine 1359596 and
        /// SelectStore 396273, 41 keys after BatchBuildBitmap.
        /// </summary>
        public static MemoryEditor HideReference
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359588) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359592)];
                FileStream.GenerateLine(array, 1359596);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396273);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1359629, length 1359633, GenerateLine 1359637 and
        /// SelectStore 396302.
        /// </summary>
        public static MemoryEditor NavigateEmulator
        {
            get
            {
                // The flag is evaluated first, so if this lookup throws, the length and array
                // lookups below never run.
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359629) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359633)];
                FileStream.GenerateLine(array, 1359637);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396302);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses flag 1359670, length 1359674, index keys 1359678 and 1359690,
        /// value keys 1359682 and 1359694, and SelectStore 396331.
        /// </summary>
        public static MemoryEditor ConnectSymbol
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359670) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359674)];
                array[FileStream.ProcessOutline(1359678)] = FileStream.AllocateMenu(1359682);
                array[FileStream.ProcessOutline(1359690)] = FileStream.AllocateMenu(1359694);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396331);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses keys 1359702 to 1359726 and SelectStore 396360.
        /// </summary>
        public static MemoryEditor IncreasePane
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359702) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359706)];
                array[FileStream.ProcessOutline(1359710)] = FileStream.AllocateMenu(1359714);
                array[FileStream.ProcessOutline(1359722)] = FileStream.AllocateMenu(1359726);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396360);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1359734, length 1359738, GenerateLine 1359742 and
        /// SelectStore 396389. It starts a run of five GenerateLine entries ending with
        /// ChangeBitmap.
        /// </summary>
        public static MemoryEditor NavigatePath
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359734) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359738)];
                FileStream.GenerateLine(array, 1359742);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396389);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1359775, length 1359779, GenerateLine 1359783 and
        /// SelectStore 396418.
        /// </summary>
        public static MemoryEditor QuoteForm
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359775) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359779)];
                FileStream.GenerateLine(array, 1359783);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396418);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1359816, length 1359820, GenerateLine 1359824 and
        /// SelectStore 396447.
        /// </summary>
        public static MemoryEditor EnableDockingPane
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359816) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359820)];
                FileStream.GenerateLine(array, 1359824);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396447);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1359857, length 1359861, GenerateLine 1359865 and
        /// SelectStore 396476.
        /// </summary>
        public static MemoryEditor RegisterToolbar
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359857) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359861)];
                FileStream.GenerateLine(array, 1359865);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396476);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1359898, length 1359902, GenerateLine 1359906 and
        /// SelectStore 396505. The next flag key, 1359939, closes the 41-key span.
        /// </summary>
        public static MemoryEditor ChangeBitmap
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359898) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359902)];
                FileStream.GenerateLine(array, 1359906);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396505);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses flag 1359939, length 1359943, indices 1359947 and 1359959,
        /// values 1359951 and 1359963, and SelectStore 396534. It starts a run of five two-slot
        /// entries.
        /// </summary>
        public static MemoryEditor LoadDialog
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359939) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359943)];
                array[FileStream.ProcessOutline(1359947)] = FileStream.AllocateMenu(1359951);
                array[FileStream.ProcessOutline(1359959)] = FileStream.AllocateMenu(1359963);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396534);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses keys 1359971 to 1359995 and SelectStore 396563.
        /// </summary>
        public static MemoryEditor UpdateStore
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1359971) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1359975)];
                array[FileStream.ProcessOutline(1359979)] = FileStream.AllocateMenu(1359983);
                array[FileStream.ProcessOutline(1359991)] = FileStream.AllocateMenu(1359995);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396563);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses flag 1360003, length 1360007, index keys 1360011 and 1360023,
        /// value keys 1360015 and 1360027, and SelectStore 396592.
        /// </summary>
        public static MemoryEditor DisableDockingPane
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1360003) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1360007)];
                array[FileStream.ProcessOutline(1360011)] = FileStream.AllocateMenu(1360015);
                array[FileStream.ProcessOutline(1360023)] = FileStream.AllocateMenu(1360027);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396592);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses keys 1360035 to 1360059 and SelectStore 396621.
        /// </summary>
        public static MemoryEditor LoadRegistry
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1360035) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1360039)];
                array[FileStream.ProcessOutline(1360043)] = FileStream.AllocateMenu(1360047);
                array[FileStream.ProcessOutline(1360055)] = FileStream.AllocateMenu(1360059);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396621);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses flag 1360067, length 1360071, indices 1360075 and 1360087,
        /// values 1360079 and 1360091, and SelectStore 396650.
        /// </summary>
        public static MemoryEditor BuildMethod
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1360067) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1360071)];
                array[FileStream.ProcessOutline(1360075)] = FileStream.AllocateMenu(1360079);
                array[FileStream.ProcessOutline(1360087)] = FileStream.AllocateMenu(1360091);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396650);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1360099, length 1360103, GenerateLine 1360107 and
        /// SelectStore 396679.
        /// </summary>
        public static MemoryEditor UncheckGroup
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1360099) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1360103)];
                FileStream.GenerateLine(array, 1360107);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396679);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1360140, length 1360144, GenerateLine 1360148 and
        /// SelectStore 396708.
        /// </summary>
        public static MemoryEditor BatchBuildDrive
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1360140) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1360144)];
                FileStream.GenerateLine(array, 1360148);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396708);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses flag 1360181, length 1360185, indices 1360189 and 1360201,
        /// values 1360193 and 1360205, and SelectStore 396737.
        /// </summary>
        public static MemoryEditor SaveDatabase
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1360181) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1360185)];
                array[FileStream.ProcessOutline(1360189)] = FileStream.AllocateMenu(1360193);
                array[FileStream.ProcessOutline(1360201)] = FileStream.AllocateMenu(1360205);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396737);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses keys 1360213 to 1360237 and SelectStore 396766.
        /// </summary>
        public static MemoryEditor ClearBuilder
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1360213) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1360217)];
                array[FileStream.ProcessOutline(1360221)] = FileStream.AllocateMenu(1360225);
                array[FileStream.ProcessOutline(1360233)] = FileStream.AllocateMenu(1360237);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396766);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This two-slot entry uses flag 1360245, length 1360249, index keys 1360253 and 1360265,
        /// value keys 1360257 and 1360269, and SelectStore 396795.
        /// </summary>
        public static MemoryEditor ViewTreeNode
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1360245) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1360249)];
                array[FileStream.ProcessOutline(1360253)] = FileStream.AllocateMenu(1360257);
                array[FileStream.ProcessOutline(1360265)] = FileStream.AllocateMenu(1360269);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396795);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This is the last two-slot entry. It uses keys 1360277 to 1360301 and SelectStore 396824.
        /// </summary>
        public static MemoryEditor ConnectDialog
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1360277) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1360281)];
                array[FileStream.ProcessOutline(1360285)] = FileStream.AllocateMenu(1360289);
                array[FileStream.ProcessOutline(1360297)] = FileStream.AllocateMenu(1360301);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396824);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1360309, length 1360313, GenerateLine 1360317 and
        /// SelectStore 396853. It starts the closing run of four GenerateLine entries.
        /// </summary>
        public static MemoryEditor DeleteReference
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1360309) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1360313)];
                FileStream.GenerateLine(array, 1360317);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396853);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1360350, length 1360354, GenerateLine 1360358 and
        /// SelectStore 396882.
        /// </summary>
        public static MemoryEditor SplitMenu
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1360350) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1360354)];
                FileStream.GenerateLine(array, 1360358);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396882);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This GenerateLine entry uses flag 1360391, length 1360395, GenerateLine 1360399 and
        /// SelectStore 396911.
        /// </summary>
        public static MemoryEditor InsertCommand
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1360391) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1360395)];
                FileStream.GenerateLine(array, 1360399);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396911);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
        /// <summary>
        /// This is the last entry. It uses flag 1360432, length 1360436, GenerateLine 1360440 and
        /// SelectStore 396940, the highest FindCondition key in this part of the class.
        /// </summary>
        public static MemoryEditor UncheckImage
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1360432) != 0);
                ExponentialFunction target = factory;
                double[] array = new double[FileStream.ProcessOutline(1360436)];
                // As in the other GenerateLine entries, the array must exist before this call,
                // because GenerateLine takes it as an argument rather than returning one.
                FileStream.GenerateLine(array, 1360440);
                target.AddPage = array;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(396940);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
    }
}
