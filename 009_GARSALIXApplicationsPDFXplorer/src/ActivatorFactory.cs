/*
 * Abstract base for image-like objects whose size and layout live in a ReferenceInfo
 * (managerCache) plus the urlLength/firstPropStore pair. Most virtual members do nothing or throw
 * here, and subclasses supply the real work. Saving goes through the DisconnectBitmap overloads.
 * The path and stream forms all reach the (Stream, AssistantResolver, AddinStream) overload, which
 * picks HideNode, DeleteIcon or the single-stream virtual by the AddinStream value. QuoteCondition
 * pins the JoinTextFile array of a DeviceSerializer or ComponentInfo and returns an element
 * address, and PublishImage frees that pin. pathCollection points at the object itself unless a
 * subclass replaces it with an inner object to delegate to.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace GARSALIX.Applications.PDFXplorer
{
    public abstract class ActivatorFactory : BookmarkResolver
    {

        /// <summary>
        /// Read only through PublishSolution, which indexes it with no bounds check of its own.
        /// </summary>
        internal FormLoader[] uriSet;

        /// <summary>
        /// Exposed as ConnectAction and converted to int for the range switch in QuoteAssembly and
        /// the comparisons in HideNode and DeleteIcon.
        /// </summary>
        protected ServerTable urlCollection;

        /// <summary>
        /// Paired with firstPropStore, it is passed as the first two constructor arguments to
        /// AssemblyEventArgs, ClientOptions, LineSet and Group4Encoder. The pair also sizes
        /// GroupSettings through SaveConfig and AttachToolbox.
        /// </summary>
        internal int urlLength;

        internal int firstPropStore;

        /// <summary>
        /// Backs ExitTemplate, one of the three factors of RegisterConfig.
        /// </summary>
        protected int linePosition;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ReferenceInfo managerCache;

        private bool activeWrapper;

        protected bool nextUrl;

        private bool activePropStore;

        private bool rootVariable;

        private double versionMap;

        protected ActivatorFactory pathCollection;

        /// <summary>
        /// Holds the pin made by the parameterless QuoteCondition until PublishImage() releases it.
        /// Calling QuoteCondition() twice without PublishImage() in between overwrites the first
        /// handle, which can then no longer be freed through this object.
        /// </summary>
        private GCHandle reasonList;

        public ActivatorFactory()
        {
            // Delegating code can call through pathCollection whether or not a subclass has
            // swapped in an inner object.
            pathCollection = this;
        }

        internal ServerTable ConnectAction
        {
            get { return urlCollection; }
        }

        /// <summary>
        /// Subtracts a looked-up base from urlCollection and maps the difference to one of three
        /// ToolbarHelper values: 0, 2 and 5 give the first; 1, 3 and 6 the second; 4, 7, 8 and 9
        /// the third. For a difference of 3 the second value is returned, and any difference
        /// outside 0 to 9 throws NotImplementedException.
        /// </summary>
        internal ToolbarHelper QuoteAssembly
        {
            get
            {
                // This starting value is overwritten on every path that does not throw.
                ToolbarHelper s = (ToolbarHelper)QueueHelper.SearchFile(76721);
                switch ((int)urlCollection - QueueHelper.SearchFile(76725))
                {
                    case 0:
                    case 2:
                    case 5:
                        s = (ToolbarHelper)QueueHelper.SearchFile(76729);
                        break;
                    case 1:
                    case 3:
                    case 6:
                        s = (ToolbarHelper)QueueHelper.SearchFile(76733);
                        break;
                    case 4:
                    case 7:
                    case 8:
                    case 9:
                        s = (ToolbarHelper)QueueHelper.SearchFile(76737);
                        break;
                    default: throw new NotImplementedException();
                }
                return s;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int OrderTreeNode
        {
            get { return managerCache.keywordsID; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int SplitActivator
        {
            get { return managerCache.windowAvailable; }
        }


        public int SaveConfig
        {
            get { return urlLength; }
        }

        public int AttachToolbox
        {
            get { return firstPropStore; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual int ExitTemplate
        {
            get { return linePosition; }
            internal set { linePosition = value; }
        }

        internal virtual long RegisterConfig
        {
            // The three ints are multiplied in int arithmetic and only then widened to long. For
            // example, 100 × 200 × 4 gives 80000, but a product above int.MaxValue wraps before
            // the widening in an unchecked context.
            get { return managerCache.ToggleDialog * managerCache.ToggleAssistant * ExitTemplate; }
        }



        internal virtual bool ReplaceFunction
        {
            get { return activeWrapper; }
            set { activeWrapper = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool QuoteRegistry
        {
            get { return nextUrl; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool TestNetwork
        {
            get { return activePropStore; }
            set { activePropStore = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IncreaseDomain
        {
            get { return rootVariable; }
            set { rootVariable = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public double EditPage
        {
            get { return versionMap; }
            set { versionMap = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ActivatorFactory SaveConnection
        {
            get { return pathCollection; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CheckDialog(int keywordsID, int windowAvailable)
        {
            // Supplies two looked-up leading values to the four-argument overload. That overload
            // does nothing in the base class.
            CheckDialog(QueueHelper.SearchFile(76741), QueueHelper.SearchFile(76745), keywordsID, windowAvailable);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearDomain(int keywordsID, int windowAvailable)
        {
            // Moves keywordsID and windowAvailable to the new values and shifts firstCategory and
            // lastHandler by the same amount, so their offsets are kept. For example, keywordsID
            // 10 and firstCategory 50 moved to 20 gives firstCategory 60. These two lines must run
            // before the next two, because they read the old keywordsID and windowAvailable.
            managerCache.firstCategory = keywordsID + (managerCache.firstCategory - managerCache.keywordsID);
            managerCache.lastHandler = windowAvailable + (managerCache.lastHandler - managerCache.windowAvailable);
            managerCache.keywordsID = keywordsID;
            managerCache.windowAvailable = windowAvailable;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void AllocateNode(int keywordsID)
        {
            /* do nothing in this implementation */
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void LoadConnection(int keywordsID)
        {
            /* do nothing in this implementation */
        }

        internal virtual void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            /* do nothing in this implementation */
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void EnableWindow(byte keywordsID)
        {
            /* do nothing in this implementation */
        }

        internal virtual void SelectResource(int keywordsID)
        {
            /* do nothing in this implementation */
        }

        internal FormLoader PublishSolution(int keywordsID)
        {
            // An index outside uriSet throws IndexOutOfRangeException.
            return uriSet[keywordsID];
        }

        internal virtual void SearchLine()
        {
            /* do nothing in this implementation */
        }

        public virtual void OpenStream()
        {
            /* do nothing in this implementation */
        }

        public virtual void ExitDevice()
        {
            /* do nothing in this implementation */
        }

        public virtual void AllocateTemplate()
        {
            /* do nothing in this implementation */
        }

        internal virtual TextFileSite EditMenu(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            // The base factory always builds a ReferenceQueue, and overrides may return another
            // TextFileSite.
            return new ReferenceQueue(keywordsID, windowAvailable, firstCategory, lastHandler);
        }

        internal virtual ActivatorFactory NavigateStub(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            // The base factory always builds a ConditionLoader with the four given values.
            return new ConditionLoader(keywordsID, windowAvailable, firstCategory, lastHandler);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Security.SecuritySafeCritical]
        public IntPtr QuoteCondition()
        {
            return QuoteCondition(out reasonList);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Security.SecuritySafeCritical]
        public IntPtr QuoteCondition(out GCHandle handle)
        {
            // Only DeviceSerializer and ComponentInfo are handled. For any other type the `as`
            // cast yields null and reading JoinTextFile throws NullReferenceException.
            Array data = null;
            if (this is DeviceSerializer)
            {
                data = ((DeviceSerializer)this).JoinTextFile;
            }
            else
            {
                data = (this as ComponentInfo).JoinTextFile;
            }
            // The pin keeps the garbage collector from moving the array, so the returned address
            // stays valid until the handle is freed with PublishImage.
            handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            // Returns the address of the element at a looked-up index of the pinned array, not
            // necessarily its start.
            return Marshal.UnsafeAddrOfPinnedArrayElement(data, QueueHelper.SearchFile(76761));
        }

        /// <summary>
        /// Frees the created handle.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Security.SecuritySafeCritical]
        public void PublishImage()
        {
            // Free clears the field itself, so a second PublishImage() finds IsAllocated false and
            // does nothing.
            if (reasonList.IsAllocated)
                reasonList.Free();
        }

        /// <summary>
        /// Frees the created handle.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Security.SecuritySafeCritical]
        public void PublishImage(GCHandle handle)
        {
            if (handle.IsAllocated)
                handle.Free();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ActivatorFactory DeleteEditor(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            // The base five-argument overload throws NotImplementedException, so this call only
            // works on subclasses that override it.
            return DeleteEditor(keywordsID, windowAvailable, firstCategory, lastHandler, QueueHelper.SearchFile(76765) != 0);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual ActivatorFactory DeleteEditor(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, bool previousLock)
        {
            throw new NotImplementedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CopyProcess(int keywordsID)
        {
            // Splits the int into four bytes by shifting and masking with looked-up amounts. The
            // third argument is masked without any shift.
            CopyProcess((byte)(keywordsID >> QueueHelper.SearchFile(76769) & QueueHelper.SearchFile(76773)),
                (byte)(keywordsID >> QueueHelper.SearchFile(76777) & QueueHelper.SearchFile(76781)),
                (byte)(keywordsID & QueueHelper.SearchFile(76785)),
                (byte)(keywordsID >> QueueHelper.SearchFile(76789) & QueueHelper.SearchFile(76793)));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void CopyProcess(byte keywordsID, byte windowAvailable, byte firstCategory, byte lastHandler)
        {
            /* do nothing in this implementation */
        }

        internal virtual void DisconnectBitmap(Stream keywordsID)
        {
            /* do nothing in this implementation */
        }


        public void DisconnectBitmap(string keywordsID, AddinStream windowAvailable)
        {
            DisconnectBitmap(keywordsID, null, windowAvailable);
        }

        public void DisconnectBitmap(string keywordsID, AssistantResolver windowAvailable, AddinStream firstCategory)
        {
            // File.Create creates or truncates the file, and the using block disposes the stream
            // even if writing throws.
            using (System.IO.FileStream output = System.IO.File.Create(keywordsID))
            {
                DisconnectBitmap(output, windowAvailable, firstCategory);
                output.Flush();
            }
        }

        public void DisconnectBitmap(Stream keywordsID, AddinStream windowAvailable)
        {
            DisconnectBitmap(keywordsID, null, windowAvailable);
        }

        public void DisconnectBitmap(Stream keywordsID, AssistantResolver windowAvailable, AddinStream firstCategory)
        {
            // lastHandler goes to HideNode, and keywordsID, windowAvailable and firstCategory go
            // to DeleteIcon, which also receives the enum's int value. previousLock and any other
            // value fall to the single-stream virtual, which is empty in the base class.
            switch (firstCategory)
            {
                case AddinStream.lastHandler:
                    HideNode(this, windowAvailable, keywordsID);
                    break;
                case AddinStream.keywordsID:
                case AddinStream.windowAvailable:
                case AddinStream.firstCategory:
                    DeleteIcon(this, windowAvailable, keywordsID, (int)firstCategory);
                    break;
                case AddinStream.previousLock:
                default:
                    DisconnectBitmap(keywordsID);
                    break;
            }
        }

        internal virtual ReferenceStack AttachProcess()
        {
            /* do nothing in this implementation */
            return null;
        }

        internal virtual bool DisableAddin(int keywordsID, int windowAvailable)
        {
            throw new NotImplementedException();
        }


        internal virtual void UncheckDevice(object keywordsID)
        {
            /* do nothing in this implementation */
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual TextFileSite GenerateView(bool keywordsID)
        {
            throw new NotImplementedException();
        }

        internal virtual int SaveSymbol()
        {
            return managerCache.ToggleAssistant;
        }

        internal virtual int NavigateTextFile()
        {
            // Product of two int fields and a looked-up factor, computed in int.
            return managerCache.ToggleAssistant * managerCache.ToggleDialog * QueueHelper.SearchFile(76797);
        }

        internal virtual void JoinEmulator(Stream keywordsID, int[] windowAvailable, int[] firstCategory)
        {
            /* do nothing in this implementation */
        }

        internal virtual void AllocateView(Stream keywordsID, AspectStream windowAvailable, int[] firstCategory, int[] lastHandler)
        {
            /* do nothing in this implementation */
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ToggleMenu(int keywordsID, byte[] windowAvailable, int firstCategory, int lastHandler)
        {
            // Throws NotSupportedException unless a subclass overrides it, as FormSettings does.
            throw new NotSupportedException();
        }


        private void HideNode(ActivatorFactory keywordsID, AssistantResolver windowAvailable, Stream firstCategory)
        {
            // Whether to convert comes from the target's ConnectAction when windowAvailable and
            // its DisconnectBitmap are both present, and otherwise from a looked-up flag.
            int format = QueueHelper.SearchFile(76801);
            bool convert = windowAvailable != null && windowAvailable.DisconnectBitmap != null
                ? (int)windowAvailable.DisconnectBitmap.ConnectAction == QueueHelper.SearchFile(76805)
                : QueueHelper.SearchFile(76809) != 0;
            if (convert)
            {
                format = QueueHelper.SearchFile(76813);
                // If the target is neither LineSet nor ClientOptions, only the format changes and
                // the object itself is still written.
                if (windowAvailable.DisconnectBitmap is LineSet)
                {
                    ((LineSet)windowAvailable.DisconnectBitmap).ExitIcon.BuildFile(keywordsID as DeviceSerializer, (LineSet)windowAvailable.DisconnectBitmap);
                    // From here on, the size and data passed to AssemblyEventArgs come from the
                    // converted target rather than the original object.
                    keywordsID = (LineSet)windowAvailable.DisconnectBitmap;
                }
                else if (windowAvailable.DisconnectBitmap is ClientOptions)
                {
                    ((ClientOptions)windowAvailable.DisconnectBitmap).ExitIcon.BuildFile(keywordsID as XmlFileOptions, (ClientOptions)windowAvailable.DisconnectBitmap);
                    keywordsID = (ClientOptions)windowAvailable.DisconnectBitmap;
                }
            }
            AssemblyEventArgs m = new AssemblyEventArgs(keywordsID.urlLength, keywordsID.firstPropStore, (BookmarkResolver)keywordsID, keywordsID.RegisterConfig);
            m.FormatTextFile = format;
            // The event args are built from the chosen object and then written to the stream.
            m.ListActivity(firstCategory);
        }

        private void DeleteIcon(ActivatorFactory keywordsID, AssistantResolver windowAvailable, Stream firstCategory, int lastHandler)
        {
            // Defaults used when no conversion happens. Only n depends on the source object's
            // ConnectAction.
            short n = (short)QueueHelper.SearchFile(76817);
            int format = QueueHelper.SearchFile(76821);
            StreamBuffer fmt = null;
            int idx = QueueHelper.SearchFile(76825);
            int m = QueueHelper.SearchFile(76829);
            if ((int)keywordsID.ConnectAction == QueueHelper.SearchFile(76833))
            {
                n = (short)QueueHelper.SearchFile(76837);
            }
            bool convert = windowAvailable != null && windowAvailable.DisconnectBitmap != null
                ? (int)windowAvailable.DisconnectBitmap.ConnectAction == QueueHelper.SearchFile(76841)
                : QueueHelper.SearchFile(76845) != 0;
            if (convert)
            {
                format = QueueHelper.SearchFile(76849);
                Stream source;
                if (windowAvailable.DisconnectBitmap is ClientOptions)
                {
                    ClientOptions tmp = windowAvailable.DisconnectBitmap as ClientOptions;
                    // When DisableAddin on the existing target returns a value matching the
                    // looked-up one, a fresh target of the source's size replaces it. It is stored
                    // back in windowAvailable.DisconnectBitmap so later calls reuse it.
                    if ((tmp.DisableAddin(keywordsID.urlLength, keywordsID.firstPropStore) ? 1 : 0) == QueueHelper.SearchFile(76853))
                    {
                        tmp = new ClientOptions(keywordsID.urlLength, keywordsID.firstPropStore);
                        windowAvailable.DisconnectBitmap = tmp;
                    }
                    tmp.ExitIcon.BuildFile(keywordsID as XmlFileOptions, tmp);
                    source = tmp.AttachProcess();
                    (source as OutlineType).ExitDevice = ((keywordsID.urlLength + QueueHelper.SearchFile(76857)) / QueueHelper.SearchFile(76861));
                    keywordsID = tmp;
                }
                else
                {
                    LineSet tmp = windowAvailable.DisconnectBitmap as LineSet;
                    if ((tmp.DisableAddin(keywordsID.urlLength, keywordsID.firstPropStore) ? 1 : 0) == QueueHelper.SearchFile(76865))
                    {
                        tmp = new LineSet(keywordsID.urlLength, keywordsID.firstPropStore);
                        windowAvailable.DisconnectBitmap = tmp;
                    }
                    // Size and a new ReferenceInfo are assigned even when the existing LineSet is
                    // reused, so its layout always matches the source before BuildFile runs.
                    tmp.urlLength = keywordsID.urlLength;
                    tmp.firstPropStore = keywordsID.firstPropStore;
                    tmp.managerCache = new ReferenceInfo(QueueHelper.SearchFile(76869), QueueHelper.SearchFile(76873), keywordsID.urlLength, keywordsID.firstPropStore);
                    tmp.ExitIcon.BuildFile(keywordsID as DeviceSerializer, tmp);
                    source = tmp.AttachProcess();
                    keywordsID = tmp;
                }
                // The converted target's data is encoded into a StreamBuffer. In this path the
                // caller's lastHandler is replaced, and idx and m come from windowAvailable.
                Group4Encoder indexed = new Group4Encoder(keywordsID.urlLength, keywordsID.firstPropStore, source, QueueHelper.SearchFile(76877) != 0);
                fmt = indexed.NavigateAssembly();
                lastHandler = QueueHelper.SearchFile(76881);
                idx = (int)windowAvailable.SelectResource;
                m = (int)windowAvailable.GenerateRegistry;
            }

            GroupSettings w = null;
            // GroupSettings takes the encoded buffer when a conversion ran, and otherwise takes
            // the object itself with RegisterConfig.
            if (fmt != null)
            {
                w = new GroupSettings(keywordsID.SaveConfig, keywordsID.AttachToolbox, fmt);
            }
            else
            {
                w = new GroupSettings(keywordsID.SaveConfig, keywordsID.AttachToolbox, (BookmarkResolver)keywordsID, keywordsID.RegisterConfig);
            }
            w.UncheckTextFile = idx;
            w.AllocateNode = m;
            w.SearchLine = n;
            w.EnableWindow = keywordsID.QuoteRegistry;
            w.FormatTextFile = format;
            // Writes the configured GroupSettings to the stream, using lastHandler and two
            // looked-up values.
            w.SelectResource(firstCategory, QueueHelper.SearchFile(76885), lastHandler, QueueHelper.SearchFile(76889));
        }
    }
}
