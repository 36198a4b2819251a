/*
 * Turns an XML page description, loaded from a file path or a stream by Enable, into calls on
 * drawing surfaces. CloseDisk runs SearchMemory once on the document root. SearchMemory fixes the
 * page size from the W, H and Size attributes, may nest a scaled RegistryType, and hands every
 * child to CloneIcon with a target surface and a reference size. Three switches keyed on element
 * local name map each element to a step that opens state (CloseVector), a drawing step
 * (ExitMenuItem) and a step that closes it (DeleteCondition); dataMap keeps the UncheckDevice and
 * ToggleMenu calls of group-like elements paired. Shape handlers read attributes through
 * captionPosition names and ToolboxSerializer helpers and resolve percentage values against a
 * reference AssistantEditor. They pass each shape's box to ToolboxSerializer.OpenNetwork before
 * drawing, while PrintTemplate and ExtractDomain turn path strings into IconInfo calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class ConditionSite : RegistryType
    {
        /// <summary>
        /// The document whose Root SearchMemory walks; every element handler below reads nodes that
        /// come from it.
        /// </summary>
        private XmlDocument keywordsList;
        /// <summary>
        /// Every attribute lookup in this class goes through GetName on this cache with a literal
        /// attribute name, so it must be able to answer all the names used below.
        /// </summary>
        private XmlNameCache captionPosition;
        /// <summary>
        /// Becomes true on the first CloseDisk call and is never reset here, so the page is
        /// processed at most once per instance; UnregisterActivator exposes it.
        /// </summary>
        private bool propStoreInitialized;
        /// <summary>
        /// Holds each element for which CopyGroup called UncheckDevice; ChangeDomain calls
        /// ToggleMenu only for elements found here and removes them, so each push gets exactly one
        /// pop.
        /// </summary>
        private Dictionary<XmlNode, bool> dataMap;
        /// <summary>
        /// The folder of the source file with a trailing backslash when built from a path, or null
        /// when built from a stream.
        /// </summary>
        private string activeLog;
        /// <summary>
        /// This and the next three OptionsTree fields are only stored and handed out through the
        /// public properties below.
        /// </summary>
        private OptionsTree handlerEnabled;
        private OptionsTree address;
        private OptionsTree captionCache;
        private OptionsTree nodeHeader;

        /// <summary>
        /// Opens the file read-only and lets other readers share it; the stream is disposed when
        /// the using block ends, so Enable must read everything it needs before returning.
        /// </summary>
        public ConditionSite(string keywordsID)
            : base(587, 307)
        {
            using (System.IO.FileStream fileStream = new System.IO.FileStream(keywordsID, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // Set before Enable runs. For a path such as C:\docs\page.xml this gives C:\docs\;
                // for a bare file name GetDirectoryName returns an empty string, which leaves just
                // a single backslash.
                activeLog = Path.GetDirectoryName(keywordsID) + "\\";
                Enable(fileStream);
            }
        }

        /// <summary>
        /// The caller keeps ownership of the stream; this constructor never disposes it.
        /// </summary>
        public ConditionSite(Stream keywordsID)
            : base(587, 307)
        {
            Enable(keywordsID);
            // Cleared after Enable has run, so code reached from Enable still sees the field's
            // earlier value, which is null on a new instance.
            activeLog = null;
        }

        /// <summary>
        /// Reports whether CloseDisk has already processed the page.
        /// </summary>
        internal bool UnregisterActivator
        {
            get
            {
                return propStoreInitialized;
            }
        }

        /// <summary>
        /// This and the three properties below are plain get/set wrappers over the OptionsTree
        /// fields, with no checks and no side effects.
        /// </summary>
        public OptionsTree GenerateDatabase
        {
            get
            {
                return handlerEnabled;
            }
            set
            {
                handlerEnabled = value;
            }
        }

        public OptionsTree HideWindow
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }

        public OptionsTree AttachDirectory
        {
            get
            {
                return captionCache;
            }
            set
            {
                captionCache = value;
            }
        }

        public OptionsTree JoinAction
        {
            get
            {
                return nodeHeader;
            }
            set
            {
                nodeHeader = value;
            }
        }

        /// <summary>
        /// Passes 7; any positive value makes SearchMemory walk the children even when the page
        /// size resolves to zero or less.
        /// </summary>
        public void CloseDisk()
        {
            CloseDisk(7);
        }

        /// <summary>
        /// The flag is set before SearchMemory runs, so a later or nested call returns at once, and
        /// a call that fails part way is never retried.
        /// </summary>
        internal void CloseDisk(int keywordsID)
        {
            if (propStoreInitialized == false)
            {
                propStoreInitialized = true;
                SearchMemory(keywordsList.Root, keywordsID);
            }
        }

        /// <summary>
        /// Works out the page size from the root element, records it when positive, picks the
        /// surface and reference size that children are drawn against, and sends each child to
        /// CloneIcon in document order.
        /// </summary>
        private void SearchMemory(XmlNode keywordsID, int windowAvailable)
        {
            // Default box: x runs from a to b and y from e to m, so without a usable Size
            // attribute the box is 595.276 by 841.89.
            double a = 0.0;
            double b = 595.276;
            double e = 0.0;
            double m = 841.89;
            bool x = false;
            bool y = false;

            // Reads W with -1 as the default; x comes back true for a relative value, which is
            // scaled by the box width / 100 further down. H is read the same way into h and y.
            double w = ToolboxSerializer.CheckBookmark(keywordsID,
                                                       captionPosition.GetName("W"),
                                                       -1,
                                                       out x);

            double h = ToolboxSerializer.CheckBookmark(keywordsID,
                                                       captionPosition.GetName("H"),
                                                       -1,
                                                       out y);

            // Size must hold at least four numbers split by spaces or commas: the first two set
            // the horizontal range a..b and the last two set the vertical range e..m. With fewer
            // than four the defaults stay. double.TryParse writes 0 when it fails, so a single bad
            // entry turns that bound into 0.
            string s = "";
            bool b2 = keywordsID.Attributes.TryGetValue(captionPosition.GetName("Size"), out s);
            if (s != null)
            {
                string[] v = s.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (v.Length >= 4)
                {
                    double.TryParse(v[0], NumberStyles.Number, CultureInfo.InvariantCulture, out a);
                    bool b3 = double.TryParse(v[2], NumberStyles.Number, CultureInfo.InvariantCulture, out e);
                    bool b4 = double.TryParse(v[1], NumberStyles.Number, CultureInfo.InvariantCulture, out b);
                    bool b5 = double.TryParse(v[3], NumberStyles.Number, CultureInfo.InvariantCulture, out m);
                }
            }

            // A missing or non-positive W takes the full box width; a relative one scales it. With
            // the default box, W of 50 flagged relative gives 50 * 595.276 / 100 = 297.638.
            if (w <= 0.0)
            {
                w = b - a;
            }
            else if (x)
            {
                w = w * (b - a) / 100.0;
            }

            // Same rule for the height against the box height m - e.
            if (h <= 0.0)
            {
                h = m - e;
            }
            else if (y)
            {
                h = h * (m - e) / 100.0;
            }

            // A positive windowAvailable lets the children be processed even when w or h is not
            // positive; only the size recording inside needs both to be positive.
            if (w > 0.0 && h > 0.0 || windowAvailable > 0)
            {
                if (w > 0.0 && h > 0.0)
                {
                    // The page size is recorded only when both sides are positive: it is stored as
                    // a two-element PdfArray under AspectSettings.sessionHandle, a fresh
                    // BitmapEventArgs is assigned, and ClientHelper.ExitProject gets the rectangle
                    // 0, 0, w, h.
                    double[] d = new double[2];
                    d[0] = w;
                    d[1] = h;

                    PdfArray pageSize = new PdfArray(d);
                    firstCategory[AspectSettings.sessionHandle] = pageSize;
                    InsertActivity.OpenNetwork.UnregisterActivator = new BitmapEventArgs();

                    ClientHelper.ExitProject(InsertActivity.OpenNetwork.UnregisterActivator, 0.0, 0.0, w, h, 0);
                }

                // Without a usable box the children are drawn straight onto InsertActivity, and
                // their percentages resolve against w and h.
                DirectoryStream targetHostAddress = InsertActivity;
                AssistantEditor f = new AssistantEditor(w, h);

                // When the box has positive extent, the surface is scaled uniformly by the smaller
                // of the two ratios so the box fits the page. Example: w 297.638, h 841.89,
                // default box gives min(0.5, 1.0) = 0.5 for both axes.
                if (b - a > 0.0 && m - e > 0.0)
                {
                    double l = Math.Min(w / (b - a), h / (m - e));
                    InsertActivity.AllocateTemplate(l, l);
                    // A nested RegistryType the size of the box is joined onto the page at 0, 0.
                    // From here on children draw into its InsertActivity, and their reference size
                    // is its ToggleMenu and LoadConnection values rather than w and h.
                    RegistryType sharpPDF = new RegistryType(b - a, m - e);
                    InsertActivity.JoinEmulator(sharpPDF,
                                                0, 0, sharpPDF.ToggleMenu, sharpPDF.LoadConnection);
                    targetHostAddress = sharpPDF.InsertActivity;
                    f = new AssistantEditor(sharpPDF.ToggleMenu, sharpPDF.LoadConnection);
                }

                // Children are visited in document order, all with the same target and reference
                // size.
                for (int i = 0; i < keywordsID.ChildNodes.Count; i++)
                {
                    CloneIcon(targetHostAddress, keywordsID.ChildNodes[i], f);
                }
            }
        }

        /// <summary>
        /// Opening step for an element, picked by local name; names not listed do nothing.
        /// Rectangle and Ellipse always call UncheckDevice, while the other listed names go through
        /// CopyGroup, which calls it only when needed and records that in dataMap.
        /// </summary>
        private void CloseVector(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            switch (windowAvailable.Name.LocalName)
            {
                case "Rectangle":
                    PublishMethod(keywordsID, windowAvailable);
                    break;
                case "Ellipse":
                    ShowWindow(keywordsID, windowAvailable);
                    break;
                case "SampledFunction":
                    CleanGroup(keywordsID, windowAvailable);
                    break;
                case "Pie":
                    ReduceDrive(keywordsID, windowAvailable);
                    break;
                case "Routine":
                    OrderStub(keywordsID, windowAvailable);
                    break;
                case "Operator":
                    ExtractToolbox(keywordsID, windowAvailable);
                    break;
                case "Stamp":
                case "Watermark":
                    TestConfig(keywordsID, windowAvailable);
                    break;
                case "Image":
                    FormatEditor(keywordsID, windowAvailable);
                    break;
                case "Table":
                    SearchXmlFile(keywordsID, windowAvailable);
                    break;
                case "Widget":
                    AttachDomain(keywordsID, windowAvailable);
                    break;
            }
        }

        /// <summary>
        /// Drawing step for an element. It returns the reference size for later use: only Rectangle
        /// swaps it for the result of UnregisterMenu, and every other name, including Ellipse,
        /// which has no case here, returns the input unchanged.
        /// </summary>
        private AssistantEditor ExitMenuItem(DirectoryStream keywordsID, XmlNode windowAvailable, AssistantEditor firstCategory)
        {
            switch (windowAvailable.Name.LocalName)
            {
                case "Rectangle":
                    firstCategory = UnregisterMenu(keywordsID, windowAvailable);
                    break;
                case "SampledFunction":
                    SortNetwork(keywordsID, windowAvailable, firstCategory);
                    break;
                case "Pie":
                    HideClient(keywordsID, windowAvailable);
                    break;
                case "Routine":
                    FreeConnection(keywordsID, windowAvailable);
                    break;
                case "Operator":
                    GeneratePlugin(keywordsID, windowAvailable);
                    break;
                // Stamp and Watermark share ChangeConfig; only Watermark passes true, which closes
                // the polygon before it is drawn.
                case "Stamp":
                    ChangeConfig(keywordsID, windowAvailable, false);
                    break;
                case "Watermark":
                    ChangeConfig(keywordsID, windowAvailable, true);
                    break;
                case "Image":
                    CopyMenu(keywordsID, windowAvailable);
                    break;
                case "Table":
                    NavigateQueue(keywordsID, windowAvailable);
                    break;
                case "Widget":
                    NavigateSolution(keywordsID, windowAvailable, firstCategory);
                    break;
            }
            return firstCategory;
        }

        /// <summary>
        /// Closing step, matching CloseVector name for name: Rectangle and Ellipse always call
        /// ToggleMenu to pair with their unconditional UncheckDevice, and the rest go through
        /// ChangeDomain, which pops only if CopyGroup pushed.
        /// </summary>
        private void DeleteCondition(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            switch (windowAvailable.Name.LocalName)
            {
                case "Rectangle":
                    NavigateProcess(keywordsID, windowAvailable);
                    break;
                case "Ellipse":
                    ExitTextFile(keywordsID, windowAvailable);
                    break;
                case "SampledFunction":
                    IncreasePage(keywordsID, windowAvailable);
                    break;
                case "Pie":
                    PublishSymbol(keywordsID, windowAvailable);
                    break;
                case "Routine":
                    ClearQueue(keywordsID, windowAvailable);
                    break;
                case "Operator":
                    SaveAddin(keywordsID, windowAvailable);
                    break;
                case "Stamp":
                case "Watermark":
                    BuildAssistant(keywordsID, windowAvailable);
                    break;
                case "Image":
                    IncreaseDialog(keywordsID, windowAvailable);
                    break;
                case "Table":
                    DetachPlugin(keywordsID, windowAvailable);
                    break;
                case "Widget":
                    ViewToolbox(keywordsID, windowAvailable);
                    break;
            }
        }

        /// <summary>
        /// Opening step for Ellipse. UncheckDevice comes first so the font transform and paint set
        /// here fall inside the pair that ExitTextFile closes.
        /// </summary>
        private void ShowWindow(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            keywordsID.UncheckDevice();
            AffineTransform font = ToolboxSerializer.FormatTextFile(windowAvailable,
                                                               captionPosition.GetName("Font"));
            // When the element has no Font, no transform is applied; otherwise its six
            // coefficients A to F go to OpenStream in order.
            if (font != null)
            {
                keywordsID.OpenStream(font.A,
                              font.B,
                              font.C,
                              font.D,
                              font.E,
                              font.F);
            }

            // A PaintType child node, when present, is turned into a paint by FormatFile.
            XmlNode shadingType = ToolboxSerializer.RebuildToolbar(windowAvailable,
                                                                   captionPosition.GetName("PaintType"));
            if (shadingType != null)
            {
                FormatFile(keywordsID, windowAvailable, shadingType);
            }
        }

        /// <summary>
        /// Closing step for Ellipse; it pairs with the UncheckDevice in ShowWindow.
        /// </summary>
        private void ExitTextFile(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            keywordsID.ToggleMenu();
        }

        /// <summary>
        /// Opening step for Rectangle: the same as ShowWindow except that no font transform is
        /// applied.
        /// </summary>
        private void PublishMethod(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            keywordsID.UncheckDevice();

            XmlNode shadingType = ToolboxSerializer.RebuildToolbar(windowAvailable,
                                                                  captionPosition.GetName("PaintType"));
            if (shadingType != null)
            {
                FormatFile(keywordsID, windowAvailable, shadingType);
            }
        }

        /// <summary>
        /// Closing step for Rectangle; it pairs with the UncheckDevice in PublishMethod.
        /// </summary>
        private void NavigateProcess(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            keywordsID.ToggleMenu();
        }

        /// <summary>
        /// SampledFunction, Pie, Routine, Operator, Stamp, Watermark, Image, Table and Widget all
        /// open through CopyGroup, which this and the similar one-line methods below simply call.
        /// </summary>
        private void CleanGroup(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            CopyGroup(keywordsID, windowAvailable);
        }


        /// <summary>
        /// Draws a SampledFunction as a rectangle, with rounded corners when C0 or C1 is positive.
        /// Offsets and sizes marked relative are percentages: horizontal ones use
        /// firstCategory.SearchFile and vertical ones use firstCategory.RebuildToolbar.
        /// </summary>
        private void SortNetwork(DirectoryStream keywordsID, XmlNode windowAvailable, AssistantEditor firstCategory)
        {
            bool x = false;
            double b0 = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                        captionPosition.GetName("HOffset"),
                                                        0, out x);
            // Example: an HOffset of 10 flagged relative with SearchFile 500 becomes 10 * 500 /
            // 100 = 50.
            if (x)
            {
                b0 = b0*firstCategory.SearchFile/100.0;
            }

            bool y = false;
            double b1 = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                        captionPosition.GetName("VOffset"),
                                                        1, out y);
            if (y)
            {
                b1 = b1*firstCategory.RebuildToolbar/100.0;
            }

            // W and H default to 1 when absent.
            bool u = false;
            double w = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                       captionPosition.GetName("W"),
                                                       1, out u);
            if (u)
            {
                w = w*firstCategory.SearchFile/100.0;
            }


            bool v = false;
            double h = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                       captionPosition.GetName("H"),
                                                       1, out v);
            if (v)
            {
                h = h*firstCategory.RebuildToolbar/100.0;
            }
            // Corner values: C0 defaults to 0 and C1 to 1.0, so an element without either still
            // takes the rounded branch unless C1 is set to zero or below.
            double c0 =
                ToolboxSerializer.CheckBookmark(windowAvailable, captionPosition.GetName("C0"), 0.0);
            double c1 =
                ToolboxSerializer.CheckBookmark(windowAvailable, captionPosition.GetName("C1"), 1.0);

            MenuItemInfo menu = null;
            PathLoader menuCaption = null;
            // OpenNetwork gets the element, the Bounds and Matrix attribute names and the shape's
            // box, and returns the two values the draw call needs. It runs even when the shape
            // turns out too small to draw.
            ToolboxSerializer.OpenNetwork(windowAvailable,
                                         captionPosition.GetName("Bounds"),
                                         captionPosition.GetName("Matrix"),
                                        new IconCollection(b0, b1, w, h),
                                        out menu,
                                        out menuCaption);

            // A zero or negative width or height draws nothing.
            if (w > 0 && h > 0)
            {
                // A missing corner value copies the other one, then each is capped at half of its
                // side. Example: w 100, h 40, C0 0, C1 30 gives c0 30 and c1 capped to 20, passed
                // on as 2160 and 1440.
                if (c0 > 0 || c1 > 0)
                {
                    if (c0 <= 0)
                    {
                        c0 = c1;
                    }
                    if (c1 <= 0)
                    {
                        c1 = c0;
                    }
                    if (c0 > w/2.0)
                    {
                        c0 = w/2.0;
                    }
                    if (c1 > h/2.0)
                    {
                        c1 = h/2.0;
                    }
                    keywordsID.CheckBookmark(menu,
                                             menuCaption,
                                             b0,
                                             b1,
                                             w,
                                             h,
                                             c0*72.0,
                                             c1*72.0);
                }
                else
                {
                    // Neither corner value is positive, so a square-cornered rectangle is drawn.
                    keywordsID.ExitProject(menu,
                                           menuCaption,
                                           b0,
                                           b1,
                                           w,
                                           h);
                }
            }
        }

        /// <summary>
        /// Closing steps for SampledFunction and the other CopyGroup elements all call
        /// ChangeDomain, as here.
        /// </summary>
        private void IncreasePage(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            ChangeDomain(keywordsID, windowAvailable);
        }


        private void ReduceDrive(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            CopyGroup(keywordsID, windowAvailable);
        }

        /// <summary>
        /// Draws a Pie as the outline that fits in the square around a centre. Example: centre (50,
        /// 60) and R 10 give the box (40, 50, 20, 20).
        /// </summary>
        private void HideClient(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            double xCenter = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                             captionPosition.GetName("XCenter"), 0);
            double yCenter = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                             captionPosition.GetName("YCenter"), 0);
            double r = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                       captionPosition.GetName("R"), 0);
            MenuItemInfo menu = null;
            PathLoader menuCaption = null;
            ToolboxSerializer.OpenNetwork(windowAvailable,
                                         captionPosition.GetName("Bounds"),
                                         captionPosition.GetName("Matrix"),
                                        new IconCollection(xCenter - r, yCenter - r, 2.0*r, 2.0*r),
                                        out menu,
                                        out menuCaption);
            // The box still goes to OpenNetwork when R is zero or less, but nothing is drawn.
            if (r > 0)
            {
                keywordsID.OpenOutline(menu,
                                            menuCaption,
                                            xCenter - r,
                                            yCenter - r,
                                            2.0*r,
                                            2.0*r);
            }
        }

        private void PublishSymbol(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            ChangeDomain(keywordsID, windowAvailable);
        }


        private void OrderStub(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            CopyGroup(keywordsID, windowAvailable);
        }

        /// <summary>
        /// Draws a Routine as an outline with separate horizontal and vertical half sizes taken
        /// from C0 and C1. Example: centre (0, 0), C0 4, C1 2 give the box (-4, -2, 8, 4).
        /// </summary>
        private void FreeConnection(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            double xCenter = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                             captionPosition.GetName("XCenter"),
                                                             0);
            double yCenter = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                             captionPosition.GetName("YCenter"),
                                                             0);
            double w = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                       captionPosition.GetName("C0"), 0);

            double h = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                       captionPosition.GetName("C1"), 0);

            MenuItemInfo menu = null;
            PathLoader menuCaption = null;
            ToolboxSerializer.OpenNetwork(windowAvailable,
                                         captionPosition.GetName("Bounds"),
                                         captionPosition.GetName("Matrix"),
                                        new IconCollection(xCenter - w, yCenter - h, 2.0*w, 2.0*h),
                                        out menu,
                                        out menuCaption);
            // Drawing depends only on C0 being positive; a C1 of zero still draws, with zero
            // height.
            if (w > 0)
            {
                keywordsID.OpenOutline(menu,
                                            menuCaption,
                                            xCenter - w,
                                            yCenter - h,
                                            2.0*w,
                                            2.0*h);
            }
        }


        private void ClearQueue(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            ChangeDomain(keywordsID, windowAvailable);
        }

        private void ExtractToolbox(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            CopyGroup(keywordsID, windowAvailable);
        }

        /// <summary>
        /// Draws an Operator between two points. The box passed to OpenNetwork is their normalised
        /// bounding box, while AttachView gets the points in their stated order.
        /// </summary>
        private void GeneratePlugin(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            double xPoint1 = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                             captionPosition.GetName("XPoint1"),
                                                             0);
            double yPoint1 = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                             captionPosition.GetName("YPoint1"),
                                                             0);
            double xPoint2 = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                             captionPosition.GetName("XPoint2"),
                                                             0);
            double yPoint2 = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                             captionPosition.GetName("YPoint2"),
                                                             0);
            // The local names are swapped against their meaning: x and y hold the smaller and
            // larger X, and x0 and y0 hold the smaller and larger Y. Example: (30, 10) and (10,
            // 40) give the box (10, 10, 20, 30).
            double x = Math.Min(xPoint1, xPoint2);
            double y = Math.Max(xPoint1, xPoint2);
            double x0 = Math.Min(yPoint1, yPoint2);
            double y0 = Math.Max(yPoint1, yPoint2);


            MenuItemInfo menu = null;
            PathLoader menuCaption = null;
            ToolboxSerializer.OpenNetwork(windowAvailable,
                                         captionPosition.GetName("Bounds"),
                                         captionPosition.GetName("Matrix"),
                                        new IconCollection(x, x0, y - x, y0 - x0),
                                        out menu,
                                        out menuCaption);
            keywordsID.AttachView(menu, xPoint1, yPoint1, xPoint2, yPoint2);
        }

        private void SaveAddin(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            ChangeDomain(keywordsID, windowAvailable);
        }

        private void TestConfig(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            CopyGroup(keywordsID, windowAvailable);
        }

        /// <summary>
        /// Builds a polyline from the Domain attribute and draws it. When firstCategory is true
        /// (Watermark) the shape is closed before drawing; for Stamp it stays open.
        /// </summary>
        private void ChangeConfig(DirectoryStream keywordsID, XmlNode windowAvailable, bool firstCategory)
        {
            IconInfo builder = new IconInfo();

            String domain = "";
            // A missing Domain leaves an empty string, which still splits into one entry and so
            // yields a single point at (0, 0).
            if (windowAvailable.Attributes.ContainsKey(captionPosition.GetName("Domain")))
            {
                domain = windowAvailable.Attributes[captionPosition.GetName("Domain")];
            }
           
            // Domain holds comma-separated pairs with a space between x and y. For example "0
            // 0,100 0,100 50" gives ListActivity(0, 0), then ExitProject(100, 0) and
            // ExitProject(100, 50).
            string[] sv = domain.Split(',');
            bool isFirst = true;

            for (int i = 0; i < sv.Length; i++)
            {
           
            string[] values = sv[i].Split(' ');
            double x = 12;
               bool t = double.TryParse(values[0], NumberStyles.Number, CultureInfo.InvariantCulture, out x);

            // An entry with only one value keeps y at 0; a value that fails to parse becomes 0,
            // because TryParse writes 0 on failure.
            double y = 0;
            if (values.Length > 1)
            {
                bool s = double.TryParse(values[1], NumberStyles.Number, CultureInfo.InvariantCulture, out y);
            }
            // Only the first point starts the figure; every later point extends it.
            if (isFirst)
            {
                builder.ListActivity(x, y);
                isFirst = false;
            }
            else
            builder.ExitProject(x, y);
            }
           
            if (firstCategory)
            {
                builder.SelectResource();
            }

            MenuItemInfo menu = null;
            PathLoader menuCaption = null;
            // The box given to OpenNetwork comes from the builder's ToggleBitmap, so it reflects
            // the points added above.
            ToolboxSerializer.OpenNetwork(windowAvailable,
                                          captionPosition.GetName("Bounds"),
                                          captionPosition.GetName("Matrix"),
                                          builder.ToggleBitmap,
                                          out menu,
                                          out menuCaption);

            keywordsID.ResolvePane(menu,menuCaption,builder);
        }

        private void BuildAssistant(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            ChangeDomain(keywordsID, windowAvailable);
        }

        private void FormatEditor(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            CopyGroup(keywordsID, windowAvailable);

        }

        /// <summary>
        /// Draws an Image whose shape comes from its Filter path string, scaled by XSize and YSize
        /// when either of them is negative.
        /// </summary>
        private void CopyMenu(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            // XSize defaults to 1. When ExitProject flags the value as relative it is divided by
            // 100, so 50 becomes 0.5 and -100 becomes -1.
            String widthString = ToolboxSerializer.DisableOutline(windowAvailable,
                                                                  captionPosition.GetName("XSize"));
            double w = 1.0;
            if (widthString.Length > 0)
            {
            bool x = false;
                w = ToolboxSerializer.ExitProject(widthString, w, out x);
                    if (x)
                {
                    w /= 100.0;
                }
            }

            String heightString = ToolboxSerializer.DisableOutline(windowAvailable,
                                                                   captionPosition.GetName("YSize"));
            double h = 1.0;
            if (heightString.Length > 0)
            {
            bool y = false;
                h = ToolboxSerializer.ExitProject(heightString, h, out y);
                if (y)
                {
                    h /= 100.0;
                }
            }

            ActionAttribute hints = null;

            // Scaling hints are built only when a size is negative. Example: XSize -100 relative
            // and no YSize give DeleteDomain -1 and DeployEditor 1.
            if (w < 0.0 || h < 0.0)
            {
                hints = new ActionAttribute();
                hints.DeleteDomain = w;
                hints.DeployEditor = h;
            }

            IconInfo iconBuilder = new IconInfo();
            String sd = "";
            // Without a Filter, or with an empty one, the method returns before OpenNetwork runs
            // and nothing is drawn, even when hints were built.
            if (windowAvailable.Attributes.ContainsKey(captionPosition.GetName("Filter")))
            {
                sd = windowAvailable.Attributes[captionPosition.GetName("Filter")];
            } 
           if (sd.Length == 0)
            {
               return;
            }

            PrintTemplate(iconBuilder, sd);
            MenuItemInfo menu = null;
            PathLoader menuCaption = null;
            ToolboxSerializer.OpenNetwork(windowAvailable,
                                          captionPosition.GetName("Bounds"),
                                          captionPosition.GetName("Matrix"), iconBuilder.ToggleBitmap,
                                          out menu,
                                          out menuCaption
                                          );
            // With hints, the scale is applied inside its own UncheckDevice and ToggleMenu pair
            // around ResolvePane, so it affects only this image.
            if (hints != null)
            {
                keywordsID.UncheckDevice();
                keywordsID.LoadConnection(hints);
            }
            keywordsID.ResolvePane(menu, menuCaption, iconBuilder);
            if (hints != null)
            {
                keywordsID.ToggleMenu();
            }
        }

        /// <summary>
        /// Parses a path string made of command letters and numbers and feeds each command, with
        /// the numbers gathered after it, to ExtractDomain. Exactly one branch of the loop handles
        /// each character, and a number is completed by the separator, sign, dot or letter that
        /// ends it.
        /// </summary>
        private void PrintTemplate(IconInfo keywordsID, String windowAvailable)
        {
            // Starts as 'q', but when the first command letter arrives no numbers have been
            // gathered, so that first call hands ExtractDomain no operands and draws nothing.
            char currentOperator = 'q';
            // Room for six numbers per command, which is the most any case in ExtractDomain
            // consumes in one call.
            double[] operands = new double[6];
            int index = 0;
            bool firstNumber = true;
            bool isExponent = false;
            double mantissa = 1;
            double actualNumber = 0;
            int sign = 1;
            double divider = 1;
            bool isFraction = false;

            for (int i = 0; i < windowAvailable.Length; i++)
            {
                // A command letter completes any number in progress, sends the previous command
                // with its gathered operands, and then becomes the current command with an empty
                // operand list.
                if (windowAvailable[i] == 'M' ||
                    windowAvailable[i] == 'm' ||
                    windowAvailable[i] == 'L' ||
                    windowAvailable[i] == 'l' ||
                    windowAvailable[i] == 'H' ||
                    windowAvailable[i] == 'h' ||
                    windowAvailable[i] == 'V' ||
                    windowAvailable[i] == 'v' ||
                    windowAvailable[i] == 'C' ||
                    windowAvailable[i] == 'c' ||
                    windowAvailable[i] == 'S' ||
                    windowAvailable[i] == 's' ||
                    windowAvailable[i] == 'Q' ||
                    windowAvailable[i] == 'q' ||
                    windowAvailable[i] == 'T' ||
                    windowAvailable[i] == 't' ||
                    windowAvailable[i] == 'A' ||
                    windowAvailable[i] == 'a')
                {
                    if (firstNumber == false)
                    {
                        // A number is completed as sign * digits / divider, and when an exponent
                        // was read the mantissa is scaled by ten to that power. These same steps
                        // repeat for Z, separators and the end of the string.
                        actualNumber = sign * actualNumber / divider;
                        if (isExponent)
                        {
                            actualNumber = mantissa * Math.Pow(10.0, actualNumber);
                        }
                        operands[index] = actualNumber;
                        index++;
                        actualNumber = 0;
                        sign = 1;
                        divider = 1;
                        isFraction = false;
                    }
                    firstNumber = true;
                    isExponent = false;
                    ExtractDomain(keywordsID, currentOperator, operands, index);
                    currentOperator = windowAvailable[i];

                    index = 0;
                }
                // Z or z completes the pending command, closes the figure with SelectResource, and
                // sets the command to a space, which ExtractDomain ignores until the next letter
                // arrives.
                if (windowAvailable[i] == 'Z' || windowAvailable[i] == 'z')
                {
                    if (firstNumber == false)
                    {
                        actualNumber = sign * actualNumber / divider;
                        if (isExponent)
                        {
                            actualNumber = mantissa * Math.Pow(10.0, actualNumber);
                        }
                        operands[index] = actualNumber;
                        index++;
                        actualNumber = 0;
                        sign = 1;
                        divider = 1;
                        isFraction = false;
                    }
                    firstNumber = true;
                    isExponent = false;
                    ExtractDomain(keywordsID, currentOperator, operands, index);
                    index = 0;
                    currentOperator = ' ';
                    keywordsID.SelectResource();
                }
                // Whitespace and commas only complete a pending number; they never send a command.
                if (windowAvailable[i] == ' ' ||
                    windowAvailable[i] == ',' ||
                    windowAvailable[i] == '\t' ||
                    windowAvailable[i] == '\r' ||
                    windowAvailable[i] == '\n')
                {
                    if (firstNumber == false)
                    {
                        actualNumber = sign * actualNumber / divider;
                        if (isExponent)
                        {
                            actualNumber = mantissa * Math.Pow(10.0, actualNumber);
                        }
                        operands[index] = actualNumber;
                        index++;
                        actualNumber = 0;
                        sign = 1;
                        divider = 1;
                        isFraction = false;
                    }
                    firstNumber = true;
                    isExponent = false;
                }
                // Digits build up an integer; after a dot each digit also multiplies divider by
                // 10. Example: "12.5" builds 125 with divider 10, which gives 12.5.
                if (windowAvailable[i] >= '0' && windowAvailable[i] <= '9')
                {
                    firstNumber = false;
                    actualNumber = actualNumber * 10 + (windowAvailable[i] - '0');
                    if (isFraction)
                    {
                        divider *= 10;
                    }
                }
                // A minus completes a number in progress and starts a negative one, so "10-5"
                // gives 10 and -5. Right after 'e' no number is in progress, so "2e-3" produces a
                // negative exponent instead.
                if (windowAvailable[i] == '-')
                {
                    if (firstNumber == false && isExponent == false)
                    {
                        operands[index] = sign * actualNumber / divider;
                        index++;
                        actualNumber = 0;
                        sign = 1;
                        divider = 1;
                        isFraction = false;
                    }
                    firstNumber = false;
                    sign = -1;
                }
                // 'e' saves the value read so far as the mantissa and starts reading the exponent.
                // Example: "2e3" gives mantissa 2 and exponent 3, so the result is 2000.
                if (windowAvailable[i] == 'e')
                {
                    if (firstNumber == false)
                    {
                        mantissa = sign * actualNumber / divider;
                        actualNumber = 0;
                        sign = 1;
                        divider = 1;
                        isFraction = false;
                    }
                    firstNumber = true;
                    isExponent = true;
                }
                // A second dot inside a fraction ends that number and starts a new fraction.
                // Example: "1.5.25" gives 1.5, then 0.25.
                if (windowAvailable[i] == '.')
                {
                    if (firstNumber == false && isExponent == false && isFraction)
                    {
                        operands[index] = sign * actualNumber / divider;
                        index++;
                        actualNumber = 0;
                        sign = 1;
                        divider = 1;
                    }
                    isFraction = true;
                    firstNumber = false;
                }
            }

            // A number still in progress at the end of the string is completed here.
            if (firstNumber == false)
            {
                actualNumber = sign*actualNumber/divider;
                if (isExponent)
                {
                    actualNumber = mantissa*Math.Pow(10.0, actualNumber);
                }
                operands[index] = actualNumber;
                index++;
                actualNumber = 0;
                sign = 1;
                divider = 1;
                isFraction = false;
            }

            // The last command is sent only if it has operands; a trailing command letter with no
            // numbers draws nothing.
            if (index > 0)
            {
                ExtractDomain(keywordsID, currentOperator, operands, index);
            }
        }



        
        /// <summary>
        /// Carries out one path command on the builder. Lowercase letters are the relative forms
        /// and uppercase the absolute ones. Operands that do not fill a complete group are dropped;
        /// for example, 'L' with three numbers makes one call and ignores the third.
        /// </summary>
        private void ExtractDomain(IconInfo keywordsID,
                                      char windowAvailable, double[] firstCategory, int lastHandler)
        {
            switch (windowAvailable)
            {
                // The first loop steps by the operand count, so it runs once when there are at
                // least two operands: the first pair starts a new figure and any later pairs
                // become relative lines via CheckBookmark. 'M' follows the same pattern with
                // absolute calls.
                case 'm':
                    for (int i = 0; i < lastHandler - 1; i += lastHandler)
                    {
                        keywordsID.AttachView(firstCategory[i], firstCategory[i + 1]);
                    }
                    for (int i = 2; i < lastHandler - 1; i += 2)
                    {
                        keywordsID.CheckBookmark(firstCategory[i], firstCategory[i + 1]);
                    }
                    break;
                case 'l':
                    for (int i = 0; i < lastHandler - 1; i += 2)
                    {
                        keywordsID.CheckBookmark(firstCategory[i], firstCategory[i + 1]);
                    }
                    break;
                // 'v' and 'h' are relative lines with the other axis set to 0, so each operand
                // becomes its own CheckBookmark call.
                case 'v':
                    for (int i = 0; i < lastHandler; i++)
                    {
                        keywordsID.CheckBookmark(0.0, firstCategory[i]);
                    }
                    break;
                case 's':
                    for (int i = 0; i < lastHandler - 3; i += 4)
                    {
                        keywordsID.IncreaseForm(firstCategory[i], firstCategory[i + 1], firstCategory[i + 2],
                                                     firstCategory[i + 3]);
                    }
                    break;
                case 'q':
                    for (int i = 0; i < lastHandler - 3; i += 4)
                    {
                        keywordsID.NavigateAssembly(firstCategory[i], firstCategory[i + 1],
                                                  firstCategory[i + 2],
                                                  firstCategory[i + 3]);
                    }
                    break;
                case 't':
                    for (int i = 0; i < lastHandler - 1; i += 2)
                    {
                        keywordsID.AllocateNode(firstCategory[i], firstCategory[i + 1]);
                    }
                    break;
                case 'M':
                    for (int i = 0; i < lastHandler - 1; i += lastHandler)
                    {
                        keywordsID.ListActivity(firstCategory[i], firstCategory[i + 1]);
                    }
                    for (int i = 2; i < lastHandler - 1; i += 2)
                    {
                        keywordsID.ExitProject(firstCategory[i], firstCategory[i + 1]);
                    }
                    break;
                case 'L':
                    for (int i = 0; i < lastHandler - 1; i += 2)
                    {
                        keywordsID.ExitProject(firstCategory[i], firstCategory[i + 1]);
                    }
                    break;
                case 'h':
                    for (int i = 0; i < lastHandler; i++)
                    {
                        keywordsID.CheckBookmark(firstCategory[i], 0.0);
                    }
                    break;
                // 'H' keeps the current point's RebuildToolbar as the second coordinate, and 'V'
                // keeps its SearchFile as the first, so only one coordinate changes per operand.
                case 'H':
                    for (int i = 0; i < lastHandler; i++)
                    {
                        keywordsID.ExitProject(firstCategory[i], keywordsID.LoadOutline.RebuildToolbar);
                    }
                    break;
                case 'V':
                    for (int i = 0; i < lastHandler; i++)
                    {
                        keywordsID.ExitProject(keywordsID.LoadOutline.SearchFile, firstCategory[i]);
                    }
                    break;
                case 'c':
                    for (int i = 0; i < lastHandler - 5; i += 6)
                    {
                        keywordsID.BatchBuildToolbar(firstCategory[i], firstCategory[i + 1], firstCategory[i + 2],
                                         firstCategory[i + 3], firstCategory[i + 4], firstCategory[i + 5]);
                    }
                    break;
                case 'C':
                    for (int i = 0; i < lastHandler - 5; i += 6)
                    {
                        keywordsID.PublishReference(firstCategory[i], firstCategory[i + 1], firstCategory[i + 2],
                                         firstCategory[i + 3], firstCategory[i + 4], firstCategory[i + 5]);
                    }
                    break;
                case 'S':
                    for (int i = 0; i < lastHandler - 3; i += 4)
                    {
                        keywordsID.BuildDevice(firstCategory[i], firstCategory[i + 1],
                                               firstCategory[i + 2], firstCategory[i + 3]);
                    }
                    break;
                case 'Q':
                    for (int i = 0; i < lastHandler - 3; i += 4)
                    {
                        keywordsID.SaveComponent(firstCategory[i], firstCategory[i + 1],
                                                 firstCategory[i + 2], firstCategory[i + 3]);
                    }
                    break;
                case 'T':
                    for (int i = 0; i < lastHandler - 1; i += 2)
                    {
                        keywordsID.UncheckTextFile(firstCategory[i], firstCategory[i + 1]);
                    }
                    break;
                // Arcs take seven numbers each: two values that select the curve shape, a rotation
                // angle, two flags and the end point.
                case 'A':
                case 'a':
                    double[] curveBuffer = null;
                    double[] p = null;
                    AffineTransform curveBuilder = null;
                    PartitionCollection curveCollection = null;

                    // Integer division, so a trailing group with fewer than seven values is
                    // dropped.
                    int count = lastHandler/7;

                    for (int index = 0; index < count; index++)
                    {
                        double xTLastPoint = firstCategory[7 * index];
                        double yTLastPoint = firstCategory[7 * index + 1];

                        double xCurrentPoint = firstCategory[7 * index + 2];

                        // A flag counts as true only when it is exactly 1.
                        bool firstCurve = firstCategory[7 * index + 3] == 1 ? true : false;
                        bool lastCurve = firstCategory[7 * index + 4] == 1 ? true : false;

                        double xWidth = firstCategory[7 * index + 5];
                        double yHeight = firstCategory[7 * index + 6];



                        // When either of the first two values is 0 the arc reduces to a straight
                        // ExitProject to its end point.
                        if (xTLastPoint == 0 || yTLastPoint == 0)
                        {
                            keywordsID.ExitProject(xWidth, yHeight);
                            continue;
                        }

                        curveCollection = new PartitionCollection(xWidth, yHeight);

                        // For 'a' the end point is relative, so the current point from LoadOutline
                        // is added to it.
                        if (windowAvailable == 'a')
                        {
                            curveCollection.SearchFile += keywordsID.LoadOutline.SearchFile;
                            curveCollection.RebuildToolbar += keywordsID.LoadOutline.RebuildToolbar;
                        }

                        // SortEmulator returns a buffer whose entries are used below: 0 and 1 as
                        // the origin offset, 2 and 3 as sizes scaled by 96, 4 and 5 together with
                        // 0 and 1 to give the span, and 6 and 7 as the rotation pivot.
                        curveBuffer = ToolboxSerializer.SortEmulator(keywordsID.LoadOutline,
                                                                            curveCollection,
                                                                            xTLastPoint, yTLastPoint,
                                                                            xCurrentPoint,
                                                                            firstCurve, lastCurve);
                        xWidth = curveBuffer[4] - curveBuffer[0];
                        yHeight = curveBuffer[5] - curveBuffer[1];

                        double W = curveBuffer[2]*96.0;
                        double H = curveBuffer[3]*96.0;

                        double xOrigin = -curveBuffer[0];
                        double yOrigin = -curveBuffer[1];

                        // p holds the generated curve points, which the three transforms below
                        // then rotate.
                        p = ClientHelper.AttachView(xWidth, yHeight, W, H, xOrigin, yOrigin);

                        // The three transforms run in order: translate the pivot to the origin,
                        // rotate by the angle, then translate back. Together they rotate p about
                        // (curveBuffer[6], curveBuffer[7]); changing their order would rotate
                        // about the origin instead.
                        curveBuilder = new AffineTransform();

                        curveBuilder.Translate(-curveBuffer[6], -curveBuffer[7]);

                        curveBuilder.TransformPoints(p);

                        curveBuilder = new AffineTransform();
                        curveBuilder.Rotate(xCurrentPoint);


                        curveBuilder.TransformPoints(p);

                        curveBuilder = new AffineTransform();
                        curveBuilder.Translate(curveBuffer[6], curveBuffer[7]);


                        curveBuilder.TransformPoints(p);



                        // Each group of eight numbers becomes an ExitProject to its first pair,
                        // followed by a PublishReference curve through the next three pairs.
                        for (int i = 0; i < p.Length;i += 8)
                        {
                            keywordsID.ExitProject(p[i], p[i + 1]);
                            keywordsID.PublishReference(p[i + 2], p[i + 3],
                                                         p[i + 4], p[i + 5],
                                                         p[i + 6], p[i + 7]);

                        }
                    }

                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Closing step for Image, handled like the other CopyGroup elements.
        /// </summary>
        private void IncreaseDialog(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            ChangeDomain(keywordsID, windowAvailable);
        }

        private void SearchXmlFile(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            CopyGroup(keywordsID, windowAvailable);
        }

        private void DetachPlugin(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            ChangeDomain(keywordsID, windowAvailable);
        }

        private void AttachDomain(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            CopyGroup(keywordsID, windowAvailable);
        }

        /// <summary>
        /// A text block. Children are laid out in sequence, and each child's returned advance is
        /// added to the running offsets. Percentage offsets use SearchFile for the horizontal
        /// and RebuildToolbar for the vertical offset.
        /// </summary>
        private void NavigateSolution(DirectoryStream keywordsID, XmlNode windowAvailable, AssistantEditor firstCategory)
        {
            // Example: an HOffset of 20 flagged relative with SearchFile 300 starts the text at
            // 60; VOffset is scaled by RebuildToolbar in the same way.
            bool hOffsetIsRelative = false;
            double hOffset = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                             captionPosition.GetName("HOffset"), 0.0,
                                                             out hOffsetIsRelative);
            if (hOffsetIsRelative)
            {
                hOffset = hOffset*firstCategory.SearchFile/100;
            }

            bool vOffsetIsRelative = false;
            double vOffset = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                             captionPosition.GetName("VOffset"), 0.0,
                                                             out vOffsetIsRelative);
            if (vOffsetIsRelative)
            {
                vOffset = vOffset*firstCategory.RebuildToolbar/100;
            }

            // Its starting value is replaced on the first pass through the loop, and with no
            // children no advance is applied.
            AssistantEditor vector = new AssistantEditor(0.0, 0.0);

            for (int i = 0; i < windowAvailable.ChildNodes.Count; i++)
            {
                {
                    // QuoteMenuItem may replace the running offsets with the child's own HOffset
                    // or VOffset, but the advance it returns is always added to the offsets passed
                    // in here, not to the replaced ones.
                    vector = QuoteMenuItem(keywordsID, windowAvailable.ChildNodes[i], hOffset, vOffset);
                    hOffset += vector.SearchFile;
                    vOffset += vector.RebuildToolbar;
                }
            }
        }

        private void ViewToolbox(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            ChangeDomain(keywordsID, windowAvailable);
        }

        /// <summary>
        /// Draws one text run at the given offsets and returns how far it advanced: padding plus
        /// measured width horizontally, and top padding only vertically.
        /// </summary>
        private AssistantEditor QuoteMenuItem(DirectoryStream keywordsID,
                                                  XmlNode windowAvailable, double hOffset, double vOffset)
        {
            AffineTransform sharpCSSFontLine = ToolboxSerializer.FormatTextFile(windowAvailable,
                                                                captionPosition.GetName("Font"));
            // A Font transform is applied inside an UncheckDevice call; the closing ToggleMenu at
            // the end checks whether the Font attribute exists rather than whether a transform was
            // found.
            if (sharpCSSFontLine != null)
            {
                keywordsID.UncheckDevice();
                keywordsID.OpenStream(sharpCSSFontLine.A,
                              sharpCSSFontLine.B,
                              sharpCSSFontLine.C,
                              sharpCSSFontLine.D,
                              sharpCSSFontLine.E,
                              sharpCSSFontLine.F);
            }

            AssistantEditor hints = new AssistantEditor(0, 0);

            // An explicit HOffset or VOffset attribute replaces the running offset instead of
            // adding to it; without one the passed value is kept.
            hOffset = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                      captionPosition.GetName("HOffset"), hOffset);
            vOffset = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                      captionPosition.GetName("VOffset"), vOffset);

            double paddingLeft = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                                 captionPosition.GetName("PaddingLeft"), 0.0);
            double paddingTop = ToolboxSerializer.CheckBookmark(windowAvailable,
                                                                captionPosition.GetName("PaddingTop"), 0.0);
            // Example: hOffset 60 with PaddingLeft 2 places the text at 62.
            hOffset += paddingLeft;
            vOffset += paddingTop;

            // The Text attribute is read as a number with a default of 0.1; when it parses to zero
            // or less, nothing is drawn and the returned advance stays (0, 0).
            String textList = ToolboxSerializer.DisableOutline(windowAvailable, captionPosition.GetName("Text"));
            double location = 0.1;

            if (textList.Length > 0)
            {
                location = ToolboxSerializer.ExitProject(textList, location);
            }
            if (location > 0.0)
            {
                string textAlign = ToolboxSerializer.DisableOutline(windowAvailable,
                                                                    captionPosition.GetName("TextAlign"));

                // Unknown or missing alignment falls back to Left.
                ActivityEventArgs alignHint = ActivityEventArgs.Left;
                switch (textAlign)
                {
                    case "Left":
                        alignHint = ActivityEventArgs.Left;
                        break;
                    case "Center":
                        alignHint = ActivityEventArgs.Center;
                        break;
                    case "Right":
                        alignHint = ActivityEventArgs.Right;
                        break;
                }

                String justifyWhat = ToolboxSerializer.DisableOutline(windowAvailable,
                                                                        captionPosition.GetName("JustifyWhat"));
                // JustifyPolicy is read only when JustifyWhat is empty.
                if (justifyWhat == "")
                {
                    justifyWhat = ToolboxSerializer.DisableOutline(windowAvailable,
                                                                   captionPosition.GetName("JustifyPolicy"));
                }
                // Both Right and Center map to TemplateContext.Right; unknown values fall back to
                // DisplayText.
                TemplateContext jwHint = TemplateContext.DisplayText;
                switch (justifyWhat)
                {
                    case "NoJustification":
                        jwHint = TemplateContext.DisplayText;
                        break;
                    case "Right":
                    case "Center":
                        jwHint = TemplateContext.Right;
                        break;
                    case "Full":
                        jwHint = TemplateContext.Justify;
                        break;
                }

                // The size read from Text temporarily replaces SaveConnection on the options; the
                // old value is put back after drawing.
                OptionsTree parameters = ExtractOptions(windowAvailable);
                double fontSize = parameters.SaveConnection;
                parameters.SaveConnection = location;
                String bold = ToolboxSerializer.DisableOutline(windowAvailable,
                                                               captionPosition.GetName("FontWeightBold"));
                // "True" sets ClearDomain and "False" sets PublishSolution; any other value sets
                // neither. Both are cleared again at the end.
                switch (bold)
                {
                    case "True":
                        parameters.ClearDomain = true;
                        break;
                    case "False":
                        parameters.PublishSolution = true;
                        break;
                }


                MenuItemInfo menu = null;
                PathLoader menuCaption = null;
                // The text box runs from the offsets, with width measured by DisconnectBitmap on
                // the content and height equal to the size read from Text.
                ToolboxSerializer.OpenNetwork(windowAvailable,
                                              captionPosition.GetName("Bounds"),
                                              captionPosition.GetName("Matrix"),
                                              new IconCollection(hOffset, vOffset,
                                                                  parameters.DisconnectBitmap
                                                                      (windowAvailable.Content),
                                                                  location),
                                              out menu,
                                              out menuCaption);
                DriveTable driveTable = new DriveTable();
                driveTable.OpenNetwork = hOffset;
                driveTable.ListActivity = vOffset;
                driveTable.ToggleBitmap = alignHint;
                driveTable.IncreaseXmlFile = jwHint;
                EditorScope fStyle = new EditorScope();
                fStyle.RebuildToolbar = parameters;
                fStyle.ToggleAssistant = menuCaption;
                fStyle.ToggleDialog = menu;
                // The content is drawn with one trailing space appended, and the advance below is
                // measured on the same string.
                keywordsID.UncheckTextFile(windowAvailable.Content + " ", fStyle, driveTable);

                // Example: PaddingLeft 2 and a measured width of 40 return an advance of 42, so
                // the next sibling starts 42 further along.
                double width = parameters.DisconnectBitmap(windowAvailable.Content + " ");
                hints.SearchFile = paddingLeft + width;
                hints.RebuildToolbar = paddingTop;

                // Restores the three option values changed above, leaving parameters as
                // ExtractOptions returned them for later runs.
                parameters.SaveConnection = fontSize;
                parameters.ClearDomain = false;
                parameters.PublishSolution = false;
            }

            if (windowAvailable.Attributes.ContainsKey(captionPosition.GetName("Font")))
            {
                keywordsID.ToggleMenu();
            }
            return hints;
        }

        /// <summary>
        /// Shared pre-pass for group-like elements. It pushes state only when the element sets
        /// a font, paint or scale, and records that in dataMap, so ChangeDomain pops
        /// exactly what was pushed.
        /// </summary>
        private void CopyGroup(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            // The font transform, paint node and scales are gathered first, so UncheckDevice is
            // called, at most once, before any of them is applied.
            AffineTransform childNode1 = ToolboxSerializer.FormatTextFile(windowAvailable,
                                                      captionPosition.GetName("Font"));
            XmlNode bBoxChildNode =
                ToolboxSerializer.RebuildToolbar(windowAvailable,
                                                 captionPosition.GetName("PaintType"));
            // A zero XSize falls back to the Width attribute; YSize below falls back to the same
            // Width attribute.
            double filter = ToolboxSerializer.ToggleDialog(windowAvailable,
                                                             captionPosition.GetName("XSize"));
            if (filter == 0.0)
            {
                filter = ToolboxSerializer.ToggleDialog(windowAvailable,
                                                          captionPosition.GetName("Width"));
            }
            double op = ToolboxSerializer.ToggleDialog(windowAvailable,
                                                         captionPosition.GetName("YSize"));
            if (op == 0.0)
            {
                op = ToolboxSerializer.ToggleDialog(windowAvailable,
                                                          captionPosition.GetName("Width"));
            }



            // An element with no font, no paint and no non-zero scale gets no UncheckDevice call
            // and no dataMap entry, so its ChangeDomain does nothing.
            if (childNode1 != null || bBoxChildNode != null || filter != 0.0 || op != 0.0)
            {
                keywordsID.UncheckDevice();
                dataMap[windowAvailable] = true;
            }

            // Only non-zero scales are set. Example: XSize 2 with no YSize and no Width sets
            // DeleteDomain to 2 and leaves DeployEditor unset.
            if (!(filter == 0.0 && op == 0.0))
            {
                ActionAttribute resObj = new ActionAttribute();
                if (filter != 0.0)
                {
                    resObj.DeleteDomain = filter;
                }
                if (op != 0.0)
                {
                    resObj.DeployEditor = op;
                }
                keywordsID.LoadConnection(resObj);
            }

            // Applied in order: scale first, then font transform, then paint.
            if (childNode1 != null)
            {
                keywordsID.OpenStream(childNode1.A,
                              childNode1.B,
                              childNode1.C,
                              childNode1.D,
                              childNode1.E,
                              childNode1.F);
            }

            if (bBoxChildNode != null)
            {
                FormatFile(keywordsID, windowAvailable, bBoxChildNode);
            }
        }

        /// <summary>
        /// Pops only for elements that CopyGroup pushed for, keeping ToggleMenu calls equal to
        /// UncheckDevice calls.
        /// </summary>
        private void ChangeDomain(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            if (dataMap.ContainsKey(windowAvailable))
            {
                keywordsID.ToggleMenu();
                // Removing the entry means a second call for the same node does nothing, and the
                // node starts clean if it is visited again.
                bool x = dataMap.Remove(windowAvailable);
            }
        }

        /// <summary>
        /// Builds a paint shape from the children of the paint node firstCategory and hands it to
        /// DisableAddin on the surface. Only Image children, via their Filter path, and
        /// SampledFunction children, as rectangles, add to the shape; other children are ignored.
        /// </summary>
        private void FormatFile(DirectoryStream keywordsID, XmlNode windowAvailable,
                                        XmlNode firstCategory)
        {
            XmlNode lastHandler = null;

            IconInfo iconBuilder = new IconInfo();

            for (int i = 0; i < firstCategory.ChildNodes.Count; i++)
            {
                lastHandler = firstCategory.ChildNodes[i];
                if (lastHandler.Name.Value == "Image")
                {
                    string sd = null;
                    bool hasFilter = lastHandler.Attributes.TryGetValue(captionPosition.GetName("Filter"), out sd);
                    if (sd != null)
                        PrintTemplate(iconBuilder, sd);
                    
                }
                // Here W, H, C0 and C1 all default to 1, so a SampledFunction without corner
                // values still gets rounded corners of 1, capped at half of each side.
                if (lastHandler.Name.Value == "SampledFunction")
                {
                    double xCurrentPoint = ToolboxSerializer.CheckBookmark(lastHandler,
                                                                 captionPosition.GetName("HOffset"), 0);
                    double yCurrentPoint = ToolboxSerializer.CheckBookmark(lastHandler,
                                                                 captionPosition.GetName("VOffset"), 0);
                    double w = ToolboxSerializer.CheckBookmark(lastHandler,
                                                               captionPosition.GetName("W"),
                                                               1);
                    double h = ToolboxSerializer.CheckBookmark(lastHandler,
                                                               captionPosition.GetName("H"),
                                                               1);
                    double found = ToolboxSerializer.CheckBookmark(lastHandler,
                                                                    captionPosition.GetName("C0"),
                                                                    1);
                    double l = ToolboxSerializer.CheckBookmark(lastHandler,
                                                               captionPosition.GetName("C1"),
                                                               1);

                    if (w > 0 && h > 0)
                    {
                        // Example: w 10, h 4, C0 3, no C1 gives corners 3 and 1, neither over its
                        // cap of 5 or 2, passed on as 288 and 96.
                        if (found > 0 || l > 0)
                        {
                            if (found <= 0)
                            {
                                found = l;
                            }
                            if (l <= 0)
                            {
                                l = found;
                            }
                            if (found > w/2.0)
                            {
                                found = w/2.0;
                            }
                            if (l > h/2.0)
                            {
                                l = h/2.0;
                            }
                            iconBuilder.SortEmulator(xCurrentPoint, yCurrentPoint, w, h, found*96.0, l*96.0);
                        }
                        else
                        {
                            iconBuilder.DisableOutline(xCurrentPoint, yCurrentPoint, w, h);
                        }
                    }
                }
            }

            // ColorSpace on the paint node takes priority; without it the element's own ColorSpace
            // is used.
            String b2 = null;
            bool b3 = firstCategory.Attributes.TryGetValue(captionPosition.GetName("ColorSpace"), out b2);
            if (b2 == null)
                b2 = ToolboxSerializer.DisableOutline(windowAvailable,
                                                      captionPosition.GetName("ColorSpace"));
            // Only the exact value PatternColorSpace selects TextFileInfo.Shading; anything else,
            // including a missing value, selects Tiling.
            keywordsID.DisableAddin(iconBuilder, b2 == "PatternColorSpace" ? TextFileInfo.Shading : TextFileInfo.Tiling);
        }
    }
}
