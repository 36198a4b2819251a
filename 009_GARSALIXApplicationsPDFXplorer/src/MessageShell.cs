/*
 * Spreads page work over several threads and builds vector paths. AddinList splits a region into
 * bands, gives each band an OutlineStack run by a WorkerThread, and copies every IconSet passed to
 * ExitProject into each worker's queue. A worker runs the item through its stack, then calls
 * JoinStub, which atomically lowers the item's count and returns it to its OptionsTable pool at
 * the target. FileHelper runs an editor on its own thread, records failures, pushes an end marker
 * through ExitProject and signals its event. PathBuilder keeps points and command bytes in two
 * growable arrays with start offsets and counts.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Hands out IconSet items from one pool per instance, sized by resolver.AllocateTemplate. That
    /// value also becomes each item's starting count.
    /// </summary>
    internal class PathResolver : OutlineProvider
    {
        private OptionsTable pool;

        internal PathResolver( OutlineStack stack,  AssistantResolver resolver)
            : base(stack, resolver)
        {
            pool = new OptionsTable(resolver.AllocateTemplate);
        }

        internal override DeploymentDesigner DisconnectBitmap(ContextTree kind)
        {
            return pool.SearchFile(kind);
        }
    }

    /// <summary>
    /// A work item shared by several consumers. pendingCount tracks how many still have to finish
    /// with it, and the pool it came from takes it back once that count reaches the target. An item
    /// built with a null pool, like FileHelper's end marker, must not reach that point in JoinStub.
    /// </summary>
    public class IconSet : DeploymentDesigner
    {
        private OptionsTable pool;

        private int pendingCount;

        internal IconSet( ContextTree kind,  OptionsTable pool,  int pendingCount)
            : base(kind)
        {
            this.pool = pool;
            this.pendingCount = pendingCount;
        }

        internal int OpenOutline
        {
            get
            {
                return pendingCount;
            }
            set
            {
                pendingCount = value;
            }
        }

        /// <summary>
        /// Interlocked.Decrement lets several worker threads lower the count at once. Only the call
        /// whose decrement lands exactly on the target re-queues the item, so it returns to the
        /// pool once per cycle. For example, if the count starts two above the target, the second
        /// call re-queues it.
        /// </summary>
        internal void JoinStub()
        {
            if(System.Threading.Interlocked.Decrement(ref pendingCount) == QueueHelper.SearchFile(79513))
            {
                pool.RebuildToolbar(this);
            }
        }
    }

    /// <summary>
    /// An OutlineStack that fans work out to threadCount worker threads, one per band of the
    /// region. ListActivity must run first, because it creates the workers array that every other
    /// method walks.
    /// </summary>
    internal class AddinList : OutlineStack
    {
        private int pageIndex;

        private int threadCount;

        private WorkerThread[] workers;

        /// <summary>
        /// The caller owns this array. ListActivity replaces the slots it uses, at each worker
        /// index plus a looked-up offset, with fresh events, so the caller must read the array
        /// after ListActivity to wait on the new ones.
        /// </summary>
        private System.Threading.ManualResetEventSlim[] doneEvents;

        internal AddinList( int pageIndex,  int threadCount,  LineResolver resolver,  System.Threading.ManualResetEventSlim[] doneEvents)
            : base(QueueHelper.SearchFile(79589), threadCount)
        {
            this.pageIndex = pageIndex;
            this.threadCount = threadCount;
            urlLength = resolver;
            this.doneEvents = doneEvents;
        }

        internal override void ListActivity( ActivatorFactory factory,  ReferenceInfo region,  ReferenceInfo source,  DomainDesigner designer,  AssistantResolver resolver,  int index,  double scale)
        {
            // Created lazily on the first call and reused afterwards. Each worker stack gets its
            // own reference from it through PublishReference.
            if (urlLength == null)
            {
                urlLength = new EmulatorEventArgs(threadCount, resolver);
            }

            // The factory and every worker stack see the region only after this adjustment. The
            // subtraction and reset must therefore stay before factory.managerCache is set and
            // before the split.
            region.firstCategory = region.firstCategory - region.keywordsID;
            region.lastHandler = region.lastHandler - region.windowAvailable;
            region.keywordsID = QueueHelper.SearchFile(79517);
            region.windowAvailable = QueueHelper.SearchFile(79521);
            factory.managerCache = region;
            ReferenceInfo[] parts;
            // With a small thread count the whole region becomes a single band; otherwise
            // ToggleBitmap splits it into threadCount parts. bands[worker] is read for every
            // worker, so the array must hold at least threadCount entries.
            if (threadCount <= QueueHelper.SearchFile(79525))
            {
                parts = new ReferenceInfo[QueueHelper.SearchFile(79529)];
                parts[QueueHelper.SearchFile(79533)] = region;
            }
            else
            parts = region.ToggleBitmap(threadCount);

            ReferenceInfo[] bands = parts;
            workers = new WorkerThread[threadCount];
            
            // Each worker's stack is set up by its own ListActivity, with its band and
            // CheckBookmark, before that worker's thread is started.
            for (int worker = QueueHelper.SearchFile(79537); worker < threadCount; worker += QueueHelper.SearchFile(79553))
            {
                OutlineStack stack = new OutlineStack(worker, threadCount, resolver.ExitDevice);
                stack.CheckBookmark = urlLength.PublishReference();
                stack.ListActivity(factory, region, bands[worker], designer, resolver, index, scale);
                // A new event replaces whatever was in the slot. The same slot is handed to the
                // WorkerThread, which sets it when its loop ends.
                doneEvents[worker + QueueHelper.SearchFile(79541)] = new System.Threading.ManualResetEventSlim(QueueHelper.SearchFile(79545) != 0);
                workers[worker] = new WorkerThread(stack, pageIndex, resolver, doneEvents[worker + QueueHelper.SearchFile(79549)]);
                // The thread name is a looked-up prefix plus the worker index, so the worker
                // threads can be told apart.
                workers[worker].LoadOutline = LineManager.ExtractControl(350784) + worker.ToString();
                workers[worker].ToggleBitmap();
            }
        }

        internal override void AttachView()
        {
            for (int worker = QueueHelper.SearchFile(79557); worker < threadCount; worker += QueueHelper.SearchFile(79561))
            {
                workers[worker].DeleteDomain.AttachView();
            }
        }

        /// <summary>
        /// Acts on the CheckBookmark each worker stack received from PublishReference in
        /// ListActivity.
        /// </summary>
        internal void DisableOutline()
        {
            for (int worker = QueueHelper.SearchFile(79565); worker < threadCount; worker += QueueHelper.SearchFile(79569))
            {
                workers[worker].DeleteDomain.CheckBookmark.SortEmulator();
            }
        }


        /// <summary>
        /// Every worker gets the same IconSet instance, so it returns to the pool only after as
        /// many JoinStub calls as its count allows. The cast throws InvalidCastException for any
        /// other DeploymentDesigner.
        /// </summary>
        internal override void ExitProject( DeploymentDesigner designer,  AssistantResolver resolver)
        {
            for (int worker = QueueHelper.SearchFile(79573); worker < threadCount; worker += QueueHelper.SearchFile(79577))
                workers[worker].IncreaseXmlFile((IconSet)designer);
        }

        /// <summary>
        /// Collects the errors that workers recorded when their loop failed; an empty list means
        /// none did. Worker fields are read without waiting, so call this after the done events are
        /// set to see final results.
        /// </summary>
        internal  System.Collections.Generic.List<ImageList> SortEmulator()
        {
            System.Collections.Generic.List<ImageList> errors = new System.Collections.Generic.List<ImageList>();
            for (int worker = QueueHelper.SearchFile(79581); worker < workers.Length; worker += QueueHelper.SearchFile(79585))
            {
                if(workers[worker].DeployEditor != null)
                {
                    errors.Add( workers[worker].DeployEditor);
                }
            }

            return errors;
        }
    }

    /// <summary>
    /// Runs one editor pass on its own thread and reports completion through a
    /// ManualResetEventSlim. The failure, if any, is read back through DeployEditor.
    /// </summary>
    internal class FileHelper
    {
        private System.Threading.Thread thread;
        private ClientEditor editor;
        private OutlineProvider provider;
        private double scale;
        private System.Collections.Generic.Dictionary<string, string> options;
        private AssistantResolver resolver;
        private System.Threading.ManualResetEventSlim doneEvent;

        private ImageList error;

        internal FileHelper( ClientEditor editor,  OutlineProvider provider,  double scale,  AssistantResolver resolver,  System.Collections.Generic.Dictionary<string, string> options,  System.Threading.ManualResetEventSlim doneEvent)
        {
            this.thread = new System.Threading.Thread(new System.Threading.ThreadStart(Run));

            this.thread.Name = LineManager.ExtractControl(350803);
            this.thread.IsBackground = QueueHelper.SearchFile(79625) != 0;
            this.editor = editor;
            this.provider = provider;
            this.scale = scale;
            this.resolver = resolver;
            this.options = options;
            this.doneEvent = doneEvent;
        }

        internal ImageList DeployEditor
        {
            get
            {
                return error;
            }
        }

        private void Run()
        {
            IconSet endMarker;


            try
            {
                // Both sizes are the resolver's value times scale, divided by a looked-up
                // constant. For example, scale 2 and EnableWindow 300 give 600 divided by that
                // constant.
                editor.JoinStub(provider.ReplaceFunction, provider,
                    scale * resolver.EnableWindow / QueueHelper.ToggleAssistant(79593), scale * resolver.SearchLine / QueueHelper.ToggleAssistant(79601), resolver, options);

            }
            catch (ActivityStack activityError)
            {
                // ActivityStack is caught first so it gets its own code, and any other exception
                // gets the second code. In both cases Run goes on to send the end marker.
                error = new ImageList(editor.OpenOutline, (ProjectProvider)QueueHelper.SearchFile(79609), activityError.Message);
            }
            catch (System.Exception exception)
            {
                error = new ImageList(editor.OpenOutline, (ProjectProvider)QueueHelper.SearchFile(79613), exception.Message);
            }

            // The marker has a null pool, so it must never reach its final JoinStub. It is passed
            // to ExitProject whether the editor returned or threw.
            endMarker = new IconSet((ContextTree)QueueHelper.SearchFile(79617), null, QueueHelper.SearchFile(79621));
            provider.ReplaceFunction.ExitProject(endMarker, resolver);

            // Set last, after the error and the marker are in place, so a thread woken by this
            // event sees both.
            doneEvent.Set();
        }

        internal void ToggleBitmap()
        {
            thread.Start();
        }
    }

    /// <summary>
    /// A pool of IconSet items backed by a ConcurrentQueue; capacity is the count each item starts
    /// a cycle with. One item is created in advance, more are made on demand, and the queue has no
    /// upper size.
    /// </summary>
    internal class OptionsTable
    {
        private int capacity;
        private System.Collections.Concurrent.ConcurrentQueue<IconSet> queue;

        internal OptionsTable(int capacity)
        {
            queue = new System.Collections.Concurrent.ConcurrentQueue<IconSet>();
            this.capacity = capacity;
            IconSet item;
            item = new IconSet((ContextTree)QueueHelper.SearchFile(79645), this, capacity);
            item.previousLock = new AffineTransform();
            item.linePosition = new LineStyleSnapshot();
            queue.Enqueue(item);
        }

        /// <summary>
        /// A reused item gets its count reset to capacity but keeps its previousLock and
        /// linePosition. A new item gets a fresh AffineTransform and its snapshot from the check
        /// below.
        /// </summary>
        internal IconSet SearchFile( ContextTree kind)
        {
            IconSet item;

            if (queue.TryDequeue(out item) == true)
            {
                item.OpenOutline = capacity;
            }
            else
            {
                item = new IconSet(kind, this, capacity);
                item.previousLock = new AffineTransform();
            }

            item.firstCategory = kind;

            // For the three listed kinds, a snapshot is created only when the item has none, so a
            // reused item keeps its existing one. For any other kind, the looked-up flag alone
            // decides whether a new snapshot replaces it.
            if ((int)kind == QueueHelper.SearchFile(79629) || (int)kind == QueueHelper.SearchFile(79633) || (int)kind == QueueHelper.SearchFile(79637) ? item.linePosition == null : QueueHelper.SearchFile(79641) != 0)
                item.linePosition = new LineStyleSnapshot();

            return item;
        }

        /// <summary>
        /// Called from IconSet.JoinStub on worker threads. ConcurrentQueue lets this run at the
        /// same time as SearchFile on another thread.
        /// </summary>
        internal void RebuildToolbar( IconSet item)
        {
            queue.Enqueue(item);
        }
    }

    /// <summary>
    /// One consumer thread per band. It takes items from its own queue in arrival order, runs each
    /// through its OutlineStack, and releases each with JoinStub.
    /// </summary>
    internal class WorkerThread
    {
        private int pageIndex;
        private OutlineStack stack;
        private AssistantResolver resolver;
        private System.Threading.Thread thread;
        /// <summary>
        /// Filled by IncreaseXmlFile from other threads and drained only by OpenNetwork.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentQueue<IconSet> queue;
        private System.Threading.ManualResetEventSlim doneEvent;

        private ImageList error;

        internal WorkerThread( OutlineStack stack,  int pageIndex,  AssistantResolver resolver,  System.Threading.ManualResetEventSlim doneEvent)
        {
            this.stack = stack;
            this.pageIndex = pageIndex;
            this.resolver = resolver;
            thread = new System.Threading.Thread(new System.Threading.ThreadStart(OpenNetwork));

            thread.IsBackground = QueueHelper.SearchFile(79661) != 0;
            queue = new System.Collections.Concurrent.ConcurrentQueue<IconSet>();

            this.doneEvent = doneEvent;
            error = null;
        }

        internal OutlineStack DeleteDomain
        {
            get
            {
                return stack;
            }
        }

        internal ImageList DeployEditor
        {
            get
            {
                return error;
            }
        }

        internal string LoadOutline
        {
            get
            {
                return thread.Name;
            }
            set
            {
                thread.Name = value;
            }
        }

        internal void ToggleBitmap()
        {
            thread.Start();
        }

        internal void IncreaseXmlFile(IconSet item)
        {
            queue.Enqueue(item);
        }

        internal void OpenNetwork()
        {
            // The loop polls TryDequeue without blocking. The thread keeps running while the queue
            // is empty until a stop item arrives or processing fails.
            while(true)
            {
                IconSet item;

                if (queue.TryDequeue(out item))
                {
                    // The stop check comes before processing, so the stop item is neither run
                    // through the stack nor released with JoinStub.
                    if ((int)item.firstCategory == QueueHelper.SearchFile(79649))
                    {
                        break;
                    }

                    try
                    {
                        stack.ExitProject(item, resolver);
                    }
                    catch (System.Exception exception)
                    {
                        // The first failure is recorded with the managed thread id and the full
                        // exception text, and the loop ends. The failing item's JoinStub is not
                        // called, and items still queued are not processed.
                        error = new ImageList(pageIndex, (ProjectProvider)QueueHelper.SearchFile(79653), string.Format(LineManager.ExtractControl(350816), System.Threading.Thread.CurrentThread.ManagedThreadId) + exception.ToString());
                        break;
                    }

                    item.JoinStub();
                }
            }

            // Reached after both a stop and a failure, so a waiter on this event is released in
            // either case.
            doneEvent.Set();
        }
    }

    /// <summary>
    /// Builds a path as a run of doubles in rootVariable and a run of command bytes in
    /// activeWrapper. versionMap and nextUrl are the start offsets of the live data, and
    /// pathCollection and activePropStore are its lengths. Appends grow the end, BatchBuildToolbar
    /// drops data from the front, and BuildDevice inserts before the start.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class PathBuilder : ToolbarStream
    {
        public const byte keywordsID = 0;

        public const byte windowAvailable = 1;

        public const byte firstCategory = 2;

        public const byte lastHandler = 3;

        public const byte previousLock = 4;

        public const byte uriSet = 5;

        /// <summary>
        /// A pending offset that UncheckTextFile adds once to the next point it appends, then
        /// clears.
        /// </summary>
        private double offsetX;

        private double offsetY;

        internal PathBuilder()
        {
            rootVariable = new double[QueueHelper.SearchFile(80101)];
            activeWrapper = new byte[QueueHelper.SearchFile(80105)];
            SortEmulator();
        }

        /// <summary>
        /// Both arrays get the same size, and the counters are set from looked-up values;
        /// subclasses such as ServerService fill the arrays.
        /// </summary>
        protected PathBuilder(int size)
        {
            rootVariable = new double[size];
            pathCollection = QueueHelper.SearchFile(80109);
            versionMap = QueueHelper.SearchFile(80113);
            activeWrapper = new byte[size];
            activePropStore = QueueHelper.SearchFile(80117);
            nextUrl = QueueHelper.SearchFile(80121);
            offsetX = offsetY = QueueHelper.ToggleAssistant(80125);
        }

        /// <summary>
        /// this() has already reset the builder. The two counters are then overwritten before
        /// ResolvePane appends the source's points and commands after them.
        /// </summary>
        internal PathBuilder(ToolbarStream source)
            : this()
        {
            pathCollection = QueueHelper.SearchFile(80133);
            activePropStore = QueueHelper.SearchFile(80137);
            ResolvePane(source);
        }

        /// <summary>
        /// CurrentX and CurrentY read the last point backwards from the point count. With no points
        /// the index goes negative, so callers need at least one point.
        /// </summary>
        private double CurrentX
        {
            get
            {
                return rootVariable[pathCollection - QueueHelper.SearchFile(79665)];
            }
        }

        private double CurrentY
        {
            get
            {
                return rootVariable[pathCollection - QueueHelper.SearchFile(79669)];
            }
        }

        internal void DisableOutline()
        {
            offsetX = QueueHelper.ToggleAssistant(79673);
            offsetY = QueueHelper.ToggleAssistant(79681);
            pathCollection = QueueHelper.SearchFile(79689);
            versionMap = QueueHelper.SearchFile(79693);
            activePropStore = QueueHelper.SearchFile(79697);
            nextUrl = QueueHelper.SearchFile(79701);
        }

        /// <summary>
        /// Restarts the path with command as its first command. When the comparison succeeds, the
        /// point count is taken from the ToolbarStream.managerCache entry for that command, and
        /// that many slots are zeroed.
        /// </summary>
        internal void DisableOutline(byte command)
        {
            offsetX = QueueHelper.ToggleAssistant(79705);
            offsetY = QueueHelper.ToggleAssistant(79713);
            pathCollection = QueueHelper.SearchFile(79721);
            versionMap = QueueHelper.SearchFile(79725);
            if ((command > QueueHelper.SearchFile(79729) ? 1 : 0) == QueueHelper.SearchFile(79733))
            {
                pathCollection = ToolbarStream.managerCache[command];
                System.Array.Clear(rootVariable, QueueHelper.SearchFile(79737), pathCollection);
            }
            activeWrapper[QueueHelper.SearchFile(79741)] = command;
            activePropStore = QueueHelper.SearchFile(79745);
            nextUrl = QueueHelper.SearchFile(79749);
        }

        internal void SortEmulator()
        {
            DisableOutline((byte)QueueHelper.SearchFile(79753));
        }

        /// <summary>
        /// Grows either array by a fixed step, or more if the requested items need it, when they
        /// would not fit. Live data is moved to the front and its start offset is reset.
        /// </summary>
        private void EnsureCapacity(int pointCount,  int commandCount)
        {
            // Both tests count the space before the start offset as used. A builder whose start
            // was advanced by BatchBuildToolbar can therefore reallocate even when its live data
            // alone would fit.
            if (versionMap + pathCollection + pointCount > rootVariable.Length)
            {
                double[] points = new double[Math.Max(rootVariable.Length + QueueHelper.SearchFile(79757), pathCollection + pointCount)];
                // Buffer.BlockCopy takes byte offsets and counts, so the point offsets and length
                // are scaled here. The command copy below uses its values as they are.
                System.Buffer.BlockCopy(rootVariable, versionMap * QueueHelper.SearchFile(79761), points, QueueHelper.SearchFile(79765), pathCollection * QueueHelper.SearchFile(79769));
                rootVariable = points;
                versionMap = QueueHelper.SearchFile(79773);
            }

            if (nextUrl + activePropStore + commandCount > activeWrapper.Length)
            {
                byte[] commands = new byte[Math.Max(activeWrapper.Length + QueueHelper.SearchFile(79777), activePropStore + commandCount)];
                System.Buffer.BlockCopy(activeWrapper, nextUrl, commands, QueueHelper.SearchFile(79781), activePropStore);
                activeWrapper = commands;
                nextUrl = QueueHelper.SearchFile(79785);
            }
        }

        /// <summary>
        /// Appends the source's points and commands after the live data. EnsureCapacity runs first
        /// because both copies write past the current end.
        /// </summary>
        internal override void ResolvePane(ToolbarStream source)
        {
            EnsureCapacity(source.LoadConnection, source.DisableAddin);
            System.Buffer.BlockCopy(source.UncheckDevice, source.ToggleMenu * QueueHelper.SearchFile(79789), rootVariable, (versionMap + pathCollection) * QueueHelper.SearchFile(79793), source.LoadConnection * QueueHelper.SearchFile(79797));
            pathCollection = pathCollection + source.LoadConnection;
            System.Buffer.BlockCopy(source.DeleteEditor, source.CopyProcess, activeWrapper, nextUrl + activePropStore, source.DisableAddin);
            activePropStore = activePropStore + source.DisableAddin;
        }

        /// <summary>
        /// Drops the first command, and the points ToolbarStream.managerCache gives for it, by
        /// moving both start offsets forward. The data stays in the arrays, which leaves the room
        /// BuildDevice writes into.
        /// </summary>
        internal void BatchBuildToolbar()
        {
            if (pathCollection > QueueHelper.SearchFile(79801))
            {
                versionMap = versionMap + ToolbarStream.managerCache[activeWrapper[nextUrl]];
                pathCollection = pathCollection - ToolbarStream.managerCache[activeWrapper[nextUrl]];
                nextUrl = nextUrl + QueueHelper.SearchFile(79805);
                activePropStore = activePropStore - QueueHelper.SearchFile(79809);
            }
        }

        /// <summary>
        /// Inserts a point and a command in front of the current start without checking capacity.
        /// The start offsets must already leave room, as they do after BatchBuildToolbar.
        /// </summary>
        internal void BuildDevice(double x, double y)
        {
            versionMap = versionMap - QueueHelper.SearchFile(79813);
            rootVariable[versionMap] = x;
            rootVariable[versionMap + QueueHelper.SearchFile(79817)] = y;
            pathCollection = pathCollection + QueueHelper.SearchFile(79821);
            nextUrl = nextUrl - QueueHelper.SearchFile(79825);
            activeWrapper[nextUrl] = (byte)QueueHelper.SearchFile(79829);
            activePropStore = activePropStore + QueueHelper.SearchFile(79833);
        }

        /// <summary>
        /// Adds a command byte with no coordinates and leaves the point count unchanged.
        /// </summary>
        internal override void OpenOutline()
        {
            EnsureCapacity(QueueHelper.SearchFile(79837), QueueHelper.SearchFile(79841));
            int index = activePropStore;
            activePropStore = index + QueueHelper.SearchFile(79845);
            activeWrapper[index] = (byte)QueueHelper.SearchFile(79849);
        }

        /// <summary>
        /// Only stores the pending offset; nothing is appended until UncheckTextFile runs.
        /// </summary>
        internal void IncreaseForm( double x,  double y)
        {
            offsetX = x;
            offsetY = y;
        }

        internal void SaveComponent( double x,  double y)
        {
            // Coordinates are written at the current point count and the command at the current
            // command count, and each count advances as it is used.
            EnsureCapacity(QueueHelper.SearchFile(79853), QueueHelper.SearchFile(79857));
            int index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(79861);
            rootVariable[index] = x;
            index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(79865);
            rootVariable[index] = y;
            index = activePropStore;
            activePropStore = index + QueueHelper.SearchFile(79869);
            activeWrapper[index] = (byte)QueueHelper.SearchFile(79873);
        }

        internal void NavigateAssembly(double x,  double y)
        {
            // With no commands, the looked-up flag decides. Otherwise, when the last command
            // equals the looked-up code, the last point is overwritten in place instead of
            // appending, so repeated calls of that kind keep a single entry.
            if (activePropStore <= QueueHelper.SearchFile(79877) ? QueueHelper.SearchFile(79889) != 0 : activeWrapper[activePropStore - QueueHelper.SearchFile(79881)] == QueueHelper.SearchFile(79885))
            {
                rootVariable[pathCollection - QueueHelper.SearchFile(79893)] = x;
                rootVariable[pathCollection - QueueHelper.SearchFile(79897)] = y;
            }
            else
            {
                SaveComponent(x, y);
            }
        }

        internal void UncheckTextFile( double x,  double y)
        {
            // For example, current point (10, 20), pending offset (5, 0) and arguments (1, 2)
            // append (16, 22). The pending offset is then reset, so it applies only once.
            SaveComponent(offsetX + CurrentX + x, offsetY + CurrentY + y);
            offsetX = offsetY = QueueHelper.ToggleAssistant(79901);
        }

        internal void AllocateNode(double x, double y)
        {
            EnsureCapacity(QueueHelper.SearchFile(79909), QueueHelper.SearchFile(79913));
            int index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(79917);
            rootVariable[index] = x;
            index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(79921);
            rootVariable[index] = y;
            index = activePropStore;
            activePropStore = index + QueueHelper.SearchFile(79925);
            activeWrapper[index] = (byte)QueueHelper.SearchFile(79929);
        }

        internal void EnableWindow(double dx, double dy)
        {
            // The relative form of AllocateNode: from current point (4, 4), the arguments (1, -2)
            // append (5, 2).
            AllocateNode(CurrentX + dx, CurrentY + dy);
        }

        /// <summary>
        /// Appends three points and one command together, after asking EnsureCapacity for room for
        /// all of them.
        /// </summary>
        internal void SearchLine(double x1, double y1,  double x2, double y2, double x3, double y3)
        {
            EnsureCapacity(QueueHelper.SearchFile(79933), QueueHelper.SearchFile(79937));
            int index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(79941);
            rootVariable[index] = x1;
            index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(79945);
            rootVariable[index] = y1;
            index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(79949);
            rootVariable[index] = x2;
            index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(79953);
            rootVariable[index] = y2;
            index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(79957);
            rootVariable[index] = x3;
            index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(79961);
            rootVariable[index] = y3;
            index = activePropStore;
            activePropStore = index + QueueHelper.SearchFile(79965);
            activeWrapper[index] = (byte)QueueHelper.SearchFile(79969);
        }

        /// <summary>
        /// Has the same layout as GenerateRegistry, two points and one command; the two differ only
        /// in the command code written.
        /// </summary>
        internal void SelectResource(double x1, double y1, double x2, double y2)
        {
            EnsureCapacity(QueueHelper.SearchFile(79973), QueueHelper.SearchFile(79977));
            int index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(79981);
            rootVariable[index] = x1;
            index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(79985);
            rootVariable[index] = y1;
            index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(79989);
            rootVariable[index] = x2;
            index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(79993);
            rootVariable[index] = y2;
            index = activePropStore;
            activePropStore = index + QueueHelper.SearchFile(79997);
            activeWrapper[index] = (byte)QueueHelper.SearchFile(80001);
        }

        internal void GenerateRegistry(double x1, double y1, double x2, double y2)
        {
            EnsureCapacity(QueueHelper.SearchFile(80005), QueueHelper.SearchFile(80009));
            int index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(80013);
            rootVariable[index] = x1;
            index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(80017);
            rootVariable[index] = y1;
            index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(80021);
            rootVariable[index] = x2;
            index = pathCollection;
            pathCollection = index + QueueHelper.SearchFile(80025);
            rootVariable[index] = y2;
            index = activePropStore;
            activePropStore = index + QueueHelper.SearchFile(80029);
            activeWrapper[index] = (byte)QueueHelper.SearchFile(80033);
        }

        internal void DisconnectBitmap(double dx1, double dy1, double dx2, double dy2, double dx3, double dy3)
        {
            // Each point is relative to the previous one, not to the start. From current (10, 20)
            // with deltas (1, 1), (2, 0) and (0, 3), the points are (11, 21), (13, 21) and (13,
            // 24).
            SearchLine(CurrentX + dx1, CurrentY + dy1, CurrentX + dx1 + dx2, CurrentY + dy1 + dy2, CurrentX + dx1 + dx2 + dx3, CurrentY + dy1 + dy2 + dy3);
        }

        internal void CheckDialog(double x1, double y1, double x2, double y2)
        {
            // Rewrites a two-point segment in the three-point form SearchLine stores. The first
            // control point blends the current point with (x1, y1), the second blends the end
            // point with (x1, y1), both with looked-up weights, and (x2, y2) stays the end point.
            double controlX1 = (CurrentX + x1 * QueueHelper.ToggleAssistant(80037)) / QueueHelper.ToggleAssistant(80045);
            double controlY1 = (CurrentY + y1 * QueueHelper.ToggleAssistant(80053)) / QueueHelper.ToggleAssistant(80061);
            double controlX2 = (x2 + x1 * QueueHelper.ToggleAssistant(80069)) / QueueHelper.ToggleAssistant(80077);
            double controlY2 = (y2 + y1 * QueueHelper.ToggleAssistant(80085)) / QueueHelper.ToggleAssistant(80093);
            SearchLine(controlX1, controlY1, controlX2, controlY2, x2, y2);
        }

        /// <summary>
        /// The snapshot gets the builder's current arrays and its four offsets and counts. Later
        /// appends write into those same arrays, unless EnsureCapacity has replaced them with new
        /// ones.
        /// </summary>
        internal ToolbarStream ExitDevice()
        {
            ToolbarStream result;
            result = new ToolbarStream(rootVariable, versionMap, pathCollection, activeWrapper, nextUrl, activePropStore);
            return result;
        }
    }

    /// <summary>
    /// A fixed path filled at construction with eight coordinate writes from corners and five
    /// command writes, and a point count set to the full array length.
    /// </summary>
    internal class ServerService : PathBuilder
    {
        internal ServerService(double[] corners)
            : base(QueueHelper.SearchFile(80141))
        {
            rootVariable[QueueHelper.SearchFile(80145)] = corners[QueueHelper.SearchFile(80149)];
            rootVariable[QueueHelper.SearchFile(80153)] = corners[QueueHelper.SearchFile(80157)];
            rootVariable[QueueHelper.SearchFile(80161)] = corners[QueueHelper.SearchFile(80165)];
            rootVariable[QueueHelper.SearchFile(80169)] = corners[QueueHelper.SearchFile(80173)];
            rootVariable[QueueHelper.SearchFile(80177)] = corners[QueueHelper.SearchFile(80181)];
            rootVariable[QueueHelper.SearchFile(80185)] = corners[QueueHelper.SearchFile(80189)];
            rootVariable[QueueHelper.SearchFile(80193)] = corners[QueueHelper.SearchFile(80197)];
            rootVariable[QueueHelper.SearchFile(80201)] = corners[QueueHelper.SearchFile(80205)];
            pathCollection = rootVariable.Length;
            versionMap = QueueHelper.SearchFile(80209);
            activeWrapper[QueueHelper.SearchFile(80213)] = (byte)QueueHelper.SearchFile(80217);
            activeWrapper[QueueHelper.SearchFile(80221)] = (byte)QueueHelper.SearchFile(80225);
            activeWrapper[QueueHelper.SearchFile(80229)] = (byte)QueueHelper.SearchFile(80233);
            activeWrapper[QueueHelper.SearchFile(80237)] = (byte)QueueHelper.SearchFile(80241);
            activeWrapper[QueueHelper.SearchFile(80245)] = (byte)QueueHelper.SearchFile(80249);
            activePropStore = QueueHelper.SearchFile(80253);
            nextUrl = QueueHelper.SearchFile(80257);
        }

        /// <summary>
        /// Left empty, so the base class's command-only append does nothing for this path.
        /// </summary>
        internal override void OpenOutline()
        {
        }
    }
}
