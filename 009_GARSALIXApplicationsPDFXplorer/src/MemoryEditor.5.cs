/*
 * Supplies a catalogue of ready-made MemoryEditor presets through static read-only properties, one
 * per name. Every getter follows the same path. It asks AboutBox.ProcessOutline for a flag and an
 * array length, creates an ExponentialFunction from the flag and a double array of that length,
 * and fills the array either slot by slot through AllocateMenu or in one GenerateLine call. It
 * then attaches the array as AddPage and wraps the function, together with a
 * DeploymentProvider.FindCondition value, in a MenuDictionary handed to the MemoryEditor
 * constructor. No state is kept between reads, and the numeric arguments tie each preset to its
 * own entries.
 */
using DevExpress.XtraEditors;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class MemoryEditor : AssistantScope
    {
        /// <summary>
        /// Builds a new preset on every read rather than caching one. Two reads of AddEmulator
        /// therefore return distinct MemoryEditor objects, and changes made to one do not reach the
        /// other. Callers comparing presets by reference will see them as different.
        /// </summary>
        public static MemoryEditor AddEmulator
        {
            get
            {
                // ProcessOutline is read twice here. The first result becomes a bool through the
                // != 0 test: any nonzero value, including a negative one, gives true, and only 0
                // gives false. The second result sizes the buffer, and a negative size makes the
                // array creation throw OverflowException.
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3050572) != 0); var buffer = new double[AboutBox.ProcessOutline(3050576)];
                // Each slot index comes from ProcessOutline and must be below the length read just
                // above, or the store throws IndexOutOfRangeException. Slots that are not written
                // keep the 0.0 default, so a length of 3 with indices 0 and 1 leaves slot 2 at
                // 0.0.
                buffer[AboutBox.ProcessOutline(3050580)] = AboutBox.AllocateMenu(3050584);
                // If this index equals the one on the line above, this value overwrites the
                // earlier one, and only one slot ends up set.
                buffer[AboutBox.ProcessOutline(3050592)] = AboutBox.AllocateMenu(3050596);
                // The array is attached only after both slots are written, so batch receives it
                // already filled, whatever the AddPage setter does with it.
                batch.AddPage = buffer;

                // The object initializer sets SelectStore and DisableDisk on the new
                // MenuDictionary before it is passed in, so the MemoryEditor constructor sees both
                // values already in place.
                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270483),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Uses the same two-slot recipe as AddEmulator with its own argument numbers. The numbers
        /// given to ProcessOutline, AllocateMenu and FindCondition belong to this preset, so
        /// copying a getter to add a new preset means changing all of them together.
        /// </summary>
        public static MemoryEditor DetachEditor
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3050604) != 0); var buffer = new double[AboutBox.ProcessOutline(3050608)];
                buffer[AboutBox.ProcessOutline(3050612)] = AboutBox.AllocateMenu(3050616);
                // Swapping this store with the one above changes the result only when both indices
                // are equal, because then the later store wins.
                buffer[AboutBox.ProcessOutline(3050624)] = AboutBox.AllocateMenu(3050628);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270512),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// Unlike the two-slot presets, this one hands the whole buffer to GenerateLine instead of
        /// writing named slots. How many slots end up set is decided by GenerateLine, not by this
        /// getter.
        /// </summary>
        public static MemoryEditor CheckComponent
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3050636) != 0); var buffer = new double[AboutBox.ProcessOutline(3050640)];
                // GenerateLine receives the array reference itself, so whatever it writes into
                // buffer is what batch gets as AddPage on the next line. The length must already
                // be final, since a C# array cannot grow after creation.
                AboutBox.GenerateLine(buffer, 3050644);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270541),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// Follows the GenerateLine recipe. The flag, length and fill are all obtained again on
        /// each access, so the preset reflects whatever ProcessOutline returns at the moment of the
        /// read.
        /// </summary>
        public static MemoryEditor ChangeAddin
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3050677) != 0); var buffer = new double[AboutBox.ProcessOutline(3050681)];
                AboutBox.GenerateLine(buffer, 3050685);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270570),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// Another GenerateLine preset. Because the length is read before the fill, a length of 0
        /// yields an empty array, and GenerateLine is still called with it.
        /// </summary>
        public static MemoryEditor NavigateMenu
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3050718) != 0); var buffer = new double[AboutBox.ProcessOutline(3050722)];
                AboutBox.GenerateLine(buffer, 3050726);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270599),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset laid out like AddEmulator. The flag is computed before the array exists,
        /// so it cannot depend on the buffer contents.
        /// </summary>
        public static MemoryEditor SortQueue
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3050759) != 0); var buffer = new double[AboutBox.ProcessOutline(3050763)];
                // Stores a value from AllocateMenu at an index from ProcessOutline. For example, a
                // length of 2 with indices 1 and 0 fills both slots, only in reverse order of the
                // lines.
                buffer[AboutBox.ProcessOutline(3050767)] = AboutBox.AllocateMenu(3050771);
                buffer[AboutBox.ProcessOutline(3050779)] = AboutBox.AllocateMenu(3050783);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270628),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. The initializer below runs only after the buffer work succeeds, so if
        /// any earlier call throws, FindCondition is never reached and no MemoryEditor is created.
        /// </summary>
        public static MemoryEditor ViewEditor
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3050791) != 0); var buffer = new double[AboutBox.ProcessOutline(3050795)];
                // Each AllocateMenu result is assigned straight into a double slot, so what it
                // returns must be a double or implicitly convertible to one.
                buffer[AboutBox.ProcessOutline(3050799)] = AboutBox.AllocateMenu(3050803);
                buffer[AboutBox.ProcessOutline(3050811)] = AboutBox.AllocateMenu(3050815);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270655),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// Two-slot preset. Its batch and buffer are locals created inside this getter, so the
        /// array never passes to another preset.
        /// </summary>
        public static MemoryEditor PrintCommand
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3050823) != 0); var buffer = new double[AboutBox.ProcessOutline(3050827)];
                buffer[AboutBox.ProcessOutline(3050831)] = AboutBox.AllocateMenu(3050835);
                buffer[AboutBox.ProcessOutline(3050843)] = AboutBox.AllocateMenu(3050847);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270682),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// Two-slot preset. Reads of different presets each build their own array, so they never
        /// write into the same buffer, even when made one after another on the same thread.
        /// </summary>
        public static MemoryEditor ToggleStream
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3050855) != 0); var buffer = new double[AboutBox.ProcessOutline(3050859)];
                buffer[AboutBox.ProcessOutline(3050863)] = AboutBox.AllocateMenu(3050867);
                buffer[AboutBox.ProcessOutline(3050875)] = AboutBox.AllocateMenu(3050879);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270709),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset with its own FindCondition argument. Changing that one number changes
        /// SelectStore without touching the flag or the buffer.
        /// </summary>
        public static MemoryEditor SplitTemplate
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3050887) != 0); var buffer = new double[AboutBox.ProcessOutline(3050891)];
                buffer[AboutBox.ProcessOutline(3050895)] = AboutBox.AllocateMenu(3050899);
                buffer[AboutBox.ProcessOutline(3050907)] = AboutBox.AllocateMenu(3050911);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270736),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. Its single numeric argument takes the place of the index and value
        /// pairs that the two-slot presets write line by line.
        /// </summary>
        public static MemoryEditor EditLine
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3050919) != 0); var buffer = new double[AboutBox.ProcessOutline(3050923)];
                // The argument to GenerateLine differs from the ones used for the flag and length
                // just above, so each of the three calls gets its own number.
                AboutBox.GenerateLine(buffer, 3050927);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270763),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. As with the others, the buffer is attached only after GenerateLine
        /// returns, so batch never sees a partly filled array from this getter.
        /// </summary>
        public static MemoryEditor SortDatabase
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3050960) != 0); var buffer = new double[AboutBox.ProcessOutline(3050964)];
                AboutBox.GenerateLine(buffer, 3050968);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270790),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// Two-slot preset. A length below 2 still works if both indices are valid. For example, a
        /// length of 1 with both indices 0 leaves one slot holding the second value.
        /// </summary>
        public static MemoryEditor FindPage
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051001) != 0); var buffer = new double[AboutBox.ProcessOutline(3051005)];
                buffer[AboutBox.ProcessOutline(3051009)] = AboutBox.AllocateMenu(3051013);
                buffer[AboutBox.ProcessOutline(3051021)] = AboutBox.AllocateMenu(3051025);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270817),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. Each read calls AllocateMenu twice and ProcessOutline four times before
        /// FindCondition, so a read costs those six calls every time.
        /// </summary>
        public static MemoryEditor RebuildPlugin
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051033) != 0); var buffer = new double[AboutBox.ProcessOutline(3051037)];
                buffer[AboutBox.ProcessOutline(3051041)] = AboutBox.AllocateMenu(3051045);
                buffer[AboutBox.ProcessOutline(3051053)] = AboutBox.AllocateMenu(3051057);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270846),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset laid out like AddEmulator. The two stored values come from separate
        /// AllocateMenu calls, and nothing here relates one to the other.
        /// </summary>
        public static MemoryEditor PrintOutline
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051065) != 0); var buffer = new double[AboutBox.ProcessOutline(3051069)];
                buffer[AboutBox.ProcessOutline(3051073)] = AboutBox.AllocateMenu(3051077);
                buffer[AboutBox.ProcessOutline(3051085)] = AboutBox.AllocateMenu(3051089);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270875),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. Reading this property inside a loop builds a new MemoryEditor per
        /// iteration, so callers that need one instance should keep the result.
        /// </summary>
        public static MemoryEditor LoadActivity
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051097) != 0); var buffer = new double[AboutBox.ProcessOutline(3051101)];
                buffer[AboutBox.ProcessOutline(3051105)] = AboutBox.AllocateMenu(3051109);
                buffer[AboutBox.ProcessOutline(3051117)] = AboutBox.AllocateMenu(3051121);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270904),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// GenerateLine preset. Its batch gets AddPage set exactly once, after the fill, just as
        /// the two-slot presets do.
        /// </summary>
        public static MemoryEditor CopyMenu
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051129) != 0); var buffer = new double[AboutBox.ProcessOutline(3051133)];
                AboutBox.GenerateLine(buffer, 3051137);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270933),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. If GenerateLine writes past the array length, the store inside it
        /// throws, and this getter returns nothing.
        /// </summary>
        public static MemoryEditor DisconnectEditor
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051170) != 0); var buffer = new double[AboutBox.ProcessOutline(3051174)];
                AboutBox.GenerateLine(buffer, 3051178);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270962),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// Two-slot preset. Its indices must stay inside the array length from the line before, or
        /// the read throws.
        /// </summary>
        public static MemoryEditor ReduceTextFile
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051211) != 0); var buffer = new double[AboutBox.ProcessOutline(3051215)];
                buffer[AboutBox.ProcessOutline(3051219)] = AboutBox.AllocateMenu(3051223);
                buffer[AboutBox.ProcessOutline(3051231)] = AboutBox.AllocateMenu(3051235);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(270991),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. A length larger than the highest index leaves the extra slots at 0.0
        /// rather than failing.
        /// </summary>
        public static MemoryEditor SplitDevice
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051243) != 0); var buffer = new double[AboutBox.ProcessOutline(3051247)];
                buffer[AboutBox.ProcessOutline(3051251)] = AboutBox.AllocateMenu(3051255);
                buffer[AboutBox.ProcessOutline(3051263)] = AboutBox.AllocateMenu(3051267);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271018),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. SelectStore and DisableDisk are the only MenuDictionary members set
        /// here. Any other member keeps whatever the MenuDictionary constructor gives it.
        /// </summary>
        public static MemoryEditor ViewAddin
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051275) != 0); var buffer = new double[AboutBox.ProcessOutline(3051279)];
                buffer[AboutBox.ProcessOutline(3051283)] = AboutBox.AllocateMenu(3051287);
                buffer[AboutBox.ProcessOutline(3051295)] = AboutBox.AllocateMenu(3051299);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271045),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// GenerateLine preset. It differs from the neighbouring GenerateLine presets only in the
        /// numbers passed, so its structure can be edited in step with theirs.
        /// </summary>
        public static MemoryEditor SortProcess
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051307) != 0); var buffer = new double[AboutBox.ProcessOutline(3051311)];
                AboutBox.GenerateLine(buffer, 3051315);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271072),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. The flag test uses != 0, so a ProcessOutline result of 1 or 2 both
        /// give the same true flag.
        /// </summary>
        public static MemoryEditor DeleteContext
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051348) != 0); var buffer = new double[AboutBox.ProcessOutline(3051352)];
                AboutBox.GenerateLine(buffer, 3051356);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271099),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. Because the array is created with the length read just before, a
        /// length of 4 gives GenerateLine slots 0 to 3 to write.
        /// </summary>
        public static MemoryEditor DeployBookmark
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051389) != 0); var buffer = new double[AboutBox.ProcessOutline(3051393)];
                AboutBox.GenerateLine(buffer, 3051397);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271126),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. No value from this getter is cached in a static field, so each read
        /// repeats the ProcessOutline and GenerateLine calls.
        /// </summary>
        public static MemoryEditor IncreaseReference
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051430) != 0); var buffer = new double[AboutBox.ProcessOutline(3051434)];
                AboutBox.GenerateLine(buffer, 3051438);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271153),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. The two AllocateMenu calls run in source order, first for the upper
        /// store and then for the lower one, because each right-hand side is evaluated within its
        /// own statement.
        /// </summary>
        public static MemoryEditor AttachMenu
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051471) != 0); var buffer = new double[AboutBox.ProcessOutline(3051475)];
                // The index on the left is evaluated before AllocateMenu on the right, so
                // ProcessOutline runs first in this statement.
                buffer[AboutBox.ProcessOutline(3051479)] = AboutBox.AllocateMenu(3051483);
                buffer[AboutBox.ProcessOutline(3051491)] = AboutBox.AllocateMenu(3051495);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271180),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset laid out like AddEmulator, with its own numbers for the flag, length,
        /// slots and FindCondition.
        /// </summary>
        public static MemoryEditor ToggleDirectory
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051503) != 0); var buffer = new double[AboutBox.ProcessOutline(3051507)];
                buffer[AboutBox.ProcessOutline(3051511)] = AboutBox.AllocateMenu(3051515);
                buffer[AboutBox.ProcessOutline(3051523)] = AboutBox.AllocateMenu(3051527);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271207),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. A zero length makes any index out of range, so the first store would
        /// throw IndexOutOfRangeException before AddPage is ever set.
        /// </summary>
        public static MemoryEditor AllocatePciture
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051535) != 0); var buffer = new double[AboutBox.ProcessOutline(3051539)];
                buffer[AboutBox.ProcessOutline(3051543)] = AboutBox.AllocateMenu(3051547);
                buffer[AboutBox.ProcessOutline(3051555)] = AboutBox.AllocateMenu(3051559);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271234),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// GenerateLine preset. The buffer passed in is brand new and all 0.0, so any slot
        /// GenerateLine leaves untouched stays 0.0.
        /// </summary>
        public static MemoryEditor ProcessPciture
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051567) != 0); var buffer = new double[AboutBox.ProcessOutline(3051571)];
                AboutBox.GenerateLine(buffer, 3051575);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271261),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset built like the others. Only the flag, length, fill and FindCondition
        /// arguments tell it apart.
        /// </summary>
        public static MemoryEditor LoadAddin
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051608) != 0); var buffer = new double[AboutBox.ProcessOutline(3051612)];
                AboutBox.GenerateLine(buffer, 3051616);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271288),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. The order of steps, from flag and length through fill and attach to
        /// wrap, matches every other getter in this class.
        /// </summary>
        public static MemoryEditor EditControl
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051649) != 0); var buffer = new double[AboutBox.ProcessOutline(3051653)];
                AboutBox.GenerateLine(buffer, 3051657);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271315),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. A negative length here throws OverflowException before GenerateLine
        /// is called.
        /// </summary>
        public static MemoryEditor SaveWindow
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051690) != 0); var buffer = new double[AboutBox.ProcessOutline(3051694)];
                AboutBox.GenerateLine(buffer, 3051698);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271342),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. If the two indices differ and the length is exactly 2, every slot of
        /// the array is written and none keeps the default.
        /// </summary>
        public static MemoryEditor DisconnectOptions
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051731) != 0); var buffer = new double[AboutBox.ProcessOutline(3051735)];
                buffer[AboutBox.ProcessOutline(3051739)] = AboutBox.AllocateMenu(3051743);
                buffer[AboutBox.ProcessOutline(3051751)] = AboutBox.AllocateMenu(3051755);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271369),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. Its MemoryEditor is built from a MenuDictionary made in the same
        /// expression, so no other code holds that dictionary when the constructor runs.
        /// </summary>
        public static MemoryEditor ChangeResource
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051763) != 0); var buffer = new double[AboutBox.ProcessOutline(3051767)];
                buffer[AboutBox.ProcessOutline(3051771)] = AboutBox.AllocateMenu(3051775);
                buffer[AboutBox.ProcessOutline(3051783)] = AboutBox.AllocateMenu(3051787);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271396),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset laid out like AddEmulator. The ExponentialFunction flag is fixed at
        /// construction and is not touched afterwards in this getter.
        /// </summary>
        public static MemoryEditor RemoveBookmark
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051795) != 0); var buffer = new double[AboutBox.ProcessOutline(3051799)];
                buffer[AboutBox.ProcessOutline(3051803)] = AboutBox.AllocateMenu(3051807);
                buffer[AboutBox.ProcessOutline(3051815)] = AboutBox.AllocateMenu(3051819);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271423),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. Each store writes exactly one double, so at most two slots of the
        /// buffer are set here whatever its length.
        /// </summary>
        public static MemoryEditor AddAddin
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051827) != 0); var buffer = new double[AboutBox.ProcessOutline(3051831)];
                buffer[AboutBox.ProcessOutline(3051835)] = AboutBox.AllocateMenu(3051839);
                buffer[AboutBox.ProcessOutline(3051847)] = AboutBox.AllocateMenu(3051851);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271450),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. Since GenerateLine gets the buffer before batch does, its writes
        /// are complete by the time AddPage is assigned.
        /// </summary>
        public static MemoryEditor UncheckStream
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051859) != 0); var buffer = new double[AboutBox.ProcessOutline(3051863)];
                AboutBox.GenerateLine(buffer, 3051867);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271477),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. A ProcessOutline flag result of 0 builds the ExponentialFunction
        /// with false, and any other value builds it with true.
        /// </summary>
        public static MemoryEditor SaveConnection
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051900) != 0); var buffer = new double[AboutBox.ProcessOutline(3051904)];
                AboutBox.GenerateLine(buffer, 3051908);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271504),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. Its argument numbers sit next to those of the presets around it,
        /// but each getter uses its own set.
        /// </summary>
        public static MemoryEditor FormatVector
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051941) != 0); var buffer = new double[AboutBox.ProcessOutline(3051945)];
                AboutBox.GenerateLine(buffer, 3051949);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271531),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. The stores can go in either order when the indices differ, since they
        /// write separate slots.
        /// </summary>
        public static MemoryEditor PrintTextFile
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3051982) != 0); var buffer = new double[AboutBox.ProcessOutline(3051986)];
                buffer[AboutBox.ProcessOutline(3051990)] = AboutBox.AllocateMenu(3051994);
                buffer[AboutBox.ProcessOutline(3052002)] = AboutBox.AllocateMenu(3052006);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271558),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. Both the batch and the MenuDictionary are fresh objects, so the
        /// returned MemoryEditor holds nothing shared with earlier reads.
        /// </summary>
        public static MemoryEditor CloneContext
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3052014) != 0); var buffer = new double[AboutBox.ProcessOutline(3052018)];
                buffer[AboutBox.ProcessOutline(3052022)] = AboutBox.AllocateMenu(3052026);
                buffer[AboutBox.ProcessOutline(3052034)] = AboutBox.AllocateMenu(3052038);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271585),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. Two equal indices leave only the second AllocateMenu value, as with the
        /// other two-slot getters.
        /// </summary>
        public static MemoryEditor InsertStub
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3052046) != 0); var buffer = new double[AboutBox.ProcessOutline(3052050)];
                buffer[AboutBox.ProcessOutline(3052054)] = AboutBox.AllocateMenu(3052058);
                buffer[AboutBox.ProcessOutline(3052066)] = AboutBox.AllocateMenu(3052070);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271612),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. A length of 1 gives GenerateLine a single slot, index 0, to work
        /// with.
        /// </summary>
        public static MemoryEditor CheckReference
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3052078) != 0); var buffer = new double[AboutBox.ProcessOutline(3052082)];
                AboutBox.GenerateLine(buffer, 3052086);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271639),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. Any exception from GenerateLine passes straight out of the getter,
        /// since nothing here catches it.
        /// </summary>
        public static MemoryEditor ProcessClient
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3052119) != 0); var buffer = new double[AboutBox.ProcessOutline(3052123)];
                AboutBox.GenerateLine(buffer, 3052127);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271666),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. The DisableDisk value it passes on is the batch built just above,
        /// carrying the filled buffer as AddPage.
        /// </summary>
        public static MemoryEditor TogglePath
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3052160) != 0); var buffer = new double[AboutBox.ProcessOutline(3052164)];
                AboutBox.GenerateLine(buffer, 3052168);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271693),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. Changing the length number without checking the two index numbers risks
        /// an index that no longer fits.
        /// </summary>
        public static MemoryEditor RemoveXmlFile
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3052201) != 0); var buffer = new double[AboutBox.ProcessOutline(3052205)];
                buffer[AboutBox.ProcessOutline(3052209)] = AboutBox.AllocateMenu(3052213);
                buffer[AboutBox.ProcessOutline(3052221)] = AboutBox.AllocateMenu(3052225);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271720),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset laid out like AddEmulator. FindCondition is called last and only once
        /// per read.
        /// </summary>
        public static MemoryEditor InsertConfig
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3052233) != 0); var buffer = new double[AboutBox.ProcessOutline(3052237)];
                buffer[AboutBox.ProcessOutline(3052241)] = AboutBox.AllocateMenu(3052245);
                buffer[AboutBox.ProcessOutline(3052253)] = AboutBox.AllocateMenu(3052257);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271747),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// Two-slot preset. Its two AllocateMenu values are the only non-default doubles the buffer
        /// can hold after these stores.
        /// </summary>
        public static MemoryEditor ResolveDisk
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3052265) != 0); var buffer = new double[AboutBox.ProcessOutline(3052269)];
                buffer[AboutBox.ProcessOutline(3052273)] = AboutBox.AllocateMenu(3052277);
                buffer[AboutBox.ProcessOutline(3052285)] = AboutBox.AllocateMenu(3052289);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271774),
                    DisableDisk = batch,
                });
            }
        }

        /// <summary>
        /// GenerateLine preset. Reading it twice calls GenerateLine twice, once per new buffer.
        /// </summary>
        public static MemoryEditor SplitPage
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3052297) != 0); var buffer = new double[AboutBox.ProcessOutline(3052301)];
                AboutBox.GenerateLine(buffer, 3052305);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271801),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset with the same shape as the rest. Only its numbers differ.
        /// </summary>
        public static MemoryEditor RebuildForm
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3052338) != 0); var buffer = new double[AboutBox.ProcessOutline(3052342)];
                AboutBox.GenerateLine(buffer, 3052346);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271828),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. The array and flag are both settled before the MenuDictionary is
        /// created.
        /// </summary>
        public static MemoryEditor TestEmulator
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3052379) != 0); var buffer = new double[AboutBox.ProcessOutline(3052383)];
                AboutBox.GenerateLine(buffer, 3052387);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271855),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// GenerateLine preset. As elsewhere, the returned MemoryEditor is new on each read and is
        /// not registered anywhere by this getter.
        /// </summary>
        public static MemoryEditor UncheckDirectory
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3052420) != 0); var buffer = new double[AboutBox.ProcessOutline(3052424)];
                AboutBox.GenerateLine(buffer, 3052428);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271882),
                    DisableDisk = batch,
                });
            }
        }


        /// <summary>
        /// Two-slot preset. The index read first must fit the length read on the line above, and a
        /// length of 2 with indices 0 and 1 writes both slots.
        /// </summary>
        public static MemoryEditor ReduceMethod
        {
            get
            {
                var batch = new ExponentialFunction(AboutBox.ProcessOutline(3052461) != 0); var buffer = new double[AboutBox.ProcessOutline(3052465)];
                buffer[AboutBox.ProcessOutline(3052469)] = AboutBox.AllocateMenu(3052473);
                buffer[AboutBox.ProcessOutline(3052481)] = AboutBox.AllocateMenu(3052485);
                batch.AddPage = buffer;

                return new MemoryEditor(new MenuDictionary
                {
                    SelectStore = DeploymentProvider.FindCondition(271909),
                    DisableDisk = batch,
                });
            }
        }

    }
}
