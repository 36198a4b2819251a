/*
 * Keeps a set of entries in BuildAssistant and rebuilds the appearance from them: a color under
 * reasonCollection, a second value under namesCache, a spacing number inside the idCollection
 * dictionary, and an optional template under firstCaption. The InsertOptions, HideWindow,
 * AttachDirectory and SelectFile setters write their entry and then call FormatRegistry.
 * FormatRegistry builds two ViewEditor looks, stores them under previousNames, and keeps the main
 * one in parentMapping. The public constructor seeds defaults before its first FormatRegistry
 * call, while the dictionary constructor only reads back the stored template. ToggleMemory and
 * CheckPlugin write the same values out as XML attributes and an embedded part.
 */
using System.Text;
using System.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class ActionProvider : DatabaseDesigner
    {
        /// <summary>
        /// Template read from firstCaption or set through DeleteTemplate; when non-null,
        /// QuoteSymbol draws it instead of the color-based look and CheckPlugin writes it out as a
        /// "part" element.
        /// </summary>
        private RegistryType _category;

        #region Public Members
        /// <summary>
        /// Seeds logDisposed, a two-number array of 1.5 under versionInitialized, and three-element
        /// arrays under namesCache and reasonCollection, marks the object Created, then builds the
        /// look once; the seeds must come first because FormatRegistry reads HideWindow and
        /// InsertOptions from these entries.
        /// </summary>
        public ActionProvider() : base()
        {
            BuildAssistant[AspectSettings.logDisposed] = AspectSettings.optionsToken;
            BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(new double[2] { 1.5, 1.5 });
            BuildAssistant[AspectSettings.namesCache] = new PdfArray(new double[3]);
            BuildAssistant[AspectSettings.reasonCollection] = new PdfArray(new double[3]);
            category = VectorToken.Created;
            FormatRegistry(false);
        }
        /// <summary>
        /// Loading path: marks the object Loaded and rebuilds _category only when firstCaption
        /// holds a ViewEditor; no look is built here.
        /// </summary>
        internal ActionProvider(PdfDictionary dictionary) : base(dictionary)
        {
            category = VectorToken.Loaded;
            ViewEditor categoryin = dictionary[AspectSettings.firstCaption] as ViewEditor;
            if (categoryin != null)
            {
                _category = new RegistryType(categoryin);
            }
        }

        /// <summary>
        /// Decodes reasonCollection as a color: with three numbers each 0..1 component maps to a
        /// byte by truncating 255*v+0.5, so 0.5 gives 128 and 1.0 gives 255; with four numbers only
        /// the first three are used; any other count, or no array, yields null.
        /// </summary>
        public ConditionContext InsertOptions
        {
            get {
                ConditionContext categoryout = null;
                PdfArray point = BuildAssistant[AspectSettings.reasonCollection] as PdfArray;

                if (point != null)
                {
                    double[] coordinates = point.IncreaseDomain();
                    switch (coordinates.Length)
                    {
                        case 3:
                            categoryout = new ConditionContext((byte)(255 * coordinates[0] + 0.5), (byte)(255 * coordinates[1] + 0.5), (byte)(255 * coordinates[2] + 0.5));
                            break;
                        case 4:
                            categoryout = new ConditionContext((byte)(255 * coordinates[0] + 0.5), (byte)(255 * coordinates[1] + 0.5), (byte)(255 * coordinates[2] + 0.5));
                            break;
                        default:
                            break;
                    }
                }
                return categoryout;
            }
            set {
                // Only a value that differs under ConditionContext's != is written and followed by
                // a rebuild; null removes the entry so the getter then returns null.
                if (InsertOptions != value)
                {
                    if (value != null)
                    {
                        double[] retVal = value.UncheckTextFile;
                        BuildAssistant[AspectSettings.reasonCollection] = new PdfArray(retVal);
                    }
                    else
                    {
                        BuildAssistant[AspectSettings.reasonCollection] = null;
                    }
                    FormatRegistry(false);
                }
            }
        }
        /// <summary>
        /// Decodes namesCache by element count: one number gives a ConfigAttribute, three a
        /// ConditionContext with the same 255*v+0.5 byte mapping as InsertOptions, four a StubQueue
        /// taking all four numbers; other counts or no array give null.
        /// </summary>
        public MethodSerializer HideWindow
        {
            get { 
                MethodSerializer categoryout = null;
                PdfArray point = BuildAssistant[AspectSettings.namesCache] as PdfArray;

                if (point != null)
                {
                    double[] coordinates = point.IncreaseDomain();
                    switch (coordinates.Length)
                    {
                        case 1:
                            categoryout = new ConfigAttribute(coordinates[0]);
                            break;
                        case 3:
                            categoryout = new ConditionContext((byte)(255 * coordinates[0] + 0.5), (byte)(255 * coordinates[1] + 0.5), (byte)(255 * coordinates[2] + 0.5));
                            break;
                        case 4:
                            categoryout = new StubQueue(coordinates[0], coordinates[1], coordinates[2], coordinates[3]);
                            break;
                        default:
                            break;
                    }

                }
                return categoryout; 
            }
            set {
                if (value != null) 
                {
                    // A non-null value is accepted only when its NavigateAssembly.ExitDevice is
                    // A4, LETTER or LEGAL; otherwise ArgumentOutOfRangeException is thrown before
                    // anything is stored.
                    if (value.NavigateAssembly.ExitDevice != StoreStream.A4 && value.NavigateAssembly.ExitDevice != StoreStream.LETTER && value.NavigateAssembly.ExitDevice != StoreStream.LEGAL)
                    {
                        throw new System.ArgumentOutOfRangeException("thumbSize", "Must have values defined for A4 page");
                    }
                    double[] retVal = value.UncheckTextFile;
                    BuildAssistant[AspectSettings.namesCache] = new PdfArray(retVal);
                }
                else
                {
                    BuildAssistant[AspectSettings.namesCache] = null;
                }
                // Unlike InsertOptions, the rebuild runs on every set, even when the value is null
                // or unchanged.
                FormatRegistry(false);
            }
        }
        /// <summary>
        /// Spacing kept in the idCollection dictionary; the getter reads it through EnableSelection
        /// with key "space" and default 0, so a missing dictionary yields 0.
        /// </summary>
        public double AttachDirectory{
            get {
                double category = 0;
                PdfDictionary point = BuildAssistant[AspectSettings.idCollection] as PdfDictionary;
                if (point != null)
                {
                    category = point.EnableSelection("space", 0);
                }
                return category; 
            }
            set { 
                // Negative values throw, and a value equal to the current one is ignored, so no
                // rebuild happens.
                if (value < 0)
                {
                    throw new System.ArgumentOutOfRangeException("value");
                }
                if (value != AttachDirectory)
                {
                    PdfDictionary point = BuildAssistant[AspectSettings.idCollection] as PdfDictionary;
                    // The dictionary is created on first use and tagged with managerHeader as both
                    // key and value.
                    if (point == null)
                    {
                        point = new PdfDictionary();
                        BuildAssistant[AspectSettings.idCollection] = point;
                        point[AspectSettings.managerHeader] = AspectSettings.managerHeader;
                    }
                    point[AspectSettings.firstSyncObject] = new PdfNumber(value);
                    FormatRegistry(false);
                }
            }
        }
        /// <summary>
        /// Stores the template and mirrors its GenerateView under firstCaption, or clears that
        /// entry on null; no rebuild is triggered, so the look changes only at the next
        /// FormatRegistry call.
        /// </summary>
        public RegistryType DeleteTemplate { 
            get { return _category; }
            set { 
                _category = value;
                if (_category != null)
                {
                    BuildAssistant[AspectSettings.firstCaption] = _category.GenerateView;
                }
                else
                {
                    BuildAssistant[AspectSettings.firstCaption] = null;
                }
            }
        }
        #endregion
        
        #region Protected/Internal Members
        /// <summary>
        /// Setting the page source rebuilds the look because both look builders take their size
        /// from SelectFile.
        /// </summary>
        internal override DomainDesigner SelectFile { get { return base.SelectFile; } 
            set { 
                base.SelectFile = value;
                FormatRegistry(false);
            } 
        }

        /// <summary>
        /// Builds the main look from size, rotation, opacity and spacing, stores it under
        /// previousNames together with a second look from QuoteSymbol, and keeps a LineEditor on it
        /// in parentMapping.
        /// </summary>
        internal override void FormatRegistry(bool force)
        {
            // Skipped while isLoading is set.
            if (isLoading) return;

            // Main look: a ViewEditor with fixed type entries, a zero under addressAvailable, and
            // a resource dictionary listing nextGenerator.
            ViewEditor docsPathquery = new ViewEditor();
            docsPathquery[AspectSettings.dataCount] = AspectSettings.lineInstance;
            docsPathquery[AspectSettings.logDisposed] = AspectSettings.rootNames;
            docsPathquery[AspectSettings.addressAvailable] = new PdfNumber(0);
            PdfArray versionList = new PdfArray();
            versionList.CheckDeployment(AspectSettings.nextGenerator);
            PdfDictionary _captionHeader = new PdfDictionary();
            _captionHeader[AspectSettings.versionList] = versionList;

            string toggleFilter = "";
            // Only a ResolvePackage in [0,1) adds a ReferenceManager holding it under lineEnabled
            // and optionsInitialized, registered as "template" under addressSet, and sets
            // toggleFilter to "sprite" for the first SearchFile call; any other value leaves the
            // filter empty.
            if (ResolvePackage < 1 && ResolvePackage >= 0)
            {
                ReferenceManager toggleEditor = new ReferenceManager();
                toggleEditor[AspectSettings.dataCount] = AspectSettings.addressSet;
                toggleEditor[AspectSettings.lineEnabled] = new PdfNumber(ResolvePackage);
                toggleEditor[AspectSettings.optionsInitialized] = new PdfNumber(ResolvePackage);
                PdfDictionary _rowObject = new PdfDictionary();
                _rowObject["template"] = toggleEditor;
                _captionHeader[AspectSettings.addressSet] = _rowObject;
                toggleFilter = "sprite";
            }
            docsPathquery[AspectSettings.captionHeader] = _captionHeader;

            DomainDesigner docApply = SelectFile;
            double x = docApply.DeployEditor;
            double y = docApply.LoadOutline;
            int orientation = ClearFile;
            // A quarter-turn rotation (±90 or ±270) swaps width and height, e.g. a 612 by 792 size
            // at 90 gives x=792, y=612; any other value keeps them.
            switch (orientation)
            {
                case 90:
                case 270:
                case -90:
                case -270:
                    {
                        x = docApply.LoadOutline;
                        y = docApply.DeployEditor;
                        break;
                    }
                default: break;
            }
            double[] rangeFrame = new double[] { x, y };
            docsPathquery[AspectSettings.sessionHandle] = new PdfArray(rangeFrame);

            // The box and rotation go to ClientHelper.RebuildToolbar, and its result is stored
            // under lineList.
            double[] canvasRect = ClientHelper.RebuildToolbar(rangeFrame, orientation);
            docsPathquery[AspectSettings.lineList] = new PdfArray(canvasRect);

            docsPathquery.UnregisterActivator = new BitmapEventArgs();
            PaneSerializer.SearchFile(docsPathquery.UnregisterActivator, toggleFilter);

            double spacing = AttachDirectory;

            string[] orientMap = new string[] { "", ".Landscape", ".Landscape_L", ".Landscape_R" };
            int orientIndex = 0;
            // HideWindow is drawn only when spacing is positive; OpenOutline fills inputIndices
            // and returns the count passed to ExtractControl, and orientIndex 1 puts ".Landscape"
            // in front of DELTA_VOLUME.
            if (HideWindow != null && spacing > 0)
            {
                int maxpages = HideWindow.OpenOutline(inputIndices, 0);
                PaneSerializer.ExtractControl(docsPathquery.UnregisterActivator, inputIndices, 1, maxpages, true);
                orientIndex = 1;
            }

            if (spacing > 0)
            {
                PaneSerializer.RebuildToolbar(docsPathquery.UnregisterActivator, new double[] { spacing });
                PaneSerializer.SearchFile(docsPathquery.UnregisterActivator, XSETTING_ALLOCATION);
            }
            // Inset rectangle, written even when spacing is 0: spacing 10 in a 600 by 800 box
            // gives {5, 5, 590, 790}, and spacing 0 gives the whole box.
            PaneSerializer.RebuildToolbar(docsPathquery.UnregisterActivator, new double[] { spacing / 2, spacing / 2,
                                                   x - spacing, y - spacing});
            PaneSerializer.SearchFile(docsPathquery.UnregisterActivator, XSETTING_CONVERT);
            PaneSerializer.SearchFile(docsPathquery.UnregisterActivator, orientMap[orientIndex] + DELTA_VOLUME);
            // TemplateResolver.ToggleBitmap replaces the built stream before fontMap is stored
            // under outputInitialized.
            docsPathquery.UnregisterActivator = TemplateResolver.ToggleBitmap(docsPathquery.UnregisterActivator);
            docsPathquery[AspectSettings.outputInitialized] = AspectSettings.fontMap;

            // The main look goes under containerDisposed and the QuoteSymbol look under both
            // querySet and generatorHeader; this dictionary replaces previousNames and
            // parentMapping wraps the main look.
            PdfDictionary categoryout = new PdfDictionary();
            categoryout[AspectSettings.containerDisposed] = docsPathquery;
            ViewEditor param = QuoteSymbol();
            categoryout[AspectSettings.querySet] = param;
            categoryout[AspectSettings.generatorHeader] = param;
            BuildAssistant[AspectSettings.previousNames] = categoryout;
            parentMapping = new LineEditor(docsPathquery);
        }

        /// <summary>
        /// Builds the second look with the same header, rotation swap and bounds as FormatRegistry,
        /// then draws either the template or the InsertOptions color.
        /// </summary>
        internal ViewEditor QuoteSymbol()
        {
            ViewEditor docsPathquery = new ViewEditor();
            docsPathquery[AspectSettings.dataCount] = AspectSettings.lineInstance;
            docsPathquery[AspectSettings.logDisposed] = AspectSettings.rootNames;
            docsPathquery[AspectSettings.addressAvailable] = new PdfNumber(0);
            PdfArray versionList = new PdfArray();
            versionList.CheckDeployment(AspectSettings.nextGenerator);
            PdfDictionary _captionHeader = new PdfDictionary();
            _captionHeader[AspectSettings.versionList] = versionList;
            docsPathquery[AspectSettings.captionHeader] = _captionHeader;

            DomainDesigner docApply = SelectFile;
            double x = docApply.DeployEditor;
            double y = docApply.LoadOutline;
            int toggleTempFile = ClearFile;
            switch (toggleTempFile)
            {
                case 90:
                case 270:
                case -90:
                case -270:
                    {
                        x = docApply.LoadOutline;
                        y = docApply.DeployEditor;
                        break;
                    }
                default: break;
            }
            double[] rangeFrame = new double[] { x, y };
            docsPathquery[AspectSettings.sessionHandle] = new PdfArray(rangeFrame);

            double[] canvasRect = ClientHelper.RebuildToolbar(rangeFrame, toggleTempFile);
            docsPathquery[AspectSettings.lineList] = new PdfArray(canvasRect);

            docsPathquery.UnregisterActivator = new BitmapEventArgs();
            // A template is registered as "template" in a lineInstance resource entry and scaled
            // by x / ToggleMenu and y / LoadConnection, e.g. 100 by 200 in a 600 by 800 box gives
            // factors 6 and 4.
            if (_category != null)
            {
                PdfDictionary _rowObject = new PdfDictionary();
                _captionHeader[AspectSettings.lineInstance] = _rowObject;
                _rowObject["template"] = _category.GenerateView;
                PaneSerializer.RebuildToolbar(docsPathquery.UnregisterActivator, new double[] { x / _category.ToggleMenu, y / _category.LoadConnection });
                PaneSerializer.SearchFile(docsPathquery.UnregisterActivator, "PartialAddThumbnailTemplate");
            }
            else
            {
                // Without a template spacing is fixed at 0, so the rectangle covers the whole box;
                // the InsertOptions color, when present, is written first and switches the suffix
                // to ".Landscape".
                double spacing = 0;
                string[] orientMap = new string[] { "", ".Landscape", ".Landscape_L", ".Landscape_R" };
                int orientIndex = 0;
                ConditionContext margins = InsertOptions;
                if (margins != null)
                {
                    int toggleListAdd = margins.OpenOutline(inputIndices, 0);
                    PaneSerializer.ExtractControl(docsPathquery.UnregisterActivator, inputIndices, 1, toggleListAdd, true);
                    orientIndex += 1;
                }

                PaneSerializer.RebuildToolbar(docsPathquery.UnregisterActivator, new double[] { spacing / 2, spacing / 2,
                                                       x - spacing, y - spacing});
                PaneSerializer.SearchFile(docsPathquery.UnregisterActivator, XSETTING_CONVERT);
                PaneSerializer.SearchFile(docsPathquery.UnregisterActivator, orientMap[orientIndex] + DELTA_VOLUME);
            }
            docsPathquery.UnregisterActivator = TemplateResolver.ToggleBitmap(docsPathquery.UnregisterActivator);
            docsPathquery[AspectSettings.outputInitialized] = AspectSettings.fontMap;
            return docsPathquery;
        }

        /// <summary>
        /// Opens the element named by TOGGLE_INTOOLS_WINDOW_ADDOIN and returns true; the element is
        /// not closed here.
        /// </summary>
        protected override bool UnregisterTemplate(XmlWriter writer)
        {
            writer.WriteStartElement(TOGGLE_INTOOLS_WINDOW_ADDOIN);
            return true;
        }
        /// <summary>
        /// HideWindow and InsertOptions become attributes only when they decode to non-null; the
        /// spacing is always written, formatted with the invariant culture so its decimal separator
        /// is a period.
        /// </summary>
        protected override void ToggleMemory(XmlWriter writer)
        {
            base.ToggleMemory(writer);
            MethodSerializer maxpages = HideWindow;
            if (maxpages != null)
            {
                writer.WriteAttributeString("thumbnailSize", maxpages.JoinStub().AddControl());
            }
            MethodSerializer margins = InsertOptions;
            if (margins != null)
            {
                writer.WriteAttributeString("thumbnailOptions", margins.JoinStub().AddControl());
            }
            writer.WriteAttributeString(XSETTING_BUBBLOW, string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", AttachDirectory));
        }

        /// <summary>
        /// After the base content, writes the containerList entry (read with an empty default) as
        /// text of its own element, then the template part if one is set.
        /// </summary>
        protected override void CheckPlugin(XmlWriter writer, int windowAvailable)
        {
            base.CheckPlugin(writer, windowAvailable);

            writer.WriteStartElement(TOGGLE_WORKFLOW_MENU_ADDIN);
            string toggleDisplayList = BuildAssistant.BuildEmulator(AspectSettings.containerList, "");
            writer.WriteString(toggleDisplayList);
            writer.WriteEndElement();

            if (DeleteTemplate != null)
            {
                // The template's drawing bytes become a "part" element whose partName attribute
                // holds the byte count and whose text comes from TreeNodeAttribute.BuildFile over
                // all the bytes.
                byte[] _refreshTemplate = (DeleteTemplate.GenerateView as ViewEditor).UnregisterActivator.DisconnectBitmap();
                writer.WriteStartElement("part");
                writer.WriteAttributeString(XSETTING_COMPARISONS, AspectSettings.TRUE_ID);
                writer.WriteAttributeString("contentType", "application/vnd.openxmlformats-officedocument.wordprocessingml.document");

                writer.WriteAttributeString("partName", _refreshTemplate.Length.ToString());

                string toggleStackInitialized = "";
                // outputInitialized may hold one GroupEditor or an array; each name loses its
                // first character, and array names are each followed by hyphenechn, so two names
                // give name1+hyphenechn+name2+hyphenechn.
                GroupEditor docFormat = DeleteTemplate.GenerateView[AspectSettings.outputInitialized] as GroupEditor;
                if (docFormat != null)
                {
                    toggleStackInitialized = docFormat.EditPage.Substring(1);
                }
                else
                {
                    PdfArray arrTypes = DeleteTemplate.GenerateView[AspectSettings.outputInitialized] as PdfArray;
                    if (arrTypes != null)
                    {
                        for (int i = 0; i < arrTypes.JoinTextFile; i += 1)
                        {
                            docFormat = arrTypes[i] as GroupEditor;
                            if (docFormat != null)
                            {
                                toggleStackInitialized += docFormat.EditPage.Substring(1) + hyphenechn;
                            }
                        }
                    }
                }
                writer.WriteAttributeString(XSETTING_INVOICEID, toggleStackInitialized);
                StringBuilder toggleEditPath = new StringBuilder();
                TreeNodeAttribute.BuildFile(_refreshTemplate, 0, _refreshTemplate.Length, toggleEditPath);
                writer.WriteString(toggleEditPath.ToString());
                writer.WriteEndElement();
            }
        }
        #endregion

    }
}
