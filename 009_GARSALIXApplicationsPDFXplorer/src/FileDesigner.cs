namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Container for various PDF format options that reflects system regional formats
    /// </summary>
    public class FileDesigner : OptionsTree
    {
        #region variables
        /// <summary>
        /// Contains the values of the instance
        /// </summary>
        private SymbolList firstValues;

        /// <summary>
        /// Format currently in use
        /// </summary>
        private IconSite keywordsID;
        #endregion

        #region constructors
        /// <summary>
        /// Creates a FileDesigner object that contains information for formatting values
        /// </summary>
        /// <param name="keywordsID">The type of format to use</param>
        internal FileDesigner(PdfDictionary keywordsID)
        {
            // The keyword set is taken as given rather than built by ToggleMenu, so firstValues
            // stays null here and the table-driven path is used.
            activePropStore = keywordsID;
            
            //Set the format to use based on the program's language
            string a = keywordsID.BuildEmulator(LineManager.ExtractControl(408158), null);

            // Each language match selects a fixed format. If no match is found, keywordsID keeps
            // its default value.
            if (a == LineManager.ExtractControl(347066))
                this.keywordsID = (IconSite)QueueHelper.SearchFile(1386922);
            else if (a == LineManager.ExtractControl(409265))
                this.keywordsID = (IconSite)QueueHelper.SearchFile(1386926);
            else if (a == LineManager.ExtractControl(409296))
                this.keywordsID = (IconSite)QueueHelper.SearchFile(1386930);
            else if (a == LineManager.ExtractControl(409333))
                this.keywordsID = (IconSite)QueueHelper.SearchFile(1386934);
            else if (a == LineManager.ExtractControl(409378))
                this.keywordsID = (IconSite)QueueHelper.SearchFile(1386938);
            else if (a == LineManager.ExtractControl(409403))
                this.keywordsID = (IconSite)QueueHelper.SearchFile(1386942);
            else if (a == LineManager.ExtractControl(409426))
                this.keywordsID = (IconSite)QueueHelper.SearchFile(1386946);
            else if (a == LineManager.ExtractControl(409453))
                this.keywordsID = (IconSite)QueueHelper.SearchFile(1386950);
            else if (a == LineManager.ExtractControl(347128))
                this.keywordsID = (IconSite)QueueHelper.SearchFile(1386954);
            else if (a == LineManager.ExtractControl(409488))
                this.keywordsID = (IconSite)QueueHelper.SearchFile(1386958);
            else if (a == LineManager.ExtractControl(409515))
                this.keywordsID = (IconSite)QueueHelper.SearchFile(1386962);
            else if (a == LineManager.ExtractControl(409548))
                this.keywordsID = (IconSite)QueueHelper.SearchFile(1386966);
            else if (a == LineManager.ExtractControl(349017))
                this.keywordsID = (IconSite)QueueHelper.SearchFile(1386970);
            else if (a == LineManager.ExtractControl(357586))
                this.keywordsID = (IconSite)QueueHelper.SearchFile(1386974);
            
            // This runs after the format is chosen, so the connection loader is built for that
            // format.
            LoadConnection();
        }

        /// <summary>
        /// Creates a FileDesigner object that contains information for formatting values
        /// </summary>
        public FileDesigner() :
            this((IconSite)QueueHelper.SearchFile(1386978), QueueHelper.ToggleAssistant(1386982)) { }

        /// <summary>
        /// Creates a FileDesigner object that contains information for formatting values
        /// </summary>
        /// <param name="keywordsID">The type of format that should be used by this IPDFOption instance</param>
        /// <param name="windowAvailable">The percentage of PDF file size the node value uses</param>
        public FileDesigner(IconSite keywordsID, double windowAvailable)
        {
            SaveConnection = windowAvailable;
            this.keywordsID = keywordsID;
            // The flags are set before ToggleMenu runs, so the keyword set is built with them in
            // place.
            ClearDomain = QueueHelper.SearchFile(1386990) != 0;
            PublishSolution = QueueHelper.SearchFile(1386994) != 0;
            // ToggleMenu reads keywordsID and SaveConnection, so both must be assigned before this
            // call.
            activePropStore = ToggleMenu();
        }

        /// <summary>
        /// Creates a FileDesigner object that contains information for formatting values
        /// </summary>
        /// <param name="keywordsID">The FileDesigner instance to copy from</param>
        public FileDesigner(FileDesigner keywordsID)
        {
            SaveConnection = keywordsID.SaveConnection;
            // The field is written directly, bypassing the DeleteIcon setter, so nothing is
            // rebuilt until the end of the constructor.
            this.keywordsID = keywordsID.DeleteIcon;
            // These assignments go through the overriding setters, which may switch the format
            // through DeleteIcon. The final format can therefore differ from the source's
            // DeleteIcon, and the keyword set may be rebuilt more than once.
            GenerateRegistry = keywordsID.GenerateRegistry;
            SelectResource = keywordsID.SelectResource;
            ClearDomain = keywordsID.ClearDomain;
            PublishSolution = keywordsID.PublishSolution;
            // The keyword set is rebuilt here after all copied settings are applied, so it
            // reflects the final format and options.
            activePropStore = ToggleMenu();
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets or sets the type of format that this IPDFOption instance is using
        /// </summary>
        public IconSite DeleteIcon
        {
            get { return keywordsID; }
            set
            {
                // The format is replaced, and the keyword set rebuilt, only when the comparison
                // result matches the stored flag. Assigning through this property is therefore the
                // path that keeps activePropStore, firstValues and nextUrl in step with
                // keywordsID.
                if ((keywordsID == value ? 1 : 0) == QueueHelper.SearchFile(1386686))
                {
                    keywordsID = value;
                    // Rebuilding also calls LoadConnection, so nextUrl follows the new format
                    // without a separate call.
                    activePropStore = ToggleMenu();
                }
            }
        }

        /// <summary>
        /// Gets or sets if the instance should print the values by default
        /// </summary>
        public override bool SelectResource
        {
            get
            {
                // This default applies to every format not listed in the switch below.
                bool encoding = QueueHelper.SearchFile(1386690) != 0;
                //Check if the ID is a decimal number format, since they are more
                //verbose when printed with the values by default on in this implementation
                switch (keywordsID)
                {
                    case IconSite.keywordsID:
                    case IconSite.firstCategory:
                    case IconSite.previousLock:
                    case IconSite.urlCollection:
                    case IconSite.firstPropStore:
                    case IconSite.managerCache: 
                    case IconSite.nextUrl:
                    case IconSite.activePropStore:
                        encoding = QueueHelper.SearchFile(1386694) != 0;
                        break;
                }

                return encoding;
            }

            set
            {
                // The base flag is stored before any format switch, so it is recorded even when
                // the format stays the same.
                base.SelectResource = value;

                // The current format is the default result; each case below replaces it only for
                // the matching format and flag.
                IconSite a = keywordsID; //value not being changed

                //If turning on the print value options, find the integer version of the
                //format...if this instance isn't using a decimal number type, then dont
                //change the current format
                switch (keywordsID)
                {
                    case IconSite.keywordsID:
                        if (value)
                            a = (IconSite)QueueHelper.SearchFile(1386698);
                        break;

                    case IconSite.windowAvailable:
                        if ((value ? 1 : 0) == QueueHelper.SearchFile(1386702))
                            a = (IconSite)QueueHelper.SearchFile(1386706);
                        break;

                    case IconSite.firstCategory:
                        if (value)
                            a = (IconSite)QueueHelper.SearchFile(1386710);
                        break;

                    case IconSite.lastHandler:
                        if ((value ? 1 : 0) == QueueHelper.SearchFile(1386714))
                            a = (IconSite)QueueHelper.SearchFile(1386718);
                        break;

                    case IconSite.firstPropStore:
                        if (value)
                            a = (IconSite)QueueHelper.SearchFile(1386722);
                        break;

                    case IconSite.linePosition:
                        if ((value ? 1 : 0) == QueueHelper.SearchFile(1386726))
                            a = (IconSite)QueueHelper.SearchFile(1386730);
                        break;

                    case IconSite.managerCache:
                        if (value)
                            a = (IconSite)QueueHelper.SearchFile(1386734);
                        break;

                    case IconSite.activeWrapper:
                        if ((value ? 1 : 0) == QueueHelper.SearchFile(1386738))
                            a = (IconSite)QueueHelper.SearchFile(1386742);
                        break;

                    case IconSite.previousLock:
                        if (value)
                            a = (IconSite)QueueHelper.SearchFile(1386746);
                        break;

                    case IconSite.uriSet:
                        if ((value ? 1 : 0) == QueueHelper.SearchFile(1386750))
                            a = (IconSite)QueueHelper.SearchFile(1386754);
                        break;

                    case IconSite.urlCollection:
                        if (value)
                            a = (IconSite)QueueHelper.SearchFile(1386758);
                        break;

                    case IconSite.urlLength:
                        if ((value ? 1 : 0) == QueueHelper.SearchFile(1386762))
                            a = (IconSite)QueueHelper.SearchFile(1386766);
                        break;

                    // For these two formats the current format is always kept.
                    case IconSite.nextUrl:
                    case IconSite.activePropStore:
                        a = keywordsID;
                        break;
                }

                // DeleteIcon is only reassigned when the outcome of comparing against the current
                // format matches the stored flag. The setter applies its own check in addition to
                // this one.
                if ((a == keywordsID ? 1 : 0) == QueueHelper.SearchFile(1386770))
                    DeleteIcon = a;
            }
        }

        /// <summary>
        /// Gets or sets if the instance should print symbols by default
        /// </summary>
        public override bool GenerateRegistry
        {
            get
            {
                // This default applies to every format not listed in the switch below.
                bool encoding = QueueHelper.SearchFile(1386774) != 0;
                //Check if the ID is a decimal number format, since they are more
                //verbose when printed with the symbols by default on in this implementation
                switch (keywordsID)
                {
                    case IconSite.keywordsID:
                    case IconSite.windowAvailable:
                    case IconSite.previousLock:
                    case IconSite.uriSet:
                    case IconSite.firstPropStore:
                    case IconSite.linePosition: 
                    case IconSite.nextUrl:
                    case IconSite.activePropStore:
                        encoding = QueueHelper.SearchFile(1386778) != 0;
                        break;
                }

                return encoding;
            }

            set
            {
                // The base flag is stored first, as in SelectResource, before any format switch.
                base.GenerateRegistry = value;

                // The current format is the default result; each case below replaces it only for
                // the matching format and flag.
                IconSite a = keywordsID; //not changing value

                //If turning on the print symbol options, find the decimal version of the
                //format...if this instance isn't using a decimal number type, then dont
                //change the current format
                switch (keywordsID)
                {
                    case IconSite.keywordsID:
                        if (value)
                            a = (IconSite)QueueHelper.SearchFile(1386782);
                        break;

                    case IconSite.windowAvailable:
                        if (value)
                            a = (IconSite)QueueHelper.SearchFile(1386786);
                        break;

                    case IconSite.firstCategory:
                        if ((value ? 1 : 0) == QueueHelper.SearchFile(1386790))
                            a = (IconSite)QueueHelper.SearchFile(1386794);
                        break;

                    case IconSite.lastHandler:
                        if ((value ? 1 : 0) == QueueHelper.SearchFile(1386798))
                            a = (IconSite)QueueHelper.SearchFile(1386802);
                        break;

                    case IconSite.firstPropStore:
                        if (value)
                            a = (IconSite)QueueHelper.SearchFile(1386806);
                        break;

                    case IconSite.linePosition:
                        if (value)
                            a = (IconSite)QueueHelper.SearchFile(1386810);
                        break;

                    case IconSite.managerCache:
                        if ((value ? 1 : 0) == QueueHelper.SearchFile(1386814))
                            a = (IconSite)QueueHelper.SearchFile(1386818);
                        break;

                    case IconSite.activeWrapper:
                        if ((value ? 1 : 0) == QueueHelper.SearchFile(1386822))
                            a = (IconSite)QueueHelper.SearchFile(1386826);
                        break;

                    case IconSite.previousLock:
                        if (value)
                            a = (IconSite)QueueHelper.SearchFile(1386830);
                        break;

                    case IconSite.uriSet:
                        if (value)
                            a = (IconSite)QueueHelper.SearchFile(1386834);
                        break;

                    case IconSite.urlCollection:
                        if ((value ? 1 : 0) == QueueHelper.SearchFile(1386838))
                            a = (IconSite)QueueHelper.SearchFile(1386842);
                        break;

                    case IconSite.urlLength:
                        if ((value ? 1 : 0) == QueueHelper.SearchFile(1386846))
                            a = (IconSite)QueueHelper.SearchFile(1386850);
                        break;

                    // For these two formats the current format is always kept.
                    case IconSite.nextUrl:
                    case IconSite.activePropStore:
                        a = keywordsID;
                        break;
                }

                // The format changes only through DeleteIcon, so the keyword set and connection
                // loader are rebuilt along with it.
                if ((a == keywordsID ? 1 : 0) == QueueHelper.SearchFile(1386854))
                    DeleteIcon = a;
            }
        }
        #endregion

        #region public methods
        
        /// <summary>
        /// Gets the value of the given character based upon the current settings for
        /// this instance
        /// </summary>
        /// <param name="keywordsID">The character to calculate the value for</param>
        /// <returns>A value indicating the accent of the letter that was input</returns>
        public override double BuildDevice(char keywordsID)
        {
            if (firstValues == null)
            {
                // One code byte is chosen from the encoded character to index the per-format value
                // row.
                byte[] codes = StreamInfo.SortEmulator.ResolvePane(keywordsID.ToString());

                // The row is chosen by the format id, so the id must lie within the range of the
                // versionMap table.
                return FileConverter.versionMap
                    [(int)this.keywordsID][(int)codes[QueueHelper.SearchFile(1386858)]];
            }
            else
                return firstValues.UncheckDevice(keywordsID);
        }

        #endregion

        #region private methods

        /// <summary>
        /// The multipler used to calculate the accent of a letter based on the settings of this instance
        /// </summary>
        internal override double IncreaseForm
        {
            get
            {
                // This scales SaveConnection by the per-format table entry, then divides by a
                // fixed constant.
                if (firstValues == null)
                    return SaveConnection * FileConverter.logCount[(int)keywordsID] /
                        QueueHelper.ToggleAssistant(1386862);
                else
                    return firstValues.IncreaseForm;
            }
        }

        /// <summary>
        /// Determines the character width multiplier based on the width of the numbers
        /// in the given format
        /// </summary>
        internal override double SaveComponent
        {
            get
            {
                // On the table-driven path, the width multiplier is SaveConnection itself.
                if (firstValues == null)
                    return SaveConnection;
                else
                    return firstValues.SaveComponent;
            }
        }

        /// <summary>
        /// Determines if the current format for this session is using roman numerals
        /// </summary>
        internal override bool NavigateAssembly
        {
            get
            {
                if (firstValues == null)
                    return QueueHelper.SearchFile(1386870) != 0;
                else
                    return firstValues.NavigateAssembly;
            }
        }

        /// <summary>
        /// Gets the keyword instance to use based upon the language of this session
        /// </summary>
        /// <returns>the keyword instance to use</returns>
        private ReferenceManager ToggleMenu()
        {
            ReferenceManager references = null;

            //Get the search ID of the format to use
            int num = (int)keywordsID;

            // Format ids below this bound index the FileConverter tables directly; all others are
            // handled by a SymbolList.
            if (num < QueueHelper.SearchFile(1386874))
            {
                firstValues = null;

                //Create a special keyword instance for this format with the necessary data
                references = new ReferenceManager();
                references[AspectSettings.dataCount] = (PdfObject)AspectSettings.addressInstance;
                references[AspectSettings.logDisposed] = (PdfObject)AspectSettings.childValues;

                // The currentNode entry is only added for the lower part of the table-driven id
                // range.
                if (num < QueueHelper.SearchFile(1386878))
                    references[AspectSettings.currentNode] = (PdfObject)AspectSettings.colorToken;

                //Set the format to use based upon the search ID
                references[AspectSettings.rootOptions] = (PdfObject)new GroupEditor(FileConverter.keywordsID[num]);

                activeWrapper = new StreamInfo();
            }
            else //language specific keyword formats
            {
                // Once firstValues is set, BuildDevice, IncreaseForm, SaveComponent,
                // NavigateAssembly, AllocateNode and LoadConnection all delegate to it instead of
                // reading the FileConverter tables.
                firstValues = new SymbolList(keywordsID, SaveConnection);

                // When TestNetwork is not a ReferenceManager, the cast yields null and null is
                // returned as the keyword set.
                references = firstValues.TestNetwork as ReferenceManager;

                activeWrapper = new DialogStream(QueueHelper.SearchFile(1386882) != 0);
            }

            // This must run after firstValues is assigned above, because LoadConnection picks its
            // source by whether firstValues is null.
            LoadConnection();

            return references;
        }

        /// <summary>
        /// Sets the value of the connection loader based upon the settings currently in use
        /// </summary>
        private void LoadConnection()
        {
            if (firstValues == null)
            {
                int num = (int)keywordsID;
                // All values passed to the loader are read from the FileConverter tables at the
                // same index, so every table must contain an entry for this format id.
                string format = FileConverter.keywordsID[num].Substring(QueueHelper.SearchFile(1386886));
                double[] widths = FileConverter.categoryCount[num];
                double x = FileConverter.pathCollection[num];
                double y = FileConverter.reasonList[num];
                double firstScale = QueueHelper.ToggleAssistant(1386890);
                double logValue = FileConverter.logCount[num];
                double nodeValue = FileConverter.nodeInitialized[num];
                double secondScale = QueueHelper.ToggleAssistant(1386898);
                double thirdScale = QueueHelper.ToggleAssistant(1386906);
                double baseValue = FileConverter.firstValues[num];
                double fourthScale = QueueHelper.ToggleAssistant(1386914);

                // The argument order must match the ConnectionLoader constructor. Because the
                // table values and scales sit side by side, they could be swapped without any
                // compile error.
                nextUrl = new ConnectionLoader(format, x, y, firstScale, logValue, nodeValue,
                    secondScale, thirdScale, baseValue, fourthScale, widths);
            }
            else
                nextUrl = firstValues.QuoteRegistry;
        }
        #endregion

        #region IPDFOption Members

        /// <summary>
        /// Returns a byte array that contains the character codes for the given numer based upon
        /// the look of the numbers in the format.
        /// </summary>
        /// <param name="keywordsID">The number stored as a string</param>
        /// <param name="windowAvailable">whether in PDF 1.6 version font</param>
        /// <returns>a byte array containing the character codes</returns>
        internal override byte[] AllocateNode(string keywordsID, bool windowAvailable)
        {
            if (firstValues == null)
            {
                // The converted number is wrapped in fixed leading and trailing text before it is
                // encoded to character codes.
                keywordsID = LineManager.ExtractControl(370314) + CopyProcess(keywordsID) + LineManager.ExtractControl(350156);
                // The windowAvailable flag only affects the SymbolList path; it is ignored here.
                return StreamInfo.SortEmulator.ResolvePane(keywordsID);
            }
            else
                return firstValues.AllocateNode(keywordsID, windowAvailable);
        }

        #endregion
    }
}
