/*
 * Models a PDF annotation that carries an embedded file, and keeps its XML form and drawn
 * appearance in step with its stored state. The payload bytes, timestamps, description and file
 * name sit on a three-level chain reached through lineCache. The colours and fixed entries sit in
 * the CloseAddin dictionary. Setters that change the look call DeployFile, which rebuilds the
 * appearance stream from CloseActivator, SplitComponent and IncreaseDrive. SearchAssistant,
 * SelectToolbar and PublishAddin write the object to XML, and ListClient reads the same attribute
 * keys back. A matching encoding marker lets ListClient decode the payload that PublishAddin
 * wrote.
 */
using System;
using System.Globalization;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    public class RegistryScope : PluginContext
    {
        /// <summary>
        /// These fragments are looked up once, when the type is initialised. DeployFile appends one
        /// group of them to the appearance stream, chosen by the value of IncreaseDrive.
        /// </summary>
        private static string linePosition = DeploymentProvider.FindCondition(551026);

        private static string nodeLength = DeploymentProvider.FindCondition(551228);

        private static string wrapperInstance = DeploymentProvider.FindCondition(551780);

        private static string uriInitialized = DeploymentProvider.FindCondition(552330);

        private static string logPosition = DeploymentProvider.FindCondition(554392);

        private static string nodeToken = DeploymentProvider.FindCondition(555222);

        private static string activeContainer = DeploymentProvider.FindCondition(556956);

        /// <summary>
        /// This is the root of a three-level chain: the BitmapService holds a SymbolConverter in
        /// AllocateMenu, which holds an AspectTable in DetachSolution. The payload, its timestamps
        /// and the file name live on that innermost AspectTable.
        /// </summary>
        private BitmapService lineCache;

        /// <summary>
        /// Builds a new annotation with an empty payload chain, default dictionary entries and both
        /// colour arrays, and then draws its first appearance.
        /// </summary>
        public RegistryScope()
        {
            // The chain is built from the inside out, so every link exists before any property
            // reads it.
            AspectTable eventCached = new AspectTable();
            SymbolConverter properties = new SymbolConverter();
            properties.DetachSolution = eventCached;
            lineCache = new BitmapService();
            lineCache.AllocateMenu = properties;
            // Two dictionary entries get fixed values. The generator entry is then pointed at
            // lineCache's own object, so the dictionary shares the embedded-file description
            // instead of holding a separate copy.
            CloseAddin[ActivitySite.activeWindow] = ActivitySite.valuesAvailable;
            CloseAddin[ActivitySite.wrapperList] = ActivitySite.outputMap;
            CloseAddin[ActivitySite.generator] = lineCache.ProcessOutline;
            // The array size and the index of each slot come from FileStream lookups. Two slots
            // are filled before the array is wrapped in an AspectFactory and stored.
            double[] borderValues = new double[FileStream.ProcessOutline(2415439)];
            borderValues[FileStream.ProcessOutline(2415443)] = FileStream.AllocateMenu(2415447);
            borderValues[FileStream.ProcessOutline(2415455)] = FileStream.AllocateMenu(2415459);
            CloseAddin[ActivitySite.versionDisposed] = new AspectFactory(borderValues);
            // Here FileStream.GenerateLine fills the whole array, and the array is stored under
            // cancelHandle. That is the entry the SplitComponent getter decodes.
            double[] colorValues = new double[FileStream.ProcessOutline(2415467)];
            FileStream.GenerateLine(colorValues, 2415471);
            CloseAddin[ActivitySite.cancelHandle] = new AspectFactory(colorValues);
            ChangeTemplate = FileStream.ProcessOutline(2415496) != 0;
            AddAction = FileStream.ProcessOutline(2415500) != 0;
            OpenImage = FileStream.ProcessOutline(2415504) != 0;
            valuesCache = (IconConverter)FileStream.ProcessOutline(2415508);
            // DeployFile has to run last, because it reads CloseActivator, SplitComponent and
            // IncreaseDrive. Those read the dictionary entries set above, and calling it earlier
            // would draw from missing entries.
            DeployFile(FileStream.ProcessOutline(2415512) != 0);
        }

        /// <summary>
        /// Wraps an existing annotation dictionary; the file specification is rebuilt from that
        /// dictionary when it holds one, otherwise an empty one is created.
        /// </summary>
        internal RegistryScope(MethodStack wrapperSet)
            : base(wrapperSet)
        {
            // Only valuesCache is reset here. Every other setting is inherited from the wrapped
            // dictionary through the base constructor.
            valuesCache = (IconConverter)FileStream.ProcessOutline(2415516);
            // The cast with "as" yields null when the generator entry is absent or has another
            // type. Both cases fall through to a fresh, fully linked chain.
            MethodStack methodStack = wrapperSet[ActivitySite.generator] as MethodStack;
            if (null != methodStack)
            {
                lineCache = new BitmapService(methodStack);
            }
            else
            {
                lineCache = new BitmapService();
                lineCache.AllocateMenu = new SymbolConverter();
                lineCache.AllocateMenu.DetachSolution = new AspectTable();
            }
        }

        public string IncreaseDrive
        {
            get
            {
                // ClearProject reads a dictionary value or falls back to a default. A fixed number
                // of leading characters is dropped before ActivatorScope.GenerateLine converts the
                // rest into the returned string.
                string source = CloseAddin.ClearProject(DeploymentProvider.FindCondition(24762), DeploymentProvider.FindCondition(2002)).Substring(FileStream.ProcessOutline(2414955));
                return ActivatorScope.GenerateLine(source);
            }
        }

        public byte[] GenerateOutline
        {
            get
            {
                byte[] data = null;

                // Each link is checked in turn, so an incomplete chain gives null instead of
                // throwing.
                if (lineCache != null && lineCache.AllocateMenu != null && lineCache.AllocateMenu.DetachSolution != null)
                {
                    data = lineCache.AllocateMenu.DetachSolution.ProcessOutline;
                }

                return data;
            }

            set
            {
                // Any missing link is created on demand. After this, a write always succeeds and
                // the getter sees the stored array.
                if (lineCache == null)
                {
                    lineCache = new BitmapService();
                }

                if (lineCache.AllocateMenu == null)
                {
                    lineCache.AllocateMenu = new SymbolConverter();
                }

                if (lineCache.AllocateMenu.DetachSolution == null)
                {
                    lineCache.AllocateMenu.DetachSolution = new AspectTable();
                }

                lineCache.AllocateMenu.DetachSolution.ProcessOutline = value;
                // Both timestamps are set to the same local time on every write. SelectToolbar
                // later writes them to XML only when they are not DateTime.MinValue.
                lineCache.AllocateMenu.DetachSolution.AllocateStub = DateTime.Now;
                lineCache.AllocateMenu.DetachSolution.AllocateMenu = DateTime.Now;
            }
        }

        public string QuotePage
        {
            get
            {
                return lineCache.DetachSolution;
            }

            set
            {
                // The store is skipped when the new value equals the current one, so unchanged
                // assignments never reach the BitmapService.
                if (value != QuotePage)
                {
                    lineCache.DetachSolution = value;
                }
            }
        }

        public int SearchConnection
        {
            get
            {
                // GenerateOutline returns null when no payload has been stored, so callers must
                // store one before reading this length.
                return GenerateOutline.Length;
            }
        }

        public string FindPath
        {
            get
            {
                return lineCache.AllocateStub;
            }

            set
            {
                // As with QuotePage, the store is skipped when the value is unchanged.
                if (value != FindPath)
                {
                    lineCache.AllocateStub = value;
                }
            }
        }

        public BookmarkSerializer SplitComponent
        {
            get
            {
                BookmarkSerializer targetMode = null;
                // When there is no cancelHandle entry, or it is not an AspectFactory, the result
                // stays null, so the annotation has no second colour.
                AspectFactory vertexID = CloseAddin[ActivitySite.cancelHandle] as AspectFactory;
                if (vertexID != null)
                {
                    double[] vals = vertexID.CloseCondition();
                    // The case is chosen by how many values the array holds beyond a fixed offset.
                    // Zero extra gives a one-value colour, two extra gives a three-byte colour,
                    // and three extra gives a four-value colour. Any other length leaves null.
                    switch (vals.Length - FileStream.ProcessOutline(2414971))
                    {
                        case 0:
                            targetMode = new PluginInvoker(vals[FileStream.ProcessOutline(2414975)]);
                            break;
                        case 2:
                            // Each component is scaled and shifted by constants, and the cast to
                            // byte then truncates the fraction toward zero.
                            targetMode = new VectorService((byte)(FileStream.AllocateMenu(2414979) * vals[FileStream.ProcessOutline(2414987)] + FileStream.AllocateMenu(2414991)), (byte)(FileStream.AllocateMenu(2414999) * vals[FileStream.ProcessOutline(2415007)] + FileStream.AllocateMenu(2415011)), (byte)(FileStream.AllocateMenu(2415019) * vals[FileStream.ProcessOutline(2415027)] + FileStream.AllocateMenu(2415031)));
                            break;
                        case 3:
                            targetMode = new NodeToken(vals[FileStream.ProcessOutline(2415039)], vals[FileStream.ProcessOutline(2415043)], vals[FileStream.ProcessOutline(2415047)], vals[FileStream.ProcessOutline(2415051)]);
                            break;
                    }
                }

                return targetMode;
            }

            set
            {
                if (null != value)
                {
                    // Only three colour-space kinds are accepted. Any other kind throws before the
                    // dictionary is touched, so a rejected value leaves the old colour in place.
                    int colorSpace = (int)value.CheckMenuItem.RebuildMethod;
                    if (colorSpace != FileStream.ProcessOutline(2415055)
                        && colorSpace != FileStream.ProcessOutline(2415059)
                        && colorSpace != FileStream.ProcessOutline(2415063))
                    {
                        throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(550165), DeploymentProvider.FindCondition(550192));
                    }

                    // The colour is stored as its raw component array. The getter rebuilds a
                    // colour object from the array length, not from the original type.
                    double[] cloneFormat = value.QuoteServer;
                    CloseAddin[ActivitySite.cancelHandle] = new AspectFactory(cloneFormat);
                }
                else
                {
                    // Assigning null removes the second colour, and the rebuilt appearance then
                    // skips both SplitComponent blocks in DeployFile.
                    CloseAddin[ActivitySite.cancelHandle] = null;
                }

                // Every assignment, including null, redraws the appearance.
                DeployFile(FileStream.ProcessOutline(2415075) != 0);
            }
        }

        public BookmarkSerializer CloseActivator
        {
            get
            {
                // This default is returned whenever the stored entry is missing or its length
                // matches none of the cases. Unlike SplitComponent, the getter therefore never
                // returns null.
                BookmarkSerializer targetMode = new VectorService((byte)FileStream.ProcessOutline(2415079), (byte)FileStream.ProcessOutline(2415083), (byte)FileStream.ProcessOutline(2415087));
                // This entry is keyed by a looked-up string rather than an ActivitySite field. The
                // setter below writes to the same key.
                AspectFactory vertexID = CloseAddin[DeploymentProvider.FindCondition(550454)] as AspectFactory;
                if (null != vertexID)
                {
                    double[] vals = vertexID.CloseCondition();
                    switch (vals.Length - FileStream.ProcessOutline(2415091))
                    {
                        case 0:
                            targetMode = new PluginInvoker(vals[FileStream.ProcessOutline(2415095)]);
                            break;
                        case 2:
                            targetMode = new VectorService((byte)(FileStream.AllocateMenu(2415099) * vals[FileStream.ProcessOutline(2415107)] + FileStream.AllocateMenu(2415111)), (byte)(FileStream.AllocateMenu(2415119) * vals[FileStream.ProcessOutline(2415127)] + FileStream.AllocateMenu(2415131)), (byte)(FileStream.AllocateMenu(2415139) * vals[FileStream.ProcessOutline(2415147)] + FileStream.AllocateMenu(2415151)));
                            break;
                        case 3:
                            targetMode = new NodeToken(vals[FileStream.ProcessOutline(2415159)], vals[FileStream.ProcessOutline(2415163)], vals[FileStream.ProcessOutline(2415167)], vals[FileStream.ProcessOutline(2415171)]);
                            break;
                    }
                }

                return targetMode;
            }

            set
            {
                // Null is refused because DeployFile always needs this colour, while
                // SplitComponent may be absent.
                if (null == value)
                {
                    throw new ArgumentNullException(DeploymentProvider.FindCondition(550473));
                }

                int colorSpace = (int)value.CheckMenuItem.RebuildMethod;
                if (colorSpace != FileStream.ProcessOutline(2415175)
                    && colorSpace != FileStream.ProcessOutline(2415179)
                    && colorSpace != FileStream.ProcessOutline(2415183))
                {
                    throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(550473), DeploymentProvider.FindCondition(550498));
                }

                double[] cloneFormat = value.QuoteServer;
                CloseAddin[DeploymentProvider.FindCondition(550454)] = new AspectFactory(cloneFormat);
                // The colour array is written before DeployFile runs, so the redraw picks up the
                // new colour.
                DeployFile(FileStream.ProcessOutline(2415195) != 0);
            }
        }

        public override DirectoryConverter ResolveIcon
        {
            get
            {
                return logList;
            }

            set
            {
                // Assigning the current value does nothing. Only a real change rewrites the
                // fontEnabled entry and the rectangle data.
                if (logList != value)
                {
                    logList = value;
                    if (null != logList)
                    {
                        // The appearance is stored wrapped in a MethodStack under currentId, the
                        // same shape that DeployFile produces.
                        MethodStack partDescriptor = new MethodStack();
                        partDescriptor[ActivitySite.currentId] = logList.SortOutline;
                        CloseAddin[ActivitySite.fontEnabled] = partDescriptor;

                        namesToken = FileStream.ProcessOutline(2415203) != 0;

                        // When a ChangeProcess value exists, it takes two values from the new
                        // appearance. The versionDisposed entry is then recomputed, but only when
                        // optionsDisposed is also set.
                        OptionsCollection templates = ChangeProcess;
                        if (templates != null)
                        {
                            templates.GenerateLine = logList.DisableDisk;
                            templates.ReplaceFunction = logList.PrintNode;

                            if (optionsDisposed != null)
                            {
                                DiskQueue queue = AssemblyList.DetachSolution(templates, optionsDisposed);
                                CloseAddin[ActivitySite.versionDisposed] = queue.FindCondition;
                            }
                        }
                    }
                    else
                    {
                        // Clearing the appearance removes its dictionary entry, and ChangeProcess
                        // is left untouched.
                        CloseAddin[ActivitySite.fontEnabled] = null;
                    }
                }
            }
        }

        public EditorAttribute OrderPackage
        {
            get
            {
                OptionsCollection templates = ChangeProcess;
                // The getter copies two values out of ChangeProcess into a new EditorAttribute, so
                // changing the returned object does not change the annotation.
                return (null != templates) ? (new EditorAttribute(ChangeProcess.AllocateStub, ChangeProcess.AllocateMenu)) : null;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(DeploymentProvider.FindCondition(546267));
                }

                // This assigns base.ChangeProcess directly because this class's own ChangeProcess
                // setter always throws. This property is the only route in the class that sets it,
                // and two constant values fill the remaining arguments.
                base.ChangeProcess = new OptionsCollection(value.ProcessOutline, value.DetachSolution, FileStream.AllocateMenu(2415207), FileStream.AllocateMenu(2415215));
            }
        }

        public override OptionsCollection ChangeProcess
        {
            get
            {
                return base.ChangeProcess;
            }

            set
            {
                // Any outside assignment throws. Callers must go through OrderPackage.
                throw new InvalidOperationException(DeploymentProvider.FindCondition(550577));
            }
        }

        internal override void DeployFile(bool wrapperSet)
        {
            // When activeUserData is set, this returns at once, so the existing appearance is kept
            // and no entry is rebuilt.
            if (activeUserData)
            {
                return;
            }

            // filesOpened collects the appearance object's own entries. Its byte content is
            // written into DisposeProcess further down.
            BookmarkStack filesOpened = new BookmarkStack();
            filesOpened[ActivitySite.lastNode] = ActivitySite.sessionMap;
            filesOpened[ActivitySite.activeWindow] = ActivitySite.messageInstance;
            filesOpened[ActivitySite.variableLength] = new SelectionService(FileStream.AllocateMenu(2415223));

            AspectFactory aspect = new AspectFactory();
            aspect.DisableQueue(ActivitySite.versionHandle);

            MethodStack versionCommands = new MethodStack();
            versionCommands[ActivitySite.colorDisposed] = aspect;

            string className = string.Empty;
            // The extra StoreInfo entry and a non-empty className are produced only when
            // AddControl lies in a half-open range, with the lower bound included and the upper
            // bound excluded.
            if (AddControl < FileStream.AllocateMenu(2415231) && AddControl >= FileStream.AllocateMenu(2415239))
            {
                StoreInfo configCtrChoices = new StoreInfo();
                configCtrChoices[ActivitySite.lastNode] = ActivitySite.previousTimer;
                configCtrChoices[ActivitySite.childLog] = new SelectionService(AddControl);
                configCtrChoices[ActivitySite.nodeDisposed] = new SelectionService(AddControl);

                MethodStack insertTarget = new MethodStack();
                insertTarget[DeploymentProvider.FindCondition(547843)] = configCtrChoices;
                versionCommands[ActivitySite.previousTimer] = insertTarget;

                className = DeploymentProvider.FindCondition(547860);
            }

            filesOpened[ActivitySite.parentFont] = versionCommands;
            double[] borderValues = new double[FileStream.ProcessOutline(2415255)];
            borderValues[FileStream.ProcessOutline(2415259)] = FileStream.AllocateMenu(2415263);
            borderValues[FileStream.ProcessOutline(2415271)] = FileStream.AllocateMenu(2415275);
            filesOpened[ActivitySite.logAvailable] = new AspectFactory(borderValues);

            filesOpened.DisposeProcess = new DiskContext();
            // Text is written in a fixed order: className first, then the main colour, then the
            // optional second colour, then the fragments for the current IncreaseDrive value.
            BitmapHelper.FindCondition(filesOpened.DisposeProcess, className);

            // OrderClient returns a size that DisconnectBookmark uses together with the same
            // activeLog when it emits the colour.
            int trackSize = CloseActivator.OrderClient(activeLog, FileStream.ProcessOutline(2415283));
            BitmapHelper.DisconnectBookmark(filesOpened.DisposeProcess, activeLog, FileStream.ProcessOutline(2415287), trackSize, FileStream.ProcessOutline(2415291) != 0);

            // The second colour is emitted only when it exists, so removing it only shortens the
            // stream.
            if (SplitComponent != null)
            {
                trackSize = SplitComponent.OrderClient(activeLog, FileStream.ProcessOutline(2415295));
                BitmapHelper.DisconnectBookmark(filesOpened.DisposeProcess, activeLog, FileStream.ProcessOutline(2415299), trackSize, FileStream.ProcessOutline(2415303) != 0);
            }

            // IncreaseDrive is read once and compared against four known values. The first and
            // fourth branches emit colour data between fixed fragments, the middle two append a
            // single fragment, and any other value appends nothing.
            string iconName = IncreaseDrive;
            if (iconName == DeploymentProvider.FindCondition(550793))
            {
                trackSize = CloseActivator.OrderClient(activeLog, FileStream.ProcessOutline(2415307));
                BitmapHelper.FindCondition(filesOpened.DisposeProcess, linePosition);
                BitmapHelper.DisconnectBookmark(filesOpened.DisposeProcess, activeLog, FileStream.ProcessOutline(2415311), trackSize, FileStream.ProcessOutline(2415315) != 0);
                BitmapHelper.FindCondition(filesOpened.DisposeProcess, nodeLength);
                BitmapHelper.DisconnectBookmark(filesOpened.DisposeProcess, activeLog, FileStream.ProcessOutline(2415319), trackSize, FileStream.ProcessOutline(2415323) != 0);
                if (SplitComponent != null)
                {
                    trackSize = SplitComponent.OrderClient(activeLog, FileStream.ProcessOutline(2415327));
                    BitmapHelper.DisconnectBookmark(filesOpened.DisposeProcess, activeLog, FileStream.ProcessOutline(2415331), trackSize, FileStream.ProcessOutline(2415335) != 0);
                }

                BitmapHelper.FindCondition(filesOpened.DisposeProcess, wrapperInstance);
            }
            else if (iconName == DeploymentProvider.FindCondition(550804))
            {
                BitmapHelper.FindCondition(filesOpened.DisposeProcess, uriInitialized);
            }
            else if (iconName == DeploymentProvider.FindCondition(550823))
            {
                BitmapHelper.FindCondition(filesOpened.DisposeProcess, logPosition);
            }
            else if (iconName == DeploymentProvider.FindCondition(415896))
            {
                trackSize = CloseActivator.OrderClient(activeLog, FileStream.ProcessOutline(2415339));
                BitmapHelper.FindCondition(filesOpened.DisposeProcess, nodeToken);
                BitmapHelper.DisconnectBookmark(filesOpened.DisposeProcess, activeLog, FileStream.ProcessOutline(2415343), trackSize, FileStream.ProcessOutline(2415347) != 0);
                BitmapHelper.FindCondition(filesOpened.DisposeProcess, activeContainer);
            }

            // The finished stream is passed through PathEditor.AddPage, and the returned object
            // replaces the original before it is stored.
            filesOpened.DisposeProcess = PathEditor.AddPage(filesOpened.DisposeProcess);
            filesOpened[ActivitySite.lineID] = ActivitySite.activeUri;

            // Wrapping the appearance under currentId and storing it under fontEnabled gives the
            // same layout that the ResolveIcon setter writes.
            MethodStack filesSaved = new MethodStack();
            filesSaved[ActivitySite.currentId] = filesOpened;
            CloseAddin[ActivitySite.fontEnabled] = filesSaved;

            // logList is replaced directly instead of through ResolveIcon, so the change check and
            // rectangle updates in that setter do not run here.
            logList = new DirectoryConverter(filesOpened);
        }

        protected override bool SearchAssistant(System.Xml.XmlWriter wrapperSet)
        {
            // Only the start element is written here. The returned flag comes from a FileStream
            // lookup rather than from any state.
            wrapperSet.WriteStartElement(DeploymentProvider.FindCondition(550036));
            return FileStream.ProcessOutline(2415351) != 0;
        }

        protected override void SelectToolbar(System.Xml.XmlWriter wrapperSet)
        {
            base.SelectToolbar(wrapperSet);

            // SplitComponent is decoded again on each read, so it is read twice here. The
            // attribute is left out when no second colour is stored.
            if (SplitComponent != null)
            {
                wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550311), SplitComponent.UpdateAction().IncreaseClient());
            }

            wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550838), IncreaseDrive);
            byte[] content = GenerateOutline;
            // When there is no payload, a fixed text is written instead of a length. Here a
            // missing payload is handled rather than throwing as in SearchConnection.
            wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550847), content == null ? DeploymentProvider.FindCondition(1305) : content.Length.ToString());

            // This reads lineCache.AllocateMenu without a null check, so it relies on the middle
            // link of the chain existing.
            if (lineCache.AllocateMenu.DetachSolution != null)
            {
                DateTime started = lineCache.AllocateMenu.DetachSolution.AllocateMenu;
                // DateTime.MinValue stands for an unset time, so unset timestamps are left out
                // instead of being written as that value.
                if (started != DateTime.MinValue)
                {
                    wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550856), MethodLayout.AddPage(started));
                }

                DateTime finished = lineCache.AllocateMenu.DetachSolution.AllocateStub;
                if (finished != DateTime.MinValue)
                {
                    wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550881), MethodLayout.AddPage(finished));
                }

                string description = QuotePage;
                if (!string.IsNullOrEmpty(description))
                {
                    wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550898), description);
                }

                // The file name is written even when it is empty or null. It is the attribute that
                // ListClient reads back into the same field.
                wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550907), lineCache.AllocateMenu.DetachSolution.DetachSolution);
            }
        }

        protected override void PublishAddin(System.Xml.XmlWriter wrapperSet, int colorInitialized)
        {
            base.PublishAddin(wrapperSet, colorInitialized);

            // A child element holds the payload. Its fixed encoding attribute is the marker that
            // ListClient compares against to choose how to decode the content.
            wrapperSet.WriteStartElement(DeploymentProvider.FindCondition(1364));
            wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550924), DeploymentProvider.FindCondition(429172));
            wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550933), DeploymentProvider.FindCondition(550950));

            if (lineCache.AllocateMenu.DetachSolution != null)
            {
                // The bytes come from the stream object, not from GenerateOutline. The length
                // attribute therefore counts what is stored in that stream.
                byte[] sheetToc = lineCache.AllocateMenu.DetachSolution.FindCondition.DisposeProcess.InsertGroup();
                wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550957), sheetToc.Length.ToString());

                string collectorList = string.Empty;
                // The lineID entry is either a single item or an array of items. For the array,
                // each item's text is followed by a separator, so the list ends with one trailing
                // separator.
                ConditionCollection lastCollector = lineCache.AllocateMenu.DetachSolution.FindCondition[ActivitySite.lineID] as ConditionCollection;
                if (lastCollector != null)
                {
                    collectorList = lastCollector.CopyComponent.Substring(FileStream.ProcessOutline(2415359));
                }
                else
                {
                    AspectFactory collectors = lineCache.AllocateMenu.DetachSolution.FindCondition[ActivitySite.lineID] as AspectFactory;
                    if (collectors != null)
                    {
                        // The start, step and trimmed prefix all come from FileStream lookups.
                        // Entries that are not ConditionCollection are skipped without adding a
                        // separator.
                        for (int position = FileStream.ProcessOutline(2415363); position < collectors.GeneratePlugin; position += FileStream.ProcessOutline(2415371))
                        {
                            lastCollector = collectors[position] as ConditionCollection;
                            if (lastCollector != null)
                            {
                                collectorList += lastCollector.CopyComponent.Substring(FileStream.ProcessOutline(2415367)) + DeploymentProvider.FindCondition(401893);
                            }
                        }
                    }
                }

                wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550970), collectorList);

                StringBuilder builder = new StringBuilder();
                // MethodLayout.GenerateLine turns the whole byte range into text in the builder,
                // and that text becomes the child element's content.
                MethodLayout.GenerateLine(sheetToc, FileStream.ProcessOutline(2415375), sheetToc.Length, builder);
                wrapperSet.WriteString(builder.ToString());
            }
            else
            {
                // With no payload chain, only the fixed size marker is written and the element is
                // left empty.
                wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550957), DeploymentProvider.FindCondition(1305));
            }

            wrapperSet.WriteEndElement();
        }

        internal override void ListClient(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode wrapperSet, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache colorInitialized)
        {
            base.ListClient(wrapperSet, colorInitialized);

            string relTargetMode;
            // Each attribute is optional. A missing key leaves the matching property as the base
            // constructor and ListClient's earlier steps set it.
            if (wrapperSet.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(550311)), out relTargetMode))
            {
                // Going through the SplitComponent setter validates the colour space and redraws
                // the appearance, so malformed colour text can throw from here.
                SplitComponent = VectorService.DeployCommand(relTargetMode);
            }

            string clientSetting;
            if (wrapperSet.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(550838)), out clientSetting))
            {
                IncreaseDrive = clientSetting;
            }

            string dateCreated;
            if (wrapperSet.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(550856)), out dateCreated))
            {
                // The dates go to base-class properties, parsed by the same MethodLayout helper
                // family that formatted them in SelectToolbar.
                BatchBuildClient = MethodLayout.DisableVector(dateCreated);
            }

            string dateModified;
            if (wrapperSet.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(550881)), out dateModified))
            {
                FreeToolbar = MethodLayout.DisableVector(dateModified);
            }

            string description;
            if (wrapperSet.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(550898)), out description))
            {
                QuotePage = description;
            }

            string filename;
            if (wrapperSet.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(550907)), out filename))
            {
                // Assumes the file specification chain exists; every constructor sets it up.
                lineCache.AllocateMenu.DetachSolution.DetachSolution = filename;
            }

            // A one-element path is built to select the child element that PublishAddin wrote.
            // When it is missing, the payload and list are left unchanged.
            string[] graphPath = new string[FileStream.ProcessOutline(2415379)];
            graphPath[FileStream.ProcessOutline(2415383)] = DeploymentProvider.FindCondition(1364);
            GARSALIX.Components.PDF4NET.Core.Xml.XmlNode graphNode = wrapperSet.SelectSingleNode(graphPath);
            if (graphNode != null)
            {
                string isPreviewRendered;
                // When the first attribute name gives nothing, a second name is tried. The value
                // found is not used further in this method.
                bool preview = graphNode.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(550924)), out isPreviewRendered);
                if (isPreviewRendered == null)
                {
                    graphNode.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(550983)), out isPreviewRendered);
                }

                string encoding;
                bool encoded = graphNode.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(550933)), out encoding);

                string content = graphNode.Content;
                byte[] buffer = null;

                // When the marker matches PublishAddin's, three substrings are stripped from the
                // content and the remaining characters are parsed into bytes. When the other
                // marker matches, MethodLayout.DetachSolution decodes the whole text. Any other
                // marker leaves buffer null.
                if (encoding == DeploymentProvider.FindCondition(550950))
                {
                    content = content.Replace(DeploymentProvider.FindCondition(28912), string.Empty);
                    content = content.Replace(DeploymentProvider.FindCondition(402012), string.Empty);
                    content = content.Replace(DeploymentProvider.FindCondition(1317), string.Empty);

                    // Integer division drops leftover characters that cannot fill a whole slice,
                    // so a trailing partial slice is ignored.
                    buffer = new byte[content.Length / FileStream.ProcessOutline(2415387)];
                    for (int position = FileStream.ProcessOutline(2415391); position < buffer.Length; position += FileStream.ProcessOutline(2415407))
                    {
                        // byte.TryParse sets the output to zero when it fails, so an unreadable
                        // slice becomes a zero byte and decoding continues.
                        bool valueParsed = byte.TryParse(content.Substring(FileStream.ProcessOutline(2415395) * position, FileStream.ProcessOutline(2415399)), (NumberStyles)FileStream.ProcessOutline(2415403), CultureInfo.InvariantCulture, out buffer[position]);
                    }
                }
                else if (encoding == DeploymentProvider.FindCondition(550992))
                {
                    buffer = MethodLayout.DetachSolution(content);
                }

                // The stream is always replaced, so an element with an unknown encoding empties
                // any payload that was there before.
                lineCache.AllocateMenu.DetachSolution.FindCondition.DisposeProcess = new DiskContext();
                if (buffer != null)
                {
                    // The position is set before Write, so the bytes land at a fixed offset in the
                    // fresh stream.
                    lineCache.AllocateMenu.DetachSolution.FindCondition.DisposeProcess.Position = FileStream.ProcessOutline(2415411);
                    lineCache.AllocateMenu.DetachSolution.FindCondition.DisposeProcess.Write(buffer, FileStream.ProcessOutline(2415415), buffer.Length);
                }

                string buffered;
                if (graphNode.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(550970)), out buffered))
                {
                    AspectFactory chart = new AspectFactory();
                    char[] separators = new char[FileStream.ProcessOutline(2415419)];
                    separators[FileStream.ProcessOutline(2415423)] = (char)FileStream.ProcessOutline(2415427);
                    // The attribute is split on a single separator character. Each piece that
                    // equals one specific text adds an activeUri entry, and all other pieces are
                    // ignored.
                    string[] values = buffered.Split(separators);
                    for (int position = FileStream.ProcessOutline(2415431); position < values.Length; position += FileStream.ProcessOutline(2415435))
                    {
                        if (values[position] == DeploymentProvider.FindCondition(551003))
                        {
                            chart.DisableQueue(ActivitySite.activeUri);
                        }
                    }

                    // The new list replaces any earlier lineID entry, even when no piece matched
                    // and the list is empty.
                    lineCache.AllocateMenu.DetachSolution.FindCondition[ActivitySite.lineID] = chart;
                }
            }
        }
    }
}
