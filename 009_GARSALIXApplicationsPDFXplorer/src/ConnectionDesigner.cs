/*
 * Loads a document into a DatabaseQueue, from a path, a stream or an already loaded queue, and
 * prepares it for output with encryption. Every constructor ends in CopyProcess, which generates a
 * random key and IV, installs a standard security handler through RegisterConfig, sets up the
 * form-field layout in FreeBitmap and then clears the queue's CopyProcess reference. The
 * properties read and write entries of the shared dictionaries, some directly and some forwarded
 * to handlerEnabled. When UncheckDevice is called, it first runs DisableAddin to store cached
 * signature field values, then passes the key, IV and a random seed to JoinEmulator.
 */
using System ;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class                ConnectionDesigner : XmlFileAttribute
    {
        #region Members

        ContextConverter         handlerEnabled ;
        /// <summary>
        /// Parent dictionary of the form field, taken from the field's back-reference at the end of
        /// FreeBitmap; FormatControl uses its field array when swapping fields.
        /// </summary>
        ConnectionList       address ;
        /// <summary>
        /// Current form field, created or opened by FreeBitmap and replaceable through
        /// FormatControl.
        /// </summary>
        FileLayout          captionCache ;
        PaneSettings           activeWrapper ;
        FormResolver                   nodeHeader ;
        #endregion // Members

        #region Initialization
        public ConnectionDesigner ()
        {
            // Starts from a new DatabaseQueue built with no input.
            windowAvailable = new DatabaseQueue () ;
            CopyProcess (windowAvailable) ;
        }
        /// <summary>
        /// Opens the file with mode, access and share settings taken from QueueHelper.SearchFile
        /// and parses it with a null second argument. The stream is closed after CopyProcess, and
        /// the finally block disposes it even when parsing throws; disposing an already closed
        /// FileStream has no further effect.
        /// </summary>
        public ConnectionDesigner (string keywordsID)
        {
            System.IO.FileStream  fileStream = new System.IO.FileStream (keywordsID, (System.IO.FileMode)QueueHelper.SearchFile (12944), (System.IO.FileAccess)QueueHelper.SearchFile (12948), (System.IO.FileShare)QueueHelper.SearchFile (12952)) ;
            try
            {
                windowAvailable = new DatabaseQueue (fileStream, null, null) ;
                CopyProcess (windowAvailable) ;
                fileStream.Close () ;
            }
            finally
            {
                if (fileStream != null)
                {
                    ((IDisposable)fileStream).Dispose ();
                }
            }
        }
        /// <summary>
        /// Same as the path constructor, except that the second string is passed to DatabaseQueue
        /// as its second argument.
        /// </summary>
        public ConnectionDesigner (string keywordsID, string windowAvailable)
        {
            System.IO.FileStream  fileStream = new System.IO.FileStream (keywordsID, (System.IO.FileMode)QueueHelper.SearchFile (12956), (System.IO.FileAccess)QueueHelper.SearchFile (12960), (System.IO.FileShare)QueueHelper.SearchFile (12964)) ;
            try
            {
                this.windowAvailable = new DatabaseQueue (fileStream, windowAvailable, null) ;
                CopyProcess (this.windowAvailable) ;
                fileStream.Close () ;
            }
            finally
            {
                if (fileStream != null)
                {
                    ((IDisposable)fileStream).Dispose ();
                }
            }
        }
        /// <summary>
        /// Chains to the two-argument stream overload with a null second string; the caller's
        /// stream is neither closed nor disposed by these constructors.
        /// </summary>
        public ConnectionDesigner (System.IO.Stream keywordsID) : this (keywordsID, null)
        {
        }
        public ConnectionDesigner (System.IO.Stream keywordsID, string windowAvailable)
        {
            this.windowAvailable = new DatabaseQueue (keywordsID, windowAvailable, null) ;
            CopyProcess (this.windowAvailable) ;
        }
        /// <summary>
        /// Wraps an already loaded queue without reading any stream.
        /// </summary>
        internal ConnectionDesigner (DatabaseQueue keywordsID)
        {
            CopyProcess (keywordsID) ;
        }
        /// <summary>
        /// Shared setup that every constructor ends in. It sets the field, runs the base setup, and
        /// then prepares the encryption material and the dictionaries that UncheckDevice later
        /// relies on.
        /// </summary>
        protected override void          CopyProcess (DatabaseQueue keywordsID)
        {
            windowAvailable = keywordsID ;
            base.CopyProcess (keywordsID) ;

            // Key.
            firstCategory = new byte[QueueHelper.SearchFile (12640)] ;
            using (System.Security.Cryptography.RandomNumberGenerator   rng = System.Security.Cryptography.RandomNumberGenerator.Create ())
            {
                rng.GetBytes (firstCategory) ;
            }

            // IV.
            lastHandler = new byte[QueueHelper.SearchFile (12644)] ;
            System.Buffer.BlockCopy (firstCategory, QueueHelper.SearchFile (12648), lastHandler, QueueHelper.SearchFile (12652), QueueHelper.SearchFile (12656)) ;

            // Standard security handler.
            PaneSettings    stdHandler = new PaneSettings () ;
            stdHandler.ToggleDialog = QueueHelper.SearchFile (12660) ;
            stdHandler.ToggleAssistant = (ToolboxInvoker)QueueHelper.SearchFile (12664) ;

            RegisterConfig = stdHandler ;

            keywordsID.DisconnectBitmap[AspectSettings.childFont] = AspectSettings.rootCancel ;
            keywordsID.DisconnectBitmap[AspectSettings.optionsHandle] = null ;

            // Form fields.
            FreeBitmap () ;
            // View.
            FindDatabase () ;

            // FreeBitmap reads windowAvailable.CopyProcess.EditMenu when it opens an existing
            // field, so the queue's CopyProcess may be cleared only after FreeBitmap has run, as
            // here.
            windowAvailable.CopyProcess = null ;
        }
        /// <summary>
        /// Finds or creates the layout dictionary under versionInstance, then either creates a new
        /// form field or opens the existing one. The choice depends on the integer that
        /// ToggleMemory reads from the layout, with a default from QueueHelper.SearchFile(12668).
        /// In the create branch, the field dictionary gets a rectangle array, an empty
        /// ConnectionList under captionHeader and a back-reference to layout under
        /// userDataInitialized. It is then appended to a new field array stored under filterToken.
        /// </summary>
        private void     FreeBitmap ()
        {
            ConnectionList   layout = windowAvailable.DisconnectBitmap[AspectSettings.versionInstance] as ConnectionList ;
            if (layout == null)
            {
                layout = new ReferenceManager () ;
                layout[AspectSettings.dataCount] = AspectSettings.versionInstance ;
                windowAvailable.DisconnectBitmap[AspectSettings.versionInstance] = layout ;
            }
            int   caption = layout.ToggleMemory (LineManager.ExtractControl (2446), QueueHelper.SearchFile (12668)) ;
            if (caption == QueueHelper.SearchFile (12672))
            {
                // Create.
                layout[AspectSettings.urlToken] = new ImageLoader (QueueHelper.ToggleAssistant (12676)) ;
                ReferenceType             fields = new ReferenceType () ;
                layout[AspectSettings.filterToken] = fields ;
                ReferenceManager           field = new ReferenceManager () ;
                field[AspectSettings.dataCount] = AspectSettings.lastData ;
                // Only two positions of the rectangle are set; any other positions keep the double
                // default of 0.
                double[]                   rect = new double[QueueHelper.SearchFile (12684)] ;
                rect[QueueHelper.SearchFile (12688)] = QueueHelper.ToggleAssistant (12692) ;
                rect[QueueHelper.SearchFile (12700)] = QueueHelper.ToggleAssistant (12704) ;
                field[AspectSettings.reasonHandle] = new ReferenceType (rect) ;
                field[AspectSettings.captionHeader] = new ConnectionList () ;
                field[AspectSettings.userDataInitialized] = layout ;
                fields.CheckDeployment (field) ;
                captionCache = new FileLayout (field, QueueHelper.SearchFile (12712), QueueHelper.SearchFile (12716) != 0, QueueHelper.SearchFile (12720) != 0) ;
            }
            else
            {
                // Open.
                captionCache = new FileLayout (windowAvailable.CopyProcess.EditMenu[QueueHelper.SearchFile (12724)], QueueHelper.SearchFile (12728), QueueHelper.SearchFile (12732) != 0, QueueHelper.SearchFile (12736) != 0) ;
            }
            // The parent is read from the field's own back-reference entry; in the create branch
            // that entry was set to layout just above.
            address = captionCache.HideNode[AspectSettings.userDataInitialized] as ConnectionList ;
        }

        #endregion // Initialization

        #region Properties

        public FileLayout       FormatControl
        {
            get
            {
                return captionCache ;
            }
            // Swaps the form field in the parent's field array. The old field's dictionary must be
            // removed before captionCache is overwritten, since it is reached through
            // captionCache.HideNode. The new one is inserted at the position from
            // QueueHelper.SearchFile(12804) and given address as its back-reference.
            set
            {
                if (value == null)
                {
                    throw (new ArgumentNullException (LineManager.ExtractControl (24603))) ;
                }
                ReferenceType         fieldTable = address[AspectSettings.filterToken] as ReferenceType ;
                fieldTable.ExitIcon (captionCache.HideNode) ;
                captionCache = value ;
                fieldTable.TestCondition (QueueHelper.SearchFile (12804), captionCache.HideNode) ;
                captionCache.HideNode[AspectSettings.userDataInitialized] = address ;
            }
        }
        #endregion // Properties

        #region Properties.Customized
        /// <summary>
        /// Maps the name stored in the document dictionary onto a ToolboxInvoker value by comparing
        /// it with eight names in turn. A missing entry reads as an empty string, and a name that
        /// matches none of them leaves the default from QueueHelper.SearchFile(12808).
        /// </summary>
        public ToolboxInvoker       AllocateView
        {
            get
            {
                ToolboxInvoker    algo = (ToolboxInvoker)QueueHelper.SearchFile (12808) ;

                string  name = LoadConnection.DisconnectBitmap.BuildEmulator (LineManager.ExtractControl (24652), "") ;

                if (name == LineManager.ExtractControl (3123))
                {
                    algo = (ToolboxInvoker)QueueHelper.SearchFile (12856) ;
                }
                else if (name == LineManager.ExtractControl (3132))
                {
                    algo = (ToolboxInvoker)QueueHelper.SearchFile (12860) ;
                }
                else if (name == LineManager.ExtractControl (3141))
                {
                    algo = (ToolboxInvoker)QueueHelper.SearchFile (12864) ;
                }
                else if (name == LineManager.ExtractControl (3150))
                {
                    algo = (ToolboxInvoker)QueueHelper.SearchFile (12868) ;
                }
                else if (name == LineManager.ExtractControl (3159))
                {
                    algo = (ToolboxInvoker)QueueHelper.SearchFile (12872) ;
                }
                else if (name == LineManager.ExtractControl (3168))
                {
                    algo = (ToolboxInvoker)QueueHelper.SearchFile (12876) ;
                }
                else if (name == LineManager.ExtractControl (3177))
                {
                    algo = (ToolboxInvoker)QueueHelper.SearchFile (12880) ;
                }
                else if (name == LineManager.ExtractControl (3186))
                {
                    algo = (ToolboxInvoker)QueueHelper.SearchFile (12884) ;
                }
                return algo ;
            }
            // Refuses one value with ArgumentOutOfRangeException. It then shifts the value by
            // QueueHelper.SearchFile(12892) and picks a name for offsets 0 to 7, in the same order
            // the getter tests them. Any other offset falls back to the initial name, which is
            // also the name for offset 4. For example, an offset of 2 stores the third name, and
            // an offset of 9 stores the same name as offset 4 instead of being rejected.
            set
            {
                if ((int)value == QueueHelper.SearchFile (12888))
                {
                    throw (new ArgumentOutOfRangeException (LineManager.ExtractControl (3195), LineManager.ExtractControl (3216))) ;
                }

                string    name = LineManager.ExtractControl (3159) ;

                switch ((int)value - QueueHelper.SearchFile (12892))
                {
                    case 0 :
                        name = LineManager.ExtractControl (3123) ;
                        break ;
                    case 1 :
                        name = LineManager.ExtractControl (3132) ;
                        break ;
                    case 2 :
                        name = LineManager.ExtractControl (3141) ;
                        break ;
                    case 3 :
                        name = LineManager.ExtractControl (3150) ;
                        break ;
                    case 4 :
                        name = LineManager.ExtractControl (3159) ;
                        break ;
                    case 5 :
                        name = LineManager.ExtractControl (3168) ;
                        break ;
                    case 6 :
                        name = LineManager.ExtractControl (3177) ;
                        break ;
                    case 7 :
                        name = LineManager.ExtractControl (3186) ;
                        break ;
                }
                LoadConnection.DisconnectBitmap[AspectSettings.parentCaption] = new GroupEditor (name) ;
            }
        }
        public PaneSettings        RegisterConfig
        {
            get
            {
                return activeWrapper ;
            }
            // The setter does nothing when the handler assigned is the one already held.
            set
            {
                if (activeWrapper != value)
                {
                    activeWrapper = value ;
                    if (activeWrapper != null)
                    {
                        // Initialize security handler.
                        ConnectionList    securityID = LoadConnection.DisconnectBitmap[AspectSettings.variableInitialized] as ConnectionList ;
                        if (securityID == null)
                        {
                            securityID = new ConnectionList () ;
                            LoadConnection.DisconnectBitmap[AspectSettings.variableInitialized] = securityID ;
                        }
                        ConnectionList   pID = securityID[AspectSettings.propStoreID] as ConnectionList ;
                        if (pID == null)
                        {
                            securityID[AspectSettings.propStoreID] = activeWrapper.SearchFile ;
                        }
                        else
                        {
                            pID[AspectSettings.optionsPosition] = activeWrapper.SearchFile[AspectSettings.optionsPosition] ;
                            pID[AspectSettings.messageToken] = activeWrapper.SearchFile[AspectSettings.messageToken] ;
                        }
                    }
                    else
                    {
                        // Clearing the handler removes only those two entries; the security
                        // dictionary and its propStoreID dictionary stay in place.
                        ConnectionList    securityID = LoadConnection.DisconnectBitmap[AspectSettings.variableInitialized] as ConnectionList ;
                        if (securityID != null)
                        {
                            ConnectionList    pID = securityID[AspectSettings.propStoreID] as ConnectionList ;
                            if (pID != null)
                            {
                                pID[AspectSettings.optionsPosition] = null ;
                                pID[AspectSettings.messageToken] = null ;
                            }
                        }
                    }
                }
            }
        }
        public FormResolver      CloseAssistant
        {
            get
            {
                return nodeHeader ;
            }
        }
        #endregion // Properties.Customized

        #region Properties.Rerouted

        /// <summary>
        /// The Rerouted properties store nothing here: each forwards to the matching member of
        /// handlerEnabled, so handlerEnabled must be set before any of them is used.
        /// </summary>
        public ConfigManager       QuoteRegistry
        {
            get
            {
                return handlerEnabled.BuildFile ;
            }
            set
            {
                handlerEnabled.BuildFile = value ;
            }
        }
        public IconEventArgs         SplitBookmark
        {
            get
            {
                return handlerEnabled.DeleteDomain ;
            }
            set
            {
                handlerEnabled.DeleteDomain = value ;
            }
        }
        public DirectoryAttribute       DisableEmulator
        {
            get
            {
                return handlerEnabled.DeployEditor ;
            }
            set
            {
                handlerEnabled.DeployEditor = value ;
            }
        }
        public RegistryAttribute      ToggleXmlFile
        {
            get
            {
                return handlerEnabled.LoadOutline ;
            }
            set
            {
                handlerEnabled.LoadOutline = value ;
            }
        }
        /// <summary>
        /// LoadGroup goes one level deeper, through handlerEnabled.ToggleBitmap, and has no setter.
        /// </summary>
        public ClientToken      LoadGroup
        {
            get
            {
                return handlerEnabled.ToggleBitmap.OpenNetwork ;
            }
        }
        #endregion // Properties.Rerouted

        #region Methods
        /// <summary>
        /// Prepares cached values before output. It first calls CheckBookmark on
        /// handlerEnabled.ToggleBitmap with a counter passed by reference, starting from
        /// QueueHelper.SearchFile(12900). Then, when nodeHeader holds more items than
        /// QueueHelper.SearchFile(12904), it makes sure the nested dictionaries under nodeDisposed
        /// and lockDisposed exist. It writes a fresh text value for each item into both the item
        /// and nodeHeader's array, and finally stores that array in the inner dictionary.
        /// </summary>
        protected override void        DisableAddin ()
        {
            // Empty cache objects.
            if (handlerEnabled.ToggleBitmap != null)
            {
                int anId = QueueHelper.SearchFile (12900) ;
                handlerEnabled.ToggleBitmap.CheckBookmark (ref anId) ;
            }
            if (nodeHeader != null && nodeHeader.Count > QueueHelper.SearchFile (12904))
            {
                // Add signature field cache.
                ConnectionList   lock1 = LoadConnection.DisconnectBitmap[AspectSettings.nodeDisposed] as ConnectionList ;
                if (lock1 == null)
                {
                    lock1 = new ConnectionList () ;
                    LoadConnection.DisconnectBitmap[AspectSettings.nodeDisposed] = lock1 ;
                }
                ConnectionList   lock2 = lock1[AspectSettings.lockDisposed] as ConnectionList ;
                if (lock2 == null)
                {
                    lock2 = new ReferenceManager () ;
                    lock1[AspectSettings.lockDisposed] = lock2 ;
                }
                // Store signature fields.
                for (int  i = QueueHelper.SearchFile (12912) ; i < nodeHeader.ExtractControl.JoinTextFile ; i += QueueHelper.SearchFile (12940))
                {
                // Add badge.
                    string    badge = "" ;
                    // The badge stays empty unless the item has a ListActivity. In that case its
                    // BuildFile value is placed between two fixed strings and put in front of the
                    // item's DeleteDomain text.
                    if (nodeHeader[i / (QueueHelper.SearchFile (12916))].ListActivity != null)
                    {
                        badge = LineManager.ExtractControl (24597) + nodeHeader[i / (QueueHelper.SearchFile (12920))].ListActivity.BuildFile.ToString () + LineManager.ExtractControl (24600) ;
                    }
                    SolutionService       cache = new SolutionService (badge + nodeHeader[i / (QueueHelper.SearchFile (12924))].DeleteDomain) ;
                    nodeHeader[i / (QueueHelper.SearchFile (12928))].ToggleAssistant = cache ;
                    nodeHeader.ExtractControl[i] = cache ;
                    // When the array entry at i plus an offset equals the SearchFile of
                    // handlerEnabled's DeleteDomain dictionary, the same SolutionService is also
                    // stored under generatorHeader in handlerEnabled.ToggleAssistant, so both
                    // places hold one object.
                    if (handlerEnabled != null && handlerEnabled.DeleteDomain != null && nodeHeader.ExtractControl[i + QueueHelper.SearchFile (12932)] == handlerEnabled.DeleteDomain.ToggleDialog.SearchFile)
                    {
                        handlerEnabled.ToggleAssistant[AspectSettings.generatorHeader] = cache ;
                    }
                }
                // nodeHeader.ToggleDialog runs only after every array slot has been updated, and
                // before the array is stored in the inner dictionary.
                nodeHeader.ToggleDialog () ;
                lock2[AspectSettings.nodeDisposed] = nodeHeader.ExtractControl ;
            }
        }
        /// <summary>
        /// The parameters windowAvailable and firstCategory shadow fields, so the queue and the key
        /// are reached through this. The random source is taken from the queue before DisableAddin
        /// runs, and DisableAddin finishes before JoinEmulator gets the stream, so the updated
        /// cache entries are already in place. The key and IV from CopyProcess go in unchanged,
        /// along with one value from seed.Next.
        /// </summary>
        public override void        UncheckDevice (System.IO.Stream keywordsID, StubScope windowAvailable, bool firstCategory)
        {
            // Generate key seed and add ID.
            System.Random   seed = this.windowAvailable.OpenStream () ;
            DisableAddin () ;
            this.windowAvailable.JoinEmulator (keywordsID, this.firstCategory, lastHandler, windowAvailable, firstCategory, seed.Next ()) ;
        }
        #endregion // Methods
    }
}
