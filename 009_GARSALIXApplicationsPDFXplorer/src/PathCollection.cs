/*
 * Shows a modal dialog whose tree lets the user browse the object structure of a loaded file and
 * pick an entry. LoadConnection sets the caption, mode and index box, and AllocateTemplate builds
 * the root node from a DatabaseQueue. Deeper nodes are created lazily, the first time
 * TreeList_BeforeExpand runs for a node, through EnhanceInfo, NavigateTextFile and AllocateView,
 * which label each node and decide whether it can expand. Focusing a node stores its
 * ConnectionList in versionMap and enables or disables OK, and ToggleMenu then packs versionMap
 * and, in one mode, the typed index text into the array the caller gets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// This is the dialog that the user is displayed in order to browse a PDF file and query the values of a specific data structure.
    /// </summary>
    public class PathCollection : XtraForm, EmulatorContext
    {
        /// <summary>
        /// ConnectionList held by the most recently focused tree node, or null when that node's
        /// data is not one; ToggleMenu hands it back to the caller.
        /// </summary>
        ConnectionList versionMap;


        string pathToFile = null;
        /// <summary>
        /// Mode character passed to LoadConnection; it decides whether the index box is read-only
        /// or prefilled, and whether ToggleMenu adds an entry built from the index text.
        /// </summary>
        char windowAvailable;

        DevExpress.XtraEditors.LabelControl lbLine;
        DevExpress.XtraEditors.LabelControl lbFile;
        DevExpress.XtraEditors.LabelControl lbIndex;
        DevExpress.XtraEditors.TextEdit tbxIndex;
        DevExpress.XtraEditors.SimpleButton btnOK;
        DevExpress.XtraEditors.SimpleButton btnCancel;
        /// <summary>
        /// Read-only selector that LoadConnection fills with a single item and preselects.
        /// </summary>
        DevExpress.XtraEditors.ImageComboBoxEdit cbxSearchType;
        /// <summary>
        /// Node Tags hold a DatabaseQueue on the root and ConfigSettings-based objects
        /// (MenuItemLayout, ClientList) on every node below it; the expand and focus handlers
        /// branch on which one they find.
        /// </summary>
        DevExpress.XtraTreeList.TreeList tlTextDisplay;
        DevExpress.XtraTreeList.Columns.TreeListColumn colText;

        System.ComponentModel.IContainer components = null;


        /// <summary>
        /// The sole constructor. Initializes all GUI objects (buttons, text boxes, etc.)
        /// within this dialog.
        /// </summary>
        public PathCollection()
        {
            // Builds and wires every control, so the form only becomes usable once LoadConnection
            // and AllocateTemplate have also been called.
            Initialize();
        }
        /// <summary>
        /// This method is used to set this dialog as search dialog.
        /// </summary>
        internal void LoadConnection(string caption, string context, char mode, DevExpress.Utils.SharedImageCollection images)
        {
            // The caption and the label text come straight from the caller; the mode is stored for
            // ToggleMenu to read later.
            this.Text = caption;
            this.windowAvailable = mode;
            lbLine.Text = context;

            // The box is locked for one mode value and given starting text for another, so the OK
            // check in BrowseForStream can pass without typing.
            this.tbxIndex.ReadOnly = mode == QueueHelper.SearchFile(2672515);
            if (mode == QueueHelper.SearchFile(2672519))
            {
                this.tbxIndex.Text = LineManager.ExtractControl(675062);
            }

            // The image collection must be set before the item is added so that the item's image
            // index resolves against it.
            cbxSearchType.Properties.SmallImages = images;
            int typeToken = cbxSearchType.Properties.Items.Add(LineManager.ExtractControl(675756), LineManager.ExtractControl(657512), QueueHelper.SearchFile(2672523));
            // Preselects the item just added, because the combo box is read-only and the user
            // cannot choose one.
            this.cbxSearchType.SelectedIndex = QueueHelper.SearchFile(2672527);
        }


        /// <summary>
        /// Resets the tree to a single root node for the given file, tagged with the DatabaseQueue
        /// source; every deeper node is created on demand by the expand handler.
        /// </summary>
        internal void AllocateTemplate(DatabaseQueue source, String fileName, SharedImageCollection imageList)
        {
            tlTextDisplay.StateImageList = imageList;

            // clear the existing nodes collection
            tlTextDisplay.Nodes.Clear();
            // create nodes for our tree
            TreeListNode rootNode = tlTextDisplay.AppendNode(new object[] { fileName }, null, source);
            // HasChildren is forced to true so the root shows an expand button before any child
            // exists; expanding it then runs TreeList_BeforeExpand, which appends the root's
            // stream and trailer nodes.
            rootNode.StateImageIndex =(int)( FileBrowseType.ElementIcon);
            rootNode.HasChildren = true;
            rootNode.Expand(false);
            // The root's children exist only after the expand above has filled them, so this loop
            // expands each of them in turn and fills the next level one step down.
            for (int i = 0; i < rootNode.Nodes.Count; i++)
                rootNode.Nodes[i].Expand(false);
        }
        /// <summary>
        /// OK button handler; when the index box is blank or holds only whitespace it shows a
        /// message box and returns without setting DialogResult, so the dialog stays open.
        /// </summary>
        void BrowseForStream(object sender, EventArgs e)
        {
            if (tbxIndex.Text.Trim() == "")
            {
                DialogResult res = DevExpress.XtraEditors.XtraMessageBox.Show(LineManager.ExtractControl(675067), LineManager.ExtractControl(662365), MessageBoxButtons.OKCancel);

                return;
            }

            // Setting DialogResult on a modal form closes it and returns OK to the code that
            // called ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Builds the result array for the caller; its length and slot positions come from
        /// QueueHelper.SearchFile values, and any slot not assigned here stays null.
        /// </summary>
        public ComponentLoader[] ToggleMenu()
        {
            ComponentLoader[] ret = new ComponentLoader[QueueHelper.SearchFile(2672571)];
            // The extra GroupEditor entry is added only when the dialog was loaded in the matching
            // mode, and its text is a fixed prefix joined with the index box contents.
            if(windowAvailable == QueueHelper.SearchFile(2672575))
                ret[QueueHelper.SearchFile(2672579)] = new GroupEditor(LineManager.ExtractControl(2002) + tbxIndex.Text);

            // versionMap reflects whichever node was focused last; it is null when that node had
            // no ConnectionList or when no tagged node was ever focused.
            ret[QueueHelper.SearchFile(2672583)] = versionMap;

            return ret;
        }

        /// <summary>
        /// This method is automatically triggered whenever an text display's node is about to be expanded. 
        /// </summary>
        void TreeList_BeforeExpand(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
        {

            // Children are built only once: a node that already has child nodes was populated on
            // an earlier expand and needs nothing more.
            if (e.Node.Nodes.Count > 0)
                return;

            // adding dependent objects.
            MenuItemLayout info = e.Node.Tag as MenuItemLayout;
            // A top-level entry (no Owner) whose data is a ConnectionList with PublishImage of
            // zero gets no children and no batch load.
            if (!(info is null) && info.Owner is null)
            {
                ConnectionList xml = info.Data as ConnectionList;
                if (!(xml is null) && xml.PublishImage == (0))
                {
                    return;
                }
            }

            // Batches node additions so the tree redraws once, at EndUnboundLoad, instead of once
            // for every appended node.
            tlTextDisplay.BeginUnboundLoad();
            // Only the root carries a DatabaseQueue, so this branch runs just for the root and
            // adds up to three children, one for each of DisconnectBitmap, CheckDialog and
            // ExitDevice that is not null.
            DatabaseQueue rec = e.Node.Tag as DatabaseQueue;
            if (!(rec is null))
            {
                if (rec.DisconnectBitmap != null)
                {
                    string fileName = string.Format(LineManager.ExtractControl(657141), rec.DisconnectBitmap.ProcessActivity, rec.DisconnectBitmap.CheckContext);
                    TreeListNode streamNode = tlTextDisplay.AppendNode(new object[] { fileName }, e.Node, new MenuItemLayout(null, rec.DisconnectBitmap, null));
                    streamNode.StateImageIndex = (int)FileBrowseType.StreamIcon;
                    // A stream node gets an expand button only when its SourceData is non-null and
                    // non-empty.
                    streamNode.HasChildren = rec.DisconnectBitmap.SourceData != null && rec.DisconnectBitmap.SourceData.Length > 0;
                }
                if (rec.CheckDialog != null)
                {
                    string fileName = string.Format(LineManager.ExtractControl(657172), rec.CheckDialog.ProcessActivity, rec.CheckDialog.CheckContext);
                    TreeListNode streamNode = tlTextDisplay.AppendNode(new object[] { fileName }, e.Node, new MenuItemLayout(null, rec.CheckDialog, null));
                    streamNode.StateImageIndex = (int)FileBrowseType.StreamIcon;
                    streamNode.HasChildren = rec.CheckDialog.SourceData != null && rec.CheckDialog.SourceData.Length > 0;
                }
                if (rec.ExitDevice != null)
                {
                    // The trailer node uses a fixed label, unlike the stream nodes above, which
                    // format two of their own values into their text.
                    TreeListNode trailerNode = tlTextDisplay.AppendNode(new object[] { LineManager.ExtractControl(496211) }, e.Node, new MenuItemLayout(null, rec.ExitDevice, null));
                    trailerNode.StateImageIndex = (int)FileBrowseType.TrailerDictionaryIcon;
                    trailerNode.HasChildren = rec.ExitDevice.SourceData != null && rec.ExitDevice.SourceData.Length > 0;
                }
            }
            else
            {
                // Every non-root node is filled from its ConfigSettings tag.
                EnhanceInfo(e.Node);
            }

            // Must pair with BeginUnboundLoad above, including when EnhanceInfo is the branch that
            // ran.
            tlTextDisplay.EndUnboundLoad();
        }
        void tlTextDisplay_AfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // Resizes the single column to fit the nodes that were just made visible, since
            // OptionsView.AutoWidth is off.
            tlTextDisplay.BestFitColumns();
        }
        /// <summary>
        /// This method is used to populate a selected node with its dependent nodes. 
        /// </summary>
        void EnhanceInfo(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            // The node's Tag is read as ConfigSettings and its Data decides which children are
            // added and how they are labelled.
            ConfigSettings info = node.Tag as ConfigSettings;

            ReferenceManager file_info = info.Data as ReferenceManager;
            // When Data is a ReferenceManager, a stream child is appended first and node is
            // reassigned to it, so every child added further down in this call hangs under that
            // new stream node, not under the node that was expanded.
            if (!(file_info is null))
            {
                string fileName = string.Format(LineManager.ExtractControl(656637), file_info.ProcessActivity, file_info.CheckContext);
                node = node.TreeList.AppendNode(new object[] { fileName }, node, new MenuItemLayout(null, file_info , null));
                node.HasChildren = false;
                node.StateImageIndex = (int)FileBrowseType.StreamIcon;
            }

            // Two Type values are handled; for any other Type only the stream child above, if any,
            // is added.
            char type = info.Type;
            if (type == QueueHelper.SearchFile(2672663))
            {
                if (info.Data.ToggleXmlFile == SymbolEditor.ReferenceManager)
                {
                    // The prefix for array entries is the node's display text cut before the
                    // opening bracket; for "Kids (3)" IndexOf gives 5 and Substring(0, 4) yields
                    // "Kids", which drops the space before the bracket.
                    string textDisplay = node.GetDisplayText(colText);
                    int indexP = textDisplay.IndexOf("(");
                    textDisplay = textDisplay.Substring(0, indexP - 1);
                    ReferenceType dictToc = (info.Data as ReferenceType);
                    // One ClientList child per array element: with JoinTextFile equal to 3 it
                    // appends children for i = 0, 1 and 2, each labelled with the prefix plus the
                    // formatted index.
                    for (int i = 0; i < dictToc.JoinTextFile; i++)
                    {
                        string displayText = textDisplay + string.Format(LineManager.ExtractControl(656660), i);
                        NavigateTextFile(node, displayText , new ClientList(dictToc, dictToc[i], i));
                    }
                }
                else
                {
                    ConnectionList dict = (info.Data as ConnectionList);
                    // Dictionary children are appended in the order HideNode returns the keys, and
                    // each one records the dictionary as its owner and the key passed through
                    // AspectSettings.HideOutline.
                    string[] keys = dict.HideNode;
                    foreach (string key in keys)
                    {
                        NavigateTextFile(node, key, new MenuItemLayout(dict, dict[key], AspectSettings.HideOutline(key)));
                    }

                }
            }
            else if (type == QueueHelper.SearchFile(2672667))
            {
                // For this Type the tag is cast directly to MenuItemLayout, so its Key can serve
                // as the label prefix in place of the display text used in the other branch.
                MenuItemLayout item = (MenuItemLayout)info;
                if (info.Data.ToggleXmlFile == SymbolEditor.ReferenceManager)
                {
                    string prefix = item.Key.ToString();
                    ReferenceType dictToc = ( info.Data as ReferenceType);
                    for (int i = 0; i < dictToc.JoinTextFile; i++)
                    {
                        string displayText = prefix + string.Format(LineManager.ExtractControl(656660), i);
                        NavigateTextFile(node, displayText , new ClientList( dictToc,dictToc[i],i));
                    }
                }
                else
                {
                    ConnectionList optionalContent = (info.Data as ConnectionList);
                    string[] keys = optionalContent.HideNode;
                    foreach (string key in keys)
                    {
                        NavigateTextFile(node, key, new MenuItemLayout(optionalContent, optionalContent[key], AspectSettings.HideOutline(key)));
                    }

                }
            }

            // Opens the stream node added at the top of this method so the children placed under
            // it are shown.
            if (file_info != null)
            {
                node.Expanded = true;
            }


        }
        /// <summary>
        /// Appends a child at the end of the parent's list; the index of -1 tells the four-argument
        /// overload not to reposition it.
        /// </summary>
        void NavigateTextFile(DevExpress.XtraTreeList.Nodes.TreeListNode node, string key, ConfigSettings info)
        {
            NavigateTextFile(node, key, info, -1);
        }
        void NavigateTextFile(DevExpress.XtraTreeList.Nodes.TreeListNode node, string key, ConfigSettings info, int index)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode subNode = node.TreeList.AppendNode(new object[] { key }, node, info);
            // Any index other than -1 moves the new node to that position among its siblings in
            // the tree.
            if (index != -1)
                tlTextDisplay.SetNodeIndex(subNode, index);

            // The node is appended with just the key, and AllocateView then replaces its text and
            // sets its icon and expand button from the data type.
            AllocateView(subNode, key, info);


        }


        /// <summary>
        ///alloc node text
        /// </summary>
        void AllocateView(DevExpress.XtraTreeList.Nodes.TreeListNode node, string key, ConfigSettings info)
        {
            // Only container types set hasNodes, so only they show an expand button and get filled
            // later by EnhanceInfo; every other type ends up as a leaf.
            bool hasNodes = false;
            int icon = 0;

            // A type that matches none of the cases keeps its plain key, icon 0 and no children.
            SymbolEditor type = info.Data.ToggleXmlFile;
            switch (type)
            {
                case SymbolEditor.ReferenceManager:
                    {
                        // The element count is appended to the label; an array of 3 elements shows
                        // its count here and later expands into 3 ClientList children.
                        int count = (info.Data as ReferenceType).JoinTextFile;
                        key += string.Format(LineManager.ExtractControl(656671), count);
                        hasNodes = true;
                        icon = (int)FileBrowseType.ArrayIcon;
                    }
                    break;
                case SymbolEditor.FindWindow:
                    {
                        // Stream labels are built from the same two values the expand handler uses
                        // when it formats stream node text.
                        ReferenceManager stream = (info.Data as ReferenceManager);
                        key += string.Format(LineManager.ExtractControl(656684), stream.ProcessActivity, stream.CheckContext);
                        hasNodes = true;
                        icon = (int)FileBrowseType.StreamIcon;
                        break;
                    }
                case SymbolEditor.SearchModule:
                    {
                        key += LineManager.ExtractControl(656705);
                        hasNodes = true;
                        icon = (int)FileBrowseType.DictionaryIcon;

                    }
                    break;
                // Each scalar case appends a fixed separator and the value's ToString() result,
                // and differs from the others only in its icon.
                case SymbolEditor.InfoSetting:
                    key += LineManager.ExtractControl(1317) + info.Data.ToString();
                    icon = (int)FileBrowseType.NameIcon;
                    break;
                case SymbolEditor.AlertMessage:
                    key += LineManager.ExtractControl(1317) + info.Data.ToString();
                    icon = (int)FileBrowseType.NameIcon;
                    break;
                case SymbolEditor.ServerDevice:
                    key += LineManager.ExtractControl(1317) + info.Data.ToString();
                    icon = (int)FileBrowseType.BoleanIcon;
                    break;
                case SymbolEditor.StartContext:
                    key += LineManager.ExtractControl(1317) + info.Data.ToString();
                    icon = (int)FileBrowseType.IntergerIcon;
                    break;
                case SymbolEditor.InfoContext:
                    key += LineManager.ExtractControl(1317) + info.Data.ToString();
                    icon = (int)FileBrowseType.IntergerIcon;
                    break;
                case SymbolEditor.PageSupport:
                    key += LineManager.ExtractControl(1317) + info.Data.ToString();
                    icon = (int)FileBrowseType.RealIcon;
                    break;
                case SymbolEditor.ImageBehavior:
                    // This type wraps the value between two fixed strings instead of using the
                    // separator the scalar cases share.
                    key += LineManager.ExtractControl(656718) + info.Data.ToString() + LineManager.ExtractControl(350156);
                    icon = (int)FileBrowseType.NameIcon;
                    break;
            }

            // Writes the finished label into the column chosen by QueueHelper.SearchFile,
            // replacing the bare key set when the node was appended.
            node.SetValue(QueueHelper.SearchFile(2672799), key);
            node.StateImageIndex = icon;
            node.HasChildren = hasNodes;
        }

        /// <summary>
        /// This method is automatically triggered whenever an text display's node is focused. 
        /// </summary>
        void tlTextDisplay_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // Nothing changes when focus leaves every node, so versionMap and the OK button keep
            // their previous state.
            if (e.Node != null)
            {
                ConfigSettings info = e.Node.Tag as ConfigSettings;
                // OK is enabled for the root, whose Tag is a DatabaseQueue and not ConfigSettings,
                // and for entries without an Owner, but not for array elements or dictionary
                // members.
                this.btnOK.Enabled = info == null || info.Owner == null;

                if (info != null)
                {
                    // The as-cast stores null when the focused node's data is not a
                    // ConnectionList, replacing any earlier selection.
                    versionMap = info.Data as ConnectionList;
                }

            }
        }

        #region Finish class
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container only on an explicit Dispose, then lets the
            // base form free its own handles.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is used to initialize all GUI objects (buttons, text boxes, combo boxes, etc..)
        /// within this dialog.
        /// </summary>
        void Initialize()
        {
            // Every control is created before any property is set, because the BeginInit calls
            // below need the instances to exist.
            this.lbLine = new DevExpress.XtraEditors.LabelControl();
            this.lbFile = new DevExpress.XtraEditors.LabelControl();
            this.lbIndex = new DevExpress.XtraEditors.LabelControl();
            this.tbxIndex = new DevExpress.XtraEditors.TextEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cbxSearchType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.tlTextDisplay = new DevExpress.XtraTreeList.TreeList();
            this.colText = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tbxIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSearchType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlTextDisplay)).BeginInit();
            // Suspends layout so the positions and sizes below are applied together when
            // ResumeLayout and PerformLayout run at the end.
            this.SuspendLayout();
            // 
            // lbLine
            // 
            this.lbLine.Location = new System.Drawing.Point(9, 16);
            this.lbLine.Margin = new System.Windows.Forms.Padding(2);
            this.lbLine.Name = "lbLine";
            this.lbLine.Size = new System.Drawing.Size(51, 19);
            this.lbLine.TabIndex = 0;
            this.lbLine.Text = "lbContent";
            // 
            // lbFile
            // 
            this.lbFile.Location = new System.Drawing.Point(9, 42);
            this.lbFile.Margin = new System.Windows.Forms.Padding(2);
            this.lbFile.Name = "lbFile";
            this.lbFile.Size = new System.Drawing.Size(65, 19);
            this.lbFile.TabIndex = 2;
            this.lbFile.Text = "File Location";
            // 
            // lbIndex
            // 
            this.lbIndex.Location = new System.Drawing.Point(382, 41);
            this.lbIndex.Margin = new System.Windows.Forms.Padding(2);
            this.lbIndex.Name = "lbIndex";
            this.lbIndex.Size = new System.Drawing.Size(37, 19);
            this.lbIndex.TabIndex = 4;
            this.lbIndex.Text = "Stream";
            // 
            // tbxIndex
            // 
            this.tbxIndex.Location = new System.Drawing.Point(425, 38);
            this.tbxIndex.Margin = new System.Windows.Forms.Padding(2);
            this.tbxIndex.Name = "tbxIndex";
            this.tbxIndex.Size = new System.Drawing.Size(314, 26);
            this.tbxIndex.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(740, 423);
            this.btnOK.Margin = new System.Windows.Forms.Padding(2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(86, 26);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            // OK goes through BrowseForStream, which decides whether the dialog closes.
            this.btnOK.Click += new System.EventHandler(BrowseForStream);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // Cancel closes the dialog by its DialogResult alone, with no handler and no check.
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(651, 423);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 26);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // cbxSearchType
            // 
            this.cbxSearchType.Location = new System.Drawing.Point(120, 38);
            this.cbxSearchType.Margin = new System.Windows.Forms.Padding(2);
            this.cbxSearchType.Name = "cbxSearchType";
            this.cbxSearchType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            // Read-only so the item preselected by LoadConnection cannot be changed by the user.
            this.cbxSearchType.Properties.ReadOnly = true;
            this.cbxSearchType.Size = new System.Drawing.Size(253, 26);
            this.cbxSearchType.TabIndex = 8;
            // 
            // tlTextDisplay
            // 
            this.tlTextDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlTextDisplay.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.tlTextDisplay.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.tlTextDisplay.Appearance.FocusedRow.Options.UseBackColor = true;
            this.tlTextDisplay.Appearance.FocusedRow.Options.UseForeColor = true;
            this.tlTextDisplay.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.tlTextDisplay.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.tlTextDisplay.Appearance.SelectedRow.Options.UseBackColor = true;
            this.tlTextDisplay.Appearance.SelectedRow.Options.UseForeColor = true;
            this.tlTextDisplay.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colText});
            this.tlTextDisplay.FixedLineWidth = 3;
            this.tlTextDisplay.HorzScrollStep = 50;
            this.tlTextDisplay.Location = new System.Drawing.Point(9, 72);
            this.tlTextDisplay.Margin = new System.Windows.Forms.Padding(2);
            this.tlTextDisplay.MinWidth = 27;
            this.tlTextDisplay.Name = "tlTextDisplay";
            this.tlTextDisplay.OptionsMenu.ShowExpandCollapseItems = false;
            this.tlTextDisplay.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tlTextDisplay.OptionsView.AutoWidth = false;
            // Best fit measures only visible nodes, which is why AfterExpand calls BestFitColumns
            // again each time more nodes appear.
            this.tlTextDisplay.OptionsView.BestFitNodes = DevExpress.XtraTreeList.TreeListBestFitNodes.Visible;
            this.tlTextDisplay.OptionsView.ShowColumns = false;
            this.tlTextDisplay.Size = new System.Drawing.Size(818, 347);
            this.tlTextDisplay.TabIndex = 9;
            this.tlTextDisplay.TreeLevelWidth = 20;
            // These three handlers drive lazy population, column resizing and the versionMap and
            // OK button updates.
            this.tlTextDisplay.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(TreeList_BeforeExpand);
            this.tlTextDisplay.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(tlTextDisplay_AfterExpand);
            this.tlTextDisplay.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(tlTextDisplay_FocusedNodeChanged);
            // 
            // colText
            // 
            this.colText.Caption = "Name";
            this.colText.FieldName = "colText";
            this.colText.MinWidth = 27;
            this.colText.Name = "colText";
            this.colText.OptionsColumn.AllowEdit = false;
            this.colText.OptionsColumn.AllowMove = false;
            this.colText.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.colText.OptionsColumn.AllowSort = false;
            this.colText.OptionsColumn.ReadOnly = true;
            this.colText.OptionsColumn.ShowInCustomizationForm = false;
            this.colText.Visible = true;
            this.colText.VisibleIndex = 0;
            this.colText.Width = 27;
            // 
            // PathCollection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(836, 456);
            this.Controls.Add(this.tlTextDisplay);
            this.Controls.Add(this.cbxSearchType);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbxIndex);
            this.Controls.Add(this.lbIndex);
            this.Controls.Add(this.lbFile);
            this.Controls.Add(this.lbLine);
            this.IconOptions.Image = FileSite.GARSALIX_Applications_PDFXplorer_64;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // The form's Name differs from its class name; the Text set just below is the default
            // caption that LoadConnection replaces.
            this.Name = "FindString";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search";
            ((System.ComponentModel.ISupportInitialize)(this.tbxIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSearchType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlTextDisplay)).EndInit();
            // Ends the layout suspension begun before the controls were configured, and
            // PerformLayout then applies the pending layout.
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
