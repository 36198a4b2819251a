/*
 * Builds a fixed set of static MemoryEditor presets, each by the same chain of steps. An integer
 * from FileStream.ProcessOutline becomes the boolean for a new ExponentialFunction, and a second
 * lookup sets the length of a double array. The array is then filled in one of two ways: two slots
 * written from FileStream.AllocateMenu, or one call to FileStream.GenerateLine. The filled array
 * is set on the function through AddPage, and the function is paired with a value from
 * DeploymentProvider.FindCondition in a new MenuDictionary, which the MemoryEditor constructor
 * receives. No static field is read or written, so each getter's state lives only in its locals
 * until it reaches the returned editor.
 */
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
namespace GARSALIX.Applications.PDFXplorer
{
    public partial class MemoryEditor : AssistantScope
    {
        /// <summary>
        /// Every preset getter builds a new ExponentialFunction, array and MenuDictionary on each access,
        /// so callers never share state between two reads of the same property, and changing one
        /// returned editor cannot affect another.
        /// </summary>
        public static MemoryEditor ExtractDirectory
        {
            // Two-slot form: one lookup sizes the array and exactly two of its slots are written,
            // with each index and each value taken from its own key. Any slot not named by those
            // two indices keeps C#'s default of 0.0.
            get
            {
                // Comparing with zero turns the integer lookup into the constructor's boolean. A
                // result of 0 gives false, and every other result, negative ones included, gives
                // true.
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333477) != 0);
                // pageHolder and factory are two names for one object, so the AddPage assignment
                // below can be seen through factory when it is stored in DisableDisk. If
                // pageHolder pointed at a separate instance, the stored function would not get the
                // array.
                ExponentialFunction pageHolder = factory;
                // The lookup result becomes the array length and must be greater than both indices
                // used on the next two lines. For example, a length of 2 accepts indices 0 and 1,
                // while a length of 1 throws IndexOutOfRangeException on index 1, and a negative
                // length throws OverflowException here.
                double[] vertice = new double[FileStream.ProcessOutline(1333481)];
                // Integer positions come from ProcessOutline and the double stored there comes
                // from AllocateMenu. If both indices turn out equal, the second write replaces the
                // first, and only one slot ends up non-default.
                vertice[FileStream.ProcessOutline(1333485)] = FileStream.AllocateMenu(1333489);
                vertice[FileStream.ProcessOutline(1333497)] = FileStream.AllocateMenu(1333501);
                // The array is fully written before it is attached, so if the AddPage setter reads
                // or copies it, it already holds both values.
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                // SelectStore takes FindCondition's result for this preset's key directly. Nothing
                // here checks that result, so whatever comes back, null included, is stored as it
                // is.
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376507);
                // The same ExponentialFunction that now carries the flag and the array becomes
                // DisableDisk, which links the function to the dictionary.
                initializeStore.DisableDisk = factory;
                // The finished MenuDictionary is the constructor's only argument, so everything
                // the returned editor gets from this preset comes through initializeStore.
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Built exactly like ExtractDirectory, with two explicitly written slots. Only the lookup
        /// keys differ, so the flag, length, slot values and store value can all differ from that
        /// preset.
        /// </summary>
        public static MemoryEditor UnregisterMethod
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333509) != 0);
                ExponentialFunction pageHolder = factory;
                // If this lookup returns 0, the array is empty and the first indexed write throws
                // IndexOutOfRangeException. The two-slot form therefore needs a length of at least
                // 1, or at least 2 when the two indices differ.
                double[] vertice = new double[FileStream.ProcessOutline(1333513)];
                vertice[FileStream.ProcessOutline(1333517)] = FileStream.AllocateMenu(1333521);
                vertice[FileStream.ProcessOutline(1333529)] = FileStream.AllocateMenu(1333533);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                // The FindCondition key is passed to DeploymentProvider, not to FileStream, and
                // the two helpers' keys are never mixed within a preset.
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376534);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill form: instead of two indexed writes, GenerateLine receives the array together with
        /// a key and writes into it in place.
        /// </summary>
        public static MemoryEditor CheckResource
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333541) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1333545)];
                // The array reference is passed rather than a copy, so GenerateLine's writes land
                // in the same array that AddPage receives next. Any slot it leaves untouched is
                // still 0.0.
                FileStream.GenerateLine(vertice, 1333549);
                // Because the array is attached after the fill, AddPage gets GenerateLine's values
                // rather than the all-zero contents the array had when it was allocated.
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376561);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset that follows the same sequence as CheckResource, using its own keys for
        /// the flag, length, fill and store lookups.
        /// </summary>
        public static MemoryEditor GenerateTreeNode
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333582) != 0);
                ExponentialFunction pageHolder = factory;
                // A length of 0 is accepted here: GenerateLine is handed an empty array, and
                // unless that call throws, AddPage receives it empty. A negative length throws
                // OverflowException at this allocation.
                double[] vertice = new double[FileStream.ProcessOutline(1333586)];
                FileStream.GenerateLine(vertice, 1333590);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376588);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; on each read the flag, length and fill lookups run in that order
        /// before the dictionary is built.
        /// </summary>
        public static MemoryEditor CleanPath
        {
            get
            {
                // Example: a lookup result of 1 gives new ExponentialFunction(true), and a result
                // of 0 gives new ExponentialFunction(false).
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333623) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1333627)];
                FileStream.GenerateLine(vertice, 1333631);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                // Both setters run on the new dictionary before it is passed on, so the
                // constructor receives it with SelectStore and DisableDisk already assigned.
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376615);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset with the same shape as ExtractDirectory; its array values come from
        /// AllocateMenu, not from GenerateLine.
        /// </summary>
        public static MemoryEditor SelectSymbol
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333664) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1333668)];
                // Example: with a length of 2 and indices 0 and 1, the array ends as [first value,
                // second value]. With indices 1 and 1, it ends as [0.0, second value], because the
                // later line wins.
                vertice[FileStream.ProcessOutline(1333672)] = FileStream.AllocateMenu(1333676);
                vertice[FileStream.ProcessOutline(1333684)] = FileStream.AllocateMenu(1333688);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376642);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset whose index lookups are made separately from the length lookup. The
        /// length is not derived from the indices, so all three must agree for the writes to
        /// succeed.
        /// </summary>
        public static MemoryEditor NavigateDirectory
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333696) != 0);
                // This second name for factory adds no new object; it serves only as the reference
                // through which AddPage is set.
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1333700)];
                vertice[FileStream.ProcessOutline(1333704)] = FileStream.AllocateMenu(1333708);
                // Only two slots are ever written. If the length lookup returns more than 2, the
                // remaining slots stay 0.0 when the array reaches AddPage.
                vertice[FileStream.ProcessOutline(1333716)] = FileStream.AllocateMenu(1333720);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376669);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset; each read calls ProcessOutline four times, AllocateMenu twice and
        /// FindCondition once, because nothing is cached between reads.
        /// </summary>
        public static MemoryEditor TestMenu
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333728) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1333732)];
                // The index lookup is evaluated before the value lookup on each of these lines. C#
                // evaluates the array index before the right-hand side, so an out-of-range index
                // is only reported after AllocateMenu has already run.
                vertice[FileStream.ProcessOutline(1333736)] = FileStream.AllocateMenu(1333740);
                vertice[FileStream.ProcessOutline(1333748)] = FileStream.AllocateMenu(1333752);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376696);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset: three calls go into FileStream (flag, length, fill) and one into
        /// DeploymentProvider on each read.
        /// </summary>
        public static MemoryEditor ReducePane
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333760) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1333764)];
                // The fill key is separate from the length key on the line above, so the array's
                // size and its contents are chosen independently.
                FileStream.GenerateLine(vertice, 1333768);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376723);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset built in the same order as ReducePane, with its own set of keys.
        /// </summary>
        public static MemoryEditor RemoveNetwork
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333801) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1333805)];
                // Any return value from GenerateLine is discarded, so the array can only change
                // through what the call writes into it.
                FileStream.GenerateLine(vertice, 1333809);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376750);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset whose getter allocates one array, one ExponentialFunction, one
        /// MenuDictionary and one MemoryEditor per read.
        /// </summary>
        public static MemoryEditor ExtractDevice
        {
            get
            {
                // The flag lookup runs before the allocation. If a later step throws, this lookup
                // has already run, no MenuDictionary is created and no editor is returned.
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333842) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1333846)];
                FileStream.GenerateLine(vertice, 1333850);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376777);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; as in the other fill-form getters, the array is filled before the
        /// store value is looked up.
        /// </summary>
        public static MemoryEditor AttachTemplate
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333883) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1333887)];
                FileStream.GenerateLine(vertice, 1333891);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                // This is the only lookup in the getter that does not go through FileStream, and
                // its result is stored without conversion.
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376804);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset; its slot values are whatever AllocateMenu returns for its two keys,
        /// written to whichever positions ProcessOutline gives.
        /// </summary>
        public static MemoryEditor DisposeSelection
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333924) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1333928)];
                // If this index is negative, the write throws IndexOutOfRangeException just as an
                // index past the end does. Only indices from 0 up to the length minus 1 are
                // accepted.
                vertice[FileStream.ProcessOutline(1333932)] = FileStream.AllocateMenu(1333936);
                vertice[FileStream.ProcessOutline(1333944)] = FileStream.AllocateMenu(1333948);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376831);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset with the same sequence of calls as DisposeSelection; only the keys
        /// differ.
        /// </summary>
        public static MemoryEditor AllocateActivator
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333956) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1333960)];
                vertice[FileStream.ProcessOutline(1333964)] = FileStream.AllocateMenu(1333968);
                vertice[FileStream.ProcessOutline(1333976)] = FileStream.AllocateMenu(1333980);
                // Unlike the fill form, this is the first point where the array leaves the
                // getter's locals, because its slots were set directly on the local variable.
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376858);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset; the flag lookup is compared with zero, while the length and index
        /// lookups are used as raw integers.
        /// </summary>
        public static MemoryEditor ConnectPath
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1333988) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1333992)];
                vertice[FileStream.ProcessOutline(1333996)] = FileStream.AllocateMenu(1334000);
                vertice[FileStream.ProcessOutline(1334008)] = FileStream.AllocateMenu(1334012);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                // FindCondition is called only after the array is attached. An exception in any
                // earlier step therefore skips this lookup entirely.
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376885);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; the array reaches AddPage only after GenerateLine returns.
        /// </summary>
        public static MemoryEditor OrderStub
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334020) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334024)];
                // The key passed here does not size the array; the length came from the previous
                // line. If GenerateLine writes past that length, it would throw inside the call
                // rather than grow the array, since C# arrays are fixed-size.
                FileStream.GenerateLine(vertice, 1334028);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376912);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset sharing its steps with OrderStub.
        /// </summary>
        public static MemoryEditor CloneEmulator
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334061) != 0);
                // factory and pageHolder stay the same reference through the end of the getter;
                // neither is reassigned after this line.
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334065)];
                FileStream.GenerateLine(vertice, 1334069);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376939);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; each read repeats the lookups rather than reusing an earlier editor.
        /// </summary>
        public static MemoryEditor CloneControl
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334102) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334106)];
                FileStream.GenerateLine(vertice, 1334110);
                // AddPage receives the array reference after the fill. If the setter stores that
                // reference, later changes to the array by another holder would show through the
                // function.
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376966);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset built in the same order as its neighbours.
        /// </summary>
        public static MemoryEditor EnableBuilder
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334143) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334147)];
                FileStream.GenerateLine(vertice, 1334151);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                // Whatever FindCondition returns for this key goes straight into SelectStore, with
                // no conversion or validation in the getter.
                initializeStore.SelectStore = DeploymentProvider.FindCondition(376993);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset; an editor read from it carries an array whose length is set by its own
        /// length lookup, not by the number of slots written.
        /// </summary>
        public static MemoryEditor DisconnectVector
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334184) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334188)];
                // Example: with a length of 3 and indices 0 and 2, the result is [value A, 0.0,
                // value B]. The middle slot is never written.
                vertice[FileStream.ProcessOutline(1334192)] = FileStream.AllocateMenu(1334196);
                vertice[FileStream.ProcessOutline(1334204)] = FileStream.AllocateMenu(1334208);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377020);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset using the same steps as DisconnectVector.
        /// </summary>
        public static MemoryEditor ExtractView
        {
            get
            {
                // A flag lookup of -1 still gives true, because only exactly 0 maps to false.
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334216) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334220)];
                vertice[FileStream.ProcessOutline(1334224)] = FileStream.AllocateMenu(1334228);
                vertice[FileStream.ProcessOutline(1334236)] = FileStream.AllocateMenu(1334240);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377049);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset; two reads return distinct arrays even when the lookups return the same
        /// numbers.
        /// </summary>
        public static MemoryEditor DeletePackage
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334248) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334252)];
                vertice[FileStream.ProcessOutline(1334256)] = FileStream.AllocateMenu(1334260);
                vertice[FileStream.ProcessOutline(1334268)] = FileStream.AllocateMenu(1334272);
                // After this assignment the getter no longer touches the array directly, so its
                // final contents are the two written slots plus default zeros.
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377078);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset whose construction order is flag, length, first slot, second slot,
        /// AddPage, store value, then editor.
        /// </summary>
        public static MemoryEditor HideStub
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334280) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334284)];
                vertice[FileStream.ProcessOutline(1334288)] = FileStream.AllocateMenu(1334292);
                vertice[FileStream.ProcessOutline(1334300)] = FileStream.AllocateMenu(1334304);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                // SelectStore is assigned before DisableDisk; the two setters work on separate
                // properties of the same new dictionary.
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377107);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; the fill happens on a local array, so nothing outside the getter can
        /// see it until the editor is returned.
        /// </summary>
        public static MemoryEditor ExtractDomain
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334312) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334316)];
                // Passing the array and key together lets GenerateLine decide which slots to
                // write. Slots it skips keep 0.0.
                FileStream.GenerateLine(vertice, 1334320);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377136);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset following the same sequence as ExtractDomain.
        /// </summary>
        public static MemoryEditor ViewTemplate
        {
            get
            {
                // The ExponentialFunction is constructed with only the flag; its array is supplied
                // afterwards through AddPage rather than through the constructor.
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334353) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334357)];
                FileStream.GenerateLine(vertice, 1334361);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377165);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; its editor is built from one MenuDictionary that holds both the
        /// function and the store value.
        /// </summary>
        public static MemoryEditor BuildServer
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334394) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334398)];
                FileStream.GenerateLine(vertice, 1334402);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                // The key for this lookup differs from every FileStream key in the getter, so
                // changing it affects only SelectStore.
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377194);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset with its own flag, length, index, value and store keys.
        /// </summary>
        public static MemoryEditor CloseMenu
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334435) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334439)];
                // Both writes target the local array before it is attached, so no partially
                // written array is ever visible through pageHolder.
                vertice[FileStream.ProcessOutline(1334443)] = FileStream.AllocateMenu(1334447);
                vertice[FileStream.ProcessOutline(1334455)] = FileStream.AllocateMenu(1334459);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377223);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset built in the same order as CloseMenu.
        /// </summary>
        public static MemoryEditor ProcessConfig
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334467) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334471)];
                // If AllocateMenu throws for its key, the getter stops here and returns no editor.
                vertice[FileStream.ProcessOutline(1334475)] = FileStream.AllocateMenu(1334479);
                vertice[FileStream.ProcessOutline(1334487)] = FileStream.AllocateMenu(1334491);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377250);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset; the indices are looked up rather than fixed, so the array positions
        /// used can change with the lookup results.
        /// </summary>
        public static MemoryEditor OpenAssembly
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334499) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334503)];
                vertice[FileStream.ProcessOutline(1334507)] = FileStream.AllocateMenu(1334511);
                vertice[FileStream.ProcessOutline(1334519)] = FileStream.AllocateMenu(1334523);
                // The array is set through pageHolder, and because pageHolder is factory, the
                // DisableDisk assignment below stores a function that already holds it.
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377277);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset using the same call sequence as OpenAssembly.
        /// </summary>
        public static MemoryEditor ListAssembly
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334531) != 0);
                ExponentialFunction pageHolder = factory;
                // Example: a length lookup of 4 with indices 1 and 3 leaves slots 0 and 2 at 0.0.
                double[] vertice = new double[FileStream.ProcessOutline(1334535)];
                vertice[FileStream.ProcessOutline(1334539)] = FileStream.AllocateMenu(1334543);
                vertice[FileStream.ProcessOutline(1334551)] = FileStream.AllocateMenu(1334555);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377304);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; its array contents depend entirely on GenerateLine for the given key.
        /// </summary>
        public static MemoryEditor InsertStream
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334563) != 0);
                ExponentialFunction pageHolder = factory;
                // The length has to suit whatever GenerateLine writes for the fill key; that
                // requirement is not checked here.
                double[] vertice = new double[FileStream.ProcessOutline(1334567)];
                FileStream.GenerateLine(vertice, 1334571);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377331);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset following the same steps as InsertStream.
        /// </summary>
        public static MemoryEditor AllocateAddin
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334604) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334608)];
                FileStream.GenerateLine(vertice, 1334612);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                // The store value is looked up separately from the function's data, so the two
                // cannot be derived from each other inside the getter.
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377358);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; each read runs GenerateLine on a newly allocated, zeroed array.
        /// </summary>
        public static MemoryEditor DeployLine
        {
            get
            {
                // The constructor receives only the result of the comparison, not the raw lookup
                // value; any nonzero result is reduced to true.
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334645) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334649)];
                FileStream.GenerateLine(vertice, 1334653);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377385);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset; the AllocateMenu values are doubles and are stored without rounding or
        /// conversion.
        /// </summary>
        public static MemoryEditor SplitDatabase
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334686) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334690)];
                vertice[FileStream.ProcessOutline(1334694)] = FileStream.AllocateMenu(1334698);
                // If this index equals the one written on the line above, that earlier value is
                // lost and only this one remains.
                vertice[FileStream.ProcessOutline(1334706)] = FileStream.AllocateMenu(1334710);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377412);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset following the same steps as SplitDatabase.
        /// </summary>
        public static MemoryEditor CloneActivator
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334718) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334722)];
                vertice[FileStream.ProcessOutline(1334726)] = FileStream.AllocateMenu(1334730);
                vertice[FileStream.ProcessOutline(1334738)] = FileStream.AllocateMenu(1334742);
                // AddPage is set exactly once per read, after both writes and before the
                // dictionary exists.
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377441);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset; its editor differs from CloneActivator's only through the values its
        /// keys produce.
        /// </summary>
        public static MemoryEditor CleanSymbol
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334750) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334754)];
                vertice[FileStream.ProcessOutline(1334758)] = FileStream.AllocateMenu(1334762);
                vertice[FileStream.ProcessOutline(1334770)] = FileStream.AllocateMenu(1334774);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                // FindCondition is the last lookup before construction, so a failure here leaves
                // the already-built function unused.
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377470);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; its steps are the same as in the other GenerateLine getters.
        /// </summary>
        public static MemoryEditor ExtractEditor
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334782) != 0);
                ExponentialFunction pageHolder = factory;
                // The allocation zeroes every slot, which is what any slot left unwritten by the
                // following fill will hold.
                double[] vertice = new double[FileStream.ProcessOutline(1334786)];
                FileStream.GenerateLine(vertice, 1334790);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377499);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; its array, function and dictionary are all new on every read.
        /// </summary>
        public static MemoryEditor DisconnectXmlFile
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334823) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334827)];
                // GenerateLine is called with the array first and the key second, and it works on
                // the array in place.
                FileStream.GenerateLine(vertice, 1334831);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377528);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset built in the same order as DisconnectXmlFile.
        /// </summary>
        public static MemoryEditor BatchBuildTextFile
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334864) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334868)];
                FileStream.GenerateLine(vertice, 1334872);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                // Whatever SelectStore receives is fixed at construction; the getter does not
                // revisit it after creating the editor.
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377557);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; its flag and array are attached to one ExponentialFunction, which is
        /// then shared by reference with the dictionary.
        /// </summary>
        public static MemoryEditor ChangeQueue
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334905) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334909)];
                // If the length lookup gave 0, this call works on an empty array, and the editor
                // may end up with an empty AddPage.
                FileStream.GenerateLine(vertice, 1334913);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377586);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset; its two slots are written from AllocateMenu before the array is
        /// attached.
        /// </summary>
        public static MemoryEditor LoadStore
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334946) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334950)];
                // The length, index and value lookups are independent calls. The array length is
                // not checked against the index before the write, so a mismatch surfaces as an
                // IndexOutOfRangeException.
                vertice[FileStream.ProcessOutline(1334954)] = FileStream.AllocateMenu(1334958);
                vertice[FileStream.ProcessOutline(1334966)] = FileStream.AllocateMenu(1334970);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377615);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset following the same steps as LoadStore.
        /// </summary>
        public static MemoryEditor CopyPane
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1334978) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1334982)];
                vertice[FileStream.ProcessOutline(1334986)] = FileStream.AllocateMenu(1334990);
                vertice[FileStream.ProcessOutline(1334998)] = FileStream.AllocateMenu(1335002);
                // The ExponentialFunction receives the array only here; before this line its
                // AddPage has not been set by this getter.
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377642);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset; the returned editor takes its flag, array and store value from this
        /// getter's own keys.
        /// </summary>
        public static MemoryEditor DetachBuilder
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1335010) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1335014)];
                vertice[FileStream.ProcessOutline(1335018)] = FileStream.AllocateMenu(1335022);
                vertice[FileStream.ProcessOutline(1335030)] = FileStream.AllocateMenu(1335034);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                // DisableDisk on the next line is set to the same object as pageHolder, so the
                // function and its array arrive in the dictionary together.
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377669);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; GenerateLine supplies all of its array values.
        /// </summary>
        public static MemoryEditor JoinDatabase
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1335042) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1335046)];
                // No slot is written before this call, so the array GenerateLine receives is all
                // 0.0.
                FileStream.GenerateLine(vertice, 1335050);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377696);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset built in the same order as JoinDatabase.
        /// </summary>
        public static MemoryEditor ChangeNode
        {
            get
            {
                // Example: a lookup of 0 makes this editor's function start with false, and a
                // lookup of 7 makes it start with true.
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1335083) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1335087)];
                FileStream.GenerateLine(vertice, 1335091);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377723);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; construction finishes only if every lookup and the fill succeed.
        /// </summary>
        public static MemoryEditor SearchProcess
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1335124) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1335128)];
                FileStream.GenerateLine(vertice, 1335132);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                // The dictionary gets its store value before its function, and the constructor
                // sees both.
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377750);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset; two AllocateMenu values go into two looked-up positions.
        /// </summary>
        public static MemoryEditor ToggleMemory
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1335165) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1335169)];
                vertice[FileStream.ProcessOutline(1335173)] = FileStream.AllocateMenu(1335177);
                // The second write runs even when it lands on the same index as the first. Nothing
                // checks for that duplicate, so the first value is overwritten.
                vertice[FileStream.ProcessOutline(1335185)] = FileStream.AllocateMenu(1335189);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377777);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset following the same steps as ToggleMemory.
        /// </summary>
        public static MemoryEditor AddCondition
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1335197) != 0);
                ExponentialFunction pageHolder = factory;
                // The array is sized before any index is known, so any index at or above this
                // length makes the write throw.
                double[] vertice = new double[FileStream.ProcessOutline(1335201)];
                vertice[FileStream.ProcessOutline(1335205)] = FileStream.AllocateMenu(1335209);
                vertice[FileStream.ProcessOutline(1335217)] = FileStream.AllocateMenu(1335221);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377804);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset; each of its index lookups is evaluated before its matching value
        /// lookup.
        /// </summary>
        public static MemoryEditor ToggleSelection
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1335229) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1335233)];
                vertice[FileStream.ProcessOutline(1335237)] = FileStream.AllocateMenu(1335241);
                vertice[FileStream.ProcessOutline(1335249)] = FileStream.AllocateMenu(1335253);
                // AddPage receives an array holding at most two values that differ from 0.0.
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377831);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; its flag, length, fill and store keys are all its own.
        /// </summary>
        public static MemoryEditor PrintBitmap
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1335261) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1335265)];
                // The fill works only on the local array, and the array reaches the function on
                // the next line.
                FileStream.GenerateLine(vertice, 1335269);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377858);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset following the same steps as PrintBitmap.
        /// </summary>
        public static MemoryEditor ShowGroup
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1335302) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1335306)];
                FileStream.GenerateLine(vertice, 1335310);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377885);
                // factory here carries the array set through pageHolder above, since both names
                // refer to one instance.
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; each read returns a new MemoryEditor wrapping a new MenuDictionary.
        /// </summary>
        public static MemoryEditor CloseOptions
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1335343) != 0);
                ExponentialFunction pageHolder = factory;
                // A negative length throws OverflowException at this allocation, before
                // GenerateLine is reached.
                double[] vertice = new double[FileStream.ProcessOutline(1335347)];
                FileStream.GenerateLine(vertice, 1335351);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377912);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Fill-form preset; the editor it returns holds the function built in this getter and
        /// nothing shared with other presets here.
        /// </summary>
        public static MemoryEditor NavigateAddin
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1335384) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1335388)];
                // Because the array is passed by reference, GenerateLine's writes are the only
                // source of non-zero values in it.
                FileStream.GenerateLine(vertice, 1335392);
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377939);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
        /// <summary>
        /// Two-slot preset and the last in this set; it follows the same steps as ExtractDirectory.
        /// </summary>
        public static MemoryEditor InsertBitmap
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1335425) != 0);
                ExponentialFunction pageHolder = factory;
                double[] vertice = new double[FileStream.ProcessOutline(1335429)];
                // Example: with a length of 2 and indices 1 and 0, the second value ends up in
                // slot 0 and the first in slot 1. Which slot each value lands in follows the
                // looked-up index, not the line order.
                vertice[FileStream.ProcessOutline(1335433)] = FileStream.AllocateMenu(1335437);
                vertice[FileStream.ProcessOutline(1335445)] = FileStream.AllocateMenu(1335449);
                // The array is attached after both writes, so the function receives both values at
                // once.
                pageHolder.AddPage = vertice;
                MenuDictionary initializeStore = new MenuDictionary();
                // The store value is fetched after the function is complete, and both are placed
                // on the dictionary before the constructor runs.
                initializeStore.SelectStore = DeploymentProvider.FindCondition(377966);
                initializeStore.DisableDisk = factory;
                return new MemoryEditor(initializeStore);
            }
        }
    }
}
