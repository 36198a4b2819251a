/*
 * Exposes form settings kept in the inherited ToggleBitmap dictionary: a string list, a resource
 * string read from a nested dictionary, and a set of flags packed into one option number. Each
 * flag setter and the GenerateRegistry setter read the number through ToggleMemory, combine it
 * with their own masks and write the whole number under namesEnabled. The default constructor
 * seeds managerHeader and then calls two of those setters. The internal constructor loads an
 * existing dictionary and copies the text of its string array into the list.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Settings for the form options harvester.
    /// </summary>
    public class FormOptions : PageResolver
    {
        #region PRIVATE FIELDS
        /// <summary>
        /// Backing list for UncheckTextFile. It holds the text of each SolutionService read at load
        /// time, or the list most recently assigned.
        /// </summary>
        protected System.Collections.Generic.List<string> firstPropStore = null;
        #endregion

        #region PUBLIC CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the FormOptions class.
        /// </summary>
        public FormOptions()
            : base((DriveStack)QueueHelper.SearchFile(48957))
        {
            // Make sure the default is correct.
            this.ToggleBitmap[AspectSettings.managerHeader] = AspectSettings.currentAddress;
            this.firstPropStore = new System.Collections.Generic.List<string>();
            // Both assignments go through the property setters, so the defaults are applied by the
            // same mask steps as any later assignment.
            this.DisconnectBitmap = QueueHelper.SearchFile(48961) != 0;
            this.GenerateRegistry = (FunctionSite)QueueHelper.SearchFile(48965);
        }

        /// <summary>
        /// Initializes a new instance of the FormOptions class.
        /// </summary>
        internal FormOptions(PdfDictionary keywordsID, System.Collections.Generic.Dictionary<PdfDictionary, PageResolver> windowAvailable)
            : base((DriveStack)QueueHelper.SearchFile(48969), keywordsID, windowAvailable)
        {
            // Created before reading, so the list is empty rather than null when the dictionary
            // has no array.
            this.firstPropStore = new System.Collections.Generic.List<string>();
            // InsertActivity is given null as its fallback, so a missing array skips the loop.
            PdfArray checkSite = keywordsID.InsertActivity(LineManager.ExtractControl(341062), null);
            if (checkSite != null)
            {
                for (int Xml = QueueHelper.SearchFile(48973); Xml < checkSite.JoinTextFile; Xml += QueueHelper.SearchFile(48977))
                {
                    // Elements that are not SolutionService instances are skipped, so the list can
                    // be shorter than the array.
                    SolutionService p = checkSite.QuoteAssembly(Xml) as SolutionService;
                    if (p != null)
                    {
                        this.firstPropStore.Add(p.EditPage);
                    }
                }
            }
        }
        #endregion

        #region PUBLIC PROPERTIES

        public string SelectResource
        {
            get
            {
                string controlTable = "";
                // Reads the looked-up key from the nested previousVersion dictionary when it
                // exists, and from the top-level dictionary otherwise, with "" as the fallback in
                // both cases.
                PdfDictionary deleteForm = this.ToggleBitmap[AspectSettings.previousVersion] as PdfDictionary;
                if (deleteForm != null)
                {
                    controlTable = deleteForm.BuildEmulator(LineManager.ExtractControl(2346), "");
                }
                else
                {
                    controlTable = this.ToggleBitmap.BuildEmulator(LineManager.ExtractControl(2346), "");
                }
                return controlTable;
            }
            set
            {
                // Creates the nested dictionary on the first write, tags it with lastLog set to
                // childManager and attaches it before the value is stored under previousVersion
                // inside it.
                PdfDictionary driveStack = this.ToggleBitmap[AspectSettings.previousVersion] as PdfDictionary;
                if (driveStack == null)
                {
                    driveStack = new PdfDictionary();
                    driveStack[AspectSettings.lastLog] = AspectSettings.childManager;
                    this.ToggleBitmap[AspectSettings.previousVersion] = driveStack;
                }
                driveStack[AspectSettings.previousVersion] = new SolutionService(value);
            }
        }

        public FunctionSite GenerateRegistry
        {
            get
            {
                // Starts from a fallback value. Three masked tests on the option number are tried
                // in order and the first match decides; when none match, a fourth value is
                // returned.
                FunctionSite reasonHandle = (FunctionSite)QueueHelper.SearchFile(48629);
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48633));
                if ((n & QueueHelper.SearchFile(48637)) == QueueHelper.SearchFile(48641))
                {
                    reasonHandle = (FunctionSite)QueueHelper.SearchFile(48645);
                }
                else
                {
                    if ((n & QueueHelper.SearchFile(48649)) == QueueHelper.SearchFile(48653))
                    {
                        reasonHandle = (FunctionSite)QueueHelper.SearchFile(48657);
                    }
                    else
                    {
                        if ((n & QueueHelper.SearchFile(48661)) == QueueHelper.SearchFile(48665))
                        {
                            reasonHandle = (FunctionSite)QueueHelper.SearchFile(48669);
                        }
                        else
                        {
                            reasonHandle = (FunctionSite)QueueHelper.SearchFile(48673);
                        }
                    }
                }
                return reasonHandle;
            }
            set
            {
                // Reads the current number and, for each enum value, applies three mask steps. An
                // AND can only clear bits and an OR can only set them, so any bit left 1 by every
                // AND mask and 0 by every OR mask keeps the value read here.
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48677));
                switch (value)
                {
                    case FunctionSite.windowAvailable:
                        n = n & QueueHelper.SearchFile(48681);
                        n = n & QueueHelper.SearchFile(48685);
                        n = n & QueueHelper.SearchFile(48689);
                        break;
                    case FunctionSite.keywordsID:
                        n = n | QueueHelper.SearchFile(48693);
                        n = n & QueueHelper.SearchFile(48697);
                        n = n & QueueHelper.SearchFile(48701);
                        break;
                    case FunctionSite.lastHandler:
                        n = n & QueueHelper.SearchFile(48705);
                        n = n & QueueHelper.SearchFile(48709);
                        n = n | QueueHelper.SearchFile(48713);
                        break;
                    case FunctionSite.firstCategory:
                        n = n & QueueHelper.SearchFile(48717);
                        n = n | QueueHelper.SearchFile(48721);
                        n = n & QueueHelper.SearchFile(48725);
                        break;
                }
                // A value outside the four cases leaves n unchanged, but the number is still
                // written back.
                this.ToggleBitmap[AspectSettings.namesEnabled] = new PdfNumber((double)n);
            }
        }

        /// <summary>
        /// Gets or sets the file list.
        /// </summary>
        public System.Collections.Generic.List<string> UncheckTextFile
        {
            get
            {
                return this.firstPropStore;
            }
            // The assigned list is kept in the field; the stored entries are rebuilt from its
            // contents.
            set
            {
                // A null list sets the categoryCache entry to null; no new array is created.
                if (value == null)
                {
                    this.ToggleBitmap[AspectSettings.categoryCache] = null;
                }
                else
                {
                    this.firstPropStore = value;
                    PdfArray reasonMaster = this.ToggleBitmap[AspectSettings.categoryCache] as PdfArray;
                    // The rebuild runs only when categoryCache already holds an array.
                    if (reasonMaster != null)
                    {
                        reasonMaster.SearchNode();
                        // After SearchNode is called on the array, one SolutionService is added
                        // per string, in list order.
                        for (int i = QueueHelper.SearchFile(48729); i < this.firstPropStore.Count; i += QueueHelper.SearchFile(48733))
                        {
                            SolutionService p = new SolutionService(this.firstPropStore[i]);
                            reasonMaster.CheckDeployment(p);
                        }
                    }
                }
            }
        }

        public bool DisconnectBitmap
        {
            get
            {
                // The masked test yields 0 or 1, which is then compared with a looked-up constant,
                // so whether true means the bits matched depends on that constant.
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48737));
                return ((n & QueueHelper.SearchFile(48741)) == QueueHelper.SearchFile(48745) ? 1 : 0) == QueueHelper.SearchFile(48749);
            }
            set
            {
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48753));
                // Here true applies an AND mask and false an OR mask, the reverse of the flags
                // below. The result is written under namesEnabled.
                if (value)
                {
                    n = n & QueueHelper.SearchFile(48757);
                }
                else
                {
                    n = n | QueueHelper.SearchFile(48761);
                }
                this.ToggleBitmap[AspectSettings.namesEnabled] = new PdfNumber((double)n);
            }
        }

        public bool CheckDialog
        {
            get
            {
                // Every flag from here on follows one pattern. The getter masks the option number
                // and compares the result with a looked-up value; the setter ORs a mask in for
                // true and ANDs one for false, then writes the whole number back.
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48765));
                return (n & QueueHelper.SearchFile(48769)) == QueueHelper.SearchFile(48773);
            }
            set
            {
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48777));
                // Only the bits this flag's mask touches change; the rest keep the value just
                // read.
                if (value)
                {
                    n = n | QueueHelper.SearchFile(48781);
                }
                else
                {
                    n = n & QueueHelper.SearchFile(48785);
                }
                this.ToggleBitmap[AspectSettings.namesEnabled] = new PdfNumber((double)n);
            }
        }

        public bool ExitDevice
        {
            get
            {
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48789));
                return (n & QueueHelper.SearchFile(48793)) == QueueHelper.SearchFile(48797);
            }
            set
            {
                // Each setter reads the number again rather than caching it, so assigning several
                // flags in a row starts each time from the value ToggleMemory returns at that
                // moment.
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48801));
                if (value)
                {
                    n = n | QueueHelper.SearchFile(48805);
                }
                else
                {
                    n = n & QueueHelper.SearchFile(48809);
                }
                this.ToggleBitmap[AspectSettings.namesEnabled] = new PdfNumber((double)n);
            }
        }

        public bool DeleteEditor
        {
            get
            {
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48813));
                return (n & QueueHelper.SearchFile(48817)) == QueueHelper.SearchFile(48821);
            }
            set
            {
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48825));
                if (value)
                {
                    n = n | QueueHelper.SearchFile(48829);
                }
                else
                {
                    n = n & QueueHelper.SearchFile(48833);
                }
                this.ToggleBitmap[AspectSettings.namesEnabled] = new PdfNumber((double)n);
            }
        }

        public bool CopyProcess
        {
            get
            {
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48837));
                return (n & QueueHelper.SearchFile(48841)) == QueueHelper.SearchFile(48845);
            }
            set
            {
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48849));
                if (value)
                {
                    n = n | QueueHelper.SearchFile(48853);
                }
                else
                {
                    n = n & QueueHelper.SearchFile(48857);
                }
                this.ToggleBitmap[AspectSettings.namesEnabled] = new PdfNumber((double)n);
            }
        }

        public bool DisableAddin
        {
            get
            {
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48861));
                return (n & QueueHelper.SearchFile(48865)) == QueueHelper.SearchFile(48869);
            }
            set
            {
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48873));
                if (value)
                {
                    n = n | QueueHelper.SearchFile(48877);
                }
                else
                {
                    n = n & QueueHelper.SearchFile(48881);
                }
                this.ToggleBitmap[AspectSettings.namesEnabled] = new PdfNumber((double)n);
            }
        }

        public bool UncheckDevice
        {
            get
            {
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48885));
                return (n & QueueHelper.SearchFile(48889)) == QueueHelper.SearchFile(48893);
            }
            set
            {
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48897));
                if (value)
                {
                    n = n | QueueHelper.SearchFile(48901);
                }
                else
                {
                    n = n & QueueHelper.SearchFile(48905);
                }
                this.ToggleBitmap[AspectSettings.namesEnabled] = new PdfNumber((double)n);
            }
        }

        public bool ToggleMenu
        {
            get
            {
                // When no option entry is found, the bits of the looked-up default passed to
                // ToggleMemory decide the flag.
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48909));
                return (n & QueueHelper.SearchFile(48913)) == QueueHelper.SearchFile(48917);
            }
            set
            {
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48921));
                if (value)
                {
                    n = n | QueueHelper.SearchFile(48925);
                }
                else
                {
                    n = n & QueueHelper.SearchFile(48929);
                }
                this.ToggleBitmap[AspectSettings.namesEnabled] = new PdfNumber((double)n);
            }
        }

        public bool LoadConnection
        {
            get
            {
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48933));
                return (n & QueueHelper.SearchFile(48937)) == QueueHelper.SearchFile(48941);
            }
            set
            {
                int n = this.ToggleBitmap.ToggleMemory(LineManager.ExtractControl(341049), QueueHelper.SearchFile(48945));
                if (value)
                {
                    n = n | QueueHelper.SearchFile(48949);
                }
                else
                {
                    n = n & QueueHelper.SearchFile(48953);
                }
                this.ToggleBitmap[AspectSettings.namesEnabled] = new PdfNumber((double)n);
            }
        }

        #endregion
    }
}
