/*
 * Static presets that each return a new MemoryEditor built from a MenuDictionary. That dictionary
 * pairs a SelectStore value fetched by DeploymentProvider.FindCondition with an
 * ExponentialFunction held in DisableDisk. Every getter follows one sequence: one
 * FileStream.ProcessOutline lookup decides the ExponentialFunction constructor flag, another sizes
 * a double array, the array is filled and handed to AddPage, and only then is the editor created.
 * Most getters fill the array by passing it whole to FileStream.GenerateLine, while a smaller
 * group writes one or two slots at looked-up indices with values from FileStream.AllocateMenu. No
 * getter shares state with another, and all inputs come from integer keys passed to those static
 * lookups.
 */
using DevExpress.XtraEditors;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class MemoryEditor : AssistantScope
    {
        /// <summary>
        /// Every preset getter builds a brand-new MemoryEditor, MenuDictionary, ExponentialFunction and
        /// array on each read, and nothing is cached. Two reads of TestReference give two separate
        /// objects, so changing one leaves the other and later reads unchanged.
        /// </summary>
        public static MemoryEditor TestReference
        {
            get
            {
                // The constructor flag is true for any looked-up value other than zero, negative
                // ones included, and false only when the lookup returns exactly zero.
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350281) != 0);
                // The looked-up value becomes the array length. Zero gives an empty array, and a
                // negative result makes the array creation throw OverflowException before the fill
                // or the MenuDictionary is reached. A new double array starts with every slot at
                // 0.0.
                double[] values = new double[FileStream.ProcessOutline(1350285)];
                // Both the index and the stored value come from lookups. An index outside 0 to
                // length minus one throws IndexOutOfRangeException, so this write relies on the
                // length lookup above being large enough. If that length is zero, this line always
                // throws.
                values[FileStream.ProcessOutline(1350289)] = FileStream.AllocateMenu(1350293);
                // If this index lookup names the same slot as the previous write, this value
                // overwrites it and no other slot is set. For example, with a length of 3 and
                // indices 0 and 2, values ends as {first, 0.0, second}.
                values[FileStream.ProcessOutline(1350301)] = FileStream.AllocateMenu(1350305);
                // AddPage is set only after both writes, so the setter receives an array whose
                // looked-up slots are already in place.
                factory.AddPage = values;
                // The object initializer sets SelectStore and DisableDisk right after
                // MenuDictionary's parameterless constructor, so both are assigned before the
                // MemoryEditor constructor receives the dictionary. FindCondition runs again on
                // every read of the property, and nothing in this getter keeps its result.
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389304), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Follows the same build order as TestReference, but fills the array with one GenerateLine
        /// call instead of slot-by-slot writes.
        /// </summary>
        public static MemoryEditor DisconnectNetwork
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350313) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350317)];
                // GenerateLine receives the same array object, since C# arrays are reference
                // types, so anything it writes is already in values when AddPage is set on the
                // next line. Only a key is passed alongside the array, so any use of the length
                // inside GenerateLine has to come from the array itself.
                FileStream.GenerateLine(values, 1350321);
                // Assigned after GenerateLine returns. If GenerateLine throws, the
                // ExponentialFunction is left without an AddPage array and the getter returns no
                // editor.
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389331), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine; AttachSolution differs from DisconnectNetwork only in the
        /// integer keys passed to its four lookups.
        /// </summary>
        public static MemoryEditor AttachSolution
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350354) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350358)];
                // The fill happens between allocation and hand-off, the same position as in every
                // other GenerateLine preset. Moving it after the AddPage assignment would leave
                // the array empty at the moment the setter runs.
                FileStream.GenerateLine(values, 1350362);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389360), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. The flag, length, fill and condition each come from a separate
        /// key, so changing one key here alters only that part of this preset.
        /// </summary>
        public static MemoryEditor ToggleTextFile
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350395) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350399)];
                FileStream.GenerateLine(values, 1350403);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389389), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. The length lookup has to run first, because GenerateLine needs
        /// an allocated array to write into.
        /// </summary>
        public static MemoryEditor ChangeConfig
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350436) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350440)];
                FileStream.GenerateLine(values, 1350444);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389418), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. SelectStore comes from FindCondition with its own key, which is
        /// independent of the keys used for the ExponentialFunction.
        /// </summary>
        public static MemoryEditor AttachConfig
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350477) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350481)];
                FileStream.GenerateLine(values, 1350485);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389447), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. The flag and the array contents are independent: a flag lookup
        /// that returns zero still produces an array filled by GenerateLine.
        /// </summary>
        public static MemoryEditor DisconnectMemory
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350518) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350522)];
                FileStream.GenerateLine(values, 1350526);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389476), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. If the length lookup returns zero, GenerateLine receives an
        /// empty array, and whether that succeeds depends on GenerateLine alone.
        /// </summary>
        public static MemoryEditor SortRegistry
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350559) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350563)];
                // GenerateLine can write into this array but cannot replace it, since it receives
                // a copy of the reference. The array passed to AddPage on the next line is
                // therefore the one allocated above.
                FileStream.GenerateLine(values, 1350567);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389505), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine, with the same four-step shape as DisconnectNetwork; only the
        /// keys differ.
        /// </summary>
        public static MemoryEditor ProcessGroup
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350600) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350604)];
                FileStream.GenerateLine(values, 1350608);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389534), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. The ExponentialFunction exists before its array is ready, so
        /// anything its constructor does happens with AddPage not yet set.
        /// </summary>
        public static MemoryEditor AddMemory
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350641) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350645)];
                FileStream.GenerateLine(values, 1350649);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389561), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. It returns a fresh MemoryEditor whose dictionary and function
        /// are not reachable from any other preset.
        /// </summary>
        public static MemoryEditor PrintAssistant
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350682) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350686)];
                FileStream.GenerateLine(values, 1350690);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389588), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Uses the slot-by-slot style of TestReference again. Two slots receive AllocateMenu
        /// values, and every other slot stays 0.0 because nothing else writes to the array before
        /// AddPage is set.
        /// </summary>
        public static MemoryEditor ResolveEditor
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350723) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350727)];
                // A second write with an out-of-range index throws after the first slot is already
                // set. The half-built array is then dropped along with the getter, so no editor
                // escapes in that state.
                values[FileStream.ProcessOutline(1350731)] = FileStream.AllocateMenu(1350735);
                values[FileStream.ProcessOutline(1350743)] = FileStream.AllocateMenu(1350747);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389615), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset. With a length lookup of exactly 2 and distinct indices, both slots are
        /// filled and no 0.0 entries remain.
        /// </summary>
        public static MemoryEditor FreeStore
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350755) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350759)];
                // The index lookup is evaluated before AllocateMenu on the right-hand side,
                // because C# evaluates the array index before the assigned value. A bad index
                // therefore throws only after the AllocateMenu call has run.
                values[FileStream.ProcessOutline(1350763)] = FileStream.AllocateMenu(1350767);
                values[FileStream.ProcessOutline(1350775)] = FileStream.AllocateMenu(1350779);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389642), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset built the same way as FreeStore, with its own keys for the flag, length,
        /// indices, values and condition.
        /// </summary>
        public static MemoryEditor GenerateControl
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350787) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350791)];
                values[FileStream.ProcessOutline(1350795)] = FileStream.AllocateMenu(1350799);
                values[FileStream.ProcessOutline(1350807)] = FileStream.AllocateMenu(1350811);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389669), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset. The flag, length and two index lookups must all succeed before
        /// FindCondition is reached on the return line.
        /// </summary>
        public static MemoryEditor LoadContext
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350819) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350823)];
                values[FileStream.ProcessOutline(1350827)] = FileStream.AllocateMenu(1350831);
                values[FileStream.ProcessOutline(1350839)] = FileStream.AllocateMenu(1350843);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389696), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Returns to the GenerateLine style; this preset and the ones after it up to
        /// DeleteCondition fill the array with one call.
        /// </summary>
        public static MemoryEditor DeleteStore
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350851) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350855)];
                FileStream.GenerateLine(values, 1350859);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389723), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. There is no shared cache, so a change in what the lookups return
        /// between two reads is picked up on the next read.
        /// </summary>
        public static MemoryEditor FreeSymbol
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350892) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350896)];
                FileStream.GenerateLine(values, 1350900);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389750), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. AddPage receives the array only after the fill, with the same
        /// ordering reason as in DisconnectNetwork.
        /// </summary>
        public static MemoryEditor UncheckDockingPane
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350933) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350937)];
                FileStream.GenerateLine(values, 1350941);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389777), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. Any exception from a lookup propagates straight to the caller of
        /// this property, since none of the getters catch anything.
        /// </summary>
        public static MemoryEditor DisposeDevice
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1350974) != 0);
                double[] values = new double[FileStream.ProcessOutline(1350978)];
                FileStream.GenerateLine(values, 1350982);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389804), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine, with the same four-step build as its neighbours.
        /// </summary>
        public static MemoryEditor ResolveOptions
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351015) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351019)];
                FileStream.GenerateLine(values, 1351023);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389831), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. Each read allocates a new array, so a caller that mutates the
        /// array of a returned editor cannot affect later reads.
        /// </summary>
        public static MemoryEditor CopySymbol
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351056) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351060)];
                FileStream.GenerateLine(values, 1351064);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389858), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. The length comes from its own key, not from GenerateLine, so the
        /// array size and the fill are chosen separately.
        /// </summary>
        public static MemoryEditor SearchStream
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351097) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351101)];
                FileStream.GenerateLine(values, 1351105);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389885), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. The flag passed to ExponentialFunction here depends only on
        /// whether its lookup is zero.
        /// </summary>
        public static MemoryEditor CloneSymbol
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351138) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351142)];
                FileStream.GenerateLine(values, 1351146);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389912), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. FindCondition is the last lookup in the getter, so a failure
        /// there comes after the whole ExponentialFunction is built.
        /// </summary>
        public static MemoryEditor IncreaseTreeNode
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351179) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351183)];
                FileStream.GenerateLine(values, 1351187);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389941), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine, in the same order of lookups as the other GenerateLine presets.
        /// </summary>
        public static MemoryEditor FindBookmark
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351220) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351224)];
                FileStream.GenerateLine(values, 1351228);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389970), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. Nothing is written to the array directly in this getter, so
        /// every value in it comes from GenerateLine or stays at the 0.0 default.
        /// </summary>
        public static MemoryEditor ReplaceMemory
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351261) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351265)];
                FileStream.GenerateLine(values, 1351269);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(389999), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. The returned editor owns its own MenuDictionary, which no other
        /// property of this class holds on to.
        /// </summary>
        public static MemoryEditor NavigateActivity
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351302) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351306)];
                FileStream.GenerateLine(values, 1351310);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390028), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. A negative length lookup would throw before GenerateLine is
        /// called at all.
        /// </summary>
        public static MemoryEditor DetachToolbox
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351343) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351347)];
                FileStream.GenerateLine(values, 1351351);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390057), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine, with the same shape as DetachToolbox and different keys.
        /// </summary>
        public static MemoryEditor FindBitmap
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351384) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351388)];
                FileStream.GenerateLine(values, 1351392);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390086), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. Reading this property repeats all four lookups and all
        /// allocations on every access.
        /// </summary>
        public static MemoryEditor UnregisterPackage
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351425) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351429)];
                FileStream.GenerateLine(values, 1351433);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390115), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. The dictionary is complete before it reaches the MemoryEditor
        /// constructor, because the initializer finishes first.
        /// </summary>
        public static MemoryEditor PrintStore
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351466) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351470)];
                FileStream.GenerateLine(values, 1351474);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390144), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. The flag and the length come from different keys, so a true flag
        /// does not imply a non-empty array.
        /// </summary>
        public static MemoryEditor OrderMemory
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351507) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351511)];
                FileStream.GenerateLine(values, 1351515);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390173), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine, following the same order as every preset of this style.
        /// </summary>
        public static MemoryEditor ExtractActivator
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351548) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351552)];
                FileStream.GenerateLine(values, 1351556);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390202), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. The array handed to AddPage is the same object GenerateLine
        /// wrote into, not a new one.
        /// </summary>
        public static MemoryEditor OpenEmulator
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351589) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351593)];
                FileStream.GenerateLine(values, 1351597);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390231), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. The getter takes no input, so its result depends only on what
        /// the static lookups return for its fixed keys.
        /// </summary>
        public static MemoryEditor ReplaceTextFile
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351630) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351634)];
                FileStream.GenerateLine(values, 1351638);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390260), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine, with the same four-step build as ReplaceTextFile.
        /// </summary>
        public static MemoryEditor SearchAddin
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351671) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351675)];
                FileStream.GenerateLine(values, 1351679);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390289), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. A zero-length array passes through here only if GenerateLine
        /// accepts it, since nothing else in the getter indexes it.
        /// </summary>
        public static MemoryEditor RemoveToolbox
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351712) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351716)];
                FileStream.GenerateLine(values, 1351720);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390318), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. The order of flag, length, fill, hand-off and condition matches
        /// the other presets of this style.
        /// </summary>
        public static MemoryEditor PublishServer
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351753) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351757)];
                FileStream.GenerateLine(values, 1351761);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390345), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. Separate reads return separate ExponentialFunction instances
        /// with separate arrays.
        /// </summary>
        public static MemoryEditor CloneNetwork
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351794) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351798)];
                FileStream.GenerateLine(values, 1351802);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390372), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. Any exception from GenerateLine stops the getter before a
        /// MenuDictionary is created.
        /// </summary>
        public static MemoryEditor ExitVector
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351835) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351839)];
                FileStream.GenerateLine(values, 1351843);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390399), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine, and it is the last preset of this run before the two-slot group.
        /// </summary>
        public static MemoryEditor SplitMethod
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351876) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351880)];
                FileStream.GenerateLine(values, 1351884);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390426), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset like TestReference. It needs a length of at least 1, and enough for both
        /// looked-up indices, or the writes throw.
        /// </summary>
        public static MemoryEditor DeleteCondition
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351917) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351921)];
                // The first write happens here. If the second index duplicates this one, only the
                // later AllocateMenu value survives in that slot.
                values[FileStream.ProcessOutline(1351925)] = FileStream.AllocateMenu(1351929);
                values[FileStream.ProcessOutline(1351937)] = FileStream.AllocateMenu(1351941);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390453), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset. With a length greater than 2, the extra slots stay 0.0 because only two
        /// writes occur.
        /// </summary>
        public static MemoryEditor SelectPath
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351949) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351953)];
                values[FileStream.ProcessOutline(1351957)] = FileStream.AllocateMenu(1351961);
                values[FileStream.ProcessOutline(1351969)] = FileStream.AllocateMenu(1351973);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390480), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset built the same way as SelectPath, with its own keys.
        /// </summary>
        public static MemoryEditor JoinStore
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1351981) != 0);
                double[] values = new double[FileStream.ProcessOutline(1351985)];
                values[FileStream.ProcessOutline(1351989)] = FileStream.AllocateMenu(1351993);
                values[FileStream.ProcessOutline(1352001)] = FileStream.AllocateMenu(1352005);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390507), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Back to GenerateLine; ClearProcess through ReplaceDialog fill the whole array with one
        /// call.
        /// </summary>
        public static MemoryEditor ClearProcess
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1352013) != 0);
                double[] values = new double[FileStream.ProcessOutline(1352017)];
                FileStream.GenerateLine(values, 1352021);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390536), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine, with the same four-step build as ClearProcess.
        /// </summary>
        public static MemoryEditor EnableStore
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1352054) != 0);
                double[] values = new double[FileStream.ProcessOutline(1352058)];
                FileStream.GenerateLine(values, 1352062);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390565), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine, and the last preset of this style before the next slot-by-slot
        /// group.
        /// </summary>
        public static MemoryEditor ReplaceDialog
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1352095) != 0);
                double[] values = new double[FileStream.ProcessOutline(1352099)];
                FileStream.GenerateLine(values, 1352103);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390594), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset. Both slots are written before AddPage is set, so the setter never sees
        /// only one of them.
        /// </summary>
        public static MemoryEditor SearchDatabase
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1352136) != 0);
                double[] values = new double[FileStream.ProcessOutline(1352140)];
                values[FileStream.ProcessOutline(1352144)] = FileStream.AllocateMenu(1352148);
                values[FileStream.ProcessOutline(1352156)] = FileStream.AllocateMenu(1352160);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390623), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset. Each AllocateMenu result is stored as a double in the slot its index
        /// lookup names.
        /// </summary>
        public static MemoryEditor ResolveDevice
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1352168) != 0);
                double[] values = new double[FileStream.ProcessOutline(1352172)];
                values[FileStream.ProcessOutline(1352176)] = FileStream.AllocateMenu(1352180);
                values[FileStream.ProcessOutline(1352188)] = FileStream.AllocateMenu(1352192);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390652), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset; an out-of-range index on either write ends the getter with
        /// IndexOutOfRangeException.
        /// </summary>
        public static MemoryEditor SortStore
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1352200) != 0);
                double[] values = new double[FileStream.ProcessOutline(1352204)];
                values[FileStream.ProcessOutline(1352208)] = FileStream.AllocateMenu(1352212);
                values[FileStream.ProcessOutline(1352220)] = FileStream.AllocateMenu(1352224);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390681), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Writes a single slot only. A length of 1 fills the whole array, and any larger length
        /// leaves every other slot at 0.0.
        /// </summary>
        public static MemoryEditor CloseActivity
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1352232) != 0);
                double[] values = new double[FileStream.ProcessOutline(1352236)];
                // The only write in this getter; with an empty array this index always throws, so
                // the length lookup must be at least 1.
                values[FileStream.ProcessOutline(1352240)] = FileStream.AllocateMenu(1352244);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390710), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Single-slot preset like CloseActivity. The result is one AllocateMenu value at the
        /// looked-up index, with zeros elsewhere.
        /// </summary>
        public static MemoryEditor ResolveActivator
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1352252) != 0);
                double[] values = new double[FileStream.ProcessOutline(1352256)];
                values[FileStream.ProcessOutline(1352260)] = FileStream.AllocateMenu(1352264);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390737), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Single-slot preset. The ExponentialFunction receives an array where at most one entry
        /// differs from 0.0.
        /// </summary>
        public static MemoryEditor ReduceForm
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1352272) != 0);
                double[] values = new double[FileStream.ProcessOutline(1352276)];
                values[FileStream.ProcessOutline(1352280)] = FileStream.AllocateMenu(1352284);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390764), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset again, with the same rules on indices and duplicate writes as
        /// TestReference.
        /// </summary>
        public static MemoryEditor OrderConnection
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1352292) != 0);
                double[] values = new double[FileStream.ProcessOutline(1352296)];
                values[FileStream.ProcessOutline(1352300)] = FileStream.AllocateMenu(1352304);
                values[FileStream.ProcessOutline(1352312)] = FileStream.AllocateMenu(1352316);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390791), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset. With a length of 2 and indices 1 and 0, values ends as {second, first},
        /// since the slot comes from the index lookup and not from the order of the writes.
        /// </summary>
        public static MemoryEditor EnableServer
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1352324) != 0);
                double[] values = new double[FileStream.ProcessOutline(1352328)];
                values[FileStream.ProcessOutline(1352332)] = FileStream.AllocateMenu(1352336);
                values[FileStream.ProcessOutline(1352344)] = FileStream.AllocateMenu(1352348);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390818), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine. The flag, array and condition are all looked up anew on each
        /// read.
        /// </summary>
        public static MemoryEditor PrintClient
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1352356) != 0);
                double[] values = new double[FileStream.ProcessOutline(1352360)];
                FileStream.GenerateLine(values, 1352364);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390845), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Filled by GenerateLine, with the same build order as PrintClient. Like every preset
        /// here, it returns a new MemoryEditor whose array is complete before the dictionary is
        /// created.
        /// </summary>
        public static MemoryEditor SortFunction
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1352397) != 0);
                double[] values = new double[FileStream.ProcessOutline(1352401)];
                FileStream.GenerateLine(values, 1352405);
                factory.AddPage = values;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390872), DisableDisk = factory });
            }
        }
    }
}
