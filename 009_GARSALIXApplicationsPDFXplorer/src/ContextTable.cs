using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;


namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Returns data to render pictures
    /// </summary>
    internal class ContextTable : IDisposable
    {
        #region Fields
        private uint setServiceGuid;
        private FunctionEventArgs mSole;
        private PluginTable pHandle;
        private ContextContext previousLock;
        private int[] _insertChild;
        #endregion
        #region Constructors
        /// <summary>
        /// Default constructor - store the pane this assistant is attached to
        /// </summary>
        /// <param name="keywordsID"></param>
        internal ContextTable(FunctionEventArgs keywordsID)
        {
            this.mSole = keywordsID;
            this.previousLock = new ContextContext();
            this.pHandle = new PluginTable(this);
            // The drawing thread calls these four handlers through the window's
            // SynchronizationContext, so they run on the UI thread and not on the worker.
            this.pHandle.nextUrl += new SendOrPostCallback(IncreaseXmlFile);
            this.pHandle.rootVariable += new SendOrPostCallback(ToggleBitmap);
            this.pHandle.activeWrapper += new SendOrPostCallback(OpenNetwork);
            this.pHandle.activePropStore += new SendOrPostCallback(ListActivity);



            // Starting id for queued work items. Each item takes the current value, and the value
            // moves on after every enqueue.
            this.setServiceGuid = (uint)QueueHelper.SearchFile(49777);



        }
        #endregion
        #region Properties
        /// <summary>
        /// The Assistant
        /// </summary>
        internal FunctionEventArgs ToggleAssistant
        {
            get
            {
                return this.mSole;
            }
        }
        /// <summary>
        /// Use to query the cache
        /// </summary>
        internal ContextContext BuildFile
        {
            get
            {
                return this.previousLock;
            }
        }
        /// <summary>
        /// An optional page settings control
        /// </summary>
        internal ConnectionSettings DeleteDomain
        {
            get
            {
                return this.pHandle.CheckBookmark;
            }
            set
            {
                this.pHandle.CheckBookmark = value;
            }
        }
        /// <summary>
        /// True while the drawing thread has work queued
        /// </summary>
        internal bool DeployEditor
        {
            get
            {
                return this.pHandle.ResolvePane;
            }
        }
        #endregion
        #region Internal methods
        /// <summary>
        /// Setup pages ready to receive the threaded pictures
        /// </summary>
        /// <param name="keywordsID">The new pictures</param>
        /// <param name="windowAvailable">The current pictures</param>
        /// <returns></returns>
        internal Dictionary<long, ConfigResolver> LoadOutline(Dictionary<long, ConfigResolver> keywordsID, Dictionary<long, ConfigResolver> windowAvailable, int firstCategory, double lastHandler, double previousLock)
        {
            // The result is keyed by page key. Pictures that need drawing also go into uriSet,
            // which becomes the single work item queued below.
            Dictionary<long, ConfigResolver> nextUrl = new Dictionary<long, ConfigResolver>();
            List<ConfigResolver> uriSet = new List<ConfigResolver>();
            foreach (KeyValuePair<long, ConfigResolver> keyValuePair in keywordsID)
            {
                // The cache may hand back a different, reused picture of the same size instead of
                // the one passed in, so the code below keys by bk.BuildDevice rather than by the
                // incoming key.
                ConfigResolver bk = this.previousLock.DeployEditor(keyValuePair.Value);

                // if any pictures are being used, we'll wait until they're returned
                if (bk.CheckDialog == (QueueHelper.SearchFile(49601) != 0))
                {
                    // a picture in use, set it as proxy only so the Paint event can be handled
                    nextUrl.Add(keyValuePair.Key, bk);
                }
                else
                {
                    // Pictures already held in windowAvailable are not redrawn. Only new ones are
                    // added to it and queued for drawing.
                    if (windowAvailable.ContainsKey(bk.BuildDevice) == (QueueHelper.SearchFile(49605) != 0))
                    {
                        // we'll be reusing the picture, add it to the proxy list
                        uriSet.Add(bk);
                        // and trigger its drawing
                        bk.OpenStream();
                        windowAvailable.Add(bk.BuildDevice, bk);
                    }
                    // and add it to our new pictures
                    nextUrl.Add(bk.BuildDevice, bk);
                }
            }

            // we have pictures to process, set up the thread environment and pass them to the queue
            if (uriSet.Count > QueueHelper.SearchFile(49609))
            {
                // if not already set, get the draw event so that we know whch page we're proxying
                MenuItemEventArgs threadMap = uriSet[QueueHelper.SearchFile(49613)].PublishReference as MenuItemEventArgs;
                if (threadMap != null)
                {
                    // search the pages for the page we're proxying
                    threadMap.EditPage();
                }
                // work out what the pictures proxy's bounds are
                int[] bounds = CheckBookmark(uriSet);
                // get the picture proxy image
                ImageScope image = null;
                StubProvider picturePaint = null;
                if (threadMap != null)
                {
                    // we're using the PreviewPane, so will be getting a page image
                    image = this.mSole.ReplaceGroup.ResolvePane(this.mSole, threadMap.FindDialog.DeployEditor);
                    // make up a draw event to send to the thread
                    picturePaint = image.ToggleDialog;
                }
                else
                {
                    // we're using our pictureproxy control
                    SelectionType typePict = uriSet[QueueHelper.SearchFile(49617)].PublishReference as SelectionType;
                    FileLayout epd = typePict.CheckPlugin.EditMenu.DeployEditor;
                    AssistantConverter layout = typePict.CheckPlugin.ExitTemplate;
                    // proxyIndex picks this layout's block of draw events inside the image, and
                    // firstCategory then picks the entry within that block.
                    int proxyIndex = epd.CheckServer.IndexOf(layout);
                    if (typePict.CheckPlugin.SaveSymbol)
                    {
                        // create a new image from the layout
                        image = this.mSole.ReplaceGroup.OpenOutline(this.mSole, layout);
                        // and toggle off the flag so the new image only gets created once
                        typePict.CheckPlugin.SaveSymbol = (QueueHelper.SearchFile(49621) != 0);
                    }
                    else
                    {
                        // get the image for this proxy
                        image = this.mSole.ReplaceGroup.ResolvePane(this.mSole, epd);
                    }
                    // get the draw event to use
                    picturePaint = image.ToggleAssistant[QueueHelper.SearchFile(49625) * proxyIndex + firstCategory];
                }
                // The same buffer is handed to every work item while it is large enough, so an
                // earlier item and this one share the same array.
                this._insertChild = ResolvePane(bounds);
                EmulatorStack q = new EmulatorStack(this.mSole.QuoteMenuItem, uriSet, bounds, lastHandler, previousLock, image, picturePaint, this._insertChild)
                {
                    OpenOutline = firstCategory,
                    ListActivity = this.setServiceGuid
                };
                // Each queued item gets a distinct id. The uint counter wraps round on overflow.
                this.setServiceGuid += (uint)QueueHelper.SearchFile(49629);
                this.pHandle.OpenOutline(q);
            }
            // The returned map replaces the caller's current pictures. Pictures still in use stay
            // in it as proxies until the thread returns them.
            return nextUrl;
        }
        /// <summary>
        /// Called on the device thread prior to DeviceProxy commands - will run as many as it can in the allotted MAX_PROXYTIME.
        /// Any missed data will be left for the next call.
        /// </summary>
        /// <param name="keywordsID">Pass through map object from overring class DeviceProxy passes through any data needed for 
        /// procesing. For pictures this mirrors the contents of the bitmap file ini settings so that a device
        /// independent bitmap can be selected from the current device context</param>
        private void ToggleBitmap(object keywordsID)
        {
            // Sent synchronously by the thread when the image is not in the copy state. It draws
            // the pictures directly and then returns them to the cache.
            EmulatorStack yy = (EmulatorStack)keywordsID;
            yy.OpenNetwork[QueueHelper.SearchFile(49633)].PublishReference.ProcessActivity(yy.OpenNetwork, yy.OpenOutline);
            this.previousLock.BuildFile(yy.OpenNetwork);
        }
        /// <summary>
        /// Called on the draweing thread prior to DeviceProxy commands - will run as many as it can in the allotted MAX_PROXYTIME.
        /// Any missed data will be left for the next call.
        /// </summary>
        /// <param name="keywordsID">Pass through map object from overring class DeviceProxy passes through any data needed for 
        /// procesing. For pictures this creates a queue of pages to be drawn and pages to be flushed to the device </param>
        private void IncreaseXmlFile(object keywordsID)
        {
            // Posted rather than sent after the worker has copied the bitmap, so it may run while
            // the thread is already on a later item.
            EmulatorStack yy = (EmulatorStack)keywordsID;
            foreach (ConfigResolver bk in yy.OpenNetwork)
            {
                bk.CheckDialog = (QueueHelper.SearchFile(49637) != 0);
                bk.CopyProcess = (QueueHelper.SearchFile(49641) != 0);
            }
            yy.OpenNetwork[QueueHelper.SearchFile(49645)].PublishReference.CopyProcess(yy.OpenNetwork, QueueHelper.SearchFile(49649) != 0, yy.OpenOutline);
        }
        /// <summary>
        /// Called on the draweing thread prior concurrently with the worker thread.Should return as soon as possible
        /// </summary>
        /// <param name="keywordsID">Pass through map object from overring class DeviceProxy passes through any data needed for 
        /// procesing. For pictures this contains the pages and cache and an indication of whether the page trios need drawing</param>
        private void OpenNetwork(object keywordsID)
        {
            // Sent synchronously before the worker renders. Leaving JoinStub set tells the thread
            // to skip rendering this item.
            EmulatorStack yy = (EmulatorStack)keywordsID;
            yy.JoinStub = (QueueHelper.SearchFile(49653) != 0);
            // The backing-store check only runs depending on how the first picture's SaveComponent
            // and UncheckTextFile compare with the pane's values.
            if (yy.OpenNetwork[QueueHelper.SearchFile(49657)].SaveComponent != this.mSole.DetachPlugin ? QueueHelper.SearchFile(49665) != 0 : yy.OpenNetwork[QueueHelper.SearchFile(49661)].UncheckTextFile == mSole.ChangeIcon)
            {
                // peek through pages to deternime any that can be drawn using the file backing store
                for (int i = QueueHelper.SearchFile(49669); i < yy.OpenNetwork.Count; i += QueueHelper.SearchFile(49677))
                {
                    // The first picture that can be drawn from the backing store stops the scan
                    // and decides the path for the whole item.
                    if (yy.OpenNetwork[i].PublishReference.AttachProcess(yy.OpenNetwork[i], this.mSole.ShowAction.Width, this.mSole.ShowAction.Height))
                    {
                        yy.JoinStub = (QueueHelper.SearchFile(49673) != 0);
                        break;
                    }
                }
            }
            // On this path the pictures draw themselves, and the worker is not used for this item.
            if (yy.JoinStub)
            {
                // set the pictures that use the file backing store to draw with their picture page
                double pagef_max = this.mSole.IncreaseDialog;
                for (int i = QueueHelper.SearchFile(49681); i < yy.OpenNetwork.Count; i += QueueHelper.SearchFile(49693))
                {
                    if (yy.OpenNetwork[i].LoadConnection == (QueueHelper.SearchFile(49685) != 0))
                    {
                        yy.OpenNetwork[i].ToggleMenu(yy.OpenNetwork[i].PublishReference.InsertActivity == (QueueHelper.SearchFile(49689) != 0), pagef_max);
                        // start the picture pages drawing, if not already doing so
                        yy.OpenNetwork[i].OpenStream();
                    }
                }
            }
            else
            {
                // process the pagew using the device
                yy.OpenNetwork[QueueHelper.SearchFile(49697)].PublishReference.ProcessActivity(yy.OpenNetwork, yy.OpenOutline);
                foreach (ConfigResolver bk in yy.OpenNetwork)
                {
                    bk.CopyProcess = (QueueHelper.SearchFile(49701) != 0);
                    if (bk.DeleteEditor == (QueueHelper.SearchFile(49705) != 0))
                    {
                        // This runs once for each flagged picture and re-adds the whole list each
                        // time. Repeated adds just overwrite the same keys.
                        this.previousLock.BuildFile(yy.OpenNetwork);
                    }
                }
            }
        }
        /// <summary>
        /// Called on the draweing thread at the end of the queue processing
        /// </summary>
        /// <param name="keywordsID">Pass through map object from overring class DeviceProxy passes through any data needed for 
        /// procesing. For pictures this will cause some cache coniderations if the pictures have been flushed to cache store</param>
        private void ListActivity(object keywordsID)
        {
            // Posted once each time the thread's queue runs empty.
            this.mSole.UnregisterComponent();

        }
        /// <summary>
        /// Attaches the draw mechanism to a page
        /// </summary>
        /// <param name="keywordsID">The index of the page in the pages collection</param>
        internal void AttachView(int keywordsID)
        {
            this.previousLock.LoadOutline(keywordsID);

        }
        /// <summary>
        /// Use to empty the cache of pages and proxies
        /// </summary>
        internal void ExitProject()
        {
            this.previousLock.ToggleBitmap();
        }
        #endregion
        #region Private methods
        /// <summary>
        /// gets the overall bounds of the pictures
        /// </summary>
        /// <param name="keywordsID"></param>
        /// <returns></returns>
        private int[] CheckBookmark(List<ConfigResolver> keywordsID)
        {
            // Start values that each picture then widens. l and t only shrink, and r and b only
            // grow.
            int l = QueueHelper.SearchFile(49709),
                t = QueueHelper.SearchFile(49713),
                r = QueueHelper.SearchFile(49717),
                b = QueueHelper.SearchFile(49721);
            foreach (ConfigResolver bk in keywordsID)
            {
                if (bk.SearchLine < l)
                {
                    l = bk.SearchLine;
                }

                if (bk.SelectResource < t)
                {
                    t = bk.SelectResource;
                }
                // Right and bottom are exclusive edges: a picture at left 10 with width 50 gives a
                // right of 60.
                if (bk.SearchLine + bk.GenerateRegistry > r)
                {
                    r = bk.SearchLine + bk.GenerateRegistry;
                }

                if (bk.SelectResource + bk.DisconnectBitmap > b)
                {
                    b = bk.SelectResource + bk.DisconnectBitmap;
                }

            }
            int[] bounds = new int[QueueHelper.SearchFile(49725)];
            bounds[QueueHelper.SearchFile(49729)] = l;
            bounds[QueueHelper.SearchFile(49733)] = t;
            bounds[QueueHelper.SearchFile(49737)] = r;
            bounds[QueueHelper.SearchFile(49741)] = b;
            return bounds;
        }

        /// <summary>
        /// Gets and maybe initialises the proxy bitmap data
        /// </summary>
        /// <param name="keywordsID"></param>
        /// <returns></returns>
        internal int[] ResolvePane(int[] keywordsID)
        {
            // bounds is in the order left, top, right, bottom, so 10..60 gives a width of 50.
            int width = keywordsID[QueueHelper.SearchFile(49745)] - keywordsID[QueueHelper.SearchFile(49749)];
            int height = keywordsID[QueueHelper.SearchFile(49753)] - keywordsID[QueueHelper.SearchFile(49757)];
            // reuse the proxy if it has sufficient elements
            if (this._insertChild == null || this._insertChild.Length < width * height)
            {
                // The allocation is padded beyond width times height, so a slightly larger union
                // can still reuse the same array.
                this._insertChild = new int[(width + QueueHelper.SearchFile(49765)) * (height + QueueHelper.SearchFile(49769))];
            }
            return this._insertChild;
        }


        #endregion
        #region IDisposable Members

        /// <summary>
        /// Stops the drawing thread and releases the cache
        /// </summary>
        public void Dispose()
        {
            // this will block until the proxies exist if they're being copied to during a retoolbar
            ManualResetEventSlim mre = new ManualResetEventSlim(QueueHelper.SearchFile(49773) != 0);
            // The thread sets mre only as it leaves its loop. The Wait below blocks the caller
            // until that happens.
            this.pHandle.JoinStub(mre);

            // Wait on the ManualResetEvent that signals that the thread is safe to shutdown.
            mre.Wait();

            // Dispose of our ManualResetEvent
            mre.Dispose();

            // Handlers are removed only after the thread has stopped, so no callback can arrive
            // part-way through teardown.
            this.pHandle.nextUrl -= new SendOrPostCallback(IncreaseXmlFile);
            this.pHandle.rootVariable -= new SendOrPostCallback(ToggleBitmap);
            this.pHandle.activeWrapper -= new SendOrPostCallback(OpenNetwork);
            // remove the reference to the device thread
            this.pHandle = null;
            // The cache is disposed last, once the thread no longer touches its pictures.
            this.previousLock.Dispose();

        }
        #endregion
    }
}
