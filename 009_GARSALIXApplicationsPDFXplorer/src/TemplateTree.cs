/*
 * Manages one pane's text, its pane number and six PaneInfo blocks, and keeps them in sync with
 * groups stored under the firstNode entry of PrintProject. The configuration constructor reads the
 * stored pane keys to recover the pane's text and, when that text parses as an index inside
 * paneDimensions, its pane number. Each PaneInfo setter writes or removes its block through
 * BuildGroup, using either the pane's own key from RebuildNode or one fixed key, and OrderFunction
 * reads the same groups back into the fields. CheckOutline rebuilds two blocks at page size and
 * draws them through DisconnectQueue and AttachContext, where OrderBuilder picks the border
 * stroke.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    #region TemplateTree
    /// <summary>
    /// Summary description for TemplateTree.
    /// </summary>
    public class TemplateTree : PaneManager
    {
        #region members...
        /// <summary>
        /// Sets the pane number
        /// </summary>
        private int paneNumber;

        /// <summary>
        /// Handles the display coordinates
        /// </summary>
        private AspectStack paneDimensions;

        /// <summary>
        /// Text of the pane
        /// </summary>
        protected string addressPosition;

        /// <summary>
        /// Header properties
        /// </summary>
        private PaneInfo connectResource;

        /// <summary>
        /// Footer properties
        /// </summary>
        private PaneInfo dropTimer;

        /// <summary>
        /// Pane properties
        /// </summary>
        private PaneInfo deviceLock;

        /// <summary>
        /// Content properties
        /// </summary>
        private PaneInfo progressLock;

        /// <summary>
        /// Property properties
        /// </summary>
        private PaneInfo tmilLock;

        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateTree"/> class.
        /// </summary>
        public TemplateTree():base()
        {
            // With no configuration to read, text and pane number come straight from lookup
            // values, and paneDimensions stays unset.
            this.addressPosition = TextFileSerializer.ShowBuilder(28487);
            paneNumber = AspectSettings.DisposeTreeNode(17709);
        }

        /// <summary>
        /// Initializes a new instance of the TemplateTree class.
        /// </summary>
        /// <param name="config">Working configuration</param>
        internal TemplateTree(AddinStack config) : base(config)
        {
            // These defaults stay in force whenever the firstNode or uriList entries are missing
            // or no usable key is found below.
            this.addressPosition = TextFileSerializer.ShowBuilder(28487);
            this.paneNumber = AspectSettings.DisposeTreeNode(17713);
            // The pane keys are read from PrintProject[firstNode][uriList], and each level is
            // checked for null before going deeper.
            AddinStack docs = this.PrintProject[ConfigDictionary.firstNode] as AddinStack;
            if (docs != null)
            {
                AddinStack panes = docs[ConfigDictionary.uriList] as AddinStack; 
                if (panes != null)
                {
                    // Keys equal to the fixed key are skipped because OrderFunction loads that key
                    // into the header block. The first other key decides the pane, and the break
                    // at the end of this branch stops the loop there.
                    foreach (string key in panes.ReplaceAssembly)
                    {
                        if (key != TextFileSerializer.ShowBuilder(26403))
                        {
                            // A fixed-length prefix is cut from the key and the rest is turned
                            // back into text by DomainStream.GenerateOutline.
                            this.addressPosition = DomainStream.GenerateOutline(key.Substring(AspectSettings.DisposeTreeNode(17721)));
                            // paneDimensions is looked up first at the top level of PrintProject
                            // and only then under its nextAddress sub-stack.
                            this.paneDimensions = this.PrintProject[ConfigDictionary.variableInitialized] as AspectStack;
                            if (this.paneDimensions == null)
                            {
                                AddinStack cond = this.PrintProject[ConfigDictionary.nextAddress] as AddinStack; 
                                if (cond != null)
                                {
                                    this.paneDimensions = cond[ConfigDictionary.variableInitialized] as AspectStack;
                                }
                            }
                            if (this.paneDimensions != null)
                            {
                                // TryParse overwrites temp with its result, so the initial lookup
                                // value only matters for reading the code. Parsing uses the
                                // invariant culture and a number style taken from a lookup value.
                                int temp = AspectSettings.DisposeTreeNode(17725);
                                if (Int32.TryParse(this.addressPosition, (System.Globalization.NumberStyles)AspectSettings.DisposeTreeNode(17729), 
                                    System.Globalization.CultureInfo.InvariantCulture, out temp))
                                {
                                    // Only an index below paneDimensions.FindForm is accepted. In
                                    // that case the pane takes its text from that entry and the
                                    // index becomes the pane number. Text that does not parse, or
                                    // an index at or past FindForm, leaves the pane number set
                                    // earlier in this constructor.
                                    if (temp < this.paneDimensions.FindForm)
                                    {
                                        this.addressPosition = this.paneDimensions.AddActivity(temp);
                                        this.paneNumber = temp;
                                    }
                                }
                            }
                            // Only one non-fixed key is ever processed, even when uriList holds
                            // several.
                            break;
                        }
                    }
                }
            }
        }
        

        /// <summary>
        /// Gets the key of the pane
        /// </summary>
        internal string RebuildNode
        {
            get
            {
                // The key is the fixed prefix plus one of two things. When paneNumber equals a
                // fixed lookup value, it is the encoded text; otherwise it is the number, so pane
                // number 3 gives prefix + "3". BuildGroup, ReduceAction and SearchMethod all build
                // keys from this same prefix.
                string rt = "";

                // -- Set the pane number
                if (this.paneNumber == AspectSettings.DisposeTreeNode(17025))
                {
                    rt = TextFileSerializer.ShowBuilder(1671) 
                        + DomainStream.AllocateQueue(this.ReduceAction);
                }
                else
                {
                    rt = TextFileSerializer.ShowBuilder(1671) + this.paneNumber.ToString();
                }
                return rt;
            }
        }

        /// <summary>
        /// Gets or sets the status
        /// </summary>
        internal string DisconnectStream
        {
            get
            {
                // The stored status string is read from PrintProject, and GenerateDrive returns
                // the given default when the entry is absent.
                return PrintProject.GenerateDrive(TextFileSerializer.ShowBuilder(26396),
                    TextFileSerializer.ShowBuilder(26403));
            }
            set
            {
                // The comparison calls the getter, so assigning the value already stored writes
                // nothing. The second entry, idLength, is updated only when another PrintProject
                // entry already holds a non-empty string.
                if (value != this.DisconnectStream)
                {
                    // -- Set the format line
                    PrintProject[ConfigDictionary.currentWrapper]
                        = new ActivitySettings(value);

                    // -- Check for value
                    if (PrintProject.GenerateDrive(TextFileSerializer.ShowBuilder(24588), "") != "")
                    {
                        PrintProject[ConfigDictionary.idLength]
                            = new ActivitySettings(value);
                    }
                }
            }
        }

    

        /// <summary>
        /// Sets the category
        /// </summary>
        public TreeNodeCollection OrderBuilder
        {
            set
            {
                // The int is cast to uint before the test, so a negative value such as -1 becomes
                // 4294967295 and always takes the first branch.
                if ((uint)(int)value > (uint)AspectSettings.DisposeTreeNode(17061))
                {
                    // The filterAvailable stack is created on demand so that the category entry
                    // has somewhere to live.
                    AddinStack category = PrintProject[ConfigDictionary.filterAvailable]
                        as AddinStack;
                    if (category == null)
                    {
                        category = new AddinStack();
                        PrintProject[ConfigDictionary.filterAvailable] = category;
                    }
                    // Six lookup values each select a format string. Any other value above the
                    // threshold keeps this default, which is the same string as the first match.
                    string format = TextFileSerializer.ShowBuilder(26412);
                    if ((int)value == AspectSettings.DisposeTreeNode(17065))
                    {
                        format = TextFileSerializer.ShowBuilder(26412);
                    }
                    else if ((int)value == AspectSettings.DisposeTreeNode(17069))
                    {
                        format = TextFileSerializer.ShowBuilder(26415);
                    }
                    else if ((int)value == AspectSettings.DisposeTreeNode(17073))
                    {
                        format = TextFileSerializer.ShowBuilder(26418);
                    }
                    else if ((int)value == AspectSettings.DisposeTreeNode(17077))
                    {
                        format = TextFileSerializer.ShowBuilder(26427);
                    }
                    else if ((int)value == AspectSettings.DisposeTreeNode(17081))
                    {
                        format = TextFileSerializer.ShowBuilder(26430);
                    }
                    else if ((int)value == AspectSettings.DisposeTreeNode(17085))
                    {
                        format = TextFileSerializer.ShowBuilder(26433);
                    }
                    category[ConfigDictionary.categorySet] = new AddinCollection(format);
                }
                else
                {
                    // At or below the threshold the category entry is cleared. The filterAvailable
                    // stack itself is removed only when its DeleteBookmark count equals a lookup
                    // value.
                    AddinStack catl = PrintProject[ConfigDictionary.filterAvailable]
                        as AddinStack;
                    if (catl != null)
                    {
                        catl[ConfigDictionary.categorySet] = null;
                        if (catl.DeleteBookmark == AspectSettings.DisposeTreeNode(17089))
                        {
                            PrintProject[ConfigDictionary.filterAvailable] = null;
                        }
                    }
                }
                // Every category change ends by rerunning CheckOutline, so the border stroke
                // chosen in AttachContext follows the new value.
                this.CheckOutline(AspectSettings.DisposeTreeNode(17093) != 0);
            }
        }

        /// <summary>
        /// Gets or sets the text
        /// </summary>
        public string ReduceAction
        {
            get
            {
                return this.addressPosition;
            }
            set
            {
                // The guard tests the text currently held, not the incoming value: null or a
                // length equal to a lookup value raises ArgumentException.
                if (this.addressPosition == null
                    ? AspectSettings.DisposeTreeNode(17101) != 0
                    : this.addressPosition.Length == AspectSettings.DisposeTreeNode(17097))
                {
                    throw new System.ArgumentException(TextFileSerializer.ShowBuilder(26436));
                }
                else
                {
                    // A pane keyed by its text must move its uriList entry when the text changes.
                    // The old key is built before the text is overwritten, the entry is read and
                    // removed with LoadView, and then it is stored again under the key made from
                    // the new text. Doing the assignment first would lose the old key.
                    if (this.paneNumber == AspectSettings.DisposeTreeNode(17105))
                    {
                        string oldKey = TextFileSerializer.ShowBuilder(1671) 
                            + DomainStream.AllocateQueue(this.addressPosition);
                        this.addressPosition = value;
                        AddinStack cond = PrintProject[ConfigDictionary.firstNode]
                            as AddinStack;
                        if (cond != null)
                        {
                            AddinStack panes = cond[ConfigDictionary.uriList] as AddinStack;
                            if (panes != null)
                            {
                                IconSet value2 = panes[oldKey];
                                panes.LoadView(oldKey);
                                panes[TextFileSerializer.ShowBuilder(1671)
                                    + DomainStream.AllocateQueue(this.addressPosition)] = value2;
                            }
                        }
                    }
                    else
                    {
                        // A pane keyed by number keeps its key; only its slot in paneDimensions is
                        // replaced with the new text.
                        this.addressPosition = value;
                        this.paneDimensions[this.paneNumber] = new AddinCollection(value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the flat display
        /// </summary>
        public bool SearchMethod
        {
            get
            {
                // The getter is true when the stored status equals the prefix plus this pane's
                // text, or plus its number for numbered panes.
                if (this.paneNumber == AspectSettings.DisposeTreeNode(17109))
                {
                    return this.DisconnectStream == TextFileSerializer.ShowBuilder(1671) 
                        + this.ReduceAction;
                }
                else
                {
                    return this.DisconnectStream == TextFileSerializer.ShowBuilder(1671)
                        + this.paneNumber.ToString();
                }
            }
            set
            {
                // The window's partition is used directly when it has its own entry for that
                // string; otherwise the nextAddress sub-stack is used.
                AddinStack cond = this.DeployWindow.ListPartition;
                if (cond.GenerateDrive(TextFileSerializer.ShowBuilder(24146), "") == "")
                {
                    cond = cond[ConfigDictionary.nextAddress] as AddinStack;
                }
                // -- Check for value
                if (value)
                {
                    // The shared idLength entry is reset first. Every pane in the window whose
                    // text matches this one then gets a status built from its own key, and its
                    // status is copied into idLength, so the last matching pane wins. All other
                    // panes are reset to the fixed key. Panes that are not TemplateTree come back
                    // null from the cast.
                    cond[ConfigDictionary.idLength] = ConfigDictionary.categoryList;
                    for (int i = AspectSettings.DisposeTreeNode(17113); i < this.DeployWindow.TogglePciture.Count;
                        i += AspectSettings.DisposeTreeNode(17117))
                    {
                        TemplateTree per = this.DeployWindow.TogglePciture[i] as TemplateTree;
                        if (per.ReduceAction == this.ReduceAction)
                        {
                            per.DisconnectStream 
                                = DomainStream.GenerateOutline(per.RebuildNode);
                            cond[ConfigDictionary.idLength] 
                                = new ActivitySettings(per.DisconnectStream);
                        }
                        else
                        {
                            per.DisconnectStream = TextFileSerializer.ShowBuilder(26403);
                        }
                    }
                }
                else
                {
                    // On clearing, only panes with matching text are touched. The idLength entry
                    // is reset only when it still holds that pane's status.
                    for (int i = AspectSettings.DisposeTreeNode(17121); i < this.DeployWindow.TogglePciture.Count;
                        i += AspectSettings.DisposeTreeNode(17125))
                    {
                        TemplateTree per = this.DeployWindow.TogglePciture[i] as TemplateTree;
                        if (per.ReduceAction == this.ReduceAction)
                        {
                            // This comparison has to run before the pane's status is overwritten
                            // on the next line, or it could never match.
                            if (cond.GenerateDrive(TextFileSerializer.ShowBuilder(24588), "") == per.DisconnectStream)
                            {
                                cond[ConfigDictionary.idLength] 
                                    = ConfigDictionary.categoryList;
                            }
                            per.DisconnectStream = TextFileSerializer.ShowBuilder(26403);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the detail properties
        /// </summary>
        public PaneInfo ReduceWindow
        {
            get
            {
                return this.fontCache;
            }
            set
            {
                // The boolean reference comparison is turned into 1 or 0 and compared with a
                // lookup value. Only on a match are the field and BuildGroup updated. This block
                // is stored under the pane's own key.
                if ((this.fontCache == value ? 1 : 0) == AspectSettings.DisposeTreeNode(17129)) 
                {
                    // -- Sets the detail
                    this.fontCache = value;
                    this.BuildGroup(TextFileSerializer.ShowBuilder(16432), this.RebuildNode,
                        this.fontCache);
                }
            }
        }

        /// <summary>
        /// Gets or sets the header properties
        /// </summary>
        public PaneInfo DisconnectAspect
        {
            get
            {
                return this.connectResource;
            }
            set
            {
                // The header block uses the same group as the detail block but the fixed key, so
                // it is shared and not tied to one pane number.
                if ((this.connectResource == value ? 1 : 0) == AspectSettings.DisposeTreeNode(17133))
                {
                    // -- Sets the header
                    this.connectResource = value;
                    this.BuildGroup(TextFileSerializer.ShowBuilder(16432), 
                        TextFileSerializer.ShowBuilder(26403), this.connectResource);
                }
            }
        }

        /// <summary>
        /// Gets or sets the footer properties
        /// </summary>
        public PaneInfo ListDialog
        {
            get
            {
                return this.dropTimer;
            }
            set
            {
                // The footer block shares its group with DisconnectResource and is stored under
                // this pane's key.
                if ((this.dropTimer == value ? 1 : 0) == AspectSettings.DisposeTreeNode(17137))
                {
                    // -- Sets the footer
                    this.dropTimer = value;
                    this.BuildGroup(TextFileSerializer.ShowBuilder(2477),
                        this.RebuildNode,
                        this.dropTimer);
                }
            }
        }

        /// <summary>
        /// Gets or sets the pane properties
        /// </summary>
        public PaneInfo DisconnectResource
        {
            get
            {
                return this.deviceLock;
            }
            set
            {
                // Stored under the fixed key in the same group as the footer block.
                if ((this.deviceLock == value ? 1 : 0) == AspectSettings.DisposeTreeNode(17141))
                {
                    // -- Sets the pane
                    this.deviceLock = value;
                    this.BuildGroup(TextFileSerializer.ShowBuilder(2477),
                        TextFileSerializer.ShowBuilder(26403),
                        this.deviceLock);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the content properties
        /// </summary>
        public PaneInfo AttachEmulator
        {
            get
            {
                return this.progressLock;
            }
            set
            {
                // Stored under this pane's key. The name of this group is also the one
                // DisconnectQueue compares against when it calls ReplaceAssembly.
                if ((this.progressLock == value ? 1 : 0) == AspectSettings.DisposeTreeNode(17145))
                {
                    // -- Sets the content
                    this.progressLock = value;
                    this.BuildGroup(TextFileSerializer.ShowBuilder(2472),
                        this.RebuildNode,
                        this.progressLock);
                }
            }
        }

        /// <summary>
        /// Gets or sets the property properties
        /// </summary>
        public PaneInfo EditReference
        {
            get
            {
                return this.tmilLock;
            }
            set
            {
                // Stored under the fixed key in the same group as the content block.
                if ((this.tmilLock == value ? 1 : 0) == AspectSettings.DisposeTreeNode(17149))
                {
                    // -- Sets the property
                    this.tmilLock = value;
                    this.BuildGroup(TextFileSerializer.ShowBuilder(2472),
                        TextFileSerializer.ShowBuilder(26403),
                        this.tmilLock);
                }
            }
        }
        
        /// <summary>
        /// Builds the group
        /// </summary>
        /// <param name="groupname">Name of the group</param>
        /// <param name="key">Key of the properties</param>
        /// <param name="props">Properties of block</param>
        private void BuildGroup(string groupname, string key, PaneInfo props)
        {
            // Every key is normalised the same way: a fixed-length prefix is cut off, the rest is
            // encoded with AllocateQueue, and the common prefix is put back in front.
            key = key.Substring(AspectSettings.DisposeTreeNode(17153));
            key = DomainStream.AllocateQueue(key);
            key = TextFileSerializer.ShowBuilder(1671) + key;
            // A null block means removal. The key is deleted from its group, and the group is
            // deleted from firstNode once its DeleteBookmark count equals a lookup value. If
            // either container is missing, nothing is done.
            if (props == null)
            {
                AddinStack temp = PrintProject[ConfigDictionary.firstNode]
                    as AddinStack;
                if (temp != null)
                {
                    AddinStack docss = temp[groupname] as AddinStack; 
                    if (docss != null)
                    {
                        docss.LoadView(key);
                        if (docss.DeleteBookmark == AspectSettings.DisposeTreeNode(17157))
                        {
                            temp.LoadView(groupname);
                        }
                    }
                }
            }
            else 
            {
                // For a non-null block, the firstNode stack and the group are created on demand
                // before the block's PublishOutline is stored under the key.
                AddinStack temp = PrintProject[ConfigDictionary.firstNode]
                    as AddinStack;
                if (temp == null)
                {
                    temp = new AddinStack();
                    PrintProject[ConfigDictionary.firstNode] = temp;
                }
                AddinStack groups = temp[groupname] as AddinStack;
                if (groups == null)
                {
                    groups = new AddinStack();
                    temp[groupname] = groups;
                }
                groups[key] = props.PublishOutline;
            }
        }
        
        #region Layout
        /// <summary>
        /// Initialize the layout of the manager
        /// </summary>
        internal override void OrderFunction()
        {
            // The stored groups are reloaded into the six fields: uriList, then propStoreCount,
            // then wrapperList, each under firstNode. Within a group, the fixed key fills one
            // field and any other key fills the other. When a group has several other keys, the
            // last one enumerated wins. Entries that are not ToolboxCollection are ignored.
            AddinStack layout = PrintProject[ConfigDictionary.firstNode]
                as AddinStack;
            if (layout != null)
            {
                AddinStack temp = layout[ConfigDictionary.uriList] as AddinStack;
                if (temp != null)
                {
                    foreach (string key in temp.ReplaceAssembly)
                    {
                        if (key == TextFileSerializer.ShowBuilder(26403))
                        {
                            // -- Initializes the detail
                            ToolboxCollection dtl = temp[key] as ToolboxCollection;
                            if (dtl != null)
                            {
                                this.connectResource = new PaneInfo(dtl);
                                // A lookup value sets QuoteBitmap on each reloaded block, so
                                // blocks read back from the store get a set flag value and not
                                // whatever was stored.
                                this.connectResource.PublishOutline.QuoteBitmap = AspectSettings.DisposeTreeNode(17165) != 0;
                            }
                        }
                        else
                        {
                            // -- Initializes the detail
                            ToolboxCollection docs = temp[key] as ToolboxCollection; 
                            if (docs != null)
                            {
                                this.fontCache = new PaneInfo(docs);
                                this.fontCache.PublishOutline.QuoteBitmap = AspectSettings.DisposeTreeNode(17169) != 0;
                            }
                        }
                    }
                }
                AddinStack dds = layout[ConfigDictionary.propStoreCount]
                    as AddinStack;
                if (dds != null)
                {
                    foreach (string key in dds.ReplaceAssembly)
                    {
                        if (key == TextFileSerializer.ShowBuilder(26403))
                        {
                            // -- Initializes the detail
                            ToolboxCollection dtl = dds[key] as ToolboxCollection; 
                            if (dtl != null)
                            {
                                this.deviceLock = new PaneInfo(dtl);
                                this.deviceLock.PublishOutline.QuoteBitmap = AspectSettings.DisposeTreeNode(17181) != 0;
                            }
                        }
                        else
                        {
                            // -- Initializes the detail
                            ToolboxCollection docs = dds[key] as ToolboxCollection;
                            if (docs != null)
                            {
                                this.dropTimer = new PaneInfo(docs);
                                this.dropTimer.PublishOutline.QuoteBitmap = AspectSettings.DisposeTreeNode(17185) != 0;
                            }
                        }
                    }
                }
                AddinStack temp3 = layout[ConfigDictionary.wrapperList]
                    as AddinStack;
                if (temp3 != null)
                {
                    foreach (string key in temp3.ReplaceAssembly)
                    {
                        if (key == TextFileSerializer.ShowBuilder(26403))
                        {
                            // -- Initializes the detail
                            ToolboxCollection dtl = temp3[key] as ToolboxCollection; 
                            if (dtl != null)
                            {
                                this.tmilLock = new PaneInfo(dtl);
                                this.tmilLock.PublishOutline.QuoteBitmap = AspectSettings.DisposeTreeNode(17197) != 0;
                            }
                        }
                        else
                        {
                            // -- Initializes the detail
                            ToolboxCollection docs = temp3[key] as ToolboxCollection;
                            if (docs != null)
                            {
                                this.progressLock = new PaneInfo(docs);
                                this.progressLock.PublishOutline.QuoteBitmap = AspectSettings.DisposeTreeNode(17201) != 0;
                            }
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Checks the outline
        /// </summary>
        internal override void CheckOutline(bool reset)
        {
            // Nothing is redrawn while ViewMenuItem.ReduceGroup is true.
            if (!this.ViewMenuItem.ReduceGroup)
            {
                #region Init code
                ToolboxTree parsed = this.ViewMenuItem;
                int version = this.HideDockingPane;
                double xc = parsed.UnregisterPage;      // -- original width
                double yc = parsed.LoadMenu;     // -- original height

                // For three version values the condition collapses to a constant lookup value;
                // otherwise it is true only for a fourth value. When it is true, width and height
                // are swapped, so a 612 by 792 page becomes 792 by 612.
                if ((version == AspectSettings.DisposeTreeNode(17209) ||
                    version == AspectSettings.DisposeTreeNode(17213) ||
                    version == AspectSettings.DisposeTreeNode(17217))
                    ? AspectSettings.DisposeTreeNode(17225) != 0
                    : version == AspectSettings.DisposeTreeNode(17221))
                {
                    double ar = xc;
                    xc = yc;
                    yc = ar; // -- Has a rotation
                }
                // Assigning through the setter may also store the block via BuildGroup. The
                // following lines go through the getter, so they work on whatever the setter left
                // in fontCache.
                this.ReduceWindow = new PaneInfo(xc, yc);
                this.ReduceWindow.ViewWindow.DetachView();
                // -- Get the data color library 
                AspectStack library = this.OpenDatabase();
                // The same library object is attached to both rebuilt blocks, so the detail and
                // header panes share one colour library.
                this.ReduceWindow.PublishOutline[ConfigDictionary.userDataList]
                    = library;

                this.DisconnectQueue(this.ReduceWindow,
                    TextFileSerializer.ShowBuilder(16432), AspectSettings.DisposeTreeNode(17229) != 0);
                #region Second
                // The header is assigned through its setter but is then read from the
                // connectResource field. Both refer to the same object only when the setter
                // performed the assignment.
                this.DisconnectAspect = new PaneInfo(xc, yc);
                this.DisconnectAspect.ViewWindow.DetachView();
                this.connectResource.PublishOutline[ConfigDictionary.userDataList]
                    = library;

                this.DisconnectQueue(this.connectResource,
                    TextFileSerializer.ShowBuilder(16432), AspectSettings.DisposeTreeNode(17233) != 0);
                #endregion
                #endregion
            } 
        }

        /// <summary>
        /// Generates the pane code
        /// </summary>
        /// <param name="props">Image properties</param>
        /// <param name="key">Name of the group</param>
        /// <param name="applyBorder">Flag for drawing the border</param>
        private void DisconnectQueue(PaneInfo props, string key, bool applyBorder)
        {
            #region Init code
            // The steps run in a fixed order. The pane is prepared with DeleteBookmark,
            // ReplaceAssembly then returns the bounds, and the border needs those bounds. The flag
            // passed to ReplaceAssembly is true only for one group name.
            this.DeleteBookmark(props);

            double[] bounds = this.ReplaceAssembly(props, key ==
                TextFileSerializer.ShowBuilder(2472));

            if (applyBorder)
            {
                this.AttachContext(props, bounds);
            }

            // -- Actualize the writer
            props.ViewWindow.AllocateQueue();
            #endregion
        }

        /// <summary>
        /// Draws the border of the page
        /// </summary>
        /// <param name="props">Page properties</param>
        /// <param name="bounds">Bounds of the page</param>
        private void AttachContext(PaneInfo props, double[] bounds)
        {
            #region Init code
            // The border rectangle is inset from the pane. The first two values add fixed offsets
            // to bound entries, and the last two subtract a bound entry and an offset from the
            // pane's ConnectConnection and ResolveStub sizes.
            ToolboxTree system = new ToolboxTree(bounds[AspectSettings.DisposeTreeNode(17237)] + AspectSettings.AllocateQueue(17241),
                bounds[AspectSettings.DisposeTreeNode(17249)] + AspectSettings.AllocateQueue(17253),
                props.ConnectConnection - bounds[AspectSettings.DisposeTreeNode(17261)] - AspectSettings.AllocateQueue(17265),
                props.ResolveStub - bounds[AspectSettings.DisposeTreeNode(17273)] - AspectSettings.AllocateQueue(17277));

            // -- Get the color operator
            ReferenceTable tulco = this.UncheckDevice;
            // Without a colour table from UncheckDevice no border is drawn, not even the colour
            // setup.
            if (tulco != null)
            {
                // The index returned by AddProject for filterID is passed to both colour calls.
                // Each of those calls is preceded by its own AspectTable call on the table's
                // NavigateDockingPane.
                int oco = tulco.AddProject(this.filterID, AspectSettings.DisposeTreeNode(17285));
                AspectTable.CloseBuilder(props.ViewWindow.UnregisterPage.ResolveAction, tulco.CloneWindow.NavigateDockingPane);
                AspectTable.SaveProcess(props.ViewWindow.UnregisterPage.ResolveAction, tulco.CloneWindow,
                    this.filterID, AspectSettings.DisposeTreeNode(17289), oco);
                AspectTable.CleanBitmap(props.ViewWindow.UnregisterPage.ResolveAction, tulco.CloneWindow.NavigateDockingPane);
                AspectTable.CloneWindow(props.ViewWindow.UnregisterPage.ResolveAction, tulco.CloneWindow, this.filterID,
                    AspectSettings.DisposeTreeNode(17293), oco);

                // -- Stroke depends on category
                switch ((int)this.OrderBuilder - AspectSettings.DisposeTreeNode(17297))
                {
                    case 0:
                    {
                        // Four AddMethod calls are made, the first using the rectangle's corner
                        // and the second its size divided by lookup divisors, and then a fixed
                        // string is written to the page.
                        AspectTable.AddMethod(props.ViewWindow.UnregisterPage.ResolveAction,
                            AspectSettings.AllocateQueue(17301), AspectSettings.AllocateQueue(17309), AspectSettings.AllocateQueue(17317),
                            AspectSettings.AllocateQueue(17325), system.DisposeTreeNode, system.GenerateOutline);
                        AspectTable.AddMethod(props.ViewWindow.UnregisterPage.ResolveAction,
                            system.UnregisterPage / AspectSettings.AllocateQueue(17333), AspectSettings.AllocateQueue(17341), AspectSettings.AllocateQueue(17349),
                            system.LoadMenu / AspectSettings.AllocateQueue(17357), AspectSettings.AllocateQueue(17365), AspectSettings.AllocateQueue(17373));
                        AspectTable.AddMethod(props.ViewWindow.UnregisterPage.ResolveAction,
                            AspectSettings.AllocateQueue(17381), AspectSettings.AllocateQueue(17389), AspectSettings.AllocateQueue(17397), 
                            AspectSettings.AllocateQueue(17405), AspectSettings.AllocateQueue(17413), AspectSettings.AllocateQueue(17421));
                        AspectTable.AddMethod(props.ViewWindow.UnregisterPage.ResolveAction,
                            AspectSettings.AllocateQueue(17429), AspectSettings.AllocateQueue(17437), AspectSettings.AllocateQueue(17445),
                            AspectSettings.AllocateQueue(17453), AspectSettings.AllocateQueue(17461), AspectSettings.AllocateQueue(17469));

                        string msg1 = TextFileSerializer.ShowBuilder(26568);
                        ClientInvoker.ShowBuilder(props.ViewWindow.UnregisterPage.ResolveAction, msg1);
                        break;
                    }
                    case 1:
                    {
                        // -- Creates a rectangle
                        AspectTable.OpenPage(props.ViewWindow.UnregisterPage.ResolveAction,
                            system.DisposeTreeNode, system.UncheckView, system.UnregisterPage,
                            system.LoadMenu,
                            AspectSettings.AllocateQueue(17477));

                        // -- Close the pdf action
                        AspectTable.BuildStub(props.ViewWindow.UnregisterPage.ResolveAction);
                        break;
                    }
                    case 2:
                    {
                        // -- Set the color
                        AspectTable.ReplaceRegistry(
                            props.ViewWindow.UnregisterPage.ResolveAction,
                            AspectSettings.AllocateQueue(17485));

                        // -- Create a horizontal line
                        AspectTable.DisableDatabase(props.ViewWindow.UnregisterPage.ResolveAction,
                            system.DisposeTreeNode, system.UncheckView,
                            system.AllocateQueue, system.GenerateOutline);

                        // -- Create a vertical line
                        AspectTable.DisableDatabase(props.ViewWindow.UnregisterPage.ResolveAction,
                            system.DisposeTreeNode, system.GenerateOutline,
                            system.AllocateQueue, system.UncheckView);

                        AspectTable.ListPartition(props.ViewWindow.UnregisterPage.ResolveAction);

                        break;
                    }
                    case 3:
                    {
                        // -- Create the line
                        AspectTable.ConnectConnection(props.ViewWindow.UnregisterPage.ResolveAction,
                            system.DisposeTreeNode,
                            system.UncheckView + system.LoadMenu / AspectSettings.AllocateQueue(17493));

                        // -- Create the width
                        AspectTable.ResolveStub(props.ViewWindow.UnregisterPage.ResolveAction,
                            system.DisposeTreeNode + system.UnregisterPage / AspectSettings.AllocateQueue(17501),
                            system.GenerateOutline);

                        // -- Create the width
                        AspectTable.ResolveStub(props.ViewWindow.UnregisterPage.ResolveAction,
                            system.AllocateQueue,
                            system.UncheckView + system.LoadMenu / AspectSettings.AllocateQueue(17509));

                        // -- Create the add line
                        AspectTable.ResolveStub(props.ViewWindow.UnregisterPage.ResolveAction,
                            system.DisposeTreeNode + system.UnregisterPage / AspectSettings.AllocateQueue(17517),
                            system.UncheckView);

                        // -- Close the pdf action
                        AspectTable.BuildStub(props.ViewWindow.UnregisterPage.ResolveAction);

                        break;
                    }
                    case 4:
                    {
                        // Case 4 uses the same arguments as case 1 but calls EnableMemory and
                        // takes a different lookup value.
                        AspectTable.EnableMemory(props.ViewWindow.UnregisterPage.ResolveAction,
                            system.DisposeTreeNode, system.UncheckView, system.UnregisterPage,
                            system.LoadMenu,
                            AspectSettings.AllocateQueue(17525));

                        // -- Close the pdf action
                        AspectTable.BuildStub(props.ViewWindow.UnregisterPage.ResolveAction);

                        break;
                    }
                    case 5: 
                    {
                        // Case 5 repeats the pattern of case 0 with its own constants and a
                        // different closing string.
                        AspectTable.AddMethod(props.ViewWindow.UnregisterPage.ResolveAction,
                            AspectSettings.AllocateQueue(17533), AspectSettings.AllocateQueue(17541), AspectSettings.AllocateQueue(17549),
                            AspectSettings.AllocateQueue(17557), system.DisposeTreeNode, system.GenerateOutline);
                        AspectTable.AddMethod(props.ViewWindow.UnregisterPage.ResolveAction,
                            system.UnregisterPage / AspectSettings.AllocateQueue(17565), AspectSettings.AllocateQueue(17573), AspectSettings.AllocateQueue(17581),
                            system.LoadMenu / AspectSettings.AllocateQueue(17589), AspectSettings.AllocateQueue(17597), AspectSettings.AllocateQueue(17605));
                        AspectTable.AddMethod(props.ViewWindow.UnregisterPage.ResolveAction,
                            AspectSettings.AllocateQueue(17613), AspectSettings.AllocateQueue(17621), AspectSettings.AllocateQueue(17629),
                            AspectSettings.AllocateQueue(17637), AspectSettings.AllocateQueue(17645), AspectSettings.AllocateQueue(17653));
                        AspectTable.AddMethod(props.ViewWindow.UnregisterPage.ResolveAction,
                            AspectSettings.AllocateQueue(17661), AspectSettings.AllocateQueue(17669), AspectSettings.AllocateQueue(17677),
                            AspectSettings.AllocateQueue(17685), AspectSettings.AllocateQueue(17693), AspectSettings.AllocateQueue(17701));

                        string msg1 = TextFileSerializer.ShowBuilder(28016);
                        ClientInvoker.ShowBuilder(props.ViewWindow.UnregisterPage.ResolveAction, msg1);
                        break;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Frees the window and returns its text.
        /// </summary>
        /// <returns>The text of the window.</returns>
        internal override string FreeWindow(StubSettings props, string text, ReferenceTable rel)
        {
            // The base text is returned unchanged, except that a fixed string is placed in front
            // of it when props is null.
            string data = base.FreeWindow(props, text, rel);
            if(props == null)
            {
                data = TextFileSerializer.ShowBuilder(28448) + data;
            }
            return data;
        }
        
    } 
    #endregion
}
