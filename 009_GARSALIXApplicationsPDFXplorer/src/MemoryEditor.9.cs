/*
 * Defines preset MemoryEditor instances as static get-only properties, and each read builds a new
 * object graph from scratch. A getter reads integer settings from FileStream.ProcessOutline and
 * builds an ExponentialFunction whose flag is the nonzero test of one of those results. It then
 * creates a Double array, fills it, and hands it to that function through AddPage. The function
 * and a value from DeploymentProvider.FindCondition go into a MenuDictionary, which is passed to
 * the MemoryEditor constructor. The array is filled in one of two ways: in bulk by
 * FileStream.GenerateLine, or by writing two looked-up positions with FileStream.AllocateMenu
 * results. The getters keep no fields of their own, so nothing here requires the properties to be
 * read in a particular order.
 */
using System;
using System.Windows.Forms;


namespace GARSALIX.Applications.PDFXplorer
{
    public partial class MemoryEditor : AssistantScope
    {
        /// <summary>
        /// Each preset getter rebuilds its object on every read. Two reads of SplitActivator
        /// therefore return two distinct MemoryEditor objects, and a caller that changes one does
        /// not affect what the next read returns.
        /// </summary>
        public static MemoryEditor SplitActivator
        {
            get
            {
                // The flag is true for any nonzero lookup result and false only for zero. For
                // example, a result of 7 or -1 gives true, and 0 gives false.
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1343483) != 0);
                // The array length is known only at run time. A result of 0 yields an empty array,
                // and a negative result makes this line throw OverflowException before the fill or
                // the dictionary is reached.
                Double[] pages = new Double[FileStream.ProcessOutline(1343487)];
                // Nothing returned by GenerateLine is kept, so the getter relies on it populating
                // this array in place. The key passed beside the array selects what is written,
                // and the array must already have its looked-up length when the call runs.
                FileStream.GenerateLine(pages, 1343491);
                // The array is attached only after it is filled, so the factory sees the values
                // whether the AddPage setter keeps this reference or copies the contents.
                factory.AddPage = pages;
                // The object initializer sets SelectStore before DisableDisk because initializers
                // run in textual order. The dictionary is therefore complete before the
                // MemoryEditor constructor receives it.
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384466), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Built the same way as SplitActivator, and only the numeric keys and the FindCondition
        /// key differ. To change this preset, change its keys rather than the shared helpers,
        /// because every other getter here calls those helpers too.
        /// </summary>
        public static MemoryEditor DeleteActivity
        {
            get
            {
                // Each read of this property runs three lookups and one fill. Code that reads it
                // inside a loop repeats all of them, so keep the result in a local when the same
                // preset is needed more than once.
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1343524) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1343528)];
                FileStream.GenerateLine(pages, 1343532);
                factory.AddPage = pages;
                // The constructor takes the MenuDictionary as its only argument, so every setting
                // for this preset must be on that dictionary before the call.
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384493), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Nothing in this getter catches exceptions. A failure in any helper call propagates to
        /// whoever read DeployProject, and no partly built editor is returned.
        /// </summary>
        public static MemoryEditor DeployProject
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1343565) != 0);
                // Because this is a Double array, every slot starts at 0.0. Any slot that
                // GenerateLine does not write is passed to AddPage as 0.0.
                Double[] pages = new Double[FileStream.ProcessOutline(1343569)];
                FileStream.GenerateLine(pages, 1343573);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384520), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Static and get-only, so callers need no MemoryEditor instance and cannot assign a
        /// different preset here. Naming the property is enough to receive a configured editor.
        /// </summary>
        public static MemoryEditor CheckImage
        {
            get
            {
                // The ExponentialFunction constructor receives only the flag. Its Double values
                // arrive afterwards through AddPage, so construction cannot depend on them.
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1343606) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1343610)];
                FileStream.GenerateLine(pages, 1343614);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384547), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Follows the bulk-fill shape: size the array from a lookup, fill it, attach it, then wrap
        /// it. Each step uses its own key.
        /// </summary>
        public static MemoryEditor BuildAspect
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1343647) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1343651)];
                // The fill key differs from the two lookup keys above it. Swapping any of them
                // would change the array contents or length without any compile-time error.
                FileStream.GenerateLine(pages, 1343655);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384574), DisableDisk = factory });
            }
        }
        /// <summary>
        /// The getter returns the new editor directly without storing it, so this class keeps no
        /// reference to the object a caller receives.
        /// </summary>
        public static MemoryEditor ShowToolbox
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1343688) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1343692)];
                // If the length looked up just above is 0, the fill receives an empty array and
                // the factory still gets a valid, zero-length array.
                FileStream.GenerateLine(pages, 1343696);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384601), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Same construction as the other bulk-filled presets. The local named factory holds the
        /// ExponentialFunction, which reaches the editor only through the DisableDisk entry of the
        /// dictionary.
        /// </summary>
        public static MemoryEditor DeployActivator
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1343729) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1343733)];
                FileStream.GenerateLine(pages, 1343737);
                factory.AddPage = pages;
                // The FindCondition key is an integer from a separate range, and its result goes
                // into SelectStore unchanged.
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384628), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Reading SelectBuilder twice in one expression performs all lookups twice and yields two
        /// unrelated editors.
        /// </summary>
        public static MemoryEditor SelectBuilder
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1343770) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1343774)];
                FileStream.GenerateLine(pages, 1343778);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384655), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset. The flag and the array are set independently, so a zero flag result
        /// does not prevent the array from being sized and filled.
        /// </summary>
        public static MemoryEditor BatchBuildConfig
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1343811) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1343815)];
                // GenerateLine fills the whole array it is given. A longer length from the lookup
                // above means more values written, not a different call.
                FileStream.GenerateLine(pages, 1343819);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384684), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Same pattern as the preceding presets. Any exception from the length lookup or the fill
        /// leaves the caller without an editor, because the constructor call is the last step.
        /// </summary>
        public static MemoryEditor OpenForm
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1343852) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1343856)];
                FileStream.GenerateLine(pages, 1343860);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384713), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset whose keys are used by no other getter in this file.
        /// </summary>
        public static MemoryEditor BatchBuildIcon
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1343893) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1343897)];
                FileStream.GenerateLine(pages, 1343901);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384742), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Like every getter here, it builds a fresh MenuDictionary, so editors from different
        /// reads never share a dictionary instance.
        /// </summary>
        public static MemoryEditor SelectCommand
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1343934) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1343938)];
                // The fill runs after the array exists and before AddPage, in the same order as
                // every other bulk-filled getter.
                FileStream.GenerateLine(pages, 1343942);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384771), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset. If a key is edited, only the value read at that step changes; the
        /// surrounding order of construction stays the same.
        /// </summary>
        public static MemoryEditor RebuildSymbol
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1343975) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1343979)];
                FileStream.GenerateLine(pages, 1343983);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384800), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Each ExponentialFunction here is created per read, so EnableDialog never hands out a
        /// factory object that another preset also holds.
        /// </summary>
        public static MemoryEditor EnableDialog
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344016) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344020)];
                FileStream.GenerateLine(pages, 1344024);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384829), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Same bulk-fill construction. The length lookup and the fill use separate keys, so they
        /// can vary independently.
        /// </summary>
        public static MemoryEditor CleanDatabase
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344057) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344061)];
                FileStream.GenerateLine(pages, 1344065);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384858), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset. The SelectStore value is looked up on every read as well, not
        /// cached.
        /// </summary>
        public static MemoryEditor RebuildStore
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344098) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344102)];
                FileStream.GenerateLine(pages, 1344106);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384885), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Last bulk-filled preset before the two-slot presets begin. The construction order is the
        /// same as above.
        /// </summary>
        public static MemoryEditor DisableView
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344139) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344143)];
                FileStream.GenerateLine(pages, 1344147);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384912), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Uses the second construction shape. Instead of a bulk fill, exactly two positions of the
        /// array are written with AllocateMenu results, and every other position keeps its default
        /// of 0.0.
        /// </summary>
        public static MemoryEditor ProcessSolution
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344180) != 0);
                // The length must be large enough for both indexes written below. For example, a
                // length of 2 with indexes 0 and 1 fills the whole array, while a length of 3 with
                // the same indexes leaves the last slot at 0.0.
                Double[] pages = new Double[FileStream.ProcessOutline(1344184)];
                // C# evaluates the index lookup before the AllocateMenu call on this line, and the
                // result is stored as a Double at that position. An index that is negative or not
                // less than the array length throws IndexOutOfRangeException.
                pages[FileStream.ProcessOutline(1344188)] = FileStream.AllocateMenu(1344192);
                // If both index lookups return the same number, this second write replaces the
                // first. For example, with length 2, indexes 1 and 1, and values a then b, the
                // array ends as [0.0, b].
                pages[FileStream.ProcessOutline(1344200)] = FileStream.AllocateMenu(1344204);
                // AddPage receives the array only after both writes, so the factory sees both
                // values even if the setter copies the array.
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384939), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Same two-slot construction as ProcessSolution, with its own keys. The six FileStream
        /// calls in this getter run in textual order on every read.
        /// </summary>
        public static MemoryEditor IncreaseDeployment
        {
            get
            {
                // As in the bulk-filled presets, any nonzero result here makes the flag true.
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344212) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344216)];
                pages[FileStream.ProcessOutline(1344220)] = FileStream.AllocateMenu(1344224);
                pages[FileStream.ProcessOutline(1344232)] = FileStream.AllocateMenu(1344236);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384966), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Two-slot preset. Only the two looked-up positions carry AllocateMenu values, and any
        /// other slot reaches the factory as 0.0.
        /// </summary>
        public static MemoryEditor GenerateMemory
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344244) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344248)];
                pages[FileStream.ProcessOutline(1344252)] = FileStream.AllocateMenu(1344256);
                pages[FileStream.ProcessOutline(1344264)] = FileStream.AllocateMenu(1344268);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(384993), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Two-slot preset built like ProcessSolution. Its index and value keys are paired line by
        /// line, so moving a key to the other line would change which value lands in which slot.
        /// </summary>
        public static MemoryEditor InsertEditor
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344276) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344280)];
                pages[FileStream.ProcessOutline(1344284)] = FileStream.AllocateMenu(1344288);
                pages[FileStream.ProcessOutline(1344296)] = FileStream.AllocateMenu(1344300);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385020), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Returns to the bulk-fill shape, in which GenerateLine, not individual writes, decides
        /// the array contents.
        /// </summary>
        public static MemoryEditor ExtractPartition
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344308) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344312)];
                FileStream.GenerateLine(pages, 1344316);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385047), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset with its own set of keys, one each for flag, length, fill and
        /// SelectStore.
        /// </summary>
        public static MemoryEditor SortPlugin
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344349) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344353)];
                FileStream.GenerateLine(pages, 1344357);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385076), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Same construction as the other bulk-filled presets. Every read allocates a new array, so
        /// changing the array a factory holds does not affect later reads.
        /// </summary>
        public static MemoryEditor NavigateTemplate
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344390) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344394)];
                FileStream.GenerateLine(pages, 1344398);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385105), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset. Exceptions from GenerateLine reach the caller unchanged.
        /// </summary>
        public static MemoryEditor GenerateMenuItem
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344431) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344435)];
                FileStream.GenerateLine(pages, 1344439);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385134), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset despite its short name. The property is a getter like the others and
        /// changes no state in this class.
        /// </summary>
        public static MemoryEditor Enable
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344472) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344476)];
                FileStream.GenerateLine(pages, 1344480);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385163), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Same bulk-fill construction. The flag result is reduced to a bool before the array is
        /// created, so the flag lookup always runs first.
        /// </summary>
        public static MemoryEditor UncheckDialog
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344513) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344517)];
                FileStream.GenerateLine(pages, 1344521);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385192), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset. As elsewhere, SelectStore and DisableDisk are the only dictionary
        /// members set here.
        /// </summary>
        public static MemoryEditor CopyBitmap
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344554) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344558)];
                FileStream.GenerateLine(pages, 1344562);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385221), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset with keys used by no other getter in this file.
        /// </summary>
        public static MemoryEditor IncreaseResource
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344595) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344599)];
                FileStream.GenerateLine(pages, 1344603);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385250), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Same construction as the other bulk-filled presets. A length lookup of 0 still yields a
        /// valid editor with an empty array.
        /// </summary>
        public static MemoryEditor RemoveDatabase
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344636) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344640)];
                FileStream.GenerateLine(pages, 1344644);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385277), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset. The order of construction is flag, length, fill, attach, and then
        /// wrap.
        /// </summary>
        public static MemoryEditor EnableDomain
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344677) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344681)];
                FileStream.GenerateLine(pages, 1344685);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385304), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset. The result is a new MemoryEditor on each read.
        /// </summary>
        public static MemoryEditor RegisterAssembly
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344718) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344722)];
                FileStream.GenerateLine(pages, 1344726);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385331), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Same bulk-fill construction with its own keys.
        /// </summary>
        public static MemoryEditor ClearDialog
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344759) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344763)];
                FileStream.GenerateLine(pages, 1344767);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385358), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset. The MenuDictionary built here is owned by the returned editor alone.
        /// </summary>
        public static MemoryEditor HideMenu
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344800) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344804)];
                FileStream.GenerateLine(pages, 1344808);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385385), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset. Reading it performs the same number of helper calls as every other
        /// bulk-filled getter.
        /// </summary>
        public static MemoryEditor SortFile
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344841) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344845)];
                FileStream.GenerateLine(pages, 1344849);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385412), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Same construction as the other bulk-filled presets, with its own keys.
        /// </summary>
        public static MemoryEditor LoadWindow
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344882) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344886)];
                FileStream.GenerateLine(pages, 1344890);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385439), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Last bulk-filled preset before the next group of two-slot presets.
        /// </summary>
        public static MemoryEditor InsertReference
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344923) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344927)];
                FileStream.GenerateLine(pages, 1344931);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385466), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Two-slot preset. The array length comes from a lookup, but only two positions are
        /// written, so a larger length leaves more trailing 0.0 values.
        /// </summary>
        public static MemoryEditor CleanCondition
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344964) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1344968)];
                // The index is looked up before AllocateMenu runs, and the value is written as a
                // Double at that position.
                pages[FileStream.ProcessOutline(1344972)] = FileStream.AllocateMenu(1344976);
                pages[FileStream.ProcessOutline(1344984)] = FileStream.AllocateMenu(1344988);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385493), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Two-slot preset built like ProcessSolution, with its own six numeric keys.
        /// </summary>
        public static MemoryEditor CheckCondition
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1344996) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345000)];
                pages[FileStream.ProcessOutline(1345004)] = FileStream.AllocateMenu(1345008);
                pages[FileStream.ProcessOutline(1345016)] = FileStream.AllocateMenu(1345020);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385520), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Two-slot preset. If the two index lookups differ, both values survive; if they match,
        /// only the second remains.
        /// </summary>
        public static MemoryEditor DeployDialog
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345028) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345032)];
                pages[FileStream.ProcessOutline(1345036)] = FileStream.AllocateMenu(1345040);
                pages[FileStream.ProcessOutline(1345048)] = FileStream.AllocateMenu(1345052);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385547), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Two-slot preset. The two writes run in textual order, which matters only when the
        /// indexes coincide.
        /// </summary>
        public static MemoryEditor NavigateBookmark
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345060) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345064)];
                pages[FileStream.ProcessOutline(1345068)] = FileStream.AllocateMenu(1345072);
                pages[FileStream.ProcessOutline(1345080)] = FileStream.AllocateMenu(1345084);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385574), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Two-slot preset and the last in this group, after which the bulk-fill shape resumes.
        /// </summary>
        public static MemoryEditor FreePath
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345092) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345096)];
                pages[FileStream.ProcessOutline(1345100)] = FileStream.AllocateMenu(1345104);
                pages[FileStream.ProcessOutline(1345112)] = FileStream.AllocateMenu(1345116);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385601), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset with the usual order of steps: size, fill, attach, wrap.
        /// </summary>
        public static MemoryEditor CopyRegistry
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345124) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345128)];
                FileStream.GenerateLine(pages, 1345132);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385628), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Same bulk-fill construction with its own keys.
        /// </summary>
        public static MemoryEditor DeployAssembly
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345165) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345169)];
                FileStream.GenerateLine(pages, 1345173);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385655), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset. The editor returned is not shared with any other read.
        /// </summary>
        public static MemoryEditor JoinBitmap
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345206) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345210)];
                FileStream.GenerateLine(pages, 1345214);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385682), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset. As in all getters here, no exception is caught.
        /// </summary>
        public static MemoryEditor UpdateQueue
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345247) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345251)];
                FileStream.GenerateLine(pages, 1345255);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385709), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Two-slot preset. Only positions named by its index lookups receive AllocateMenu values.
        /// </summary>
        public static MemoryEditor AllocateFile
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345288) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345292)];
                pages[FileStream.ProcessOutline(1345296)] = FileStream.AllocateMenu(1345300);
                pages[FileStream.ProcessOutline(1345308)] = FileStream.AllocateMenu(1345312);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385736), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Two-slot preset built like ProcessSolution. An index outside the array makes the read
        /// throw before an editor is created.
        /// </summary>
        public static MemoryEditor DisconnectAssistant
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345320) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345324)];
                pages[FileStream.ProcessOutline(1345328)] = FileStream.AllocateMenu(1345332);
                pages[FileStream.ProcessOutline(1345340)] = FileStream.AllocateMenu(1345344);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385763), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Two-slot preset and the last of this group. The factory gets its array only after both
        /// writes.
        /// </summary>
        public static MemoryEditor EnableFunction
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345352) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345356)];
                pages[FileStream.ProcessOutline(1345360)] = FileStream.AllocateMenu(1345364);
                pages[FileStream.ProcessOutline(1345372)] = FileStream.AllocateMenu(1345376);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385790), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset. GenerateLine populates the whole array in place before AddPage is
        /// set.
        /// </summary>
        public static MemoryEditor EditActivator
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345384) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345388)];
                FileStream.GenerateLine(pages, 1345392);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385817), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Same bulk-fill construction, with the length and fill keys used only here.
        /// </summary>
        public static MemoryEditor CloseContext
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345425) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345429)];
                FileStream.GenerateLine(pages, 1345433);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385844), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset. Each read allocates its own array and factory.
        /// </summary>
        public static MemoryEditor ListCommand
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345466) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345470)];
                FileStream.GenerateLine(pages, 1345474);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385871), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset with the same step order as the others.
        /// </summary>
        public static MemoryEditor PublishImage
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345507) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345511)];
                FileStream.GenerateLine(pages, 1345515);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385898), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Same construction as the other bulk-filled presets.
        /// </summary>
        public static MemoryEditor CleanToolbox
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345548) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345552)];
                FileStream.GenerateLine(pages, 1345556);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385925), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset. Its flag is false only when the flag lookup returns 0.
        /// </summary>
        public static MemoryEditor TestGroup
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345589) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345593)];
                FileStream.GenerateLine(pages, 1345597);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385952), DisableDisk = factory });
            }
        }
        /// <summary>
        /// The only two-slot preset in this stretch of bulk-filled getters. Unwritten slots stay at
        /// 0.0.
        /// </summary>
        public static MemoryEditor ExtractDatabase
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345630) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345634)];
                pages[FileStream.ProcessOutline(1345638)] = FileStream.AllocateMenu(1345642);
                pages[FileStream.ProcessOutline(1345650)] = FileStream.AllocateMenu(1345654);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(385979), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Bulk-filled preset with its own keys.
        /// </summary>
        public static MemoryEditor UnregisterImage
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345662) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345666)];
                FileStream.GenerateLine(pages, 1345670);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(386006), DisableDisk = factory });
            }
        }
        /// <summary>
        /// Follows the bulk-fill shape. A new preset like this one means copying this getter with
        /// new keys and keeping the size, fill, attach and wrap order.
        /// </summary>
        public static MemoryEditor Join
        {
            get
            {
                ExponentialFunction factory = new ExponentialFunction(FileStream.ProcessOutline(1345703) != 0);
                Double[] pages = new Double[FileStream.ProcessOutline(1345707)];
                FileStream.GenerateLine(pages, 1345711);
                factory.AddPage = pages;
                return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(386035), DisableDisk = factory });
            }
        }
    }
}
