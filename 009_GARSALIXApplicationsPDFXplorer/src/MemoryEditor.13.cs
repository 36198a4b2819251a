/*
 * Supplies a catalogue of static MemoryEditor presets, each read-only property assembling its
 * preset from keyed lookups into FileStream and DeploymentProvider. Every getter runs the same
 * pipeline: an ExponentialFunction is created with a flag set by whether FileStream.ProcessOutline
 * returns nonzero, and a double array is sized by another ProcessOutline call and then filled. The
 * array is handed to the function through AddPage, and the function plus a
 * DeploymentProvider.FindCondition result go into a MenuDictionary that is passed to the
 * MemoryEditor constructor. The arrays are filled in one of two ways: two slots written from
 * FileStream.AllocateMenu, or the whole array passed to FileStream.GenerateLine with a single key.
 * The getters take no arguments and read no fields of this class, so the integer keys written into
 * each one are their only inputs.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System.Security;

    public partial class MemoryEditor : AssistantScope
    {
        /// <summary>
        /// Every getter in this catalogue follows the same shape and builds a new ExponentialFunction,
        /// page-size array and MemoryEditor on each read. Callers that compare presets by reference
        /// will therefore never see two reads as equal, and changing one returned preset leaves the
        /// next read unaffected.
        /// </summary>
        public static MemoryEditor DisableAction
        {
            // The getter has no input besides its constant keys, so any difference between two
            // reads can only come from what FileStream and DeploymentProvider return for those
            // keys.
            get
            {
                // The integer from ProcessOutline becomes the constructor flag: any nonzero
                // result, positive or negative, gives true, and only zero gives false.
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352438) != 0);
                // The array length comes from a keyed lookup. A negative result makes the
                // allocation throw OverflowException, and a zero result gives an empty array, on
                // which the index writes below throw IndexOutOfRangeException.
                var pageSize = new double[FileStream.ProcessOutline(1352442)];
                // Both the slot index and its value come from lookups, with ProcessOutline
                // choosing the index and AllocateMenu supplying the double. Only two slots are
                // written, so every other slot keeps the default 0.0, and an index outside the
                // length from the line above throws IndexOutOfRangeException. Keys in a two-slot
                // getter advance k, k+4, k+8, k+12, k+20, k+24, which here runs from 1352438 to
                // 1352462.
                pageSize[FileStream.ProcessOutline(1352446)] = FileStream.AllocateMenu(1352450);
                // If this index lookup returns the same index as the one above, this write
                // replaces the earlier value and the preset ends up with only one filled slot.
                pageSize[FileStream.ProcessOutline(1352458)] = FileStream.AllocateMenu(1352462);
                // The array is assigned only after both writes, so the AddPage setter receives the
                // completed values rather than a partly filled array.
                factory.AddPage = pageSize;
                // The factory reaches the MemoryEditor only through the DisableDisk property of
                // the MenuDictionary. SelectStore beside it holds the FindCondition result for key
                // 390899; condition keys rise by 27 from one getter to the next, through to 392384
                // in CheckToolbar.
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390899), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Uses the same two-slot shape as DisableAction. Its flag key 1352470 is 32 above the one
        /// there, which is the spacing between a two-slot getter and the getter that follows it in
        /// this file.
        /// </summary>
        public static MemoryEditor FreeXmlFile
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352470) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1352474)];
                pageSize[FileStream.ProcessOutline(1352478)] = FileStream.AllocateMenu(1352482);
                pageSize[FileStream.ProcessOutline(1352490)] = FileStream.AllocateMenu(1352494);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390926), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset with keys 1352502 to 1352526 and condition key 390953, which is 27 above
        /// FreeXmlFile's 390926.
        /// </summary>
        public static MemoryEditor ExtractDeployment
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352502) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1352506)];
                pageSize[FileStream.ProcessOutline(1352510)] = FileStream.AllocateMenu(1352514);
                pageSize[FileStream.ProcessOutline(1352522)] = FileStream.AllocateMenu(1352526);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390953), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Last of the opening run of two-slot presets. Its index keys 1352542 and 1352554 are each
        /// followed 4 higher by their value keys, 1352546 and 1352558.
        /// </summary>
        public static MemoryEditor SortConnection
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352534) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1352538)];
                pageSize[FileStream.ProcessOutline(1352542)] = FileStream.AllocateMenu(1352546);
                pageSize[FileStream.ProcessOutline(1352554)] = FileStream.AllocateMenu(1352558);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(390980), DisableDisk = factory });
            }
        }

        /// <summary>
        /// First preset in this file that fills its array through GenerateLine instead of two
        /// explicit writes; its keys run 1352566, 1352570, 1352574, each 4 apart.
        /// </summary>
        public static MemoryEditor ShowClient
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352566) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1352570)];
                // The whole array goes to GenerateLine with one key, so how many slots are set,
                // and with what values, is decided there. The length was fixed by the
                // ProcessOutline lookup just above, and a zero length hands over an empty array.
                FileStream.GenerateLine(pageSize, 1352574);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391007), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset whose flag key 1352607 is 41 above ShowClient's 1352566. In this
        /// file, a getter that follows a GenerateLine getter starts 41 keys higher, against 32
        /// after a two-slot getter.
        /// </summary>
        public static MemoryEditor UnregisterPane
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352607) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1352611)];
                // Only the array and key 1352615 are passed, with no separate length, so
                // GenerateLine can get the size only from the array's own Length.
                FileStream.GenerateLine(pageSize, 1352615);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391034), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Same GenerateLine pipeline as UnregisterPane, using keys 1352648, 1352652 and 1352656
        /// and condition key 391061.
        /// </summary>
        public static MemoryEditor ViewSymbol
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352648) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1352652)];
                FileStream.GenerateLine(pageSize, 1352656);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391061), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Returns to two explicit slot writes. The next getter, HideAddin, starts at 1352721, 32
        /// above this one's 1352689, matching the two-slot spacing.
        /// </summary>
        public static MemoryEditor LoadReference
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352689) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1352693)];
                // As in the other two-slot presets, the index keys differ by 12 (1352697 and
                // 1352709), and each value key is 4 above its index key.
                pageSize[FileStream.ProcessOutline(1352697)] = FileStream.AllocateMenu(1352701);
                pageSize[FileStream.ProcessOutline(1352709)] = FileStream.AllocateMenu(1352713);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391088), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed from 1352721, with condition key 391115.
        /// </summary>
        public static MemoryEditor HideAddin
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352721) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1352725)];
                FileStream.GenerateLine(pageSize, 1352729);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391115), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset: flag 1352762, length 1352766, fill 1352770, condition 391142.
        /// </summary>
        public static MemoryEditor ChangeSelection
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352762) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1352766)];
                FileStream.GenerateLine(pageSize, 1352770);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391142), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset starting 41 above ChangeSelection at 1352803, condition key 391169.
        /// </summary>
        public static MemoryEditor ChangeStream
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352803) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1352807)];
                FileStream.GenerateLine(pageSize, 1352811);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391169), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed 1352844 to 1352852; SelectStore comes from condition key
        /// 391196.
        /// </summary>
        public static MemoryEditor CloseView
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352844) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1352848)];
                FileStream.GenerateLine(pageSize, 1352852);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391196), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset with fill key 1352893 and condition key 391223.
        /// </summary>
        public static MemoryEditor CloseBuilder
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352885) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1352889)];
                FileStream.GenerateLine(pageSize, 1352893);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391223), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset starting at 1352926, 41 above CloseBuilder, with condition key
        /// 391250.
        /// </summary>
        public static MemoryEditor PrintControl
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352926) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1352930)];
                FileStream.GenerateLine(pageSize, 1352934);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391250), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed 1352967 to 1352975, condition key 391277.
        /// </summary>
        public static MemoryEditor ChangeActivator
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1352967) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1352971)];
                FileStream.GenerateLine(pageSize, 1352975);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391277), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset with flag key 1353008 and condition key 391304.
        /// </summary>
        public static MemoryEditor ExtractForm
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353008) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353012)];
                FileStream.GenerateLine(pageSize, 1353016);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391304), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset whose fill key is 1353057, paired with condition key 391331.
        /// </summary>
        public static MemoryEditor InsertIcon
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353049) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353053)];
                FileStream.GenerateLine(pageSize, 1353057);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391331), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed from 1353090, condition key 391358.
        /// </summary>
        public static MemoryEditor DetachWindow
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353090) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353094)];
                FileStream.GenerateLine(pageSize, 1353098);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391358), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed 1353131 to 1353139, condition key 391385.
        /// </summary>
        public static MemoryEditor RebuildPage
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353131) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353135)];
                FileStream.GenerateLine(pageSize, 1353139);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391385), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset with flag key 1353172 and condition key 391412.
        /// </summary>
        public static MemoryEditor HideBuilder
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353172) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353176)];
                FileStream.GenerateLine(pageSize, 1353180);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391412), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed from 1353213; the following DetachReference starts 41 higher,
        /// at 1353254.
        /// </summary>
        public static MemoryEditor ProcessRegistry
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353213) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353217)];
                FileStream.GenerateLine(pageSize, 1353221);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391439), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Begins a run of three two-slot presets, with keys 1353254 to 1353278 and condition key
        /// 391466.
        /// </summary>
        public static MemoryEditor DetachReference
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353254) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353258)];
                // The slot written here and the one on the next line are the only non-default
                // entries unless both index lookups return the same index.
                pageSize[FileStream.ProcessOutline(1353262)] = FileStream.AllocateMenu(1353266);
                pageSize[FileStream.ProcessOutline(1353274)] = FileStream.AllocateMenu(1353278);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391466), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset, 32 above DetachReference, with keys 1353286 to 1353310 and condition
        /// key 391493.
        /// </summary>
        public static MemoryEditor SaveQueue
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353286) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353290)];
                pageSize[FileStream.ProcessOutline(1353294)] = FileStream.AllocateMenu(1353298);
                pageSize[FileStream.ProcessOutline(1353306)] = FileStream.AllocateMenu(1353310);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391493), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset with index keys 1353326 and 1353338 and condition key 391520.
        /// </summary>
        public static MemoryEditor BuildStore
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353318) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353322)];
                pageSize[FileStream.ProcessOutline(1353326)] = FileStream.AllocateMenu(1353330);
                pageSize[FileStream.ProcessOutline(1353338)] = FileStream.AllocateMenu(1353342);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391520), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset following the two-slot BuildStore, so its flag key 1353350 is 32
        /// above BuildStore's 1353318.
        /// </summary>
        public static MemoryEditor OrderActivator
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353350) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353354)];
                FileStream.GenerateLine(pageSize, 1353358);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391547), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed 1353391 to 1353399, condition key 391574.
        /// </summary>
        public static MemoryEditor FindPane
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353391) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353395)];
                FileStream.GenerateLine(pageSize, 1353399);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391574), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset with flag key 1353432 and condition key 391601.
        /// </summary>
        public static MemoryEditor ExitResource
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353432) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353436)];
                FileStream.GenerateLine(pageSize, 1353440);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391601), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed from 1353473, condition key 391628.
        /// </summary>
        public static MemoryEditor DisableEmulator
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353473) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353477)];
                FileStream.GenerateLine(pageSize, 1353481);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391628), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Begins a run of four two-slot presets; flag key 1353514, condition key 391655.
        /// </summary>
        public static MemoryEditor OpenPackage
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353514) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353518)];
                pageSize[FileStream.ProcessOutline(1353522)] = FileStream.AllocateMenu(1353526);
                pageSize[FileStream.ProcessOutline(1353534)] = FileStream.AllocateMenu(1353538);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391655), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset keyed 1353546 to 1353570, condition key 391682.
        /// </summary>
        public static MemoryEditor ConnectWindow
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353546) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353550)];
                pageSize[FileStream.ProcessOutline(1353554)] = FileStream.AllocateMenu(1353558);
                pageSize[FileStream.ProcessOutline(1353566)] = FileStream.AllocateMenu(1353570);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391682), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset with index keys 1353586 and 1353598 and condition key 391709.
        /// </summary>
        public static MemoryEditor QuoteDomain
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353578) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353582)];
                pageSize[FileStream.ProcessOutline(1353586)] = FileStream.AllocateMenu(1353590);
                pageSize[FileStream.ProcessOutline(1353598)] = FileStream.AllocateMenu(1353602);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391709), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset keyed from 1353610; the GenerateLine preset after it starts 32 higher,
        /// at 1353642.
        /// </summary>
        public static MemoryEditor ConnectToolbox
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353610) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353614)];
                pageSize[FileStream.ProcessOutline(1353618)] = FileStream.AllocateMenu(1353622);
                pageSize[FileStream.ProcessOutline(1353630)] = FileStream.AllocateMenu(1353634);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391736), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset, fill key 1353650, condition key 391763.
        /// </summary>
        public static MemoryEditor UncheckControl
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353642) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353646)];
                FileStream.GenerateLine(pageSize, 1353650);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391763), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset between two GenerateLine presets, keyed 1353683 to 1353707, condition
        /// key 391790.
        /// </summary>
        public static MemoryEditor NavigateAspect
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353683) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353687)];
                pageSize[FileStream.ProcessOutline(1353691)] = FileStream.AllocateMenu(1353695);
                pageSize[FileStream.ProcessOutline(1353703)] = FileStream.AllocateMenu(1353707);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391790), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset starting 32 above NavigateAspect, at 1353715, condition key 391817.
        /// </summary>
        public static MemoryEditor RebuildContext
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353715) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353719)];
                FileStream.GenerateLine(pageSize, 1353723);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391817), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed 1353756 to 1353764, condition key 391844.
        /// </summary>
        public static MemoryEditor PrintFile
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353756) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353760)];
                FileStream.GenerateLine(pageSize, 1353764);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391844), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset with flag key 1353797 and condition key 391871.
        /// </summary>
        public static MemoryEditor ProcessSelection
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353797) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353801)];
                FileStream.GenerateLine(pageSize, 1353805);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391871), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed from 1353838, condition key 391898.
        /// </summary>
        public static MemoryEditor CloseClient
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353838) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353842)];
                FileStream.GenerateLine(pageSize, 1353846);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391898), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset, fill key 1353887, condition key 391925.
        /// </summary>
        public static MemoryEditor TestView
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353879) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353883)];
                FileStream.GenerateLine(pageSize, 1353887);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391925), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed 1353920 to 1353928, condition key 391952.
        /// </summary>
        public static MemoryEditor RemoveClient
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353920) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353924)];
                FileStream.GenerateLine(pageSize, 1353928);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391952), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset with flag key 1353961 and condition key 391979.
        /// </summary>
        public static MemoryEditor ReplaceStream
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1353961) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1353965)];
                FileStream.GenerateLine(pageSize, 1353969);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(391979), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed from 1354002, condition key 392006.
        /// </summary>
        public static MemoryEditor RebuildActivity
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354002) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354006)];
                FileStream.GenerateLine(pageSize, 1354010);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392006), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset, fill key 1354051, condition key 392033.
        /// </summary>
        public static MemoryEditor ClearDevice
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354043) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354047)];
                FileStream.GenerateLine(pageSize, 1354051);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392033), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed 1354084 to 1354092, condition key 392060.
        /// </summary>
        public static MemoryEditor UpdateRegistry
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354084) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354088)];
                FileStream.GenerateLine(pageSize, 1354092);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392060), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset with flag key 1354125 and condition key 392087.
        /// </summary>
        public static MemoryEditor ResolveAction
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354125) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354129)];
                FileStream.GenerateLine(pageSize, 1354133);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392087), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed from 1354166, condition key 392114.
        /// </summary>
        public static MemoryEditor AttachDrive
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354166) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354170)];
                FileStream.GenerateLine(pageSize, 1354174);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392114), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset, fill key 1354215, condition key 392141.
        /// </summary>
        public static MemoryEditor TestProject
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354207) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354211)];
                FileStream.GenerateLine(pageSize, 1354215);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392141), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset keyed 1354248 to 1354256, condition key 392168.
        /// </summary>
        public static MemoryEditor JoinIcon
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354248) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354252)];
                FileStream.GenerateLine(pageSize, 1354256);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392168), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Last GenerateLine preset before the closing run of two-slot presets; flag key 1354289,
        /// condition key 392195.
        /// </summary>
        public static MemoryEditor ShowAddin
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354289) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354293)];
                FileStream.GenerateLine(pageSize, 1354297);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392195), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Begins a run of five two-slot presets, keyed 1354330 to 1354354, condition key 392222.
        /// </summary>
        public static MemoryEditor DisableProject
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354330) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354334)];
                pageSize[FileStream.ProcessOutline(1354338)] = FileStream.AllocateMenu(1354342);
                pageSize[FileStream.ProcessOutline(1354350)] = FileStream.AllocateMenu(1354354);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392222), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset keyed from 1354362, 32 above DisableProject, condition key 392249.
        /// </summary>
        public static MemoryEditor ConnectEditor
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354362) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354366)];
                pageSize[FileStream.ProcessOutline(1354370)] = FileStream.AllocateMenu(1354374);
                pageSize[FileStream.ProcessOutline(1354382)] = FileStream.AllocateMenu(1354386);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392249), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset with index keys 1354402 and 1354414 and condition key 392276.
        /// </summary>
        public static MemoryEditor LoadAssembly
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354394) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354398)];
                pageSize[FileStream.ProcessOutline(1354402)] = FileStream.AllocateMenu(1354406);
                pageSize[FileStream.ProcessOutline(1354414)] = FileStream.AllocateMenu(1354418);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392276), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Two-slot preset keyed 1354426 to 1354450, condition key 392303.
        /// </summary>
        public static MemoryEditor NavigateMethod
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354426) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354430)];
                pageSize[FileStream.ProcessOutline(1354434)] = FileStream.AllocateMenu(1354438);
                pageSize[FileStream.ProcessOutline(1354446)] = FileStream.AllocateMenu(1354450);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392303), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Last two-slot preset in this file, keyed 1354458 to 1354482, condition key 392330.
        /// </summary>
        public static MemoryEditor NavigateDomain
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354458) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354462)];
                pageSize[FileStream.ProcessOutline(1354466)] = FileStream.AllocateMenu(1354470);
                pageSize[FileStream.ProcessOutline(1354478)] = FileStream.AllocateMenu(1354482);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392330), DisableDisk = factory });
            }
        }

        /// <summary>
        /// GenerateLine preset starting 32 above NavigateDomain, at 1354490, condition key 392357.
        /// </summary>
        public static MemoryEditor ClearDomain
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354490) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354494)];
                // Fill key 1354498 is 8 above this getter's flag key, following the k, k+4, k+8
                // layout of each GenerateLine preset here.
                FileStream.GenerateLine(pageSize, 1354498);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392357), DisableDisk = factory });
            }
        }

        /// <summary>
        /// Final preset: GenerateLine with keys 1354531 to 1354539. Its condition key 392384 is
        /// 390899 plus 55 steps of 27, one step for each getter after DisableAction.
        /// </summary>
        public static MemoryEditor CheckToolbar
        {
            get
            {
                var factory = new ExponentialFunction(FileStream.ProcessOutline(1354531) != 0);
                var pageSize = new double[FileStream.ProcessOutline(1354535)];
                FileStream.GenerateLine(pageSize, 1354539);
                factory.AddPage = pageSize;
                return new MemoryEditor(new MenuDictionary() { SelectStore = DeploymentProvider.FindCondition(392384), DisableDisk = factory });
            }
        }
    }
}
