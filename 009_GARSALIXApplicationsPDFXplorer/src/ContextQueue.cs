/*
 * Keeps polygon geometry as a container of point lists inside the CloseAddin dictionary, each list
 * holding alternating x and y numbers. Points are converted through AssemblyList with
 * UnregisterDrive on the way in and on the way out. The setters of EnableAssembly and
 * PrintTreeNode, and the setter of PrintDevice when the width changes, write their entry and then
 * call DeployFile(true). DeployFile builds content with an optional transparency state, an
 * optional rotation transform and one path per element stroked with the color and width, and
 * stores the result under fontEnabled. CleanEditor rescans the stored points to widen the padded
 * bounding box under versionDisposed. The XML overrides write the color, width and points, and
 * ListClient reads them back: it uses the property setters for the attributes but fills the point
 * container directly.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using GARSALIX.Components.PDF4NET.Graphics;
    using GARSALIX.Components.PDF4NET.PDFFile;
    using System;

    /// <summary>
    /// Provides a plugin context holding polygon geometry.
    /// </summary>
    public class ContextQueue : PluginContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContextQueue"/> class.
        /// </summary>
        public ContextQueue()
        {
            // Default entries: an empty element container, a two-number versionDisposed entry, and
            // a one-component cancelHandle entry. Because of that one component, PrintTreeNode
            // returns a PluginInvoker of 0 until it is reassigned.
            this.CloseAddin[ActivitySite.activeWindow] = ActivitySite.sessionInstance;
            this.CloseAddin[ActivitySite.containerPosition] = new AspectFactory();
            // This default box has two numbers, while the EnableAssembly setter and CleanEditor
            // replace it with four: minX - 2, minY - 2, maxX + 2 and maxY + 2.
            this.CloseAddin[ActivitySite.versionDisposed] = new AspectFactory(new double[] { 2D, 3D });
            this.CloseAddin[ActivitySite.cancelHandle] = new AspectFactory(new double[] { 0D });
            valuesCache = default(IconConverter);
        }

        /// <summary>
        /// Builds on an existing MethodStack passed to the base and writes no defaults. Missing
        /// entries make EnableAssembly and PrintTreeNode return null and PrintDevice return 1.
        /// </summary>
        internal ContextQueue(MethodStack wrapperSet) : base(wrapperSet)
        {
            valuesCache = default(IconConverter);
        }

        /// <summary>
        /// Gets or sets the geometry elements of the context.
        /// </summary>
        /// <exception cref="System.ArgumentException">
        /// The geometry cannot be set while no coordinate transformation is available.
        /// </exception>
        public EditorAttribute[][] EnableAssembly
        {
            get
            {
                // Stays null when the container is missing or empty. A container entry that is not
                // an AspectFactory leaves a null row in the result.
                EditorAttribute[][] coords = null;
                AspectFactory elementsContainer = this.CloseAddin[ActivitySite.containerPosition] as AspectFactory;
                if (elementsContainer?.GeneratePlugin > 0)
                {
                    coords = new EditorAttribute[elementsContainer.GeneratePlugin][];
                    for (int i = 0; i < coords.Length; ++i)
                    {
                        AspectFactory elementCoords = (elementsContainer[i] as AspectFactory);
                        if (elementCoords != null)
                        {
                            // Halving with >> 1 drops a trailing odd number. For example, 7 stored
                            // numbers give 3 points read from indices 0 to 5.
                            coords[i] = new EditorAttribute[elementCoords.GeneratePlugin >> 1];
                            for (int j = 0; j < coords[i].Length; ++j)
                            {
                                double startX = (double)elementCoords.ConnectView(2 * j);
                                double startY = (double)elementCoords.ConnectView(2 * j + 1);
                                // With a transformation present, each stored pair goes through
                                // AssemblyList.DisconnectBookmark, while the setter stores pairs
                                // produced by AssemblyList.FindCondition with the same
                                // UnregisterDrive. Without one, the raw stored numbers are
                                // returned.
                                if (UnregisterDrive != null)
                                {
                                    coords[i][j] = AssemblyList.DisconnectBookmark(new EditorAttribute(startX, startY), UnregisterDrive);
                                }
                                else
                                {
                                    coords[i][j] = new EditorAttribute(startX, startY);
                                }
                            }
                        }
                    }
                }

                return coords;
            }

            set
            {
                // The transformation check comes before the null check, so even clearing the
                // geometry throws when UnregisterDrive is null.
                if (this.UnregisterDrive == null)
                {
                    throw new ArgumentException(DeploymentProvider.FindCondition(558748));
                }

                if (value == null)
                {
                    // Clearing removes the container but keeps the versionDisposed box, and this
                    // path does not call DeployFile, so the existing appearance stays.
                    this.CloseAddin[ActivitySite.containerPosition] = null;
                }
                else
                {
                    // Starting from the extreme values lets the first point set both the minimum
                    // and the maximum.
                    double minX = double.MaxValue, minY = minX, maxX = double.MinValue, maxY = maxX;
                    bool geometryChanged = false;
                    AspectFactory elementCoords = new AspectFactory();

                    // The new container is stored before it is filled, so the old geometry is
                    // replaced even when every row is skipped and the result is empty.
                    this.CloseAddin[ActivitySite.containerPosition] = elementCoords;
                    for (int i = 0; i < value.Length; ++i)
                    {
                        // Null or empty rows are skipped, and so are null points within a row. The
                        // stored container can therefore hold fewer rows than value, and the
                        // getter then returns rows at shifted indices.
                        if (value[i] != null && value[i].Length > 0)
                        {
                            AspectFactory points = new AspectFactory();
                            for (int j = 0; j < value[i].Length; ++j)
                            {
                                if (value[i][j] != null)
                                {
                                    EditorAttribute nativePoint = AssemblyList.FindCondition(value[i][j], UnregisterDrive);
                                    // Each converted point is stored as two numbers, x first and
                                    // then y, which is the layout every reader of the container
                                    // indexes as 2 * j and 2 * j + 1.
                                    points.DisableQueue(new SelectionService(nativePoint.ProcessOutline));
                                    points.DisableQueue(new SelectionService(nativePoint.DetachSolution));
                                    if (nativePoint.ProcessOutline < minX)
                                    {
                                        minX = nativePoint.ProcessOutline;
                                    }

                                    if (nativePoint.ProcessOutline > maxX)
                                    {
                                        maxX = nativePoint.ProcessOutline;
                                    }

                                    if (nativePoint.DetachSolution < minY)
                                    {
                                        minY = nativePoint.DetachSolution;
                                    }

                                    if (nativePoint.DetachSolution > maxY)
                                    {
                                        maxY = nativePoint.DetachSolution;
                                    }

                                    // Set only after at least one point was converted, so that
                                    // rows made only of null points do not overwrite the box with
                                    // infinite bounds.
                                    geometryChanged = true;
                                }
                            }

                            elementCoords.DisableQueue(points);
                        }
                    }

                    // With no points, the previous box stays. For example, points (10, 20) and
                    // (30, 5) give the box {8, 3, 32, 22}.
                    if (geometryChanged)
                    {
                        this.CloseAddin[ActivitySite.versionDisposed] = new AspectFactory(new double[] { minX - 2D, minY - 2D, maxX + 2D, maxY + 2D });
                    }

                    // The appearance is rebuilt only on this non-null path.
                    this.DeployFile(true);
                }
            }
        }

        /// <summary>
        /// Gets or sets the stroke color of the plugin context.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// The color space of <i>value</i> must be grayscale, RGB or CMYK.
        /// </exception>
        public BookmarkSerializer PrintTreeNode
        {
            get
            {
                // Stays null when there is no cancelHandle entry or when the number of components
                // is not 1, 3 or 4.
                BookmarkSerializer interpolation = null;
                AspectFactory values = this.CloseAddin[ActivitySite.cancelHandle] as AspectFactory;
                if (values != null)
                {
                    double[] comps = values.CloseCondition();
                    switch (comps.Length)
                    {
                        case 1:
                            // One component is read as the single-value form PluginInvoker.
                            interpolation = new PluginInvoker(comps[0]);
                            break;
                        case 3:
                            // Three components are scaled to bytes with rounding. For example, 0.2
                            // gives 255 * 0.2 + 0.5 = 51.5, which the cast truncates to 51, and
                            // 1.0 gives 255.5, which becomes 255.
                            interpolation = new VectorService((byte)(255D * comps[0] + 0.5D), (byte)(255D * comps[1] + 0.5D), (byte)(255D * comps[2] + 0.5D));
                            break;
                        case 4:
                            // Four components produce a NodeToken from the raw values, without
                            // byte scaling.
                            interpolation = new NodeToken(comps[0], comps[1], comps[2], comps[3]);
                            break;
                    }
                }
                
                return interpolation;
            }

            set
            {
                if (value != null)
                {
                    // Only Gray, RGB and CMYK are accepted; these are the spaces whose component
                    // counts (1, 3, 4) the getter decodes.
                    if (value.CheckMenuItem.RebuildMethod != ColorSpaceType.Gray
                        && value.CheckMenuItem.RebuildMethod != ColorSpaceType.RGB
                        && value.CheckMenuItem.RebuildMethod != ColorSpaceType.CMYK)
                    {
                        throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(558896), DeploymentProvider.FindCondition(558913));
                    }

                    // Only the component values are kept. The getter builds a new color object
                    // from them on each read.
                    double[] tempValues = value.QuoteServer;
                    this.CloseAddin[ActivitySite.cancelHandle] = new AspectFactory(tempValues);
                }
                else
                {
                    // Removing the entry makes the getter return null, and DeployFile then emits
                    // no stroke.
                    this.CloseAddin[ActivitySite.cancelHandle] = null;
                }

                // The appearance is rebuilt both when a color is set and when it is cleared.
                this.DeployFile(true);
            }
        }

        /// <summary>
        /// Gets or sets the stroke width of the polygon defining the geometry.
        /// </summary>
        public double PrintDevice
        {
            get
            {
                // Falls back to 1 when there is no keywordsInstance dictionary. ListEditor also
                // receives 1.0 as its default.
                double strokeWidth = 1;
                MethodStack options = this.CloseAddin[ActivitySite.keywordsInstance] as MethodStack;
                if (options != null)
                {
                    strokeWidth = options.ListEditor(DeploymentProvider.FindCondition(14969), 1.0);
                }
                
                return strokeWidth;
            }

            set
            {
                // Negative widths are rejected. Zero is allowed and turns off stroking in
                // DeployFile, which requires a width above 0.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(29479));
                }

                // Assigning the current width does nothing, so no rebuild happens.
                if (value != PrintDevice)
                {
                    MethodStack options = this.CloseAddin[ActivitySite.keywordsInstance] as MethodStack;
                    if (options == null)
                    {
                        // The options dictionary is created on first write, with its
                        // previousOutput entry set to previousOutput.
                        options = new MethodStack();
                        this.CloseAddin[ActivitySite.keywordsInstance] = options;
                        options[ActivitySite.previousOutput] = ActivitySite.previousOutput;
                    }

                    options[ActivitySite.containerList] = new SelectionService(value);                    
                    this.DeployFile(true);
                }
            }
        }


        /// <summary>
        /// Gets or sets the data object contains user applied object instances.
        /// </summary>
        public override OptionsCollection ChangeProcess
        {
            get
            {
                return base.ChangeProcess;
            }

            set
            {
                // The setter always throws, so ChangeProcess can only be read on this type.
                throw new InvalidOperationException(DeploymentProvider.FindCondition(558984));
            }
        }

        /// <summary>
        /// Recomputes the bounds of the stored, already converted points. It replaces the padded
        /// box only when lastReason has no fontEnabled entry and some point lies outside the page
        /// box.
        /// </summary>
        internal void CleanEditor()
        {
            double minX = double.MaxValue, minY = minX, maxX = double.MinValue, maxY = maxX;
            double nativeX, nativeY;
            bool hasPoints = false;
            AspectFactory elementsContainer = this.CloseAddin[ActivitySite.containerPosition] as AspectFactory;
            if (elementsContainer?.GeneratePlugin > 0)
            {
                for (int elementIndex = 0; elementIndex < elementsContainer.GeneratePlugin; ++elementIndex)
                {
                    AspectFactory elementCoords = (elementsContainer[elementIndex] as AspectFactory);
                    if (elementCoords != null)
                    {
                        // A trailing odd number is ignored, the same as in the EnableAssembly
                        // getter.
                        int pointCount = elementCoords.GeneratePlugin >> 1;
                        for (int pointIndex = 0; pointIndex < pointCount; ++pointIndex)
                        {
                            nativeX = (double)elementCoords.ConnectView(2 * pointIndex);
                            nativeY = (double)elementCoords.ConnectView(2 * pointIndex + 1);

                            // Update the boundaries of the shape
                            if (nativeX < minX)
                            {
                                minX = nativeX;
                            }

                            if (nativeX > maxX)
                            {
                                maxX = nativeX;
                            }

                            if (nativeY < minY)
                            {
                                minY = nativeY;
                            }

                            if (nativeY > maxY)
                            {
                                maxY = nativeY;
                            }

                            hasPoints = true;
                        }
                    }
                }
            }

            // Invalidate the plugin context geometry bounding box
            if (this.lastReason[ActivitySite.fontEnabled] == null)
            {
                // Both corners of the point bounds are tested against the RegisterReference box
                // with DisableVector.
                DiskQueue pageBox = this.RegisterReference;
                // When points exist, the box is recomputed if either corner falls outside the
                // page box.
                if (hasPoints && (!pageBox.DisableVector(minX, minY)
                    || !pageBox.DisableVector(maxX, maxY)))
                {
                    // Uses the same 2-unit padding as the EnableAssembly setter. When both corners
                    // are inside the page box, the existing box is left unchanged.
                    this.CloseAddin[ActivitySite.versionDisposed] = new AspectFactory(new double[] { minX - 2D, minY - 2D, maxX + 2D, maxY + 2D });
                }
            }
        }

        /// <summary>
        /// Rebuilds the appearance of the plugin context.
        /// </summary>
        /// <param name="wrapperSet">
        /// <b>true</b> to perform a complete rendering, otherwise; <b>false</b>.
        /// </param>
        internal override void DeployFile(bool wrapperSet)
        {
            // Nothing is rebuilt while activeUserData is true. Otherwise a new buffer, resource
            // dictionary and content are built from the current state.
            if (this.activeUserData == false)
            {
                BookmarkStack buffer = new BookmarkStack();
                buffer[ActivitySite.lastNode] = ActivitySite.sessionMap;
                buffer[ActivitySite.activeWindow] = ActivitySite.messageInstance;
                buffer[ActivitySite.variableLength] = new SelectionService(0);
                AspectFactory plugins = new AspectFactory();
                // The resource dictionary always gets a plugins list holding versionHandle.
                plugins.DisableQueue(ActivitySite.versionHandle);
                MethodStack meta = new MethodStack();
                meta[ActivitySite.colorDisposed] = plugins;
                string format = string.Empty;
                
                // If a transparency level is defined
                if (this.AddControl >= 0D && this.AddControl < 1D)
                {
                    // A transparency state is added only for AddControl values in [0, 1), and the
                    // same value goes into both childLog and nodeDisposed. Negative values or
                    // values of 1 or more leave format empty and add no state.
                    StoreInfo colorInfo = new StoreInfo();
                    colorInfo[ActivitySite.lastNode] = ActivitySite.previousTimer;
                    colorInfo[ActivitySite.childLog] = new SelectionService(this.AddControl);
                    colorInfo[ActivitySite.nodeDisposed] = new SelectionService(this.AddControl);

                    MethodStack colorQuery = new MethodStack();
                    colorQuery[DeploymentProvider.FindCondition(547843)] = colorInfo;

                    meta[ActivitySite.previousTimer] = colorQuery;
                    // format is the first content written to DisposeProcess. It stays empty when
                    // no transparency state exists.
                    format = DeploymentProvider.FindCondition(559172);
                }

                buffer[ActivitySite.parentFont] = meta;
                buffer.DisposeProcess = new DiskContext();
                BitmapHelper.FindCondition(buffer.DisposeProcess, format);

                DiskQueue aFile = this.RegisterReference;
                double sourceWidth = aFile.ResolveControl, sourceHeight = aFile.AddPage;
                // CopyComponent gives the rotation in degrees. Only quarter turns, positive or
                // negative, change the geometry size.
                int angleInDegrees = this.CopyComponent;

                // If page rotation is defined
                if (angleInDegrees == 90 || angleInDegrees == 270 || angleInDegrees == -90 || angleInDegrees == -270)
                {
                    // Width and height are swapped, and the scale factors follow from the swap.
                    // For a 600 x 800 box, sourceWidth becomes 800 and sourceHeight becomes 600,
                    // scaleX = 600 / 800 = 0.75 and scaleY = 800 / 600 ≈ 1.333. They are written
                    // in the order scaleY, scaleX.
                    sourceWidth = aFile.AddPage;
                    sourceHeight = aFile.ResolveControl;
                    double scaleX = aFile.ResolveControl / sourceWidth;
                    double scaleY = aFile.AddPage / sourceHeight;
                    BitmapHelper.ProcessOutline(buffer.DisposeProcess, new double[] { scaleY, scaleX });
                    BitmapHelper.FindCondition(buffer.DisposeProcess, DeploymentProvider.FindCondition(547887));
                }

                // The swapped size is stored under logAvailable. FunctionEventArgs.ProcessOutline
                // derives the size stored under lastFont from the same size and the angle.
                double[] geometrySize = new double[] { sourceWidth, sourceHeight };
                buffer[ActivitySite.logAvailable] = new AspectFactory(geometrySize);
                double[] nativeSize = FunctionEventArgs.ProcessOutline(geometrySize, angleInDegrees);
                buffer[ActivitySite.lastFont] = new AspectFactory(nativeSize);

                // If strokes are enabled
                double widthInPoints = this.PrintDevice;
                // The paths are drawn only when a color is set and the width is above 0. Otherwise
                // the content holds just the optional state and transform.
                if (this.PrintTreeNode != null && widthInPoints > 0D)
                {
                    // The color is converted to an RGB integer, which DisconnectBookmark writes
                    // with the value 255.
                    int argbColor = this.PrintTreeNode.OrderClient(this.activeLog, ColorSpaceType.RGB);
                    BitmapHelper.DisconnectBookmark(buffer.DisposeProcess, this.activeLog, 255, argbColor, true);
                    BitmapHelper.ProcessOutline(buffer.DisposeProcess, new double[] { widthInPoints });
                    BitmapHelper.FindCondition(buffer.DisposeProcess, DeploymentProvider.FindCondition(342077));
                    BitmapHelper.FindCondition(buffer.DisposeProcess, DeploymentProvider.FindCondition(559197));
                    AspectFactory elementsContainer = this.CloseAddin[ActivitySite.containerPosition] as AspectFactory;
                    if (elementsContainer?.GeneratePlugin > 0)
                    {
                        for (int i = 0; i < elementsContainer.GeneratePlugin; ++i)
                        {
                            AspectFactory elementCoords = (elementsContainer[i] as AspectFactory);
                            if (elementCoords?.GeneratePlugin > 0)
                            {
                                double[] coords = elementCoords.CloseCondition();
                                if (coords.Length > 1)
                                {
                                    // Coordinates are made relative to the page box origin
                                    // (ProcessOutline, DetachSolution). The first pair is written
                                    // with one operator, and each later pair with another.
                                    double startX = coords[0] - aFile.ProcessOutline;
                                    double startY = coords[1] - aFile.DetachSolution;
                                    BitmapHelper.ProcessOutline(buffer.DisposeProcess, new double[] { startX, startY });
                                    BitmapHelper.FindCondition(buffer.DisposeProcess, DeploymentProvider.FindCondition(342243));
                                }

                                // The loop starts at index 2 because the first pair was already
                                // written above.
                                for (int j = 2; j < coords.Length; j += 2)
                                {
                                    double pointX = coords[j] - aFile.ProcessOutline;
                                    double pointY = coords[j + 1] - aFile.DetachSolution;
                                    BitmapHelper.ProcessOutline(buffer.DisposeProcess, new double[] { pointX, pointY });
                                    BitmapHelper.FindCondition(buffer.DisposeProcess, DeploymentProvider.FindCondition(342248));
                                }

                                // A closing operator is written only for elements that have at
                                // least one full pair.
                                if (coords.Length > 1)
                                {
                                    BitmapHelper.FindCondition(buffer.DisposeProcess, DeploymentProvider.FindCondition(342195));
                                }
                            }
                        }
                    }
                }

                // PathEditor.AddPage processes the finished content before the buffer is stored.
                buffer.DisposeProcess = PathEditor.AddPage(buffer.DisposeProcess);
                buffer[ActivitySite.lineID] = ActivitySite.activeUri;
                MethodStack devices = new MethodStack();
                devices[ActivitySite.currentId] = buffer;
                // Any earlier appearance under fontEnabled is replaced by a new dictionary that
                // holds only this buffer.
                this.CloseAddin[ActivitySite.fontEnabled] = devices;

                // logList is recreated from the same buffer, so it matches the stored appearance.
                this.logList = new DirectoryConverter(buffer);
            }
        }

        /// <summary>
        /// Writes the start element of the plugin to an XML writer.
        /// </summary>
        /// <param name="wrapperSet">The <see cref="System.Xml.XmlWriter"/> to write to.</param>
        protected override bool SearchAssistant(System.Xml.XmlWriter wrapperSet)
        {
            // Returning true reports to the caller that a start element was written.
            wrapperSet.WriteStartElement(DeploymentProvider.FindCondition(550029));
            return true;
        }

        /// <summary>
        /// Saves plugin attributes to an XML writer node.
        /// </summary>
        /// <param name="wrapperSet">The <see cref="System.Xml.XmlWriter"/> to save plugin attributes to.</param>
        protected override void SelectToolbar(System.Xml.XmlWriter wrapperSet)
        {
            base.SelectToolbar(wrapperSet);
            // The color attribute is written only when a color is set. The width attribute is
            // always written, formatted with the invariant culture.
            BookmarkSerializer interpolation = this.PrintTreeNode;
            if (interpolation != null)
            {
                wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550311), interpolation.UpdateAction().IncreaseClient());
            }

            wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(406946), string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(550322), this.PrintDevice));
        }

        /// <summary>
        /// Saves plugin data to an XML writer node.
        /// </summary>
        /// <param name="wrapperSet">The <see cref="System.Xml.XmlWriter"/> to save plugin data to.</param>
        /// <param name="colorInitialized">An <see cref="System.Int32"/> value holding the maximum number of elements saved.</param>
        protected override void PublishAddin(System.Xml.XmlWriter wrapperSet, int colorInitialized)
        {
            base.PublishAddin(wrapperSet, colorInitialized);

            // Save element data
            AspectFactory elementsContainer = this.CloseAddin[ActivitySite.containerPosition] as AspectFactory;
            // The container element is written only when it has entries. Entries that are not
            // AspectFactory are skipped, and colorInitialized is used only by the base call.
            if (elementsContainer?.GeneratePlugin > 0)
            {
                wrapperSet.WriteStartElement(DeploymentProvider.FindCondition(559214));
                for (int i = 0; i < elementsContainer.GeneratePlugin; ++i)
                {
                    AspectFactory elementCoords = (elementsContainer[i] as AspectFactory);
                    if (elementCoords != null)
                    {
                        double[] coords = elementCoords.CloseCondition();

                        // Save element
                        wrapperSet.WriteStartElement(DeploymentProvider.FindCondition(559229));
                        // Integer division drops a trailing odd number. Each pair is formatted
                        // with the invariant culture, so the stored converted values can be read
                        // back exactly by ListClient.
                        for (int j = 0; j < coords.Length / 2; ++j)
                        {
                            wrapperSet.WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(559244), coords[2 * j], coords[2 * j + 1]));
                        }

                        wrapperSet.WriteEndElement();
                    }
                }

                wrapperSet.WriteEndElement();
            }
        }

        /// <summary>
        /// Restores plugin attributes from an XML node.
        /// </summary>
        /// <param name="wrapperSet">A xml node to restore the plugin attributes from.</param>
        /// <param name="colorInitialized">An <see cref="GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache"/> used for performance.</param>
        internal override void ListClient(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode wrapperSet, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache colorInitialized)
        {
            base.ListClient(wrapperSet, colorInitialized);
            string attrValue;
            // The color goes through the PrintTreeNode setter, so an unsupported color space
            // throws and a valid one triggers DeployFile.
            if (wrapperSet.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(550311)), out attrValue))
            {
                this.PrintTreeNode = VectorService.DeployCommand(attrValue);
            }

            if (wrapperSet.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(406946)), out attrValue))
            {
                // When parsing fails, TryParse leaves value at 0, so the width becomes 0 and
                // stroking is turned off.
                double value; bool parsed = double.TryParse(attrValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
                this.PrintDevice = value;
            }

            // The points element replaces the container directly, not through EnableAssembly.
            // There is no UnregisterDrive check, no conversion, no box update and no DeployFile
            // call, so the numbers are stored exactly as PublishAddin wrote them.
            GARSALIX.Components.PDF4NET.Core.Xml.XmlNode elements = wrapperSet.SelectSingleNode(new string[] { DeploymentProvider.FindCondition(559214) });
            if (elements != null)
            {
                // Read element data
                AspectFactory elementsContainer = new AspectFactory();
                this.CloseAddin[ActivitySite.containerPosition] = elementsContainer;
                System.Collections.Generic.List<GARSALIX.Components.PDF4NET.Core.Xml.XmlNode> elementsCoords = elements.ChildNodes;
                for (int i = 0; i < elementsCoords.Count; ++i)
                {
                    GARSALIX.Components.PDF4NET.Core.Xml.XmlNode elementCoords = elementsCoords[i];
                    // The content is split on spaces into pairs, and each pair on commas. Missing
                    // or unreadable parts become 0, so "10,20 30" gives the points (10, 20) and
                    // (30, 0).
                    string[] coords = elementCoords.Content.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    AspectFactory points = new AspectFactory();

                    for (int j = 0; j < coords.Length; ++j)
                    {
                        string[] pointCoords = coords[j].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        double x = 0, y = 0;

                        if (pointCoords.Length >= 1)
                        {
                            double.TryParse(pointCoords[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x);
                        }

                        if (pointCoords.Length >= 2)
                        {
                            double.TryParse(pointCoords[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y);
                        }

                        points.DisableQueue(new SelectionService(x));
                        points.DisableQueue(new SelectionService(y));
                    }

                    // Every child node becomes an element, even one with no points, whereas the
                    // EnableAssembly setter skips empty rows.
                    elementsContainer.DisableQueue(points);
                }
            }
        }
    }
}
