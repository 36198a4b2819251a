/*
 * Represents a diagram action whose state lives mostly in a PdfDictionary settings table, with
 * properties reading and writing its keys for identifier text, timestamps, appearance bits,
 * position bounds, description, connection link and parent mapping. Eight edge conditions are
 * cached in fields, mirrored into a nested dictionary under AspectSettings.firstName by
 * CopyNetwork, and read back by LoadReference. ExitPackage picks the matching subclass from a kind
 * string in an existing table. SelectDeployment picks one from an XML element name, then calls
 * DisconnectPciture, Detach and CheckAction in that order. XML output runs through DeleteQueue:
 * attributes via ToggleMemory, child elements via CheckPlugin, and the element close via
 * ReduceResource.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using XmlWriter = System.Xml.XmlWriter;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Defines properties and methods common to the objects that serve as actions in diagrams.
    /// </summary>
    public partial class AssistantConverter
    {
        /// <summary>
        /// Sized in each constructor from a QueueHelper.SearchFile value, so its length is fixed
        /// once the instance exists.
        /// </summary>
        protected double[] inputIndices;
        /// <summary>
        /// Load-phase flag: DisconnectPciture sets it before an XML node is read and CheckAction
        /// sets it again afterwards, each time from a QueueHelper.SearchFile value.
        /// </summary>
        protected bool isLoading;
        /// <summary>
        /// Assigned once in each constructor by casting a QueueHelper.SearchFile value to
        /// VectorToken and exposed only through TestConfig, so nothing stored in the settings table
        /// changes it.
        /// </summary>
        protected VectorToken category;
        /// <summary>
        /// A fresh Guid for every instance, even when the copy constructor wraps an existing table;
        /// only the default constructor writes its text into the table, under
        /// AspectSettings.firstGenerator.
        /// </summary>
        private Guid identifier;
        /// <summary>
        /// Backing store for nearly all persisted state. The copy constructor and the
        /// BuildAssistant setter keep the caller's dictionary object itself, so writes made through
        /// this instance appear in that same dictionary.
        /// </summary>
        protected PdfDictionary xmlTemplateTable;
        protected bool initialized;
        /// <summary>
        /// Cached edge conditions. Each property setter mirrors its value into the
        /// AspectSettings.firstName dictionary through CopyNetwork, and LoadReference reads the
        /// same keys back, so a field and its table entry only stay paired while they are changed
        /// through the properties.
        /// </summary>
        private PageResolver startingCondition;
        private PageResolver handlingCondition;
        private PageResolver completingCondition;
        private PageResolver unsuccessfulEndingCondition;
        private PageResolver successfulEndingCondition;
        private PageResolver abortingCondition;
        private PageResolver activityHandlingCondition;
        private PageResolver actionsRestartingCondition;
        /// <summary>
        /// Assigned only through the internal ViewToolbox setter; while it is non-null, ClearDisk
        /// recomputes the decorator from the position, and ViewToolbox and ClearDisk reposition the
        /// action.
        /// </summary>
        protected FileLayout activityResource;
        /// <summary>
        /// Attached connection; QuoteMenuItem keeps this field and the AspectSettings.activeId
        /// entry of the table in step.
        /// </summary>
        private ConnectionQueue connection;
        /// <summary>
        /// Decoration used to derive the position. It is null after the copy constructor and after
        /// Detach reads bounds, and in that state ViewToolbox leaves the position alone.
        /// </summary>
        protected IconCollection decorator;
        /// <summary>
        /// The RemoveFile setter mirrors this into AspectSettings.previousNames, while DeleteIcon
        /// rebuilds it from that entry without writing the table.
        /// </summary>
        protected LineEditor parentMapping;

        /// <summary>
        /// Constructs a new instance with default settings.
        /// </summary>
        protected AssistantConverter()
        {
            // Seeds a brand-new table so that the identifier text, appearance number, position
            // array and timestamps already have entries before any property reads them; the
            // getters fall back to defaults only when a key is absent.
            this.inputIndices = new double[QueueHelper.SearchFile(2644522)];
            this.identifier = Guid.NewGuid();
            // The table object is a ReferenceManager, but the rest of the class only uses it
            // through the PdfDictionary-typed field.
            this.xmlTemplateTable = new ReferenceManager();
            this.xmlTemplateTable[AspectSettings.dataCount] = AspectSettings.parentColor;
            // Initial appearance bits: DetachReference and ShowAction read and update this
            // PdfNumber, so all ten marker flags start from this value.
            this.xmlTemplateTable[AspectSettings.previousVersion] = new PdfNumber(QueueHelper.ToggleAssistant(2644526));
            // The creation text is produced by TreeNodeAttribute.ToggleBitmap, the same formatter
            // the date setters use.
            this.xmlTemplateTable[AspectSettings.timerList] = new SolutionService(TreeNodeAttribute.ToggleBitmap(DateTime.Now));
            // The identifier text goes under AspectSettings.firstGenerator, the key CopyGroup
            // reads, so a new action's CopyGroup returns this Guid string until it is overwritten.
            this.xmlTemplateTable[AspectSettings.firstGenerator] = new SolutionService(this.identifier.ToString(LineManager.ExtractControl(351474)));

            // Default position: two slots of this array are filled, and the array is stored under
            // AspectSettings.versionInitialized, the key the SelectFile getter turns into a
            // DomainDesigner.
            double[] position = new double[QueueHelper.SearchFile(2644534)];
            position[QueueHelper.SearchFile(2644538)] = QueueHelper.ToggleAssistant(2644542);
            position[QueueHelper.SearchFile(2644550)] = QueueHelper.ToggleAssistant(2644554);
            this.xmlTemplateTable[AspectSettings.versionInitialized] = new PdfArray(position);

            // Built from four QueueHelper.ToggleAssistant values; once a resource is assigned,
            // ViewToolbox passes it to DeploymentSettings.ToggleDialog to compute the position.
            this.decorator = new IconCollection(QueueHelper.ToggleAssistant(2644562), QueueHelper.ToggleAssistant(2644570), QueueHelper.ToggleAssistant(2644578), QueueHelper.ToggleAssistant(2644586));
            this.category = (VectorToken)QueueHelper.SearchFile(2644594);
            // Goes through the ChangeDomain setter, which writes AspectSettings.urlID only when
            // the value differs from what the getter parses from the table.
            this.ChangeDomain = DateTime.Now;
            this.initialized = QueueHelper.SearchFile(2644598) != 0;
        }

        /// <summary>
        /// Constructs a new instance that uses other instance's settings.
        /// </summary>
        /// <param name="source"> An instance from which settings are copied. </param>
        /// <param name="copyResult"> A value indicates whether result of other instance is copied or not. </param>
        internal AssistantConverter(PdfDictionary source, bool copyResult)
        {
            // Unlike the default constructor, this one writes nothing into the table first, so
            // identifier text, timestamps, position and appearance all come from the given
            // dictionary.
            this.identifier = Guid.NewGuid();
            // The dictionary reference is kept as is; ExitPackage hands each node table straight
            // to the new action, so both refer to one object.
            this.xmlTemplateTable = source;
            this.category = (VectorToken)QueueHelper.SearchFile(2644602);
            this.inputIndices = new double[QueueHelper.SearchFile(2644606)];
            this.initialized = QueueHelper.SearchFile(2644610) != 0;

            // When copyResult is true, DeleteIcon may rebuild parentMapping from an
            // AspectSettings.previousNames entry already present in the source.
            if (copyResult)
            {
                this.DeleteIcon();
            }

            // The constructors leave the condition fields null and the getters only return the
            // fields, so this call fills them from whatever condition entries the table holds.
            this.LoadReference();
        }

        /// <summary>
        /// Gets category info of the action.
        /// </summary>
        public VectorToken TestConfig
        {
            get
            {
                return this.category;
            }
        }

        /// <summary>
        /// Gets the unique identifier of the action.
        /// </summary>
        public Guid ChangeConfig
        {
            get
            {
                return this.identifier;
            }
        }
        
        /// <summary>
        /// Gets or sets the settings table of action of diagram.
        /// </summary>
        internal PdfDictionary BuildAssistant
        {
            get
            {
                return this.xmlTemplateTable;
            }

            // Replacing the table does not re-run LoadReference or DeleteIcon, so the cached
            // conditions and parentMapping still reflect the previous table until those run.
            set
            {
                this.xmlTemplateTable = value; 
            }
        }

        /// <summary>
        /// Gets a value indicates whether initialization of action is done or not.
        /// </summary>
        public bool FormatEditor
        {
            // True or false as set in a constructor from a QueueHelper value, and set again from
            // one when RemoveFile assigns a non-null mapping.
            get 
            {
                return this.initialized;
            }
        }

        /// <summary>
        /// Gets Settings table of the action.
        /// </summary>
        public PdfDictionary CopyMenu
        {
            // Public, read-only view of the same object that BuildAssistant returns.
            get
            {
                return this.xmlTemplateTable;
            }
        }

        /// <summary>
        /// Gets or sets the edge requirements between action and its starting action.
        /// </summary>
        public PageResolver PrintTemplate
        {
            get
            {
                return this.startingCondition;
            }

            // The field is updated first, then CopyNetwork stores its ToggleBitmap form under this
            // key in the AspectSettings.firstName dictionary, or removes the key for null;
            // LoadReference reads the same key back.
            set
            {
                this.startingCondition = value;
                this.CopyNetwork(LineManager.ExtractControl(24812), this.startingCondition);
            }
        }

        /// <summary>
        /// Gets or sets the edge requirements between action and its handling.
        /// </summary>
        public PageResolver ExtractDomain
        {
            get
            {
                return this.handlingCondition;
            }
            
            // Same pattern as PrintTemplate with its own key; that key must match the one passed
            // in LoadReference, or the value is lost on reload.
            set
            {
                this.handlingCondition = value;
                this.CopyNetwork(LineManager.ExtractControl(505647), this.handlingCondition);
            }
        }

        /// <summary>
        /// Gets or sets the edge requirements between action and its completing.
        /// </summary>
        public PageResolver IncreaseDialog
        {
            get
            {   
                return this.completingCondition;
            }

            // Stored and removed through CopyNetwork exactly like the other condition setters,
            // under the key LoadReference uses for completingCondition.
            set
            {   
                this.completingCondition = value;
                this.CopyNetwork(LineManager.ExtractControl(24360), this.completingCondition);
            }
        }

        /// <summary>
        /// Gets or sets the edge requirements between activity and its unsuccessfully ending.
        /// </summary>
        public PageResolver SearchXmlFile
        {
            get
            {
                return this.unsuccessfulEndingCondition;
            }

            // The field and the firstName entry are updated as in the other condition setters.
            set
            {
                this.unsuccessfulEndingCondition = value;
                this.CopyNetwork(LineManager.ExtractControl(24332), this.unsuccessfulEndingCondition);
                // LoadReference applies AspectSettings.idHeader after the firstName entries and
                // lets it override this condition, so the entry is removed here to keep a later
                // reload from bringing back the older value.
                this.xmlTemplateTable[AspectSettings.idHeader] = null;
            }
        }

        /// <summary>
        /// Gets or sets the edge requirements between actions and its successfully ending.
        /// </summary>
        public PageResolver NavigateQueue
        {
            get
            {
                return this.successfulEndingCondition;
            }

            // Mirrored through CopyNetwork with the key LoadReference reads for
            // successfulEndingCondition.
            set
            {
                this.successfulEndingCondition = value;
                this.CopyNetwork(LineManager.ExtractControl(503346), this.successfulEndingCondition);
            }
        }

        /// <summary>
        /// Gets or sets the edge requirements between action and its aborting.
        /// </summary>
        public PageResolver DetachPlugin
        {
            get
            {
                return this.abortingCondition;
            }
            
            // Mirrored through CopyNetwork with the key LoadReference reads for abortingCondition.
            set
            {
                this.abortingCondition = value;
                this.CopyNetwork(LineManager.ExtractControl(503260), this.abortingCondition);
            }
        }

        /// <summary>
        /// Gets or sets the edge requirements between action and handling its activity.
        /// </summary>
        public PageResolver AttachDomain
        {
            get
            {   
                return this.activityHandlingCondition;
            }
            
            // Mirrored through CopyNetwork with the key LoadReference reads for
            // activityHandlingCondition.
            set
            {   
                this.activityHandlingCondition = value;
                this.CopyNetwork(LineManager.ExtractControl(503634), this.activityHandlingCondition);
            }
        }

        /// <summary>
        /// Gets or sets the edge requirements between activity and its actions' restarting.
        /// </summary>
        public PageResolver NavigateSolution
        {
            get
            {
                return this.actionsRestartingCondition;
            }

            // Mirrored through CopyNetwork with the key LoadReference reads for
            // actionsRestartingCondition.
            set
            {
                this.actionsRestartingCondition = value;
                this.CopyNetwork(LineManager.ExtractControl(503318), this.actionsRestartingCondition);
            }
        }

        /// <summary>
        /// Gets or sets resource information of action.
        /// </summary>
        public FileLayout ViewToolbox
        {
            get
            {
                return this.activityResource;
            }

            // Assigning null only clears the field; the repositioning, category assignment and
            // hook below run only for a non-null resource.
            internal set
            {
                this.activityResource = value;
                if (this.activityResource != null) 
                {
                    // Without a decorator, as after the copy constructor or after Detach, the
                    // stored position is kept.
                    if (this.decorator != null)
                    {
                        // The SelectFile setter orders the computed bounds before storing them in
                        // the table.
                        this.SelectFile = DeploymentSettings.ToggleDialog(this.decorator, this.activityResource);
                    }
                    bool assignCategory;
                    // The resource's category is taken only when this action has none yet
                    // (ClearFile is 0), the resource has a non-zero one, and the table has no
                    // entry under this key; in every other case a fixed QueueHelper value decides.
                    if ((this.ClearFile == 0) && (this.activityResource.OpenStream != 0))
                    {
                        assignCategory = this.xmlTemplateTable[LineManager.ExtractControl(2798)] == null;
                    }
                    else
                    {
                        assignCategory = QueueHelper.SearchFile(2643830) != 0;
                    }
                    if (assignCategory)
                    {
                        // Goes through the ClearFile setter, so an out-of-range resource value
                        // throws ArgumentOutOfRangeException here, and a valid one is also pushed
                        // to parentMapping.
                        this.ClearFile = this.activityResource.OpenStream;
                    }
                    // Subclass hook; the base implementation does nothing.
                    this.BatchBuildEditor(this.activityResource);
                }
            }
        }

        /// <summary>
        /// Gets or sets information of parent maping
        /// </summary>
        public virtual LineEditor RemoveFile
        {
            get
            {
                return this.parentMapping;
            }

            set
            {
                // The assignment happens only when the result of comparing old and new mapping (1
                // for the same object, 0 otherwise) equals a QueueHelper value, so one of those
                // two cases is ignored entirely.
                if ((this.parentMapping == value ? 1 : 0) == QueueHelper.SearchFile(2643946)) 
                {
                    this.parentMapping = value;
                    if (this.parentMapping != null)
                    {
                        // A new dictionary is built on each assignment, holding only the mapping's
                        // GenerateView under AspectSettings.containerDisposed, which DeleteIcon
                        // later reads back as a ViewEditor.
                        PdfDictionary actualSettings = new PdfDictionary();
                        actualSettings[AspectSettings.containerDisposed] = this.parentMapping.GenerateView;
                        this.xmlTemplateTable[AspectSettings.previousNames] = actualSettings;
                        this.initialized = QueueHelper.SearchFile(2643950) != 0;
                    }
                    else
                    {
                        // With the entry gone, SortBitmap treats the action as unmapped and
                        // UnregisterEditor finds nothing to walk.
                        this.xmlTemplateTable[AspectSettings.previousNames] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the category of action beside lateral activity.
        /// </summary>
        public ConnectionQueue QuoteMenuItem
        {
            get
            {
                return this.connection;
            }

            set 
            {
                // The old connection gets PublishOutline before the field changes, even when the
                // same object is assigned again.
                if (this.connection != null) 
                {
                    this.connection.PublishOutline();
                }
                this.connection = value;
                if (this.connection == null) 
                {
                    // Null removes the link from the table.
                    this.BuildAssistant[AspectSettings.activeId] = null;
                }
                else 
                {
                    // The connection's own table object is nested under AspectSettings.activeId,
                    // and PublishPage then receives this action so the link is recorded on both
                    // sides.
                    this.BuildAssistant[AspectSettings.activeId] = this.connection.BuildAssistant;
                    this.connection.PublishPage(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets category of action in workspace.
        /// </summary>
        public virtual int ClearFile
        {
            get
            {
                // The raw number is read with a QueueHelper default, and a value below a
                // QueueHelper threshold gets a QueueHelper offset added; with threshold T and
                // offset K, a stored r smaller than T is returned as K + r.
                int result = xmlTemplateTable.ToggleMemory(LineManager.ExtractControl(411884), QueueHelper.SearchFile(2643834)); 
                if (result < QueueHelper.SearchFile(2643838))
                {
                    result = QueueHelper.SearchFile(2643842) + result; 
                }
                return result;
            }
            set
            {
                bool invalid;
                // Zero and two QueueHelper values share one fixed verdict; any other value is
                // rejected or accepted depending only on whether it equals a fourth QueueHelper
                // value.
                if (value == 0 || value == QueueHelper.SearchFile(2643846) || value == QueueHelper.SearchFile(2643850))
                {
                    invalid = QueueHelper.SearchFile(2643862) != 0;
                }
                else
                {
                    invalid = (value == QueueHelper.SearchFile(2643854) ? 1 : 0) == QueueHelper.SearchFile(2643858);
                }
                if (invalid)
                {
                    // Validation precedes every write, so a rejected value leaves both the table
                    // and parentMapping unchanged.
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14951));
                }
                // Stored under AspectSettings.queryList and, when a mapping exists, copied to its
                // OpenStream so both carry the same category.
                this.xmlTemplateTable[AspectSettings.queryList] = new PdfNumber(value);
                if (this.parentMapping != null)
                {
                    this.parentMapping.OpenStream = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the information of node with regard to its serializer.
        /// </summary>
        public string CopyGroup
        {
            get
            {
                // An absent entry reads as an empty string, not null.
                return this.xmlTemplateTable.BuildEmulator(AspectSettings.firstGenerator, string.Empty);
            }

            set
            {
                // Null removes the entry instead of storing an empty string.
                if (value != null)
                {
                    this.xmlTemplateTable[AspectSettings.firstGenerator] = new SolutionService(value);
                }
                else
                {
                    this.xmlTemplateTable[AspectSettings.firstGenerator] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets description of action. 
        /// </summary>
        public virtual string BuildEmulator
        {
            get 
            {
                // Returns an empty string when the key is absent.
                return this.xmlTemplateTable.BuildEmulator(LineManager.ExtractControl(496611), string.Empty);
            }

            set 
            {
                // The table is written only when the new text differs, by ordinal string
                // comparison, from what the getter returns.
                if (value != this.BuildEmulator)
                {
                    this.xmlTemplateTable[AspectSettings.timerToken] = new SolutionService(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the create date of action.
        /// </summary>
        public DateTime ChangeDomain
        {
            get 
            {
                // The stored text is turned back into a DateTime by
                // TreeNodeAttribute.IncreaseXmlFile; ToggleMemory treats DateTime.MinValue as no
                // date and omits the attribute then.
                string t = this.xmlTemplateTable.BuildEmulator(LineManager.ExtractControl(2121), string.Empty); 
                return TreeNodeAttribute.IncreaseXmlFile(t);
            }

            set
            {
                // Comparing first skips rewriting the table with an equal value; the new text
                // comes from TreeNodeAttribute.ToggleBitmap.
                if (value != this.ChangeDomain)
                {
                    this.xmlTemplateTable[AspectSettings.urlID] = new SolutionService(TreeNodeAttribute.ToggleBitmap(value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the last modified date of action.
        /// </summary>
        public DateTime FormatFile
        {
            get 
            {
                // Parsed the same way as ChangeDomain, from its own key.
                string t = this.xmlTemplateTable.BuildEmulator(LineManager.ExtractControl(24018), string.Empty); 
                return TreeNodeAttribute.IncreaseXmlFile(t);
            }

            set
            {
                // Detach sets this from its attribute before it reads the creation date.
                if (value != this.FormatFile)
                {
                    this.xmlTemplateTable[AspectSettings.uriToken] = new SolutionService(TreeNodeAttribute.ToggleBitmap(value));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicates whether completing requires to edit is assigned or not. 
        /// </summary>
        public bool ChangeIcon
        {
            get 
            {
                // Each of the ten flag getters tests one mark with DetachReference against the
                // AspectSettings.previousVersion number; getter and setter take their mark from
                // separate QueueHelper.SearchFile calls.
                return this.DetachReference(QueueHelper.SearchFile(2643866));
            }

            set 
            {
                // ShowAction creates the number if it is missing, then sets or clears only this
                // mark's bits, leaving the other flags intact.
                this.ShowAction(QueueHelper.SearchFile(2643870), value);
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicates whether completing requires input is assigned or not. 
        /// </summary>
        public bool CheckPath
        {
            get 
            {
                // Detach rewrites this flag, like the other nine, from whether the appearance
                // attribute contains its marker text.
                return this.DetachReference(QueueHelper.SearchFile(2643874));
            }

            set 
            {
                this.ShowAction(QueueHelper.SearchFile(2643878), value);
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicates whether completing requires table update is assigned or not.  
        /// </summary>
        public bool ReplaceGroup
        {
            get 
            {
                return this.DetachReference(QueueHelper.SearchFile(2643882));
            }

            set 
            {
                this.ShowAction(QueueHelper.SearchFile(2643886), value);
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicates whether completing requires graphic updating is assigned or not.  
        /// </summary>
        public bool RemoveToolbar
        {
            get 
            {
                return this.DetachReference(QueueHelper.SearchFile(2643890));
            }

            set 
            {
                this.ShowAction(QueueHelper.SearchFile(2643894), value);
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicates whether completing requires completion is assigned or not. 
        /// </summary>
        public bool PublishResource
        {
            get 
            {
                return this.DetachReference(QueueHelper.SearchFile(2643898));
            }

            set 
            {
                this.ShowAction(QueueHelper.SearchFile(2643902), value);
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicates whether completing requires call outs is assigned or not. 
        /// </summary>
        public bool ListPage
        {
            get 
            {
                return this.DetachReference(QueueHelper.SearchFile(2643906));
            }

            set 
            {
                this.ShowAction(QueueHelper.SearchFile(2643910), value);
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicates whether handling requires situation is assigned or not.  
        /// </summary>
        public bool DetachPciture
        {
            get 
            {
                return this.DetachReference(QueueHelper.SearchFile(2643914));
            }

            set 
            {
                this.ShowAction(QueueHelper.SearchFile(2643918), value);
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicates whether handling requires a super state does not start is assigned or not.  
        /// </summary>
        public bool UnregisterSymbol
        {
            get 
            {
                return this.DetachReference(QueueHelper.SearchFile(2643922));
            }

            set 
            {
                this.ShowAction(QueueHelper.SearchFile(2643926), value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicates whether handling requires a sub state does not start is assigned or not.  
        /// </summary>
        public bool ReduceTemplate
        {
            get 
            {
                return this.DetachReference(QueueHelper.SearchFile(2643930));
            }

            set 
            {
                this.ShowAction(QueueHelper.SearchFile(2643934), value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicates whether handling requires completion is assigned or not.  
        /// </summary>
        public bool ClearSolution
        {
            get 
            {
                return this.DetachReference(QueueHelper.SearchFile(2643938));
            }

            set 
            {
                this.ShowAction(QueueHelper.SearchFile(2643942), value);
            }
        }

        /// <summary>
        /// Gets or sets Position of the action.
        /// </summary>
        internal virtual DomainDesigner SelectFile
        {
            get
            {   
                // A new DomainDesigner is built on every read, so edits to the returned object
                // reach the table only when it is assigned back, as Detach does.
                DomainDesigner result = null;
                PdfArray firstWindow = this.xmlTemplateTable[AspectSettings.versionInitialized] as PdfArray;
                if (firstWindow != null)
                {   
                    result = new DomainDesigner(firstWindow);
                }
                else
                {   
                    // Without a stored array a default DomainDesigner is returned, so callers do
                    // not receive null.
                    result = new DomainDesigner();
                }
                return result;
            }

            set
            {
                if (value == null)
                {   
                   throw new ArgumentNullException(LineManager.ExtractControl(627478), LineManager.ExtractControl(627503)); 
                }
                // The bounds are put in order on the caller's own object: SearchFile is kept no
                // greater than ToggleAssistant, and RebuildToolbar no greater than BuildFile. For
                // example, SearchFile 50 and ToggleAssistant 10 are stored as 10 and 50.
                if (value.SearchFile > value.ToggleAssistant)
                {
                    double t = value.SearchFile; 
                    value.SearchFile = value.ToggleAssistant;
                    value.ToggleAssistant = t;
                }
                if (value.RebuildToolbar > value.BuildFile)
                {
                    double t = value.RebuildToolbar; 
                    value.RebuildToolbar = value.BuildFile;
                    value.BuildFile = t;
                }
                // The ordered bounds are stored in their ExtractControl form under the same key
                // the getter reads.
                this.xmlTemplateTable[AspectSettings.versionInitialized] = value.ExtractControl;
            }
        }
        
        /// <summary>
        /// Gets or sets decorator of template action.
        /// </summary>
        public virtual IconCollection ClearDisk
        {
            get
            {
                // With a resource attached, the getter recomputes the decorator from the current
                // position on each read and overwrites the field, so a value set earlier is
                // replaced on the next read.
                if (this.activityResource != null)
                {
                    this.decorator = DeploymentSettings.RebuildToolbar(this.SelectFile, this.ViewToolbox);
                }
                return this.decorator;
            }
            
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(346875), LineManager.ExtractControl(627503));
                }
                // The decorator is stored even without a resource; the position is recomputed from
                // it only when a resource is attached.
                this.decorator = value;
                if (this.activityResource != null)
                {
                    this.SelectFile = DeploymentSettings.ToggleDialog(value, this.activityResource);
                }
            }
        }
        
        /// <summary>
        /// Insert new activity with no lazy activity into a vertical system located on the left lateral workspace. 
        /// </summary>
        public void InsertActivity()
        {
            // Forwards to the overload with no context.
            this.InsertActivity(null);
        }

        /// <summary>
        /// Takes the action off its page (GroupQueue reads the page before this call).
        /// </summary>
        public virtual void InsertActivity(ConnectionContext keywordsID)
        {
            // The argument is not read. The action leaves its resource's CheckServer collection,
            // but activityResource still points at that resource afterwards.
            if (this.activityResource != null)
            {
                this.activityResource.CheckServer.Remove(this);
            }
        }

        /// <summary>
        /// Perform changing automatically of the action as its activity is changed.
        /// </summary>
        /// <param name="value"> A value indicates whether the change is done deeply or not. </param>
        public void SortBitmap(bool value)
        {
            PdfDictionary actualSettings = this.xmlTemplateTable[AspectSettings.previousNames] as PdfDictionary;
            // A refresh runs when no AspectSettings.previousNames dictionary exists, or whenever
            // the caller asks for a deep change.
            if (actualSettings == null || value == true)
            {
                // FormatRegistry is empty in this class; subclasses supply the work.
                this.FormatRegistry(QueueHelper.SearchFile(2643990) != 0);
            }
        }

        /// <summary>
        /// Performs disconnecting action using its activity's container.
        /// </summary>
        public void DisconnectPciture()
        {
            // SelectDeployment calls this first, before Detach reads the XML node.
            this.isLoading = QueueHelper.SearchFile(2643994) != 0;
        }
        
        /// <summary>
        /// Performs checking action. Use this method internally to insert new action derived to transformers and functions. 
        /// </summary>
        public void CheckAction()
        {
            // SelectDeployment calls this last, after Detach, and it ends with a restyle request.
            this.isLoading = QueueHelper.SearchFile(2643998) != 0;
            this.FormatRegistry(QueueHelper.SearchFile(2644002) != 0);
        }

        #region Extra methods

        /// <summary>
        /// Create specific action from node setting table.
        /// </summary>
        /// <param name="source">Setting table of the node.</param>
        /// <returns>Created action.</returns>
        internal static AssistantConverter ExitPackage(PdfDictionary source)
        {
            AssistantConverter result = null;
            // The kind string under AspectSettings.logDisposed selects the subclass; a missing
            // entry reads as an empty string and, like any unknown kind, reaches the final branch.
            string documentCheck = source.BuildEmulator(AspectSettings.logDisposed, string.Empty);
            // Several kinds share a class: two lead to DirectoryQueue and four to MemoryAttribute.
            if (documentCheck == LineManager.ExtractControl(16968))
            {
                result = new DirectoryQueue(source);
            }
            else if (documentCheck == LineManager.ExtractControl(17132))
            {
                result = new AspectQueue(source);
            }
            else if (documentCheck == LineManager.ExtractControl(501387))
            {
                result = new DirectoryQueue(source);
            }
            else if (documentCheck == LineManager.ExtractControl(17035))
            {
                result = new IconConverter(source);
            }
            else if (documentCheck == LineManager.ExtractControl(17020))
            {
                // For this kind, the choice also depends on AspectSettings.managerHeader inside
                // the nested AspectSettings.generatorSet dictionary; when that nested table is
                // missing, the text stays empty and DiskAttribute is chosen.
                string documentMethodCheck = string.Empty;
                PdfDictionary associationTable = source[AspectSettings.generatorSet] as PdfDictionary;
                if (associationTable != null)
                {
                    documentMethodCheck = associationTable.BuildEmulator(AspectSettings.managerHeader, string.Empty);
                }
                if (documentMethodCheck == LineManager.ExtractControl(14658))
                {
                    result = new QueueManager(source);
                }
                else
                {
                    result = new DiskAttribute(source);
                }
            }
            else if (documentCheck == LineManager.ExtractControl(17145))
            {
                // ContextSettings gets InsertPlugin right after construction, before it is
                // returned.
                result = new ContextSettings(source);
                (result as ContextSettings).InsertPlugin();
            }
            else if (documentCheck == LineManager.ExtractControl(17009))
            {
                result = new EmulatorOptions(source);
            }
            else if (documentCheck == LineManager.ExtractControl(16979))
            {
                result = new ViewSettings(source);
            }
            else if (documentCheck == LineManager.ExtractControl(17050))
            {
                result = new MemoryAttribute(source);
            }
            else if (documentCheck == LineManager.ExtractControl(17071))
            {
                result = new MemoryAttribute(source);
            }
            else if (documentCheck == LineManager.ExtractControl(17111))
            {
                result = new MemoryAttribute(source);
            }
            else if (documentCheck == LineManager.ExtractControl(17092))
            {
                result = new MemoryAttribute(source);
            }
            else if (documentCheck == LineManager.ExtractControl(16990))
            {
                result = new DeviceType(source);
            }
            else if (documentCheck == LineManager.ExtractControl(31137))
            {
                result = new StreamScope(source);
            }
            else if (documentCheck == LineManager.ExtractControl(23786))
            {
                result = new NodeInvoker(source);
            }
            else if (documentCheck == LineManager.ExtractControl(503824))
            {
                result = new ServerLayout(source);
            }
            else if (documentCheck == LineManager.ExtractControl(503353))
            {
                // Same two-step choice as above, between ActionQueue and FunctionList.
                string documentMethodCheck = string.Empty;
                PdfDictionary associationTable = source[AspectSettings.generatorSet] as PdfDictionary;
                if (associationTable != null)
                {
                    documentMethodCheck = associationTable.BuildEmulator(AspectSettings.managerHeader, string.Empty);
                }
                if (documentMethodCheck == LineManager.ExtractControl(14658))
                {
                    result = new ActionQueue(source);
                }
                else
                {
                    result = new FunctionList(source);
                }
            }
            else if (documentCheck == LineManager.ExtractControl(503370))
            {
                result = new SymbolDictionary(source);
            } 
            else if (documentCheck == LineManager.ExtractControl(499001))
            {
                result = new SelectionInvoker(source);
            }
            else if (documentCheck == LineManager.ExtractControl(498009))
            {
                result = new ActionProvider(source);
            }
            else if (documentCheck == LineManager.ExtractControl(17154))
            {
                result = new ConnectionQueue(source);
            }
            else
            {   
                // Unknown kinds fall back to the base class through the copy constructor; every
                // branch assigns, so the method never returns null.
                result = new AssistantConverter(source, QueueHelper.SearchFile(2644006) != 0);
            }
            
            return result;
        }
        
        /// <summary>
        /// Serializes action from setting table and specific serialize option.
        /// </summary>
        /// <param name="option">Serialize option.</param>
        protected virtual void BatchBuildEditor(FileLayout option)
        {
        }

        /// <summary>
        /// Serializes transition from setting table and specific serialize option.
        /// </summary>
        /// <param name="option">Serialize option.</param>
        internal virtual void CheckContext(MethodSerializer option)
        {
            // A null option removes AspectSettings.namesCache; otherwise the option's
            // NavigateAssembly.ExitDevice is checked before anything is written.
            if (option != null)
            {
                bool invalid;
                // Two QueueHelper values share one fixed verdict; any other device value is
                // rejected or accepted depending only on whether it equals a third value.
                if ((int)option.NavigateAssembly.ExitDevice != QueueHelper.SearchFile(2644010) &&
                    (int)option.NavigateAssembly.ExitDevice != QueueHelper.SearchFile(2644014))
                {
                    invalid = ((int)option.NavigateAssembly.ExitDevice == QueueHelper.SearchFile(2644018) ? 1 : 0) == QueueHelper.SearchFile(2644022);
                }
                else
                {
                    invalid = QueueHelper.SearchFile(2644026) != 0;
                }
                if (invalid)
                {
                    // The throw comes before the write, so a rejected option leaves the stored
                    // numbers unchanged.
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(29211), LineManager.ExtractControl(29234));
                }
                // The option is stored as its UncheckTextFile numbers, which BatchBuildPciture
                // turns back into an option according to their count.
                double[] inputGuard = option.UncheckTextFile; 
                this.BuildAssistant[AspectSettings.namesCache] = new PdfArray(inputGuard); 
            }
            else
            {
                this.BuildAssistant[AspectSettings.namesCache] = null;
            }
            // Both branches end with the restyle request.
            this.FormatRegistry(QueueHelper.SearchFile(2644030) != 0);
        }

        /// <summary>
        /// Serializes serialize option of action from serlize table.
        /// </summary>
        /// <returns>Value.</returns>
        internal virtual MethodSerializer BatchBuildPciture()
        {
            MethodSerializer result = null;
            // No stored array, or an entry of another type, yields null.
            PdfArray inputGuard = this.BuildAssistant[AspectSettings.namesCache] as PdfArray;
            if (inputGuard != null)
            {
                double[] mark = inputGuard.IncreaseDomain();
                // The number count minus a QueueHelper offset picks the type: 0 gives
                // ConfigAttribute from one number, 2 gives ConditionContext from three, 3 gives
                // StubQueue from four. Any other count returns null.
                switch (mark.Length - QueueHelper.SearchFile(2644034))
                {
                    case 0:
                        result = new ConfigAttribute(mark[QueueHelper.SearchFile(2644038)]);
                        break;
                    case 2:
                        // Each byte is a stored number scaled and shifted, then truncated by the
                        // cast; a computed 127.9 becomes 127.
                        result = new ConditionContext(
                            (byte)(QueueHelper.ToggleAssistant(2644042) * mark[QueueHelper.SearchFile(2644050)] + QueueHelper.ToggleAssistant(2644054)),
                            (byte)(QueueHelper.ToggleAssistant(2644062) * mark[QueueHelper.SearchFile(2644070)] + QueueHelper.ToggleAssistant(2644074)),
                            (byte)(QueueHelper.ToggleAssistant(2644082) * mark[QueueHelper.SearchFile(2644090)] + QueueHelper.ToggleAssistant(2644094)));
                        break;
                    case 3:
                        result = new StubQueue(mark[QueueHelper.SearchFile(2644102)], mark[QueueHelper.SearchFile(2644106)], mark[QueueHelper.SearchFile(2644110)], mark[QueueHelper.SearchFile(2644114)]);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Process the action for next activity in conversion stub, return new stub.
        /// </summary>
        /// <returns>Value.</returns>
        internal virtual ViewEditor ProcessActivity()
        {
            // Conversion is delegated to ConditionLayout.IncreaseXmlFile with this action and its
            // table.
            return ConditionLayout.IncreaseXmlFile(this, this.xmlTemplateTable, QueueHelper.SearchFile(2644118) != 0);
        }

        /// <summary>
        /// Refresh style action to active style.
        /// </summary>
        /// <param name="value">Value indicates whether full refreshing is allowed or not.</param>
        internal virtual void FormatRegistry(bool value)
        {
        }

        /// <summary>
        /// Clear line activity.
        /// </summary>
        internal virtual void DeleteIcon()
        {
            // Rebuilds parentMapping from the AspectSettings.previousNames entry, when there is
            // one.
            PdfDictionary actualSettings = this.xmlTemplateTable[AspectSettings.previousNames] as PdfDictionary;
            if (actualSettings != null)
            {
                ViewEditor path = actualSettings[AspectSettings.containerDisposed] as ViewEditor;
                // With a ViewEditor present, attaching depends on it having an
                // AspectSettings.sessionHandle entry; without one, a fixed QueueHelper value
                // decides.
                bool attach = path == null
                    ? QueueHelper.SearchFile(2644122) != 0
                    : path[AspectSettings.sessionHandle] != null;
                if (attach)
                {
                    // The field is written directly rather than through RemoveFile, so the table
                    // is not rewritten and ClearFile is not pushed to the mapping.
                    this.parentMapping = new LineEditor(path);
                    path.NavigateStub = QueueHelper.SearchFile(2644126) != 0;
                } 
            }
        }

        /// <summary>
        /// Load reference.
        /// </summary>
        internal virtual void LoadReference()
        {
            // Conditions are read from the AspectSettings.firstName dictionary with the same keys
            // the property setters use; a missing key leaves its field unchanged instead of
            // clearing it.
            PdfDictionary parentSetting = this.xmlTemplateTable[AspectSettings.firstName] as PdfDictionary;
            if (parentSetting != null)
            {   
                this.CopyCommand(parentSetting, LineManager.ExtractControl(24812), ref this.startingCondition);
                this.CopyCommand(parentSetting, LineManager.ExtractControl(505647), ref this.handlingCondition);
                this.CopyCommand(parentSetting, LineManager.ExtractControl(24360), ref this.completingCondition);
                this.CopyCommand(parentSetting, LineManager.ExtractControl(24332), ref this.unsuccessfulEndingCondition);
                this.CopyCommand(parentSetting, LineManager.ExtractControl(503346), ref this.successfulEndingCondition);
                this.CopyCommand(parentSetting, LineManager.ExtractControl(503260), ref this.abortingCondition);
                this.CopyCommand(parentSetting, LineManager.ExtractControl(503634), ref this.activityHandlingCondition);
                this.CopyCommand(parentSetting, LineManager.ExtractControl(503318), ref this.actionsRestartingCondition); 
            }
            // Read after the firstName pass, so a dictionary under AspectSettings.idHeader
            // overrides the unsuccessful-ending condition loaded above.
            PdfDictionary unintializedObjectList = this.BuildAssistant[AspectSettings.idHeader] as PdfDictionary;
            if (unintializedObjectList != null)
            {
                this.unsuccessfulEndingCondition = PageResolver.OpenNetwork(unintializedObjectList);
            }
        }
        
        /// <summary>
        /// Copies a reference to an action. 
        /// </summary>
        /// <param name="source">Setting table in which reference is read to.</param>
        /// <param name="key">Key of reference.</param>
        /// <param name="target">Copied reference being copied to.</param>
        protected void CopyCommand(PdfDictionary source, string key, ref PageResolver target)
        {
            // A missing key, or a value that is not a dictionary, leaves target as it was.
            PdfDictionary rule = source[key] as PdfDictionary;
            if (rule != null)
            {
                target = PageResolver.OpenNetwork(rule);
            }
        }

        /// <summary>
        /// Copies a reference to a setting table. 
        /// </summary>
        /// <param name="source">Key of reference.</param>
        /// <param name="target">Copied reference being copied to.</param>
        internal void CopyNetwork(string source, PageResolver target)
        {
            // A non-null condition creates the AspectSettings.firstName dictionary on first use
            // and stores the condition's ToggleBitmap form under source.
            if (target != null)
            {
                PdfDictionary parent = this.xmlTemplateTable[AspectSettings.firstName] as PdfDictionary;
                if (parent == null)
                {
                    parent = new PdfDictionary();
                    this.xmlTemplateTable[AspectSettings.firstName] = parent;
                }
                parent[source] = target.ToggleBitmap;
            }
            else
            {
                // Null removes the key. If the nested dictionary's PublishImage then equals a
                // QueueHelper value, the whole nested entry is dropped from the table.
                PdfDictionary parent = this.xmlTemplateTable[AspectSettings.firstName] as PdfDictionary;
                if (parent != null)
                {
                    parent[source] = null;
                    if (parent.PublishImage == QueueHelper.SearchFile(2644130))
                    {
                        this.xmlTemplateTable[AspectSettings.firstName] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Loads content of an action from a specificating stream and base address.
        /// </summary>
        /// <param name="stream">Steam that read content.</param>
        /// <param name="ignoreReadingErrors">Value indicates whether ignore all reading error or not.</param>
        /// <param name="ignoreWritingErrors">Value indicates whether ignore all writing error or not.</param>
        internal void HideStub(Stream stream, bool ignoreReadingErrors, bool ignoreWritingErrors)
        {
            // Loading is delegated to ConditionLayout.ListActivity with this action and its table.
            ConditionLayout.ListActivity(this, this.xmlTemplateTable, stream, ignoreReadingErrors, ignoreWritingErrors);
        }

        /// <summary>
        /// Clears all references that point to a removed action.
        /// </summary>
        /// <param name="tableId">Identifier of setting table.</param>
        internal void UnregisterEditor(int tableId)
        {
            PdfDictionary configuration = this.xmlTemplateTable[AspectSettings.previousNames] as PdfDictionary;
            if (configuration != null)
            {
                // The key list is taken once before the loop; each entry is turned into a
                // GroupEditor by AspectSettings.HideOutline, and only dictionary values are passed
                // on.
                string[] subKeys = configuration.HideNode;
                // The start index and the step both come from QueueHelper values.
                for (int index = QueueHelper.SearchFile(2644134); index < subKeys.Length; index += QueueHelper.SearchFile(2644138))
                {
                    GroupEditor key = AspectSettings.HideOutline(subKeys[index]);
                    PdfDictionary value = configuration[key] as PdfDictionary;
                    if (value != null) 
                    {
                        this.OpenReference(value, tableId);
                    }
                }
            }
        }

        internal PdfArray RemovePage()
        {
            // Fallback result with two filled slots, returned when the category matches none of
            // the three groups below.
            double[] defaultValues = new double[QueueHelper.SearchFile(2644142)];
            defaultValues[QueueHelper.SearchFile(2644146)] = QueueHelper.ToggleAssistant(2644150);
            defaultValues[QueueHelper.SearchFile(2644158)] = QueueHelper.ToggleAssistant(2644162);
            PdfArray FirstVersion = new PdfArray(defaultValues);
            // ClearFile is read once, after its getter's offset adjustment, and compared against
            // three pairs of QueueHelper values.
            int kind = this.ClearFile;
            if (kind == QueueHelper.SearchFile(2644174) || kind == QueueHelper.SearchFile(2644186))
            {
                double[] values = new double[QueueHelper.SearchFile(2644198)];
                values[QueueHelper.SearchFile(2644202)] = QueueHelper.ToggleAssistant(2644206);
                values[QueueHelper.SearchFile(2644214)] = QueueHelper.ToggleAssistant(2644218);
                // SelectFile builds a fresh DomainDesigner from the table on each access, so this
                // reads the currently stored position.
                values[QueueHelper.SearchFile(2644226)] = this.SelectFile.DeployEditor;
                FirstVersion = new PdfArray(values);
            }
            else if (kind == QueueHelper.SearchFile(2644178) || kind == QueueHelper.SearchFile(2644190))
            {
                double[] values = new double[QueueHelper.SearchFile(2644230)];
                values[QueueHelper.SearchFile(2644234)] = QueueHelper.ToggleAssistant(2644238);
                values[QueueHelper.SearchFile(2644246)] = QueueHelper.ToggleAssistant(2644250);
                // This group carries both DeployEditor and LoadOutline from the position.
                values[QueueHelper.SearchFile(2644258)] = this.SelectFile.DeployEditor;
                values[QueueHelper.SearchFile(2644262)] = this.SelectFile.LoadOutline;
                FirstVersion = new PdfArray(values);
            }
            else if (kind == QueueHelper.SearchFile(2644182) || kind == QueueHelper.SearchFile(2644194))
            {
                double[] values = new double[QueueHelper.SearchFile(2644266)];
                values[QueueHelper.SearchFile(2644270)] = QueueHelper.ToggleAssistant(2644274);
                values[QueueHelper.SearchFile(2644282)] = QueueHelper.ToggleAssistant(2644286);
                // This group carries LoadOutline only.
                values[QueueHelper.SearchFile(2644294)] = this.SelectFile.LoadOutline;
                FirstVersion = new PdfArray(values);
            }
            return FirstVersion;
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Opens a reference that points to a removed action.
        /// </summary>
        /// <param name="source">Setting table presenting an action were removed. </param>
        /// <param name="tableId">Identifier of setting table.</param>
        private void OpenReference(PdfDictionary source, int tableId)
        {
            // A single replacement dictionary per call is passed to every
            // DeploymentSettings.ToggleAssistant call made for this source, and it is dropped when
            // the method returns.
            Dictionary<PdfDictionary, PdfDictionary> replacedSettings = new Dictionary<PdfDictionary, PdfDictionary>();
            string kind = source.BuildEmulator(AspectSettings.logDisposed, string.Empty);
            // For this kind, only the source's own AspectSettings.captionHeader table is handled;
            // otherwise each dictionary entry of the source is handled through its own
            // captionHeader.
            if (kind == LineManager.ExtractControl(15898))
            {
                PdfDictionary shapeSetting = source[AspectSettings.captionHeader] as PdfDictionary;
                if (shapeSetting != null)
                {
                    DeploymentSettings.ToggleAssistant(shapeSetting, replacedSettings, tableId);
                }
            }
            else
            {
                string[] keyList = source.HideNode;
                GroupEditor key = null;
                // Start and step come from QueueHelper values, as in UnregisterEditor; entries
                // without a captionHeader dictionary are skipped.
                for (int index = QueueHelper.SearchFile(2644298); index < keyList.Length; index += QueueHelper.SearchFile(2644302))
                {
                    key = AspectSettings.HideOutline(keyList[index]);
                    PdfDictionary value = source[key] as PdfDictionary;
                    if (value != null)
                    {
                        PdfDictionary shapeSetting = value[AspectSettings.captionHeader] as PdfDictionary;
                        if (shapeSetting != null) 
                        {
                            DeploymentSettings.ToggleAssistant(shapeSetting, replacedSettings, tableId);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Determines whether marker of action is displayed or not.
        /// </summary>
        /// <param name="mark">Marker.</param>
        /// <returns>Value indicates whether the marker is displayed on border of action.</returns>
        private bool DetachReference(int mark)
        {
            // These default bits are used when the table has no AspectSettings.previousVersion
            // number. With stored bits 6 (binary 110), mark 4 reads true, while mark 5 (binary
            // 101) reads false because every bit of the mark must be set.
            int appearance = QueueHelper.SearchFile(2644306);
            
            PdfNumber scaleLoader = this.xmlTemplateTable[AspectSettings.previousVersion] as PdfNumber;
            if (scaleLoader != null)
            {
                appearance = (int)scaleLoader.EditPage;
            }

            /* Perform 'and' operator on appearance and check with the marker.
               If result is the marker then returns true, else returns false.
             */
            return (appearance & mark) == mark;
        }

        /// <summary>
        /// Perfroms display or hide a marker on the border of action.
        /// </summary>
        /// <param name="mark">Marker.</param>
        /// <param name="value">Value indicates whether the marker is displayed or not.</param>
        internal void ShowAction(int mark, bool value)
        {
            // A missing number is created and stored first, so the changes below reach the table
            // through that same object.
            PdfNumber scaleLoader = this.xmlTemplateTable[AspectSettings.previousVersion] as PdfNumber;
            if (scaleLoader == null)
            {
                scaleLoader = new PdfNumber();
                this.xmlTemplateTable[AspectSettings.previousVersion] = scaleLoader;
            }
            // Example: stored 6 with mark 1 set gives 7; stored 6 with mark 2 cleared gives 4,
            // since 6 & ~2 is 4.
            int appearance = (int)scaleLoader.EditPage;

            if (value == true)
            {
                appearance |= mark;
            }
            else 
            {
                appearance &= ~mark;
            }
            // The updated bits are written into the PdfNumber the table already holds; the entry
            // is not reassigned.
            scaleLoader.EditPage = appearance;
        }

        /// <summary>
        /// Read output information form this transformer to XML writer.
        /// </summary>
        /// <param name="writer">Output writer.</param>
        /// <param name="tableId">Identifier of setting table.</param>
        internal void DeleteQueue(XmlWriter writer, int tableId)
        {
            // Nothing is written unless UnregisterTemplate returns true, and the base version
            // returns a fixed QueueHelper value. The attribute written next needs an element
            // already opened on the writer, and ReduceResource later closes one.
            if (this.UnregisterTemplate(writer))
            {
                // Detach reads this attribute back with int.TryParse and stores it under
                // AspectSettings.lastData.
                writer.WriteAttributeString(LineManager.ExtractControl(15868), tableId.ToString());

                // Attributes come first, then child content, then the close. XmlWriter does not
                // accept attributes after child content, so this order has to hold.
                this.ToggleMemory(writer);
                this.CheckPlugin(writer, tableId);
                this.ReduceResource(writer);
            }
        }

        /// <summary>
        /// Reads output information form this transformer to XML writer.
        /// </summary>
        /// <param name="writer">Output writer.</param>
        /// <returns>Returns true if generated information will be saved if data is available, else false.</returns>
        protected virtual bool UnregisterTemplate(XmlWriter writer)
        {
            // Base answer is a fixed QueueHelper value.
            return QueueHelper.SearchFile(2644310) != 0;
        }
        
        /// <summary>
        /// Reads common information of this action to output XML writer.
        /// </summary>
        /// <param name="writer">Output writer.</param>
        protected virtual void ToggleMemory(XmlWriter writer)
        {
            // The appearance text is built by appending marker strings in a fixed order and
            // written only when at least one flag is set; Detach tests each marker with Contains,
            // so reading does not depend on this order.
            string appearanceString = string.Empty;
            if (this.ChangeIcon)
            {
                appearanceString = LineManager.ExtractControl(627584);
            }
            if (this.CheckPath)
            {
                appearanceString += LineManager.ExtractControl(627605);
            }
            if (this.ReplaceGroup)
            {
                appearanceString += LineManager.ExtractControl(627620);
            }
            if (this.RemoveToolbar)
            {
                appearanceString += LineManager.ExtractControl(627633);
            }
            if (this.PublishResource)
            {
                appearanceString += LineManager.ExtractControl(627648);
            }
            if (this.ListPage)
            {
                appearanceString += LineManager.ExtractControl(627667);
            }
            if (this.DetachPciture)
            {
                appearanceString += LineManager.ExtractControl(627682);
            }
            if (this.UnregisterSymbol)
            {
                appearanceString += LineManager.ExtractControl(627701);
            }
            if (this.ClearSolution)
            {
                appearanceString += LineManager.ExtractControl(627716);
            }
            if (this.ReduceTemplate)
            {
                appearanceString += LineManager.ExtractControl(627747);
            }
            if (appearanceString != string.Empty)
            {
                writer.WriteAttributeString(LineManager.ExtractControl(627774), appearanceString);
            }

            // Written on every call, as an empty string when no AspectSettings.firstGenerator
            // entry exists.
            writer.WriteAttributeString(LineManager.ExtractControl(25531), this.CopyGroup);
            // Bounds are written in the order SearchFile, RebuildToolbar, ToggleAssistant,
            // BuildFile with invariant culture, matching the order and culture Detach parses.
            DomainDesigner position = this.SelectFile;
            object[] bounds = new object[QueueHelper.SearchFile(2644314)];
            bounds[QueueHelper.SearchFile(2644318)] = position.SearchFile;
            bounds[QueueHelper.SearchFile(2644322)] = position.RebuildToolbar;
            bounds[QueueHelper.SearchFile(2644326)] = position.ToggleAssistant;
            bounds[QueueHelper.SearchFile(2644330)] = position.BuildFile;
            writer.WriteAttributeString(LineManager.ExtractControl(419102), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(627785), bounds));
            // Dates equal to DateTime.MinValue are left out.
            if (this.FormatFile != DateTime.MinValue)
            {
                writer.WriteAttributeString(LineManager.ExtractControl(627894), TreeNodeAttribute.ToggleBitmap(this.FormatFile));
            }
            if (this.ChangeDomain != DateTime.MinValue)
            {
                writer.WriteAttributeString(LineManager.ExtractControl(627903), TreeNodeAttribute.ToggleBitmap(this.ChangeDomain));
            }
        }

        /// <summary>
        /// Reads detail information of this action to output XML writer.
        /// </summary>
        /// <param name="writer">Output writer.</param>
        protected virtual void CheckPlugin(XmlWriter writer, int tableId)
        {
            // The description becomes a child element, found by the same element name when Detach
            // reads it back.
            writer.WriteStartElement(LineManager.ExtractControl(627928));
            writer.WriteString(this.BuildEmulator);
            writer.WriteEndElement();

            // An attached connection writes itself inside this element with the same table id.
            if (this.QuoteMenuItem != null)
            {
                this.QuoteMenuItem.DeleteQueue(writer, tableId);
            }
        }

        /// <summary>
        /// Read extension information of this action to output XML writer.
        /// </summary>
        /// <param name="writer">Output writer.</param>
        protected void ReduceResource(XmlWriter writer)
        {
            // Closes the element DeleteQueue wrote its attributes into.
            writer.WriteEndElement();
        }

        #endregion

        #region Files

        /// <summary>
        /// Read common information from XML node into this action.
        /// </summary>
        /// <param name="node">XML node.</param>
        /// <param name="nameCache">Node name cache.</param>
        internal virtual void Detach(XmlNode node, XmlNameCache nameCache)
        {
            string xatt;
            // Every attribute is optional, and a missing one leaves the current value. The table
            // id is stored only when it parses as an int.
            if (node.Attributes.TryGetValue(nameCache.GetName(LineManager.ExtractControl(15868)), out xatt))
            {
                int tableId = QueueHelper.SearchFile(2644334);
                if (int.TryParse(xatt, out tableId))
                {
                    this.BuildAssistant[AspectSettings.lastData] = new PdfNumber(tableId);
                }
            }
            // The modified date is applied here, before the creation date that is read at the end.
            if (node.Attributes.TryGetValue(nameCache.GetName(LineManager.ExtractControl(627894)), out xatt))
            {
                this.FormatFile = TreeNodeAttribute.IncreaseXmlFile(xatt);
            }
            // When the attribute exists, all ten flags are rewritten: each is true only if its
            // marker text occurs anywhere in the value, so markers absent from it clear their
            // flags.
            if (node.Attributes.TryGetValue(nameCache.GetName(LineManager.ExtractControl(627774)), out xatt))
            {
                this.ChangeIcon = xatt.Contains(LineManager.ExtractControl(627945));
                this.CheckPath = xatt.Contains(LineManager.ExtractControl(627964));
                this.ReplaceGroup = xatt.Contains(LineManager.ExtractControl(627977));
                this.RemoveToolbar = xatt.Contains(LineManager.ExtractControl(627988));
                this.PublishResource = xatt.Contains(LineManager.ExtractControl(628001));
                this.ListPage = xatt.Contains(LineManager.ExtractControl(628018));
                this.DetachPciture = xatt.Contains(LineManager.ExtractControl(365253));
                this.UnregisterSymbol = xatt.Contains(LineManager.ExtractControl(628031));
                this.ClearSolution = xatt.Contains(LineManager.ExtractControl(628044));
                this.ReduceTemplate = xatt.Contains(LineManager.ExtractControl(628073));
            }
            // Goes through CopyGroup, which replaces the AspectSettings.firstGenerator entry.
            if (node.Attributes.TryGetValue(nameCache.GetName(LineManager.ExtractControl(25531)), out xatt))
            {
                this.CopyGroup = xatt;
            }
            if (node.Attributes.TryGetValue(nameCache.GetName(LineManager.ExtractControl(419102)), out xatt))
            {
                // The text is split on a single separator character with QueueHelper-chosen split
                // options; too few parts leave the position untouched.
                char[] separators = new char[QueueHelper.SearchFile(2644338)];
                separators[QueueHelper.SearchFile(2644342)] = (char)QueueHelper.SearchFile(2644346);
                string[] bounds = xatt.Split(separators, (StringSplitOptions)QueueHelper.SearchFile(2644350));
                if (bounds.Length > QueueHelper.SearchFile(2644354))
                {
                    DomainDesigner position = this.SelectFile;
                    double bound;
                    // double.TryParse sets bound to 0 when a part does not parse, so a bad part
                    // becomes 0 rather than keeping the old coordinate.
                    double.TryParse(bounds[QueueHelper.SearchFile(2644358)], (NumberStyles)QueueHelper.SearchFile(2644362), CultureInfo.InvariantCulture, out bound);
                    position.SearchFile = bound;
                    double.TryParse(bounds[QueueHelper.SearchFile(2644366)], (NumberStyles)QueueHelper.SearchFile(2644370), CultureInfo.InvariantCulture, out bound);
                    position.RebuildToolbar = bound;
                    double.TryParse(bounds[QueueHelper.SearchFile(2644374)], (NumberStyles)QueueHelper.SearchFile(2644378), CultureInfo.InvariantCulture, out bound);
                    position.ToggleAssistant = bound;
                    double.TryParse(bounds[QueueHelper.SearchFile(2644382)], (NumberStyles)QueueHelper.SearchFile(2644386), CultureInfo.InvariantCulture, out bound);
                    position.BuildFile = bound;
                    // Assigning back through SelectFile orders and stores the bounds. The
                    // decorator is then cleared so ViewToolbox will not recompute the position
                    // from an old decorator.
                    this.SelectFile = position;
                    this.decorator = null;
                }
            }
            if (node.Attributes.TryGetValue(nameCache.GetName(LineManager.ExtractControl(627903)), out xatt))
            {
                this.ChangeDomain = TreeNodeAttribute.IncreaseXmlFile(xatt);
            }

            XmlNode xactNode;

            //  Descriptions
            string[] descriptionPath = new string[QueueHelper.SearchFile(2644390)];
            // The path array is sized from QueueHelper, and its set slot names the description
            // element, the name CheckPlugin writes.
            descriptionPath[QueueHelper.SearchFile(2644394)] = LineManager.ExtractControl(627928);
            xactNode = node.SelectSingleNode(descriptionPath);
            if (xactNode != null)
            {
                // Goes through the BuildEmulator setter, which writes only when the text changed.
                this.BuildEmulator = xactNode.Content;
            }

            string[] connectionPath = new string[QueueHelper.SearchFile(2644398)];
            connectionPath[QueueHelper.SearchFile(2644402)] = LineManager.ExtractControl(628098);
            xactNode = node.SelectSingleNode(connectionPath);
            if (xactNode != null)
            {
                // The new connection is linked to this action through QuoteMenuItem before its own
                // Detach fills it from the child node.
                this.QuoteMenuItem = new ConnectionQueue();
                this.QuoteMenuItem.Detach(xactNode, nameCache);
            }
        }

        /// <summary>
        /// Read common information of an action from XML node and node's name table.
        /// </summary>
        /// <param name="node">XML node.</param>
        /// <param name="nameCache">Node's name table.</param>
        /// <returns>Return action object.</returns>
        internal static AssistantConverter SelectDeployment(XmlNode node, XmlNameCache nameCache)
        {
            AssistantConverter result = null;
            string kind;
            // The element name selects the subclass, each created with its parameterless
            // constructor; a name that matches no branch returns null and nothing is loaded.
            string xvar = node.Name.Value;
            if (xvar == LineManager.ExtractControl(366947))
            {
                result = new DirectoryQueue();
            }
            else if (xvar == LineManager.ExtractControl(628109))
            {
                result = new DeviceType();
            }
            else if (xvar == LineManager.ExtractControl(419139))
            {
                result = new EmulatorOptions();
            }
            else if (xvar == LineManager.ExtractControl(350631))
            {
                // For this element, a kind attribute chooses between QueueManager and
                // DiskAttribute; any other kind value, including an absent attribute, gives
                // DiskAttribute.
                node.Attributes.TryGetValue(nameCache.GetName(LineManager.ExtractControl(506887)), out kind);
                if (kind == LineManager.ExtractControl(626084))
                {
                    result = new QueueManager();
                }
                else
                {
                    result = new DiskAttribute();
                }
            }
            else if (xvar == LineManager.ExtractControl(419111))
            {
                result = new IconConverter();
            }
            else if (xvar == LineManager.ExtractControl(419165))
            {
                // Same kind attribute, choosing between ActionQueue and FunctionList.
                node.Attributes.TryGetValue(nameCache.GetName(LineManager.ExtractControl(506887)), out kind);
                if (kind == LineManager.ExtractControl(626084))
                {
                    result = new ActionQueue();
                }
                else
                {
                    result = new FunctionList();
                }
            }
            else if (xvar == LineManager.ExtractControl(419148))
            {
                result = new SymbolDictionary();
            }
            else if (xvar == LineManager.ExtractControl(628126))
            {
                // Four element names share MemoryAttribute and differ only in the OrderStore value
                // cast from QueueHelper.
                result = new MemoryAttribute();
                (result as MemoryAttribute).OrderStore = (ConnectionProvider)QueueHelper.SearchFile(2644506);
            }
            else if (xvar == LineManager.ExtractControl(419665))
            {
                result = new MemoryAttribute();
                (result as MemoryAttribute).OrderStore = (ConnectionProvider)QueueHelper.SearchFile(2644510);
            }
            else if (xvar == LineManager.ExtractControl(628145))
            {
                result = new MemoryAttribute();
                (result as MemoryAttribute).OrderStore = (ConnectionProvider)QueueHelper.SearchFile(2644514);
            }
            else if (xvar == LineManager.ExtractControl(628162))
            {
                result = new MemoryAttribute();
                (result as MemoryAttribute).OrderStore = (ConnectionProvider)QueueHelper.SearchFile(2644518);
            }
            else if (xvar == LineManager.ExtractControl(628181))
            {
                result = new AspectQueue();
            }
            else if (xvar == LineManager.ExtractControl(628192))
            {
                result = new ContextSettings();
            }
            else if (xvar == LineManager.ExtractControl(628098))
            {
                result = new ConnectionQueue();
            }
            else if (xvar == LineManager.ExtractControl(628199))
            {
                result = new DirectoryQueue();
            }
            else if (xvar == LineManager.ExtractControl(628228))
            {
                result = new NodeInvoker();
            }
            else if (xvar == LineManager.ExtractControl(628239))
            {
                result = new ViewSettings();
            }
            else if (xvar == LineManager.ExtractControl(628248))
            {
                result = new ActionProvider();
            }

            // Loading is bracketed: DisconnectPciture first, Detach to read the node, and
            // CheckAction last to finish and request a restyle.
            if (result != null)
            {
                result.DisconnectPciture();
                result.Detach(node, nameCache);
                result.CheckAction();
            }

            return result;
        }

        #endregion
    }
}
