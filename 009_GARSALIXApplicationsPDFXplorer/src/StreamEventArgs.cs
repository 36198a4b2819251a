/*
 * Shows a stored object's entries as an editable Key/Type/Value tree in the upper panel of a split
 * container, with an OptionsSite control in the lower panel. DisposeControl sets the object to
 * show and rebuilds the top level only when that object changes. Deeper levels load lazily from
 * the BeforeExpand handler through LoadSize, and RemoveChild builds each entry row, tagging it
 * with its ServerCollection. Edits use per-type editors chosen in CustomNodeCellEdit and are
 * written back to the tagged object in CellValueChanged, after which the Value text of the
 * ancestor rows is refreshed. The Type column is owner-drawn with a per-type icon.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace GARSALIX.Applications.PDFXplorer
{
    public class StreamEventArgs : XtraUserControl
    {
        /// <summary>
        /// Node handed on to the lower panel's EnableCommand when the shown object is a
        /// BookmarkStack.
        /// </summary>
        private TreeListNode _sheetProcess = null;
        /// <summary>
        /// Object whose entries are currently listed at the top level of the tree, or null when
        /// nothing is shown.
        /// </summary>
        private StoreInfo _treeNodeDetached = null;

        /// <summary>
        /// Columns in visible order: _treeNodeQueue is Key (index 0), _treeNodeDocument is Type
        /// (index 1) and _layoutSupplement is Value (index 2); SetValue(2, ...) elsewhere targets
        /// Value.
        /// </summary>
        private TreeListColumn _layoutSupplement = null;
        private TreeListColumn _treeNodeQueue = null;
        private TreeListColumn _treeNodeDocument = null;

        private OptionsSite _affectedSorted = null;
        private SplitContainerControl _processConfig;
        private TreeList _appSync;
        private RepositoryItemCheckEdit _propList;
        private RepositoryItemTextEdit _positiveEngine;
        private RepositoryItemSpinEdit _notificationElements;
        private RepositoryItemTextEdit _autoResolver;
        private IContainer components = null;

        public StreamEventArgs()
        {
            InitializeComponent();
        }

        internal StoreInfo AttachControl
        {
            get
            {
                return _treeNodeDetached;
            }
        }

        /// <summary>
        /// The node is stored on every call, but the tree is rebuilt only when a different object
        /// is passed. Passing the same object again keeps the current expansion and edits, and the
        /// new node only takes effect at the next rebuild.
        /// </summary>
        internal void DisposeControl(StoreInfo treeNodePanel, TreeListNode treeNodeActiveLayer)
        {
            _sheetProcess = treeNodeActiveLayer;
            if (_treeNodeDetached != treeNodePanel)
            {
                _treeNodeDetached = treeNodePanel;
                RegisterTreeNode();
            }
        }

        internal void ResolveToolbar()
        {
            _affectedSorted.RegisterSymbol();
        }

        /// <summary>
        /// Panel visibility follows the shown object: null shows only the lower panel, a
        /// BookmarkStack shows both, and any other object shows only the tree.
        /// </summary>
        private void RegisterTreeNode()
        {
            _appSync.Nodes.Clear();
            if (_treeNodeDetached != null)
            {
                string[] featureWithIssues = _treeNodeDetached.ListClient;
                foreach (string pvcWithIssues in featureWithIssues)
                {
                    // Top-level rows have no parent node; each gets its key as the name and the
                    // entry's object as its tag.
                    RemoveChild(null, pvcWithIssues, _treeNodeDetached[pvcWithIssues]);
                }

                BookmarkStack publishingStore = _treeNodeDetached as BookmarkStack;
                if (publishingStore != null)
                {
                    _processConfig.PanelVisibility = SplitPanelVisibility.Both;
                    _affectedSorted.EnableCommand(publishingStore, _sheetProcess);
                }
                else
                {
                    _processConfig.PanelVisibility = SplitPanelVisibility.Panel1;
                }
            }
            else
            {
                _processConfig.PanelVisibility = SplitPanelVisibility.Panel2;
            }
        }

        /// <summary>
        /// Fills in the children of an expanded row from the ServerCollection in its tag. Arrays
        /// return early after adding indexed rows, streams and dictionaries fall through to the
        /// keyed listing, and every other type adds nothing.
        /// </summary>
        private void LoadSize(TreeListNode nodePath)
        {
            ServerCollection package = nodePath.Tag as ServerCollection;
            switch (package.EnableMemory)
            {
                case AspectInfo.Array:
                    string parent = nodePath.GetDisplayText(_treeNodeQueue);
                    AspectFactory indexList = package as AspectFactory;
                    for (int index = 0; index < indexList.GeneratePlugin;index++)
                    {
                        // Child names extend the parent's Key text, so the third item of an array
                        // shown as "Kids" becomes "Kids[2]".
                        string index1 = parent + string.Format("[{0}]", index);
                        RemoveChild(nodePath, index1, indexList[index]);
                    }
                    return;
                case AspectInfo.Stream:
                case AspectInfo.Dictionary:
                    break;
                default:
                    return;
            }
            StoreInfo messageSender = package as StoreInfo;
            if (messageSender != null)
            {
                // For a stream, a read-only "property" row with no children is inserted first, and
                // nodePath is switched to it. The keyed entries below are therefore nested under
                // that row instead of directly under the stream.
                string text = string.Format("{0} ({1})", messageSender.SearchDockingPane, messageSender.RemoveActivator);
                nodePath = _appSync.AppendNode(new object[] { text, "property", "" }, nodePath, package);
                nodePath.HasChildren = false;
                nodePath.StateImageIndex = 3;
            }
            MethodStack data = package as MethodStack;
            string[] container = data.ListClient;
            foreach (string containerId in container)
            {
                RemoveChild(nodePath, containerId, data[containerId]);
            }
        }

        /// <summary>
        /// Appends one row of key, type name and value text under the given parent, with the
        /// ServerCollection as the node tag. Container types get HasChildren set so an expand
        /// button appears, and their children are only loaded on first expansion.
        /// </summary>
        private void RemoveChild(TreeListNode newParentNode, string key, ServerCollection dsObject)
        {
            bool hasNestedDs = false;
            string type = "";
            // Value text is the object's ToString with every "DActivityOptions" substring removed;
            // ancestor rows are refreshed with the same rule after an edit.
            string value = dsObject.ToString().Replace("DActivityOptions", "");
            switch (dsObject.EnableMemory)
            {
                case AspectInfo.Array:
                    type = "array";
                    hasNestedDs = true;
                    break;
                case AspectInfo.Stream:
                    StoreInfo publicationStore = dsObject as StoreInfo;
                    type = "stream";
                    // Streams show the same "X (Y)" text as the property row that LoadSize inserts
                    // under them.
                    value = string.Format("{0} ({1})", publicationStore.SearchDockingPane, publicationStore.RemoveActivator);
                    hasNestedDs = true;
                    break;
                case AspectInfo.Dictionary:
                    type = "dictionary";
                    hasNestedDs = true;
                    break;
                case AspectInfo.Boolean:
                    type = "boolean";
                    break;
                case AspectInfo.Name:
                    type = "name";
                    break;
                case AspectInfo.Null:
                    type = "null";
                    break;
                case AspectInfo.Number:
                    type = "number";
                    break;
                case AspectInfo.String:
                    type = "string";
                    break;
            }

            TreeListNode node = _appSync.AppendNode(new object[] { key, type, value }, newParentNode, dsObject);
            node.HasChildren = hasNestedDs;
        }

        private void TreeListExpandingHandler(object sender, BeforeExpandEventArgs subBranchInfo)
        {
            // A node that already has children was loaded earlier, so returning here keeps
            // repeated expansion from adding duplicate rows.
            if (subBranchInfo.Node.Nodes.Count > 0) { return; }

            // LoadSize runs between BeginUnboundLoad and EndUnboundLoad, so all its appended rows
            // are added as one batch.
            _appSync.BeginUnboundLoad();
            LoadSize(subBranchInfo.Node);
            _appSync.EndUnboundLoad();
        }

        /// <summary>
        /// Only Value cells get a per-type editor. Booleans use the check editor, which stores the
        /// strings "true" and "false". Numbers use the spin editor and names and strings use the
        /// text editor. Arrays, streams, dictionaries and nulls use the read-only text editor, so
        /// container rows cannot be edited.
        /// </summary>
        private void TreeListGetCellEditHandler(object sender, GetCustomNodeCellEditEventArgs subBranchInfo)
        {
            if (subBranchInfo.Column.FieldName == "Value")
            {
                ServerCollection dsObject = subBranchInfo.Node.Tag as ServerCollection;
                if (dsObject != null)
                {
                    switch (dsObject.EnableMemory)
                    {
                        case AspectInfo.Boolean:
                            subBranchInfo.RepositoryItem = _propList;
                            _propList.ValueChecked = "true";
                            _propList.ValueUnchecked = "false";
                            break;
                        case AspectInfo.Number:
                            subBranchInfo.RepositoryItem = _notificationElements;
                            break;
                        case AspectInfo.String:
                        case AspectInfo.Name:
                            subBranchInfo.RepositoryItem = _positiveEngine;
                            break;
                        default:
                            subBranchInfo.RepositoryItem = _autoResolver;
                            break;
                    }
                }
            }
        }

        private void TreeListNodeValueChangedHandler(object sender, CellValueChangedEventArgs subBranchInfo)
        {

            ServerCollection dsObject = subBranchInfo.Node.Tag as ServerCollection;
            if (dsObject != null)
            {
                switch (dsObject.EnableMemory)
                {
                    case AspectInfo.Boolean:
                        ActivityOptions primitiveDField = dsObject as ActivityOptions;
                        // The check editor stores strings, so the new value is compared as text
                        // against "true".
                        primitiveDField.CopyComponent = subBranchInfo.Value.ToString() == "true";
                        break;
                    case AspectInfo.Number:
                        SelectionService nDField = dsObject as SelectionService;
                        // The spin editor yields a decimal, which is unboxed first and then
                        // converted to double.
                        nDField.CopyComponent = (double)(decimal)subBranchInfo.Value;
                        break;
                    case AspectInfo.Name:
                        ConditionCollection dDField = dsObject as ConditionCollection;
                        string v = (string)subBranchInfo.Value;
                        // Names are kept with a leading "#"; typing "Foo" stores "#Foo" and also
                        // rewrites the Value cell to match.
                        if (!v.StartsWith("#"))
                        {
                            v = "#" + v;
                            subBranchInfo.Node.SetValue(2, v);
                        }

                        dDField.CopyComponent = v;
                        break;
                    case AspectInfo.String:
                        QueueDictionary sDField = dsObject as QueueDictionary;
                        sDField.CopyComponent = (string)subBranchInfo.Value;
                        break;
                }

                // Walks up the ancestors and refreshes each row's Value text from its object,
                // because a container's text includes its children. The walk stops at the first
                // array ancestor, so neither that array nor anything above it is refreshed.
                TreeListNode parentNode = subBranchInfo.Node.ParentNode;
                while (parentNode != null)
                {
                    dsObject = parentNode.Tag as ServerCollection;
                    if (dsObject != null)
                    {
                        if (dsObject.EnableMemory == AspectInfo.Array) { break; }
                        string parentNodeValue = dsObject.ToString().Replace("DActivityOptions", "");
                        parentNode.SetValue(2, parentNodeValue);
                    }
                    parentNode = parentNode.ParentNode;
                }
            }
        }

        private void TreeListValidateEditorHandler(object sender, BaseContainerValidateEditorEventArgs subBranchInfo)
        {
            // Rejects an edit whose editor value is null, which keeps the casts in the
            // value-changed handler from receiving null.
            subBranchInfo.Valid = (subBranchInfo.Value != null);
        }

        /// <summary>
        /// Draws the Type cells itself: it paints the background, then an icon chosen from the
        /// row's type. The icon sits 5 pixels in and is centred vertically, and the text is placed
        /// after it.
        /// </summary>
        private void TreeListCustomDrawNodeCellHandler(object sender, CustomDrawNodeCellEventArgs subBranchInfo)
        {
            if (subBranchInfo.Column == _treeNodeDocument)
            {
                Brush backgroundColor = subBranchInfo.Appearance.GetBackBrush(subBranchInfo.Cache);
                Brush textColor = subBranchInfo.Appearance.GetForeBrush(subBranchInfo.Cache);

                subBranchInfo.Cache.FillRectangle(backgroundColor, subBranchInfo.Bounds);
                ServerCollection dsObject = subBranchInfo.Node.Tag as ServerCollection;
                int imageOffset = BitmapLoader.DialogLayout.EditDockingPane(dsObject.EnableMemory);
                Image image = MethodConverter.FindCondition.DisableQueue.ImageSource.Images[imageOffset];
                Rectangle newBoundsRect = subBranchInfo.Bounds;
                subBranchInfo.Cache.DrawImage(image, newBoundsRect.X + 5, newBoundsRect.Y + (newBoundsRect.Height - image.Height) / 2);
                newBoundsRect.X = newBoundsRect.X + (image.Width + 5);
                // The text area starts 5 pixels past the icon's right edge and keeps the cell's
                // right edge: for bounds X=100 and Width=80 with a 16-pixel icon, X becomes 121
                // and Width 59.
                newBoundsRect.Width = subBranchInfo.Bounds.Width - (newBoundsRect.X - subBranchInfo.Bounds.X);
                subBranchInfo.Cache.DrawString(subBranchInfo.CellText, subBranchInfo.Appearance.Font, textColor, newBoundsRect, subBranchInfo.Appearance.GetStringFormat());
                // Marking the event handled stops the default cell drawing from painting over the
                // icon and text.
                subBranchInfo.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. With Horizontal set to false the tree sits above the OptionsSite
        /// control, and Panel2 keeps a fixed size when the control is resized. The five tree event
        /// handlers that drive loading and editing are also attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this._processConfig = new DevExpress.XtraEditors.SplitContainerControl();
            this._appSync = new DevExpress.XtraTreeList.TreeList();
            this._treeNodeQueue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this._treeNodeDocument = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this._layoutSupplement = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this._propList = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this._positiveEngine = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this._notificationElements = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this._autoResolver = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this._affectedSorted = new GARSALIX.Applications.PDFXplorer.OptionsSite();
            ((System.ComponentModel.ISupportInitialize)(this._processConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._processConfig.Panel1)).BeginInit();
            this._processConfig.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._processConfig.Panel2)).BeginInit();
            this._processConfig.Panel2.SuspendLayout();
            this._processConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._appSync)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._propList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._positiveEngine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._notificationElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._autoResolver)).BeginInit();
            this.SuspendLayout();
            // 
            // _processConfig
            // 
            this._processConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this._processConfig.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this._processConfig.Horizontal = false;
            this._processConfig.Location = new System.Drawing.Point(0, 0);
            this._processConfig.Name = "_processConfig";
            this._processConfig.Panel1.Controls.Add(this._appSync);
            this._processConfig.Panel1.Text = "Panel1";
            this._processConfig.Panel2.Controls.Add(this._affectedSorted);
            this._processConfig.Panel2.Text = "Panel2";
            this._processConfig.Size = new System.Drawing.Size(368, 192);
            this._processConfig.SplitterPosition = 100;
            this._processConfig.TabIndex = 2;
            this._processConfig.Text = "splitContainerControl1";
            // 
            // _appSync
            // 
            this._appSync.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this._appSync.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this._appSync.Appearance.FocusedRow.Options.UseBackColor = true;
            this._appSync.Appearance.FocusedRow.Options.UseForeColor = true;
            this._appSync.Appearance.Row.Options.UseTextOptions = true;
            this._appSync.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this._appSync.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this._appSync.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this._appSync.Appearance.SelectedRow.Options.UseBackColor = true;
            this._appSync.Appearance.SelectedRow.Options.UseForeColor = true;
            this._appSync.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this._treeNodeQueue,
            this._treeNodeDocument,
            this._layoutSupplement});
            this._appSync.Dock = System.Windows.Forms.DockStyle.Fill;
            this._appSync.Location = new System.Drawing.Point(0, 0);
            this._appSync.Name = "_appSync";
            this._appSync.OptionsView.AutoWidth = false;
            this._appSync.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
            this._appSync.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._propList,
            this._positiveEngine,
            this._notificationElements,
            this._autoResolver});
            this._appSync.Size = new System.Drawing.Size(368, 100);
            this._appSync.TabIndex = 2;
            this._appSync.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.TreeListGetCellEditHandler);
            this._appSync.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.TreeListExpandingHandler);
            this._appSync.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.TreeListValidateEditorHandler);
            this._appSync.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.TreeListCustomDrawNodeCellHandler);
            this._appSync.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.TreeListNodeValueChangedHandler);
            // 
            // _treeNodeQueue
            // 
            this._treeNodeQueue.Caption = "Key";
            this._treeNodeQueue.FieldName = "Key";
            this._treeNodeQueue.MinWidth = 70;
            this._treeNodeQueue.Name = "Key";
            this._treeNodeQueue.OptionsColumn.AllowMove = false;
            this._treeNodeQueue.OptionsColumn.AllowMoveToCustomizationForm = false;
            this._treeNodeQueue.OptionsColumn.AllowSort = false;
            this._treeNodeQueue.OptionsColumn.FixedWidth = true;
            this._treeNodeQueue.OptionsColumn.ReadOnly = true;
            this._treeNodeQueue.OptionsColumn.ShowInCustomizationForm = false;
            this._treeNodeQueue.OptionsFilter.AllowAutoFilter = false;
            this._treeNodeQueue.OptionsFilter.AllowFilter = false;
            this._treeNodeQueue.Visible = true;
            this._treeNodeQueue.VisibleIndex = 0;
            this._treeNodeQueue.Width = 100;
            // 
            // _treeNodeDocument
            // 
            this._treeNodeDocument.Caption = "Type";
            this._treeNodeDocument.FieldName = "Type";
            this._treeNodeDocument.Name = "_treeNodeDocument";
            this._treeNodeDocument.OptionsColumn.AllowMove = false;
            this._treeNodeDocument.OptionsColumn.AllowMoveToCustomizationForm = false;
            this._treeNodeDocument.OptionsColumn.AllowSort = false;
            this._treeNodeDocument.OptionsColumn.FixedWidth = true;
            this._treeNodeDocument.OptionsColumn.ReadOnly = true;
            this._treeNodeDocument.Visible = true;
            this._treeNodeDocument.VisibleIndex = 1;
            this._treeNodeDocument.Width = 80;
            // 
            // _layoutSupplement
            // 
            this._layoutSupplement.Caption = "Value";
            this._layoutSupplement.FieldName = "Value";
            this._layoutSupplement.Name = "_layoutSupplement";
            this._layoutSupplement.OptionsColumn.AllowMove = false;
            this._layoutSupplement.OptionsColumn.AllowMoveToCustomizationForm = false;
            this._layoutSupplement.OptionsColumn.AllowSort = false;
            this._layoutSupplement.OptionsColumn.FixedWidth = true;
            this._layoutSupplement.OptionsFilter.AllowAutoFilter = false;
            this._layoutSupplement.OptionsFilter.AllowFilter = false;
            this._layoutSupplement.Visible = true;
            this._layoutSupplement.VisibleIndex = 2;
            this._layoutSupplement.Width = 180;
            // 
            // _propList
            // 
            this._propList.AutoHeight = false;
            this._propList.Name = "_propList";
            // 
            // _positiveEngine
            // 
            this._positiveEngine.AutoHeight = false;
            this._positiveEngine.Name = "_positiveEngine";
            // 
            // _notificationElements
            // 
            this._notificationElements.AutoHeight = false;
            this._notificationElements.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._notificationElements.Name = "_notificationElements";
            // 
            // _autoResolver
            // 
            this._autoResolver.AutoHeight = false;
            this._autoResolver.Name = "_autoResolver";
            this._autoResolver.ReadOnly = true;
            // 
            // _affectedSorted
            // 
            this._affectedSorted.Dock = System.Windows.Forms.DockStyle.Fill;
            this._affectedSorted.Location = new System.Drawing.Point(0, 0);
            this._affectedSorted.Name = "_affectedSorted";
            this._affectedSorted.Size = new System.Drawing.Size(368, 87);
            this._affectedSorted.TabIndex = 3;
            // 
            // StreamEventArgs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._processConfig);
            this.Name = "StreamEventArgs";
            this.Size = new System.Drawing.Size(368, 192);
            ((System.ComponentModel.ISupportInitialize)(this._processConfig.Panel1)).EndInit();
            this._processConfig.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._processConfig.Panel2)).EndInit();
            this._processConfig.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._processConfig)).EndInit();
            this._processConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._appSync)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._propList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._positiveEngine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._notificationElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._autoResolver)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
