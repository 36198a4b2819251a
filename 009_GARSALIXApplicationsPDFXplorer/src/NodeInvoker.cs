/*
 * Exposes the settings held in a PDF dictionary as typed properties and converts them to and from
 * XML. The properties read and write two dictionaries: BuildAssistant, and lastWindow, a
 * ViewEditor stored inside BuildAssistant under the cancelHeader key. Writing XML goes through
 * UnregisterTemplate, ToggleMemory and CheckPlugin: the first opens the element, the second adds
 * attributes, and the third adds a child element carrying the byte payload. Detach reads the same
 * attribute names back and assigns them through the property setters, so a loaded value goes
 * through the same range checks as a value set in code.
 */
using System;
using System.Text;
using System.IO;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Xml;
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Node Invoker
    /// </summary>
    /// <remarks>
    /// This class generate XMP Node.
    /// </remarks>
    public class NodeInvoker : DatabaseDesigner
    {
        /// <summary>
        /// Nested dictionary holding the numeric, filter and byte-payload settings. Both
        /// constructors make it non-null and assign it to BuildAssistant under cancelHeader, so the
        /// getters below can use it without a null check.
        /// </summary>
        private ViewEditor lastWindow;

        /// <summary>
        /// Initiate class
        /// </summary>
        public NodeInvoker()
            : base()
        {
            // Seeds the new dictionary with fixed entries before any property is read.
            // ShowConnection, RemoveFile and the XML writers rely on these keys being present.
            this.BuildAssistant[AspectSettings.logDisposed] = AspectSettings.cancelHeader;
            this.BuildAssistant[AspectSettings.userDataSet] = AspectSettings.fontHandle;
            // A two-element default. The RemoveFile setter can replace it once both a stream and
            // activityResource are set.
            this.BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(new double[] { 0, 1 });
            // An empty array matches no case in the ShowConnection getter, so a new instance
            // reports null until a colour is assigned.
            this.BuildAssistant[AspectSettings.namesCache] = new PdfArray(new double[0]);
            lastWindow = new ViewEditor();
            // The nested dictionary is stored before its own entry is set, so both the outer
            // dictionary and this field refer to the settings being filled in.
            this.BuildAssistant[AspectSettings.cancelHeader] = lastWindow;
            lastWindow[AspectSettings.dataCount] = AspectSettings.cancelHeader;
            this.category = VectorToken.My;
            this.RemoveToolbar = true;
            this.PublishResource = true;
            this.ReplaceGroup = true;
            // Called last, after all entries exist. The ShowConnection and DeployPlugin setters
            // call the same hook after they change an entry.
            this.FormatRegistry(true);
        }

        /// <summary>
        /// Wraps an existing dictionary instead of building defaults, and sets a different category
        /// than the public constructor.
        /// </summary>
        internal NodeInvoker(PdfDictionary host)
            : base(host)
        {
            this.category = VectorToken.Architecture;
            // The cast gives null both when the key is missing and when it holds some other type.
            // In either case a fresh ViewEditor replaces the entry.
            lastWindow = this.BuildAssistant[AspectSettings.cancelHeader] as ViewEditor;
            if (lastWindow == null)
            {
                lastWindow = new ViewEditor();
                this.BuildAssistant[AspectSettings.cancelHeader] = lastWindow;
            }
            // Set on both paths, so a reused nested dictionary ends up with the same entry as a
            // newly created one.
            lastWindow[AspectSettings.dataCount] = AspectSettings.cancelHeader;
        }

        /// <summary>
        /// Gets or sets the packet ID.
        /// </summary>
        /// <value></value>
        public string IncreasePage
        {
            get
            {
                // Substring(1) drops the first character of the stored text before BuildFile
                // converts it. The setter stores the converted value wrapped in a GroupEditor.
                string packID = this.BuildAssistant.BuildEmulator(LineManager.ExtractControl(24586), LineManager.ExtractControl(2002)).Substring(1);
                return ToolboxSettings.BuildFile(packID);
            }
            set
            {
                this.BuildAssistant[LineManager.ExtractControl(24586)] = new GroupEditor(ToolboxSettings.ToggleAssistant(value, true));
            }
        }


        /// <summary>
        /// Gets or sets the node requesting.
        /// </summary>
        /// <value></value>
        public MethodSerializer ShowConnection
        {
            get
            {
                MethodSerializer cnvID = null;
                // The cast yields null when the key is absent or was cleared by the setter. The
                // getter then returns null.
                PdfArray attributeInfo = this.BuildAssistant[AspectSettings.namesCache] as PdfArray;
                if (attributeInfo != null)
                {
                    double[] wholeID = attributeInfo.IncreaseDomain();
                    // The array length selects the colour type: one value builds a
                    // ConfigAttribute, three build a ConditionContext with byte components, and
                    // four build a StubQueue. For example, [0.2, 0.4, 0.6, 0.8] becomes
                    // StubQueue(0.2, 0.4, 0.6, 0.8).
                    switch (wholeID.Length)
                    {
                        case 1:
                            cnvID = new ConfigAttribute(wholeID[0]);
                            break;
                        case 3:
                            // Each component is scaled by 255 and rounded to the nearest byte.
                            // Example: 0.5 becomes (byte)(128.0), which is 128, and 1.0 becomes
                            // (byte)(255.5), which is 255. Values above 1.0 may overflow the byte
                            // cast.
                            cnvID = new ConditionContext((byte)(wholeID[0] * 255.0 + 0.5), (byte)(wholeID[1] * 255.0 + 0.5), (byte)(wholeID[2] * 255.0 + 0.5));
                            break;
                        case 4:
                            cnvID = new StubQueue(wholeID[0], wholeID[1], wholeID[2], wholeID[3]);
                            break;
                    }
                }
                // Any other length, including the empty array set by the public constructor,
                // leaves the result null.
                return cnvID;
            }

            set
            {
                if (value != null)
                {

                    // Only three ExitDevice codes are accepted. Any other code throws before the
                    // stored entry changes.
                    if ((int)value.NavigateAssembly.ExitDevice != QueueHelper.SearchFile(2652978) &&
                        (int)value.NavigateAssembly.ExitDevice != QueueHelper.SearchFile(2652982) &&
                        (int)value.NavigateAssembly.ExitDevice != QueueHelper.SearchFile(2652986))
                    {
                        throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(628328), LineManager.ExtractControl(628355));
                    }
                    double[] wholeID = value.UncheckTextFile;
                    // The components returned by UncheckTextFile are stored as a numeric array,
                    // which the getter reads back by its length.
                    this.BuildAssistant[AspectSettings.namesCache] = new PdfArray(wholeID);
                }
                else
                {
                    // Assigning null clears the entry rather than throwing, unlike DeployPlugin.
                    this.BuildAssistant[AspectSettings.namesCache] = null;
                }
                this.FormatRegistry(true);
            }

        }

        /// <summary>
        /// Gets or sets the node launcher.
        /// </summary>
        /// <value></value>
        public MethodSerializer DeployPlugin
        {
            get
            {
                // Starts from a three-component zero colour. A missing entry, or an array whose
                // length is not 1, 3 or 4, returns this value instead of null.
                MethodSerializer cnvID = new ConditionContext((byte)(0), (byte)(0), (byte)(0));
                // Uses a key built by ExtractControl rather than an AspectSettings field. The
                // setter writes the same key.
                PdfArray attributeInfo = this.BuildAssistant[LineManager.ExtractControl(628630)] as PdfArray;
                if (attributeInfo != null)
                {
                    double[] wholeID = attributeInfo.IncreaseDomain();
                    switch (wholeID.Length)
                    {
                        case 1:
                            cnvID = new ConfigAttribute(wholeID[0]);
                            break;
                        case 3:
                            // The scaling here matches ShowConnection: each component is
                            // multiplied by 255 and rounded to a byte.
                            cnvID = new ConditionContext((byte)(wholeID[0] * 255.0 + 0.5), (byte)(wholeID[1] * 255.0 + 0.5), (byte)(wholeID[2] * 255.0 + 0.5));
                            break;
                        case 4:
                            cnvID = new StubQueue(wholeID[0], wholeID[1], wholeID[2], wholeID[3]);
                            break;
                    }
                }
                return cnvID;
            }

            set
            {
                // Null is rejected here, so this entry can be replaced but never cleared through
                // the property.
                if (value == null)
                {
                    throw new System.ArgumentNullException(LineManager.ExtractControl(345378));
                }

                // Same three-code check as ShowConnection, but against a different set of codes.
                if ((int)value.NavigateAssembly.ExitDevice != QueueHelper.SearchFile(2653098) && 
                    (int)value.NavigateAssembly.ExitDevice != QueueHelper.SearchFile(2653102) &&
                    (int)value.NavigateAssembly.ExitDevice != QueueHelper.SearchFile(2653106))
                {
                    throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(345378), LineManager.ExtractControl(628649));
                }
                double[] wholeID = value.UncheckTextFile;
                this.BuildAssistant[LineManager.ExtractControl(628630)] = new PdfArray(wholeID);
                this.FormatRegistry(true);
            }

        }

        /// <summary>
        /// Gets or sets the stream.
        /// </summary>
        /// <value>The stream.</value>
        public override LineEditor RemoveFile
        {
            get { return this.parentMapping; }
            set
            {
                // Assigning the stream the property already holds does nothing, so the dependent
                // entries are not rebuilt.
                if (this.parentMapping != value)
                {
                    this.parentMapping = value;
                    if (this.parentMapping != null)
                    {
                        // Builds a new small dictionary holding the stream's GenerateView value
                        // and stores it under previousNames, replacing any earlier one.
                        PdfDictionary packID = new PdfDictionary();
                        packID[AspectSettings.containerDisposed] = this.parentMapping.GenerateView;
                        this.BuildAssistant[AspectSettings.previousNames] = packID;
                        this.initialized = true;
                        // ClearDisk may be null, in which case only the previousNames entry and
                        // the initialized flag change.
                        IconCollection windowID = this.ClearDisk;

                        if (windowID != null)
                        {
                            windowID.BuildFile = this.parentMapping.ToggleMenu;
                            windowID.DeleteDomain = this.parentMapping.LoadConnection;
                            if (this.activityResource != null)
                            {
                                // Runs only when activityResource is set. Its result replaces the
                                // versionInitialized array that the public constructor seeded.
                                DomainDesigner helpID = DeploymentSettings.ToggleDialog(windowID, this.activityResource);
                                this.BuildAssistant[AspectSettings.versionInitialized] = helpID.ExtractControl;
                            }
                        }
                    }
                    else
                    {
                        // Assigning null drops the previousNames entry but leaves initialized and
                        // versionInitialized as they were.
                        this.BuildAssistant[AspectSettings.previousNames] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the process gamma.
        /// </summary>
        /// <value></value>
        public double ProcessImage
        {
            get
            {
                // Returns 0.0 when the entry is absent. The setter writes through
                // AspectSettings.querySet, a separate reference from the literal key used here.
                return lastWindow.EnableSelection(LineManager.ExtractControl(14985), 0.0);
            }
            set
            {
                // Zero is accepted and only negative values throw, so 0.0 can be stored
                // explicitly.
                if (value < 0.0)
                {
                    throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(638584), LineManager.ExtractControl(638609));
                }
                lastWindow[AspectSettings.querySet] = new PdfNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets the list depth.
        /// </summary>
        /// <value></value>
        public int SelectPage
        {
            get
            {
                // Defaults to 0 when the entry is absent. Negative values are rejected by the
                // setter.
                return lastWindow.ToggleMemory(LineManager.ExtractControl(14658), 0);
            }
            set
            {
                if (value < 0)
                {
                    throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(638686), LineManager.ExtractControl(638713));
                }
                // Writes the namesCache key of lastWindow, not of BuildAssistant, so it does not
                // touch the colour array read by ShowConnection.
                lastWindow[AspectSettings.namesCache] = new PdfNumber((double) value);
            }
        }

        /// <summary>
        /// Gets or sets the JPEG 2000 quality layers.
        /// </summary>
        /// <value></value>
        public int JoinNode
        {
            get
            {
                // Defaults to 0 when the entry is absent, and the setter rejects negatives.
                // Parsing in Detach yields 0 on bad text.
                return lastWindow.ToggleMemory(LineManager.ExtractControl(499420), 0);
            }
            set
            {
                if (value < 0)
                {
                    throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(638786), LineManager.ExtractControl(638813));
                }
                lastWindow[AspectSettings.queryID] = new PdfNumber((double) value);
            }
        }

        /// <summary>
        /// Gets or sets the type of the image filter.
        /// </summary>
        /// <value></value>
        public ResourceFactory BuildBookmark
        {
            get
            {
                ResourceFactory packID = ResourceFactory.None;
                string windowID = lastWindow.BuildEmulator(LineManager.ExtractControl(24812), "");
                // Compares the stored name with the same four strings the setter writes. Any
                // unrecognised or missing name reads back as None.
                if (windowID == LineManager.ExtractControl(638886)) packID = ResourceFactory.None;
                else if (windowID == LineManager.ExtractControl(638895)) packID = ResourceFactory.Haar;
                else if (windowID == LineManager.ExtractControl(638910)) packID = ResourceFactory.Bior53;
                else if (windowID == LineManager.ExtractControl(638923)) packID = ResourceFactory.Bior97;
                return packID;
            }

            set
            {
                string windowID = LineManager.ExtractControl(638886);
                // None, and any enum value without a case, fall through to the default name
                // assigned before the switch.
                switch (value)
                {
                    case ResourceFactory.Haar: windowID = LineManager.ExtractControl(638895); break;
                    case ResourceFactory.Bior53: windowID = LineManager.ExtractControl(638910); break;
                    case ResourceFactory.Bior97: windowID = LineManager.ExtractControl(638923); break;
                }
                lastWindow[AspectSettings.uriID] = new GroupEditor(windowID);
            }
        }

        /// <summary>
        /// Gets or sets the compress algorithm.
        /// </summary>
        /// <value></value>
        public byte[] ProcessCondition
        {
            get
            {
                // Reads the payload from lastWindow.Enable, while the setter stores into
                // UnregisterActivator.
                return (lastWindow.Enable as BitmapEventArgs).DisconnectBitmap();
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException(LineManager.ExtractControl(638934), LineManager.ExtractControl(638959));
                }
                // The bytes are wrapped in a stream for ToggleBitmap. The outputInitialized entry
                // is then set to fontMap, replacing any array restored by Detach, and the stream
                // is disposed afterwards.
                System.IO.MemoryStream edID = new System.IO.MemoryStream(value);
                lastWindow.UnregisterActivator = TemplateResolver.ToggleBitmap(edID);
                lastWindow[AspectSettings.outputInitialized] = AspectSettings.fontMap;
                edID.Dispose();
                edID = null;
            }
        }

        /// <summary>
        /// Updates the mask.
        /// </summary>
        internal override void FormatRegistry(bool cpy_depth)
        {
            // Override of the update hook called with true by the constructor and the colour
            // setters.
            if (this.isLoading)
            {
            }
        }

        /// <summary>
        /// Writes the beg element XMP.
        /// </summary>
        protected override bool UnregisterTemplate(System.Xml.XmlWriter sw_settings)
        {
            // Opens the element and returns true. The element is not closed here.
            sw_settings.WriteStartElement(LineManager.ExtractControl(628228));
            return true;
        }

        /// <summary>
        /// Writes the XMP properties.
        /// </summary>
        protected override void ToggleMemory(System.Xml.XmlWriter pw_sharedMemory)
        {
            // Base attributes are written first, and the attributes below are appended after them
            // on the same element.
            base.ToggleMemory(pw_sharedMemory);
            // The colour attribute is omitted when no colour is set. Detach then leaves
            // ShowConnection unchanged.
            if (this.ShowConnection != null)
            {
                pw_sharedMemory.WriteAttributeString(LineManager.ExtractControl(628487), this.ShowConnection.JoinStub().AddControl());
            }
            pw_sharedMemory.WriteAttributeString(LineManager.ExtractControl(628728), this.IncreasePage);
            // Uses invariant culture so that Detach, which parses with invariant culture, reads
            // the same number back.
            pw_sharedMemory.WriteAttributeString(LineManager.ExtractControl(639016), this.ProcessImage.ToString(System.Globalization.CultureInfo.InvariantCulture));
            pw_sharedMemory.WriteAttributeString(LineManager.ExtractControl(639025), this.JoinNode.ToString());
            pw_sharedMemory.WriteAttributeString(LineManager.ExtractControl(639034), this.SelectPage.ToString());
            // Writes the enum member name. Detach compares this attribute with its own set of
            // strings to pick the filter.
            pw_sharedMemory.WriteAttributeString(LineManager.ExtractControl(628823), this.BuildBookmark.ToString());
        }

        /// <summary>
        /// Writes the beg element XMP.
        /// </summary>
        protected override void CheckPlugin(System.Xml.XmlWriter pw_sharedMemory, int image_availla)
        {
            // The base child content is written before the payload element.
            base.CheckPlugin(pw_sharedMemory, image_availla);
            // Reads the payload from UnregisterActivator, the member that Detach and the
            // ProcessCondition setter fill.
            byte[] imageID = lastWindow.UnregisterActivator.DisconnectBitmap();
            pw_sharedMemory.WriteStartElement(LineManager.ExtractControl(1364));
            pw_sharedMemory.WriteAttributeString(LineManager.ExtractControl(628814), LineManager.ExtractControl(506898));
            // The mode written here is the same string Detach tests to choose its digit-group
            // decoding.
            pw_sharedMemory.WriteAttributeString(LineManager.ExtractControl(628823), LineManager.ExtractControl(628840));
            pw_sharedMemory.WriteAttributeString(LineManager.ExtractControl(628847), imageID.Length.ToString());

            string packID = "";
            // outputInitialized may hold a single GroupEditor or an array of them. Any other value
            // leaves the attribute empty.
            GroupEditor windowID = lastWindow[AspectSettings.outputInitialized] as GroupEditor;
            if (windowID != null)
            {
                // As in the IncreasePage getter, the first character of each name is dropped.
                packID = windowID.EditPage.Substring(1);
            }
            else
            {
                PdfArray attributeInfo = lastWindow[AspectSettings.outputInitialized] as PdfArray;
                if (attributeInfo != null)
                {
                    // Every position is read in turn.
                    for (int suppressID = 0; suppressID < attributeInfo.JoinTextFile; suppressID += 1)
                    {
                        windowID = attributeInfo[suppressID] as GroupEditor;
                        if (windowID != null)
                        {
                            // Each name is followed by a separator, so the text ends with one.
                            // Array entries that are not GroupEditor are skipped.
                            packID += windowID.EditPage.Substring(1) + LineManager.ExtractControl(408094);
                        }
                    }
                }
            }
            // The attribute is written even when empty.
            pw_sharedMemory.WriteAttributeString(LineManager.ExtractControl(628860), packID);                      

            StringBuilder helpID = new StringBuilder();
            // BuildFile appends the encoding of every payload byte to the builder, which becomes
            // the element's text.
            TreeNodeAttribute.BuildFile(imageID, 0, imageID.Length, helpID);
            pw_sharedMemory.WriteString(helpID.ToString());
            pw_sharedMemory.WriteEndElement();
        }

        /// <summary>
        /// Interpreters the specified image info.
        /// </summary>
        /// <param name="est_sharedMemory">The XML node.</param>
        /// <param name="image_availla">The name cache.</param>
        internal override void Detach(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode est_sharedMemory, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache image_availla)
        {
            // The base class reads its part of the node first. Each attribute below is optional,
            // and a missing one leaves that property unchanged.
            base.Detach(est_sharedMemory, image_availla);
            string packID;
            if (est_sharedMemory.Attributes.TryGetValue(image_availla.GetName(LineManager.ExtractControl(628487)), out packID))
            {
                // Goes through the ShowConnection setter, so a parsed colour with an unaccepted
                // code throws here.
                this.ShowConnection = ConditionContext.AttachTreeNode(packID);
            }
            string windowID;
            if (est_sharedMemory.Attributes.TryGetValue(image_availla.GetName(LineManager.ExtractControl(628728)), out windowID))
            {
                this.IncreasePage = windowID;
            }
            string suppressID, attributeInfo, wholeID, helpID;
            GARSALIX.Components.PDF4NET.Core.Xml.XmlNode node;

            double doubleID;
            if (est_sharedMemory.Attributes.TryGetValue(image_availla.GetName(LineManager.ExtractControl(639016)), out suppressID))
            {
                // TryParse leaves doubleID at 0 on bad text, so invalid input sets ProcessImage to
                // 0.0, while a negative value throws from the setter.
                double.TryParse(suppressID, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out doubleID);
                this.ProcessImage = doubleID;
            }
            int intID;
            if (est_sharedMemory.Attributes.TryGetValue(image_availla.GetName(LineManager.ExtractControl(639025)), out attributeInfo))
            {
                // On failed parsing intID becomes 0. A negative number parses successfully and
                // then throws in the JoinNode setter.
                int.TryParse(attributeInfo, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out intID);
                this.JoinNode = intID;
            }
            if (est_sharedMemory.Attributes.TryGetValue(image_availla.GetName(LineManager.ExtractControl(639034)), out wholeID))
            {
                int.TryParse(wholeID, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out intID);
                this.SelectPage = intID;
            }

            if (est_sharedMemory.Attributes.TryGetValue(image_availla.GetName(LineManager.ExtractControl(628823)), out helpID))
            {
                // An unrecognised string leaves BuildBookmark unchanged rather than resetting it
                // to None.
                if (helpID == LineManager.ExtractControl(506898))
                    this.BuildBookmark = ResourceFactory.None;
                else if (helpID == LineManager.ExtractControl(639051))
                    this.BuildBookmark = ResourceFactory.Haar;
                else if (helpID == LineManager.ExtractControl(639060))
                    this.BuildBookmark = ResourceFactory.Bior53;
                else if (helpID == LineManager.ExtractControl(639071))
                    this.BuildBookmark = ResourceFactory.Bior97;
            }            
            // Looks up the payload child by the same name CheckPlugin writes. Without it, the
            // payload and outputInitialized are left as they were.
            node = est_sharedMemory.SelectSingleNode(new string[] { LineManager.ExtractControl(1364) });
            if (node != null)
            {
                string edID;
                // Reads one attribute name and falls back to a second name when the first is
                // absent.
                if (!node.Attributes.TryGetValue(image_availla.GetName(LineManager.ExtractControl(628814)), out edID)) node.Attributes.TryGetValue(image_availla.GetName(LineManager.ExtractControl(628873)), out edID);
                string mode;
                node.Attributes.TryGetValue(image_availla.GetName(LineManager.ExtractControl(628823)), out mode);
                string packID2 = node.Content;
                byte[] imageID = null;
                string sizeValue;

                // When the mode attribute is missing, mode is null, neither branch runs, and the
                // payload becomes empty.
                if (mode == LineManager.ExtractControl(628840))
                {
                    packID2 = packID2.Replace(LineManager.ExtractControl(28747), "");
                    packID2 = packID2.Replace(LineManager.ExtractControl(408223), "");
                    packID2 = packID2.Replace(LineManager.ExtractControl(1317), "");
                    // Each byte takes a four-character slot whose first three characters are
                    // parsed. For example, 12 characters give 3 bytes read at offsets 0, 4 and 8,
                    // while 10 characters give 2 bytes and the last 2 are ignored.
                    imageID = new byte[packID2.Length / 4];
                    for (int idx = 0; idx < imageID.Length; idx += 1)
                    {
                        // A slot that fails to parse leaves that byte at 0 instead of aborting the
                        // load.
                        Byte.TryParse(packID2.Substring(4 * idx, 3), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out imageID[idx]);
                    }
                }
                else if (mode == LineManager.ExtractControl(628882))
                {
                    // Malformed Base64 throws FormatException out of Detach.
                    imageID = System.Convert.FromBase64String(packID2);
                }
                // The payload object is replaced whenever the child exists, even when no bytes
                // were decoded.
                lastWindow.UnregisterActivator = new BitmapEventArgs();
                if (imageID != null)
                {
                    lastWindow.UnregisterActivator.Position = 0;
                    lastWindow.UnregisterActivator.Write(imageID, 0, imageID.Length);
                }
                if (node.Attributes.TryGetValue(image_availla.GetName(LineManager.ExtractControl(628860)), out sizeValue))
                {
                    PdfArray colores = new PdfArray();
                    // Splits on commas. Each entry equal to the expected string adds one fontMap
                    // entry, and other entries are ignored, so the array can be empty.
                    foreach (string colorValue in sizeValue.Split(','))
                    {
                        if (colorValue == LineManager.ExtractControl(628893))
                        {
                            colores.CheckDeployment(AspectSettings.fontMap);
                        }
                    }
                    // Replaces outputInitialized only when the attribute exists, even if the
                    // resulting array is empty.
                    lastWindow[AspectSettings.outputInitialized] = colores;
                }
            }
        }
    }

    /// <summary>
    /// Holds two public string constants that other code can refer to by name.
    /// </summary>
    public class ToolbarScope
    {
        public const string keywordsID = "Speaker";
        public const string windowAvailable = "Microphone";
    }
}
