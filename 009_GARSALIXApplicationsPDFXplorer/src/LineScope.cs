/*
 * Keeps a markup annotation's style, color and four-corner quads as entries in PrintProject and
 * rebuilds its appearance content whenever one of them changes. The public constructor and the
 * setters for SelectStore, ViewMenuItem, FindRegistry and UncheckStream store their entry and then
 * call CheckOutline. CheckOutline reads the style, color, quads and bounds back and writes one
 * shape per quad into a new content object. It stores that object as the appearance entry and
 * wraps it in fontCache. ResolvePackage and ViewDeployment write the style, color and points to
 * XML, and OpenMenu reads the color and points back from a node.
 */
using System;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.IccLib;
using GARSALIX.Components.PDF4NET.Core.Xml;
using GARSALIX.Components.PDF4NET.HtmlViewer;

namespace GARSALIX.Applications.PDFXplorer
{
    ///<summary>
    /// Represents a text markup annotation.
    ///</summary>    
    public class LineScope : BookmarkTable
    {
        ///<summary>
        /// Initializes a new instance of <see cref="LineScope"/>.
        ///</summary>
        public LineScope()
        {
            // Defaults: a fixed value under filterPosition, a two-number entry under
            // containerCount, and color components 1, 1, 0, which UncheckStream later reads as a
            // three-component color with bytes 255, 255, 0.
            PrintProject[ConfigDictionary.filterPosition] = ( ConfigDictionary.firstUri);
            PrintProject[ConfigDictionary.containerCount] = ( new AspectStack(new double[] { -0.5, +0.5 }));
            PrintProject[ConfigDictionary.categoryID] = ( new AspectStack(new double[] { 1.0, 1.0, 0.0 }));
            firstValues = AspectContext.myCollectionOffset;
            // Builds the appearance at once, so a new instance has one before any property is set.
            this.CheckOutline(true);
        }

        /// <summary>
        /// Wraps an existing dictionary and keeps its entries as they are; unlike the public
        /// constructor, it does not call CheckOutline, so no appearance is rebuilt here.
        /// </summary>
        internal LineScope(AddinStack properties)
            : base(properties)
        {
            firstValues = AspectContext.curBookmark;
        }

        /// <summary>
        /// The getter reads a string through GenerateDrive, with "" as the default, and maps four
        /// known strings to styles. The setter compares against the current value first, so
        /// assigning the same style again does not rebuild the appearance.
        /// </summary>
        public AssistantDictionary SelectStore
        {
            get
            {
                // messageToken is the result whenever the string matches none of the four,
                // including when it is empty.
                AssistantDictionary result = AssistantDictionary.messageToken;
                string style = PrintProject.GenerateDrive(TextFileSerializer.ShowBuilder(1991), "");
                if (style == TextFileSerializer.ShowBuilder(16729))
                {
                    result = AssistantDictionary.keywordsToken;
                }
                else if (style == TextFileSerializer.ShowBuilder(16771))
                {
                    result = AssistantDictionary.outputCache;
                }
                else if (style == TextFileSerializer.ShowBuilder(16790))
                {
                    result = AssistantDictionary.addressPosition;
                }
                else if (style == TextFileSerializer.ShowBuilder(16750))
                {
                    result = AssistantDictionary.nextValues;
                }
                return result;
            }
            set
            {
                if (value != this.SelectStore)
                {
                    // Stores a new value built from a prefix string and the enum member name, then
                    // rebuilds the appearance for the new style.
                    PrintProject[ConfigDictionary.filterPosition] = ( new ActivitySettings(TextFileSerializer.ShowBuilder(1671) + value.ToString()));
                    this.CheckOutline(true);
                }
            }
        }
        /// <summary>
        /// Setting the bounds also replaces every stored quad with a single quad made from the
        /// rectangle's corners, so an annotation with several quads is left with just one.
        /// </summary>
        internal override ToolboxTree ViewMenuItem
        {
            get
            {
                return base.ViewMenuItem;
            }
            set
            {
                base.ViewMenuItem = value;
                // Eight numbers, as corner pairs (DisposeTreeNode, GenerateOutline),
                // (AllocateQueue, GenerateOutline), (DisposeTreeNode, UncheckView),
                // (AllocateQueue, UncheckView); for example, 10, 50, 100 and 120 give 10,120,
                // 50,120, 10,100, 50,100.
                PrintProject[ConfigDictionary.captionPosition] = (
                    new AspectStack(new double[]
			    	    {
			    	        value.DisposeTreeNode, value.GenerateOutline,
                            value.AllocateQueue, value.GenerateOutline,
                            value.DisposeTreeNode, value.UncheckView,
                            value.AllocateQueue, value.UncheckView,
                        }));
                this.CheckOutline(true);
            }
        }
        /// <summary>
        /// The getter pairs the flat coordinate list into points and, when messageCollection is
        /// set, maps each point through BuildGroup. With no stored list it returns null.
        /// </summary>
        public ToolboxConverter[] FindRegistry
        {
            get
            {
                ToolboxConverter[] result = null;
                AspectStack points = PrintProject[ConfigDictionary.captionPosition] as AspectStack;
                if (points != null)
                {
                    // Integer division drops an unpaired trailing number; for example, 8 stored
                    // numbers give 4 points, and 9 also give 4.
                    result = new ToolboxConverter[points.FindForm / 2];
                    for (int index = 0; index < result.Length; index += 1)
                    {
                        result[index] = (
                            new ToolboxConverter(
                                points.DisposeSolution(2 * index),
                                points.DisposeSolution(2 * index + 1))
                            );
                    }
                }
                // Without messageCollection the points come back as stored, unmapped.
                if (messageCollection != null && result != null)
                {
                    for (int i = 0; i < result.Length; i += 1)
                    {
                        result[i] = ( messageCollection.BuildGroup(result[i]));
                    }
                }
                return result;
            }
            set
            {
                // The setter needs a non-null array, a messageCollection for the mapping, and an
                // even number of points.
                if (value == null)
                {
                    throw (new ArgumentNullException(TextFileSerializer.ShowBuilder(30891)));
                }
                if (messageCollection == null)
                {
                    throw (new ArgumentException(TextFileSerializer.ShowBuilder(579239)));
                }
                // This checks the point count, not the number count, so 2 points pass even though
                // they are fewer than the 4 corners of one quad.
                if (value.Length % 2 > 0)
                {
                    throw (new ArgumentException(TextFileSerializer.ShowBuilder(579411)));
                }
                ToolboxConverter bounds;
                // Sentinels let the first point set all four edges. With an empty array the loop
                // never runs, and the stored box keeps these extreme values.
                double left = double.MaxValue;
                double right = double.MinValue;
                double top = double.MaxValue;
                double bottom = double.MinValue;
                AspectStack list = new AspectStack();
                for (int i = 0; i < value.Length; i += 1)
                {
                    // Each point is mapped through EditReference before it is stored; the getter
                    // applies BuildGroup when reading back.
                    bounds = messageCollection.EditReference(value[i]);
                    if (bounds.DisposeTreeNode < left)
                    {
                        left = bounds.DisposeTreeNode;
                    }
                    if (bounds.DisposeTreeNode > right)
                    {
                        right = bounds.DisposeTreeNode;
                    }
                    if (bounds.UncheckView < top)
                    {
                        top = bounds.UncheckView;
                    }
                    if (bounds.UncheckView > bottom)
                    {
                        bottom = bounds.UncheckView;
                    }
                    // Stored flat as x then y, the layout that the getter, CheckOutline and
                    // ViewDeployment all read.
                    list.DisposeActivity( (new LineTable(bounds.DisposeTreeNode)));
                    list.DisposeActivity(( new LineTable(bounds.UncheckView)));
                }
                PrintProject[ConfigDictionary.captionPosition] = (( list));
                // Ordered left, top, right, bottom, with top the smallest y; for example, points
                // (10,20) and (30,5) give 10, 5, 30, 20.
                PrintProject[ConfigDictionary.containerCount] = (( new AspectStack(new double[] { left, top, right, bottom })));
                this.CheckOutline(true);
            }
        }
        /// <summary>
        /// The getter chooses the color type by component count: 1 gives DomainResolver, 3 gives
        /// LineTree and 4 gives AssemblyConverter. Any other count, or no entry, gives null.
        /// </summary>
        public ReferenceTable UncheckStream
        {
            get
            {
                ReferenceTable result = null;
                AspectStack components = PrintProject[ConfigDictionary.categoryID] as AspectStack;
                if (components != null)
                {
                    double[] values = components.OrderFunction();
                    switch (values.Length)
                    {
                        case 3:
                            {
                                // Each component in 0..1 becomes a byte by scaling and rounding
                                // half up; for example, 0.5 gives 127.5 + 0.5 = 128, and 1.0 gives
                                // 255.5, truncated to 255.
                                result = new LineTree(
                                    (byte)(255.0 * values[0] + 0.5),
                                    (byte)(255.0 * values[1] + 0.5),
                                    (byte)(255.0 * values[2] + 0.5)
                                    );
                                break;
                            }
                        case 1:
                            {
                                result = new DomainResolver(values[0]);
                                break;
                            }
                        case 4:
                            {
                                result = new AssemblyConverter(values[0], values[1], values[2], values[3]);
                                break;
                            }
                    };
                }
                return result;
            }
            set
            {
                if (value != null)
                {
                    // Only gray, RGB and CMYK colors are accepted; any other color space throws
                    // before anything is stored.
                    if ((value.CloneWindow.AllocateProject != ReferenceCollection.Gray)
                        && (value.CloneWindow.AllocateProject != ReferenceCollection.Rgb)
                        && (value.CloneWindow.AllocateProject != ReferenceCollection.Cmyk))
                    {
                        throw (new ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(579524), TextFileSerializer.ShowBuilder(579555)));
                    }
                    double[] components = value.SplitImage;
                    PrintProject[ConfigDictionary.categoryID] = ( new AspectStack(components));
                }
                else
                {
                    // Null clears the color entry. CheckOutline then finds no color and draws no
                    // shape.
                    PrintProject[ConfigDictionary.categoryID] = null;
                }
                this.CheckOutline(true);
            }
        }
        /// <summary>
        /// Does nothing while sessionHandle is set. Otherwise it builds a fresh appearance
        /// dictionary with resources and a graphics state, sizes it from the bounds and rotation,
        /// writes the style's shapes into a new content object, and replaces the stored appearance
        /// and fontCache.
        /// </summary>
        internal override void CheckOutline(bool refresh)
        {
            if (sessionHandle)
            {
                return;
            }
            ToolboxCollection appearance = new ToolboxCollection();
            appearance[ConfigDictionary.childTimer] = ( ConfigDictionary.nextUrl);
            appearance[ConfigDictionary.filterPosition] = ( ConfigDictionary.parentLine);
            appearance[ConfigDictionary.previousFont] = ( new LineTable(1.0));
            AspectStack procSet = new AspectStack();
            procSet.DisposeActivity( ConfigDictionary.parentFilter);
            AddinStack resources = new AddinStack();
            resources[ConfigDictionary.colorAvailable] = ( procSet);
            PathEditor graphicsState = new PathEditor();
            graphicsState[ConfigDictionary.childTimer] = ( ConfigDictionary.rootKeywords);
            // The DeleteEditor value goes under two graphics-state keys only when it is below 1.0.
            // At 1.0 or above, neither entry is written.
            if (DeleteEditor < 1.0)
            {
                graphicsState[ConfigDictionary.categorySet] = ( new LineTable(DeleteEditor));
                graphicsState[ConfigDictionary.firstReason] = ( new LineTable(DeleteEditor));
            }
            graphicsState[ConfigDictionary.cancelInitialized] = ( ConfigDictionary.managerID);
            AddinStack graphicsStates = new AddinStack();
            graphicsStates[TextFileSerializer.ShowBuilder(579640)] = ( graphicsState);
            resources[ConfigDictionary.rootKeywords] = ( graphicsStates);
            string initialContent = TextFileSerializer.ShowBuilder(579649);
            appearance[ConfigDictionary.idCollection] = ( resources);
            ToolboxTree boundsTree = this.ViewMenuItem;
            double width = boundsTree.UnregisterPage;
            double height = boundsTree.LoadMenu;
            int rotation = HideDockingPane;
            // For these three rotation values width and height trade places; for example, bounds
            // 100 wide and 20 high are stored as size 20, 100.
            if ((rotation == ValueAssets.FilterMenuItem)
                || (rotation == ValueAssets.LoadEmulator)
                || (rotation == ValueAssets.SettingAction))
            {
                width = boundsTree.LoadMenu;
                height = boundsTree.UnregisterPage;
            }
            double[] size = new double[]
                                	{
                                	    width, height
                                	};
            appearance[ConfigDictionary.uriInstance] = ( new AspectStack(size));
            // The matrix is derived from the possibly swapped size together with the rotation.
            double[] matrix = AspectTable.DisposeTreeNode(size, rotation);
            appearance[ConfigDictionary.userDataList] = ( new AspectStack(matrix));
            appearance.ResolveAction = ( new ServerLoader());
            ClientInvoker.ShowBuilder(appearance.ResolveAction, initialContent);
            // The color is read before drawing. If it is null, the content holds only the initial
            // string and no shape.
            ReferenceTable color = this.UncheckStream;
            AspectStack quadPoints = PrintProject[ConfigDictionary.captionPosition] as AspectStack;
            double[] points = null;
            int count = 0;
            double left = 0.0;
            double top = 0.0;
            // Quad points are made relative to the bounds' DisposeTreeNode and UncheckView; for
            // example, bounds at 100, 200 turn point (110, 215) into (10, 15).
            if (quadPoints != null)
            {
                points = quadPoints.OrderFunction();
                // Every quad has eight numbers, four x,y corners. Drawing starts at y = 0, so
                // every quad is drawn, and count must be above 0 before any quad is used.
                count = points.Length / 8;
                ToolboxTree boundsTree2 = this.ViewMenuItem;
                left = boundsTree2.DisposeTreeNode;
                top = boundsTree2.UncheckView;
            }
            if (color != null)
            {
                // Registers the color and gets the index that each style branch passes to
                // CopyEmulator with its own mode number.
                int colorIndex = color.AddProject(filterID, 4);
                switch (this.SelectStore)
                {
                    // For each quad, the four corners are emitted in stored order, with one string
                    // after the first corner, another after the second and third, and a closing
                    // string after the last. Without quads, one entry covering width by height is
                    // emitted.
                    case AssistantDictionary.nextValues:
                        {
                            ClientInvoker.CopyEmulator(appearance.ResolveAction, filterID, 1, colorIndex, false);
                            if (count > 0)
                            {
                                for (int y = 0; y < count; ++y)
                                {
                                    int j = y * 8;
                                    ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
								                                    	{
								                                    	    points[j] - left,
								                                    	    points[j + 1] - top,
								                                    	});
                                    ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(559400));
                                    ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
								                                    	{
								                                    	    points[j + 2] - left,
								                                    	    points[j + 3] - top,
								                                    	});
                                    ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(559395));
                                    ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
								                                    	{
								                                    	    points[j + 4] - left,
								                                    	    points[j + 5] - top,
								                                    	});
                                    ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(559395));
                                    ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
								                                    	{
								                                    	    points[j + 6] - left,
								                                    	    points[j + 7] - top,
								                                    	});
                                    ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(579668));
                                }
                            }
                            else
                            {
                                ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(579683));
                                ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
								                                	{
								                                	    width,
								                                	    height,
								                                	});
                                ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(579692));
                            }
                            break;
                        }
                    // Writes an extra string before the color. Then, for each quad, it draws a
                    // segment from corner 0 (numbers 0,1) to corner 3 (numbers 6,7), with both y
                    // values raised by 1.0; for example, corner (10, 20) at bounds 0, 0 becomes
                    // (10, 21).
                    case AssistantDictionary.keywordsToken:
                        ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(579701));
                        ClientInvoker.CopyEmulator(appearance.ResolveAction, filterID, 2, colorIndex, false);
                        if (count > 0)
                        {
                            for (int y = 0; y < count; ++y)
                            {
                                int j = y * 8;
                                ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
							                                	{
							                                	    points[j + 0] - left,
							                                	    points[j + 1] + 1.0 - top,
							                                	});
                                ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(559400));
                                ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
							                                	{
							                                	    points[j + 6] - left,
							                                	    points[j + 7] + 1.0 - top,
							                                	});
                                ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(579710));
                            }
                        }
                        else
                        {
                            // Without quads, only the width is passed, between two fixed strings.
                            ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(579721));
                            ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
							                                	{
							                                	    width,
							                                	});
                            ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(579738));
                        }
                        break;
                    // Draws, for each quad, a segment from the midpoint of corners 0 and 1 to the
                    // midpoint of corners 2 and 3; for example, corners (0,0), (0,10), (50,0),
                    // (50,10) give a segment from (0,5) to (50,5).
                    case AssistantDictionary.outputCache:
                        ClientInvoker.CopyEmulator(appearance.ResolveAction, filterID, 4, colorIndex, false);
                        if (count > 0)
                        {
                            for (int y = 0; y < count; ++y)
                            {
                                int j = y * 8;
                                double startX = (points[j + 0] + points[j + 2]) / 2.0 - left;
                                double startY = (points[j + 1] + points[j + 3]) / 2.0 - top;
                                double endX = (points[j + 4] + points[j + 6]) / 2.0 - left;
                                double endY = (points[j + 5] + points[j + 7]) / 2.0 - top;
                                ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
							                                	{
							                                	    startX, startY,
							                                	});
                                ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(559400));
                                ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
							                                	{
							                                	    endX, endY,
							                                	});
                                ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(579710));
                            }
                        }
                        else
                        {
                            // Without quads, the segment runs at half the height, with height / 2
                            // passed alone first and then width, height / 2.
                            ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(579753));
                            ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
							                                	{
							                                	    height / 2,
							                                	});
                            ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(559400));
                            ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
							                                	{
							                                	    width,
							                                	    height / 2
							                                	});
                            ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(579758));
                        }
                        break;
                    // Uses only the first two corners of each quad. When they share a y value it
                    // draws a zigzag; otherwise it draws one straight segment between them.
                    case AssistantDictionary.addressPosition:
                        ClientInvoker.CopyEmulator(appearance.ResolveAction, filterID, 3, colorIndex, false);
                        if (count > 0)
                        {
                            for (int y = 0; y < count; ++y)
                            {
                                int j = y * 8;
                                double startX = points[j + 0] - left;
                                double startY = points[j + 1] - top;
                                double endX = points[j + 2] - left;
                                double endY = points[j + 3] - top;
                                if (startY == endY)
                                {
                                    ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
								                                    	{
								                                    	    startX, startY,
								                                    	});
                                    ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(559471));
                                    bool raised = false;
                                    // The zigzag advances 0.1 in x and alternates y between startY
                                    // and startY + 0.1; for example, a width of 0.35 gives offsets
                                    // 0.1, 0.2 and 0.3 at heights 0, 0.1 and 0.
                                    double step = 0.1;
                                    // The loop runs across the whole appearance width, not the
                                    // segment length, so a 200-wide appearance emits about 2000
                                    // points per quad.
                                    for (double offset = step; offset < width; offset += step)
                                    {
                                        ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
									                                    	{
									                                    	    startX + offset,
									                                    	    startY + (raised ? step : 0.0),
									                                    	});
                                        ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(559395));
                                        raised = (!raised);
                                    }
                                    ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(579767));
                                }
                                else
                                {
                                    ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
								                                    	{
								                                    	    startX, startY,
								                                    	});
                                    ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(559400));
                                    ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
								                                    	{
								                                    	    endX, endY,
								                                    	});
                                    ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(579710));
                                }
                            }
                        }
                        else
                        {
                            // Without quads, the same zigzag starts at the origin and runs across
                            // the full width.
                            ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(579774));
                            bool raised = false;
                            double step = 0.1;
                            for (double offset = step; offset < width; offset += step)
                            {
                                ClientInvoker.DisposeTreeNode(appearance.ResolveAction, new double[]
							                                	{
							                                	    offset,
							                                	    (raised ? step : 0.0),
							                                	});
                                ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(559395));
                                raised = (!raised);
                            }
                            ClientInvoker.ShowBuilder(appearance.ResolveAction, TextFileSerializer.ShowBuilder(348254));
                        }
                        break;
                };
            }
            // The content object is passed through EmulatorTree.LoadMenu, and the object returned
            // is the one stored.
            appearance.ResolveAction = EmulatorTree.LoadMenu(appearance.ResolveAction);
            appearance[ConfigDictionary.lastData] = ( ConfigDictionary.lastMessage);
            AddinStack appearances = new AddinStack();
            appearances[ConfigDictionary.uriList] = ( appearance);
            // A new one-entry dictionary replaces the previous appearance entry, and fontCache
            // wraps the same appearance.
            PrintProject[ConfigDictionary.firstNode] = ( appearances);
            this.fontCache = new PaneInfo(appearance);
        }
        /// <summary>
        /// The element name is the lower-cased style name; for example, keywordsToken gives
        /// "keywordstoken".
        /// </summary>
        protected override bool ResolvePackage(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement(SelectStore.ToString().ToLower());
            return true;
        }
        /// <summary>
        /// Writes the base attributes first, then the color string when there is one, then every
        /// stored coordinate in one attribute.
        /// </summary>
        protected override void ViewDeployment(System.Xml.XmlWriter writer)
        {
            base.ViewDeployment(writer);
            ReferenceTable color = UncheckStream;
            if (color != null)
            {
                writer.WriteAttributeString(TextFileSerializer.ShowBuilder(549868), color.IncreaseComponent().InsertPciture());
            }
            AspectStack quadPoints = PrintProject[ConfigDictionary.captionPosition] as AspectStack;
            if (quadPoints != null)
            {
                double[] points = quadPoints.OrderFunction();
                System.Text.StringBuilder pointsText = new System.Text.StringBuilder();
                for (int index = 0; index < points.Length; index += 1)
                {
                    // Each number is formatted with the invariant culture. OpenMenu splits this
                    // attribute on spaces, so the two formats must agree.
                    pointsText.AppendFormat(CultureInfo.InvariantCulture, TextFileSerializer.ShowBuilder(549900),
                                                   points[index]);
                }
                writer.WriteAttributeString(TextFileSerializer.ShowBuilder(579787), pointsText.ToString());
            }
        }
        internal override void OpenMenu(XmlNode node, XmlNameCache nameCache)
        {
            // The base attributes are read first, before this class reads its own.
            base.OpenMenu(node, nameCache);
            string str;
            if (node.Attributes.TryGetValue(nameCache.GetName(TextFileSerializer.ShowBuilder(549868)), out str))
            {
                // Assigning through the UncheckStream setter rebuilds the appearance, and it
                // throws if the parsed color is not gray, RGB or CMYK.
                UncheckStream = ( LineTree.FindAspect(str));
            }
            string value;
            if (node.Attributes.TryGetValue(nameCache.GetName(TextFileSerializer.ShowBuilder(579787)), out value))
            {
                // Empty entries are dropped, so repeated spaces do not create extra numbers.
                string[] bounds = value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                double[] ptDevice = new double[bounds.Length];
                for (int i = 0; i < bounds.Length; i += 1)
                {
                    // A number that fails to parse is left as 0; for example, "10 20 abc 40" gives
                    // 10, 20, 0, 40.
                    double.TryParse(bounds[i], NumberStyles.Float, CultureInfo.InvariantCulture, out ptDevice[i]);
                }
                double left = double.MaxValue;
                double right = double.MinValue;
                double top = double.MaxValue;
                double bottom = double.MinValue;
                AspectStack list = new AspectStack();
                for (int i = 0; i < ptDevice.Length; i += 1)
                {
                    // Even positions are x values and odd positions are y values, the same layout
                    // the FindRegistry setter stores.
                    if ((i % 2) == 0)
                    {
                        // x
                        if (ptDevice[i] < left)
                        {
                            left = ptDevice[i];
                        }
                        if (ptDevice[i] > right)
                        {
                            right = ptDevice[i];
                        }
                    }
                    else
                    {
                        // y
                        if (ptDevice[i] < top)
                        {
                            top = ptDevice[i];
                        }
                        if (ptDevice[i] > bottom)
                        {
                            bottom = ptDevice[i];
                        }
                    }
                    list.DisposeActivity( (new LineTable(ptDevice[i])));
                }
                // The points are stored as read: they are not mapped through EditReference, an odd
                // count is not rejected, and no appearance rebuild is started here.
                PrintProject[ConfigDictionary.captionPosition] = (( list));
                PrintProject[ConfigDictionary.containerCount] = (( new AspectStack(new double[] { left, top, right, bottom })));
            }
        }
    }
}
