// Stand-in for DevExpress.XtraTreeList: a multi-column tree list shown as a WinForms TreeView
// (a node's text is its visible column values); the last editable column is edited in place through label editing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum TreeListBestFitNodes { Display, Visible, All }

    public class NodeEventArgs : EventArgs { public NodeEventArgs(TreeListNode node) { Node = node; } public TreeListNode Node { get; } }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public class BeforeExpandEventArgs : NodeEventArgs { public BeforeExpandEventArgs(TreeListNode node) : base(node) { } public bool CanExpand { get; set; } = true; }
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
    public class FocusedNodeChangedEventArgs : NodeEventArgs { public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; } public TreeListNode OldNode { get; } }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public class BeforeFocusNodeEventArgs : FocusedNodeChangedEventArgs { public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node) : base(oldNode, node) { } public bool CanFocus { get; set; } = true; }
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);
    public class CellValueChangedEventArgs : NodeEventArgs { public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node) { Column = column; Value = value; } public TreeListColumn Column { get; } public object Value { get; } }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class GetCustomNodeCellEditEventArgs : NodeEventArgs { public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column) : base(node) { Column = column; } public TreeListColumn Column { get; } public RepositoryItem RepositoryItem { get; set; } }
    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);
    public class CustomDrawNodeCellEventArgs : NodeEventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, Utils.Drawing.GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) : base(node) { Column = column; Cache = cache; Bounds = bounds; Appearance = appearance; }
        public TreeListColumn Column { get; } public Utils.Drawing.GraphicsCache Cache { get; } public Rectangle Bounds { get; } public AppearanceObject Appearance { get; }
        public string CellText { get; set; } public bool Handled { get; set; }
    }
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
    public class PopupMenuShowingEventArgs : EventArgs { public PopupMenuShowingEventArgs(DXPopupMenu menu, Point point) { Menu = menu; Point = point; } public DXPopupMenu Menu { get; } public Point Point { get; } public bool Allow { get; set; } = true; }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class TreeListAppearances
    {
        public AppearanceObject FocusedCell { get; } = new AppearanceObject(); public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject(); public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }
    public class TreeListOptionsBehavior { public bool ReadOnly { get; set; } public bool Editable { get; set; } = true; }
    public class TreeListOptionsCustomization { public bool AllowColumnMoving { get; set; } public bool AllowFilter { get; set; } public bool AllowQuickHideColumns { get; set; } public bool AllowSort { get; set; } public DefaultBoolean AutoFocusCustomizationForm { get; set; } public DefaultBoolean UseAdvancedCustomizationForm { get; set; } }
    public class TreeListOptionsMenu { public DefaultBoolean ShowAddNodeItems { get; set; } public bool EnableColumnMenu { get; set; } public bool EnableFooterMenu { get; set; } public bool ShowAutoFilterRowItem { get; set; } public bool ShowExpandCollapseItems { get; set; } }
    public class TreeListOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } public bool InvertSelection { get; set; } }
    public class TreeListOptionsFilter { public bool AllowFilterEditor { get; set; } public bool AllowAutoFilter { get; set; } public bool AllowFilter { get; set; } }
    public class TreeListOptionsLayout { public bool AddNewColumns { get; set; } }
    public class TreeListOptionsView { public bool ShowIndicator { get; set; } public bool AutoWidth { get; set; } = true; public TreeListBestFitNodes BestFitNodes { get; set; } public DrawFocusRectStyle FocusRectStyle { get; set; } public bool ShowColumns { get; set; } = true; }

    /// <summary>The tree list: nodes with one value per column, a node tag, lazy expansion by BeforeExpand.</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        TreeListNode focused;
        bool loading;
        public TreeList()
        {
            Nodes = new TreeListNodes(this, null);
            HideSelection = false;
            Columns = new TreeListColumnCollection();
        }
        public new TreeListNodes Nodes { get; }
        public TreeListColumnCollection Columns { get; }
        public TreeListAppearances Appearance { get; } = new TreeListAppearances();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
        public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public object MenuManager { get; set; }
        public int FixedLineWidth { get; set; }
        public int HorzScrollStep { get; set; }
        public int MinWidth { get; set; }
        public int TreeLevelWidth { get; set; }
        object stateImages;
        public object StateImageList
        {
            get { return stateImages; }
            set { stateImages = value; ImageList = value as ImageList ?? (value as ImageCollection)?.ToImageList() ?? (value as SharedImageCollection)?.ImageSource.ToImageList(); }
        }

        public event BeforeExpandEventHandler BeforeExpand;
        public event NodeEventHandler AfterExpand;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUnboundLoad() { loading = true; BeginUpdate(); }
        public void EndUnboundLoad() { loading = false; EndUpdate(); }
        public void BestFitColumns() { }

        public TreeListNode FocusedNode
        {
            get { return focused; }
            set { SelectedNode = value?.View; }
        }

        /// <summary>Adds a node with the given column values (an object[] or a single value) under a parent (null: a root node).</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            TreeListNode node = new TreeListNode(this, nodeData as object[] ?? new object[] { nodeData }) { Tag = tag };
            (parentNode == null ? Nodes : parentNode.Nodes).Add(node);
            return node;
        }
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) { return AppendNode(nodeData, parentNode, null); }
        public TreeListNode AppendNode(object nodeData, int parentNodeId) { return AppendNode(nodeData, null, null); }

        public int GetNodeIndex(TreeListNode node)
        {
            return (node.ParentNode == null ? Nodes : node.ParentNode.Nodes).IndexOf(node);
        }

        public void SetNodeIndex(TreeListNode node, int index)
        {
            TreeListNodes owner = node.ParentNode == null ? Nodes : node.ParentNode.Nodes;
            owner.Move(node, index);
        }

        internal string TextOf(TreeListNode node)
        {
            List<string> parts = new List<string>();
            List<TreeListColumn> cols = VisibleColumns();
            if (cols.Count == 0) return node.Values.Length > 0 ? Convert.ToString(node.Values[0]) : "";
            foreach (TreeListColumn c in cols) { string s = node.GetDisplayText(c); if (!string.IsNullOrEmpty(s)) parts.Add(s); }
            return string.Join("   ", parts);
        }
        List<TreeListColumn> VisibleColumns()
        {
            List<TreeListColumn> cols = Columns.FindAll(c => c.Visible);
            cols.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
            return cols;
        }
        TreeListColumn EditColumn()
        {
            if (OptionsBehavior.ReadOnly || !OptionsBehavior.Editable) return null;
            List<TreeListColumn> cols = VisibleColumns();
            for (int i = cols.Count - 1; i >= 0; i--) if (cols[i].OptionsColumn.AllowEdit && !cols[i].OptionsColumn.ReadOnly) return cols[i];
            return null;
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            TreeListNode node = TreeListNode.Of(e.Node);
            BeforeExpandEventArgs a = new BeforeExpandEventArgs(node);
            BeforeExpand?.Invoke(this, a);
            e.Cancel = !a.CanExpand;
            node.RemovePlaceholder();
        }
        protected override void OnAfterExpand(TreeViewEventArgs e) { base.OnAfterExpand(e); AfterExpand?.Invoke(this, new NodeEventArgs(TreeListNode.Of(e.Node))); }
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            BeforeFocusNodeEventArgs a = new BeforeFocusNodeEventArgs(focused, TreeListNode.Of(e.Node));
            BeforeFocusNode?.Invoke(this, a);
            e.Cancel = !a.CanFocus;
        }
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            TreeListNode old = focused;
            focused = TreeListNode.Of(e.Node);
            if (!loading) FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, focused));
        }
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (e.Button != MouseButtons.Right) return;
            SelectedNode = e.Node;
            TreeListNodeMenu menu = new TreeListNodeMenu(this) { Node = TreeListNode.Of(e.Node) };
            PopupMenuShowingEventArgs a = new PopupMenuShowingEventArgs(menu, e.Location);
            PopupMenuShowing?.Invoke(this, a);
            if (a.Allow) menu.ShowPopup(this, e.Location);
        }
        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnBeforeLabelEdit(e);
            TreeListColumn column = EditColumn();
            TreeListNode node = TreeListNode.Of(e.Node);
            RepositoryItem editor = column == null ? null : CellEditor(node, column);
            if (column == null || editor == null || editor.ReadOnly) { e.CancelEdit = true; return; }
            e.Node.Text = node.GetDisplayText(column);
        }
        RepositoryItem CellEditor(TreeListNode node, TreeListColumn column)
        {
            GetCustomNodeCellEditEventArgs a = new GetCustomNodeCellEditEventArgs(node, column) { RepositoryItem = column.ColumnEdit ?? new RepositoryItemTextEdit() };
            CustomNodeCellEdit?.Invoke(this, a);
            return a.RepositoryItem;
        }
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            TreeListNode node = TreeListNode.Of(e.Node);
            e.CancelEdit = true;
            TreeListColumn column = EditColumn();
            if (e.Label != null && column != null)
            {
                object value;
                try { value = CellEditor(node, column).ParseEditValue(e.Label); }
                catch (FormatException) { value = null; }
                BaseContainerValidateEditorEventArgs v = new BaseContainerValidateEditorEventArgs(value);
                ValidatingEditor?.Invoke(this, v);
                if (v.Valid)
                {
                    node.SetValue(column, value);
                    CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
                }
            }
            BeginInvoke(new Action(node.Refresh));
        }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); LabelEdit = EditColumn() != null; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true; public bool AllowMove { get; set; } = true; public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSort { get; set; } = true; public bool FixedWidth { get; set; } public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true; public bool ShowInExpressionEditor { get; set; } = true;
    }
    public class TreeListOptionsColumnFilter { public bool AllowAutoFilter { get; set; } public bool AllowFilter { get; set; } }

    public class TreeListColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public int AbsoluteIndex { get; internal set; }
        public RepositoryItem ColumnEdit { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public new void Add(TreeListColumn c) { c.AbsoluteIndex = Count; base.Add(c); }
        public new void AddRange(IEnumerable<TreeListColumn> cs) { foreach (TreeListColumn c in cs) Add(c); }
        public TreeListColumn this[string fieldName] { get { return Find(c => c.FieldName == fieldName || c.Name == fieldName); } }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node of a TreeList: one value per column and a tag, shown through a TreeNode.</summary>
    public class TreeListNode
    {
        const string Placeholder = "\u0001";
        internal readonly TreeNode View;
        object[] values;
        public TreeListNode(TreeList treeList, object[] values)
        {
            TreeList = treeList;
            this.values = values ?? new object[0];
            View = new TreeNode { Tag = this };
            Nodes = new TreeListNodes(treeList, this);
        }
        internal static TreeListNode Of(TreeNode n) { return n?.Tag as TreeListNode; }
        internal object[] Values { get { return values; } }
        public TreeList TreeList { get; }
        public TreeListNodes Nodes { get; }
        public TreeListNode ParentNode { get; internal set; }
        public object Tag { get; set; }
        public int Id { get { return View.Index; } }
        public int Level { get { return View.Level; } }
        /// <summary>Set true before its children are loaded, to show an expander; they are loaded in BeforeExpand.</summary>
        public bool HasChildren
        {
            get { return Nodes.Count > 0 || (View.Nodes.Count == 1 && View.Nodes[0].Text == Placeholder); }
            set { if (value && View.Nodes.Count == 0) View.Nodes.Add(Placeholder); else if (!value) RemovePlaceholder(); }
        }
        internal void RemovePlaceholder() { if (View.Nodes.Count > 0 && View.Nodes[0].Text == Placeholder && View.Nodes[0].Tag == null) View.Nodes.RemoveAt(0); }
        public bool Expanded { get { return View.IsExpanded; } set { if (value) View.Expand(); else View.Collapse(); } }
        public void Expand() { View.Expand(); }
        public void Expand(bool withChildren) { if (withChildren) View.ExpandAll(); else View.Expand(); }
        public void Collapse() { View.Collapse(); }
        public void Collapse(bool recursive) { if (recursive) View.Collapse(false); else View.Collapse(true); }
        public int StateImageIndex { get { return View.ImageIndex; } set { View.ImageIndex = value; View.SelectedImageIndex = value; } }
        public int ImageIndex { get { return View.ImageIndex; } set { StateImageIndex = value; } }
        public bool Visible { get { return true; } set { } }
        public object GetValue(int columnIndex) { return columnIndex < values.Length ? values[columnIndex] : null; }
        public object GetValue(TreeListColumn column) { return GetValue(column.AbsoluteIndex); }
        public object GetValue(string fieldName) { TreeListColumn c = TreeList.Columns[fieldName]; return c == null ? null : GetValue(c); }
        public string GetDisplayText(int columnIndex) { return Convert.ToString(GetValue(columnIndex)); }
        public string GetDisplayText(TreeListColumn column) { return Convert.ToString(GetValue(column)); }
        public string GetDisplayText(string fieldName) { return Convert.ToString(GetValue(fieldName)); }
        public string GetDisplayText(object columnID) { return columnID is TreeListColumn c ? GetDisplayText(c) : columnID is int i ? GetDisplayText(i) : GetDisplayText(Convert.ToString(columnID)); }
        public void SetValue(int columnIndex, object value)
        {
            if (columnIndex >= values.Length) Array.Resize(ref values, columnIndex + 1);
            values[columnIndex] = value;
            Refresh();
        }
        public void SetValue(TreeListColumn column, object value) { SetValue(column.AbsoluteIndex, value); }
        public void SetValue(object columnID, object value) { if (columnID is TreeListColumn c) SetValue(c, value); else if (columnID is int i) SetValue(i, value); else SetValue(Convert.ToString(columnID), value); }
        public void SetValue(string fieldName, object value) { TreeListColumn c = TreeList.Columns[fieldName]; if (c != null) SetValue(c, value); }
        internal void Refresh() { View.Text = TreeList.TextOf(this); }
        public void Remove() { (ParentNode == null ? TreeList.Nodes : ParentNode.Nodes).Remove(this); }
        public override string ToString() { return View.Text; }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        readonly TreeList treeList;
        readonly TreeListNode owner;
        internal TreeListNodes(TreeList treeList, TreeListNode owner) { this.treeList = treeList; this.owner = owner; }
        TreeNodeCollection Target { get { return owner == null ? ((TreeView)treeList).Nodes : owner.View.Nodes; } }
        public int Count { get { return list.Count; } }
        public TreeListNode this[int index] { get { return list[index]; } }
        public TreeListNode FirstNode { get { return list.Count > 0 ? list[0] : null; } }
        public TreeListNode LastNode { get { return list.Count > 0 ? list[list.Count - 1] : null; } }
        internal void Add(TreeListNode node)
        {
            owner?.RemovePlaceholder();
            node.ParentNode = owner;
            list.Add(node);
            node.Refresh();
            Target.Add(node.View);
        }
        public void Remove(TreeListNode node) { if (list.Remove(node)) node.View.Remove(); }
        public void Clear() { list.Clear(); Target.Clear(); }
        public int IndexOf(TreeListNode node) { return list.IndexOf(node); }
        internal void Move(TreeListNode node, int index)
        {
            list.Remove(node); node.View.Remove();
            index = Math.Max(0, Math.Min(index, list.Count));
            list.Insert(index, node); Target.Insert(index, node.View);
        }
        public IEnumerator<TreeListNode> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Menu
{
    public class TreeListMenu : DXPopupMenu { public TreeListMenu(TreeList treeList) { TreeList = treeList; } public TreeList TreeList { get; } }
    public class TreeListNodeMenu : TreeListMenu { public TreeListNodeMenu(TreeList treeList) : base(treeList) { } public TreeListNode Node { get; set; } }
}
