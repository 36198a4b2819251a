/*
 * Keeps a stamp-style annotation whose data lives in the BuildAssistant dictionary: a key string
 * (DisposeActivity), a colour array (FormatPlugin), the value ResolvePackage and the rectangle
 * SelectFile. Assigning FormatPlugin always calls FormatRegistry. Setting ResolvePackage or
 * SelectFile calls it only when BookmarkHelper.FormatTextFile accepts the current key.
 * FormatRegistry looks up the key's display name, builds a RegistryType from it, sizes its box and
 * matrix with ClearFile, and stores the form under previousNames and in parentMapping; nothing is
 * rebuilt while isLoading is set. ToggleMemory writes the colour, key and ClearFile as XML
 * attributes, and Detach reads the same three back before loading an embedded appearance from a
 * child node.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class AspectQueue : DatabaseDesigner
    {
        /// <summary>
        /// Creates a new instance of the <b>AspectQueue</b> class.
        /// </summary>
        public AspectQueue()
        {
            BuildAssistant[AspectSettings.logDisposed] = AspectSettings.optionsCount;
            BuildAssistant[AspectSettings.userDataSet] = AspectSettings.firstColor;
            GroupEditor versionInitialized = AspectSettings.versionInitialized;
            // Array lengths and indices come from QueueHelper.SearchFile and the component values
            // from QueueHelper.ToggleAssistant, so these initial entries are fixed and do not
            // depend on any argument.
            double[] values = new double[QueueHelper.SearchFile(2652554)];
            values[QueueHelper.SearchFile(2652558)] = QueueHelper.ToggleAssistant(2652562);
            values[QueueHelper.SearchFile(2652570)] = QueueHelper.ToggleAssistant(2652574);
            BuildAssistant[versionInitialized] = new PdfArray(values);
            GroupEditor namesCache = AspectSettings.namesCache;
            // namesCache is the entry the FormatPlugin getter decodes; the number of components
            // stored here decides which of its switch cases, if any, yields a colour object.
            double[] components = new double[QueueHelper.SearchFile(2652582)];
            components[QueueHelper.SearchFile(2652586)] = QueueHelper.ToggleAssistant(2652590);
            BuildAssistant[namesCache] = new PdfArray(components);

            // The parameterless and loading constructors each set category to their own
            // constant.
            category = (VectorToken)QueueHelper.SearchFile(2652598);
        }

        /// <summary>
        /// Creates a new instance of the <b>AspectQueue</b> class from existing data.
        /// </summary>
        /// <param name="data">The existing data.</param>
        internal AspectQueue(PdfDictionary data) : base(data)
        {
            // Every other entry comes from the dictionary handed to the base constructor; only
            // category is set here.
            category = (VectorToken)QueueHelper.SearchFile(2652602);
        }

        public string DisposeActivity
        {
            get
            {
                // BuildEmulator returns the stored name or the supplied default, and a prefix is
                // cut off before ToolboxSettings.BuildFile converts it. Substring throws
                // ArgumentOutOfRangeException if the string is shorter than the offset.
                string nameField = BuildAssistant.BuildEmulator(LineManager.ExtractControl(24586), LineManager.ExtractControl(2002)).Substring(QueueHelper.SearchFile(2652010));
                return ToolboxSettings.BuildFile(nameField);
            }
            set
            {
                // The setter writes a GroupEditor under the same entry the getter reads, but it
                // does not call FormatRegistry, so the appearance stays as it was until another
                // property change rebuilds it.
                BuildAssistant[LineManager.ExtractControl(24586)] = new GroupEditor(ToolboxSettings.ToggleAssistant(value, true));
            }
        }

        public override double ResolvePackage
        {
            get { return base.ResolvePackage; }
            set
            {
                // The result of comparing the new value with the current one, tested against a
                // QueueHelper constant, decides whether anything happens; the rebuild then also
                // needs a key that BookmarkHelper.FormatTextFile accepts.
                if ((ResolvePackage == value ? 1 : 0) == QueueHelper.SearchFile(2652022))
                {
                    base.ResolvePackage = value;
                    if (BookmarkHelper.FormatTextFile(DisposeActivity))
                    {
                        FormatRegistry(QueueHelper.SearchFile(2652026) != 0);
                    }
                }
            }
        }

        public MethodSerializer FormatPlugin
        {
            get
            {
                MethodSerializer panelInitialized = null;

                // Nothing is cached: each read decodes namesCache again and creates a new colour
                // object, so callers that read FormatPlugin several times get a separate object
                // from each read.
                PdfArray boundsName = BuildAssistant[AspectSettings.namesCache] as PdfArray;
                if (boundsName != null)
                {
                    double[] sessions = boundsName.IncreaseDomain();
                    // The case is chosen by the component count minus a constant, giving the
                    // one-argument ConfigAttribute, the three-byte ConditionContext or the
                    // four-value StubQueue. Any other count, or a missing or non-array entry,
                    // leaves the result null.
                    switch (sessions.Length - QueueHelper.SearchFile(2652030))
                    {
                        case 0:
                            panelInitialized = new ConfigAttribute(sessions[QueueHelper.SearchFile(2652034)]);
                            break;
                        case 2:
                            // Each byte is a factor times a component plus an offset, cast to
                            // byte; for example, with a factor of 10 and an offset of 2, a
                            // component of 0.37 gives 5.7, which the cast truncates to 5.
                            panelInitialized = new ConditionContext((byte)(QueueHelper.ToggleAssistant(2652038) * sessions[QueueHelper.SearchFile(2652046)] + QueueHelper.ToggleAssistant(2652050)),
                                                             (byte)(QueueHelper.ToggleAssistant(2652058) * sessions[QueueHelper.SearchFile(2652066)] + QueueHelper.ToggleAssistant(2652070)),
                                                             (byte)(QueueHelper.ToggleAssistant(2652078) * sessions[QueueHelper.SearchFile(2652086)] + QueueHelper.ToggleAssistant(2652090)));
                            break;
                        case 3:
                            panelInitialized = new StubQueue(sessions[QueueHelper.SearchFile(2652098)], sessions[QueueHelper.SearchFile(2652102)], sessions[QueueHelper.SearchFile(2652106)], sessions[QueueHelper.SearchFile(2652110)]);
                            break;
                    }
                }
                return panelInitialized;
            }
            set
            {
                if (value != null)
                {
                    // A colour for which this test on NavigateAssembly.ExitDevice holds is
                    // rejected before anything is stored, so a failed assignment leaves namesCache
                    // and the appearance unchanged.
                    if ((int)value.NavigateAssembly.ExitDevice == QueueHelper.SearchFile(2652114)
                        || (int)value.NavigateAssembly.ExitDevice == QueueHelper.SearchFile(2652118)
                        ? QueueHelper.SearchFile(2652130) != 0
                        : ((int)value.NavigateAssembly.ExitDevice == QueueHelper.SearchFile(2652122) ? 1 : 0) == QueueHelper.SearchFile(2652126))
                    {
                        throw new ArgumentOutOfRangeException(LineManager.ExtractControl(414382), LineManager.ExtractControl(637923));
                    }

                    // The colour's components are wrapped in a new PdfArray. The setter ends with
                    // FormatRegistry on both paths, whether a colour was stored or the entry was
                    // cleared.
                    double[] complexContent = value.UncheckTextFile;
                    BuildAssistant[AspectSettings.namesCache] = new PdfArray(complexContent);
                }
                else
                {
                    // Clearing the entry makes the getter return null, so FormatRegistry then uses
                    // a fixed-size RegistryType.
                    BuildAssistant[AspectSettings.namesCache] = null;
                }
                FormatRegistry(QueueHelper.SearchFile(2652134) != 0);
            }
        }

        internal override DomainDesigner SelectFile
        {
            get { return base.SelectFile; }
            set
            {
                // The new value is stored before the rebuild, which reads SelectFile through
                // OpenNetwork.
                base.SelectFile = value;
                if (BookmarkHelper.FormatTextFile(DisposeActivity))
                {
                    FormatRegistry(QueueHelper.SearchFile(2652138) != 0);
                }
            }
        }

        /// <summary>
        /// Builds the appearance for a known stamp key: its text is drawn upper-cased, scaled into
        /// the rectangle and bordered in the stamp colour. Nothing is built while isLoading is
        /// set.
        /// </summary>
        private void ViewTemplate(bool data)
        {
            if (isLoading)
            {
            }
            else
            {
                initialized = QueueHelper.SearchFile(2652142) != 0;
                // A null key falls back to a default string. The text is upper-cased before it is
                // measured, so the measured size matches the drawn text.
                string viewSection = (DisposeActivity ?? LineManager.ExtractControl(1317)).ToUpper();

                FileDesigner whiteList = new FileDesigner((IconSite)QueueHelper.SearchFile(2652146), QueueHelper.ToggleAssistant(2652150));
                // The RegistryType gets the measured text extent, so its ToggleMenu and
                // LoadConnection later serve as divisors for the fit scale.
                RegistryType tdcInfo = new RegistryType(whiteList.DisconnectBitmap(viewSection), whiteList.SaveConnection);

                EditorScope aboutButtonLabel = new EditorScope();
                aboutButtonLabel.RebuildToolbar = whiteList;
                // The text brush is made from the current FormatPlugin colour.
                aboutButtonLabel.ToggleAssistant = new PathLoader(FormatPlugin);

                DriveTable tblCustomersInfo = new DriveTable();
                // The layout extent is the measured size divided by constants. The text is drawn
                // into the RegistryType's content and DeleteDomain is called on it before the form
                // is referenced from the resources below.
                tblCustomersInfo.OpenNetwork = tdcInfo.ToggleMenu / QueueHelper.ToggleAssistant(2652158);
                tblCustomersInfo.ListActivity = tdcInfo.LoadConnection / QueueHelper.ToggleAssistant(2652166);
                tblCustomersInfo.ToggleBitmap = (ActivityEventArgs)QueueHelper.SearchFile(2652174);
                tblCustomersInfo.IncreaseXmlFile = (TemplateContext)QueueHelper.SearchFile(2652178);

                tdcInfo.InsertActivity.UncheckTextFile(viewSection, aboutButtonLabel, tblCustomersInfo);
                tdcInfo.InsertActivity.DeleteDomain();

                ViewEditor visualIndicatorPack = new ViewEditor();
                visualIndicatorPack[AspectSettings.dataCount] = AspectSettings.lineInstance;
                visualIndicatorPack[AspectSettings.logDisposed] = AspectSettings.rootNames;
                visualIndicatorPack[AspectSettings.addressAvailable] = new PdfNumber(QueueHelper.ToggleAssistant(2652182));

                PdfDictionary tableSection = new PdfDictionary();
                // The text form is registered under the same name that JoinTextFile later uses to
                // draw it, so the two strings must stay equal.
                tableSection[LineManager.ExtractControl(637988)] = tdcInfo.GenerateView;

                PdfArray connectButtonTable = new PdfArray();
                connectButtonTable.CheckDeployment(AspectSettings.nextGenerator);

                PdfDictionary shapeValueWrapper = new PdfDictionary();
                shapeValueWrapper[AspectSettings.versionList] = connectButtonTable;
                shapeValueWrapper[AspectSettings.lineInstance] = tableSection;

                string nodeHidden = "";
                // ResolvePackage is tested against two bounds. When the test holds, a
                // ReferenceManager carrying ResolvePackage in two entries is added to the
                // resources and nodeHidden gets a string; otherwise nodeHidden keeps its initial
                // value.
                if (ResolvePackage < QueueHelper.ToggleAssistant(2652190)
                    ? (ResolvePackage >= QueueHelper.ToggleAssistant(2652198) ? 0 : 1) == QueueHelper.SearchFile(2652206)
                    : QueueHelper.SearchFile(2652210) != 0)
                {
                    ReferenceManager queueCache = new ReferenceManager();
                    queueCache[AspectSettings.dataCount] = AspectSettings.addressSet;
                    queueCache[AspectSettings.lineEnabled] = new PdfNumber(ResolvePackage);
                    queueCache[AspectSettings.optionsInitialized] = new PdfNumber(ResolvePackage);

                    PdfDictionary extSheetWrapper = new PdfDictionary();
                    extSheetWrapper[LineManager.ExtractControl(626006)] = queueCache;

                    shapeValueWrapper[AspectSettings.addressSet] = extSheetWrapper;
                    nodeHidden = LineManager.ExtractControl(626023);
                }

                visualIndicatorPack[AspectSettings.captionHeader] = shapeValueWrapper;
                visualIndicatorPack.UnregisterActivator = new BitmapEventArgs();
                PaneSerializer.SearchFile(visualIndicatorPack.UnregisterActivator, nodeHidden);

                double[] stmts = SelectFile.OpenNetwork();
                double[] complexShape = new double[QueueHelper.SearchFile(2652214)];
                // Each size is the absolute difference of two values from
                // SelectFile.OpenNetwork(), so coordinates given in either order give the same
                // size: 40 and 100 yield 60 both ways.
                complexShape[QueueHelper.SearchFile(2652218)] = Math.Abs(stmts[QueueHelper.SearchFile(2652222)] - stmts[QueueHelper.SearchFile(2652226)]);
                complexShape[QueueHelper.SearchFile(2652230)] = Math.Abs(stmts[QueueHelper.SearchFile(2652234)] - stmts[QueueHelper.SearchFile(2652238)]);

                // For the ClearFile values this test selects, the two size entries are swapped, so
                // a 200 by 50 box becomes 50 by 200. FormatRegistry applies the same swap.
                if (ClearFile == QueueHelper.SearchFile(2652242) || ClearFile == QueueHelper.SearchFile(2652246) || ClearFile == QueueHelper.SearchFile(2652250)
                    ? QueueHelper.SearchFile(2652258) != 0
                    : ClearFile == QueueHelper.SearchFile(2652254))
                {
                    double elements = complexShape[QueueHelper.SearchFile(2652262)];
                    complexShape[QueueHelper.SearchFile(2652266)] = complexShape[QueueHelper.SearchFile(2652270)];
                    complexShape[QueueHelper.SearchFile(2652274)] = elements;
                }
                visualIndicatorPack[AspectSettings.sessionHandle] = new PdfArray(complexShape);

                // The matrix is derived from the box, after any swap, and from ClearFile, and it
                // is stored next to the box under lineList.
                double[] shape = ClientHelper.RebuildToolbar(complexShape, ClearFile);
                visualIndicatorPack[AspectSettings.lineList] = new PdfArray(shape);

                // The border and the text are drawn only when a colour is set; without one, the
                // content holds only what PaneSerializer wrote.
                if (FormatPlugin != null)
                {
                    // padding is computed once from inputIndices and passed to both colour calls
                    // below.
                    int padding = FormatPlugin.OpenOutline(inputIndices, QueueHelper.SearchFile(2652278));

                    ClientHelper.SaveComponent(visualIndicatorPack.UnregisterActivator, FormatPlugin.NavigateAssembly.BuildDevice);
                    ClientHelper.UncheckTextFile(visualIndicatorPack.UnregisterActivator, FormatPlugin.NavigateAssembly, inputIndices, QueueHelper.SearchFile(2652282), padding);
                    ClientHelper.NavigateAssembly(visualIndicatorPack.UnregisterActivator, FormatPlugin.NavigateAssembly.BuildDevice);
                    ClientHelper.EnableWindow(visualIndicatorPack.UnregisterActivator, FormatPlugin.NavigateAssembly, inputIndices, QueueHelper.SearchFile(2652286), padding);
                    ClientHelper.CheckBookmark(visualIndicatorPack.UnregisterActivator, QueueHelper.ToggleAssistant(2652290));
                    // The drawn shape is inset from the box by subtracting constants from its
                    // width and height.
                    ClientHelper.AttachProcess(visualIndicatorPack.UnregisterActivator, QueueHelper.ToggleAssistant(2652298), QueueHelper.ToggleAssistant(2652306), complexShape[QueueHelper.SearchFile(2652314)] - QueueHelper.ToggleAssistant(2652318), complexShape[QueueHelper.SearchFile(2652326)] - QueueHelper.ToggleAssistant(2652330), QueueHelper.ToggleAssistant(2652338), QueueHelper.ToggleAssistant(2652346), QueueHelper.ToggleAssistant(2652354));
                    ClientHelper.SelectResource(visualIndicatorPack.UnregisterActivator);
                    ClientHelper.DisableOutline(visualIndicatorPack.UnregisterActivator, QueueHelper.ToggleAssistant(2652362), QueueHelper.ToggleAssistant(2652370), QueueHelper.ToggleAssistant(2652378), QueueHelper.ToggleAssistant(2652386), QueueHelper.ToggleAssistant(2652394), QueueHelper.ToggleAssistant(2652402));
                    // The text form is scaled by the ratio of box to measured text. The horizontal
                    // factor uses the width less a constant and the vertical one uses the full
                    // height; for example, an inset width of 150 against text 300 wide gives 0.5.
                    ClientHelper.JoinTextFile(visualIndicatorPack.UnregisterActivator, LineManager.ExtractControl(637988), QueueHelper.ToggleAssistant(2652410), QueueHelper.ToggleAssistant(2652418), tdcInfo.ToggleMenu, tdcInfo.LoadConnection, QueueHelper.ToggleAssistant(2652426), (complexShape[QueueHelper.SearchFile(2652434)] - QueueHelper.ToggleAssistant(2652438)) / tdcInfo.ToggleMenu, complexShape[QueueHelper.SearchFile(2652446)] / tdcInfo.LoadConnection, QueueHelper.SearchFile(2652450), QueueHelper.SearchFile(2652454), QueueHelper.SearchFile(2652458) != 0);

                    // The content stream is replaced by the result of
                    // TemplateResolver.ToggleBitmap, and outputInitialized is set only when this
                    // branch runs.
                    visualIndicatorPack.UnregisterActivator = TemplateResolver.ToggleBitmap(visualIndicatorPack.UnregisterActivator);
                    visualIndicatorPack[AspectSettings.outputInitialized] = AspectSettings.fontMap;
                }

                PdfDictionary aboutButton = new PdfDictionary();
                aboutButton[AspectSettings.containerDisposed] = visualIndicatorPack;
                // The form goes under containerDisposed in a new dictionary, which replaces any
                // earlier previousNames entry rather than merging with it.
                BuildAssistant[AspectSettings.previousNames] = aboutButton;

                // parentMapping holds the appearance just built, and the normal appearance entry
                // points to the same form.
                parentMapping = new LineEditor(visualIndicatorPack);
            }
        }

        /// <summary>
        /// Unlike ViewTemplate, this draws nothing itself. It takes a finished form from
        /// ComponentScope.RebuildToolbar, or a fixed-size RegistryType, and only adds a box and a
        /// matrix.
        /// </summary>
        internal override void FormatRegistry(bool data)
        {
            if (isLoading)
            {
            }
            else
            {
                initialized = QueueHelper.SearchFile(2652462) != 0;
                // BookmarkHelper.OpenOutline maps the key to its display name, or to its empty
                // fallback, using a case-sensitive lookup on the key as stored, not upper-cased.
                string viewSection = BookmarkHelper.OpenOutline(DisposeActivity ?? LineManager.ExtractControl(1317));

                RegistryType tdcInfo;
                if (FormatPlugin != null)
                {
                    // The name, the colour's JoinStub and ResolvePackage together determine the
                    // form and its size.
                    tdcInfo = ComponentScope.RebuildToolbar(viewSection, FormatPlugin.JoinStub(), ResolvePackage);
                }
                else
                {
                    // Without a colour the box comes from two constants rather than from any text.
                    tdcInfo = new RegistryType(QueueHelper.ToggleAssistant(2652466), QueueHelper.ToggleAssistant(2652474));
                }

                double[] stmts = SelectFile.OpenNetwork();
                double[] complexShape = new double[QueueHelper.SearchFile(2652482)];
                // The box here is the form's own size, not values taken from
                // SelectFile.OpenNetwork().
                complexShape[QueueHelper.SearchFile(2652486)] = tdcInfo.ToggleMenu;
                complexShape[QueueHelper.SearchFile(2652490)] = tdcInfo.LoadConnection;

                if (ClearFile == QueueHelper.SearchFile(2652494) || ClearFile == QueueHelper.SearchFile(2652498) || ClearFile == QueueHelper.SearchFile(2652502)
                    ? QueueHelper.SearchFile(2652510) != 0
                    : ClearFile == QueueHelper.SearchFile(2652506))
                {
                    double elements = complexShape[QueueHelper.SearchFile(2652514)];
                    complexShape[QueueHelper.SearchFile(2652518)] = complexShape[QueueHelper.SearchFile(2652522)];
                    complexShape[QueueHelper.SearchFile(2652526)] = elements;
                }
                // The box and the matrix are written into the form's HideNode dictionary, which
                // the previousNames entry then holds.
                tdcInfo.HideNode[AspectSettings.sessionHandle] = new PdfArray(complexShape);

                double[] shape = ClientHelper.RebuildToolbar(complexShape, ClearFile);
                tdcInfo.HideNode[AspectSettings.lineList] = new PdfArray(shape);

                PdfDictionary aboutButton = new PdfDictionary();
                aboutButton[AspectSettings.containerDisposed] = tdcInfo.HideNode;
                BuildAssistant[AspectSettings.previousNames] = aboutButton;

                // If GenerateView is not a ViewEditor, the as-cast passes null to LineEditor.
                parentMapping = new LineEditor(tdcInfo.GenerateView as ViewEditor);
            }
        }

        protected override bool UnregisterTemplate(System.Xml.XmlWriter data)
        {
            // Only the start element is written here, and the returned flag is a QueueHelper
            // constant.
            data.WriteStartElement(LineManager.ExtractControl(628181));
            return QueueHelper.SearchFile(2652530) != 0;
        }

        protected override void ToggleMemory(System.Xml.XmlWriter data)
        {
            base.ToggleMemory(data);

            // The colour attribute appears only when a colour is set, and Detach assigns
            // FormatPlugin only when the attribute is present.
            if (FormatPlugin != null)
            {
                data.WriteAttributeString(LineManager.ExtractControl(628487), FormatPlugin.JoinStub().AddControl());
            }

            data.WriteAttributeString(LineManager.ExtractControl(628728), DisposeActivity);
            // ClearFile is written with ToString, and Detach parses it back with int.TryParse
            // under the invariant culture.
            data.WriteAttributeString(LineManager.ExtractControl(636514), ClearFile.ToString());
        }

        protected override void CheckPlugin(System.Xml.XmlWriter data, int option)
        {
            base.CheckPlugin(data, option);
        }

        /// <summary>
        /// Restores the three attributes ToggleMemory writes, by the same names, and then a stored
        /// appearance from the child nodes.
        /// </summary>
        internal override void Detach(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode data, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache option)
        {
            base.Detach(data, option);

            if (data.Attributes.TryGetValue(option.GetName(LineManager.ExtractControl(628487)), out string temperature))
            {
                // This runs the FormatPlugin setter, which can throw ArgumentOutOfRangeException
                // and calls FormatRegistry with whatever key is stored at that moment.
                FormatPlugin = ConditionContext.AttachTreeNode(temperature);
            }
            if (data.Attributes.TryGetValue(option.GetName(LineManager.ExtractControl(628728)), out string clone))
            {
                DisposeActivity = clone;
            }
            if (data.Attributes.TryGetValue(option.GetName(LineManager.ExtractControl(636514)), out string connection))
            {
                // On a failed parse, TryParse leaves childNodes at 0, so an unreadable value sets
                // ClearFile to 0.
                bool available = int.TryParse(connection, (System.Globalization.NumberStyles)QueueHelper.SearchFile(2652534), System.Globalization.CultureInfo.InvariantCulture, out int childNodes);
                ClearFile = childNodes;
            }

            // Each matching child is decoded and assigned, so when several match, the last one
            // determines RemoveFile.
            for (int number = QueueHelper.SearchFile(2652538); number < data.ChildNodes.Count; number += QueueHelper.SearchFile(2652550))
            {
                if (data.ChildNodes[number].Name.Value == LineManager.ExtractControl(638009))
                {
                    // FromBase64String throws FormatException on malformed content.
                    byte[] byteDigits = System.Convert.FromBase64String(data.ChildNodes[number].Content);

                    // The new form is sized from SelectFile, and the decoded bytes are written
                    // into its stream starting at the position set first.
                    LineEditor outline = new LineEditor(SelectFile.DeployEditor, SelectFile.LoadOutline);
                    (outline.GenerateView as ViewEditor).UnregisterActivator.Position = QueueHelper.SearchFile(2652542);
                    (outline.GenerateView as ViewEditor).UnregisterActivator.Write(byteDigits, QueueHelper.SearchFile(2652546), byteDigits.Length);

                    RemoveFile = outline;
                }
            }
        }
    }
}
