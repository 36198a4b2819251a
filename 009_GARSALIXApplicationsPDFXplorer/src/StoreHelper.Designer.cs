namespace GARSALIX.Applications.PDFXplorer
{
    partial class StoreHelper
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.idInstance = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StoreHelper));
            this.currentCategory = new DevExpress.XtraBars.BarManager(this.idInstance);
            this.containerHandle = new DevExpress.XtraBars.Bar();
            this.syncObjectEnabled = new DevExpress.XtraBars.BarButtonItem();
            this.outputInitialized = new DevExpress.XtraBars.BarDockControl();
            this.rootName = new DevExpress.XtraBars.BarDockControl();
            this.managerID = new DevExpress.XtraBars.BarDockControl();
            this.propStoreCount = new DevExpress.XtraBars.BarDockControl();
            this.activeCancel = new DevExpress.XtraEditors.SplitContainerControl();
            this.outputHandle = new DevExpress.XtraTreeList.TreeList();
            this.captionToken = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.currentColor = new System.Windows.Forms.Label();
            this.messageMap = new DevExpress.XtraTreeList.TreeList();
            this.valuesCount = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.queryHeader = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.propStoreAvailable = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.activeLog = new DevExpress.Utils.SharedImageCollection(this.idInstance);
            ((System.ComponentModel.ISupportInitialize)(this.currentCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeCancel.Panel1)).BeginInit();
            this.activeCancel.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activeCancel.Panel2)).BeginInit();
            this.activeCancel.Panel2.SuspendLayout();
            this.activeCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outputHandle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propStoreAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeLog.ImageSource)).BeginInit();
            this.SuspendLayout();
            // 
            // currentCategory
            // 
            this.currentCategory.AllowCustomization = false;
            this.currentCategory.AllowQuickCustomization = false;
            this.currentCategory.AllowShowToolbarsPopup = false;
            this.currentCategory.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.containerHandle});
            this.currentCategory.DockControls.Add(this.outputInitialized);
            this.currentCategory.DockControls.Add(this.rootName);
            this.currentCategory.DockControls.Add(this.managerID);
            this.currentCategory.DockControls.Add(this.propStoreCount);
            this.currentCategory.Form = this;
            this.currentCategory.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.syncObjectEnabled});
            this.currentCategory.MaxItemId = 1;
            // 
            // containerHandle
            // 
            this.containerHandle.BarName = "Toolbar";
            this.containerHandle.DockCol = 0;
            this.containerHandle.DockRow = 0;
            this.containerHandle.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.containerHandle.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.syncObjectEnabled)});
            this.containerHandle.OptionsBar.AllowQuickCustomization = false;
            this.containerHandle.Text = "Toolbar";
            // 
            // syncObjectEnabled
            // 
            this.syncObjectEnabled.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.syncObjectEnabled.Caption = "Loaded PDFs";
            this.syncObjectEnabled.Id = 0;
            this.syncObjectEnabled.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnWebOptimized.ImageOptions.SvgImage")));
            this.syncObjectEnabled.Name = "btnWebOptimized";
            this.syncObjectEnabled.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.btnWebOptimized_DownChanged);
            // 
            // outputInitialized
            // 
            this.outputInitialized.CausesValidation = false;
            this.outputInitialized.Dock = System.Windows.Forms.DockStyle.Top;
            this.outputInitialized.Location = new System.Drawing.Point(0, 0);
            this.outputInitialized.Manager = this.currentCategory;
            this.outputInitialized.Size = new System.Drawing.Size(964, 0);
            // 
            // rootName
            // 
            this.rootName.CausesValidation = false;
            this.rootName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rootName.Location = new System.Drawing.Point(0, 754);
            this.rootName.Manager = this.currentCategory;
            this.rootName.Size = new System.Drawing.Size(964, 29);
            // 
            // managerID
            // 
            this.managerID.CausesValidation = false;
            this.managerID.Dock = System.Windows.Forms.DockStyle.Left;
            this.managerID.Location = new System.Drawing.Point(0, 0);
            this.managerID.Manager = this.currentCategory;
            this.managerID.Size = new System.Drawing.Size(0, 754);
            // 
            // propStoreCount
            // 
            this.propStoreCount.CausesValidation = false;
            this.propStoreCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.propStoreCount.Location = new System.Drawing.Point(964, 0);
            this.propStoreCount.Manager = this.currentCategory;
            this.propStoreCount.Size = new System.Drawing.Size(0, 754);
            // 
            // activeCancel
            // 
            this.activeCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activeCancel.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.activeCancel.Horizontal = false;
            this.activeCancel.Location = new System.Drawing.Point(0, 0);
            this.activeCancel.Name = "splitContainerControl1";
            // 
            // activeCancel.Panel1
            // 
            this.activeCancel.Panel1.Controls.Add(this.outputHandle);
            this.activeCancel.Panel1.Text = "Panel1";
            // 
            // activeCancel.Panel2
            // 
            this.activeCancel.Panel2.Controls.Add(this.currentColor);
            this.activeCancel.Panel2.Controls.Add(this.messageMap);
            this.activeCancel.Panel2.Text = "Panel2";
            this.activeCancel.Size = new System.Drawing.Size(964, 754);
            this.activeCancel.SplitterPosition = 333;
            this.activeCancel.TabIndex = 4;
            // 
            // outputHandle
            // 
            this.outputHandle.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.outputHandle.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.outputHandle.Appearance.FocusedRow.Options.UseBackColor = true;
            this.outputHandle.Appearance.FocusedRow.Options.UseForeColor = true;
            this.outputHandle.Appearance.Row.Options.UseTextOptions = true;
            this.outputHandle.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.outputHandle.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.outputHandle.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.outputHandle.Appearance.SelectedRow.Options.UseBackColor = true;
            this.outputHandle.Appearance.SelectedRow.Options.UseForeColor = true;
            this.outputHandle.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.captionToken});
            this.outputHandle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputHandle.FixedLineWidth = 1;
            this.outputHandle.HorzScrollStep = 100;
            this.outputHandle.Location = new System.Drawing.Point(0, 0);
            this.outputHandle.Margin = new System.Windows.Forms.Padding(3);
            this.outputHandle.MinWidth = 144;
            this.outputHandle.Name = "tlPDFs";
            this.outputHandle.OptionsCustomization.AllowColumnMoving = false;
            this.outputHandle.OptionsCustomization.AllowSort = false;
            this.outputHandle.OptionsFilter.AllowFilterEditor = false;
            this.outputHandle.OptionsLayout.AddNewColumns = false;
            this.outputHandle.OptionsMenu.ShowAddNodeItems = DevExpress.Utils.DefaultBoolean.False;
            this.outputHandle.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.outputHandle.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
            this.outputHandle.OptionsView.ShowIndicator = false;
            this.outputHandle.Size = new System.Drawing.Size(333, 754);
            this.outputHandle.StateImageList = this.activeLog;
            this.outputHandle.TabIndex = 2;
            this.outputHandle.TreeLevelWidth = 16;
            this.outputHandle.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlPDFs_FocusedNodeChanged);
            // 
            // captionToken
            // 
            this.captionToken.Caption = "File";
            this.captionToken.FieldName = "tlcFile";
            this.captionToken.MinWidth = 21;
            this.captionToken.Name = "tlcFile";
            this.captionToken.OptionsColumn.AllowEdit = false;
            this.captionToken.OptionsColumn.AllowMove = false;
            this.captionToken.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.captionToken.OptionsColumn.AllowSort = false;
            this.captionToken.OptionsColumn.ReadOnly = true;
            this.captionToken.OptionsColumn.ShowInCustomizationForm = false;
            this.captionToken.Visible = true;
            this.captionToken.VisibleIndex = 0;
            this.captionToken.Width = 324;
            // 
            // currentColor
            // 
            this.currentColor.AutoSize = true;
            this.currentColor.Location = new System.Drawing.Point(88, 220);
            this.currentColor.Name = "lblDocumentSize";
            this.currentColor.Size = new System.Drawing.Size(457, 20);
            this.currentColor.TabIndex = 3;
            this.currentColor.Text = "Select an item from the tree view on left to view the PDF inside";
            // 
            // messageMap
            // 
            this.messageMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.messageMap.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.messageMap.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.messageMap.Appearance.FocusedRow.Options.UseBackColor = true;
            this.messageMap.Appearance.FocusedRow.Options.UseForeColor = true;
            this.messageMap.Appearance.Row.Options.UseTextOptions = true;
            this.messageMap.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.messageMap.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.messageMap.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.messageMap.Appearance.SelectedRow.Options.UseBackColor = true;
            this.messageMap.Appearance.SelectedRow.Options.UseForeColor = true;
            this.messageMap.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.valuesCount,
            this.queryHeader});
            this.messageMap.FixedLineWidth = 1;
            this.messageMap.HorzScrollStep = 100;
            this.messageMap.Location = new System.Drawing.Point(0, 0);
            this.messageMap.Margin = new System.Windows.Forms.Padding(3);
            this.messageMap.MinWidth = 144;
            this.messageMap.Name = "tlPDFObjects";
            this.messageMap.OptionsBehavior.ReadOnly = true;
            this.messageMap.OptionsCustomization.AllowColumnMoving = false;
            this.messageMap.OptionsCustomization.AllowQuickHideColumns = false;
            this.messageMap.OptionsMenu.EnableColumnMenu = false;
            this.messageMap.OptionsMenu.EnableFooterMenu = false;
            this.messageMap.OptionsMenu.ShowAutoFilterRowItem = false;
            this.messageMap.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.messageMap.OptionsView.AutoWidth = false;
            this.messageMap.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
            this.messageMap.OptionsView.ShowIndicator = false;
            this.messageMap.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.propStoreAvailable});
            this.messageMap.Size = new System.Drawing.Size(626, 754);
            this.messageMap.TabIndex = 2;
            this.messageMap.TreeLevelWidth = 16;
            this.messageMap.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.tlPDFObjects_CustomNodeCellEdit);
            this.messageMap.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlPDFObjects_FocusedNodeChanged);
            // 
            // valuesCount
            // 
            this.valuesCount.Caption = "Object";
            this.valuesCount.FieldName = "tlcOCount";
            this.valuesCount.MinWidth = 21;
            this.valuesCount.Name = "tlcOCount";
            this.valuesCount.OptionsColumn.AllowEdit = false;
            this.valuesCount.OptionsColumn.AllowMove = false;
            this.valuesCount.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.valuesCount.OptionsColumn.AllowSort = false;
            this.valuesCount.OptionsColumn.FixedWidth = true;
            this.valuesCount.OptionsColumn.ReadOnly = true;
            this.valuesCount.OptionsColumn.ShowInCustomizationForm = false;
            this.valuesCount.Visible = true;
            this.valuesCount.VisibleIndex = 0;
            this.valuesCount.Width = 306;
            // 
            // queryHeader
            // 
            this.queryHeader.Caption = "Type";
            this.queryHeader.FieldName = "tlcType";
            this.queryHeader.MinWidth = 21;
            this.queryHeader.Name = "tlcType";
            this.queryHeader.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.queryHeader.OptionsColumn.AllowSort = false;
            this.queryHeader.OptionsColumn.ShowInCustomizationForm = false;
            this.queryHeader.OptionsColumn.ShowInExpressionEditor = false;
            this.queryHeader.Visible = true;
            this.queryHeader.VisibleIndex = 1;
            this.queryHeader.Width = 308;
            // 
            // propStoreAvailable
            // 
            this.propStoreAvailable.AutoHeight = false;
            this.propStoreAvailable.Name = "reLink";
            this.propStoreAvailable.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.reLink_OpenLink);
            // 
            // activeLog
            // 
            this.activeLog.ImageSource.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageSource.ImageStream")));
            this.activeLog.ImageSource.Images.SetKeyName(0, "CHILD.png");
            this.activeLog.ImageSource.Images.SetKeyName(1, "CLOSE.png");
            this.activeLog.ImageSource.Images.SetKeyName(2, "COLLECTION.png");
            this.activeLog.ImageSource.Images.SetKeyName(3, "VALUE.png");
            this.activeLog.ImageSource.Images.SetKeyName(4, "ANCESTOR.png");
            this.activeLog.ImageSource.Images.SetKeyName(5, "SIBLING.png");
            this.activeLog.ImageSource.Images.SetKeyName(6, "RECENT.png");
            this.activeLog.ImageSource.Images.SetKeyName(7, "CUSTOMFILTER.png");
            this.activeLog.ImageSource.Images.SetKeyName(8, "FAVORITES.png");
            this.activeLog.ImageSource.Images.SetKeyName(9, "PRINTING.png");
            this.activeLog.ImageSource.Images.SetKeyName(10, "EXPAND.png");
            this.activeLog.ImageSource.Images.SetKeyName(11, "IMAGE.png");
            this.activeLog.ImageSource.Images.SetKeyName(12, "IMAGE1.png");
            this.activeLog.ImageSource.Images.SetKeyName(13, "COLLECTION1.png");
            this.activeLog.ImageSource.Images.SetKeyName(14, "GRAPH.png");
            this.activeLog.ImageSource.Images.SetKeyName(15, "JAVASCRIPT.png");
            this.activeLog.ImageSource.Images.SetKeyName(16, "TEXT.png");
            this.activeLog.ImageSource.Images.SetKeyName(17, "FILE.png");
            this.activeLog.ImageSource.Images.SetKeyName(18, "COMMON_TABLES.png");
            this.activeLog.ImageSource.Images.SetKeyName(19, "COMMON_ACTIONS.png");
            this.activeLog.ImageSource.Images.SetKeyName(20, "DOCUMENT.png");
            this.activeLog.ImageSource.Images.SetKeyName(21, "PAGE.png");
            this.activeLog.ImageSource.Images.SetKeyName(22, "ACTIONS.png");
            this.activeLog.ImageSource.Images.SetKeyName(23, "CONNECTIONS.png");
            this.activeLog.ImageSource.Images.SetKeyName(24, "AUTHENTICATION.png");
            this.activeLog.ImageSource.Images.SetKeyName(25, "DATASET.png");
            this.activeLog.ImageSource.Images.SetKeyName(26, "BEHAVIOR.png");
            this.activeLog.ImageSource.Images.SetKeyName(27, "COMPRESSION.png");
            this.activeLog.ImageSource.Images.SetKeyName(28, "STREAM.png");
            this.activeLog.ImageSource.Images.SetKeyName(29, "COMPLIANCE.png");
            this.activeLog.ImageSource.Images.SetKeyName(30, "SECURITY.png");
            this.activeLog.ParentControl = this;
            // 
            // StoreHelper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.activeCancel);
            this.Controls.Add(this.managerID);
            this.Controls.Add(this.propStoreCount);
            this.Controls.Add(this.rootName);
            this.Controls.Add(this.outputInitialized);
            this.Name = "StoreHelper";
            this.Size = new System.Drawing.Size(964, 783);
            ((System.ComponentModel.ISupportInitialize)(this.currentCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeCancel.Panel1)).EndInit();
            this.activeCancel.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.activeCancel.Panel2)).EndInit();
            this.activeCancel.Panel2.ResumeLayout(false);
            this.activeCancel.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activeCancel)).EndInit();
            this.activeCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.outputHandle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propStoreAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeLog.ImageSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeLog)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
