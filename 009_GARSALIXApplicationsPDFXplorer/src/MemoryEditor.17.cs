/*
 * Supplies a set of ready-made MemoryEditor values, one per static property, each built inside its
 * getter. Every getter does the same thing: it creates an ExponentialFunction whose constructor
 * flag comes from testing a FileStream.ProcessOutline lookup against zero. It then sizes a double
 * array from a second lookup, fills it either all at once through FileStream.GenerateLine or slot
 * by slot with FileStream.AllocateMenu results, and assigns it to AddPage. The function becomes
 * DisableDisk of a MenuDictionary whose SelectStore comes from DeploymentProvider.FindCondition,
 * and that dictionary is passed to the MemoryEditor constructor. No state is held between reads,
 * so each access repeats the lookups and returns a new instance.
 */
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Windows.Forms;



namespace GARSALIX.Applications.PDFXplorer
{
    public partial class MemoryEditor : AssistantScope
    {
        #region Static Fields ------------------------------------------------

        /// <summary>
        /// Builds a new MemoryEditor on every read and caches nothing. Two reads give distinct
        /// instances, so changing the ExponentialFunction or array from one read cannot affect the
        /// next.
        /// </summary>
        public static MemoryEditor SelectTemplate
        {
            get
            {
                // The constructor flag is true for any nonzero lookup result, negative ones
                // included. For example, 0 gives false, while 1 or -3 give true.
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1360473) != 0);
                // The array length comes from a lookup. A result of 0 gives an empty array, and a
                // negative result makes the allocation throw OverflowException before the
                // MenuDictionary or MemoryEditor is created.
                double[] data = new double[FileStream.ProcessOutline(1360477)];
                // GenerateLine receives the array already sized, so the length chosen on the line
                // above limits how many values it can place.
                FileStream.GenerateLine(data, 1360481);
                // The array is assigned only after it has been filled, and this getter does not
                // read or change it after handing it over.
                domain.AddPage = data;
                // The ExponentialFunction reaches the MemoryEditor only inside the MenuDictionary
                // initializer, together with the SelectStore value from FindCondition.
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(396969),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Builds its value the same way as SelectTemplate but passes different numeric keys.
        /// Editing these keys changes this property alone.
        /// </summary>
        public static MemoryEditor RegisterCondition
        {
            get
            {
                // As in every getter here, the flag is computed before the array exists. If this
                // lookup throws, no array is allocated and nothing is returned.
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1360514) != 0);
                double[] data = new double[FileStream.ProcessOutline(1360518)];
                FileStream.GenerateLine(data, 1360522);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(396998),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Each read runs all four lookups again. A caller that needs the value many times can keep
        /// one instance in a local variable rather than re-reading the property.
        /// </summary>
        public static MemoryEditor EnableView
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1360555) != 0);
                double[] data = new double[FileStream.ProcessOutline(1360559)];
                FileStream.GenerateLine(data, 1360563);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397027),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Built by the GenerateLine path: flag lookup, length lookup, bulk fill, then wrapping
        /// with the FindCondition result.
        /// </summary>
        public static MemoryEditor FreeContext
        {
            get
            {
                // The result of ProcessOutline is compared with zero rather than used directly,
                // because the constructor takes a bool and the lookup yields a number.
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1360596) != 0);
                double[] data = new double[FileStream.ProcessOutline(1360600)];
                FileStream.GenerateLine(data, 1360604);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397056),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Follows the same four steps as the getters above. Only the keys differ, so its result
        /// depends entirely on what those lookups return.
        /// </summary>
        public static MemoryEditor ExitWindow
        {
            get
            {
                // A lookup returning 0 here still produces a valid function object, built with a
                // false flag.
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1360637) != 0);
                double[] data = new double[FileStream.ProcessOutline(1360641)];
                FileStream.GenerateLine(data, 1360645);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397085),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Same construction as the others, filled in bulk by GenerateLine.
        /// </summary>
        public static MemoryEditor AllocatePackage
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1360678) != 0);
                // If this length lookup yields 0, GenerateLine receives an empty array and AddPage
                // is set to that empty array.
                double[] data = new double[FileStream.ProcessOutline(1360682)];
                FileStream.GenerateLine(data, 1360686);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397114),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Unlike the GenerateLine getters, this one writes at most two elements by index. Every
        /// element it does not write keeps the default 0.0 from array allocation.
        /// </summary>
        public static MemoryEditor AllocateTreeNode
        {
            get
            {
                // The flag is set up exactly as in the bulk-filled getters. Only the way the array
                // gets its values differs below.
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1360719) != 0);
                // This length bounds the two indices used next. A length of 0 leaves no valid
                // index, so the first assignment would throw IndexOutOfRangeException.
                double[] data = new double[FileStream.ProcessOutline(1360723)];
                // The target index comes from its own lookup and must be in 0..length-1. With a
                // length of 2, only 0 and 1 are accepted and anything else throws
                // IndexOutOfRangeException.
                data[FileStream.ProcessOutline(1360727)] = FileStream.AllocateMenu(1360731);
                // Written after the previous slot. If both index lookups give the same position,
                // this value overwrites the first.
                data[FileStream.ProcessOutline(1360739)] = FileStream.AllocateMenu(1360743);
                // With a length of 3 and indices 0 and 2, AddPage receives {a, 0, b}, where a and
                // b are the two AllocateMenu results.
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397143),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Uses the bulk GenerateLine path. A fresh function and array are created on each read.
        /// </summary>
        public static MemoryEditor DisconnectPlugin
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1360751) != 0);
                double[] data = new double[FileStream.ProcessOutline(1360755)];
                // The third key goes to GenerateLine rather than to ProcessOutline, so it selects
                // the contents while the second key selects only the size.
                FileStream.GenerateLine(data, 1360759);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397172),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Same four-step construction as its neighbours. Only the numeric keys differ.
        /// </summary>
        public static MemoryEditor ExitToolbox
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1360792) != 0);
                double[] data = new double[FileStream.ProcessOutline(1360796)];
                FileStream.GenerateLine(data, 1360800);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397201),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Built with the GenerateLine path. Reading this property twice yields two unrelated
        /// ExponentialFunction objects.
        /// </summary>
        public static MemoryEditor DisposeImage
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1360833) != 0);
                double[] data = new double[FileStream.ProcessOutline(1360837)];
                // The fill happens before AddPage is assigned, so the array is never handed over
                // half-filled by this getter.
                FileStream.GenerateLine(data, 1360841);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397230),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Same shape as the other GenerateLine getters. Its keys are distinct from theirs.
        /// </summary>
        public static MemoryEditor SortReference
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1360874) != 0);
                double[] data = new double[FileStream.ProcessOutline(1360878)];
                FileStream.GenerateLine(data, 1360882);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397259),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Follows the shared pattern: flag, length, bulk fill, then the MenuDictionary with a
        /// FindCondition result.
        /// </summary>
        public static MemoryEditor ShowResource
        {
            get
            {
                // Any nonzero result, positive or negative, turns the flag on. Only an exact 0
                // turns it off.
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1360915) != 0);
                double[] data = new double[FileStream.ProcessOutline(1360919)];
                FileStream.GenerateLine(data, 1360923);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397288),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Built on every read with the same sequence of lookups as the getters above.
        /// </summary>
        public static MemoryEditor GenerateDeployment
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1360956) != 0);
                double[] data = new double[FileStream.ProcessOutline(1360960)];
                FileStream.GenerateLine(data, 1360964);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397317),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// One of the indexed-fill getters. Two slots are set by AllocateMenu and the rest stay
        /// 0.0.
        /// </summary>
        public static MemoryEditor AddPartition
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1360997) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361001)];
                // The index and the stored value come from separate lookups, so a maintainer
                // changing one key does not change the other.
                data[FileStream.ProcessOutline(1361005)] = FileStream.AllocateMenu(1361009);
                // Order matters only when both indices coincide. In that case this second
                // AllocateMenu result is the one that remains.
                data[FileStream.ProcessOutline(1361017)] = FileStream.AllocateMenu(1361021);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397346),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Another two-slot getter. No GenerateLine call is made, so unset elements are zero.
        /// </summary>
        public static MemoryEditor InsertDatabase
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361029) != 0);
                // For the two writes below to succeed, this length must exceed both index lookups.
                // For example, a length of 2 supports indices 0 and 1.
                double[] data = new double[FileStream.ProcessOutline(1361033)];
                data[FileStream.ProcessOutline(1361037)] = FileStream.AllocateMenu(1361041);
                data[FileStream.ProcessOutline(1361049)] = FileStream.AllocateMenu(1361053);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397375),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Uses the GenerateLine fill, like most properties here.
        /// </summary>
        public static MemoryEditor CloneDirectory
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361061) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361065)];
                FileStream.GenerateLine(data, 1361069);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397404),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// A new MemoryEditor is constructed per read, with the same four-step sequence.
        /// </summary>
        public static MemoryEditor ProcessDisk
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361102) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361106)];
                // GenerateLine writes into the array passed in. Its third key is the only input
                // that decides the contents here.
                FileStream.GenerateLine(data, 1361110);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397433),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Same construction as the other bulk-filled properties. Only its keys set it apart.
        /// </summary>
        public static MemoryEditor PublishActivator
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361143) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361147)];
                FileStream.GenerateLine(data, 1361151);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397462),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Built by the shared GenerateLine path under the name as declared.
        /// </summary>
        public static MemoryEditor ExitPciture
        {
            get
            {
                // Evaluated first. If this lookup fails, the later lookups for this property are
                // not made.
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361184) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361188)];
                FileStream.GenerateLine(data, 1361192);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397491),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Repeats the standard sequence. Its FindCondition key is distinct from every other
        /// getter's.
        /// </summary>
        public static MemoryEditor UnregisterServer
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361225) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361229)];
                FileStream.GenerateLine(data, 1361233);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397520),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Same four steps: the flag test, sizing, the bulk fill, then wrapping in a
        /// MenuDictionary.
        /// </summary>
        public static MemoryEditor OpenStub
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361266) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361270)];
                FileStream.GenerateLine(data, 1361274);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397549),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Like its neighbours, this returns a newly built instance on every access.
        /// </summary>
        public static MemoryEditor ExtractAssistant
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361307) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361311)];
                FileStream.GenerateLine(data, 1361315);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397578),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Shares the GenerateLine construction. Changing its keys affects only this property.
        /// </summary>
        public static MemoryEditor DisconnectMethod
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361348) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361352)];
                FileStream.GenerateLine(data, 1361356);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397607),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Standard bulk-filled construction with its own set of keys.
        /// </summary>
        public static MemoryEditor RegisterDockingPane
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361389) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361393)];
                FileStream.GenerateLine(data, 1361397);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397636),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Same pattern as the surrounding getters. Nothing is stored in a static field.
        /// </summary>
        public static MemoryEditor SaveResource
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361430) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361434)];
                FileStream.GenerateLine(data, 1361438);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397665),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Built by the GenerateLine path. Each read allocates a new array.
        /// </summary>
        public static MemoryEditor SaveProcess
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361471) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361475)];
                FileStream.GenerateLine(data, 1361479);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397694),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Identical in structure to the other bulk-filled properties. Only the numeric arguments
        /// differ.
        /// </summary>
        public static MemoryEditor ConnectDatabase
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361512) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361516)];
                FileStream.GenerateLine(data, 1361520);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397723),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Indexed-fill variant: exactly two AllocateMenu writes, and any other slots stay 0.0.
        /// </summary>
        public static MemoryEditor CloneStream
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361553) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361557)];
                // This index must be less than the length looked up above. Otherwise the write
                // throws IndexOutOfRangeException and no MemoryEditor is returned.
                data[FileStream.ProcessOutline(1361561)] = FileStream.AllocateMenu(1361565);
                // If this index equals the previous one, the earlier value is lost and AddPage
                // sees only this one at that position.
                data[FileStream.ProcessOutline(1361573)] = FileStream.AllocateMenu(1361577);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397752),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Follows the GenerateLine path like most getters here.
        /// </summary>
        public static MemoryEditor NavigateDockingPane
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361585) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361589)];
                FileStream.GenerateLine(data, 1361593);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397781),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Standard construction. A fresh MenuDictionary wraps a fresh ExponentialFunction.
        /// </summary>
        public static MemoryEditor CloseIcon
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361626) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361630)];
                FileStream.GenerateLine(data, 1361634);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397810),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Same four lookups as the others, run again on every read.
        /// </summary>
        public static MemoryEditor GenerateToolbar
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361667) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361671)];
                FileStream.GenerateLine(data, 1361675);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397839),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Uses the bulk fill. The array length and contents come from separate keys.
        /// </summary>
        public static MemoryEditor AllocateBitmap
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361708) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361712)];
                FileStream.GenerateLine(data, 1361716);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397868),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Built with the shared GenerateLine sequence.
        /// </summary>
        public static MemoryEditor DeployPage
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361749) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361753)];
                FileStream.GenerateLine(data, 1361757);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397897),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Same shape as its neighbours. It returns a new instance each time.
        /// </summary>
        public static MemoryEditor ProcessMethod
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361790) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361794)];
                FileStream.GenerateLine(data, 1361798);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397926),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Standard bulk-filled construction with its own keys.
        /// </summary>
        public static MemoryEditor JoinPlugin
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361831) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361835)];
                FileStream.GenerateLine(data, 1361839);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397955),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Follows the common four-step sequence.
        /// </summary>
        public static MemoryEditor JoinToolbox
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361872) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361876)];
                FileStream.GenerateLine(data, 1361880);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(397984),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Built the same way as the other GenerateLine properties.
        /// </summary>
        public static MemoryEditor DeployNetwork
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361913) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361917)];
                FileStream.GenerateLine(data, 1361921);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398013),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Repeats the shared pattern. Only the numeric arguments are specific to this property.
        /// </summary>
        public static MemoryEditor OrderAssistant
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361954) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361958)];
                FileStream.GenerateLine(data, 1361962);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398042),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Uses GenerateLine for the array contents, as the surrounding getters do.
        /// </summary>
        public static MemoryEditor AttachXmlFile
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1361995) != 0);
                double[] data = new double[FileStream.ProcessOutline(1361999)];
                FileStream.GenerateLine(data, 1362003);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398071),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Same construction. Each read performs all of its lookups again.
        /// </summary>
        public static MemoryEditor PrintFunction
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362036) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362040)];
                FileStream.GenerateLine(data, 1362044);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398100),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Standard bulk-filled getter with distinct keys.
        /// </summary>
        public static MemoryEditor ExtractSymbol
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362077) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362081)];
                FileStream.GenerateLine(data, 1362085);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398129),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Follows the common sequence of flag, length, fill and wrap.
        /// </summary>
        public static MemoryEditor QuoteGroup
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362118) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362122)];
                FileStream.GenerateLine(data, 1362126);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398158),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Built the same way as the neighbouring GenerateLine properties.
        /// </summary>
        public static MemoryEditor CheckServer
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362159) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362163)];
                FileStream.GenerateLine(data, 1362167);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398187),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Shares the standard construction. A new instance is returned per read.
        /// </summary>
        public static MemoryEditor ConnectPartition
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362200) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362204)];
                FileStream.GenerateLine(data, 1362208);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398216),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Same four-step path as the other bulk-filled getters.
        /// </summary>
        public static MemoryEditor ChangeAspect
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362241) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362245)];
                FileStream.GenerateLine(data, 1362249);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398245),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Built by GenerateLine like the rest of this group, under the name as declared.
        /// </summary>
        public static MemoryEditor EnablePciture
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362282) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362286)];
                FileStream.GenerateLine(data, 1362290);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398274),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Standard construction with its own keys.
        /// </summary>
        public static MemoryEditor OpenPane
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362323) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362327)];
                FileStream.GenerateLine(data, 1362331);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398303),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Only one slot is assigned here. For example, with a length of 3 and an index of 1, the
        /// array ends as {0, v, 0}, where v is the AllocateMenu result.
        /// </summary>
        public static MemoryEditor OrderDialog
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362364) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362368)];
                // The single index must lie in 0..length-1. A length of 0 would make this write
                // throw.
                data[FileStream.ProcessOutline(1362372)] = FileStream.AllocateMenu(1362376);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398332),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Indexed-fill variant with two writes, like AllocateTreeNode.
        /// </summary>
        public static MemoryEditor SaveCondition
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362384) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362388)];
                // The first of two indexed writes. Its value survives only if the next index
                // lookup names a different slot.
                data[FileStream.ProcessOutline(1362392)] = FileStream.AllocateMenu(1362396);
                // Any slot that neither write touches remains 0.0. For example, with a length of 4
                // and indices 0 and 1, slots 2 and 3 stay zero.
                data[FileStream.ProcessOutline(1362404)] = FileStream.AllocateMenu(1362408);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398361),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Returns to the bulk GenerateLine path.
        /// </summary>
        public static MemoryEditor EnableGroup
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362416) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362420)];
                FileStream.GenerateLine(data, 1362424);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398390),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Two-slot indexed fill. No bulk fill is done, so defaults remain outside the two written
        /// positions.
        /// </summary>
        public static MemoryEditor QuotePartition
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362457) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362461)];
                // The index lookup is evaluated before the value lookup on the right-hand side, so
                // a failure in the index lookup means AllocateMenu is not called.
                data[FileStream.ProcessOutline(1362465)] = FileStream.AllocateMenu(1362469);
                data[FileStream.ProcessOutline(1362477)] = FileStream.AllocateMenu(1362481);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398419),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Standard GenerateLine construction.
        /// </summary>
        public static MemoryEditor RegisterGroup
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362489) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362493)];
                FileStream.GenerateLine(data, 1362497);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398448),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Same sequence as the other bulk-filled properties, with distinct keys.
        /// </summary>
        public static MemoryEditor DeleteQueue
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362530) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362534)];
                FileStream.GenerateLine(data, 1362538);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398477),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Built on every read through the shared four steps.
        /// </summary>
        public static MemoryEditor DetachLine
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362571) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362575)];
                FileStream.GenerateLine(data, 1362579);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398506),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Uses GenerateLine for the contents, like most getters here.
        /// </summary>
        public static MemoryEditor GenerateXmlFile
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362612) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362616)];
                FileStream.GenerateLine(data, 1362620);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398535),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Standard bulk-filled construction.
        /// </summary>
        public static MemoryEditor EnableRegistry
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362653) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362657)];
                FileStream.GenerateLine(data, 1362661);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398564),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Indexed-fill variant with two AllocateMenu writes into an otherwise zeroed array.
        /// </summary>
        public static MemoryEditor EditDevice
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362694) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362698)];
                // The index must be valid for the looked-up length. If both indices match, the
                // next line's value replaces this one.
                data[FileStream.ProcessOutline(1362702)] = FileStream.AllocateMenu(1362706);
                data[FileStream.ProcessOutline(1362714)] = FileStream.AllocateMenu(1362718);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398591),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Single-slot variant like OrderDialog: one AllocateMenu value, with every other element
        /// left at 0.0.
        /// </summary>
        public static MemoryEditor UpdateGroup
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362726) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362730)];
                // With a length of 1, only index 0 is valid. The array then holds just this one
                // value.
                data[FileStream.ProcessOutline(1362734)] = FileStream.AllocateMenu(1362738);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398618),
                        DisableDisk = domain
                    });
            }
        }

        /// <summary>
        /// Two-slot indexed fill, the last property in this set.
        /// </summary>
        public static MemoryEditor ClearNetwork
        {
            get
            {
                ExponentialFunction domain = new ExponentialFunction(FileStream.ProcessOutline(1362746) != 0);
                double[] data = new double[FileStream.ProcessOutline(1362750)];
                // The first write. It stays in place only if the following index lookup resolves
                // to a different position.
                data[FileStream.ProcessOutline(1362754)] = FileStream.AllocateMenu(1362758);
                // Written last, so on an index collision this value is what AddPage receives at
                // that slot.
                data[FileStream.ProcessOutline(1362766)] = FileStream.AllocateMenu(1362770);
                domain.AddPage = data;
                return new MemoryEditor(
                    new MenuDictionary
                    {
                        SelectStore = DeploymentProvider.FindCondition(398645),
                        DisableDisk = domain
                    });
            }
        }
        #endregion
    }
}
