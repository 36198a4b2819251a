/*
 * Shows a parsed binary buffer as a three-column DevExpress tree of resource objects, with columns
 * for text, value and detail. LoadOutline parses the bytes through TlvParser, clears the tree and
 * adds top-level nodes through AddNode. AddNode picks each node's label, value, detail, state
 * image and expandability from the resource's runtime type or its ExitProject code, and stores the
 * resource as the node's Tag. Children are loaded lazily: OnBeforeExpand calls AddChildNodes,
 * which reads the Tag back and feeds the items of collection-type resources into AddNode again.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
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
    public class DatabaseStream : XtraUserControl
    {
        /// <summary>
        /// The only control added to this user control; every node it holds carries its source
        /// resource in Tag.
        /// </summary>
        TreeList treeList;
        private TreeListColumn valueColumn;
        private TreeListColumn textColumn;
        private TreeListColumn detailColumn;
        private RepositoryItemCheckEdit checkEditItem;
        private RepositoryItemTextEdit textEditItem;
        private RepositoryItemSpinEdit spinEditItem;
        private RepositoryItemTextEdit readOnlyTextEditItem;
        /// <summary>
        /// Disposed in Dispose only when non-null.
        /// </summary>
        private IContainer components = null;

        public DatabaseStream()
        {
            InitializeComponent();
            // Set after InitializeComponent because treeList does not exist before it; the
            // StateImageIndex values chosen in AddNode index into this list.
            treeList.StateImageList = PackageContext.ExtractControl.ChangeResource;
        }

        /// <summary>
        /// Loads the outline.
        /// </summary>
        /// <param name="data">The data.</param>
        internal void LoadOutline(byte[] data)
        {
            // Parses the raw bytes into a flat list, which ToggleDialog then turns into the
            // resource objects that become tree nodes.
            List<NodeSerializer> result = TlvParser.ExtractControl(data, QueueHelper.SearchFile(2663323));
            List<TreeNodeFactory> descriptions = new List<TreeNodeFactory>();
            TlvParser.ToggleDialog(result, descriptions);
            // Clearing first keeps a second call from appending to the previous outline.
            treeList.Nodes.Clear();

            // Start index and step both come from lookups, and a null parent makes each added node
            // a root.
            for (int i = QueueHelper.SearchFile(2663327); i < descriptions.Count; i += QueueHelper.SearchFile(2663331))
            {
                AddNode(null, descriptions[i]);
            }
        }

        /// <summary>
        /// Adds a node to the resources tree based on the specifed resource.
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="resource">The <see cref="TreeNodeFactory"/> to use to create the node.</param>
        private void AddNode(TreeListNode parentNode, TreeNodeFactory resource)
        {
            bool hasChildren = QueueHelper.SearchFile(2663335) != 0;
            string detailText = "";
            string nodeText = "";
            string suffix = "";
            // Default value text, kept unless a branch below overrides it.
            string valueText = resource.ToString().Replace(LineManager.ExtractControl(28747), LineManager.ExtractControl(1317));
            int stateImageIndex = QueueHelper.SearchFile(2663339);

            // The type test runs before the code switch, so a TextFileFactory never reaches the
            // switch.
            if (resource is TextFileFactory textFileColl)
            {
                // Picks one of two suffix strings, depending on whether Count equals a looked-up
                // value.
                suffix = textFileColl.Count == QueueHelper.SearchFile(2663343) ? LineManager.ExtractControl(341388) : LineManager.ExtractControl(666274);
                // The format receives the masked ExitProject code, the item count and the suffix.
                nodeText = string.Format(LineManager.ExtractControl(666285),
                    (int)textFileColl.ExitProject & QueueHelper.SearchFile(2663347),
                    textFileColl.Count,
                    suffix);
                valueText = LineManager.ExtractControl(666316);
                // Expandability is set without adding any children; those are created by
                // AddChildNodes when the user expands the node.
                hasChildren = QueueHelper.SearchFile(2663351) != 0;
                stateImageIndex = QueueHelper.SearchFile(2663355);
            }
            else
            {
                // The code is offset by a looked-up value before matching. Codes with no case keep
                // the defaults: empty label, the ToString value and the initial image index.
                switch ((int)resource.ExitProject - QueueHelper.SearchFile(2663359))
                {
                    case 2:
                        nodeText = LineManager.ExtractControl(666327);
                        stateImageIndex = QueueHelper.SearchFile(2663363);
                        break;
                    case 0:
                        nodeText = LineManager.ExtractControl(666348);
                        stateImageIndex = QueueHelper.SearchFile(2663367);
                        break;
                    case 21:
                        nodeText = LineManager.ExtractControl(666363);
                        stateImageIndex = QueueHelper.SearchFile(2663371);
                        break;
                    case 1:
                        nodeText = LineManager.ExtractControl(666384);
                        stateImageIndex = QueueHelper.SearchFile(2663375);
                        break;
                    case 4:
                        nodeText = LineManager.ExtractControl(33189);
                        valueText = "";
                        break;
                    case 5:
                        // This branch assumes a resource under this code is a CommandToken; its
                        // OpenOutline text fills the detail column.
                        CommandToken commandToken = resource as CommandToken;
                        nodeText = LineManager.ExtractControl(666399);
                        detailText = commandToken.OpenOutline;
                        stateImageIndex = QueueHelper.SearchFile(2663379);
                        break;
                    case 3:
                        nodeText = LineManager.ExtractControl(666434);
                        stateImageIndex = QueueHelper.SearchFile(2663383);
                        break;
                    case 18:
                        nodeText = LineManager.ExtractControl(666459);
                        stateImageIndex = QueueHelper.SearchFile(2663387);
                        break;
                    case 15:
                        // Assumes a DerSequence under this code; the label shows its Count and the
                        // node is marked expandable.
                        DerSequence packages = resource as DerSequence;
                        suffix = packages.Count == QueueHelper.SearchFile(2663391) ? LineManager.ExtractControl(341388) : LineManager.ExtractControl(666274);
                        nodeText = string.Format(LineManager.ExtractControl(666492), packages.Count, suffix);
                        valueText = LineManager.ExtractControl(666529);
                        hasChildren = QueueHelper.SearchFile(2663395) != 0;
                        stateImageIndex = QueueHelper.SearchFile(2663399);
                        break;
                    case 16:
                        // Same pattern as the DerSequence case, here for a TemplateSettings
                        // collection.
                        TemplateSettings pageLayouts = resource as TemplateSettings;
                        suffix = pageLayouts.Count == QueueHelper.SearchFile(2663403) ? LineManager.ExtractControl(341388) : LineManager.ExtractControl(666274);
                        nodeText = string.Format(LineManager.ExtractControl(666540), pageLayouts.Count, suffix);
                        valueText = LineManager.ExtractControl(666567);
                        hasChildren = QueueHelper.SearchFile(2663407) != 0;
                        stateImageIndex = QueueHelper.SearchFile(2663411);
                        break;
                    case 22:
                        nodeText = LineManager.ExtractControl(666578);
                        stateImageIndex = QueueHelper.SearchFile(2663415);
                        break;
                    case 11:
                        nodeText = LineManager.ExtractControl(666595);
                        stateImageIndex = QueueHelper.SearchFile(2663419);
                        break;
                }
            }

            // Values are given in the column order text, value, detail. Passing the resource as
            // the tag is what lets AddChildNodes find it later.
            TreeListNode node = treeList.AppendNode(new object[] { nodeText, valueText, detailText }, parentNode, resource);
            node.StateImageIndex = stateImageIndex;
            // Setting HasChildren shows an expand button on an empty node, so expanding it raises
            // BeforeExpand.
            node.HasChildren = hasChildren;
        }

        /// <summary>
        /// Adds the child nodes of the resource held by the specified node.
        /// </summary>
        /// <param name="parentNode"></param>
        private void AddChildNodes(TreeListNode parentNode)
        {
            // Recovers the resource that AddNode stored when it created this node.
            TreeNodeFactory resource = parentNode.Tag as TreeNodeFactory;
            TextFileFactory evolutionSchedule = resource as TextFileFactory;
            if (evolutionSchedule != null)
            {
                for (int i = QueueHelper.SearchFile(2663439); i < evolutionSchedule.Count; i += QueueHelper.SearchFile(2663443))
                    AddNode(parentNode, evolutionSchedule[i]);
            }
            else
            {
                // Two collection types are picked by comparing the raw code to looked-up values;
                // any other resource adds no children.
                int resourceType = (int)resource.ExitProject;
                if (resourceType == QueueHelper.SearchFile(2663447))
                {
                    DerSequence packages = resource as DerSequence;
                    for (int i = QueueHelper.SearchFile(2663455); i < packages.Count; i += QueueHelper.SearchFile(2663459))
                        AddNode(parentNode, packages[i]);
                }
                else if (resourceType == QueueHelper.SearchFile(2663451))
                {
                    TemplateSettings pageLayouts = resource as TemplateSettings;
                    for (int i = QueueHelper.SearchFile(2663463); i < pageLayouts.Count; i += QueueHelper.SearchFile(2663467))
                        AddNode(parentNode, pageLayouts[i]);
                }
            }
        }

        /// <summary>
        /// Wired to BeforeExpand in InitializeComponent, so children are built on first expansion
        /// rather than at load time.
        /// </summary>
        void OnBeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            // Skips loading when the node already has more children than a looked-up count, which
            // keeps repeated expansions from adding duplicates.
            if (e.Node.Nodes.Count > QueueHelper.SearchFile(2663471))
                return;

            // The Begin and End unbound-load calls batch the AddNode calls into one tree update.
            treeList.BeginUnboundLoad();

            AddChildNodes(e.Node);

            treeList.EndUnboundLoad();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tree, its three columns and four repository editors. The BeginInit/EndInit
        /// and SuspendLayout/ResumeLayout pairs bracket every property assignment so that each
        /// setting is applied together at the end.
        /// </summary>
        private void InitializeComponent()
        {
            treeList = new DevExpress.XtraTreeList.TreeList();
            textColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            valueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            detailColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            checkEditItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            textEditItem = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            spinEditItem = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            readOnlyTextEditItem = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((ISupportInitialize)(treeList)).BeginInit();
            ((ISupportInitialize)(checkEditItem)).BeginInit();
            ((ISupportInitialize)(textEditItem)).BeginInit();
            ((ISupportInitialize)(spinEditItem)).BeginInit();
            ((ISupportInitialize)(readOnlyTextEditItem)).BeginInit();

            SuspendLayout();

            treeList.Appearance.FocusedRow.BackColor = SystemColors.Highlight;
            treeList.Appearance.FocusedRow.ForeColor = SystemColors.HighlightText;
            treeList.Appearance.FocusedRow.Options.UseBackColor = QueueHelper.SearchFile(2663479) != 0;
            treeList.Appearance.FocusedRow.Options.UseForeColor = QueueHelper.SearchFile(2663483) != 0;
            treeList.Appearance.Row.Options.UseTextOptions = QueueHelper.SearchFile(2663487) != 0;
            treeList.Appearance.Row.TextOptions.WordWrap = (DevExpress.Utils.WordWrap)QueueHelper.SearchFile(2663491);
            treeList.Appearance.SelectedRow.BackColor = SystemColors.Highlight;
            treeList.Appearance.SelectedRow.ForeColor = SystemColors.HighlightText;
            treeList.Appearance.SelectedRow.Options.UseBackColor = QueueHelper.SearchFile(2663495) != 0;
            treeList.Appearance.SelectedRow.Options.UseForeColor = QueueHelper.SearchFile(2663499) != 0;
            treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[]
            {
                textColumn,
                valueColumn,
                detailColumn
            });
            treeList.Dock = (System.Windows.Forms.DockStyle)QueueHelper.SearchFile(2663519);
            treeList.Location = new Point(QueueHelper.SearchFile(2663523), QueueHelper.SearchFile(2663527));
            treeList.Name = LineManager.ExtractControl(666618);
            treeList.OptionsView.AutoWidth = QueueHelper.SearchFile(2663531) != 0;
            treeList.OptionsView.FocusRectStyle = (DevExpress.XtraTreeList.DrawFocusRectStyle)QueueHelper.SearchFile(2663535);
            treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
            {
                checkEditItem,
                textEditItem,
                spinEditItem,
                readOnlyTextEditItem
            });
            treeList.Size = new Size(QueueHelper.SearchFile(2663559), QueueHelper.SearchFile(2663563));
            treeList.TabIndex = QueueHelper.SearchFile(2663567);
            treeList.BeforeExpand += OnBeforeExpand;

            textColumn.Caption = LineManager.ExtractControl(2519);
            textColumn.FieldName = LineManager.ExtractControl(2519);
            textColumn.Name = LineManager.ExtractControl(666639);
            textColumn.OptionsColumn.AllowMove = QueueHelper.SearchFile(2663571) != 0;
            textColumn.OptionsColumn.AllowMoveToCustomizationForm = QueueHelper.SearchFile(2663575) != 0;
            textColumn.OptionsColumn.AllowSort = QueueHelper.SearchFile(2663579) != 0;
            textColumn.OptionsColumn.FixedWidth = QueueHelper.SearchFile(2663583) != 0;
            textColumn.OptionsColumn.ReadOnly = QueueHelper.SearchFile(2663587) != 0;
            textColumn.Visible = QueueHelper.SearchFile(2663591) != 0;
            textColumn.VisibleIndex = QueueHelper.SearchFile(2663595);
            textColumn.Width = QueueHelper.SearchFile(2663599);

            valueColumn.Caption = LineManager.ExtractControl(31790);
            valueColumn.FieldName = LineManager.ExtractControl(31790);
            valueColumn.MinWidth = QueueHelper.SearchFile(2663603);
            valueColumn.Name = LineManager.ExtractControl(666654);
            valueColumn.OptionsColumn.AllowMove = QueueHelper.SearchFile(2663607) != 0;
            valueColumn.OptionsColumn.AllowMoveToCustomizationForm = QueueHelper.SearchFile(2663611) != 0;
            valueColumn.OptionsColumn.AllowSort = QueueHelper.SearchFile(2663615) != 0;
            valueColumn.OptionsColumn.FixedWidth = QueueHelper.SearchFile(2663619) != 0;
            valueColumn.OptionsColumn.ReadOnly = QueueHelper.SearchFile(2663623) != 0;
            valueColumn.OptionsColumn.ShowInCustomizationForm = QueueHelper.SearchFile(2663627) != 0;
            valueColumn.OptionsFilter.AllowAutoFilter = QueueHelper.SearchFile(2663631) != 0;
            valueColumn.OptionsFilter.AllowFilter = QueueHelper.SearchFile(2663635) != 0;
            valueColumn.Visible = QueueHelper.SearchFile(2663639) != 0;
            valueColumn.VisibleIndex = QueueHelper.SearchFile(2663643);
            valueColumn.Width = QueueHelper.SearchFile(2663647);

            detailColumn.Caption = LineManager.ExtractControl(666671);
            detailColumn.FieldName = LineManager.ExtractControl(666671);
            detailColumn.Name = LineManager.ExtractControl(666694);
            detailColumn.OptionsColumn.AllowMove = QueueHelper.SearchFile(2663651) != 0;
            detailColumn.OptionsColumn.AllowMoveToCustomizationForm = QueueHelper.SearchFile(2663655) != 0;
            detailColumn.OptionsColumn.AllowSort = QueueHelper.SearchFile(2663659) != 0;
            detailColumn.OptionsColumn.FixedWidth = QueueHelper.SearchFile(2663663) != 0;
            detailColumn.OptionsColumn.ReadOnly = QueueHelper.SearchFile(2663667) != 0;
            detailColumn.OptionsFilter.AllowAutoFilter = QueueHelper.SearchFile(2663671) != 0;
            detailColumn.OptionsFilter.AllowFilter = QueueHelper.SearchFile(2663675) != 0;
            detailColumn.Visible = QueueHelper.SearchFile(2663679) != 0;
            detailColumn.VisibleIndex = QueueHelper.SearchFile(2663683);
            detailColumn.Width = QueueHelper.SearchFile(2663687);

            checkEditItem.AutoHeight = QueueHelper.SearchFile(2663691) != 0;
            checkEditItem.Name = LineManager.ExtractControl(666723);

            textEditItem.AutoHeight = QueueHelper.SearchFile(2663695) != 0;
            textEditItem.Name = LineManager.ExtractControl(666746);

            spinEditItem.AutoHeight = QueueHelper.SearchFile(2663699) != 0;
            spinEditItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)QueueHelper.SearchFile(2663711))
            });
            spinEditItem.Name = LineManager.ExtractControl(666779);

            readOnlyTextEditItem.AutoHeight = QueueHelper.SearchFile(2663715) != 0;
            readOnlyTextEditItem.Name = LineManager.ExtractControl(666812);
            readOnlyTextEditItem.ReadOnly = QueueHelper.SearchFile(2663719) != 0;

            AutoScaleDimensions = new SizeF(QueueHelper.ToggleDialog(2663723), QueueHelper.ToggleDialog(2663727));
            AutoScaleMode = (System.Windows.Forms.AutoScaleMode)QueueHelper.SearchFile(2663731);
            Controls.Add(treeList);
            Name = LineManager.ExtractControl(666849);
            Size = new Size(QueueHelper.SearchFile(2663735), QueueHelper.SearchFile(2663739));
            ((ISupportInitialize)(treeList)).EndInit();
            ((ISupportInitialize)(checkEditItem)).EndInit();
            ((ISupportInitialize)(textEditItem)).EndInit();
            ((ISupportInitialize)(spinEditItem)).EndInit();
            ((ISupportInitialize)(readOnlyTextEditItem)).EndInit();
            ResumeLayout(QueueHelper.SearchFile(2663743) != 0);
        }
    }
}
