namespace GARSALIX.Applications.PDFXplorer
{
	public class FormContext
	{
		private WindowSettings _padding;
		private DiskQueue _rasterBuffer;
		private bool _autoCopyToClipboard;
		private bool _autoExpandFragment;
		private bool _autoFocus;

		public FormContext() {
			// Auto copy and auto expand start off. Auto focus is left at its default of false.
			this._autoCopyToClipboard = false;
			this._autoExpandFragment = false;
		}

		public FormContext(WindowSettings colors) : this() {
			this._padding = colors;
		}

		public WindowSettings AllocateMenu { 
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
		internal StoreQueue(System.Collections.Generic.IList<ConnectionDictionary> colors) : base(colors) {
		}
	}

	internal sealed class ContextDesigner : System.Collections.ObjectModel.ReadOnlyCollection<AssistantInvoker>
	{
		internal ContextDesigner(System.Collections.Generic.IList<AssistantInvoker> colors) : base(colors) {
		}

		internal void DisconnectBookmark(int point, AssistantInvoker value) {
			// This inserts into the wrapped list itself, so every holder of this view sees the
			// change.
			Items.Insert(point, value);
		}

		internal void FindCondition(int pageCount) {
			// Removing shifts later items down by one.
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

		public WindowSettings AllocateStub {
			get {
				PartitionCollection firstPoint = this.DetachSolution[FileStream.ProcessOutline(2408930)].SaveClient[FileStream.ProcessOutline(2408934)];
				PartitionCollection secondPoint = this.DetachSolution[FileStream.ProcessOutline(2408938)].SaveClient[FileStream.ProcessOutline(2408942)];
				PartitionCollection thirdPoint = this.DetachSolution[this.DetachSolution.Count - FileStream.ProcessOutline(2408946)].SaveClient[FileStream.ProcessOutline(2408950)];
				PartitionCollection fourthPoint = this.DetachSolution[this.DetachSolution.Count - FileStream.ProcessOutline(2408954)].SaveClient[FileStream.ProcessOutline(2408958)];

				// The box is taken from the first two and last two entries. Min and max make it
				// correct for any orientation or order of the corners.
				double x1 = System.Math.Min(System.Math.Min(firstPoint.SearchFile, thirdPoint.SearchFile), System.Math.Min(fourthPoint.SearchFile, secondPoint.SearchFile));
				double y1 = System.Math.Min(System.Math.Min(firstPoint.RebuildToolbar, thirdPoint.RebuildToolbar), System.Math.Min(fourthPoint.RebuildToolbar, secondPoint.RebuildToolbar));
				double x2 = System.Math.Max(System.Math.Max(firstPoint.SearchFile, thirdPoint.SearchFile), System.Math.Max(fourthPoint.SearchFile, secondPoint.SearchFile));
				double y2 = System.Math.Max(System.Math.Max(firstPoint.RebuildToolbar, thirdPoint.RebuildToolbar), System.Math.Max(fourthPoint.RebuildToolbar, secondPoint.RebuildToolbar));

				// Width and height are the max minus the min, so they are never negative.
				return new WindowSettings(x1, y1, x2 - x1, y2 - y1);
			}
		}

		public override string ToString() {
			return this._name;
		}
	}

	internal sealed class CommandService : System.Collections.ObjectModel.ReadOnlyCollection<QueueCollection>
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
		private PartitionCollection[] _path;
		private AspectEditor _listViewItem;

		internal ResourceToken(FileManager colors) : base(colors) {
			// The kind is fixed at construction and exposed read-only through InsertFile.
			this.fontAvailable = ProcessScope.idInstance;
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

		public PartitionCollection[] DisconnectBitmap {
			get { return this._path; }
			internal set { this._path = value; }
		}

		public AspectEditor RebuildMethod {
			get { return this._listViewItem; }
			internal set { this._listViewItem = value; }
		}

		public override WindowSettings AttachWindow {
			get { return DialogSet.ProcessOutline(this._path); }
		}
	}

	public class AssemblyType
	{
		private AssemblyTypeKind _schemaType;
		private PartitionCollection[] _points;

		internal AssemblyType(AssemblyTypeKind colors) {
			this._schemaType = colors;
		}

		public AssemblyType(AssemblyType colors) {
			this._schemaType = colors.ProcessOutline;
			if (colors.DetachSolution != null) {
				// The points are copied into new instances, so edits to this copy leave the source
				// untouched. Null points stay null.
				this._points = new PartitionCollection[colors.DetachSolution.Length];
				for (int counter = 0; counter < this._points.Length; counter++) {
					this._points[counter] = new PartitionCollection(colors.DetachSolution[counter].SearchFile, colors.DetachSolution[counter].RebuildToolbar);
				}
			}
		}

		public AssemblyTypeKind ProcessOutline {
			get { return this._schemaType; }
		}

		public PartitionCollection[] DetachSolution {
			get { return this._points; }
			internal set { this._points = value; }
		}

		public override string ToString() {
			string bufferText = null;
			switch (this._schemaType) {
				case AssemblyTypeKind.Rectangle:
					bufferText = string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(547250), this._points[FileStream.ProcessOutline(2409082)].SearchFile, this._points[FileStream.ProcessOutline(2409090)].RebuildToolbar);
					break;
				case AssemblyTypeKind.Ellipse:
					bufferText = string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(547305), this._points[FileStream.ProcessOutline(2409102)].SearchFile, this._points[FileStream.ProcessOutline(2409110)].RebuildToolbar);
					break;
				case AssemblyTypeKind.Text:
					// For text, the extra two values are a width and a height taken as differences
					// between points.
					bufferText = string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(547360), this._points[FileStream.ProcessOutline(2409122)].SearchFile, this._points[FileStream.ProcessOutline(2409130)].RebuildToolbar, this._points[FileStream.ProcessOutline(2409138)].SearchFile - this._points[FileStream.ProcessOutline(2409142)].SearchFile, this._points[FileStream.ProcessOutline(2409150)].RebuildToolbar - this._points[FileStream.ProcessOutline(2409154)].RebuildToolbar);
					break;
				case AssemblyTypeKind.Triangle:
					bufferText = string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(547469), this._points[FileStream.ProcessOutline(2409166)].SearchFile, this._points[FileStream.ProcessOutline(2409174)].RebuildToolbar, this._points[FileStream.ProcessOutline(2409182)].SearchFile, this._points[FileStream.ProcessOutline(2409190)].RebuildToolbar, this._points[FileStream.ProcessOutline(2409198)].SearchFile, this._points[FileStream.ProcessOutline(2409206)].RebuildToolbar);
					break;
				case AssemblyTypeKind.Arrow:
					bufferText = string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(547629), this._points[FileStream.ProcessOutline(2409218)].SearchFile, this._points[FileStream.ProcessOutline(2409226)].RebuildToolbar, this._points[FileStream.ProcessOutline(2409234)].SearchFile, this._points[FileStream.ProcessOutline(2409242)].RebuildToolbar);
					break;
				case AssemblyTypeKind.Line:
					bufferText = string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(547736), this._points[FileStream.ProcessOutline(2409254)].SearchFile, this._points[FileStream.ProcessOutline(2409262)].RebuildToolbar, this._points[FileStream.ProcessOutline(2409270)].SearchFile, this._points[FileStream.ProcessOutline(2409278)].RebuildToolbar);
					break;
				case AssemblyTypeKind.Free:
					// A freehand shape gets a fixed description with no coordinates.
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

		public EditorTable(FileManager colors) : base(colors) {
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

		public override WindowSettings AttachWindow {
			get {
				// bounding box
				double x1 = FileStream.AllocateMenu(2409290);
				double y1 = FileStream.AllocateMenu(2409298);
				double x2 = FileStream.AllocateMenu(2409306);
				double y2 = FileStream.AllocateMenu(2409314);

				// With no children, or one child without points, the box collapses to a single
				// point of one fixed value.
				if (this._children.Count == 0 || (this._children.Count == 1 && this._children[0].DetachSolution == null)) {
					// default size
					x1 = y1 = x2 = y2 = FileStream.AllocateMenu(2409338);
				} else {
					// The box is the union of all child points. Children with null points are
					// skipped.
					for (int i = 0; i < this._children.Count; i++) {
						PartitionCollection[] pts = this._children[i].DetachSolution;
						if (pts != null) {
							for (int j = 0; j < pts.Length; j++) {
								if (x1 > pts[j].SearchFile) x1 = pts[j].SearchFile;
								if (y1 > pts[j].RebuildToolbar) y1 = pts[j].RebuildToolbar;

								if (x2 < pts[j].SearchFile) x2 = pts[j].SearchFile;
								if (y2 < pts[j].RebuildToolbar) y2 = pts[j].RebuildToolbar;
							}
						}
					}
				}

				// with halo
				if (this._scripts != null) {
					// Each side grows by the border width over a fixed divisor, so the stroke
					// outside the path is included.
					x1 -= this._scripts.AddPage / FileStream.AllocateMenu(2409362);
					y1 -= this._scripts.AddPage / FileStream.AllocateMenu(2409370);
					x2 += this._scripts.AddPage / FileStream.AllocateMenu(2409378);
					y2 += this._scripts.AddPage / FileStream.AllocateMenu(2409386);
				}

				return new WindowSettings(x1, y1, x2 - x1, y2 - y1);
			}
		}

		public override string ToString() {
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			for (int i = 0; i < this._children.Count; i++) {
				// Each child's description is followed by a separator, including the last one.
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
		private ConnectionList _customizedTag;

		internal GroupTree(ConnectionDictionary colors, FileManager points) : base(points) {
			this._lists = colors;
			// The kind is fixed at construction and exposed read-only through InsertFile.
			this.fontAvailable = ProcessScope.colorInitialized;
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

		public override WindowSettings AttachWindow {
			get { return DialogSet.ProcessOutline(this._lists.SaveClient); }
		}

		public string CloneQueue {
			get { return this._addItemValue; }
			set { this._addItemValue = value; }
		}

		public ConnectionList GeneratePlugin {
			get { return this._customizedTag; }
			set { this._customizedTag = value; }
		}

		public override string ToString() {
			// Returns an empty string when no item is attached.
			return this._lists != null ? this._lists.ToString() : "";
		}
	}

	public abstract class EditorSettings
	{
		protected FileManager userDataPosition;
		protected ProcessScope fontAvailable;
		private TextFileLayout namesAvailable;
		private BuilderEventArgs _customizedFont;
		private int _addItemFont;
		private ConnectionContext _mapFont;
		private ConditionManager _addItemImage;

		internal EditorSettings(FileManager colors) {
			this.userDataPosition = colors;
			// The index starts at a fixed value until set.
			this._addItemFont = FileStream.ProcessOutline(2409430);
		}

		public ProcessScope InsertFile {
			get { return this.fontAvailable; }
		}

		public TextFileLayout DisableQueue {
			get { return this.namesAvailable; }
			internal set { this.namesAvailable = value; }
		}

		public virtual WindowSettings AttachWindow {
			get {
				// The base returns an empty box. Subclasses override this with their own extent.
				return new WindowSettings();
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

		public ConnectionContext SelectStore {
			get {
				// The lookup result is cached only when found. A null result is retried on the
				// next read.
				if (this._mapFont == null) {
					FileManager groupTree = this.userDataPosition;
					// Walk up to the topmost layout, which holds the shared lookup.
					while (groupTree.AllocateTemplate != null) {
						groupTree = groupTree.AllocateTemplate;
					}

					FileLayout glDiagramDocument = groupTree as FileLayout;
					TextFileService schema = glDiagramDocument.DeleteIcon.IncreaseDomain;
					if (schema != null) {
						int wrapLevel = this.userDataPosition.ReplaceFunction;
						ImageToken descriptor = schema.OpenNetwork;
						// A zero value means there is nothing to look up.
						if (descriptor != null && wrapLevel != 0) {
							ComponentLoader item = descriptor.ToggleDialog(wrapLevel);
							ConnectionList editor = item as ConnectionList;
							ReferenceType table = item as ReferenceType;

							// The stored index is used only when it is inside the table's range.
							// Otherwise the direct cast result stands.
							if (table != null && this._addItemFont >= 0 && this._addItemFont < table.JoinTextFile) {
								editor = table[this._addItemFont] as ConnectionList;
							}

							if (editor != null) {
								glDiagramDocument.DeleteIcon.NavigateTextFile.TryGetValue(editor, out this._mapFont);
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
}
