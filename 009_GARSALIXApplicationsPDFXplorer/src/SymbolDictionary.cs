/*
 * Keeps a set of points, a color and a line-settings object in a PDF dictionary and rebuilds a
 * drawn appearance from them, with XML save and load. Points given to ConnectContext are cached in
 * lastUserData and converted by ListTemplate, which stores the flat addressID array and a padded
 * bounding box under versionInitialized. When activityResource is null, that conversion waits for
 * BatchBuildEditor to replay the cache. ListTemplate, a changing ShowConnection and a non-null
 * AllocateComponent call FormatRegistry, which writes the appearance under previousNames and into
 * parentMapping unless isLoading is set. ToggleMemory and CheckPlugin write the color, line
 * settings and points to XML, and Detach reads them back in the same shape.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using GARSALIX.Components.PDF4NET.Graphics;
using SchemeType = GARSALIX.Applications.PDFXplorer.StoreStream;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Specifies symbol dictionary.
    /// </summary>
    public class SymbolDictionary : DatabaseDesigner
    {
        #region Fields 

        /// <summary>
        /// Padding added on every side of the points' bounding box; it starts at 1.0 and
        /// ListTemplate only ever raises it to the line width, never lowers it.
        /// </summary>
        protected double userDataCount;

        /// <summary>
        /// Last array passed to the ConnectContext setter, kept as given so that BatchBuildEditor
        /// can re-run ListTemplate on it.
        /// </summary>
        private PartitionCollection[] lastUserData;

        /// <summary>
        /// Line settings; when set through AllocateComponent, their RebuildToolbar value is stored
        /// under idCollection and their ToggleDialog points back to this object.
        /// </summary>
        protected QueueScope nextCancel;

        #endregion

        #region Constructors/Destructor

        /// <summary>
        /// Creates default SymbolDictionary. 
        /// </summary>
        public SymbolDictionary()
            :
            base()
        {
            BuildAssistant[AspectSettings.logDisposed] = AspectSettings.previousHandler;
            BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(0.0, 0.0, 0.0, 0.0);
            BuildAssistant[AspectSettings.namesCache] = new PdfArray(1.0, 1.0);
            this.category = VectorToken.ALL;
            this.userDataCount = 1.0;
            // Builds the appearance immediately from the defaults just written, before any points,
            // color or line settings exist.
            this.FormatRegistry(false);
        }
        /// <summary>
        /// Loading from an existing dictionary writes no defaults and does not call FormatRegistry;
        /// nextCancel is wrapped only when an idCollection dictionary is present and otherwise
        /// stays null.
        /// </summary>
        internal SymbolDictionary(PdfDictionary keywordsID)
            :
            base(keywordsID)
        {
            this.category = VectorToken.ALL;
            this.userDataCount = 1.0;
            PdfDictionary info = keywordsID[AspectSettings.idCollection] as PdfDictionary;

            if (info != null)
            {
                this.nextCancel = new QueueScope(info);
                this.nextCancel.ToggleDialog = this;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Specifies the points of the symbol.
        /// </summary>
        public PartitionCollection[] ConnectContext
        {
            get
            {
                PartitionCollection[] colors = null;
                PdfArray values = BuildAssistant[AspectSettings.addressID] as PdfArray;

                // Reads the flat array as x,y pairs, halving JoinTextFile with integer division: 6
                // numbers give 3 points, 7 numbers also give 3, and the trailing number is
                // dropped. Each pair goes through DeploymentSettings.ExtractControl when
                // ViewToolbox is set. A missing or empty array returns null rather than an empty
                // array.
                if (values != null && values.JoinTextFile > 0)
                {
                    colors = new PartitionCollection[values.JoinTextFile / 2];

                    for (int index = 0; index < colors.Length; index += 1)
                    {
                        double x = values.OrderTreeNode(2 * index);
                        double y = values.OrderTreeNode(2 * index + 1);

                        if (this.ViewToolbox != null)
                        {
                            colors[index] = DeploymentSettings.ExtractControl(new PartitionCollection(x, y), this.ViewToolbox);
                        }
                        else
                        {
                            colors[index] = new PartitionCollection(x, y);
                        }
                    }
                }

                return colors;
            }
            set
            {
                // The raw list is cached before anything else, so a later layout rebuild can
                // replay it even if activityResource is still null now.
                this.lastUserData = value;

                // Null clears the stored points and also leaves lastUserData null, so a later
                // BatchBuildEditor does nothing. A non-null array while activityResource is null
                // is only cached, and the stored addressID array stays as it was until
                // BatchBuildEditor runs.
                if (value == null)
                {
                    BuildAssistant[AspectSettings.addressID] = null;
                }
                else if (this.activityResource != null)
                {
                    this.ListTemplate(lastUserData);
                }
            }
        }

        /// <summary>
        /// Specifies symbol dictionary size.
        /// </summary>
        public override IconCollection ClearDisk
        {
            get
            {
                return base.ClearDisk;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException(LineManager.ExtractControl(346875));
                }

                // Moves every point by the difference between the new and current size values
                // instead of passing the value to the base property; for example, going from 100
                // to 120 in ToggleDialog adds 20 to each x.
                double sx = value.ToggleDialog - base.ClearDisk.ToggleDialog;
                double sy = value.ToggleAssistant - base.ClearDisk.ToggleAssistant;

                // ConnectContext returns null when no points are stored; there is then nothing to
                // move.
                PartitionCollection[] cells = this.ConnectContext;
                if (cells == null)
                {
                    return;
                }

                for (int index = 0; index < cells.Length; index += 1)
                {
                    cells[index].SearchFile = cells[index].SearchFile + sx;
                    cells[index].RebuildToolbar = cells[index].RebuildToolbar + sy;
                }

                // The shifted points were already converted once by the ConnectContext getter and
                // are written back through its setter. They are therefore cached, and they are
                // restored and the box recomputed only when activityResource is set.
                this.ConnectContext = cells;
            }
        }

        /// <summary>
        /// Specifies corresponding color.
        /// </summary>
        public MethodSerializer ShowConnection
        {
            get
            {
                MethodSerializer color = null;
                PdfArray value = BuildAssistant[AspectSettings.reasonCollection] as PdfArray;

                if (value != null)
                {
                    double[] values = value.IncreaseDomain();

                    // The number of components picks the color type. 1 gives ConfigAttribute. 3
                    // gives ConditionContext with each component scaled to a byte and rounded, so
                    // 0.5 becomes 255 × 0.5 + 0.5 = 128. 4 gives StubQueue. Any other count, or no
                    // array, returns null.
                    switch (values.Length)
                    {
                        case 1:
                            color = new ConfigAttribute(values[0]);
                            break;
                        case 3:
                            color = new ConditionContext(
                                (byte)(byte.MaxValue * values[0] + 0.5),
                                (byte)(byte.MaxValue * values[1] + 0.5),
                                (byte)(byte.MaxValue * values[2] + 0.5));
                            break;
                        case 4:
                            color = new StubQueue(
                                values[0],
                                values[1],
                                values[2],
                                values[3]);
                            break;
                    }
                }

                return color;
            }
            set
            {
                // Only a value that differs under != is stored and triggers a rebuild. A value
                // whose kind is CalRGB, Lab or Separation is rejected with
                // ArgumentOutOfRangeException before anything is written.
                if (this.ShowConnection != value)
                {
                    if (value != null)
                    {
                        if (value.NavigateAssembly.ExitDevice == SchemeType.CalRGB ||
                            value.NavigateAssembly.ExitDevice == SchemeType.Lab ||
                            value.NavigateAssembly.ExitDevice == SchemeType.Separation)
                        {
                            throw new System.ArgumentOutOfRangeException(
                                LineManager.ExtractControl(628328),
                                LineManager.ExtractControl(628355));
                        }

                        double[] values = value.UncheckTextFile;
                        BuildAssistant[AspectSettings.reasonCollection] = new PdfArray(values);
                    }
                    else
                    {
                        BuildAssistant[AspectSettings.reasonCollection] = null;
                    }

                    // Rebuilds the appearance for both a new color and a cleared one.
                    this.FormatRegistry(false);
                }
            }
        }

        /// <summary>
        /// Specifies line settings.
        /// </summary>
        public QueueScope AllocateComponent
        {
            get
            {
                return this.nextCancel;
            }
            set
            {
                this.nextCancel = value;

                if (this.nextCancel != null)
                {
                    BuildAssistant[AspectSettings.idCollection] = this.nextCancel.RebuildToolbar;
                    this.nextCancel.ToggleDialog = this;
                    this.FormatRegistry(false);
                }
                else
                {
                    // Null calls ExitIcon with a fixed name rather than assigning null under
                    // idCollection, and this branch does not call FormatRegistry, so the previous
                    // line settings remain in the appearance until the next rebuild.
                    BuildAssistant.ExitIcon(LineManager.ExtractControl(347041));
                }
            }
        }

        /// <summary>
        /// Rebuilds the points.
        /// </summary>
        /// <param name="keywordsID">Layout.</param>
        protected override void BatchBuildEditor(FileLayout keywordsID)
        {
            // Replays the last array given to ConnectContext; the layout argument is not used, and
            // nothing happens if no points were ever set or the last set was null.
            if (lastUserData != null)
            {
                this.ListTemplate(lastUserData);
            }
        }
        private void ListTemplate(PartitionCollection[] keywordsID)
        {
            // The extremes start at 1.0 for the minima and 0.0 for the maxima, so the minimum is
            // never above 1 and the maximum never below 0. For example, the points (3,4) and (5,2)
            // give x 1..5 and y 1..4.
            double x1, y1, x2, y2;
            x1 = y1 = 1.0;
            x2 = y2 = 0.0;

            bool flag = false;
            PdfArray values = new PdfArray();
            // The fresh array is stored before it is filled, so the old points are replaced even
            // when every entry turns out to be null.
            BuildAssistant[AspectSettings.addressID] = values;

            for (int index = 0; index < keywordsID.Length; index += 1)
            {
                // Null entries are skipped; each remaining point is converted with
                // DeploymentSettings.SearchFile and ViewToolbox before its coordinates are stored
                // and measured.
                if (keywordsID[index] != null)
                {
                    PartitionCollection cell =
                        DeploymentSettings.SearchFile(keywordsID[index], this.ViewToolbox);

                    values.CheckDeployment(new PdfNumber(cell.SearchFile));
                    values.CheckDeployment(new PdfNumber(cell.RebuildToolbar));

                    if (cell.SearchFile < x1)
                    {
                        x1 = cell.SearchFile;
                    }

                    if (cell.SearchFile > x2)
                    {
                        x2 = cell.SearchFile;
                    }

                    if (cell.RebuildToolbar < y1)
                    {
                        y1 = cell.RebuildToolbar;
                    }

                    if (cell.RebuildToolbar > y2)
                    {
                        y2 = cell.RebuildToolbar;
                    }

                    flag = true;
                }
            }

            // The box is written only when at least one point was kept; an all-null array leaves
            // an empty addressID array and the previous box.
            if (flag)
            {
                // The padding is the line width when line settings exist and 1.0 otherwise, and
                // userDataCount only grows. A width of 3 pads by 3, and a later width of 2 still
                // pads by 3. With x 1..5, y 1..4 and padding 3, the box becomes [-2, -2, 8, 7].
                double w = this.nextCancel != null ? this.nextCancel.DeleteDomain : 1.0;

                if (userDataCount < w)
                {
                    userDataCount = w;
                }

                BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(
                    x1 - userDataCount,
                    y1 - userDataCount,
                    x2 + userDataCount,
                    y2 + userDataCount);
            }

            // Rebuilds even when no point was kept, so the appearance always follows the latest
            // array.
            this.FormatRegistry(false);
        }

        /// <summary>
        /// Creates picture.
        /// </summary>
        /// <param name="keywordsID">Flag.</param>
        internal override void FormatRegistry(bool keywordsID)
        {
            // Rebuilding is suppressed while isLoading is set.
            if (this.isLoading)
            {
                return;
            }

            // Starts a new appearance object with fixed type entries and the number 10002,
            // followed by a dictionary whose versionList entry is a one-item array.
            ViewEditor info = new ViewEditor();
            info[AspectSettings.dataCount] = AspectSettings.lineInstance;
            info[AspectSettings.logDisposed] = AspectSettings.rootNames;
            info[AspectSettings.addressAvailable] = new PdfNumber(10002.0);

            PdfArray array = new PdfArray();
            array.CheckDeployment(AspectSettings.nextGenerator);

            PdfDictionary list = new PdfDictionary();
            list[AspectSettings.versionList] = array;

            string type = string.Empty;

            // When ResolvePackage lies between the CorePddocs and EMF values of GraphicsDevice, a
            // ReferenceManager holding that value twice is nested under addressSet, and type gets
            // a non-empty string; otherwise type stays empty.
            if (this.ResolvePackage >= (byte)GraphicsDevice.CorePddocs && this.ResolvePackage <= (byte)GraphicsDevice.EMF)
            {
                ReferenceManager color = new ReferenceManager();
                color[AspectSettings.dataCount] = AspectSettings.addressSet;
                color[AspectSettings.lineEnabled] = new PdfNumber((double)this.ResolvePackage);
                color[AspectSettings.optionsInitialized] = new PdfNumber((double)this.ResolvePackage);

                PdfDictionary subinfo = new PdfDictionary();
                subinfo[LineManager.ExtractControl(626006)] = color;
                list[AspectSettings.addressSet] = subinfo;

                type = LineManager.ExtractControl(626023);
            }

            info[AspectSettings.captionHeader] = list;

            info.UnregisterActivator = new BitmapEventArgs();
            // The drawing data is collected in a fresh BitmapEventArgs, and the type string is
            // always its first entry, even when empty.
            PaneSerializer.SearchFile(info.UnregisterActivator, type);

            DomainDesigner sp = this.SelectFile;
            double width = sp.DeployEditor;
            double height = sp.LoadOutline;

            int lev = this.ClearFile;

            // A ClearFile of 1, 90, 180 or 270 swaps width and height, and sx and sy are the
            // ratios of the original sides to the swapped ones. For example, a 200×100 box gives
            // width 100, height 200, sx 2 and sy 0.5, written in the order sy, sx and followed by
            // a fixed string.
            if (lev == 1 || lev == 90 || lev == 180 || lev == 270)
            {
                width = sp.LoadOutline;
                height = sp.DeployEditor;
                double sx = sp.DeployEditor / width;
                double sy = sp.LoadOutline / height;
                PaneSerializer.RebuildToolbar(info.UnregisterActivator, new double[] { sy, sx });
                PaneSerializer.SearchFile(
                    info.UnregisterActivator, LineManager.ExtractControl(626050));
            }

            double[] values = new double[] { width, height };
            // The possibly swapped size goes under sessionHandle, and ClientHelper.RebuildToolbar
            // derives the lineList array from that same pair and ClearFile.
            info[AspectSettings.sessionHandle] = new PdfArray(values);

            double[] m = ClientHelper.RebuildToolbar(values, lev);
            info[AspectSettings.lineList] = new PdfArray(m);

            // The closing string's prefix is chosen by index: 0 when neither the BatchBuildPciture
            // color nor ShowConnection is used, 1 when exactly one of them is, and 2 when both
            // are.
            string[] shading2DStrings = new string[] 
                {
                  string.Empty,
                  LineManager.ExtractControl(31272),
                  LineManager.ExtractControl(351513),
                  LineManager.ExtractControl(13899)
                };

            int shading2DTypeIndex = 0;
            double defaultLineWidth = 0.0;
            VectorManager lineCap = 0;
            double[] dashArray = null;

            // Without line settings the width stays 0, which skips both the BatchBuildPciture
            // color and the width entry below.
            if (this.nextCancel != null)
            {
                defaultLineWidth = this.nextCancel.DeleteDomain;
                lineCap = this.nextCancel.ToggleAssistant;
                dashArray = this.nextCancel.BuildFile;
            }

            var shading = this.BatchBuildPciture();

            // The BatchBuildPciture color is used only when the line width is positive;
            // OpenOutline receives inputIndices and 50, and its result is passed to
            // PaneSerializer.ExtractControl with 49.
            if (shading != null && defaultLineWidth > 0.0)
            {
                int sid = shading.OpenOutline(this.inputIndices, 50);
                PaneSerializer.ExtractControl(info.UnregisterActivator, this.inputIndices, 49, sid, false);
                shading2DTypeIndex = 1;
            }

            // The ShowConnection getter rebuilds the color from the stored array on each read;
            // here it is passed 56 and 55 in place of 50 and 49, and the prefix index increases by
            // one.
            if (this.ShowConnection != null)
            {
                int sid = this.ShowConnection.OpenOutline(this.inputIndices, 56);
                PaneSerializer.ExtractControl(info.UnregisterActivator, this.inputIndices, 55, sid, false);
                shading2DTypeIndex += 1;
            }

            if (defaultLineWidth > 0.0)
            {
                PaneSerializer.RebuildToolbar(info.UnregisterActivator, new double[] { defaultLineWidth });
                PaneSerializer.SearchFile(info.UnregisterActivator, LineManager.ExtractControl(347601));
            }

            // For the IndexSheet style with no dash values, both entries of the default pattern
            // are 4.5 times the width, so width 2 gives {9, 9} and width 0 gives {0, 0}.
            if (lineCap == VectorManager.IndexSheet)
            {
                if (dashArray == null)
                {
                    dashArray = new double[] { 4.5 * defaultLineWidth, 4.5 * defaultLineWidth };
                }

                PaneSerializer.SearchFile(info.UnregisterActivator, LineManager.ExtractControl(628436));
                PaneSerializer.SearchFile(info.UnregisterActivator, LineManager.ExtractControl(347636));
                PaneSerializer.RebuildToolbar(info.UnregisterActivator, dashArray);
                PaneSerializer.SearchFile(info.UnregisterActivator, LineManager.ExtractControl(628445));
            }

            PdfArray values1 = BuildAssistant[AspectSettings.addressID] as PdfArray;

            // Coordinates are made relative to the SelectFile origin. The pair at indices 0 and 1
            // is never written: the pair at 2 and 3 goes out with one string, and each later pair
            // goes out with another. For example, the points (10,10), (20,30) and (40,50) with
            // origin (5,5) write (15,25) and then (35,45).
            if (values1 != null && values1.JoinTextFile > 0)
            {
                double[] cels = values1.IncreaseDomain();
                if (cels.Length > 2)
                {
                    double sx = cels[2] - sp.SearchFile;
                    double sy = cels[3] - sp.RebuildToolbar;

                    PaneSerializer.RebuildToolbar(info.UnregisterActivator, new double[] { sx, sy });
                    PaneSerializer.SearchFile(
                        info.UnregisterActivator, LineManager.ExtractControl(347762));
                }
                
                for (int index = 4; index < cels.Length; index += 2)
                {
                    double x = cels[index] - sp.SearchFile;
                    double y = cels[index + 1] - sp.RebuildToolbar;

                    PaneSerializer.RebuildToolbar(info.UnregisterActivator, new double[] { x, y });
                    PaneSerializer.SearchFile(
                        info.UnregisterActivator, LineManager.ExtractControl(347767));
                }

                // Category AND adds one extra string before the closing string, which is the
                // chosen prefix followed by a fixed suffix.
                if (cels.Length > 2)
                {
                    if (this.category == VectorToken.AND)
                    {
                        PaneSerializer.SearchFile(info.UnregisterActivator, LineManager.ExtractControl(366755));
                    }

                    PaneSerializer.SearchFile(info.UnregisterActivator, shading2DStrings[shading2DTypeIndex] + LineManager.ExtractControl(28747));
                }
            }

            // The collected data is replaced by the result of TemplateResolver.ToggleBitmap. The
            // appearance is then wrapped under containerDisposed and stored under previousNames,
            // and parentMapping wraps the same object.
            info.UnregisterActivator = TemplateResolver.ToggleBitmap(info.UnregisterActivator);

            info[AspectSettings.outputInitialized] = AspectSettings.fontMap;
            PdfDictionary template = new PdfDictionary();
            template[AspectSettings.containerDisposed] = info;
            BuildAssistant[AspectSettings.previousNames] = template;
            this.parentMapping = new LineEditor(info);
        }

        /// <summary>
        /// Writes the start element of the object.
        /// </summary>
        /// <param name="keywordsID">XmlWriter.</param>
        /// <returns>True.</returns>
        protected override bool UnregisterTemplate(XmlWriter keywordsID)
        {
            keywordsID.WriteStartElement(LineManager.ExtractControl(419148));
            return true;
        }

        /// <summary>
        /// Saves object to specified xml file.
        /// </summary>
        /// <param name="keywordsID">Object writer.</param>
        protected override void ToggleMemory(XmlWriter keywordsID)
        {
            base.ToggleMemory(keywordsID);
            // Writes attributes after the base ones: the color, and then, only when line settings
            // exist, their DeployEditor color, the width, the dash values and the style, with all
            // numbers formatted in the invariant culture.
            MethodSerializer color = this.ShowConnection;

            if (color != null)
            {
                keywordsID.WriteAttributeString(
                    LineManager.ExtractControl(628458), color.JoinStub().AddControl());
            }

            if (this.nextCancel != null)
            {
                MethodSerializer white = this.nextCancel.DeployEditor;

                if (white != null)
                {
                    keywordsID.WriteAttributeString(
                        LineManager.ExtractControl(628487), white.JoinStub().AddControl());
                }

                keywordsID.WriteAttributeString(LineManager.ExtractControl(413164),
                    string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    LineManager.ExtractControl(628498),
                    this.nextCancel.DeleteDomain));

                double[] values = this.nextCancel.BuildFile;

                if (values != null)
                {
                    // Each dash value is formatted and appended with no separator added here;
                    // Detach later splits this text on spaces.
                    StringBuilder builder = new StringBuilder();

                    for (int index = 0; index < values.Length; index += 1)
                    {
                        builder.AppendFormat(
                            System.Globalization.CultureInfo.InvariantCulture,
                            LineManager.ExtractControl(628519), values[index]);
                    }

                    keywordsID.WriteAttributeString(
                        LineManager.ExtractControl(628548), builder.ToString());
                }

                // The style is skipped only when a generatorSet dictionary exists and its
                // filterHandle value is 0 or less; with no such dictionary it is always written,
                // in lower case.
                bool default2LineWidth = true;
                PdfDictionary default2 = BuildAssistant[AspectSettings.generatorSet] as PdfDictionary;

                if (default2 != null)
                {
                    default2LineWidth =
                        default2.ToggleMemory(AspectSettings.filterHandle, 0) > 0;
                }

                if (default2LineWidth == true)
                {
                    keywordsID.WriteAttributeString(
                        LineManager.ExtractControl(506887), this.nextCancel.ToggleAssistant.ToString().ToLower());
                }
            }
        }

        /// <summary>
        /// Saves children.
        /// </summary>
        /// <param name="keywordsID">Object writer.</param>
        /// <param name="windowAvailable">Identificator.</param>
        protected override void CheckPlugin(XmlWriter keywordsID, int windowAvailable)
        {
            // Writes the points as a single child element containing one formatted string per x,y
            // pair, so a trailing unpaired number is dropped; Detach reads the element back by
            // name.
            base.CheckPlugin(keywordsID, windowAvailable);
            PdfArray values = BuildAssistant[AspectSettings.addressID] as PdfArray;

            if (values != null)
            {
                keywordsID.WriteStartElement(LineManager.ExtractControl(637499));
                double[] values1 = values.IncreaseDomain();

                for (int index = 0; index < values1.Length / 2; index += 1)
                {
                    keywordsID.WriteString(string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        LineManager.ExtractControl(636710),
                        values1[2 * index], values1[2 * index + 1]));
                }

                keywordsID.WriteEndElement();
            }
        }

        /// <summary>
        /// Loads object from specified xml node.
        /// </summary>
        /// <param name="keywordsID">Identificator.</param>
        /// <param name="windowAvailable">XMLNameCache.</param>
        internal override void Detach(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode keywordsID, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache windowAvailable)
        {
            base.Detach(keywordsID, windowAvailable);

            string str;

            if (keywordsID.Attributes.TryGetValue(
                windowAvailable.GetName(LineManager.ExtractControl(628458)), out str) == true)
            {
                // Assigning through the setter applies the CalRGB, Lab and Separation check and
                // rebuilds the appearance, unless isLoading makes FormatRegistry return early.
                this.ShowConnection = ConditionContext.AttachTreeNode(str);
            }

            // A fresh QueueScope is assigned even when the node has no line attributes, so a
            // loaded object always has line settings linked back to it; the attributes below are
            // then set on that object.
            this.AllocateComponent = new QueueScope();
            string str1;

            if (keywordsID.Attributes.TryGetValue(
                windowAvailable.GetName(LineManager.ExtractControl(628487)), out str1) == true)
            {
                this.AllocateComponent.DeployEditor = ConditionContext.AttachTreeNode(str1);
            }

            string w;

            if (keywordsID.Attributes.TryGetValue(
                windowAvailable.GetName(LineManager.ExtractControl(413164)), out w) == true)
            {
                double lineWidth;

                // A value that fails to parse gives a width of 0. Only a decimal point is allowed,
                // so a sign, an exponent or surrounding spaces also give 0.
                bool success = double.TryParse(
                    w,
                    System.Globalization.NumberStyles.AllowDecimalPoint,
                    System.Globalization.CultureInfo.InvariantCulture,
                    out lineWidth);

                this.AllocateComponent.DeleteDomain = lineWidth;
            }

            string q;

            if (keywordsID.Attributes.TryGetValue(
                windowAvailable.GetName(LineManager.ExtractControl(628548)), out q) == true)
            {
                // Empty entries are removed, and any entry that fails to parse becomes 0, so "3 x
                // 2" gives {3, 0, 2}.
                string[] subitems = q.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);

                double[] v = new double[subitems.Length];

                for (int item = 0; item < subitems.Length; item += 1)
                {
                    bool success = double.TryParse(
                        subitems[item],
                        System.Globalization.NumberStyles.AllowDecimalPoint,
                        System.Globalization.CultureInfo.InvariantCulture,
                        out v[item]);
                }

                this.AllocateComponent.BuildFile = v;
            }

            string p;
            bool shadingAntiAlias = keywordsID.Attributes.TryGetValue(
                windowAvailable.GetName(LineManager.ExtractControl(506887)), out p);

            // The style is matched against five fixed strings; a missing or unmatched attribute
            // leaves the QueueScope's own style unchanged.
            if (p == LineManager.ExtractControl(628561))
            {
                this.AllocateComponent.ToggleAssistant = VectorManager.SolidDot;
            }
            else if (p == LineManager.ExtractControl(628572))
            {
                this.AllocateComponent.ToggleAssistant = VectorManager.NthPage;
            }
            else if (p == LineManager.ExtractControl(628585))
            {
                this.AllocateComponent.ToggleAssistant = VectorManager.IndexDictionary;
            }
            else if (p == LineManager.ExtractControl(628600))
            {
                this.AllocateComponent.ToggleAssistant = VectorManager.StartMid;
            }
            else if (p == LineManager.ExtractControl(628611))
            {
                this.AllocateComponent.ToggleAssistant = VectorManager.IndexSheet;
            }

            GARSALIX.Components.PDF4NET.Core.Xml.XmlNode typeCollection = keywordsID.SelectSingleNode(
                new string[] { LineManager.ExtractControl(637499) });

            // The text is split on spaces and each piece on commas, and missing or unparsable
            // parts become 0, so "1,2 3" stores 1, 2, 3, 0. These values go straight into
            // addressID, bypassing lastUserData and ListTemplate, so no conversion, box update or
            // rebuild happens here.
            if (typeCollection != null)
            {
                PdfArray value = new PdfArray();
                BuildAssistant[AspectSettings.addressID] = value;

                string[] strValues = typeCollection.Content.Split(
                    new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);

                for (int item = 0; item < strValues.Length; item += 1)
                {
                    string[] strValue = strValues[item].Split(
                        new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);

                    double v1 = 0.0, v2 = 0.0;

                    if (strValue.Length > 0)
                    {
                        bool success = double.TryParse(
                            strValue[0],
                           System.Globalization.NumberStyles.AllowDecimalPoint,
                           System.Globalization.CultureInfo.InvariantCulture,
                           out v1);
                    }

                    if (strValue.Length > 1)
                    {
                        bool success = double.TryParse(
                            strValue[1],
                           System.Globalization.NumberStyles.AllowDecimalPoint,
                           System.Globalization.CultureInfo.InvariantCulture,
                           out v2);
                    }

                    value.CheckDeployment(new PdfNumber(v1));
                    value.CheckDeployment(new PdfNumber(v2));
                }
            }
        }
        #endregion
    }
}
