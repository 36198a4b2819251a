/*
 * MethodService keeps per-level state on the inherited messageAvailable stack and fills the top
 * entry from parsed document objects. Both constructors swap the top entry for a TreeNodeManager;
 * the second takes it from a small pool. ViewOptions and DeleteControl resolve an object by name
 * through the shared nodeLength cache and set kind-dependent fields. ConnectImage builds a
 * ViewOptions with a layout, CopyMethod feeds byte and number data into the top TreeNodeManager
 * before handing it to linePosition, and PrintProject folds EnableMemory results into one flag.
 * DirectoryContext is a settings holder whose paired numeric setters keep two copies of each value
 * in step.
 */
using System;
using System.Collections.Generic;
namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class MethodService : FunctionProvider
    {
        /// <summary>
        /// Backing store for the ChangeFunction property; protected, so derived classes can read it
        /// without the property.
        /// </summary>
        protected DriveResolver valuesCache;

        private int containerHandle;
        private Stack<bool> outputHandle;
        private bool captionToken;
        /// <summary>
        /// Pool of reusable TreeNodeManager objects: InsertActivity pops from it before it creates
        /// a new one.
        /// </summary>
        private Stack<TreeNodeManager> outputInitialized;
        private double[] valuesCount;
        /// <summary>
        /// OptionsList shared with queryHeader; SearchDockingPane may re-link queryHeader to it and
        /// clear its FindStore.
        /// </summary>
        private OptionsList propStoreAvailable;
        private DialogInvoker queryHeader;
        private DialogInvoker currentColor;
        private string messageMap;
        /// <summary>
        /// Chooses the branch in SearchDockingPane: true builds a fresh DialogInvoker, false resets
        /// and reuses the existing one.
        /// </summary>
        private bool managerID;
        /// <summary>
        /// Passed to DatabaseEditor.ToggleCommand and ViewOptions.SortToolbar, so one value governs
        /// every object built from parsed entries.
        /// </summary>
        private int propStoreCount;
        private List<PaneOptions> rootName;
        private int namesToken;
        private int activeUserData;
        private MethodStack syncObjectEnabled;
        private ActivatorSite activeCancel;
        /// <summary>
        /// Name-to-object cache shared by ViewOptions and DeleteControl. A null result is stored as
        /// well, so a failed lookup for a name is not retried.
        /// </summary>
        private Dictionary<string, DatabaseEditor> nodeLength = new Dictionary<string, DatabaseEditor>();
        private Dictionary<string, object> wrapperInstance = new Dictionary<string, object>();
        /// <summary>
        /// Holds the caller's dictionary reference, not a copy, so later changes by the caller are
        /// visible here.
        /// </summary>
        private Dictionary<long, object> uriInitialized;
        private ProjectEditor activeLog;
        private Server lastReason;

        internal MethodSettings userDataPosition;
        internal BookmarkProvider fontAvailable;
        internal SymbolDictionary firstId;
        internal BuilderTree currentVersion;
        internal ProjectSet valuesMap;
        internal SelectionTree activeWrapper;
        internal ServerSerializer syncObjectToken;
        internal NodeConverter messageToken;
        internal ComponentSite optionsDisposed;
        internal AssistantList dataPosition;
        internal XmlFileContext wrapperID;
        internal XmlFileContext logList;
        internal StubAttribute rootFont;
        internal BitmapDesigner lineCache;
        /// <summary>
        /// Receives the top TreeNodeManager at the end of CopyMethod; it is dereferenced there
        /// without a check, so it must be assigned first.
        /// </summary>
        internal ActivityService linePosition;

        /// <summary>
        /// Builds the object from raw bytes: the top stack entry becomes a blank TreeNodeManager,
        /// and the numeric settings come from FileStream.ProcessOutline lookups.
        /// </summary>
        internal MethodService(
            Dictionary<long, object> wrapperSet,
            int colorInitialized,
            List<PaneOptions> childCaption,
            byte[] idInstance,
            ActivatorSite currentCategory,
            MethodStack containerHandle,
            bool outputInitialized,
            int rootName)
            : base(null, idInstance)
        {
            // A fresh Guid string per instance, so two objects built from the same arguments still
            // differ in this field.
            this.messageMap = Guid.NewGuid().ToString();
            // Pop then Push replaces the top entry in place, leaving the stack depth as the base
            // constructor set it.
            this.messageAvailable.Pop();
            this.messageAvailable.Push(new TreeNodeManager());

            this.propStoreAvailable = new OptionsList
            {
                AddPage = (byte)FileStream.ProcessOutline(55685),
                DisableVector = new double[FileStream.ProcessOutline(55689)]
            };

            // queryHeader wraps the same OptionsList instance that propStoreAvailable holds, so
            // changes through either are seen by both.
            this.queryHeader = new DialogInvoker(this.propStoreAvailable);
            this.uriInitialized = wrapperSet;

            valuesCount = new double[FileStream.ProcessOutline(55693)];
            namesToken = FileStream.ProcessOutline(55697);
            activeUserData = FileStream.ProcessOutline(55701);
            lastReason = (Server)FileStream.ProcessOutline(55705);

            this.containerHandle = colorInitialized;
            this.rootName = childCaption;
            this.activeCancel = currentCategory;
            this.syncObjectEnabled = containerHandle;
            this.outputHandle = new Stack<bool>();
            this.captionToken = FileStream.ProcessOutline(55709) != 0;
            this.managerID = outputInitialized;
            // The pool is only created here, after the stack work; this constructor does not call
            // InsertActivity.
            this.outputInitialized = new Stack<TreeNodeManager>();
            this.propStoreCount = rootName;
        }

        /// <summary>
        /// Builds the object from an existing TreeNodeManager: the top entry becomes a pooled copy
        /// loaded from it, and namesToken and activeUserData are copied from it instead of looked
        /// up.
        /// </summary>
        internal MethodService(
            TreeNodeManager wrapperSet,
            Dictionary<long, object> colorInitialized,
            int childCaption,
            List<PaneOptions> idInstance,
            byte[] currentCategory,
            ActivatorSite containerHandle,
            MethodStack outputInitialized,
            bool rootName,
            int managerID)
            : base(null, wrapperSet, currentCategory)
        {
            // Created first because InsertActivity, called on the next lines, reads
            // outputInitialized.Count; moving this line later would throw a
            // NullReferenceException.
            this.outputInitialized = new Stack<TreeNodeManager>();
            this.messageMap = Guid.NewGuid().ToString();
            this.messageAvailable.Pop();
            this.messageAvailable.Push(InsertActivity(wrapperSet));

            this.propStoreAvailable = new OptionsList
            {
                AddPage = (byte)FileStream.ProcessOutline(55713),
                DisableVector = new double[FileStream.ProcessOutline(55717)]
            };

            this.queryHeader = new DialogInvoker(this.propStoreAvailable);
            this.uriInitialized = colorInitialized;

            valuesCount = new double[FileStream.ProcessOutline(55721)];
            // Unlike the first constructor, these two values come from the template, so
            // DisconnectDevice and JoinVector start equal to its JoinVector and InsertFile.
            namesToken = wrapperSet.JoinVector;
            activeUserData = wrapperSet.InsertFile;
            lastReason = (Server)FileStream.ProcessOutline(55725);

            this.containerHandle = childCaption;
            this.rootName = idInstance;
            this.activeCancel = containerHandle;
            this.syncObjectEnabled = outputInitialized;
            this.outputHandle = new Stack<bool>();
            this.captionToken = FileStream.ProcessOutline(55729) != 0;
            this.managerID = rootName;
            this.propStoreCount = managerID;
        }

        internal int DisconnectDevice
        {
            get { return this.namesToken; }
            set { this.namesToken = value; }
        }

        internal int JoinVector
        {
            get { return this.activeUserData; }
            set { this.activeUserData = value; }
        }

        internal DriveResolver ChangeFunction
        {
            get { return valuesCache; }
            set { valuesCache = value; }
        }

        internal Server RemoveActivator
        {
            get { return lastReason; }
            set { lastReason = value; }
        }

        /// <summary>
        /// Returns a TreeNodeManager loaded from the template. When the pool's Count equals the
        /// ProcessOutline threshold, a new one is made; otherwise the top pooled object is popped.
        /// Either way ReplaceGroup copies the template's state into it before it is returned.
        /// </summary>
        private TreeNodeManager InsertActivity(TreeNodeManager wrapperSet)
        {
            TreeNodeManager holder;
            if (outputInitialized.Count == FileStream.ProcessOutline(53741))
            {
                holder = new TreeNodeManager();
            }
            else
            {
                holder = outputInitialized.Pop();
            }

            holder.ReplaceGroup(wrapperSet);
            return holder;
        }

        /// <summary>
        /// Rebuilds or resets queryHeader. With managerID set, a new DialogInvoker over a new
        /// OptionsList replaces it and propStoreAvailable is untouched. Otherwise the existing
        /// invoker is pointed back at propStoreAvailable, that options object's FindStore is
        /// cleared, and two counters are set before FindStore() is called, so the call sees the new
        /// values.
        /// </summary>
        private void SearchDockingPane()
        {
            if (managerID)
            {
                var options = new OptionsList
                {
                    AddPage = (byte)FileStream.ProcessOutline(53745),
                    DisableVector = new double[FileStream.ProcessOutline(53749)]
                };

                this.queryHeader = new DialogInvoker(options);
            }
            else
            {
                this.queryHeader.ResolveControl = this.propStoreAvailable;
                this.queryHeader.AddPage = this.propStoreAvailable;
                this.propStoreAvailable.FindStore = null;
                this.queryHeader.outputInitialized = FileStream.ProcessOutline(53753);
                this.queryHeader.containerHandle = FileStream.ProcessOutline(53757);
                this.queryHeader.FindStore();
            }
        }

        /// <summary>
        /// Overrides the base member with an empty body, so calls on this type have no effect.
        /// </summary>
        public override void ListEditor()
        {
        }

        /// <summary>
        /// Resolves the object for a named entry into the top holder's ConnectView. The order is:
        /// cached value, then one of four fixed types chosen by name, then an object built from the
        /// ActionLayout lookup. It then sets ClearOptions and ReducePath from the object's
        /// RebuildMethod and caches the result under the name.
        /// </summary>
        private void ViewOptions(ConditionCollection wrapperSet)
        {
            // Peek leaves the stack unchanged; only the current top entry is filled, so the stack
            // must not be empty.
            ClientList holder = this.messageAvailable.Peek();
            if (nodeLength.ContainsKey(wrapperSet.CopyComponent))
            {
                holder.ConnectView = nodeLength[wrapperSet.CopyComponent];
            }
            else if (wrapperSet.CopyComponent == DeploymentProvider.FindCondition(15887))
            {
                holder.ConnectView = new PathProvider();
            }
            else if (wrapperSet.CopyComponent == DeploymentProvider.FindCondition(15908))
            {
                holder.ConnectView = new OptionsResolver();
            }
            else if (wrapperSet.CopyComponent == DeploymentProvider.FindCondition(15864))
            {
                holder.ConnectView = new ComponentManager();
            }
            else if (wrapperSet.CopyComponent == DeploymentProvider.FindCondition(15931))
            {
                holder.ConnectView = new RegistryOptions(null);
            }
            else
            {
                // windowSet must be an ActionLayout here; otherwise the as-cast yields null and
                // the call throws.
                ServerCollection lookup = (windowSet as ActionLayout).IncreaseControl(wrapperSet);
                holder.ConnectView = DatabaseEditor.ToggleCommand(lookup, propStoreCount);
            }

            if (holder.ConnectView != null)
            {
                // Case labels are offsets from a ProcessOutline base. For example, an offset of 1
                // gives the same name string as the OptionsResolver branch and a one-element-set
                // array. Cases 0 and 4 share the PathProvider name and cases 2 and 3 the
                // ComponentManager name. Offset 5 and any unlisted value leave ClearOptions and
                // ReducePath as they were.
                switch ((int)holder.ConnectView.RebuildMethod - FileStream.ProcessOutline(55165))
                {
                    case 0:
                    case 4:
                        holder.ClearOptions = DeploymentProvider.FindCondition(15887);
                        holder.ReducePath = new double[FileStream.ProcessOutline(55169)];
                        break;
                    case 1:
                        holder.ClearOptions = DeploymentProvider.FindCondition(15908);
                        double[] viewPath = new double[FileStream.ProcessOutline(55173)];
                        viewPath[FileStream.ProcessOutline(55177)] = FileStream.AllocateMenu(55181);
                        holder.ReducePath = viewPath;
                        break;
                    case 2:
                    case 3:
                        holder.ClearOptions = DeploymentProvider.FindCondition(15864);
                        holder.ReducePath = new double[FileStream.ProcessOutline(55189)];
                        break;
                    // The object must be a ViewSettings when the offset is 7, or the cast throws
                    // InvalidCastException.
                    case 7:
                        ((ViewSettings)holder.ConnectView).ClearPage();
                        break;
                    case 6:
                        // For this kind the array depends on the RebuildMethod of the object's
                        // OpenPartition; if none of the three values match, ReducePath keeps its
                        // previous value.
                        var dbContext = (DomainContext)holder.ConnectView;

                        if ((int)dbContext.OpenPartition.RebuildMethod == FileStream.ProcessOutline(55193))
                        {
                            holder.ReducePath = new double[FileStream.ProcessOutline(55197)];
                        }
                        else if ((int)dbContext.OpenPartition.RebuildMethod == FileStream.ProcessOutline(55201))
                        {
                            double[] partitionPath = new double[FileStream.ProcessOutline(55205)];
                            partitionPath[FileStream.ProcessOutline(55209)] = FileStream.AllocateMenu(55213);
                            holder.ReducePath = partitionPath;
                        }
                        else if ((int)dbContext.OpenPartition.RebuildMethod == FileStream.ProcessOutline(55221))
                        {
                            holder.ReducePath = new double[FileStream.ProcessOutline(55225)];
                        }

                        break;
                }
            }

            // Runs even when ConnectView is null, so the name is cached either way and later calls
            // skip the construction above.
            nodeLength[wrapperSet.CopyComponent] = holder.ConnectView;
        }

        /// <summary>
        /// Does the same work as ViewOptions for the OrderAssembly, DeployFile and UpdateTextFile
        /// fields. Both methods share nodeLength, so a name first resolved by either method returns
        /// the same object here.
        /// </summary>
        private void DeleteControl(ConditionCollection wrapperSet)
        {
            ClientList holder = this.messageAvailable.Peek();
            if (nodeLength.ContainsKey(wrapperSet.CopyComponent))
            {
                holder.OrderAssembly = nodeLength[wrapperSet.CopyComponent];
            }
            else if (wrapperSet.CopyComponent == DeploymentProvider.FindCondition(15931))
            {
                holder.OrderAssembly = new RegistryOptions(null);
            }
            else if (wrapperSet.CopyComponent == DeploymentProvider.FindCondition(15887))
            {
                holder.OrderAssembly = new PathProvider();
            }
            else if (wrapperSet.CopyComponent == DeploymentProvider.FindCondition(15908))
            {
                holder.OrderAssembly = new OptionsResolver();
            }
            else if (wrapperSet.CopyComponent == DeploymentProvider.FindCondition(15864))
            {
                holder.OrderAssembly = new ComponentManager();
            }
            else
            {
                ServerCollection lookup = (windowSet as ActionLayout).IncreaseControl(wrapperSet);
                holder.OrderAssembly = DatabaseEditor.ToggleCommand(lookup, propStoreCount);
            }

            if (holder.OrderAssembly != null)
            {
                // Same offset scheme as in ViewOptions, with its own ProcessOutline base; unlisted
                // offsets leave DeployFile and UpdateTextFile unchanged.
                switch ((int)holder.OrderAssembly.RebuildMethod - FileStream.ProcessOutline(55229))
                {
                    case 0:
                    case 4:
                        holder.DeployFile = DeploymentProvider.FindCondition(15887);
                        holder.UpdateTextFile = new double[FileStream.ProcessOutline(55233)];
                        break;
                    case 1:
                        holder.DeployFile = DeploymentProvider.FindCondition(15908);
                        double[] viewFile = new double[FileStream.ProcessOutline(55237)];
                        viewFile[FileStream.ProcessOutline(55241)] = FileStream.AllocateMenu(55245);
                        holder.UpdateTextFile = viewFile;
                        break;
                    case 2:
                    case 3:
                        holder.DeployFile = DeploymentProvider.FindCondition(15864);
                        holder.UpdateTextFile = new double[FileStream.ProcessOutline(55253)];
                        break;
                    case 7:
                        ((ViewSettings)holder.OrderAssembly).ClearPage();
                        break;
                    case 6:
                        var dbContext = (DomainContext)holder.OrderAssembly;

                        if ((int)dbContext.OpenPartition.RebuildMethod == FileStream.ProcessOutline(55257))
                        {
                            holder.UpdateTextFile = new double[FileStream.ProcessOutline(55261)];
                        }
                        else if ((int)dbContext.OpenPartition.RebuildMethod == FileStream.ProcessOutline(55265))
                        {
                            double[] partitionFile = new double[FileStream.ProcessOutline(55269)];
                            partitionFile[FileStream.ProcessOutline(55273)] = FileStream.AllocateMenu(55277);
                            holder.UpdateTextFile = partitionFile;
                        }
                        else if ((int)dbContext.OpenPartition.RebuildMethod == FileStream.ProcessOutline(55285))
                        {
                            holder.UpdateTextFile = new double[FileStream.ProcessOutline(55289)];
                        }

                        break;
                }
            }

            // Writes even a null result, matching ViewOptions.
            nodeLength[wrapperSet.CopyComponent] = holder.OrderAssembly;
        }

        /// <summary>
        /// Gets the MethodStack for the entry from the ActionLayout in windowSet and passes it to
        /// the overload below.
        /// </summary>
        private ViewOptions ConnectImage(ClientList wrapperSet, ConditionCollection colorInitialized)
        {
            MethodStack stack = (windowSet as ActionLayout).ReplaceDevice(colorInitialized);
            return ConnectImage(wrapperSet, stack);
        }

        /// <summary>
        /// Builds a ViewOptions from a dictionary. If an optionsInstance entry is present, an
        /// AspectFactory under lastFont supplies six numbers for a TextFileLayout, and the search
        /// moves into the lastContainer entry. It returns null when the input is null, the nested
        /// entry is not a MethodStack, or SortToolbar returns null.
        /// </summary>
        private ViewOptions ConnectImage(ClientList wrapperSet, MethodStack colorInitialized)
        {
            ViewOptions result = null;
            TextFileLayout location = null;

            if (colorInitialized != null)
            {
                if (colorInitialized[ActivitySite.optionsInstance] != null)
                {
                    AspectFactory pnScope = colorInitialized[ActivitySite.lastFont] as AspectFactory;
                    if (pnScope != null)
                    {
                        // The converted array must have at least as many elements as the largest
                        // of the six indices read below.
                        double[] nodePos = OutlineConverter.FindCondition(pnScope);
                        location = new TextFileLayout(
                            nodePos[FileStream.ProcessOutline(55293)],
                            nodePos[FileStream.ProcessOutline(55297)],
                            nodePos[FileStream.ProcessOutline(55301)],
                            nodePos[FileStream.ProcessOutline(55305)],
                            nodePos[FileStream.ProcessOutline(55309)],
                            nodePos[FileStream.ProcessOutline(55313)]);
                    }

                    // Replaces the input with the nested container; if that entry is missing or of
                    // another type, the variable becomes null and no result is built.
                    colorInitialized = colorInitialized[ActivitySite.lastContainer] as MethodStack;
                }

                if (colorInitialized != null)
                {
                    result = GARSALIX.Applications.PDFXplorer.ViewOptions.SortToolbar(colorInitialized, this.propStoreCount);
                }
            }

            if (result != null)
            {
                if (location != null)
                {
                    // Both properties get the same TextFileLayout instance, so a change made
                    // through one is visible through the other.
                    result.OrderClient = location;
                    result.UpdateAction = location;
                }
                else
                {
                    // Without an explicit layout, OrderClient gets a default layout and
                    // UpdateAction one built from the holder's RegisterReference.
                    result.OrderClient = new TextFileLayout();
                    result.UpdateAction = new TextFileLayout(wrapperSet.RegisterReference);
                }
            }

            return result;
        }

        /// <summary>
        /// Loads one parsed object into the top TreeNodeManager and then passes it to linePosition.
        /// A list-kind object is walked element by element; a single queue-kind object goes
        /// straight to FormatMenu. Any other kind adds nothing but is still handed on. If
        /// DisableQueue is null, the method returns before resetting LoadGroup or invoking
        /// linePosition.
        /// </summary>
        private void CopyMethod(ServerCollection wrapperSet)
        {
            // The top entry must be a TreeNodeManager; otherwise the as-cast gives null and the
            // next line throws.
            TreeNodeManager holder = messageAvailable.Peek() as TreeNodeManager;
            if (holder.DisableQueue == null)
            {
                return;
            }

            // A new list on every call, so entries from an earlier call are discarded.
            holder.LoadGroup = new List<PluginLoader>();

            if ((int)wrapperSet.EnableMemory == FileStream.ProcessOutline(55337))
            {
                AspectFactory aspect = wrapperSet as AspectFactory;
                for (int i = FileStream.ProcessOutline(55341); i < aspect.GeneratePlugin; i += FileStream.ProcessOutline(55361))
                {
                    if ((int)aspect[i].EnableMemory == FileStream.ProcessOutline(55345))
                    {
                        FormatMenu(holder, (QueueDictionary)aspect[i]);
                    }
                    else if ((int)aspect[i].EnableMemory == FileStream.ProcessOutline(55349))
                    {
                        // Other elements add a scaled number: the element's CopyComponent is
                        // negated and multiplied by ResolveIcon and a fixed factor. For example,
                        // CopyComponent 2 and ResolveIcon 10 give -20 times that factor. Elements
                        // of any other kind are skipped.
                        ResolveBookmark(holder, -((SelectionService)aspect[i]).CopyComponent * holder.ResolveIcon * FileStream.AllocateMenu(55353));
                    }
                }
            }
            else if ((int)wrapperSet.EnableMemory == FileStream.ProcessOutline(55365))
            {
                QueueDictionary queue = wrapperSet as QueueDictionary;
                FormatMenu(holder, queue);
            }

            this.linePosition.Invoke(holder);
        }

        /// <summary>
        /// Walks the byte array of a queue object one token at a time. BuildLine reads a token
        /// starting at start and reports through code how many bytes it used, and LoadDrive maps
        /// the token to a value. Depending on these, RegisterPage and ResolveBookmark are called.
        /// The loop ends only if each BuildLine call reports a positive count.
        /// </summary>
        private void FormatMenu(TreeNodeManager wrapperSet, QueueDictionary colorInitialized)
        {
            byte[] image = colorInitialized.FindAssembly;
            var start = FileStream.ProcessOutline(55369);
            var tsd = FileStream.ProcessOutline(55373);
            var code = FileStream.ProcessOutline(55377);
            var envv = FileStream.ProcessOutline(55381);
            while (start < image.Length)
            {
                tsd = wrapperSet.DisableQueue.QuoteServer.BuildLine(image, start, out code);
                envv = wrapperSet.DisableQueue.QuoteServer.LoadDrive(tsd);
                // Runs RegisterPage when the truth of envv being below a ProcessOutline bound,
                // taken as 1 or 0, equals another lookup value.
                if ((envv < FileStream.ProcessOutline(55385) ? 1 : 0) == FileStream.ProcessOutline(55389))
                {
                    RegisterPage(wrapperSet, envv);
                }
                // When tsd differs from the first lookup value, the test is a fixed flag; when it
                // equals that value, the test is whether code equals a second lookup value.
                if (tsd != FileStream.ProcessOutline(55393) ? FileStream.ProcessOutline(55401) != 0 : code == FileStream.ProcessOutline(55397))
                {
                    ResolveBookmark(wrapperSet, wrapperSet.PublishAddin);
                }
                start += code;
            }
        }

        /// <summary>
        /// Sends one number to UpdateAction. The CheckMenuItem flag decides the slot: when true,
        /// the value times AddControl goes first and a constant second; when false, a constant goes
        /// first and the unscaled value second. For example, a value of 5 with AddControl 2 gives
        /// UpdateAction(10, constant) in the first case.
        /// </summary>
        private void ResolveBookmark(TreeNodeManager wrapperSet, double colorInitialized)
        {
            if (wrapperSet.DisableQueue.CheckMenuItem)
            {
                wrapperSet.ReplaceDevice.UpdateAction(colorInitialized * wrapperSet.AddControl, FileStream.AllocateMenu(55405));
            }
            else
            {
                wrapperSet.ReplaceDevice.UpdateAction(FileStream.AllocateMenu(55413), colorInitialized);
            }
        }

        /// <summary>
        /// Evaluates a condition dictionary to one flag. The tag under lastNode selects either a
        /// single EnableMemory check or a group whose member results are combined by the operator
        /// under timerAvailable. The initial lookup value is returned when syncObjectEnabled is
        /// null, the tag is unknown, no group is found or the operator is unknown.
        /// </summary>
        internal bool PrintProject(MethodStack wrapperSet, ActivatorSite colorInitialized)
        {
            var result = FileStream.ProcessOutline(55577) != 0;

            if (syncObjectEnabled != null)
            {
                var tag = wrapperSet.ClearProject(ActivitySite.lastNode, "");
                if (tag == DeploymentProvider.FindCondition(14343))
                {
                    result = EnableMemory(wrapperSet, colorInitialized);
                }
                else if (tag == DeploymentProvider.FindCondition(14352))
                {
                    AspectFactory cms = wrapperSet[ActivitySite.wrapperInitialized] as AspectFactory;
                    if (cms == null)
                    {
                        // A single MethodStack in place of a list is wrapped into a new
                        // AspectFactory, so the loop below handles both shapes.
                        MethodStack bin = wrapperSet[ActivitySite.wrapperInitialized] as MethodStack;
                        if (bin != null)
                        {
                            cms = new AspectFactory();
                            cms.DisableQueue(bin);
                        }
                    }

                    if (cms != null)
                    {
                        var tmp = new bool[cms.GeneratePlugin];
                        // Every member is evaluated before combining, with no early exit. A member
                        // that is not a MethodStack reaches EnableMemory as null.
                        for (var i = FileStream.ProcessOutline(55581); i < cms.GeneratePlugin; i += FileStream.ProcessOutline(55585))
                        {
                            tmp[i] = EnableMemory(cms[i] as MethodStack, colorInitialized);
                        }

                        // The default passed here is the same string tested in the second branch,
                        // so a missing operator entry is combined with the OR loop.
                        var oper = wrapperSet.ClearProject(ActivitySite.timerAvailable, DeploymentProvider.FindCondition(343513));
                        if (oper == DeploymentProvider.FindCondition(343526))
                        {
                            result = FileStream.ProcessOutline(55589) != 0;
                            for (int index = FileStream.ProcessOutline(55593); index < tmp.Length; index += FileStream.ProcessOutline(55597))
                            {
                                result &= tmp[index];
                            }
                        }
                        else if (oper == DeploymentProvider.FindCondition(343513))
                        {
                            result = FileStream.ProcessOutline(55601) != 0;
                            for (int index = FileStream.ProcessOutline(55605); index < tmp.Length; index += FileStream.ProcessOutline(55609))
                            {
                                result |= tmp[index];
                            }
                        }
                        else if (oper == DeploymentProvider.FindCondition(343539))
                        {
                            result = FileStream.ProcessOutline(55613) != 0;
                            for (int index = FileStream.ProcessOutline(55617); index < tmp.Length; index += FileStream.ProcessOutline(55621))
                            {
                                result |= tmp[index];
                            }
                            // The OR result, as 1 or 0, is compared with a lookup value; the AND
                            // variant at the end of the chain does the same with its AND result.
                            result = (result ? 1 : 0) == FileStream.ProcessOutline(55625);
                        }
                        else if (oper == DeploymentProvider.FindCondition(343554))
                        {
                            result = FileStream.ProcessOutline(55629) != 0;
                            for (int index = FileStream.ProcessOutline(55633); index < tmp.Length; index += FileStream.ProcessOutline(55637))
                            {
                                result &= tmp[index];
                            }
                            result = (result ? 1 : 0) == FileStream.ProcessOutline(55641);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Decides one condition for the given site kind. One site value returns a fixed flag at
        /// once. Otherwise the flag starts from the dictionary's own value and may be overridden in
        /// turn by the display entry and then by a site-specific entry, so the last match wins. For
        /// example, a start of false, a display match on the first string and a later options match
        /// on the second string leave the options lookup's flag.
        /// </summary>
        private bool EnableMemory(MethodStack wrapperSet, ActivatorSite colorInitialized)
        {
            if ((int)colorInitialized == FileStream.ProcessOutline(55645))
            {
                return FileStream.ProcessOutline(55649) != 0;
            }

            var condition = wrapperSet.ClearProject(MenuStream.wrapperSet, "");
            // True exactly when the stored string equals the first of the two strings checked
            // below.
            var ctrl = condition == DeploymentProvider.FindCondition(343569);
            MethodStack propStore = wrapperSet[ActivitySite.queryCache] as MethodStack;
            if (propStore != null)
            {
                MethodStack displaySet = propStore[ActivitySite.firstName] as MethodStack;
                if (displaySet != null)
                {
                    var display = displaySet.ClearProject(ActivitySite.syncObjectList, "");
                    if (display == DeploymentProvider.FindCondition(343569))
                    {
                        ctrl = FileStream.ProcessOutline(55653) != 0;
                    }
                    else if (display == DeploymentProvider.FindCondition(343576))
                    {
                        ctrl = FileStream.ProcessOutline(55657) != 0;
                    }
                }

                // Only two site values read a further override; other sites keep the result from
                // the display entry.
                if ((int)colorInitialized == FileStream.ProcessOutline(55661))
                {
                    MethodStack optionsResult = propStore[ActivitySite.optionsHandle] as MethodStack;
                    if (optionsResult != null)
                    {
                        var optionsMessage = optionsResult.ClearProject(ActivitySite.nextCancel, "");
                        if (optionsMessage == DeploymentProvider.FindCondition(343569))
                        {
                            ctrl = FileStream.ProcessOutline(55669) != 0;
                        }
                        else if (optionsMessage == DeploymentProvider.FindCondition(343576))
                        {
                            ctrl = FileStream.ProcessOutline(55673) != 0;
                        }
                    }
                }
                else if ((int)colorInitialized == FileStream.ProcessOutline(55665))
                {
                    MethodStack pageResult = propStore[ActivitySite.addressSet] as MethodStack;
                    if (pageResult != null)
                    {
                        var pageMessage = pageResult.ClearProject(ActivitySite.keywordsEnabled, "");
                        if (pageMessage == DeploymentProvider.FindCondition(343569))
                        {
                            ctrl = FileStream.ProcessOutline(55677) != 0;
                        }
                        else if (pageMessage == DeploymentProvider.FindCondition(343576))
                        {
                            ctrl = FileStream.ProcessOutline(55681) != 0;
                        }
                    }
                }
            }

            return ctrl;
        }
    }

    /// <summary>
    /// Settings holder in which ClearPage and SortToolbar write two fields each, while
    /// CheckMenuItem and QuoteServer write only the second. For example, setting ClearPage to 3 and
    /// then CheckMenuItem to 5 leaves ClearPage at 3 and CheckMenuItem at 5; setting ClearPage to 4
    /// afterwards resets both to 4.
    /// </summary>
    public class DirectoryContext
    {
        private Dictionary<long, object> wrapperSet;
        /// <summary>
        /// Not set by any constructor; it stays null until EnableCommand is assigned.
        /// </summary>
        private MethodStack colorInitialized;
        private bool childCaption;
        private int idInstance;
        private double currentCategory;
        private double containerHandle;
        private double outputInitialized;
        private double rootName;
        private PartitionSettings managerID;
        private bool propStoreCount;
        private bool syncObjectEnabled;
        private MethodSettings activeCancel;
        private bool outputHandle;
        private bool captionToken;
        private bool messageMap;
        private bool valuesCount;
        private bool queryHeader;
        private Server propStoreAvailable;
        private ActivatorSite currentColor;
        private int activeLog;
        private ProcessResolver namesToken;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool activeUserData;

        /// <summary>
        /// Uses two ProcessOutline numbers for the paired values and no PartitionSettings.
        /// </summary>
        public DirectoryContext() : this(FileStream.AllocateMenu(56185), FileStream.AllocateMenu(56193))
        {
        }

        public DirectoryContext(double wrapperSet, double colorInitialized) : this(wrapperSet, colorInitialized, null)
        {
        }

        public DirectoryContext(double wrapperSet, double colorInitialized, PartitionSettings childCaption)
        {
            this.currentCategory = wrapperSet;
            this.containerHandle = colorInitialized;
            this.outputInitialized = wrapperSet;
            this.rootName = colorInitialized;
            this.managerID = childCaption;
            this.idInstance = FileStream.ProcessOutline(56201);
            this.childCaption = FileStream.ProcessOutline(56205) != 0;
            this.propStoreCount = FileStream.ProcessOutline(56209) != 0;
            this.syncObjectEnabled = FileStream.ProcessOutline(56213) != 0;
            this.outputHandle = FileStream.ProcessOutline(56217) != 0;
            this.captionToken = FileStream.ProcessOutline(56221) != 0;
            this.messageMap = FileStream.ProcessOutline(56225) != 0;
            this.valuesCount = FileStream.ProcessOutline(56229) != 0;
            this.queryHeader = FileStream.ProcessOutline(56233) != 0;
            this.propStoreAvailable = (Server)FileStream.ProcessOutline(56237);
            // A new empty dictionary per instance. SaveClient exposes it without a setter, but
            // callers can still change its contents.
            this.wrapperSet = new Dictionary<long, object>();
            this.activeLog = FileStream.ProcessOutline(56241);
            this.IsViewerContext = FileStream.ProcessOutline(56245) != 0;
            this.currentColor = (ActivatorSite)FileStream.ProcessOutline(56249);
            // Created once here; OpenPartition has no setter, so the same ProcessResolver is
            // returned for the object's lifetime.
            this.namesToken = new ProcessResolver();
        }

        internal Dictionary<long, object> SaveClient
        {
            get { return this.wrapperSet; }
        }

        internal MethodStack EnableCommand
        {
            get { return this.colorInitialized; }
            set { this.colorInitialized = value; }
        }

        internal bool NavigateOptions
        {
            get { return this.childCaption; }
        }

        public int EditDockingPane
        {
            get
            {
                return this.idInstance;
            }
            set
            {
                this.idInstance = value;
                // Every assignment, even of an unchanged value, also resets the flag read by
                // NavigateOptions to this lookup-derived value.
                this.childCaption = FileStream.ProcessOutline(56161) != 0;
            }
        }

        public double ClearPage
        {
            get
            {
                return this.currentCategory;
            }
            set
            {
                this.currentCategory = value;
                this.outputInitialized = value;
            }
        }

        public double SortToolbar
        {
            get
            {
                return this.containerHandle;
            }
            set
            {
                this.containerHandle = value;
                this.rootName = value;
            }
        }

        public double CheckMenuItem
        {
            get
            {
                return this.outputInitialized;
            }
            set
            {
                this.outputInitialized = value;
            }
        }

        public double QuoteServer
        {
            get
            {
                return this.rootName;
            }
            set
            {
                this.rootName = value;
            }
        }

        public PartitionSettings ListDatabase
        {
            get { return this.managerID; }
            set { this.managerID = value; }
        }

        public bool AttachWindow
        {
            get
            {
                return this.propStoreCount;
            }
            set
            {
                this.propStoreCount = value;
            }
        }

        public bool ReplaceWindow
        {
            get
            {
                return this.syncObjectEnabled;
            }
            set
            {
                this.syncObjectEnabled = value;
            }
        }

        public MethodSettings InsertGroup
        {
            get
            {
                return this.activeCancel;
            }
            set
            {
                this.activeCancel = value;
            }
        }

        public bool IncreaseStub
        {
            get
            {
                return this.outputHandle;
            }
            set
            {
                this.outputHandle = value;
            }
        }

        public bool RegisterSymbol
        {
            get
            {
                return this.captionToken;
            }
            set
            {
                this.captionToken = value;
            }
        }

        public bool DisconnectBitmap
        {
            get
            {
                return this.messageMap;
            }
            set
            {
                this.messageMap = value;
            }
        }

        public bool RebuildMethod
        {
            get
            {
                return this.valuesCount;
            }
            set
            {
                this.valuesCount = value;
            }
        }

        public bool ToggleCommand
        {
            get
            {
                return this.queryHeader;
            }
            set
            {
                this.queryHeader = value;
            }
        }

        public Server UnregisterForm
        {
            get
            {
                return this.propStoreAvailable;
            }
            set
            {
                this.propStoreAvailable = value;
            }
        }

        public ActivatorSite DisableDisk
        {
            get { return this.currentColor; }
            set { this.currentColor = value; }
        }

        public int PrintNode
        {
            get
            {
                return this.activeLog;
            }
            set
            {
                // Zero and two lookup values form a listed set whose rejection is a fixed flag.
                // For any other value, rejection depends on whether it equals a third lookup
                // value, compared against another. A rejected value throws
                // ArgumentOutOfRangeException and leaves activeLog unchanged.
                bool listed = value == 0 || value == FileStream.ProcessOutline(56165) || value == FileStream.ProcessOutline(56169);
                bool rejected = listed
                    ? FileStream.ProcessOutline(56181) != 0
                    : (value == FileStream.ProcessOutline(56173) ? 1 : 0) == FileStream.ProcessOutline(56177);
                if (rejected)
                {
                    throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(343846));
                }
                this.activeLog = value;
            }
        }

        public ProcessResolver OpenPartition
        {
            get
            {
                return this.namesToken;
            }
        }

        /// <summary>
        /// Hidden from editor member lists by the attribute; its backing field is likewise hidden
        /// from debugger views.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool IsViewerContext
        {
            get => this.activeUserData;
            set => this.activeUserData = value;
        }
    }
}
