/*
 * Supplies a set of static read-only MemoryEditor values, each built on demand by the same steps.
 * An ExponentialFunction is created with a flag and given a double array, then stored with a
 * FindCondition result in a MenuDictionary, which seeds the returned MemoryEditor. The flag, array
 * length, array contents and dictionary key all come from integer arguments passed to FileStream
 * and DeploymentProvider helpers, so the properties differ only in those arguments and in how the
 * array is filled. Some getters hand the whole array to FileStream.GenerateLine; the others write
 * exactly two slots from FileStream.AllocateMenu. No field is read or written here, and every
 * access allocates fresh objects.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public partial class MemoryEditor : AssistantScope
    {
        /// <summary>
        /// Builds a new instance on every read, so two reads yield distinct objects and reference
        /// equality between them is false; callers who need one shared instance must keep the
        /// result themselves.
        /// </summary>
        public static MemoryEditor NavigateQueue
        {
            get
            {
                // The constructor gets a bool made by testing the looked-up integer against zero:
                // any non-zero result gives true, and only zero gives false.
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1329721) != 0);
                // A zero length gives an empty array, while a negative value makes the array
                // creation throw OverflowException before anything else is built.
                double[] values = new double[FileStream.ProcessOutline(1329725)];
                // The array is passed by reference, so whatever GenerateLine writes into it lands
                // in the same array assigned to AddPage below; slots it leaves untouched remain
                // 0.0.
                FileStream.GenerateLine(values, 1329729);
                // Assigned only after filling, so the setter receives the completed contents
                // rather than an all-zero array.
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                // The dictionary pairs the FindCondition result with the function; both members
                // are set on a dictionary made with its parameterless constructor.
                dictionary.SelectStore = DeploymentProvider.FindCondition(373550);
                dictionary.DisableDisk = factory;
                // The editor is the only object returned, so the function and its array are
                // reachable only through it.
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Same shape as NavigateQueue but with its own arguments; the array contents come from
        /// GenerateLine rather than from individual slot writes.
        /// </summary>
        public static MemoryEditor DisposeAssembly
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1329762) != 0);
                double[] values = new double[FileStream.ProcessOutline(1329766)];
                // If GenerateLine throws, the exception leaves the getter and no MemoryEditor is
                // produced; there is no fallback value.
                FileStream.GenerateLine(values, 1329770);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373577);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Unlike the GenerateLine variants, this getter fills only two slots explicitly, and every
        /// other slot keeps the default 0.0.
        /// </summary>
        public static MemoryEditor InsertResource
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1329803) != 0);
                double[] values = new double[FileStream.ProcessOutline(1329807)];
                // Both the index and the value come from lookups; an index outside 0 to length-1
                // throws IndexOutOfRangeException. For example, with a length of 2 only indices 0
                // and 1 are accepted.
                values[FileStream.ProcessOutline(1329811)] = FileStream.AllocateMenu(1329815);
                // If this index equals the previous one, this write replaces the earlier value and
                // the array ends with just one slot set.
                values[FileStream.ProcessOutline(1329823)] = FileStream.AllocateMenu(1329827);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373604);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant; the slots are written in source order, so if both indices are the
        /// same, the later AllocateMenu result is the one kept.
        /// </summary>
        public static MemoryEditor ConnectDeployment
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1329835) != 0);
                double[] values = new double[FileStream.ProcessOutline(1329839)];
                // C# evaluates the target of an element assignment first, so the index lookup runs
                // before the AllocateMenu call on the right.
                values[FileStream.ProcessOutline(1329843)] = FileStream.AllocateMenu(1329847);
                values[FileStream.ProcessOutline(1329855)] = FileStream.AllocateMenu(1329859);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373631);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. The array length fixes how many entries the function carries: a length
        /// of 3 with indices 0 and 2 leaves [a, 0.0, b].
        /// </summary>
        public static MemoryEditor ReduceNode
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1329867) != 0);
                double[] values = new double[FileStream.ProcessOutline(1329871)];
                values[FileStream.ProcessOutline(1329875)] = FileStream.AllocateMenu(1329879);
                values[FileStream.ProcessOutline(1329887)] = FileStream.AllocateMenu(1329891);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373658);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Every lookup here runs again on each read, so the full cost of the getter repeats every
        /// time; keep the result in a local when it is used in a loop.
        /// </summary>
        public static MemoryEditor RebuildEditor
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1329899) != 0);
                double[] values = new double[FileStream.ProcessOutline(1329903)];
                values[FileStream.ProcessOutline(1329907)] = FileStream.AllocateMenu(1329911);
                values[FileStream.ProcessOutline(1329919)] = FileStream.AllocateMenu(1329923);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373685);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// The ExponentialFunction is created before its array exists and gets the array later
        /// through AddPage, so the constructor sees only the flag.
        /// </summary>
        public static MemoryEditor CopyDomain
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1329931) != 0);
                double[] values = new double[FileStream.ProcessOutline(1329935)];
                values[FileStream.ProcessOutline(1329939)] = FileStream.AllocateMenu(1329943);
                values[FileStream.ProcessOutline(1329951)] = FileStream.AllocateMenu(1329955);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373712);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// The array length was fixed by the preceding lookup, so GenerateLine cannot grow or
        /// shrink it and can only write into the existing slots.
        /// </summary>
        public static MemoryEditor BatchBuildPlugin
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1329963) != 0);
                double[] values = new double[FileStream.ProcessOutline(1329967)];
                FileStream.GenerateLine(values, 1329971);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373739);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Because values is passed without ref, GenerateLine can change its elements but cannot
        /// put another array in its place; the reference assigned to AddPage is the one created
        /// just above.
        /// </summary>
        public static MemoryEditor DeployStub
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330004) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330008)];
                FileStream.GenerateLine(values, 1330012);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373766);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Both SelectStore and DisableDisk are set before the dictionary reaches the MemoryEditor
        /// constructor, so the constructor never sees a half-filled dictionary from this getter.
        /// </summary>
        public static MemoryEditor ClearLine
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330045) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330049)];
                values[FileStream.ProcessOutline(1330053)] = FileStream.AllocateMenu(1330057);
                values[FileStream.ProcessOutline(1330065)] = FileStream.AllocateMenu(1330069);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373793);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Adding a slot means adding another assignment with its own index and value lookups; the
        /// index must stay below the looked-up length or the getter throws.
        /// </summary>
        public static MemoryEditor RegisterProject
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330077) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330081)];
                values[FileStream.ProcessOutline(1330085)] = FileStream.AllocateMenu(1330089);
                values[FileStream.ProcessOutline(1330097)] = FileStream.AllocateMenu(1330101);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373822);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. Since a double slot defaults to 0.0, a 0.0 stored from AllocateMenu
        /// cannot be told apart from an unset slot in the resulting array.
        /// </summary>
        public static MemoryEditor PublishDockingPane
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330109) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330113)];
                values[FileStream.ProcessOutline(1330117)] = FileStream.AllocateMenu(1330121);
                values[FileStream.ProcessOutline(1330129)] = FileStream.AllocateMenu(1330133);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373851);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// If any lookup throws, the objects built earlier in the getter are dropped and no field
        /// of this class changes, so a failed read leaves nothing behind here.
        /// </summary>
        public static MemoryEditor OpenNode
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330141) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330145)];
                values[FileStream.ProcessOutline(1330149)] = FileStream.AllocateMenu(1330153);
                values[FileStream.ProcessOutline(1330161)] = FileStream.AllocateMenu(1330165);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373880);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Flag example: a lookup returning 2 gives true, 0 gives false and -1 gives true, because
        /// only the comparison with zero decides.
        /// </summary>
        public static MemoryEditor DisposeForm
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330173) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330177)];
                values[FileStream.ProcessOutline(1330181)] = FileStream.AllocateMenu(1330185);
                values[FileStream.ProcessOutline(1330193)] = FileStream.AllocateMenu(1330197);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373909);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// GenerateLine variant. With a zero length, GenerateLine receives an empty array and
        /// AddPage is given that empty array.
        /// </summary>
        public static MemoryEditor SearchConfig
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330205) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330209)];
                FileStream.GenerateLine(values, 1330213);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373938);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// The FindCondition result is stored as returned in SelectStore. It is looked up again on
        /// each read, so it reflects whatever FindCondition returns at that moment.
        /// </summary>
        public static MemoryEditor ExitCommand
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330246) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330250)];
                FileStream.GenerateLine(values, 1330254);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373967);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. Trace for length 2 and indices 0 and 1: the array starts as [0.0,
        /// 0.0], the first write sets slot 0, the second sets slot 1, and AddPage receives both
        /// values.
        /// </summary>
        public static MemoryEditor HideAction
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330287) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330291)];
                values[FileStream.ProcessOutline(1330295)] = FileStream.AllocateMenu(1330299);
                values[FileStream.ProcessOutline(1330307)] = FileStream.AllocateMenu(1330311);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(373996);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Within each element assignment the index lookup runs before AllocateMenu, so if the
        /// index lookup throws, the value for that slot is never fetched.
        /// </summary>
        public static MemoryEditor ReduceIcon
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330319) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330323)];
                values[FileStream.ProcessOutline(1330327)] = FileStream.AllocateMenu(1330331);
                values[FileStream.ProcessOutline(1330339)] = FileStream.AllocateMenu(1330343);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374023);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. DisableDisk is assigned the reference to the function configured
        /// above; the getter makes no copy of it.
        /// </summary>
        public static MemoryEditor CopyDockingPane
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330351) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330355)];
                values[FileStream.ProcessOutline(1330359)] = FileStream.AllocateMenu(1330363);
                values[FileStream.ProcessOutline(1330371)] = FileStream.AllocateMenu(1330375);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374050);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Renaming or reordering these properties does not change their results, which depend on
        /// the arguments inside each getter and not on the property name or position.
        /// </summary>
        public static MemoryEditor QuoteMenuItem
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330383) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330387)];
                values[FileStream.ProcessOutline(1330391)] = FileStream.AllocateMenu(1330395);
                values[FileStream.ProcessOutline(1330403)] = FileStream.AllocateMenu(1330407);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374077);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// The two written slots need not be adjacent or in ascending order. For length 4 with
        /// indices 3 then 1, the result is [0.0, b, 0.0, a].
        /// </summary>
        public static MemoryEditor ToggleDialog
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330415) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330419)];
                values[FileStream.ProcessOutline(1330423)] = FileStream.AllocateMenu(1330427);
                values[FileStream.ProcessOutline(1330435)] = FileStream.AllocateMenu(1330439);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374104);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// GenerateLine variant. After construction, the getter configures the function only
        /// through AddPage and sets no other member of it.
        /// </summary>
        public static MemoryEditor TestVector
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330447) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330451)];
                FileStream.GenerateLine(values, 1330455);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374131);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// GenerateLine variant. Its array length and contents both come from helper calls, so its
        /// entry count can differ from that of the two-slot getters.
        /// </summary>
        public static MemoryEditor CopyProject
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330488) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330492)];
                FileStream.GenerateLine(values, 1330496);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374158);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Each getter allocates its own array, so writes into one property's values never show up
        /// in another property's result.
        /// </summary>
        public static MemoryEditor ClonePlugin
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330529) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330533)];
                values[FileStream.ProcessOutline(1330537)] = FileStream.AllocateMenu(1330541);
                values[FileStream.ProcessOutline(1330549)] = FileStream.AllocateMenu(1330553);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374185);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// An exception from AllocateMenu leaves the getter, since there is no try/catch here, and
        /// a caller reading this property must be ready for it.
        /// </summary>
        public static MemoryEditor FormatSolution
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330561) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330565)];
                values[FileStream.ProcessOutline(1330569)] = FileStream.AllocateMenu(1330573);
                values[FileStream.ProcessOutline(1330581)] = FileStream.AllocateMenu(1330585);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374212);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. Slot values are stored as double, so whatever AllocateMenu returns
        /// must convert implicitly to double for these lines to compile.
        /// </summary>
        public static MemoryEditor ListDialog
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330593) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330597)];
                values[FileStream.ProcessOutline(1330601)] = FileStream.AllocateMenu(1330605);
                values[FileStream.ProcessOutline(1330613)] = FileStream.AllocateMenu(1330617);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374239);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. If the length lookup returned 1, both indices would have to be 0 to
        /// avoid an exception, and the second write would then replace the first.
        /// </summary>
        public static MemoryEditor ExitActivator
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330625) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330629)];
                values[FileStream.ProcessOutline(1330633)] = FileStream.AllocateMenu(1330637);
                values[FileStream.ProcessOutline(1330645)] = FileStream.AllocateMenu(1330649);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374266);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// The returned editor is the only handle to the dictionary, and the getter keeps no
        /// reference of its own after returning.
        /// </summary>
        public static MemoryEditor ClearQueue
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330657) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330661)];
                values[FileStream.ProcessOutline(1330665)] = FileStream.AllocateMenu(1330669);
                values[FileStream.ProcessOutline(1330677)] = FileStream.AllocateMenu(1330681);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374293);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// GenerateLine variant. The flag is computed before the array is allocated, so if the flag
        /// lookup throws, no array is created.
        /// </summary>
        public static MemoryEditor DisconnectAction
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330689) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330693)];
                FileStream.GenerateLine(values, 1330697);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374320);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. The order on each read is function, array, slot writes, dictionary and
        /// editor; the editor constructor is the last step.
        /// </summary>
        public static MemoryEditor CloneOptions
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330730) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330734)];
                values[FileStream.ProcessOutline(1330738)] = FileStream.AllocateMenu(1330742);
                values[FileStream.ProcessOutline(1330750)] = FileStream.AllocateMenu(1330754);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374347);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Comparisons of these results should not rely on reference identity: two reads of
        /// NavigateStream give separate objects even though they use the same arguments.
        /// </summary>
        public static MemoryEditor NavigateStream
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330762) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330766)];
                values[FileStream.ProcessOutline(1330770)] = FileStream.AllocateMenu(1330774);
                values[FileStream.ProcessOutline(1330782)] = FileStream.AllocateMenu(1330786);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374374);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. Each read makes four ProcessOutline calls, two AllocateMenu calls and
        /// one FindCondition call.
        /// </summary>
        public static MemoryEditor CopyCommand
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330794) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330798)];
                values[FileStream.ProcessOutline(1330802)] = FileStream.AllocateMenu(1330806);
                values[FileStream.ProcessOutline(1330814)] = FileStream.AllocateMenu(1330818);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374401);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// GenerateLine variant. Each read makes two ProcessOutline calls, one for the flag and one
        /// for the length, then one GenerateLine call and one FindCondition call.
        /// </summary>
        public static MemoryEditor DetachFile
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330826) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330830)];
                FileStream.GenerateLine(values, 1330834);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374428);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// GenerateLine variant. This getter writes no slot itself, so the whole content of the
        /// array depends on GenerateLine.
        /// </summary>
        public static MemoryEditor SelectSelection
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330867) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330871)];
                FileStream.GenerateLine(values, 1330875);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374455);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// GenerateLine variant. If GenerateLine writes nothing, AddPage receives an array of 0.0
        /// values with the looked-up length.
        /// </summary>
        public static MemoryEditor JoinConfig
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330908) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330912)];
                FileStream.GenerateLine(values, 1330916);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374482);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// GenerateLine variant. The array is held only in a local, so after AddPage receives it,
        /// no other code in this getter can reach it.
        /// </summary>
        public static MemoryEditor DeployControl
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330949) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330953)];
                FileStream.GenerateLine(values, 1330957);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374509);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. Out-of-range example: with length 2, an index of 2 throws
        /// IndexOutOfRangeException and the property yields no value.
        /// </summary>
        public static MemoryEditor RegisterPartition
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1330990) != 0);
                double[] values = new double[FileStream.ProcessOutline(1330994)];
                values[FileStream.ProcessOutline(1330998)] = FileStream.AllocateMenu(1331002);
                values[FileStream.ProcessOutline(1331010)] = FileStream.AllocateMenu(1331014);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374536);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// To switch this getter to the GenerateLine form, replace both slot writes with one
        /// GenerateLine call on the array before AddPage; the rest of the getter stays the same.
        /// </summary>
        public static MemoryEditor SplitWindow
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331022) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331026)];
                values[FileStream.ProcessOutline(1331030)] = FileStream.AllocateMenu(1331034);
                values[FileStream.ProcessOutline(1331042)] = FileStream.AllocateMenu(1331046);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374565);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. A negative index from the lookup throws IndexOutOfRangeException, just
        /// as an index at or past the length does.
        /// </summary>
        public static MemoryEditor SplitDomain
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331054) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331058)];
                values[FileStream.ProcessOutline(1331062)] = FileStream.AllocateMenu(1331066);
                values[FileStream.ProcessOutline(1331074)] = FileStream.AllocateMenu(1331078);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374594);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. The dictionary is built only after the array is complete, so an
        /// exception in a slot write means no MenuDictionary is created on that read.
        /// </summary>
        public static MemoryEditor SplitClient
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331086) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331090)];
                values[FileStream.ProcessOutline(1331094)] = FileStream.AllocateMenu(1331098);
                values[FileStream.ProcessOutline(1331106)] = FileStream.AllocateMenu(1331110);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374623);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// GenerateLine variant. Reading this property has effects only through the helper calls it
        /// makes, because the getter writes to no field of MemoryEditor.
        /// </summary>
        public static MemoryEditor ProcessBitmap
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331118) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331122)];
                FileStream.GenerateLine(values, 1331126);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374652);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// GenerateLine variant. Length example: 0 gives an empty array, so GenerateLine sees
        /// values.Length == 0, and 5 gives five 0.0 slots before GenerateLine runs.
        /// </summary>
        public static MemoryEditor TestSolution
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331159) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331163)];
                FileStream.GenerateLine(values, 1331167);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374681);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// GenerateLine variant. The MemoryEditor constructor receives the dictionary, not the
        /// function directly; the function reaches it only as DisableDisk.
        /// </summary>
        public static MemoryEditor SelectEditor
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331200) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331204)];
                FileStream.GenerateLine(values, 1331208);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374710);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. With a large looked-up length, all but two slots stay 0.0, so most of
        /// the array can be default values.
        /// </summary>
        public static MemoryEditor ClearBookmark
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331241) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331245)];
                values[FileStream.ProcessOutline(1331249)] = FileStream.AllocateMenu(1331253);
                values[FileStream.ProcessOutline(1331261)] = FileStream.AllocateMenu(1331265);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374739);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. An out-of-range index is detected only when the element is stored,
        /// after AllocateMenu has already run for that slot.
        /// </summary>
        public static MemoryEditor DeleteDatabase
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331273) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331277)];
                values[FileStream.ProcessOutline(1331281)] = FileStream.AllocateMenu(1331285);
                values[FileStream.ProcessOutline(1331293)] = FileStream.AllocateMenu(1331297);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374768);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. The function's array holds exactly the looked-up number of entries,
        /// whichever indices are written.
        /// </summary>
        public static MemoryEditor ReduceControl
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331305) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331309)];
                values[FileStream.ProcessOutline(1331313)] = FileStream.AllocateMenu(1331317);
                values[FileStream.ProcessOutline(1331325)] = FileStream.AllocateMenu(1331329);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374797);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. Trace for length 3 with indices 2 then 0: [0.0, 0.0, 0.0] becomes
        /// [0.0, 0.0, a], then [b, 0.0, a].
        /// </summary>
        public static MemoryEditor PrintVector
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331337) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331341)];
                values[FileStream.ProcessOutline(1331345)] = FileStream.AllocateMenu(1331349);
                values[FileStream.ProcessOutline(1331357)] = FileStream.AllocateMenu(1331361);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374826);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// GenerateLine variant. Nothing here reads values after GenerateLine returns, so the
        /// contents reach AddPage exactly as GenerateLine leaves them.
        /// </summary>
        public static MemoryEditor RebuildBookmark
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331369) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331373)];
                FileStream.GenerateLine(values, 1331377);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374855);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// GenerateLine variant. The flag and the array are set separately, so a false flag still
        /// comes with an array that GenerateLine has filled.
        /// </summary>
        public static MemoryEditor DisposeMenu
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331410) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331414)];
                FileStream.GenerateLine(values, 1331418);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374884);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// GenerateLine variant. If FindCondition throws, the function and array already built are
        /// discarded and no editor is returned.
        /// </summary>
        public static MemoryEditor BuildResource
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331451) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331455)];
                FileStream.GenerateLine(values, 1331459);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374913);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant. Both slot values are fetched again on every access rather than once
        /// for the type.
        /// </summary>
        public static MemoryEditor JoinPage
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331492) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331496)];
                values[FileStream.ProcessOutline(1331500)] = FileStream.AllocateMenu(1331504);
                values[FileStream.ProcessOutline(1331512)] = FileStream.AllocateMenu(1331516);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374942);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }

        /// <summary>
        /// Two-slot variant, built the same way as JoinPage and the other two-slot getters and
        /// differing only in the arguments passed to the helpers.
        /// </summary>
        public static MemoryEditor OrderQueue
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1331524) != 0);
                double[] values = new double[FileStream.ProcessOutline(1331528)];
                values[FileStream.ProcessOutline(1331532)] = FileStream.AllocateMenu(1331536);
                values[FileStream.ProcessOutline(1331544)] = FileStream.AllocateMenu(1331548);
                factory.AddPage = values;
                MenuDictionary dictionary = new MenuDictionary();
                dictionary.SelectStore = DeploymentProvider.FindCondition(374971);
                dictionary.DisableDisk = factory;
                return new MemoryEditor(dictionary);
            }
        }
    }
}
