/*
 * Every static property here builds and returns a new MemoryEditor each time it is read; nothing
 * is cached between reads. Each getter creates an ExponentialFunction, using a flag that is true
 * when a FileStream.ProcessOutline lookup is nonzero. It sizes a double array from another lookup
 * and fills it either with one or two FileStream.AllocateMenu values at looked-up indexes, or by
 * passing it to FileStream.GenerateLine. It then assigns that array to AddPage. It wraps the
 * function in a MenuDictionary whose SelectStore comes from DeploymentProvider.FindCondition, and
 * hands that dictionary to the MemoryEditor constructor.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public partial class MemoryEditor : AssistantScope {
        /// <summary>
        /// The getter body runs again on every read, so two reads of ViewBitmap give two separate
        /// MemoryEditor objects, each with its own ExponentialFunction, array and dictionary; a
        /// caller changing one does not touch the other.
        /// </summary>
        public static MemoryEditor ViewBitmap {
            get {
                // The constructor argument is a bool taken from an int lookup: a result of 5 or -1
                // passes true, and only a result of 0 passes false.
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1362778) != 0);
                // x and e refer to the same ExponentialFunction instance. Setting AddPage through x is
                // therefore visible through e, which is the reference stored in DisableDisk below.
                ExponentialFunction x = e;
                // The length comes from a lookup at run time. In C#, a negative length throws
                // OverflowException here, and a length of 0 makes the next indexed write throw
                // IndexOutOfRangeException.
                double[] y = new double[FileStream.ProcessOutline(1362782)];
                // Only the slots written here and on the next line get values. Any other slot in a
                // longer array keeps the C# default of 0.0.
                y[FileStream.ProcessOutline(1362786)] = FileStream.AllocateMenu(1362790);
                // If this index lookup returns the same value as the one above, this write
                // replaces the earlier value instead of filling a second slot.
                y[FileStream.ProcessOutline(1362798)] = FileStream.AllocateMenu(1362802);
                // The array is assigned only after both of its slots are set, and every getter in
                // this file keeps that order.
                x.AddPage = y;
                // Each read makes a fresh dictionary, so setting SelectStore and DisableDisk here
                // cannot affect editors returned by earlier reads.
                MenuDictionary m = new MenuDictionary();
                // Each getter passes its own FindCondition argument, so this value is what tells
                // ViewBitmap's dictionary apart from the others built the same way.
                m.SelectStore = DeploymentProvider.FindCondition(398672);
                // This links the populated ExponentialFunction to the dictionary. It must come after
                // AddPage is set on x, because e and x are the same object.
                m.DisableDisk = e;
                // The editor is built from the finished dictionary, after both of its properties
                // have been set.
                return new MemoryEditor(m);
            }
        }

        /// <summary>
        /// EnableFile writes one slot instead of two; the rest of the array, if longer, stays zero.
        /// </summary>
        public static MemoryEditor EnableFile {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1362810) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1362814)];
                // An index lookup at or beyond the length from the line above throws
                // IndexOutOfRangeException before AddPage is ever set.
                y[FileStream.ProcessOutline(1362818)] = FileStream.AllocateMenu(1362822);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(398699);
                // As in ViewBitmap, e and x are the same object, so the AddPage set through x is
                // visible here.
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        /// <summary>
        /// DisableTemplate follows the two-slot pattern: two indexed AllocateMenu writes, then
        /// assignment.
        /// </summary>
        public static MemoryEditor DisableTemplate {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1362830) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1362834)];
                y[FileStream.ProcessOutline(1362838)] = FileStream.AllocateMenu(1362842);
                // Equal index lookups on these two lines would leave only the value from
                // AllocateMenu(1362854) in place.
                y[FileStream.ProcessOutline(1362850)] = FileStream.AllocateMenu(1362854);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(398726);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        /// <summary>
        /// InsertXmlFile uses the same two-slot fill; only the lookup arguments differ from
        /// DisableTemplate.
        /// </summary>
        public static MemoryEditor InsertXmlFile {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1362862) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1362866)];
                y[FileStream.ProcessOutline(1362870)] = FileStream.AllocateMenu(1362874);
                y[FileStream.ProcessOutline(1362882)] = FileStream.AllocateMenu(1362886);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(398753);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        /// <summary>
        /// ProcessPlugin is another two-slot getter; its array shape is set only by the lookups on
        /// the next lines.
        /// </summary>
        public static MemoryEditor ProcessPlugin {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1362894) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1362898)];
                y[FileStream.ProcessOutline(1362902)] = FileStream.AllocateMenu(1362906);
                y[FileStream.ProcessOutline(1362914)] = FileStream.AllocateMenu(1362918);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(398780);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        /// <summary>
        /// LoadTextFile uses the two-slot fill, with its own FindCondition argument for
        /// SelectStore.
        /// </summary>
        public static MemoryEditor LoadTextFile {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1362926) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1362930)];
                y[FileStream.ProcessOutline(1362934)] = FileStream.AllocateMenu(1362938);
                y[FileStream.ProcessOutline(1362946)] = FileStream.AllocateMenu(1362950);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(398807);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        /// <summary>
        /// JoinPartition repeats the two-slot fill; a failure in any lookup call escapes from the
        /// getter before an editor is built.
        /// </summary>
        public static MemoryEditor JoinPartition {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1362958) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1362962)];
                y[FileStream.ProcessOutline(1362966)] = FileStream.AllocateMenu(1362970);
                y[FileStream.ProcessOutline(1362978)] = FileStream.AllocateMenu(1362982);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(398834);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        /// <summary>
        /// ProcessDirectory uses the two-slot fill, like the getters just above.
        /// </summary>
        public static MemoryEditor ProcessDirectory {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1362990) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1362994)];
                y[FileStream.ProcessOutline(1362998)] = FileStream.AllocateMenu(1363002);
                y[FileStream.ProcessOutline(1363010)] = FileStream.AllocateMenu(1363014);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(398861);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        /// <summary>
        /// LoadOutline writes a single slot, the same as EnableFile.
        /// </summary>
        public static MemoryEditor LoadOutline {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363022) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363026)];
                y[FileStream.ProcessOutline(1363030)] = FileStream.AllocateMenu(1363034);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(398888);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        /// <summary>
        /// DisposeComponent goes back to two indexed writes.
        /// </summary>
        public static MemoryEditor DisposeComponent {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363042) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363046)];
                y[FileStream.ProcessOutline(1363050)] = FileStream.AllocateMenu(1363054);
                y[FileStream.ProcessOutline(1363062)] = FileStream.AllocateMenu(1363066);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(398915);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        /// <summary>
        /// DeployQueue starts the pattern where the array is filled by one GenerateLine call
        /// instead of indexed writes.
        /// </summary>
        public static MemoryEditor DeployQueue {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363074) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363078)];
                // y is an array, which is a reference type, so any writes GenerateLine makes go
                // into the same array that is assigned to AddPage next. Slots it leaves alone stay
                // 0.0.
                FileStream.GenerateLine(y, 1363082);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(398942);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        public static MemoryEditor ShowDeployment {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363115) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363119)];
                // Same GenerateLine fill as DeployQueue, with a different argument and a length
                // taken from its own lookup.
                FileStream.GenerateLine(y, 1363123);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(398969);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        public static MemoryEditor ViewQueue {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363156) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363160)];
                // ViewQueue fills through GenerateLine; its result depends on both the length
                // lookup and this call's argument.
                FileStream.GenerateLine(y, 1363164);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(398996);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        public static MemoryEditor RemoveComponent {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363197) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363201)];
                // RemoveComponent uses the GenerateLine fill, followed by the same dictionary and
                // editor steps.
                FileStream.GenerateLine(y, 1363205);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(399023);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        public static MemoryEditor DisableAspect {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363238) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363242)];
                // DisableAspect uses the GenerateLine fill as well.
                FileStream.GenerateLine(y, 1363246);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(399050);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        public static MemoryEditor AddForm {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363279) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363283)];
                // AddForm's array is sized and filled the same way as in the other GenerateLine
                // getters.
                FileStream.GenerateLine(y, 1363287);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(399077);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        /// <summary>
        /// FormatEmulator falls back to a single indexed AllocateMenu write, like EnableFile and
        /// LoadOutline.
        /// </summary>
        public static MemoryEditor FormatEmulator {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363320) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363324)];
                y[FileStream.ProcessOutline(1363328)] = FileStream.AllocateMenu(1363332);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(399104);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        public static MemoryEditor ListMenuItem {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363340) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363344)];
                // ListMenuItem fills through GenerateLine again.
                FileStream.GenerateLine(y, 1363348);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(399131);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        public static MemoryEditor ResolveAssembly {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363381) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363385)];
                // ResolveAssembly is a GenerateLine getter; its FindCondition argument below has
                // its own value, like every getter here.
                FileStream.GenerateLine(y, 1363389);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(399160);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        public static MemoryEditor PrintMemory {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363422) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363426)];
                // PrintMemory uses the GenerateLine fill.
                FileStream.GenerateLine(y, 1363430);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(399189);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        public static MemoryEditor RegisterView {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363463) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363467)];
                // RegisterView uses the GenerateLine fill.
                FileStream.GenerateLine(y, 1363471);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(399218);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        /// <summary>
        /// UncheckWindow is the last getter with two indexed AllocateMenu writes.
        /// </summary>
        public static MemoryEditor UncheckWindow {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363504) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363508)];
                y[FileStream.ProcessOutline(1363512)] = FileStream.AllocateMenu(1363516);
                y[FileStream.ProcessOutline(1363524)] = FileStream.AllocateMenu(1363528);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(399247);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        public static MemoryEditor FreeCondition {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363536) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363540)];
                // FreeCondition fills through GenerateLine.
                FileStream.GenerateLine(y, 1363544);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(399276);
                m.DisableDisk = e;
                return new MemoryEditor(m);
            }
        }

        public static MemoryEditor ShowStore {
            get {
                ExponentialFunction e = new ExponentialFunction(FileStream.ProcessOutline(1363577) != 0);
                ExponentialFunction x = e;
                double[] y = new double[FileStream.ProcessOutline(1363581)];
                // ShowStore, the last property, follows the GenerateLine pattern: size from a
                // lookup, fill, assign to AddPage, then wrap.
                FileStream.GenerateLine(y, 1363585);
                x.AddPage = y;
                MenuDictionary m = new MenuDictionary();
                m.SelectStore = DeploymentProvider.FindCondition(399305);
                m.DisableDisk = e;
                // As in every getter, a new editor is returned on each read.
                return new MemoryEditor(m);
            }
        }
    }
}
