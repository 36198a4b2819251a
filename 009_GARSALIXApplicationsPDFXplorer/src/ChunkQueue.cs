/*
 * Models a set of drawable objects and rebuilds the drawing content of one kind of them. Read-only
 * collection wrappers hold entries, shape records and point lists. Each EditorSettings subclass
 * reports a bounding rectangle through AttachWindow and a text form through ToString, and the base
 * class resolves a related entry lazily in SelectStore. EditorQueue keeps its level in the
 * CloseAddin dictionary and calls DeployFile after its default construction and after each level
 * change. DeployFile builds a nested descriptor, draws the stored point list through a
 * ToolbarResolver and stores the result back in CloseAddin. Loading from XML sends the level
 * through the same clamping setter, so a loaded object is rebuilt too.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class FormContext
	{
		private OptionsCollection _padding;
		private DiskQueue _rasterBuffer;
		private bool _autoCopyToClipboard;
		private bool _autoExpandFragment;
		private bool _autoFocus;

		/// <summary>
		/// The default constructor sets two flags to false, and the third keeps the bool default of
		/// false, so every flag starts off; the OptionsCollection overload chains here before
		/// storing its argument.
		/// </summary>
		public FormContext() {
			this._autoCopyToClipboard = false;
			this._autoExpandFragment = false;
		}

		public FormContext(OptionsCollection colors) : this() {
			this._padding = colors;
		}

		public OptionsCollection AllocateMenu { 
			get { return _padding; }
			set { _padding = value; }
		}

		internal DiskQueue GenerateLine {
			get { return _rasterBuffer; }
			set { _rasterBuffer = value; }
		}

		public bool ReplaceFunction {
			get { return _autoCopyToClipboard; }
			set { _autoCopyToClipboard = value; }
		}

		public bool ResolveControl {
			get { return _autoExpandFragment; }
			set { _autoExpandFragment = value; }
		}

		public bool AddPage {
			get { return _autoFocus; }
			set { _autoFocus = value; }
		}
	}

	public sealed class StoreQueue : System.Collections.ObjectModel.ReadOnlyCollection<ConnectionDictionary>
	{
		/// <summary>
		/// Wraps the given list without copying it, so later changes to that list show through;
		/// only code in this assembly can create one.
		/// </summary>
		internal StoreQueue(System.Collections.Generic.IList<ConnectionDictionary> colors) : base(colors) {
		}
	}

	public sealed class ContextDesigner : System.Collections.ObjectModel.ReadOnlyCollection<AssistantInvoker>
	{
		internal ContextDesigner(System.Collections.Generic.IList<AssistantInvoker> colors) : base(colors) {
		}

		/// <summary>
		/// Items is the wrapped list, so this insert and the removal below change a collection that
		/// outside callers see as read-only; on a fixed-size list such as an array both throw
		/// NotSupportedException.
		/// </summary>
		internal void DisconnectBookmark(int point, AssistantInvoker value) {
			Items.Insert(point, value);
		}

		internal void FindCondition(int pageCount) {
			Items.RemoveAt(pageCount);
		}
	}

	public class BitmapScope
	{
		private string _name;
		private StoreQueue _details;

		internal BitmapScope(string colors) {
			this._name = colors;
		}

		public string ProcessOutline {
			get { return this._name; }
		}

		public StoreQueue DetachSolution {
			get { return this._details; }
			internal set { this._details = value; }
		}

		/// <summary>
		/// Takes two points from entries at fixed positions near the start and two from entries
		/// counted back from the end, then returns the axis-aligned box around them as origin plus
		/// width and height. For points (1,5), (4,2), (3,7) and (0,3) the minimums are x 0 and y 2
		/// and the maximums x 4 and y 7, giving (0, 2, 4, 5). DetachSolution must be set and hold
		/// enough entries, or the indexing throws.
		/// </summary>
		public OptionsCollection AllocateStub {
			get {
				EditorAttribute firstPoint = this.DetachSolution[FileStream.ProcessOutline(2408930)].SaveClient[FileStream.ProcessOutline(2408934)];
				EditorAttribute secondPoint = this.DetachSolution[FileStream.ProcessOutline(2408938)].SaveClient[FileStream.ProcessOutline(2408942)];
				EditorAttribute thirdPoint = this.DetachSolution[this.DetachSolution.Count - FileStream.ProcessOutline(2408946)].SaveClient[FileStream.ProcessOutline(2408950)];
				EditorAttribute fourthPoint = this.DetachSolution[this.DetachSolution.Count - FileStream.ProcessOutline(2408954)].SaveClient[FileStream.ProcessOutline(2408958)];

				double x1 = System.Math.Min(System.Math.Min(firstPoint.ProcessOutline, thirdPoint.ProcessOutline), System.Math.Min(fourthPoint.ProcessOutline, secondPoint.ProcessOutline));
				double y1 = System.Math.Min(System.Math.Min(firstPoint.DetachSolution, thirdPoint.DetachSolution), System.Math.Min(fourthPoint.DetachSolution, secondPoint.DetachSolution));
				double x2 = System.Math.Max(System.Math.Max(firstPoint.ProcessOutline, thirdPoint.ProcessOutline), System.Math.Max(fourthPoint.ProcessOutline, secondPoint.ProcessOutline));
				double y2 = System.Math.Max(System.Math.Max(firstPoint.DetachSolution, thirdPoint.DetachSolution), System.Math.Max(fourthPoint.DetachSolution, secondPoint.DetachSolution));

				return new OptionsCollection(x1, y1, x2 - x1, y2 - y1);
			}
		}

		public override string ToString() {
			return this._name;
		}
	}

	public sealed class CommandService : System.Collections.ObjectModel.ReadOnlyCollection<QueueCollection>
	{
		internal CommandService(System.Collections.Generic.IList<QueueCollection> colors) : base(colors) {
		}
	}

	public class ResourceToken : EditorSettings
	{
		private string _csvText;
		private double _leftWidth;
		private double _topHeight;
		private ConfigTable _textItem;
		private EditorAttribute[] _path;
		private AspectEditor _listViewItem;

		/// <summary>
		/// Sets the object kind through the protected base field; the bounding rectangle below is
		/// derived from the point array by DialogSet.ProcessOutline, so DisconnectBitmap must be
		/// set before AttachWindow is read.
		/// </summary>
		internal ResourceToken(ActionLayout colors) : base(colors) {
			this.fontAvailable = MenuSite.Text;
		}

		public string ReplaceWindow {
			get { return this._csvText; }
			internal set { this._csvText = value; }
		}

		public double InsertGroup {
			get { return this._leftWidth; }
			internal set { this._leftWidth = value; }
		}

		public double IncreaseStub {
			get { return this._topHeight; }
			internal set { this._topHeight = value; }
		}

		public ConfigTable RegisterSymbol {
			get { return this._textItem; }
			internal set { this._textItem = value; }
		}

		public EditorAttribute[] DisconnectBitmap {
			get { return this._path; }
			internal set { this._path = value; }
		}

		public AspectEditor RebuildMethod {
			get { return this._listViewItem; }
			internal set { this._listViewItem = value; }
		}

		public override OptionsCollection AttachWindow {
			get { return DialogSet.ProcessOutline(this._path); }
		}
	}

	public class AssemblyType
	{
		private QueueInfo _schemaType;
		private EditorAttribute[] _points;

		internal AssemblyType(QueueInfo colors) {
			this._schemaType = colors;
		}

		/// <summary>
		/// Each point is rebuilt from its two coordinates, so editing the copy's points leaves the
		/// source untouched; a source without points gives a copy whose points stay null.
		/// </summary>
		public AssemblyType(AssemblyType colors) {
			this._schemaType = colors.ProcessOutline;
			if (colors.DetachSolution != null) {
				this._points = new EditorAttribute[colors.DetachSolution.Length];
				for (int counter = 0; counter < this._points.Length; counter++) {
					this._points[counter] = new EditorAttribute(colors.DetachSolution[counter].ProcessOutline, colors.DetachSolution[counter].DetachSolution);
				}
			}
		}

		public QueueInfo ProcessOutline {
			get { return this._schemaType; }
		}

		public EditorAttribute[] DetachSolution {
			get { return this._points; }
			internal set { this._points = value; }
		}

		/// <summary>
		/// Formats with the invariant culture so decimal separators do not change with locale. Each
		/// case reads a fixed set of entries from _points, so the array must hold enough points for
		/// its kind or the indexing throws. The text case passes one difference in x and one in y
		/// after the first pair, the Free kind uses a fixed string, and a kind that no case matches
		/// returns null.
		/// </summary>
		public override string ToString() {
			string bufferText = null;
			switch (this._schemaType) {
				case QueueInfo.Rectangle:
					bufferText = string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(547250), this._points[FileStream.ProcessOutline(2409082)].ProcessOutline, this._points[FileStream.ProcessOutline(2409090)].DetachSolution);
					break;
				case QueueInfo.Ellipse:
					bufferText = string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(547305), this._points[FileStream.ProcessOutline(2409102)].ProcessOutline, this._points[FileStream.ProcessOutline(2409110)].DetachSolution);
					break;
				case QueueInfo.Text:
					bufferText = string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(547360), this._points[FileStream.ProcessOutline(2409122)].ProcessOutline, this._points[FileStream.ProcessOutline(2409130)].DetachSolution, this._points[FileStream.ProcessOutline(2409138)].ProcessOutline - this._points[FileStream.ProcessOutline(2409142)].ProcessOutline, this._points[FileStream.ProcessOutline(2409150)].DetachSolution - this._points[FileStream.ProcessOutline(2409154)].DetachSolution);
					break;
				case QueueInfo.Triangle:
					bufferText = string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(547469), this._points[FileStream.ProcessOutline(2409166)].ProcessOutline, this._points[FileStream.ProcessOutline(2409174)].DetachSolution, this._points[FileStream.ProcessOutline(2409182)].ProcessOutline, this._points[FileStream.ProcessOutline(2409190)].DetachSolution, this._points[FileStream.ProcessOutline(2409198)].ProcessOutline, this._points[FileStream.ProcessOutline(2409206)].DetachSolution);
					break;
				case QueueInfo.Arrow:
					bufferText = string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(547629), this._points[FileStream.ProcessOutline(2409218)].ProcessOutline, this._points[FileStream.ProcessOutline(2409226)].DetachSolution, this._points[FileStream.ProcessOutline(2409234)].ProcessOutline, this._points[FileStream.ProcessOutline(2409242)].DetachSolution);
					break;
				case QueueInfo.Line:
					bufferText = string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(547736), this._points[FileStream.ProcessOutline(2409254)].ProcessOutline, this._points[FileStream.ProcessOutline(2409262)].DetachSolution, this._points[FileStream.ProcessOutline(2409270)].ProcessOutline, this._points[FileStream.ProcessOutline(2409278)].DetachSolution);
					break;
				case QueueInfo.Free:
					bufferText = DeploymentProvider.FindCondition(345378);
					break;
			}
			return bufferText;
		}
	}

	public class ViewTree : System.Collections.ObjectModel.ReadOnlyCollection<AssemblyType>
	{
		public ViewTree(System.Collections.Generic.IList<AssemblyType> colors) : base(colors) {
		}
	}

	public class EditorTable : EditorSettings
	{
		private ViewTree _children;
		private ProjectEditor _items;
		private PartitionService _scripts;
		private ReferenceStream _text;
		private bool _autoCloseTag;

		public EditorTable(ActionLayout colors) : base(colors) {
		}

		public ViewTree UnregisterForm {
			get { return this._children; }
			set { this._children = value; }
		}

		public ProjectEditor DisableDisk {
			get { return this._items; }
			internal set { this._items = value; }
		}

		public PartitionService PrintNode {
			get { return this._scripts; }
			internal set { this._scripts = value; }
		}

		public ReferenceStream OpenPartition {
			get { return this._text; }
			internal set { this._text = value; }
		}

		public bool SortOutline {
			get { return this._autoCloseTag; }
			internal set { this._autoCloseTag = value; }
		}

		public override OptionsCollection AttachWindow {
			// Seeds the box from fixed values, widens it over every point of every child that has
			// points, then grows it by the PrintNode share when one is set. _children must not be
			// null, or reading Count throws.
			get {
				// bounding box
				double x1 = FileStream.AllocateMenu(2409290);
				double y1 = FileStream.AllocateMenu(2409298);
				double x2 = FileStream.AllocateMenu(2409306);
				double y2 = FileStream.AllocateMenu(2409314);

				// With no children, or with only one child that has no points, all four edges take
				// the same value, so the result has zero width and height.
				if (this._children.Count == 0 || (this._children.Count == 1 && this._children[0].DetachSolution == null)) {
					// default size
					x1 = y1 = x2 = y2 = FileStream.AllocateMenu(2409338);
				} else {
					for (int i = 0; i < this._children.Count; i++) {
						EditorAttribute[] pts = this._children[i].DetachSolution;
						// Children without points are skipped; when none of them has points, the
						// seeded values stay as they are.
						if (pts != null) {
							for (int j = 0; j < pts.Length; j++) {
								if (x1 > pts[j].ProcessOutline) x1 = pts[j].ProcessOutline;
								if (y1 > pts[j].DetachSolution) y1 = pts[j].DetachSolution;

								if (x2 < pts[j].ProcessOutline) x2 = pts[j].ProcessOutline;
								if (y2 < pts[j].DetachSolution) y2 = pts[j].DetachSolution;
							}
						}
					}
				}

				// with halo
				if (this._scripts != null) {
					// Left and top move down while right and bottom move up, so the box grows on
					// every side; when PrintNode is null nothing is added.
					x1 -= this._scripts.AddPage / FileStream.AllocateMenu(2409362);
					y1 -= this._scripts.AddPage / FileStream.AllocateMenu(2409370);
					x2 += this._scripts.AddPage / FileStream.AllocateMenu(2409378);
					y2 += this._scripts.AddPage / FileStream.AllocateMenu(2409386);
				}

				return new OptionsCollection(x1, y1, x2 - x1, y2 - y1);
			}
		}

		public override string ToString() {
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			// Each child's text gets a separator after it, including the last one; an empty list
			// gives an empty string.
			for (int i = 0; i < this._children.Count; i++) {
				result.Append(this._children[i].ToString() + DeploymentProvider.FindCondition(415326));
			}
			return result.ToString();
		}
	}

	public class GroupTree : EditorSettings
	{
		private ConnectionDictionary _lists;
		private OptionsSet _parent;
		private double _activeTag;
		private double _rowTag;
		private double _customizedText;
		private double _customizedMessage;
		private double _addItemText;
		private TextFileLayout _activeUserData;
		private string _addItemValue;
		private MethodStack _customizedTag;

		/// <summary>
		/// AttachWindow reads SaveClient from the stored entry, so that entry must not be null
		/// there, while ToString handles a null entry by returning an empty string.
		/// </summary>
		internal GroupTree(ConnectionDictionary colors, ActionLayout points) : base(points) {
			this._lists = colors;
			this.fontAvailable = MenuSite.Object;
		}

		public ConnectionDictionary RemoveReference {
			get { return this._lists; }
		}

		public OptionsSet UnregisterLine {
			get { return this._parent; }
			internal set { this._parent = value; }
		}

		public double ReplaceGroup {
			get { return this._activeTag; }
			internal set { this._activeTag = value; }
		}

		public double ReducePath {
			get { return this._rowTag; }
			internal set { this._rowTag = value; }
		}

		public double UpdateTextFile {
			get { return this._customizedText; }
			internal set { this._customizedText = value; }
		}

		public double ResolveGroup {
			get { return this._customizedMessage; }
			internal set { this._customizedMessage = value; }
		}

		public double RemoveTreeNode {
			get { return this._addItemText; }
			internal set { this._addItemText = value; }
		}

		public TextFileLayout EditProcess {
			get { return this._activeUserData; }
			internal set { this._activeUserData = value; }
		}

		public override OptionsCollection AttachWindow {
			get { return DialogSet.ProcessOutline(this._lists.SaveClient); }
		}

		public string CloneQueue {
			get { return this._addItemValue; }
			set { this._addItemValue = value; }
		}

		public MethodStack GeneratePlugin {
			get { return this._customizedTag; }
			set { this._customizedTag = value; }
		}

		public override string ToString() {
			return this._lists != null ? this._lists.ToString() : "";
		}
	}

	public abstract class EditorSettings
	{
		protected ActionLayout userDataPosition;
		protected MenuSite fontAvailable;
		private TextFileLayout namesAvailable;
		private BuilderEventArgs _customizedFont;
		private int _addItemFont;
		private BuilderCollection _mapFont;
		private ConditionManager _addItemImage;

		/// <summary>
		/// Keeps the layout that SelectStore later climbs to find the top-level DialogFactory; the
		/// element index starts from a constant and can be changed through IncreaseControl.
		/// </summary>
		internal EditorSettings(ActionLayout colors) {
			this.userDataPosition = colors;
			this._addItemFont = FileStream.ProcessOutline(2409430);
		}

		public MenuSite InsertFile {
			get { return this.fontAvailable; }
		}

		public TextFileLayout DisableQueue {
			get { return this.namesAvailable; }
			internal set { this.namesAvailable = value; }
		}

		public virtual OptionsCollection AttachWindow {
			get {
				return new OptionsCollection();
			}
		}

		public BuilderEventArgs LoadGroup {
			get { return this._customizedFont; }
			internal set { this._customizedFont = value; }
		}

		public int IncreaseControl {
			get { return this._addItemFont; }
			internal set { this._addItemFont = value; }
		}

		public BuilderCollection SelectStore {
			// Climbs the BatchBuild chain to the top layout and uses it as a DialogFactory. It
			// then looks up the item for this layout's DisposeOptions, narrows it to the element
			// at IncreaseControl when the item is an AspectFactory with that index in range, and
			// looks that entry up in ReplaceGroup. A missing schema or descriptor, or a zero
			// DisposeOptions, leaves the result null.
			get {
				if (this._mapFont == null) {
					ActionLayout groupTree = this.userDataPosition;
					while (groupTree.BatchBuild != null) {
						groupTree = groupTree.BatchBuild;
					}

					DialogFactory glDiagramDocument = groupTree as DialogFactory;
					StubTable schema = glDiagramDocument.ListClient.CloseCondition;
					if (schema != null) {
						int wrapLevel = this.userDataPosition.DisposeOptions;
						StoreContext descriptor = schema.DetachEmulator;
						if (descriptor != null && wrapLevel != 0) {
							ServerCollection item = descriptor.AllocateStub(wrapLevel);
							MethodStack editor = item as MethodStack;
							AspectFactory table = item as AspectFactory;

							if (table != null && this._addItemFont >= 0 && this._addItemFont < table.GeneratePlugin) {
								editor = table[this._addItemFont] as MethodStack;
							}

							if (editor != null) {
								// TryGetValue writes null when the key is missing, so a failed
								// lookup is not cached and the whole search runs again on the next
								// read.
								glDiagramDocument.ListClient.ReplaceGroup.TryGetValue(editor, out this._mapFont);
							}
						}
					}
				}
				return this._mapFont;
			}
		}

		public ConditionManager ReplaceDevice {
			get { return this._addItemImage; }
			internal set { this._addItemImage = value; }
		}
	}

	/// <summary>
	/// Plain value holder with no logic; its internal setters let only this assembly change every
	/// member except AttachControl.
	/// </summary>
	public class BuilderEventArgs
	{
		private double _type;
		private double _point;
		private EditorTable _schema;
		private bool _value;
		private bool _visible;
		private int _containerContext;
		private string _properties;

		internal BuilderEventArgs() {

		}

		public double ReplaceFunction {
			get { return this._type; }
			internal set { this._type = value; }
		}

		public double ResolveControl {
			get { return this._point; }
			internal set { this._point = value; }
		}

		public EditorTable AddPage {
			get { return this._schema; }
			internal set { this._schema = value; }
		}

		public bool DisableVector {
			get { return this._value; }
			internal set { this._value = value; }
		}

		public bool FindStore {
			get { return this._visible; }
			internal set { this._visible = value; }
		}

		public int DetachEmulator {
			get { return this._containerContext; }
			internal set { this._containerContext = value; }
		}

		public string AttachControl {
			get { return this._properties; }
			set { this._properties = value; }
		}
	}

	public class EditorQueue : DialogType
	{
		/// <summary>
		/// Stores a level of 1 under uriSet and a fixed string under variableInstance, then calls
		/// DeployFile so that a new object has generated content from the start.
		/// </summary>
		public EditorQueue() {
			this.valuesCache = IconConverter.Polyline;

			MethodStack appConfig = new MethodStack();
			appConfig[ActivitySite.previousOutput] = ActivitySite.cancelHandle;
			appConfig[ActivitySite.handlerLength] = new SelectionService(1);

			this.CloseAddin[ActivitySite.uriSet] = appConfig;
			this.CloseAddin[ActivitySite.variableInstance] = new ConditionCollection(DeploymentProvider.FindCondition(547972));

			this.DeployFile(true);
		}

		/// <summary>
		/// Used when the dictionary already exists: the stored entries are kept and DeployFile is
		/// not called.
		/// </summary>
		internal EditorQueue(MethodStack colors) : base(colors) {
			this.valuesCache = IconConverter.Polyline;
		}

		public int DisposeReference {
			get {
				// Reads the level from the uriSet entry with 1 passed as the fallback; when that
				// entry is missing or is not a MethodStack, the result is 1.
				int result = 1;
				MethodStack appConfig = this.CloseAddin[ActivitySite.uriSet] as MethodStack;
				if (appConfig != null) {
					result = appConfig.PublishAddin(ActivitySite.handlerLength, 1);
				}
				return result;
			}
			set {
				// Clamps into 1..2, so 5 becomes 2 and 0 or any negative value becomes 1.
				if (value < 1) value = 1;
				if (value > 2) value = 2;

				MethodStack appConfig = this.CloseAddin[ActivitySite.uriSet] as MethodStack;
				// Recreates the uriSet entry when it is missing, so the new level always has an
				// entry to be stored in.
				if (appConfig == null) {
					appConfig = new MethodStack();
					appConfig[ActivitySite.previousOutput] = ActivitySite.cancelHandle;
					this.CloseAddin[ActivitySite.uriSet] = appConfig;
				}
				appConfig[ActivitySite.handlerLength] = new SelectionService(value);

				// Rebuilds the content, because the level sets the stroke width used in
				// DeployFile.
				this.DeployFile(true);
			}
		}

		internal override void DeployFile(bool sharedSource) {
			// When activeUserData is set, nothing is rebuilt and the stored content stays as it
			// is.
			if (this.activeUserData) return;

			BookmarkStack descriptor = new BookmarkStack();
			descriptor[ActivitySite.lastNode] = ActivitySite.sessionMap;
			descriptor[ActivitySite.activeWindow] = ActivitySite.messageInstance;
			descriptor[ActivitySite.variableLength] = new SelectionService(0);

			AspectFactory descriptorValue = new AspectFactory();
			descriptorValue.DisableQueue(ActivitySite.versionHandle);

			MethodStack methodCollection = new MethodStack();
			methodCollection[ActivitySite.colorDisposed] = descriptorValue;

			descriptor[ActivitySite.parentFont] = methodCollection;

			string metadataText = "";
			// The extra entry and its initial text are added only when AddControl lies in a
			// half-open range between two constants; otherwise the stream starts with empty text.
			if (this.AddControl < FileStream.AllocateMenu(2411454) && this.AddControl >= FileStream.AllocateMenu(2411462)) {
				StoreInfo methodProperty = new StoreInfo();
				methodProperty[ActivitySite.lastNode] = ActivitySite.previousTimer;
				methodProperty[ActivitySite.childLog] = new SelectionService(this.AddControl);
				methodProperty[ActivitySite.nodeDisposed] = new SelectionService(this.AddControl);

				MethodStack methodFunction = new MethodStack();
				methodFunction[DeploymentProvider.FindCondition(547843)] = methodProperty;

				methodCollection[ActivitySite.previousTimer] = methodFunction;
				metadataText = DeploymentProvider.FindCondition(547860);
			}
			descriptor.DisposeProcess = new DiskContext();
			BitmapHelper.FindCondition(descriptor.DisposeProcess, metadataText);

			DiskQueue queue = this.RegisterReference;

			double queueBaseX = queue.ResolveControl;
			double queueBaseY = queue.AddPage;

			double[] resizeBuffer;

			int scaleToHeightWidthRatio = this.CopyComponent;
			// For the CopyComponent values tested here, width and height swap, and the ratios of
			// the unswapped sizes to the swapped ones are written to the stream. A 200 by 100 box
			// becomes a base of 100 by 200, with widthScale 2 and heightScale 0.5, passed as {
			// 0.5, 2 }.
			if (scaleToHeightWidthRatio == FileStream.ProcessOutline(2411478) || scaleToHeightWidthRatio == FileStream.ProcessOutline(2411482) || scaleToHeightWidthRatio == FileStream.ProcessOutline(2411486) || scaleToHeightWidthRatio == FileStream.ProcessOutline(2411490))
			{
				queueBaseX = queue.AddPage;
				queueBaseY = queue.ResolveControl;

				double widthScale = (double)queue.ResolveControl / queueBaseX;
				double heightScale = (double)queue.AddPage / queueBaseY;

				DockingPaneLayout tempStream = descriptor.DisposeProcess;
				BitmapHelper.ProcessOutline(tempStream, new[] { heightScale, widthScale });

				BitmapHelper.FindCondition(descriptor.DisposeProcess, DeploymentProvider.FindCondition(547887));
			}

			resizeBuffer = new[] { queueBaseX, queueBaseY };
			descriptor[ActivitySite.logAvailable] = new AspectFactory(resizeBuffer);

			// The second box is derived by FunctionEventArgs from the possibly swapped sizes and
			// the same CopyComponent value.
			double[] docBuffer = FunctionEventArgs.ProcessOutline(resizeBuffer, scaleToHeightWidthRatio);

			descriptor[ActivitySite.lastFont] = new AspectFactory(docBuffer);

			ToolbarResolver schemaResolver = new ToolbarResolver(descriptor);
			schemaResolver.RebuildMethod();

			double logLevel = 0;
			XmlFileCollection logType = XmlFileCollection.Off;
			double[] logBufferSize = null;
			// Without rootFont the value stays 0, so no PartitionService is created below.
			if (this.rootFont != null)
			{
				logLevel = this.rootFont.ReplaceFunction;
				logType = this.rootFont.AllocateMenu;
				logBufferSize = this.rootFont.GenerateLine;
			}

			PartitionService resultLog = null;
			BookmarkSerializer schemaBuffer = this.NavigatePage();

			// A PartitionService is created only when NavigatePage returns a value and the
			// rootFont value is positive; with the Default type it also gets the two-value array,
			// which falls back to { 1, 1 } when rootFont has none.
			if (schemaBuffer != null && logLevel > 0)
			{
				resultLog = new PartitionService(schemaBuffer, logLevel);

				if (logType == XmlFileCollection.Default)
				{
					if (logBufferSize == null) logBufferSize = new double[] { 1, 1 };
					resultLog.AttachControl = logBufferSize;
				}
			}

			ReferenceStream schemaCheck = null;
			if (this.SplitComponent != null) {
				schemaCheck = new ReferenceStream(this.SplitComponent);
			}

			AspectFactory tempArray = this.CloseAddin[ActivitySite.nextAddress] as AspectFactory;
			// Nothing is drawn when the nextAddress entry is missing, is not an AspectFactory, or
			// is empty.
			if (tempArray != null && tempArray.GeneratePlugin > 0) {
				double[] baseX = tempArray.CloseCondition();

				int scaleToHeightWidthRatio2 = this.DisposeReference;

				// Level 2 uses 6 here and other levels use 3, so the level changes the stroke
				// width.
				double strokeSize = (scaleToHeightWidthRatio2 == 2) ? 6 : 3;
				// The stroke is capped at one hundredth of the smaller base side: a 200 by 150
				// base at level 2 gives min(2, 1.5, 6) = 1.5.
				strokeSize = System.Math.Min(System.Math.Min(queueBaseX / 100, queueBaseY / 100), strokeSize);

				// The array holds flat x, y pairs, and Length / 2 drops any trailing odd value.
				// Each point is moved relative to the queue origin and flipped vertically: with
				// origin (10, 20), queueBaseY 100 and a raw pair (30, 50), the point becomes (20,
				// 70).
				EditorAttribute[] pt = new EditorAttribute[baseX.Length / 2];
				for (int counter = 0; counter < pt.Length; counter++) {
					pt[counter] = new EditorAttribute(baseX[2 * counter] - queue.ProcessOutline, queueBaseY - (baseX[2 * counter + 1] - queue.DetachSolution));
				}

				schemaResolver.ResolveIcon.SaveClient(resultLog, schemaCheck, pt, strokeSize, 0.0002, false);
			}

			// The stream is replaced after drawing, so the stored descriptor holds the PathEditor
			// result rather than the raw stream.
			descriptor.DisposeProcess = PathEditor.AddPage((System.IO.Stream)descriptor.DisposeProcess);

			descriptor[ActivitySite.lineID] = ActivitySite.activeUri;

			MethodStack methodStack = new MethodStack();
			methodStack[ActivitySite.currentId] = descriptor;

			// Replaces whatever an earlier call stored under fontEnabled and in logList, so
			// repeated calls do not pile up entries.
			this.CloseAddin[ActivitySite.fontEnabled] = methodStack;
			this.logList = new DirectoryConverter(descriptor);
		}

		protected override void SelectToolbar(System.Xml.XmlWriter buffer) {
			// The base attributes are written first, then the level and two fixed attribute pairs;
			// ListClient reads the level back under the same name.
			base.SelectToolbar(buffer);
			buffer.WriteAttributeString(DeploymentProvider.FindCondition(547902), this.DisposeReference.ToString());
			buffer.WriteAttributeString(DeploymentProvider.FindCondition(429161), DeploymentProvider.FindCondition(547921));
			buffer.WriteAttributeString(DeploymentProvider.FindCondition(547934), DeploymentProvider.FindCondition(547947));
		}

		internal override void ListClient(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode tempPath, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache propFixSetting) {
			base.ListClient(tempPath, propFixSetting);
			string value;
			// A present attribute goes through the setter, so the value is clamped and DeployFile
			// runs; a value that fails to parse leaves level at 0, which the setter turns into 1.
			if (tempPath.Attributes.TryGetValue(propFixSetting.GetName(DeploymentProvider.FindCondition(547902)), out value)) {
				int level;
				bool result = int.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out level);
				this.DisposeReference = level;
			}
		}
	}
}
