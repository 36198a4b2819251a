/*
 * Keeps a PDF dictionary (BuildAssistant) in step with three typed fields: a PageResolver under
 * idHeader, an ImageFactory under fontCache and a QueueScope under idCollection. Each property
 * setter updates its field and the matching dictionary entry together. PrintWindow and
 * ReduceDialog exclude each other, since a non-null value in one clears the other's field and
 * entry. FormatRegistry rebuilds a ViewEditor dictionary and its content stream from SelectFile,
 * ClearFile and the QueueScope, and the SelectFile and AllocateComponent setters call it. The
 * XmlWriter overrides write these settings as attributes and child elements, and Detach reads the
 * same names back through the same properties.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ViewSettings : AssistantConverter
    {
        /// <summary>
        /// Mirrors the idHeader entry. PrintWindow keeps it in step, and ReduceDialog clears it
        /// when it is given a non-null value.
        /// </summary>
        private PageResolver currentValues = null;
        /// <summary>
        /// Mirrors the fontCache entry. The parsing constructor builds it according to the type of
        /// that entry: an array, a SolutionService or a GroupEditor.
        /// </summary>
        private ImageFactory pathDisposed = null;
        /// <summary>
        /// Mirrors the idCollection entry. Whenever it is assigned from the constructor or
        /// AllocateComponent, its ToggleDialog is pointed back at this instance.
        /// </summary>
        private QueueScope nextCancel = null;

        /// <summary>
        /// Creates a new object by filling in fixed entries: logDisposed, wrapperID and a
        /// two-number array under versionInitialized. None of the three typed fields is set, so all
        /// of them stay null.
        /// </summary>
        public ViewSettings()
        {
            BuildAssistant[AspectSettings.logDisposed] = (PdfObject)AspectSettings.valuesDisposed;
            BuildAssistant[AspectSettings.wrapperID] = (PdfObject)AspectSettings.filterHandle;
            double[] size = { QueueHelper.ToggleAssistant(2650066), QueueHelper.ToggleAssistant(2650078) };
            BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(size);

            category = (VectorToken)QueueHelper.SearchFile(2650086);
        }

        /// <summary>
        /// Parsing constructor: wraps an existing dictionary and rebuilds the typed fields from its
        /// entries. An entry that is missing or has an unexpected type leaves its field null.
        /// idHeader and fontCache are read independently, so both fields can end up non-null here,
        /// unlike after the setters.
        /// </summary>
        internal ViewSettings(PdfDictionary keywordsID) : base (keywordsID, QueueHelper.SearchFile(2650090) != 0 )
        {
            PdfDictionary dictionary = BuildAssistant[AspectSettings.idHeader] as PdfDictionary;
            if (dictionary != null)
            {
                currentValues = PageResolver.OpenNetwork(dictionary);
            }
            PdfArray array = BuildAssistant[AspectSettings.fontCache] as PdfArray;
            if (array != null)
            {
                // The element at a fixed index of the fontCache array picks the wrapper: a
                // PdfNumber gives a ProjectCollection, and anything else gives a
                // TemplateEventArgs.
                if (array[QueueHelper.SearchFile(2650094)] is PdfNumber)
                    pathDisposed = new ProjectCollection(array);
                else
                    pathDisposed = new TemplateEventArgs(array);
            }
            else
            {
                // When fontCache is not an array, it may be a SolutionService or a GroupEditor.
                // Either one is wrapped in a new QueueSite that holds the raw object in
                // ToggleBitmap, which is where ReduceDialog reads it back from.
                SolutionService unique = BuildAssistant[AspectSettings.fontCache] as SolutionService;
                if (unique != null)
                {
                    pathDisposed = new QueueSite();
                    (pathDisposed as QueueSite).ToggleBitmap = unique;
                }
                else
                {
                    GroupEditor th = BuildAssistant[AspectSettings.fontCache] as GroupEditor;
                    if (th != null)
                    {
                        pathDisposed = new QueueSite();
                        (pathDisposed as QueueSite).ToggleBitmap = th;
                    }
                }
            }
            PdfDictionary fhd = BuildAssistant[AspectSettings.idCollection] as PdfDictionary;
            if (fhd != null)
            {
                nextCancel = new QueueScope(fhd);
                // Back-reference so the QueueScope can reach this settings object; the
                // AllocateComponent setter sets the same link.
                nextCancel.ToggleDialog = this;
            }
            category = (VectorToken)QueueHelper.SearchFile(2650098);
        }

        /// <summary>
        /// Assigning the same reference does nothing. A different non-null resolver stores its
        /// ToggleBitmap under idHeader and removes fontCache and pathDisposed, so only one target
        /// is kept. Assigning null removes idHeader only and leaves any ImageFactory in place.
        /// </summary>
        public PageResolver PrintWindow
        {
            get
            {
                return currentValues;
            }
            set
            {
                if (currentValues != value)
                {
                    currentValues = value;
                    if (currentValues != null)
                    {
                        BuildAssistant[AspectSettings.idHeader] = currentValues.ToggleBitmap;
                        BuildAssistant[AspectSettings.fontCache] = null;
                        pathDisposed = null;
                    }
                    else
                        BuildAssistant[AspectSettings.idHeader] = null;
                }  
            }
        }

        /// <summary>
        /// Mirror of PrintWindow: a different non-null ImageFactory removes idHeader and
        /// currentValues. Null removes fontCache only, and assigning the same reference does
        /// nothing.
        /// </summary>
        public ImageFactory ReduceDialog
        {
            get
            {
                return pathDisposed;
            }
            set
            {
                if (pathDisposed != value)
                {
                    pathDisposed = value;
                    if (pathDisposed == null)
                        BuildAssistant[AspectSettings.fontCache] = null;
                    else
                    {
                        // An object whose DeployEditor equals this constant is handled as a
                        // QueueSite, and its raw ToggleBitmap object is stored. For every other
                        // kind, DeleteDomain is stored instead. ListConnection later reads
                        // DeleteDomain back when writing XML.
                        if ((int)pathDisposed.DeployEditor == QueueHelper.SearchFile(2649454))
                            BuildAssistant[AspectSettings.fontCache] = (pathDisposed as QueueSite).ToggleBitmap;
                        else
                            BuildAssistant[AspectSettings.fontCache] = pathDisposed.DeleteDomain;
                        BuildAssistant[AspectSettings.idHeader] = null;
                        currentValues = null;
                    }
                }
            }
        }

        /// <summary>
        /// The getter reads a string from the dictionary, treating a missing entry as the empty
        /// string. It maps three fixed strings to ControlToken values, and any other string,
        /// including empty, gives the default token.
        /// </summary>
        public ControlToken UnregisterComponent
        {
            get
            {              
                ControlToken temp = (ControlToken)QueueHelper.SearchFile(2649458);
                string input_value = BuildAssistant.BuildEmulator(LineManager.ExtractControl(24974), "");
                if (input_value == LineManager.ExtractControl(31862))
                    temp = (ControlToken)QueueHelper.SearchFile(2649462);
                else if (input_value == LineManager.ExtractControl(14653))
                    temp = (ControlToken)QueueHelper.SearchFile(2649466);
                else if (input_value == LineManager.ExtractControl(2798))
                    temp = (ControlToken)QueueHelper.SearchFile(2649470);
                return temp;
            }
            set
            {
                // Stores a GroupEditor made from a fixed prefix plus a fixed-range Substring of
                // the enum name. The name of any value passed in must be long enough for that
                // range, or Substring throws.
                BuildAssistant[AspectSettings.wrapperID] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString().Substring(QueueHelper.SearchFile(2649474), QueueHelper.SearchFile(2649478)));
            }
        }

        /// <summary>
        /// A non-null scope stores its RebuildToolbar object under idCollection, links the scope
        /// back to this object and regenerates the view. Null removes the entry through ExitIcon
        /// without regenerating. There is no equality check, so reassigning the same scope reruns
        /// FormatRegistry.
        /// </summary>
        public QueueScope AllocateComponent
        {
            get
            {
                return nextCancel;
            }
            set
            {
                nextCancel = value;
                if (nextCancel != null)
                {
                    BuildAssistant[AspectSettings.idCollection] = (PdfObject)nextCancel.RebuildToolbar;
                    nextCancel.ToggleDialog = this;
                    FormatRegistry(QueueHelper.SearchFile(2649482) != 0);
                }
                else
                    BuildAssistant.ExitIcon(LineManager.ExtractControl(347041));
            }
        }

        /// <summary>
        /// Every assignment to the base value reruns FormatRegistry, so the stored view dictionary
        /// follows the new value, except while isLoading is set.
        /// </summary>
        internal override DomainDesigner SelectFile
        {
            get
            {
                return base.SelectFile;
            }
            set
            {
                base.SelectFile = value;
                FormatRegistry(QueueHelper.SearchFile(2649486) != 0);
            }
        }

        /// <summary>
        /// Rebuilds the view dictionary and its parameter stream from the current page box,
        /// rotation and zoom settings, then stores it under its own wrapper entry; does nothing
        /// while isLoading is set.
        /// </summary>
        internal override void FormatRegistry(bool keywordsID)
        {
            // While isLoading is set, SelectFile and AllocateComponent can change data without
            // this rebuild, and the previously stored view dictionary stays as it was.
            if (isLoading)
                return;
            // The new dictionary gets fixed entries first, including a captionHeader dictionary
            // that holds a one-element array under versionList.
            ViewEditor gorgonAssistant = new ViewEditor();
            gorgonAssistant[AspectSettings.dataCount] = AspectSettings.lineInstance;
            gorgonAssistant[AspectSettings.logDisposed] = AspectSettings.rootNames;
            gorgonAssistant[AspectSettings.addressAvailable] = new PdfNumber(QueueHelper.ToggleAssistant(2649490));
            PdfArray whitespace = new PdfArray();
            whitespace.CheckDeployment(AspectSettings.nextGenerator);
            PdfDictionary filename = new PdfDictionary();
            filename[AspectSettings.versionList] = whitespace;
            gorgonAssistant[AspectSettings.captionHeader] = filename;
            DomainDesigner pages = SelectFile;
            // Width and height start from SelectFile's DeployEditor and LoadOutline. When
            // ClearFile equals any of four constants they are swapped. For example, a 600 by 800
            // box gives useQueue 800 and useMap 600, and every later use sees the swapped pair.
            double useQueue = (double)pages.DeployEditor;
            double useMap = (double)pages.LoadOutline;
            var roaming = ClearFile; if ((roaming == QueueHelper.SearchFile(2649498)) || (roaming == QueueHelper.SearchFile(2649502)) || (roaming == QueueHelper.SearchFile(2649506)) || (roaming == QueueHelper.SearchFile(2649510)))
            {
                useQueue = (double)pages.LoadOutline;
                useMap = (double)pages.DeployEditor;
            }
            double[] page = { useQueue, useMap };
            gorgonAssistant[AspectSettings.sessionHandle] = new PdfArray(page);
            // The second array is derived by ClientHelper.RebuildToolbar from the possibly swapped
            // pair and ClearFile. The pair itself is stored unchanged under sessionHandle.
            double[] thumbnail = ClientHelper.RebuildToolbar(page, roaming);
            gorgonAssistant[AspectSettings.lineList] = new PdfArray(thumbnail);
            // A fresh stream object; every PaneSerializer call below is passed it, in the order
            // the calls are written.
            gorgonAssistant.UnregisterActivator = new BitmapEventArgs();
            // Defaults for size and mode, used when there is no QueueScope. A scope overrides
            // size, mode and the offsets together. Without a scope, only size may change, taken
            // from the lockHeader array when it has at least the required number of elements.
            double size = QueueHelper.ToggleAssistant(2649530);
            VectorManager fileURLCounter = (VectorManager)QueueHelper.SearchFile(2649538);
            double[] referral = null;
            if (nextCancel != null)
            {
                size = nextCancel.DeleteDomain;
                fileURLCounter = nextCancel.ToggleAssistant;
                referral = nextCancel.BuildFile;
            }
            else
            {
                PdfArray executeResult = BuildAssistant[AspectSettings.lockHeader] as PdfArray;
                if ((executeResult != null) && (executeResult.JoinTextFile >= QueueHelper.SearchFile(2649542)))
                    size = executeResult.OrderTreeNode(QueueHelper.SearchFile(2649554));
            }
            // Stream content is written only when BatchBuildPciture returns an object and size is
            // above a threshold. Otherwise the stream stays as created and is still passed to
            // TemplateResolver below.
            MethodSerializer iconDialog = BatchBuildPciture();
            if ((iconDialog != null) && (size > QueueHelper.ToggleAssistant(2649558)))
            {
                // OpenOutline fills inputIndices and returns a count, which is passed as the
                // length to PaneSerializer.ExtractControl together with the same buffer.
                int length = iconDialog.OpenOutline(inputIndices, QueueHelper.SearchFile(2649570));
                PaneSerializer.ExtractControl(gorgonAssistant.UnregisterActivator, inputIndices, QueueHelper.SearchFile(2649574), length, QueueHelper.SearchFile(2649578) != 0);
                StreamBuffer nativeWidth = gorgonAssistant.UnregisterActivator;
                double[] naturalWidth = {size};
                // size is written first as a one-element operand list, followed by a fixed
                // operator string; both mode branches below build on this.
                PaneSerializer.RebuildToolbar(nativeWidth, naturalWidth);
                PaneSerializer.SearchFile(gorgonAssistant.UnregisterActivator, LineManager.ExtractControl(347601));
                VectorManager zoomMode;
                VectorManager fragment = fileURLCounter;
                zoomMode = fragment;
                // This mode writes two operations. The first takes size divided by a constant. The
                // second takes useQueue (the possibly swapped width) together with size divided by
                // another constant.
                if ((int)zoomMode == QueueHelper.SearchFile(2649590))
                {
                    StreamBuffer nativeHeight = gorgonAssistant.UnregisterActivator;
                    double[] naturalHeight = {size / QueueHelper.ToggleAssistant(2649602)};
                    PaneSerializer.RebuildToolbar(nativeHeight, naturalHeight);
                    PaneSerializer.SearchFile(gorgonAssistant.UnregisterActivator, LineManager.ExtractControl(636986));

                    StreamBuffer screenName = gorgonAssistant.UnregisterActivator;
                    double[] name = { useQueue, (size / QueueHelper.ToggleAssistant(2649622))};
                    PaneSerializer.RebuildToolbar(screenName, name);
                    PaneSerializer.SearchFile(gorgonAssistant.UnregisterActivator, LineManager.ExtractControl(636993));
                }
                else
                {
                    // For this mode, the scope's offsets are written between fixed operator
                    // strings. When there are none, two multiples of size are used, and those are
                    // also kept in referral for the rest of this call.
                    if ((int)fileURLCounter == QueueHelper.SearchFile(2649630))
                    {
                        if (referral == null)
                        {
                            double[] page_width = {QueueHelper.ToggleAssistant(2649642) * size, QueueHelper.ToggleAssistant(2649654) * size};
                            referral = page_width;
                        }
                        PaneSerializer.SearchFile(gorgonAssistant.UnregisterActivator, LineManager.ExtractControl(628436));
                        PaneSerializer.SearchFile(gorgonAssistant.UnregisterActivator, LineManager.ExtractControl(347636));
                        PaneSerializer.RebuildToolbar(gorgonAssistant.UnregisterActivator, referral);
                        PaneSerializer.SearchFile(gorgonAssistant.UnregisterActivator, LineManager.ExtractControl(628445));
                    }
                    StreamBuffer displayMode = gorgonAssistant.UnregisterActivator;
                    // Four operands: two fractions of size, then width minus size and height minus
                    // size. For example, with size 50 on an 800 by 600 box, the last two are 750
                    // and 550.
                    double[] percent = {size / QueueHelper.ToggleAssistant(2649670), size / QueueHelper.ToggleAssistant(2649682), useQueue - size, useMap - size};
                    PaneSerializer.RebuildToolbar(displayMode, percent);
                    PaneSerializer.SearchFile(gorgonAssistant.UnregisterActivator, LineManager.ExtractControl(637004));
                }
            }
            // The finished stream is replaced by whatever TemplateResolver.ToggleBitmap returns
            // for it. That happens on every path, including when nothing was written.
            gorgonAssistant.UnregisterActivator = TemplateResolver.ToggleBitmap(gorgonAssistant.UnregisterActivator);
            gorgonAssistant[AspectSettings.outputInitialized] = AspectSettings.fontMap;
            PdfDictionary tablePart = new PdfDictionary();
            tablePart[AspectSettings.containerDisposed] = gorgonAssistant;
            // The view dictionary is nested in a new dictionary under containerDisposed and stored
            // as previousNames, replacing any earlier one.
            BuildAssistant[AspectSettings.previousNames] = tablePart;
            // parentMapping is rebuilt from the same dictionary just stored, so both always describe
            // the same settings.
            parentMapping = new LineEditor(gorgonAssistant);
        }

        /// <summary>
        /// Opens this object's element but does not close it. The returned flag comes from a fixed
        /// constant.
        /// </summary>
        protected override bool UnregisterTemplate(XmlWriter keywordsID)
        {
            keywordsID.WriteStartElement(LineManager.ExtractControl(628239));
            return QueueHelper.SearchFile(2649698) != 0;
        }

        /// <summary>
        /// The QueueScope attributes are written only when a scope is present, while the
        /// UnregisterComponent attribute is written in every case. Numbers use the invariant
        /// culture, matching the invariant-culture parsing in Detach.
        /// </summary>
        protected override void ToggleMemory(XmlWriter keywordsID)
        {
            base.ToggleMemory(keywordsID);
            if (nextCancel != null)
            {
                MethodSerializer ca = nextCancel.DeployEditor;
                if (ca != null)
                    keywordsID.WriteAttributeString(LineManager.ExtractControl(628487), ca.JoinStub().AddControl());
                keywordsID.WriteAttributeString(LineManager.ExtractControl(413164), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(628498), nextCancel.DeleteDomain));
                double[] offsets = nextCancel.BuildFile;
                if (offsets != null)
                {
                    StringBuilder os = new StringBuilder();
                    // All offsets go into one attribute, each formatted with the same format
                    // string. Detach splits that text on a single separator character and parses
                    // each piece back into a double.
                    for (Int32 fi = QueueHelper.SearchFile(2649710); fi < offsets.Length; fi = fi + QueueHelper.SearchFile(2649722))
                    {
                        StringBuilder s = os.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(628519), offsets[fi]);
                    }
                    keywordsID.WriteAttributeString(LineManager.ExtractControl(628548), os.ToString());
                }
                // Lower-cased enum name. Detach compares it with five fixed strings, so a value
                // whose name matches none of them leaves the mode unchanged when read back.
                keywordsID.WriteAttributeString(LineManager.ExtractControl(506887), nextCancel.ToggleAssistant.ToString().ToLower());
            }       
            keywordsID.WriteAttributeString(LineManager.ExtractControl(637017), UnregisterComponent.ToString());
        }

        /// <summary>
        /// After the base children, writes one wrapper element for each typed target that is
        /// present. Both can appear when the parsing constructor filled idHeader and fontCache
        /// together.
        /// </summary>
        protected override void CheckPlugin(XmlWriter keywordsID, int windowAvailable )
        {
            base.CheckPlugin(keywordsID, windowAvailable);
            if (ReduceDialog != null)
            {
                keywordsID.WriteStartElement(LineManager.ExtractControl(637036));
                ListConnection(keywordsID, ReduceDialog);
                keywordsID.WriteEndElement();
            }
            if (PrintWindow != null)
            {
                keywordsID.WriteStartElement(LineManager.ExtractControl(637045));
                LoadVector(keywordsID, PrintWindow);
                keywordsID.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes one element for an ImageFactory. When DeleteDomain is a GroupEditor or
        /// SolutionService, the result is a single element whose name attribute is EditPage.
        /// Otherwise the element is named after ListActivity and carries an index plus the
        /// attributes for that kind.
        /// </summary>
        private void ListConnection(XmlWriter keywordsID, ImageFactory windowAvailable)
        {
            PdfObject option = windowAvailable.DeleteDomain;
            GroupEditor item = option as GroupEditor;
            if (item != null)
            {
                keywordsID.WriteStartElement(LineManager.ExtractControl(637070));
                keywordsID.WriteAttributeString(LineManager.ExtractControl(2379), item.EditPage);
                keywordsID.WriteEndElement();
            }
            else
            {
                SolutionService manager = option as SolutionService;
                if (manager != null)
                {
                    keywordsID.WriteStartElement(LineManager.ExtractControl(637070));
                    keywordsID.WriteAttributeString(LineManager.ExtractControl(2379), manager.EditPage);
                    keywordsID.WriteEndElement();
                }
                else
                {
                    // Index default. A ProjectCollection supplies FormatTextFile, while a
                    // TemplateEventArgs with a JoinStub uses that stub's position in its parent's
                    // ExitTemplate list.
                    int fontColor = QueueHelper.SearchFile(2649726);
                    TemplateEventArgs provider = null;
                    FileLayout stats = null;
                    ProjectCollection merged = windowAvailable as ProjectCollection; 
                    if (merged != null)
                        fontColor = merged.FormatTextFile;
                    else
                    {
                        provider = windowAvailable as TemplateEventArgs;
                        if (provider.JoinStub != null)
                        {
                            stats = provider.JoinStub;
                            fontColor = stats.DeleteIcon.ExitTemplate.IndexOf(stats);
                            // JoinStub is cleared while the element is written and set back
                            // afterwards, along with NavigateStub on DeleteDomain, once
                            // WriteEndElement has run.
                            provider.JoinStub = null;
                        }
                    }
                    EditorFactory eventArgs = windowAvailable as EditorFactory;
                    // The element name is ListActivity's enum name. RemoveContext accepts eight
                    // fixed names and parses the name back with Enum.TryParse.
                    keywordsID.WriteStartElement(eventArgs.ListActivity.ToString());
                    keywordsID.WriteAttributeString(LineManager.ExtractControl(637081), fontColor.ToString());
                    // Each ListActivity kind writes only its own attributes. Two kinds, and any
                    // value not listed, write none. All numbers use one invariant-culture format
                    // that RemoveContext parses back.
                    switch (eventArgs.ListActivity)
                    {
                        case PluginStack.keywordsID:
                            keywordsID.WriteAttributeString(LineManager.ExtractControl(637090), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), eventArgs.AttachView));
                            keywordsID.WriteAttributeString(LineManager.ExtractControl(637099), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), eventArgs.BuildFile));
                            keywordsID.WriteAttributeString(LineManager.ExtractControl(637106), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), eventArgs.ResolvePane));
                            break;
                        case PluginStack.windowAvailable:
                        case PluginStack.uriSet:
                            break;
                        case PluginStack.firstCategory:
                            keywordsID.WriteAttributeString(LineManager.ExtractControl(637099), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), eventArgs.BuildFile));
                            break;
                        case PluginStack.lastHandler:
                            keywordsID.WriteAttributeString(LineManager.ExtractControl(637090), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), eventArgs.AttachView));
                            break;
                        case PluginStack.previousLock:
                            keywordsID.WriteAttributeString(LineManager.ExtractControl(637090), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), eventArgs.AttachView));
                            keywordsID.WriteAttributeString(LineManager.ExtractControl(637115), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), eventArgs.ExitProject));
                            keywordsID.WriteAttributeString(LineManager.ExtractControl(637128), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), eventArgs.CheckBookmark));
                            keywordsID.WriteAttributeString(LineManager.ExtractControl(637099), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), eventArgs.BuildFile));
                            break;
                        case PluginStack.urlCollection:
                            keywordsID.WriteAttributeString(LineManager.ExtractControl(637099), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), eventArgs.BuildFile));
                            break;
                        case PluginStack.urlLength:
                            keywordsID.WriteAttributeString(LineManager.ExtractControl(637090), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), eventArgs.AttachView));
                            break;
                        default:
                            break;
                    }
                    keywordsID.WriteEndElement();
                    if (provider != null)
                    {
                        provider.JoinStub = stats;
                        provider.DeleteDomain.NavigateStub = QueueHelper.SearchFile(2649818) != 0;
                    }
                }
            }
        }

        /// <summary>
        /// Writes a wrapper element for a PageResolver. The child layout is chosen from the string
        /// its dictionary holds under one key, and each branch casts to the concrete type expected
        /// for that string. A string matching none of them, including a missing entry, leaves the
        /// wrapper empty.
        /// </summary>
        private void LoadVector(XmlWriter keywordsID, PageResolver windowAvailable)
        {
            keywordsID.WriteStartElement(LineManager.ExtractControl(637139));
            string thumbnail = windowAvailable.ToggleBitmap.BuildEmulator(LineManager.ExtractControl(2474), "");
            if (thumbnail == LineManager.ExtractControl(340787))
            {
                keywordsID.WriteStartElement(LineManager.ExtractControl(637152));
                keywordsID.WriteStartElement(LineManager.ExtractControl(637036));
                // An ActionSite's target is written as a nested ImageFactory element through
                // ListConnection. EditImage reads it back through RemoveContext.
                ActionSite url = windowAvailable as ActionSite;
                if (url.ResolvePane != null)
                {
                    ListConnection(keywordsID, url.ResolvePane);
                }
                keywordsID.WriteEndElement();
                keywordsID.WriteEndElement();
            }
            else if  (thumbnail == LineManager.ExtractControl(340798))
            {
                BuilderQueue template = windowAvailable as BuilderQueue;
                keywordsID.WriteStartElement(LineManager.ExtractControl(637161));
                // The flag is written as one of two fixed strings; EditImage treats only the first
                // one as true.
                keywordsID.WriteAttributeString(LineManager.ExtractControl(637172), template.PublishReference ? LineManager.ExtractControl(637191) : LineManager.ExtractControl(523680));
                keywordsID.WriteStartElement(LineManager.ExtractControl(637036));
                if (template.ResolvePane != null)
                {
                    ListConnection(keywordsID, template.ResolvePane);
                }
                keywordsID.WriteEndElement();
                keywordsID.WriteStartElement(LineManager.ExtractControl(637198));
                keywordsID.WriteAttributeString(LineManager.ExtractControl(637207), template.DisableOutline);
                keywordsID.WriteEndElement();
                keywordsID.WriteEndElement();
            }
            else if (thumbnail == LineManager.ExtractControl(23771))
            {
                StoreFactory windowChild = windowAvailable as StoreFactory;
                keywordsID.WriteStartElement(LineManager.ExtractControl(637232));
                keywordsID.WriteStartElement(LineManager.ExtractControl(637198));
                keywordsID.WriteAttributeString(LineManager.ExtractControl(637207), windowChild.DisableOutline);
                keywordsID.WriteEndElement();
                keywordsID.WriteEndElement();
            }
            else if (thumbnail == LineManager.ExtractControl(340811))
            {
                // Only OpenStream is written for this kind; EditImage restores it from the same
                // attribute name.
                ProcessSettings doc2 = windowAvailable as ProcessSettings;
                keywordsID.WriteStartElement(LineManager.ExtractControl(13417));
                keywordsID.WriteAttributeString(LineManager.ExtractControl(2379), doc2.OpenStream);
                keywordsID.WriteEndElement();
            }
            else if (thumbnail == LineManager.ExtractControl(340854))
            {
                DriveToken doc3 = windowAvailable as DriveToken;
                keywordsID.WriteStartElement(LineManager.ExtractControl(637070));
                // BatchBuildToolbar is written as its enum name. EditImage maps five fixed strings
                // back to ControlTable values.
                keywordsID.WriteAttributeString(LineManager.ExtractControl(2379), doc3.BatchBuildToolbar.ToString());
                keywordsID.WriteEndElement();
            }
            keywordsID.WriteEndElement();
        }

        /// <summary>
        /// Reads back what the writer overrides produced. Assigning AllocateComponent first runs
        /// its setter, which links a new scope and calls FormatRegistry before any attribute is
        /// applied. The later assignments then change that same scope object. Attributes that are
        /// missing keep the scope's defaults.
        /// </summary>
        internal override void Detach(Components.PDF4NET.Core.Xml.XmlNode keywordsID, Components.PDF4NET.Core.Xml.XmlNameCache windowAvailable)
        {
            base.Detach(keywordsID, windowAvailable);
            AllocateComponent = new QueueScope();
            string zoom;
            if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(628487)), out zoom))
                AllocateComponent.DeployEditor = ConditionContext.AttachTreeNode(zoom);
            string xml_zoomStep;
            if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(413164)), out xml_zoomStep))
            {
                double temp;
                // A value that fails to parse stores 0, because Double.TryParse sets its out value
                // to zero when it fails.
                bool result = Double.TryParse(xml_zoomStep, (NumberStyles)QueueHelper.SearchFile(2649822), System.Globalization.CultureInfo.InvariantCulture, out temp);
                AllocateComponent.DeleteDomain = temp;
            }
            string xml_offsets;
            if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(628548)), out xml_offsets))
            {
                // Splits on one separator with fixed options and parses each piece into the
                // matching slot. Unparsable pieces become 0, so the array length always equals the
                // number of pieces.
                string[] offsetss = xml_offsets.Split(new char[] { (Char)QueueHelper.SearchFile(2649834) }, (StringSplitOptions)QueueHelper.SearchFile(2649838));
                double[] offsetsd = new double[offsetss.Length];
                for (Int32 i = QueueHelper.SearchFile(2649842); i < offsetss.Length; i+=QueueHelper.SearchFile(2649850))
                {
                    bool result = Double.TryParse(offsetss[i], (NumberStyles)QueueHelper.SearchFile(2649846), System.Globalization.CultureInfo.InvariantCulture, out offsetsd[i]);
                }
                AllocateComponent.BuildFile = offsetsd;
            }
            string xml_zoomMode;
            if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(506887)), out xml_zoomMode)) 
            {
                // Matches the lower-cased names that ToggleMemory writes. An unknown string leaves
                // ToggleAssistant as it was.
                if (xml_zoomMode == LineManager.ExtractControl(628561))
                    AllocateComponent.ToggleAssistant = (VectorManager)QueueHelper.SearchFile(2649854);
                else if (xml_zoomMode == LineManager.ExtractControl(628572))
                    AllocateComponent.ToggleAssistant = (VectorManager)QueueHelper.SearchFile(2649858);
                else if (xml_zoomMode == LineManager.ExtractControl(628585))
                    AllocateComponent.ToggleAssistant = (VectorManager)QueueHelper.SearchFile(2649862);
                else if (xml_zoomMode == LineManager.ExtractControl(628600))
                    AllocateComponent.ToggleAssistant = (VectorManager)QueueHelper.SearchFile(2649866);
                else if (xml_zoomMode == LineManager.ExtractControl(628611))
                    AllocateComponent.ToggleAssistant = (VectorManager)QueueHelper.SearchFile(2649870);
            }
            string unique;
            if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(637017)), out unique))
            {
                // Four fixed strings map to ControlToken values, and each match goes through the
                // setter that stores the wrapperID entry. Other strings change nothing.
                if (unique == LineManager.ExtractControl(637245))
                    UnregisterComponent = (ControlToken)QueueHelper.SearchFile(2649874);
                else if (unique == LineManager.ExtractControl(637254))
                    UnregisterComponent = (ControlToken)QueueHelper.SearchFile(2649878);
                else if (unique == LineManager.ExtractControl(637267))
                    UnregisterComponent = (ControlToken)QueueHelper.SearchFile(2649882);
                else if (unique == LineManager.ExtractControl(637282))
                    UnregisterComponent = (ControlToken)QueueHelper.SearchFile(2649886);
            }
            // Every child is scanned, and the first grandchild of each matching wrapper is parsed.
            // fontCache is written straight to the dictionary, which leaves pathDisposed as it
            // was. The resolver goes through PrintWindow, which removes any fontCache read before
            // it, while a fontCache child read after the resolver leaves idHeader in place.
            for (Int32 index = QueueHelper.SearchFile(2649890); index < keywordsID.ChildNodes.Count; index = index + QueueHelper.SearchFile(2649918) )
            {
                if ( keywordsID.ChildNodes[index].Name.Value == LineManager.ExtractControl(637036) && keywordsID.ChildNodes[index].ChildNodes.Count > QueueHelper.SearchFile(2649894))
                {
                    PdfObject plugin = RemoveContext(keywordsID.ChildNodes[index].ChildNodes[QueueHelper.SearchFile(2649902)], windowAvailable);
                    BuildAssistant[AspectSettings.fontCache] = plugin;
                }
                if (keywordsID.ChildNodes[index].Name.Value == LineManager.ExtractControl(637045) && keywordsID.ChildNodes[index].ChildNodes.Count > QueueHelper.SearchFile(2649906))
                {
                    PageResolver view = EditImage(keywordsID.ChildNodes[index].ChildNodes[QueueHelper.SearchFile(2649914)], windowAvailable);
                    PrintWindow = view;
                }
            }
        }

        /// <summary>
        /// Turns one element back into the object stored under fontCache. A name-only element maps
        /// four fixed values to shared AspectSettings objects, and any other value to a new
        /// SolutionService. One of eight element names is parsed into a ProjectCollection, whose
        /// DeleteDomain is returned. Any other element, or an empty name attribute, returns null.
        /// </summary>
        private PdfObject RemoveContext(Components.PDF4NET.Core.Xml.XmlNode keywordsID, Components.PDF4NET.Core.Xml.XmlNameCache windowAvailable)
        {
            PdfObject control = null;
            // Created up front on every call, though only the eight-name branch uses it, and only
            // its DeleteDomain leaves this method.
            ProjectCollection dynamic = new ProjectCollection();
            string nodeName = keywordsID.Name.Value;
            if (nodeName == LineManager.ExtractControl(637070))
            {
                string xmlMode;
                keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(2379)), out xmlMode);
                if (string.IsNullOrEmpty(xmlMode) == false)
                {
                    if (xmlMode == LineManager.ExtractControl(637363))
                        control = AspectSettings.nameToken;
                    else if (xmlMode == LineManager.ExtractControl(637382))
                        control = AspectSettings.generatorList;
                    else if (xmlMode == LineManager.ExtractControl(637399))
                        control = AspectSettings.firstContainer;
                    else if (xmlMode == LineManager.ExtractControl(637416))
                        control = AspectSettings.currentContainer;
                    else
                        control = new SolutionService(xmlMode);
                }
            }
            else if (nodeName == LineManager.ExtractControl(637291) || nodeName == LineManager.ExtractControl(637298) ||
                     nodeName == LineManager.ExtractControl(637305) || nodeName == LineManager.ExtractControl(637314) ||
                     nodeName == LineManager.ExtractControl(637323) || nodeName == LineManager.ExtractControl(637332) ||
                     nodeName == LineManager.ExtractControl(637341) || nodeName == LineManager.ExtractControl(637352))
            {
                string indexOption;
                if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(15868)), out indexOption))
                {
                    Int32 index;
                    // A missing or unparsable index gives 0, because Int32.TryParse zeroes its out
                    // value on failure.
                    Int32.TryParse(indexOption, (NumberStyles)QueueHelper.SearchFile(2649974), System.Globalization.CultureInfo.InvariantCulture, out index);
                    dynamic.FormatTextFile = index;
                }
                PluginStack xmlPluginType = (PluginStack)QueueHelper.SearchFile(2649978);
                // The element name itself is parsed as a PluginStack name, the reverse of
                // ListConnection writing ListActivity.ToString(). A failed parse leaves
                // ListActivity at its default.
                if (Enum.TryParse<PluginStack>(keywordsID.Name.Value, (QueueHelper.SearchFile(2649982) != 0), out xmlPluginType))
                    dynamic.ListActivity = xmlPluginType;
                string xmlOffsetX;
                // Each numeric attribute is optional. An absent one keeps the ProjectCollection
                // default, and an unparsable one stores 0.
                if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(637090)), out xmlOffsetX))
                {
                    double temp;
                    bool result = Double.TryParse(xmlOffsetX, (NumberStyles)QueueHelper.SearchFile(2649986), System.Globalization.CultureInfo.InvariantCulture, out temp);
                    dynamic.AttachView = temp;
                }
                string xmlOffsetY;
                if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(637115)), out xmlOffsetY))
                {
                    double temp;
                    bool result = Double.TryParse(xmlOffsetY, (NumberStyles)QueueHelper.SearchFile(2649990), System.Globalization.CultureInfo.InvariantCulture, out temp);
                    dynamic.ExitProject = temp;
                }
                string xmlRotation;
                if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(637128)), out xmlRotation))
                {
                    double temp;
                    bool result = Double.TryParse(xmlRotation, (NumberStyles)QueueHelper.SearchFile(2649994), System.Globalization.CultureInfo.InvariantCulture, out temp);
                    dynamic.CheckBookmark = temp;
                }
                string xmlOrientation;
                if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(637099)), out xmlOrientation))
                {
                    double temp;
                    bool result = Double.TryParse(xmlOrientation, (NumberStyles)QueueHelper.SearchFile(2649998), System.Globalization.CultureInfo.InvariantCulture, out temp);
                    dynamic.BuildFile = temp;
                }
                string xmlZoom;
                if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(637106)), out xmlZoom))
                {
                    double temp;
                    bool result = Double.TryParse(xmlZoom, (NumberStyles)QueueHelper.SearchFile(2649998), System.Globalization.CultureInfo.InvariantCulture, out temp);
                    dynamic.ResolvePane = temp;
                }
                control = dynamic.DeleteDomain;
            }
            return control;
        }

        /// <summary>
        /// Rebuilds a PageResolver from the first child of the wrapper, choosing the concrete type
        /// by element name as the reverse of LoadVector. A wrapper with no children, or an unknown
        /// element name, returns null.
        /// </summary>
        private PageResolver EditImage(Components.PDF4NET.Core.Xml.XmlNode keywordsID, Components.PDF4NET.Core.Xml.XmlNameCache windowAvailable)
        {
            PageResolver control = null;
            if (keywordsID.ChildNodes.Count > QueueHelper.SearchFile(2650002))
            {
                Components.PDF4NET.Core.Xml.XmlNode node = keywordsID.ChildNodes[QueueHelper.SearchFile(2650006)];
                string nodeName = node.Name.Value;
                if (nodeName == LineManager.ExtractControl(637152))
                {
                    control = new ActionSite();
                    if (node.ChildNodes.Count > QueueHelper.SearchFile(2650010))
                    {
                        Components.PDF4NET.Core.Xml.XmlNode pluginNode = node.ChildNodes[QueueHelper.SearchFile(2650014)];
                        PdfObject plugin = RemoveContext(pluginNode, windowAvailable);
                        // The target is placed directly in the resolver's dictionary under
                        // fontCache, the same key LoadVector reads through ResolvePane when
                        // writing.
                        control.ToggleBitmap[AspectSettings.fontCache] = plugin;
                    }
                }
                else if (nodeName == LineManager.ExtractControl(637161))
                {
                    control = new BuilderQueue();
                    string autoPublishOption;
                    node.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(637172)), out autoPublishOption);
                    (control as BuilderQueue).PublishReference = autoPublishOption == LineManager.ExtractControl(637191);
                    // Children are scanned in order, so a later element with the same name
                    // overwrites what an earlier one set.
                    for (Int32 child = QueueHelper.SearchFile(2650018); child < node.ChildNodes.Count; child = child + QueueHelper.SearchFile(2650022))
                    {
                        if (node.ChildNodes[child].Name.Value == LineManager.ExtractControl(637036))
                        {
                            PdfObject plugin = RemoveContext(node.ChildNodes[child], windowAvailable);
                            control.ToggleBitmap[AspectSettings.fontCache] = plugin;
                        }
                        if (node.ChildNodes[child].Name.Value == LineManager.ExtractControl(637198))
                        {
                            string xce;
                            if (node.ChildNodes[child].Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(637207)), out xce))
                                (control as BuilderQueue).DisableOutline = xce;
                        }
                    }
                }
                else if (nodeName == LineManager.ExtractControl(637232))
                {
                    control = new StoreFactory();
                    // Only the element carrying DisableOutline is used here; any other child is
                    // ignored.
                    for (Int32 child = QueueHelper.SearchFile(2650026); child < node.ChildNodes.Count; child = child + QueueHelper.SearchFile(2650030))
                    {
                        if (node.ChildNodes[child].Name.Value == LineManager.ExtractControl(637198))
                        {
                            string xce;
                            if (node.ChildNodes[child].Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(637207)), out xce))
                                (control as StoreFactory).DisableOutline = xce;
                        }
                    }
                }
                else if (nodeName == LineManager.ExtractControl(13417))
                {
                    control = new ProcessSettings();
                    string xml_openStream;
                    if (node.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(2379)), out xml_openStream))
                        (control as ProcessSettings).OpenStream = xml_openStream;
                }
                else if (nodeName == LineManager.ExtractControl(637070))
                {
                    control = new DriveToken();
                    string xmlMode;
                    node.Attributes.TryGetValue(windowAvailable.GetName(LineManager.ExtractControl(2379)), out xmlMode);
                    // Five fixed strings select a ControlTable value. An empty, missing or
                    // unmatched mode keeps the new DriveToken's default.
                    if (string.IsNullOrEmpty(xmlMode) == false)
                    {
                        string input_value = xmlMode;
                        if (input_value == LineManager.ExtractControl(637363))
                            (control as DriveToken).BatchBuildToolbar = (ControlTable)QueueHelper.SearchFile(2650038);
                        else if (input_value == LineManager.ExtractControl(637382))
                            (control as DriveToken).BatchBuildToolbar = (ControlTable)QueueHelper.SearchFile(2650042);
                        else if (input_value == LineManager.ExtractControl(637399))
                            (control as DriveToken).BatchBuildToolbar = (ControlTable)QueueHelper.SearchFile(2650046);
                        else if (input_value == LineManager.ExtractControl(637416))
                            (control as DriveToken).BatchBuildToolbar = (ControlTable)QueueHelper.SearchFile(2650050);
                        else if (input_value == LineManager.ExtractControl(637433))
                            (control as DriveToken).BatchBuildToolbar = (ControlTable)QueueHelper.SearchFile(2650054);
                    }
                }
            }
            return control;
        }
    }
}
