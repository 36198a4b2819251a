using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    ///	Has commands to give the content stream context sensitive commands
    /// </summary>
    /// <remarks>
    /// It contains all the equivalent methods of the various PDFXTtext objects.
    /// </remarks>
    public class OptionsHelper : CommandTable
    {
        #region Public members

        /// <summary>
        /// Default constructor for a PDFContentWriter which creates an underlying
        /// in memory Stream to write to.
        /// </summary>
        internal OptionsHelper(DialogFactory wrapperSet, bool colorInitialized, bool childCaption) : base(wrapperSet)
        {
            idInstance.DisposeProcess = new ConfigHelper(FileStream.ProcessOutline(1417997) != 0, colorInitialized, childCaption);
        }

        /// <summary>
        /// Assign to Store a copy of the underly Store to which this object wraps.
        /// </summary>
        /// <param name="wrapperSet">A BasedStore object to which the underlying Store is applied.</param>
        internal void EditProcess(DiskQueue wrapperSet)
        {
            ConfigHelper wds = idInstance.DisposeProcess as ConfigHelper;
            if (wds != null)
            {
                // The resource is rendered into a temporary memory stream at the dictionary's
                // resolution, then appended to the content buffer. GetBuffer may return extra
                // unused capacity, so only Length bytes are copied.
                int dpi = ((object)childCaption as DialogFactory).OpenPartition;
                System.IO.MemoryStream ms = new System.IO.MemoryStream(0);
                FunctionEventArgs.DisposeControl(ms, wrapperSet.ProcessOutline, wrapperSet.DetachSolution,
                    wrapperSet.AllocateMenu, wrapperSet.GenerateLine, dpi);
                wds.RemoveReference(ms.GetBuffer(), 0, (int)ms.Length);
            }
        }

        #endregion Public members

        /// <summary>
        /// Called by the ContentWriter object.
        /// </summary>
        internal override void AllocateMenu()
        {
            ((object)childCaption as DialogFactory).BuildDialog = FileStream.ProcessOutline(1417897) != 0;
            ((object)childCaption as DialogFactory).NavigateDrive((StubLoader)FileStream.ProcessOutline(1417901));
            ((object)childCaption as DialogFactory).ResolveIcon = null;

            // Assumes that GeneratePlugin has already stored a resources dictionary. Without it,
            // sp is null and the next call throws.
            AspectFactory sp = (object)childCaption.SortOutline[ActivitySite.optionsEnabled] as AspectFactory;
            sp.SelectStore();

            // Create a new font
            AddPage = new BookmarkStack();
            AddPage.DisposeProcess = new ConfigHelper(FileStream.ProcessOutline(1417905) != 0, FileStream.ProcessOutline(1417909) != 0,
                FileStream.ProcessOutline(1417913) != 0);
            AddPage.RemoveDialog = FileStream.ProcessOutline(1417917) != 0;

            // Assign it to the resources
            sp.DisableQueue(AddPage);
        }

        /// <summary>
        /// Call this to begin a new scope for a text font.
        /// </summary>
        public void CloneQueue()
        {
            // Get Buffer contents
            ConfigHelper wds = AddPage.DisposeProcess as ConfigHelper;
            wds.UnregisterLine();

            // Append EMC to close hte last text object, surrounding the text object with token.
            AddPage[ActivitySite.lineID] = ActivitySite.activeUri; // EMC = end marked content...

            // Get a copy of the contents
            AddPage.DisposeProcess = wds.ReplaceGroup();

            //Get the current resources registry
            AspectFactory sp = (object)childCaption.SortOutline[ActivitySite.optionsEnabled] as AspectFactory;

            // Get the next unique ID used for the font resource
            int id = sp.JoinDialog(AddPage);

            // Create a new font
            AddPage = new BookmarkStack();
            AddPage.DisposeProcess = new ConfigHelper(FileStream.ProcessOutline(1417921) != 0,
                wds.DisposeOptions, FileStream.ProcessOutline(1417925) != 0);
            AddPage.RemoveDialog = FileStream.ProcessOutline(1417929) != 0;

            // add it to the resource for this page...
            sp.IncreaseControl(id + FileStream.ProcessOutline(1417933), AddPage);
        }

        /// <summary>
        /// The finish method - Writes the curent fonts content to the resource file
        /// </summary>
        public override void GenerateLine()
        {
            // Get Buffer contents
            ConfigHelper wds = AddPage.DisposeProcess as ConfigHelper;

            // This does nothing when the current font has no ConfigHelper buffer.
            if (wds != null)
            {
                // Append EMC to close hte last text object, surrounding the text object with token.
                AddPage[ActivitySite.lineID] = ActivitySite.activeUri; // EMC = end marked content...

                // Get a copy of the contents
                AddPage.DisposeProcess = wds.ReplaceGroup();
            }
        }

        /// <summary>
        /// Resets the graphics state and creates the font resources for a new content stream.
        /// </summary>
        public void GeneratePlugin()
        {
            // Clears the graphics state stack and pushes one default state, so later commands
            // always have a current state to work on.
            currentCategory.Clear();

            ClientList clt = new ClientList();
            clt.ListClient = 0;
            clt.Reduce = new double[1];
            clt.HideSelection = ComponentType.Screen;
            clt.InsertPath = LineLayout.Direct;
            colorInitialized = FileStream.ProcessOutline(1417957);
            currentCategory.Push(clt);

            // Create a new font
            AddPage = new BookmarkStack();
            AddPage.DisposeProcess = new ConfigHelper(FileStream.ProcessOutline(1417961) != 0, FileStream.ProcessOutline(1417965) != 0,
                FileStream.ProcessOutline(1417969) != 0);
            AddPage.RemoveDialog = FileStream.ProcessOutline(1417973) != 0;

            AspectFactory sp = new AspectFactory();
            childCaption.SortOutline[ActivitySite.optionsEnabled] = sp;

            //Create a resources collection with a fonts subcollection	
            sp.DisableQueue(AddPage);

            // Make sure we have a color space..
            childCaption.SortOutline[ActivitySite.parentFont] = new MethodStack();
        }

        public void InsertFile(ConditionManager wrapperSet)
        {
            DialogFactory idfdict = childCaption as DialogFactory;
            // Fonts can only be added once the dictionary has a client to register them with.
            if (idfdict.ListClient == null)
            {
                throw new System.InvalidOperationException(DeploymentProvider.FindCondition(408016));
            }
            string fontTextLabel = childCaption.EditProcess(wrapperSet);

            StubSettings font = wrapperSet as StubSettings;
            if (font != null)
                idfdict.ListClient.IncreaseControl.ReplaceFunction.Add(font);
            else
            {
                StreamConverter ff = wrapperSet as StreamConverter;
                // For a composite font, only the even-indexed entries are registered. The loop
                // assumes those entries are StubSettings.
                for (int i = 0; i < ff.AllocateStub.Count; i += 2)
                {
                    idfdict.ListClient.IncreaseControl.ReplaceFunction.Add(ff.AllocateStub[i] as StubSettings);
                }
            }
            // Each font is added to the list only once. The flag is switched off during Add and
            // switched back on afterwards.
            if (idfdict.DisconnectDevice.IndexOf(wrapperSet) == -1)
            {
                idfdict.DisconnectDevice.DetachSolution = false;
                idfdict.DisconnectDevice.Add(wrapperSet);
                idfdict.DisconnectDevice.DetachSolution = true;
            }

            // Append the font resource to the Buffer - using the Tf command:
            FunctionEventArgs.OrderAssembly(AddPage.DisposeProcess, fontTextLabel);
        }

        public void DisableQueue()
        {
            FunctionEventArgs.DetachBookmark(AddPage.DisposeProcess);
        }
    }
}
